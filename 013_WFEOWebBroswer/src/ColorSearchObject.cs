/*
 * Pairs a color with an integer step; the constructor stores both as given in public settable
 * properties, which callers can change later.
 */
using Newtonsoft;
using Newtonsoft.Json;

using System.Drawing;

namespace WFEOWebBroswer
{
    class ColorSearchObject
    {
        public Color color { get; set; }
        /// <summary>
        /// No range or sign check is applied.
        /// </summary>
        public int step { get; set; }

        /// <summary>
        /// 设置颜色搜索对象
        /// </summary>
        /// <param name="_color">颜色</param>
        /// <param name="_step">颜色步长</param>
        public ColorSearchObject(Color _color, int _step)
        {
            color = _color;
            step = _step;
        }
    }
}
