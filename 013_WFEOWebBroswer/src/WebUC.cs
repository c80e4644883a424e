using System;
using System.Drawing;
using System.Windows.Forms;
using EO.WebBrowser;
using EO.WinForm;
using ObdaTor;

namespace WFEOWebBroswer
{
    /// <summary>
    /// 地球上的内嵌浏览器：floatwindow在地球右上角浮动，balloon在地球中央；页面可调用closeMainForm关闭它
    /// </summary>
    public class WebUC : UserControl
    {
        protected WebControl webControl = new WebControl();

        public WebUC()
        {
            this.BorderStyle = BorderStyle.FixedSingle;
            this.webControl.Dock = DockStyle.Fill;
            this.webControl.WebView = new WebView();
            this.webControl.WebView.ObjectForScripting = new DefaultWBObjectForScripting(this);
            this.Controls.Add(this.webControl);
        }

        public void showWebUc(string url, string type, string width, string height)
        {
            this.webControl.WebView.Url = url;
            showOnLhEarth(type, width, height, null);
        }

        /// <summary>
        /// 按宽高（默认300×200）放到地球上：指定位置，或按显示方式定位
        /// </summary>
        protected void showOnLhEarth(string type, string width, string height, Point? location)
        {
            Control earth = LHGis.lhEarthMap;
            if (earth == null)
            {
                return;
            }
            int w, h;
            this.Size = new Size(int.TryParse(width, out w) && w > 0 ? w : 300, int.TryParse(height, out h) && h > 0 ? h : 200);
            if (this.Parent != earth)
            {
                earth.Controls.Add(this);
            }
            this.Location = location ?? ("balloon".Equals(type) ? new Point((earth.Width - this.Width) / 2, (earth.Height - this.Height) / 2)
                : new Point(earth.Width - this.Width - 10, 10));
            this.Visible = true;
            this.BringToFront();
        }
    }
}
