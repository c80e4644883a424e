using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace ObdaTor
{
    /// <summary>
    /// 停止绘制线程时的提示框：显示时等待当前批次的绘制线程全部结束
    /// </summary>
    public class StopThreadBoxForm : Form
    {
        public StopThreadBoxForm()
        {
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ControlBox = false;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.Text = "系统提示";
            this.ClientSize = new Size(260, 60);
            Label label = new Label();
            label.Dock = DockStyle.Fill;
            label.TextAlign = ContentAlignment.MiddleCenter;
            label.Text = "正在停止图层绘制，请稍候……";
            this.Controls.Add(label);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            while (!DrawMapUtil.checkAllThreadIsEnd())
            {
                Application.DoEvents();
                Thread.Sleep(100);
            }
        }
    }
}
