using System;
using System.Drawing;
using System.Windows.Forms;
using EO.WebBrowser;
using EO.WinForm;
using MisaFen;

namespace WFEOWebBroswer
{
    /// <summary>
    /// 独立窗口的浏览器：页面的子窗口（lhgis_newWindow、页面新开窗口）和StaticUtil.loadUrlWithForm
    /// </summary>
    public class WFWebBroswer : Form, ITorneVik
    {
        private WebControl webControl = new WebControl();

        public WFWebBroswer()
        {
            this.Size = new Size(1024, 600);
            this.Icon = StaticUtil.mainIcon;
            this.webControl.Dock = DockStyle.Fill;
            this.webControl.WebView = new WebView();
            this.Controls.Add(this.webControl);
            this.FormClosed += (sender, e) => this.webControl.WebView.Destroy();
        }

        public WFWebBroswer(string url, DefaultWBObjectForScripting objectForScripting) : this()
        {
            this.webControl.WebView.ObjectForScripting = objectForScripting;
            this.webControl.WebView.Url = url;
        }

        /// <summary>
        /// fullFlg为0时全屏，否则按宽高；borderFlg为0时无边框
        /// </summary>
        public void loadUrl(string url, int fullFlg, int borderFlg, int width, int height)
        {
            if (fullFlg == 0)
            {
                this.WindowState = FormWindowState.Maximized;
            }
            else
            {
                this.Size = new Size(width, height);
                this.StartPosition = FormStartPosition.CenterScreen;
            }
            if (borderFlg == 0)
            {
                this.FormBorderStyle = FormBorderStyle.None;
            }
            if (this.webControl.WebView.ObjectForScripting == null)
            {
                this.webControl.WebView.ObjectForScripting = new DefaultWBObjectForScripting(this);
            }
            this.webControl.WebView.Url = url;
        }
    }
}
