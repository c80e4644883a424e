using System.Drawing;
using System.Windows.Forms;

namespace MisaFen.Module
{
    /// <summary>
    /// 等待提示窗体：同步数据、运行辅助程序时显示进度文字
    /// </summary>
    public class MessageForm : Form
    {
        private Label labMessage = new Label();

        public MessageForm()
        {
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ShowInTaskbar = false;
            this.BackColor = Color.WhiteSmoke;
            this.ClientSize = new Size(420, 80);
            this.labMessage.Dock = DockStyle.Fill;
            this.labMessage.TextAlign = ContentAlignment.MiddleCenter;
            this.Controls.Add(this.labMessage);
        }

        public void setMessage(string message)
        {
            this.labMessage.Text = message;
            this.labMessage.Refresh();
        }
    }
}
