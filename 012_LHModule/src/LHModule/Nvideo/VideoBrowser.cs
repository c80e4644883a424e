using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Jint;

namespace LHModule.Nvideo
{
    /// <summary>
    /// Mono的WebBrowser在此没有浏览器内核（NullBrowser）：Navigate不加载页面，DocumentCompleted不触发，
    /// Document为空。此时由JavaScript解释器（Jint）运行页面自己的脚本并触发DocumentCompleted，
    /// 视频窗口照常调用页面函数；有内核时即普通的WebBrowser。
    /// </summary>
    public class VideoBrowser : WebBrowser
    {
        private static readonly bool noEngine = Type.GetType("Mono.Runtime") != null;

        private Engine page;

        public new void Navigate(string url)
        {
            base.Navigate(url);
            if (!noEngine)
            {
                return;
            }
            page = new Engine();
            page.Execute("var document = { title: '' };");
            foreach (Match m in Regex.Matches(File.ReadAllText(url), "<script[^>]*>(.*?)</script>", RegexOptions.Singleline | RegexOptions.IgnoreCase))
            {
                page.Execute(m.Groups[1].Value);
            }
            BeginInvoke((Action)(() => OnDocumentCompleted(new WebBrowserDocumentCompletedEventArgs(new Uri(Path.GetFullPath(url))))));
        }

        public new PageDocument Document
        {
            get { return new PageDocument(base.Document, page); }
        }

        public new string DocumentTitle
        {
            get { return page == null ? base.DocumentTitle : page.Execute("document.title").GetCompletionValue().ToString(); }
        }
    }

    /// <summary>
    /// 页面文档：有内核时即HtmlDocument，否则为解释器中的页面脚本
    /// </summary>
    public class PageDocument
    {
        private readonly HtmlDocument document;
        private readonly Engine page;

        public PageDocument(HtmlDocument document, Engine page)
        {
            this.document = document;
            this.page = page;
        }

        public object InvokeScript(string scriptName, object[] args)
        {
            if (page == null)
            {
                return document.InvokeScript(scriptName, args);
            }
            return page.Invoke(scriptName, args ?? new object[0]).ToObject();
        }
    }
}
