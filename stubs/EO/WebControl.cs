// Stand-in for the EO.WinForm browser control (outside code that cannot be had): hosts a WebView
// and, rendering no pages, shows its address (or the load error) as text.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EO.WinForm
{
    public class WebControl : Control
    {
        private EO.WebBrowser.WebView webView;

        public WebControl() { BackColor = Color.White; }

        public EO.WebBrowser.WebView WebView
        {
            get { return webView; }
            set
            {
                if (webView != null) webView.Changed -= WebView_Changed;
                webView = value;
                if (webView != null) webView.Changed += WebView_Changed;
                Invalidate();
            }
        }

        private void WebView_Changed(object sender, EventArgs e)
        {
            if (IsHandleCreated) BeginInvoke((MethodInvoker)Invalidate);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (webView == null) return;
            string text = webView.Url + (webView.ErrorMessage == null ? "" : "\r\n" + webView.ErrorMessage);
            TextRenderer.DrawText(e.Graphics, text, Font, ClientRectangle, Color.Black, TextFormatFlags.WordBreak);
        }
    }
}
