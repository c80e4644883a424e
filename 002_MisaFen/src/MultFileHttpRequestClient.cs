using System;
using System.IO;
using System.Net;
using System.Text;

namespace MisaFen
{
    /// <summary>
    /// multipart/form-data 上传：先设置字段和文件，再一次提交
    /// </summary>
    public class MultFileHttpRequestClient
    {
        private string boundary = "----LHBoundary" + DateTime.Now.Ticks.ToString("x");
        private MemoryStream postStream = new MemoryStream();

        /// <summary>
        /// 添加文本字段
        /// </summary>
        public void SetFieldValue(string fieldName, string fieldValue)
        {
            writeString("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + fieldName + "\"\r\n\r\n"
                + fieldValue + "\r\n");
        }

        /// <summary>
        /// 添加文件字段
        /// </summary>
        public void SetFieldValue(string fieldName, string fileName, string contentType, byte[] fileBytes)
        {
            writeString("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + fieldName + "\"; filename=\""
                + fileName + "\"\r\nContent-Type: " + contentType + "\r\n\r\n");
            postStream.Write(fileBytes, 0, fileBytes.Length);
            writeString("\r\n");
        }

        /// <summary>
        /// 提交请求，返回服务器应答
        /// </summary>
        public string Upload(string url)
        {
            HttpWebRequest request = createRequest(url);
            writeString("--" + boundary + "--\r\n");
            byte[] bytes = postStream.ToArray();
            request.ContentLength = bytes.Length;
            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(bytes, 0, bytes.Length);
            }
            using (WebResponse response = request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// 带进度窗体上传文件，字段为projectId和serverPath
        /// </summary>
        public string uploadFileProgress(string url, string filePath, string projectId, string serverPath)
        {
            SetFieldValue("projectId", projectId);
            SetFieldValue("serverPath", serverPath);
            SetFieldValue("file", Path.GetFileName(filePath), "application/octet-stream", File.ReadAllBytes(filePath));
            byte[] bytes = postStream.ToArray();
            string end = "--" + boundary + "--\r\n";
            HttpWebRequest request = createRequest(url);
            request.ContentLength = bytes.Length + end.Length;
            ProgressForm frm = new ProgressForm(request, bytes, end);
            frm.autoCloseFlg = true;
            frm.ShowDialog();
            return frm.uploadFilePath;
        }

        private HttpWebRequest createRequest(string url)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = "multipart/form-data; boundary=" + boundary;
            return request;
        }

        private void writeString(string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            postStream.Write(bytes, 0, bytes.Length);
        }
    }
}
