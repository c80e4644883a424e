using System.Drawing;
using System.Windows.Forms;
using TestTab;

namespace MisaFen.Module
{
    /// <summary>
    /// 云消息聊天窗口（单例），每个会话一个页签
    /// </summary>
    public class ChatWindow : Form
    {
        private static ChatWindow instance;
        private MyTab tab = new MyTab();

        private ChatWindow()
        {
            this.Text = "消息";
            this.ClientSize = new Size(560, 480);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Controls.Add(this.tab);
            this.FormClosed += (sender, e) =>
            {
                instance = null;
                NetEaseMethod.clearAll();
            };
        }

        public static bool isChatWindowExists()
        {
            return instance != null && !instance.IsDisposed;
        }

        public static ChatWindow getInstance()
        {
            if (!isChatWindowExists())
            {
                instance = new ChatWindow();
            }
            return instance;
        }

        public MyTab getTab()
        {
            return this.tab;
        }
    }
}
