using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Solvoria.download;

namespace Solvoria.LoginForm
{
    /// <summary>
    /// 下载安装窗口：每个下载对象一行进度，依次下载安装，全部完成后关闭
    /// </summary>
    public class DownloadPlugin : Form
    {
        /// <summary>
        /// 全部下载安装成功为true
        /// </summary>
        public bool downloadSuccessFlg = false;
        private List<DownloadProgress> progressList = new List<DownloadProgress>();
        private int currentIndex = -1;
        private FlowLayoutPanel listPanel = new FlowLayoutPanel();
        private Label tipLab = new Label();
        private Button closeBtn = new Button();

        public DownloadPlugin(List<DownloadObj> downloadList)
        {
            this.Text = "下载安装";
            this.ClientSize = new Size(730, 400);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.ControlBox = false;
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.BackColor = Color.White;
            this.listPanel.Location = new Point(5, 5);
            this.listPanel.Size = new Size(720, 350);
            this.listPanel.AutoScroll = true;
            this.listPanel.FlowDirection = FlowDirection.TopDown;
            this.listPanel.WrapContents = false;
            this.tipLab.Location = new Point(8, 368);
            this.tipLab.Size = new Size(600, 20);
            this.closeBtn.Location = new Point(640, 365);
            this.closeBtn.Size = new Size(80, 25);
            this.closeBtn.Text = "关闭";
            this.closeBtn.Enabled = false;
            this.closeBtn.Click += new EventHandler(closeBtn_Click);
            this.Controls.Add(this.listPanel);
            this.Controls.Add(this.tipLab);
            this.Controls.Add(this.closeBtn);

            foreach (DownloadObj obj in downloadList)
            {
                DownloadProgress row = new DownloadProgress();
                row.setData(obj);
                row.downloadedEvent += new EventHandler(row_downloadedEvent);
                row.errorEvent += new EventHandler(row_errorEvent);
                this.listPanel.Controls.Add(row);
                this.progressList.Add(row);
            }
            this.Shown += new EventHandler(DownloadPlugin_Shown);
        }

        void DownloadPlugin_Shown(object sender, EventArgs e)
        {
            downloadNext();
        }

        //下载下一个，全部完成后关闭
        private void downloadNext()
        {
            currentIndex++;
            if (currentIndex >= progressList.Count)
            {
                downloadSuccessFlg = true;
                tipLab.Text = "全部安装完成！";
                Close();
                return;
            }
            tipLab.Text = "正在下载安装（" + (currentIndex + 1) + "/" + progressList.Count + "），请稍候......";
            try
            {
                progressList[currentIndex].beginDownload();
            }
            catch (Exception err)
            {
                MessageBox.Show("下载失败：" + err.Message);
                row_errorEvent(progressList[currentIndex], EventArgs.Empty);
            }
        }

        void row_downloadedEvent(object sender, EventArgs e)
        {
            downloadNext();
        }

        void row_errorEvent(object sender, EventArgs e)
        {
            downloadSuccessFlg = false;
            tipLab.Text = "下载安装失败！";
            closeBtn.Enabled = true;
        }

        void closeBtn_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
