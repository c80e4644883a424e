using System.Windows.Forms;

namespace NIMDemo
{
    /// <summary>
    /// 音视频通话的处理对象，通话窗口以主窗体为父窗体
    /// </summary>
    public class MultimediaHandler
    {
        private static Form parentForm;

        public MultimediaHandler(Form parent)
        {
            parentForm = parent;
        }

        public static void setParent(Form parent)
        {
            parentForm = parent;
        }

        public static void InitVChatInfo()
        {
        }
    }
}
