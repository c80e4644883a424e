/*
 * Sends HTTP requests with HttpWebRequest and returns the response body as a UTF-8 string. It
 * returns null when anything throws, including network errors, timeouts and the error status codes
 * that GetResponse raises. Both methods join the dictionary into key=value pairs separated by &;
 * POST sends them as a form body, and GET appends them to the URL after a question mark.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.IO;

namespace LHModule1
{
    public class HttpUtil
    {
        /// <summary>
        /// Milliseconds; used as the request timeout by both methods.
        /// </summary>
        private const int timeout = 10000;//10秒超时
        public static String HttpPost(String Url, Dictionary<string, string> values)
        {
            String result;
            try
            {
                String query = "";
                if (values != null)
                {
                    foreach (KeyValuePair<string, string> pair in values)
                    {
                        // Keys and values are joined as given, without URL encoding, and the
                        // trailing & is cut off afterwards; for example, {data: x} becomes data=x.
                        query = query + pair.Key + "=" + pair.Value + "&";
                    }
                }
                query = query.Substring(0, query.Length - 1);
                byte[] postData = Encoding.UTF8.GetBytes(query);
                //创建网络请求  
                HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(Url);
                webRequest.Method = "POST";
                webRequest.ContentType = "application/x-www-form-urlencoded";
                // ContentLength is set to the UTF-8 byte count that is written next, and the
                // request rejects a body that does not match it.
                webRequest.ContentLength = postData.Length;
                //获得请求流  
                Stream stream = webRequest.GetRequestStream();
                webRequest.Timeout = timeout;
                stream.Write(postData, 0, postData.Length);
                stream.Close();

                //获得响应流  
                HttpWebResponse webResponse = (HttpWebResponse)webRequest.GetResponse();
                // The body is decoded as UTF-8 regardless of the charset the server declares.
                StreamReader sr = new StreamReader(webResponse.GetResponseStream(), Encoding.GetEncoding("utf-8"));
                String responseContent = sr.ReadToEnd();
                sr.Close();
                result = responseContent;

            }
            catch (Exception ex)
            {
                result = null;
            }

            return result;
        }


        /**使用Get方式获取数据**/
        public static String HttpGet(String Url, Dictionary<string, string> values)
        {

            String result;
            try
            {
                // Starting with ? means that, with no values, removing the last character leaves
                // the bare URL.
                String query = "?";
                if (values != null)
                {
                    foreach (KeyValuePair<string, string> pair in values)
                    {
                        query = query + pair.Key + "=" + pair.Value + "&";
                    }
                }

                query = query.Substring(0, query.Length - 1);
                //创建请求
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Url + query);
                request.Method = "GET";
                request.ContentType = "text/html;charset=UTF-8";
                request.Timeout = timeout;
                //发送请求并获取相应回应数据
               HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                Stream responseStream = response.GetResponseStream();
                StreamReader sr = new StreamReader(responseStream, Encoding.GetEncoding("utf-8"));
                //返回结果网页（html）代码
                string responseContent = sr.ReadToEnd();

                sr.Close();
                responseStream.Close();

                result = responseContent;
            }
            catch (Exception exp)
            {
                result = null;
            }
            return result;
        }
        
    }
}
