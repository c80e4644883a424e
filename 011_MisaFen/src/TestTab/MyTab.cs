using System.Windows.Forms;

namespace TestTab
{
    /// <summary>
    /// 聊天窗口的页签控件，每个页签是与一个终端的会话
    /// </summary>
    public class MyTab : TabControl
    {
        public MyTab()
        {
            this.Dock = DockStyle.Fill;
            this.ShowToolTips = true;
        }
    }
}
