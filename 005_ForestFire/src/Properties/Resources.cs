using System.Drawing;

namespace TalteFen.Properties
{
    /// <summary>
    /// 登录界面的图片资源（空白占位图）
    /// </summary>
    internal class Resources
    {
        internal static Bitmap logoImg { get { return new Bitmap(16, 16); } }
        internal static Bitmap backImg { get { return new Bitmap(16, 16); } }
    }
}
