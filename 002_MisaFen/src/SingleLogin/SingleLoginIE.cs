using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Web;

namespace MisaFen.SingleLogin
{
    /// <summary>
    /// 用系统浏览器单点登录：生成自动提交帐号密码的页面并打开
    /// </summary>
    public class SingleLoginIE
    {
        public SingleLoginIE(LHSingleLoginObj singleLogin)
        {
            string url = singleLogin.finalUrl;
            if (!string.IsNullOrWhiteSpace(singleLogin.loginUrl) && !string.IsNullOrWhiteSpace(singleLogin.userId))
            {
                string method = "1".Equals(singleLogin.requestMethod) ? "get" : "post";
                StringBuilder html = new StringBuilder();
                html.Append("<html><body onload=\"document.forms[0].submit()\"><form method=\"" + method + "\" action=\"");
                html.Append(HttpUtility.HtmlAttributeEncode(singleLogin.loginUrl) + "\">");
                addField(html, "userid", singleLogin.userId);
                addField(html, "username", singleLogin.userId);
                addField(html, "password", singleLogin.password);
                html.Append("</form></body></html>");
                url = Path.Combine(Path.GetTempPath(), "singleLogin.htm");
                File.WriteAllText(url, html.ToString(), Encoding.UTF8);
            }
            try
            {
                Process.Start(url);
            }
            catch (Exception e)
            {
                LHLog.WriteLine("单点登录打开浏览器失败：" + e.Message);
            }
        }

        private static void addField(StringBuilder html, string name, string value)
        {
            html.Append("<input type=\"hidden\" name=\"" + name + "\" value=\"" + HttpUtility.HtmlAttributeEncode(value) + "\"/>");
        }
    }
}
