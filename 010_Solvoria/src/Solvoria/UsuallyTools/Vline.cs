using System.Drawing;
using System.Windows.Forms;

namespace Solvoria.UsuallyTools
{
    /// <summary>
    /// 竖向分割线（2像素宽）
    /// </summary>
    public class Vline : Control
    {
        public Vline()
        {
            this.Width = 2;
            this.Margin = new Padding(0);
            this.BackColor = Color.FromArgb(167, 193, 212);
        }
    }
}
