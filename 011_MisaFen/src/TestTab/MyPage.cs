using System.Windows.Forms;
using MisaFen.Module;

namespace TestTab
{
    /// <summary>
    /// 会话页签：内嵌一个与终端的聊天窗体
    /// </summary>
    public class MyPage : TabPage
    {
        private ChatFormNew chatFormNew;

        public MyPage(ChatFormNew chatFormNew)
        {
            this.chatFormNew = chatFormNew;
            chatFormNew.TopLevel = false;
            chatFormNew.FormBorderStyle = FormBorderStyle.None;
            chatFormNew.Dock = DockStyle.Fill;
            this.Controls.Add(chatFormNew);
            chatFormNew.Show();
        }

        public ChatFormNew getChatFormNew()
        {
            return chatFormNew;
        }
    }
}
