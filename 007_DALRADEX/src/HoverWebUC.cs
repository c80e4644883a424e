using System.Drawing;
using WFEOWebBroswer;

namespace DALRADEX
{
    /// <summary>
    /// 地图要素上的悬停浏览器：在地球的指定点显示一段html
    /// </summary>
    public class HoverWebUC : WebUC
    {
        public void showWebUc(string pointX, string pointY, string html, string type, string width, string height)
        {
            int x, y;
            int.TryParse(pointX, out x);
            int.TryParse(pointY, out y);
            this.webControl.WebView.LoadHtml(html);
            showOnLhEarth(type, width, height, new Point(x, y));
        }

        public void hideHoverFormOnLhEarth()
        {
            this.Visible = false;
        }
    }
}
