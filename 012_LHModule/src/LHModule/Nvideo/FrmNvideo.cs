/*
 * Shows a fixed-size dialog with live video for one address. Either constructor turns a JSON array
 * into VideoLink entries, and Load adds one radio button per entry. Clicking a button tears down
 * any current VideoBrowser, builds a new one that opens a local HTML page, and once that page
 * loads calls its Turnonvideo script with the connection values kept in mEv. Closing the form
 * stops and disposes the browser.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MisaFen;
using LHGEPlugin.Video;
using MyAppBase.LhVideo;
using Newtonsoft.Json;
namespace LHModule.Nvideo
{
    public class FrmNvideo : Form
    {
        /// <summary>
        /// Stays null when the JSON yields no usable entries, and Load then adds no buttons.
        /// </summary>
        private List<VideoLink> videoLinkList;

        /// <summary>
        /// At most one browser lives at a time: closeWebBroswer disposes it and sets this field to
        /// null before a click makes a new one.
        /// </summary>
        private VideoBrowser browser;

        /// <summary>
        /// Set in atciveCurrentCheck before navigation, and read by browser_DocumentCompleted once
        /// the page is ready.
        /// </summary>
        private EntVideo mEv;

        private IContainer components;

        private Label addressLab;

        private FlowLayoutPanel buttonBox;

        private Panel panel1;

        private Panel browserBox;

        public FrmNvideo(string address, string videoJson)
        {
            this.InitializeComponent();
            this.addressLab.Text = address;
            this.videoLinkList = JsonConvert.DeserializeObject<List<VideoLink>>(videoJson);
        }

        /// <summary>
        /// newFlg only selects this overload, which maps each LHGpsLink onto a VideoLink.
        /// </summary>
        public FrmNvideo(string address, string videoJson, bool newFlg)
        {
            this.InitializeComponent();
            this.addressLab.Text = address;
            List<LHGpsLink> list = JsonConvert.DeserializeObject<List<LHGpsLink>>(videoJson);
            if (list != null && list.Count > 0)
            {
                this.videoLinkList = new List<VideoLink>();
                foreach (var current in list)
                {
                    VideoLink video = new VideoLink();
                    video.atttpe = current.type;
                    video.deviceId = current.gpsId;
                    video.password = current.password;
                    // Convert.ToInt32 throws if the port text isn't numeric.
                    video.port = Convert.ToInt32(current.port);
                    video.remoteIp = current.remoteIp;
                    // A non-empty channel is appended to the host after a colon; for example,
                    // remoteIp "host" with channel "2" gives "host:2".
                    if (current.channel != null && current.channel.Length > 0)
                    {
                        video.remoteIp = video.remoteIp + ":" + current.channel;
                    }
					video.useraccount = current.userid;
                    video.userId = current.linkId;
                    this.videoLinkList.Add(video);
                }
            }
        }

        private void frmNvideo_Load(object sender, EventArgs e)
        {
            if (this.videoLinkList == null)
            {
                return;
            }
            RadioButton radioButton = null;
            foreach (VideoLink current in this.videoLinkList)
            {
                string atttpe = current.atttpe;
                RadioButton radioButton2 = new RadioButton();
                radioButton2.Text = atttpe;
                radioButton2.Tag = current;
                radioButton2.Click += new EventHandler(this.linkBtn_Click);
                this.buttonBox.Controls.Add(radioButton2);
                radioButton2.BringToFront();
                // Only the first entry's button is remembered, so that it can be preselected.
                if (radioButton == null)
                {
                    radioButton = radioButton2;
                }
            }
            if (radioButton != null)
            {
                // Setting Checked doesn't raise Click, so no video starts until the user clicks a
                // button.
                radioButton.Checked = true;
            }
        }

        private void linkBtn_Click(object sender, EventArgs e)
        {
            // The old browser is stopped and removed first; otherwise the browsers would stack up
            // in browserBox.
            this.closeWebBroswer();
            this.atciveCurrentCheck((RadioButton)sender);
        }

        private void atciveCurrentCheck(RadioButton linkBtn)
        {
            VideoLink videoLink = (VideoLink)linkBtn.Tag;
            string value = "1";
            // Only a button whose text equals this label passes "0" as the last EntVideo argument;
            // every other button passes "1".
            if (linkBtn.Text == "热成像")
            {
                value = "0";
            }
            this.mEv = new EntVideo(this.addressLab.Text, videoLink.remoteIp, videoLink.port, videoLink.useraccount, videoLink.password, value);
            string url = Application.StartupPath + "\\NetVideo\\doc\\Index.htm";
            this.browser = new VideoBrowser();
            this.browser.Dock = DockStyle.Fill;
            this.browser.ScrollBarsEnabled = false;
            this.browserBox.Controls.Add(this.browser);
            this.browser.BringToFront();
            this.browser.Navigate(url);
            // The handler runs after the page finishes loading, and only then is the page's script
            // available to receive mEv.
            this.browser.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(this.browser_DocumentCompleted);
        }

        private void browser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            PageDocument document = this.browser.Document;
            string functionNameStr = "Turnonvideo";
            // The six values go to Turnonvideo by position, in this order.
            object[] args = new object[6];
            args[0] = this.mEv.Title;
            args[1] = this.mEv.Cip;
            args[2] = this.mEv.Cport;
            args[3] = this.mEv.Usrname;
            args[4] = this.mEv.Cpwd;
            args[5] = this.mEv.Showjdandjt;
            document.InvokeScript(functionNameStr, args);
        }

        private void closeWebBroswer()
        {
            if (this.browser != null)
            {
                try
                {
                    // Any exception in these steps is swallowed, and the steps after the failing
                    // one are skipped.
                    this.browser.Document.InvokeScript("StopShowVideo", null);
                    this.browserBox.Controls.Remove(this.browser);
                    this.browser.Dispose();
                    this.browser = null;
                }
                catch (Exception)
                {
                }
            }
        }

        private void frmNvideo_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.closeWebBroswer();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmNvideo));
            this.browserBox = new Panel();
            this.panel1 = new Panel();
            this.addressLab = new Label();
            this.buttonBox = new FlowLayoutPanel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            this.browserBox.Location = new Point(0, 0);
            this.browserBox.Name = "browserBox";
            this.browserBox.Size = new Size(596, 573);
            this.browserBox.TabIndex = 4;
            this.panel1.BackgroundImage = (Image)resources.GetObject("panel1.BackgroundImage");
            this.panel1.BorderStyle = BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.addressLab);
            this.panel1.Controls.Add(this.buttonBox);
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(596, 37);
            this.panel1.TabIndex = 3;
            this.addressLab.AutoSize = true;
            this.addressLab.BackColor = Color.Transparent;
            this.addressLab.Font = new Font("宋体", 12f, FontStyle.Bold, GraphicsUnit.Point, 134);
            this.addressLab.ForeColor = Color.FromArgb(97, 139, 212);
            this.addressLab.Location = new Point(3, 10);
            this.addressLab.Name = "addressLab";
            this.addressLab.Size = new Size(110, 16);
            this.addressLab.TabIndex = 1;
            this.addressLab.Text = "视频监控设备";
            this.buttonBox.BackColor = Color.Transparent;
            this.buttonBox.FlowDirection = FlowDirection.RightToLeft;
            this.buttonBox.Location = new Point(266, 5);
            this.buttonBox.Name = "buttonBox";
            this.buttonBox.Size = new Size(327, 27);
            this.buttonBox.TabIndex = 2;
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(594, 521);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.browserBox);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmNvideo";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "实时视频监控";
            this.TopMost = true;
            this.FormClosing += new FormClosingEventHandler(this.frmNvideo_FormClosing);
            this.Load += new EventHandler(this.frmNvideo_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
