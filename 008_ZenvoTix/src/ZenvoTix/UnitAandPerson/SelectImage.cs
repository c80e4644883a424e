using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZenvoTix.UnitAandPerson
{
    /// <summary>
    /// 图标选择块：显示一个图标（BackgroundImage），Tag为对应的角色ID；点击后选中并触发selectedEvent，
    /// 事件的sender为本控件，ToString()返回Tag（角色ID）。
    /// </summary>
    public class SelectImage : UserControl
    {
        public event EventHandler selectedEvent;
        private bool isChecked;

        public SelectImage()
        {
            this.Size = new Size(30, 30);
            this.Margin = new Padding(2);
            this.BackgroundImageLayout = ImageLayout.Center;
            this.Cursor = Cursors.Hand;
            this.DoubleBuffered = true;
            this.Click += new EventHandler(SelectImage_Click);
        }

        public void setChecked(bool _checked)
        {
            isChecked = _checked;
            this.BackColor = isChecked ? Color.LightSkyBlue : Color.Transparent;
            Invalidate();
        }

        private void SelectImage_Click(object sender, EventArgs e)
        {
            setChecked(true);
            if (selectedEvent != null)
            {
                selectedEvent(this, e);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (isChecked)
            {
                e.Graphics.DrawRectangle(Pens.RoyalBlue, 0, 0, Width - 1, Height - 1);
            }
        }

        public override string ToString()
        {
            return Tag == null ? "" : Tag.ToString();
        }
    }
}
