using System;
using System.Drawing;
using System.Windows.Forms;

namespace LHModule1
{
    /// <summary>
    /// 点位移动中在地球上右击弹出的菜单：只有“结束移动”一项，点击后触发labelStopMoveClickEvent
    /// </summary>
    public class LocationStopEditForm : Form
    {
        private Label lb_stopmove = new Label();

        public delegate void LabelStopMoveClickEvent(object sender, LocationEditFormEventArgs e);
        public event LabelStopMoveClickEvent labelStopMoveClickEvent;

        public LocationStopEditForm()
        {
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.Manual;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ClientSize = new Size(90, 30);
            this.Padding = new Padding(5);
            this.lb_stopmove.Name = "lb_stopmove";
            this.lb_stopmove.Text = "结束移动";
            this.lb_stopmove.Dock = DockStyle.Fill;
            this.lb_stopmove.Cursor = Cursors.Hand;
            this.lb_stopmove.Click += new EventHandler(lb_stopmove_Click);
            this.Controls.Add(this.lb_stopmove);
            //失去焦点即隐藏，同一实例下次再显示
            this.Deactivate += (sender, e) => this.Hide();
        }

        private void lb_stopmove_Click(object sender, EventArgs e)
        {
            if (labelStopMoveClickEvent != null)
            {
                labelStopMoveClickEvent(this, new LocationEditFormEventArgs(""));
            }
        }
    }
}
