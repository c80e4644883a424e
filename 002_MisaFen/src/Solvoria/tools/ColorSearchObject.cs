/*
 * Pairs a colour with an integer step; the constructor sets both, and the properties stay writable
 * afterwards.
 */
using System.Drawing;

namespace Solvoria.tools
{
    public class ColorSearchObject
    {       
        public Color color { get; set; }

        public int step { get; set; }

        public ColorSearchObject(Color _color, int _step)
        {
            this.color = _color;
            this.step = _step;
        }
    }
}
