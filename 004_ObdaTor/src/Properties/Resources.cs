using System.Drawing;

namespace ObdaTor.Properties
{
    /// <summary>
    /// 窗体关闭按钮的图片资源（空白占位图）
    /// </summary>
    internal class Resources
    {
        private static Bitmap blank()
        {
            return new Bitmap(16, 16);
        }

        internal static Bitmap close_normal { get { return blank(); } }
        internal static Bitmap close_hover { get { return blank(); } }
        internal static Bitmap close_down { get { return blank(); } }
    }
}
