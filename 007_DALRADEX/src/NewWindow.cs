using System.Drawing;
using System.Windows.Forms;
using MisaFen;

namespace DALRADEX
{
    /// <summary>
    /// 页面打开的子窗口（lhgis_newWindow）：显示指定地址的网页
    /// </summary>
    public class NewWindow : Form
    {
        private WebBrowser webBrowser = new WebBrowser();

        public NewWindow(string url)
        {
            this.Size = new Size(1024, 600);
            this.Icon = StaticUtil.mainIcon;
            this.webBrowser.Dock = DockStyle.Fill;
            this.Controls.Add(this.webBrowser);
            this.webBrowser.Navigate(url);
        }
    }
}
