using System;
using System.Drawing;
using System.Windows.Forms;

namespace ObdaTor
{
    /// <summary>
    /// 鼠标旁显示要素名称的无边框小窗（按样式的字体、字号和标注颜色显示）
    /// </summary>
    public class LocationNameForm : Form
    {
        private readonly Label label_name = new Label();

        public LocationNameForm()
        {
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.TopMost = true;
            this.BackColor = Color.White;
            this.Padding = new Padding(1);
            label_name.AutoSize = true;
            label_name.Location = new Point(3, 3);
            label_name.Font = new Font("宋体", 12F);
            this.Controls.Add(label_name);
            this.Paint += (s, e) => ControlPaint.DrawBorder(e.Graphics, this.ClientRectangle, Color.Gray, ButtonBorderStyle.Solid);
        }

        /// <summary>
        /// 设置要显示的名称和样式，窗体大小随文字调整
        /// </summary>
        public void showForm(string name, CommonStyleDTO style)
        {
            string fontFamily = "宋体";
            float fontSize = 12F;
            Color color = Color.Black;
            if (style != null)
            {
                if (!string.IsNullOrWhiteSpace(style.labelfont))
                {
                    fontFamily = style.labelfont;
                }
                if (style.labelfontsize > 2)
                {
                    fontSize = style.labelfontsize;
                }
                if (!string.IsNullOrWhiteSpace(style.labelcolor) && style.labelcolor.Length == 8)
                {
                    color = ColorTranslator.FromHtml("#" + style.labelcolor.Substring(2));
                }
            }
            label_name.Font = new Font(fontFamily, fontSize);
            label_name.ForeColor = color;
            label_name.Text = name;
            Size size = TextRenderer.MeasureText(name ?? "", label_name.Font);
            this.ClientSize = new Size(size.Width + 8, size.Height + 6);
        }
    }
}
