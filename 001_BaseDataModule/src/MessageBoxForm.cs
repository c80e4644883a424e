using System.Drawing;
using System.Windows.Forms;

namespace BaseDataModule
{
    /// <summary>
    /// 耗时操作时显示的提示窗
    /// </summary>
    public class MessageBoxForm : Form
    {
        private Label lb_info = new Label();

        public MessageBoxForm()
        {
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.Size = new Size(300, 60);
            this.lb_info.Name = "lb_info";
            this.lb_info.Dock = DockStyle.Fill;
            this.lb_info.TextAlign = ContentAlignment.MiddleCenter;
            this.lb_info.BorderStyle = BorderStyle.FixedSingle;
            this.Controls.Add(this.lb_info);
        }

        public void setLbInfo(string info)
        {
            this.lb_info.Text = info;
            this.Refresh();
        }
    }
}
