using System.Drawing;

namespace MisaFen.Properties
{
    /// <summary>
    /// 树节点与窗体用到的图片资源（空白占位图）
    /// </summary>
    internal class Resources
    {
        private static Bitmap blank()
        {
            return new Bitmap(16, 16);
        }

        internal static Bitmap guojia { get { return blank(); } }
        internal static Bitmap sheng { get { return blank(); } }
        internal static Bitmap zhou { get { return blank(); } }
        internal static Bitmap xian { get { return blank(); } }
        internal static Bitmap xiang { get { return blank(); } }
        internal static Bitmap cun { get { return blank(); } }
        internal static Bitmap diming { get { return blank(); } }
        internal static Bitmap danwei { get { return blank(); } }
        internal static Bitmap bumen { get { return blank(); } }
        internal static Bitmap fenzu { get { return blank(); } }
        internal static Bitmap hequ { get { return blank(); } }
        internal static Bitmap huku { get { return blank(); } }
        internal static Bitmap liuyu { get { return blank(); } }
        internal static Bitmap shuixi { get { return blank(); } }
        internal static Bitmap gou { get { return blank(); } }
    }
}
