// Stand-in for the EO.WebBrowser browser engine (outside code that cannot be had): a WebView keeps
// its URL, loads http(s) pages and local files without rendering them (GET, or POST for a request
// with that method; cookies kept per view), then raises LoadCompleted or LoadFailed on the thread
// that created it. Its page script is not run; EvalScript answers the page's
// window.external.name(arguments) calls on ObjectForScripting, as the engine's bridge does.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace EO.WebBrowser
{
    public class WebView
    {
        private readonly SynchronizationContext context = SynchronizationContext.Current;
        private readonly CookieContainer cookies = new CookieContainer();
        private string url;
        private int loadIndex;

        public event EventHandler<LoadCompletedEventArgs> LoadCompleted;
        public event EventHandler<LoadFailedEventArgs> LoadFailed;
        public event EventHandler<CertificateErrorEventArgs> CertificateError;
        public event EventHandler<NewWindowEventArgs> NewWindow;
        public event EventHandler<BeforeContextMenuEventArgs> BeforeContextMenu;
        internal event EventHandler Changed;

        public object ObjectForScripting { get; set; }

        /// <summary>The error text of the last failed load (shown in place of the page).</summary>
        internal string ErrorMessage { get; private set; }

        public string Url
        {
            get { return url; }
            set { LoadRequest(new Request(value)); }
        }

        public void LoadHtml(string html)
        {
            url = "about:blank";
            ErrorMessage = null;
            Raise(++loadIndex, null);
        }

        public void LoadRequest(Request request)
        {
            url = request.Url;
            ErrorMessage = null;
            int index = ++loadIndex;
            Changed?.Invoke(this, EventArgs.Empty);
            ThreadPool.QueueUserWorkItem(_ =>
            {
                string error = null;
                try { Fetch(request); }
                catch (Exception e) { error = e.Message; }
                Raise(index, error);
            });
        }

        private void Fetch(Request request)
        {
            Uri uri;
            if (Uri.TryCreate(request.Url, UriKind.Absolute, out uri) && (uri.Scheme == "http" || uri.Scheme == "https"))
            {
                HttpWebRequest web = (HttpWebRequest)WebRequest.Create(uri);
                web.Method = string.IsNullOrEmpty(request.Method) ? "GET" : request.Method;
                web.CookieContainer = cookies;
                web.Timeout = 15000;
                if (web.Method == "POST") web.ContentLength = 0;
                using (WebResponse r = web.GetResponse()) { }
                return;
            }
            string path = uri != null && uri.IsFile ? uri.LocalPath : (request.Url ?? "");
            int q = path.IndexOf('?');
            if (q >= 0) path = path.Substring(0, q);
            if (!File.Exists(path)) path = path.Replace('\\', '/');
            if (!File.Exists(path)) throw new FileNotFoundException(path);
        }

        private void Raise(int index, string error)
        {
            SendOrPostCallback raise = _ =>
            {
                if (index != loadIndex) return;
                if (error == null)
                {
                    LoadCompleted?.Invoke(this, new LoadCompletedEventArgs());
                }
                else
                {
                    LoadFailedEventArgs e = new LoadFailedEventArgs { ErrorMessage = error };
                    LoadFailed?.Invoke(this, e);
                    ErrorMessage = e.ErrorMessage;
                }
                Changed?.Invoke(this, EventArgs.Empty);
            };
            if (context != null) context.Post(raise, null); else raise(null);
        }

        public void Reload(bool ignoreCache)
        {
            if (!string.IsNullOrEmpty(url)) Url = url;
        }

        public void Close(bool runUnload) { loadIndex++; }

        public void Destroy() { loadIndex++; ObjectForScripting = null; }

        /// <summary>The page's window; without a script engine it defines no functions.</summary>
        public JSObject GetDOMWindow() { return new JSObject(); }

        /// <summary>
        /// Runs a page's call to the host, window.external.name(arg, ...), with JSON-literal arguments;
        /// answers the method's result (null for other scripts).
        /// </summary>
        public object EvalScript(string script)
        {
            Match m = Regex.Match(script ?? "", @"^\s*window\.external\.(\w+)\((.*)\)\s*;?\s*$", RegexOptions.Singleline);
            if (!m.Success || ObjectForScripting == null) return null;
            JArray args = JArray.Parse("[" + m.Groups[2].Value + "]");
            MethodInfo method = ObjectForScripting.GetType().GetMethods()
                .First(x => x.Name == m.Groups[1].Value && x.GetParameters().Length == args.Count);
            ParameterInfo[] ps = method.GetParameters();
            return method.Invoke(ObjectForScripting, args.Select((a, i) => ps[i].ParameterType == typeof(object)
                ? ((JValue)a).Value : a.ToObject(ps[i].ParameterType)).ToArray());
        }
    }

    public class Request
    {
        public Request(string url) { Url = url; }
        public string Url { get; }
        public string Method { get; set; }
    }

    public class JSObject
    {
        public object this[string name] { get { return null; } }
    }

    public class JSFunction : JSObject
    {
        public object Invoke(JSObject thisArg, params object[] args) { return null; }
    }

    public class MenuItem
    {
        public MenuItem(string text, int commandId) { Text = text; CommandId = commandId; }
        public string Text { get; }
        public int CommandId { get; }
    }

    public class Menu
    {
        public List<MenuItem> Items { get; } = new List<MenuItem>();
    }

    public class LoadCompletedEventArgs : EventArgs { }

    public class LoadFailedEventArgs : EventArgs
    {
        public string ErrorMessage { get; set; }
    }

    public class CertificateErrorEventArgs : EventArgs { }

    public class NewWindowEventArgs : EventArgs
    {
        public NewWindowEventArgs(string targetUrl) { TargetUrl = targetUrl; }
        public string TargetUrl { get; }
    }

    public class BeforeContextMenuEventArgs : EventArgs
    {
        public Menu Menu { get; } = new Menu();
    }

    public static class Runtime
    {
        /// <summary>The engine's licence key; the stand-in needs none.</summary>
        public static void AddLicense(string key) { }
    }
}

namespace EO.Base
{
    public class ExceptionEventArgs : EventArgs { }

    public static class Runtime
    {
        /// <summary>Raised by the engine when its browser process fails; the stand-in has none.</summary>
        public static event EventHandler<ExceptionEventArgs> Exception;
    }
}
