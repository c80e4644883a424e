using System;
using System.Drawing;
using System.Windows.Forms;

namespace MisaFen.Module
{
    /// <summary>
    /// 发起视频通话后等待对方接听
    /// </summary>
    public class WaitingForm : Form
    {
        public WaitingForm()
        {
            this.Text = "视频通话";
            this.ClientSize = new Size(280, 100);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            Label labWait = new Label();
            labWait.Text = "正在等待对方接听......";
            labWait.SetBounds(20, 20, 240, 22);
            Button btnCancel = new Button();
            btnCancel.Text = "取消";
            btnCancel.SetBounds(185, 60, 75, 25);
            btnCancel.Click += (sender, e) => this.Close();
            this.Controls.Add(labWait);
            this.Controls.Add(btnCancel);
        }
    }
}
