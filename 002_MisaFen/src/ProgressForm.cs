/*
 * Shows the progress of one HTTP transfer: either a download from a URL into a local file, or an
 * upload of a prepared request body over a given HttpWebRequest. The constructor used decides the
 * path, because Load uploads when a request was supplied and downloads otherwise. Both transfers
 * copy 1024-byte chunks on the UI thread, updating the bar and the percentage label and pumping
 * messages with DoEvents so the window repaints. The outcome reaches the caller through
 * DialogResult and, for uploads, uploadFilePath. setMax and addValue let a caller drive the bar in
 * steps instead.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Net;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MisaFen
{
    public partial class ProgressForm : CCWin.SkinMain
    {
        // 下载相关属性
        private string DownloadAddress;
        /// <summary>
        /// Local destination of a download; FileMode.Create overwrites any existing file.
        /// </summary>
        private string FilePath;
        /// <summary>
        /// Set only by downloadFile's catch and cleared at the start of each download; its finally
        /// block and bt_sure_Click read it to pick the result.
        /// </summary>
        private bool downloadFailed = false;

        // 上传相关属性
        private HttpWebRequest HttpRes;
        /// <summary>
        /// Whole request body, written to the request stream before the Boundary text is appended
        /// as the closing marker.
        /// </summary>
        private byte[] FileBytes;
        private string Boundary;

        /// <summary>
        /// Server-side path taken from the upload response when its code is "1", and set to null
        /// after any failed upload.
        /// </summary>
        public string uploadFilePath;

        //提示框显示的文字
        public String promptString = "";

        //上传或下载 完成后是否自动关闭窗口
        public bool autoCloseFlg = false;

        /// <summary>
        /// Sets no transfer data, so HttpRes stays null and Load takes the download branch.
        /// </summary>
        public ProgressForm()
        {
            InitializeComponent();
        }

        public ProgressForm(string downloadAddress, string filePath)
        {
            InitializeComponent();

            this.DownloadAddress = downloadAddress;
            this.FilePath = filePath;
        }

        /// <summary>
        /// A non-null httpRes makes Load take the upload branch.
        /// </summary>
        public ProgressForm(HttpWebRequest httpRes, byte[] fileBytes, string boundary)
        {
            InitializeComponent();

            this.HttpRes = httpRes;
            this.FileBytes = fileBytes;
            this.Boundary = boundary;
        }

        /// <summary>
        /// promptString must be set before the form loads to replace the default text.
        /// </summary>
        private void ProgressForm_Load(object sender, EventArgs e)
        {
            //显示提示框
            if (!String.IsNullOrWhiteSpace(promptString))
            {
                this.lb_tipcontent.Text = promptString;
            }

            // Makes the form visible first, because the transfer that follows runs synchronously
            // inside Load on the UI thread.
            Show();

            // The return keeps an upload from also falling through to the download.
            if (HttpRes != null)
            {
                uploadFile(this.HttpRes, this.FileBytes, this.Boundary);
                return;
            }

            downloadFile(this.DownloadAddress, this.FilePath);
        }

        /// <summary>
        /// 下载文件
        /// </summary>
        public void downloadFile(string url, string filePath)
        {
            int i = 0; //进度
            Stream responseStream = null;
            Stream stream = null;
            // Reset so that a repeated download does not keep an earlier failure.
            this.downloadFailed = false;

            try
            {
                //用url地址构建一个httpwebrequest链接 
                HttpWebRequest httpRequest = (HttpWebRequest)WebRequest.Create(url);
                //获得要下载的文件相应 
                HttpWebResponse httpResponse = (HttpWebResponse)httpRequest.GetResponse();
                // 下载文件总大小
                long contentLength = httpResponse.ContentLength;

                // 返回进度条最大值
                if (contentLength > 0)
                {
                    // ContentLength is -1 when the server sends no length; the bar and the label
                    // are then left unchanged for the whole download.
                    this.progressBar1.Maximum = (int)contentLength;
                }

                //从获得的相应中拿到数据流get{
                responseStream = httpResponse.GetResponseStream();
                //创建一个本地文件流 
                stream = new FileStream(filePath, FileMode.Create);
                //文件流的大小变化量 
                long curSzie = 0;
                //设置一个值表示每次从网络中读取的字节数
                byte[] bytes = new byte[1024];

                //读取数据 
                int size = responseStream.Read(bytes, 0, bytes.Length);
                //将获取的数据逐步写入本地 
                while (size > 0)
                {
                    // Read may return fewer than 1024 bytes, so the running total adds the actual
                    // count rather than the buffer size.
                    curSzie = size + curSzie;
                    stream.Write(bytes, 0, size);

                    // 下载进度条进行
                    if (contentLength > 0)
                    {
                        this.progressBar1.Value = (int)curSzie;
                    }
                    // 读取字节数
                    size = responseStream.Read(bytes, 0, bytes.Length);

                    if (contentLength > 0)
                    {
                        // Example: for 2500 bytes with 1024 read so far, 1024/2500*100 = 40.96,
                        // truncated to 40%; 2048 gives 81% and 2500 gives 100%.
                        i = (int)(((float)curSzie / (float)contentLength) * 100);
                        this.lb_progress.Text = i.ToString() + "%";
                    }
                    
                    // 让进度条显示
                    System.Windows.Forms.Application.DoEvents();
                }

            }
            catch (Exception e)
            {
                // Any exception, including one from request creation or the file open, ends up
                // here.
                this.downloadFailed = true;
                this.lb_tipcontent.Text = "下载失败";
            }
            finally
            {
                // The null checks cover failures that happen before either stream was opened.
                if (stream != null)
                {
                    stream.Close();
                }
                if (responseStream != null)
                {
                    responseStream.Close();
                }

                // This runs in finally; the success text and the auto-close happen only when the
                // catch above did not record a failure.
                if (!this.downloadFailed)
                {
                    this.lb_tipcontent.Text = "下载成功";
                }
                // The button lets the user dismiss the form on both success and failure.
                this.bt_sure.Visible = true;
                if (autoCloseFlg && !this.downloadFailed)
                {
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }

            }
        }

        private void bt_sure_Click(object sender, EventArgs e)
        {
            // Abort only after a failed download, and OK otherwise, which includes every upload
            // because only downloadFile sets the flag.
            this.DialogResult = this.downloadFailed ? DialogResult.Abort : DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 设置进度条总步数（分步上传用）
        /// </summary>
        public void setMax(int max)
        {
            // Keeping Maximum at 1 or more prevents the division in addValue from dividing by
            // zero.
            this.progressBar1.Maximum = Math.Max(max, 1);
            this.progressBar1.Value = 0;
        }

        /// <summary>
        /// 进度前进value步（0只刷新），显示百分比
        /// </summary>
        public void addValue(int value)
        {
            // Clamped to Maximum, so overshooting is harmless. Example: Maximum 3 and Value 1 give
            // 1*100/3 = 33% by integer division, and addValue(5) then gives 100%.
            this.progressBar1.Value = Math.Min(this.progressBar1.Value + value, this.progressBar1.Maximum);
            this.lb_progress.Text = this.progressBar1.Value * 100 / this.progressBar1.Maximum + "%";
            // Repaints at once, since no message pump runs between caller steps.
            this.Refresh();
        }

        /// <summary>
        /// 上传文件
        /// </summary>
        public void uploadFile(HttpWebRequest httpRes, byte[] bytes, string boundary)
        {
            this.lb_tipcontent.Text = "文件上传中，请稍后...";
            int i = 0;//进度
            Stream stream = null;
            Stream requestStream = null;
            try
            {
                // The bar counts body bytes; for an empty body the loop never runs.
                long contentLength = bytes.Length;
                // 返回进度条最大值
                progressBar1.Maximum = (int)contentLength;

                // Wraps the body so it can be read in chunks like the download stream.
                requestStream = new MemoryStream(bytes);
                stream = httpRes.GetRequestStream();
                // 文件流的大小变化量 
                long curSzie = 0;
                // 设置一个值表示每次读取的字节数
                byte[] buffers = new byte[1024];
                
                //读取数据 
                int size = requestStream.Read(buffers, 0, buffers.Length);
                //将获取的数据逐步写入请求流 
                while (size > 0) {
                    System.Windows.Forms.Application.DoEvents();
                    curSzie = size + curSzie;
                    stream.Write(buffers, 0, size);

                    // 上传进度条进行
                    this.progressBar1.Value = (int)curSzie;
                    // 读取字节数
                    size = requestStream.Read(buffers, 0, buffers.Length);

                    i = (int)(((float)curSzie / (float)contentLength) * 100);
                    this.lb_progress.Text = i.ToString() + "%";

                    // 让进度条显示
                    System.Windows.Forms.Application.DoEvents();
                }

                //结束符
                byte[] endData = Encoding.UTF8.GetBytes(boundary);
                // Appends the boundary text after the body to close the multipart data.
                stream.Write(endData, 0, boundary.Length);
                stream.Flush();

                // GetResponse completes the request, and the reply is read in full as UTF-8 text.
                HttpWebResponse response = (HttpWebResponse)httpRes.GetResponse();
                StreamReader stream2 = new StreamReader(response.GetResponseStream(), Encoding.GetEncoding("utf-8"));
                string json = stream2.ReadToEnd();
                stream2.Close();
                // 解析返回json
                parseResponseJson(json);

            }
            catch (Exception e)
            {
                // This also catches errors thrown by parseResponseJson, such as malformed JSON.
                this.uploadFilePath = null;
                this.lb_tipcontent.Text = "文件上传失败";
                this.bt_sure.Visible = true;
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                }
                if (requestStream != null)
                {
                    requestStream.Close();
                }
                // Shown in every case so the user can close the form.
                this.bt_sure.Visible = true;
            }
        }

        /// <summary>
        /// 解析上传文件返回结果
        /// </summary>
        /// <param name="json">{"code":"1","filePath":"1_111086f9b7e140e49a03653a1c51594d_表格模板.xlsx"}</param>
        private void parseResponseJson(string json)
        {
            // The JSON must be an object with "code" and "filePath"; a missing key yields null,
            // and calling ToString on it throws, which uploadFile's catch turns into a failed
            // upload.
            JToken jObject = JToken.Parse(json);
            String code = jObject["code"].ToString();
            // The code is compared as text, so both the string "1" and the number 1 count as
            // success.
            if ("1".Equals(code))
            {
                this.uploadFilePath = jObject["filePath"].ToString();
                this.lb_tipcontent.Text = "文件上传成功";
            }
            else
            {
                this.uploadFilePath = null;
                // On failure the server's filePath value is shown as the error text.
                this.lb_tipcontent.Text = "文件上传失败："+ jObject["filePath"].ToString();
                this.bt_sure.Visible = true;
            }
        }
    }
}
