/*
 * A borderless popup form shows one incoming LHMessage and animates itself against the bottom edge
 * of StaticUtil.mainForm. The constructor fills the labels from the message. autoShowAndClosed
 * must then be called to show the form and create the single timer. That timer is rewired through
 * three phases by swapping its Tick handler: slide up, wait, then slide down and close. Hovering
 * pauses whichever phase is running, and a click opens the chat with the sender.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MisaFen.Module;

namespace MisaFen.Module
{
    public partial class NeteaseMessagePanel : Form
    {
        public NeteaseMessagePanel(LHMessage _lhmessage)
        {
            InitializeComponent();
            this.lhmessage = _lhmessage;
            // DateTime.Parse throws if sendTm is not a parseable date, so construction fails for
            // such messages.
            this.labTitle.Text = this.lhmessage.sendName + "  " + DateTime.Parse(this.lhmessage.sendTm).ToString("yyyy-MM-dd HH:mm:ss");
            // contentType "0" is plain text, "1" treats messageContent as an image file path, "2"
            // is video and "3" is voice; any other value keeps the designer's default text.
            if (this.lhmessage.contentType.Equals("0"))
            {
                this.labContent.Text = this.lhmessage.messageContent;
            }
            else if (this.lhmessage.contentType.Equals("1"))
            {
                this.labContent.Visible = false;
                // The picture panel takes labContent's exact bounds and its event handlers, so
                // clicks and hovers on the image act like the rest of the popup.
                Panel panelpic = new Panel();
                panelpic.Size = new Size(this.labContent.Size.Width, this.labContent.Size.Height);
                panelpic.Location = new Point(this.labContent.Location.X, this.labContent.Location.Y);
                panelpic.BackgroundImage = Image.FromFile(this.lhmessage.messageContent);
                panelpic.BackgroundImageLayout = ImageLayout.Zoom;
                panelpic.Click += new EventHandler(NeteaseMessagePanel_Click);
                panelpic.MouseHover += new EventHandler(NeteaseMessagePanel_MouseHover);
                panelpic.MouseLeave += new EventHandler(NeteaseMessagePanel_MouseLeave);
                panelpic.Visible = true;
                panelpic.BringToFront();
                this.Controls.Add(panelpic);
            }
            else if (this.lhmessage.contentType.Equals("2"))
            {
                this.labContent.Text = "收到视频文件......";
            }
            else if (this.lhmessage.contentType.Equals("3"))
            {
                this.labContent.Text = "收到语音文件......";
            }
        }
        private LHMessage lhmessage; 
        //自动出现相关

        private Timer autotimer;
        public void autoShowAndClosed()
        {
            this.Show(StaticUtil.mainForm);
            int locationx, locationy;
            // The popup starts just below the main form, right-aligned: with mainForm at (100,50)
            // sized 800x600 and this width 167, it lands at (733,650).
            locationx = StaticUtil.mainForm.Location.X + StaticUtil.mainForm.Width-this.Width;
            locationy = StaticUtil.mainForm.Location.Y + StaticUtil.mainForm.Height;
            this.Location = new Point(locationx, locationy);
            autotimer = new Timer();
            autotimer.Interval = 10;
            autotimer.Tick += autoshowtimer_Tick;
            autotimer.Start();
        }
        
        private void autoshowtimer_Tick(object sender, EventArgs e)
        {
            // Rises 1 pixel per 10 ms tick until its bottom meets the main form's bottom; with
            // height 141, that is 141 ticks from the start above.
            if (this.Location.Y > StaticUtil.mainForm.Location.Y + StaticUtil.mainForm.Height - this.Height)
            {
                int locationY = this.Location.Y - 1;
                this.Location = new Point(this.Location.X, locationY);
            }
            else
            {
                // The old handler is removed before the next is added so each tick runs exactly
                // one phase.
                this.autotimer.Stop();
                this.autotimer.Tick -= autoshowtimer_Tick;
                this.autotimer.Interval = 3000;
                this.autotimer.Tick += keepShow_Tick;
                this.autotimer.Start();
            }
        }

        /// <summary>
        /// Fires once after the 3000 ms hold, then switches to the 10 ms slide-down.
        /// </summary>
        private void keepShow_Tick(object sender, EventArgs e)
        {
            this.autotimer.Stop();
            this.autotimer.Tick -= keepShow_Tick;
            this.autotimer.Interval = 10;
            this.autotimer.Tick += closeShow_Tick;
            this.autotimer.Start();
        }

        private void closeShow_Tick(object sender, EventArgs e)
        {
            // Sinks until its top reaches the main form's bottom, then tears down the timer and
            // the form.
            if (this.Location.Y < StaticUtil.mainForm.Location.Y + StaticUtil.mainForm.Height)
            {
                int locationY = this.Location.Y + 1;
                this.Location = new Point(this.Location.X, locationY);
            }
            else
            {
                this.autotimer.Stop();
                this.autotimer.Tick -= closeShow_Tick;
                this.autotimer.Dispose();
                this.Close();
                this.Dispose();
            }
        }

        private void NeteaseMessagePanel_Click(object sender, EventArgs e)
        {
            if (this.lhmessage != null)
            {
                LHGpsInfo tempuser = new LHGpsInfo();
                tempuser.gpsId = this.lhmessage.sendId;
                tempuser.owner = this.lhmessage.sendName;
                StaticUtil.showNetEaseMessageChat(tempuser, this.lhmessage);
            }
        }

        /// <summary>
        /// Stopping here and restarting on leave keeps the current handler and interval, so a pause
        /// during the hold restarts the full 3 s wait.
        /// </summary>
        private void NeteaseMessagePanel_MouseHover(object sender, EventArgs e)
        {
            this.autotimer.Stop();
            
        }
        private void NeteaseMessagePanel_MouseLeave(object sender, EventArgs e)
        {
            this.autotimer.Start();
        }
    }
}
