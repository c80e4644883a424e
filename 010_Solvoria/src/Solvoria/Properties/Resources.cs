using System.Drawing;

namespace Solvoria.Properties
{
    /// <summary>
    /// 界面用到的图片资源（空白占位图）
    /// </summary>
    internal class Resources
    {
        internal static Bitmap _25_00_ { get { return new Bitmap(16, 16); } }
    }
}
