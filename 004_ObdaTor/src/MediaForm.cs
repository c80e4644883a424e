/*
 * Shows one attached media file in a bordered child form: an image in a picture box, or video and
 * audio in the embedded Windows Media Player control. On Load, the caption is set to the file name
 * and the file is looked up as baseMedia/NewName under the application base directory. If it is
 * absent, it is downloaded from the server's oss endpoint using the stored Path. The featuremedia
 * row matching Pmid and Orderindex is then updated to the local relative path, and the file is
 * displayed. Errors during load or display are swallowed, leaving the form as it is.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ObdaTor
{
    public partial class MediaForm : LhParentForm
    {
        private static string rootPath = AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>
        /// Built once in the static initializer from the configured search server, so a later
        /// change to that server setting does not reach this URL.
        /// </summary>
        private static string DOWNLOAD_DATA = "http://" + MisaFen.StaticUtil.lhproject.serverForSearch + "/soldetec/api/v1/oss/";
        private string FileName;
        /// <summary>
        /// Inside this class, Path names this field, not System.IO.Path; it holds the server-side
        /// path appended to the download URL.
        /// </summary>
        private string Path;
        private string NewName;
        private string Pmid;
        private string Orderindex;

        //图片、视频、音频
        

        public MediaForm()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 展示图片（进入文件编辑界面时需要）
        /// </summary>
        public MediaForm(string name, string path, string newName, string pmid, string orderindex)
        {
            FileName = name;
            Path = path;
            NewName = newName;
            Pmid = pmid;
            Orderindex = orderindex;
            InitializeComponent();
        }

        #region 根据类型触发事件

        private void LayerTableForm_Load(object sender, EventArgs e)
        {
            try
            {
                setTitle(FileName);
                showMedia();
            }
            catch (Exception)
            {
               
            }
        }

        /// <summary>
        /// 展示图片
        /// </summary>
        private void showMedia()
        {
            try
            {
                // With no server path nothing is shown, not even a cached local copy.
                if (!string.IsNullOrWhiteSpace(Path))
                {
                    /*  
                     * 判断：本地文件夹是否包含此文件？包含，直接获取；不包含判断文件夹中是否包含文件？ 
                     * true,直接获取：false下载文件，下载成功，更新path。
                     * */

                    string dowNewName = "baseMedia/" + NewName;
                    string newFilePath = rootPath + dowNewName;
                    //判断文件是否存在？
                    if (File.Exists(newFilePath))
                    {
                        //文件存在，直接展示。
                        showLocalMedia(dowNewName);
                    }
                    else
                    {
                        //文件不存在，下载文件，展示
                        string urlF = DOWNLOAD_DATA + Path;
                        HttpUtil.downloadFile(urlF, rootPath + dowNewName);
                        //判断文件下载成功与否？成功显示，失败图片获取失败。
                        if (File.Exists(rootPath + dowNewName))
                        {
                            // The stored path is relative (baseMedia/name), the same string that
                            // showLocalMedia prefixes with rootPath.
                            updateMediaPath(dowNewName);
                            showLocalMedia(dowNewName);
                        }
                        else
                        {
                            MessageBox.Show("获取文件失败", "系统提示", MessageBoxButtons.OK);
                            // Mono: a form closed inside its Load makes the Show() that raised Load throw; close once Show has returned.
                            this.BeginInvoke(new MethodInvoker(this.Close));
                        }
                    }
                }
            }
            catch (Exception)
            {
                
            }
        }
        /// <summary>
        /// 显示图片
        /// </summary>
        /// <param name="Path"></param>
        private void showLocalMedia(string Path)
        {
            try
            {
                if (!string.IsNullOrWhiteSpace(Path))
                {                   
                    // The type is chosen only by the ending of the lowercased name, without a dot.
                    // So name.JPG counts as an image, and an unknown ending hides both controls.
                    if (Path.ToLower().EndsWith("jpg") || Path.ToLower().EndsWith("png")
                            || Path.ToLower().EndsWith("bmp") || Path.ToLower().EndsWith("gif"))
                    {
                        axWindowsMediaPlayer1.Visible = false;
                        //显示图片
                        pictureBox1.Image = Image.FromFile(rootPath + Path);
                        pictureBox1.Dock = DockStyle.Fill;
                        // Images narrower than the form are centered at full size; wider ones are
                        // zoomed to fit. For example, an 800-pixel image in the 500-pixel form is
                        // scaled down, keeping its aspect ratio.
                        if (pictureBox1.Image.Size.Width < this.Width)
                        {
                            pictureBox1.SizeMode = PictureBoxSizeMode.CenterImage;
                        }
                        else
                        {
                            pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
                        }
                    }
                    else if (Path.ToLower().EndsWith("mp4") || Path.ToLower().EndsWith("avi")
                             || Path.ToLower().EndsWith("3gp"))
                    {
                        //显示视频
                        pictureBox1.Visible = false;
                        axWindowsMediaPlayer1.Dock = DockStyle.Fill;
                        axWindowsMediaPlayer1.URL =rootPath+Path;
                        // Video starts playing at once; the audio branch below only sets the URL.
                        axWindowsMediaPlayer1.Ctlcontrols.play();
                    }
                    else if (Path.ToLower().EndsWith("mp3") || Path.ToLower().EndsWith("wav")
                             || Path.ToLower().EndsWith("midi"))
                    {
                        //显示语音
                        pictureBox1.Visible = false;
                        axWindowsMediaPlayer1.Dock = DockStyle.Fill;
                        axWindowsMediaPlayer1.URL = rootPath + Path;
                    }
                    else
                    {
                        pictureBox1.Visible = false;
                        axWindowsMediaPlayer1.Visible = false;
                    }

                }
            }
            catch (Exception)
            {
                
            }
        }
        /// <summary>
        /// 更新媒体记录的本地路径
        /// </summary>
        private void updateMediaPath(string path)
        {
            string updateSql="update featuremedia set path='{0}' where pmid='{1}' and orderindex='{2}'";
            // Each value has its single quotes doubled, so a'b is written into the literal as
            // a''b; a null value formats as an empty string.
            updateSql = string.Format(updateSql, escapeSql(path), escapeSql(Pmid), escapeSql(Orderindex));
            PgsqlHelper.ExecuteNoneResult(updateSql, null);
        }

        private static string escapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        #endregion
    }
}
