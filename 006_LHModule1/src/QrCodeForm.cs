using System.Drawing;
using System.Windows.Forms;

namespace LHModule1
{
    /// <summary>
    /// 显示二维码：上方为提示文字，下方为二维码图片
    /// </summary>
    public class QrCodeForm : Form
    {
        public QrCodeForm(string title, Image codeImage)
        {
            this.Text = "二维码";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            Label lb_title = new Label();
            lb_title.Name = "lb_title";
            lb_title.Text = title;
            lb_title.Dock = DockStyle.Top;
            lb_title.Height = 40;
            lb_title.TextAlign = ContentAlignment.MiddleCenter;
            PictureBox pb_code = new PictureBox();
            pb_code.Name = "pb_code";
            pb_code.Image = codeImage;
            pb_code.SizeMode = PictureBoxSizeMode.CenterImage;
            pb_code.Dock = DockStyle.Fill;
            this.ClientSize = new Size(System.Math.Max(codeImage.Width + 20, 360), codeImage.Height + 60);
            this.Controls.Add(pb_code);
            this.Controls.Add(lb_title);
        }
    }
}
