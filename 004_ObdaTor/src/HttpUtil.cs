using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Web;

namespace ObdaTor
{
    /// <summary>
    /// 与中心服务器交互的HTTP工具，失败时返回null/false而不抛出异常
    /// </summary>
    public class HttpUtil
    {
        /// <summary>
        /// 以表单方式POST，返回响应文本；失败返回null
        /// </summary>
        public static string HttpPost(string url, Dictionary<string, string> values, int timeout = 10000)
        {
            try
            {
                StringBuilder query = new StringBuilder();
                if (values != null)
                {
                    foreach (KeyValuePair<string, string> pair in values)
                    {
                        if (query.Length > 0)
                        {
                            query.Append('&');
                        }
                        query.Append(HttpUtility.UrlEncode(pair.Key, Encoding.UTF8)).Append('=').Append(HttpUtility.UrlEncode(pair.Value ?? "", Encoding.UTF8));
                    }
                }
                byte[] postData = Encoding.UTF8.GetBytes(query.ToString());
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                request.ContentLength = postData.Length;
                request.Timeout = timeout;
                request.ReadWriteTimeout = timeout;
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(postData, 0, postData.Length);
                }
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (StreamReader sr = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    return sr.ReadToEnd();
                }
            }
            catch (Exception e)
            {
                CommonUtils.writeLogToFile("请求失败：" + url + " " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// 下载文件到本地路径（目录不存在时创建）；成功返回true
        /// </summary>
        public static bool downloadFile(string url, string filePath)
        {
            string tmp = filePath + ".download";
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(filePath)));
                using (WebClient client = new WebClient())
                {
                    client.DownloadFile(url, tmp);
                }
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }
                File.Move(tmp, filePath);
                return true;
            }
            catch (Exception e)
            {
                CommonUtils.writeLogToFile("下载失败：" + url + " " + e.Message);
                try { File.Delete(tmp); } catch (Exception) { }
                return false;
            }
        }
    }
}
