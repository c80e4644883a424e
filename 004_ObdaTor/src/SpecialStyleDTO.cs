/*
 * Pairs a CommonStyleDTO, null until assigned, with a balloon display flag that starts true, so
 * new instances show the balloon unless told otherwise.
 */
namespace ObdaTor
{
    public class SpecialStyleDTO
    {
        /// <summary>
        /// 是否可以在地球上显示气泡
        /// </summary>
        public bool IsShowGlobeBrowserBalloon
        {
            get { return isShowGlobeBrowserBalloon; }
            set { isShowGlobeBrowserBalloon = value; }
        }

        private CommonStyleDTO commStyle;

        public CommonStyleDTO CommonStyle
        {
            get { return commStyle; }
            set { commStyle = value; }
        }

        private bool isShowGlobeBrowserBalloon=true;
    }
}
