using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace MisaFen.Module
{
    /// <summary>
    /// 与一个终端的会话：显示收发的消息，发送文字和文件
    /// </summary>
    public class ChatFormNew : Form
    {
        private LHGpsInfo lhgpsinfo;
        private TextBox txtHistory = new TextBox();
        private TextBox txtInput = new TextBox();

        public ChatFormNew(LHGpsInfo lhgpsinfo)
        {
            this.lhgpsinfo = lhgpsinfo;
            this.txtHistory.Multiline = true;
            this.txtHistory.ReadOnly = true;
            this.txtHistory.ScrollBars = ScrollBars.Vertical;
            this.txtHistory.Dock = DockStyle.Fill;
            Panel panelInput = new Panel();
            panelInput.Dock = DockStyle.Bottom;
            // 按输入区的设计宽度布局，停靠后右锚定的按钮随面板实际宽度移动
            panelInput.Size = new Size(470, 90);
            this.txtInput.Multiline = true;
            this.txtInput.SetBounds(5, 5, 380, 80);
            this.txtInput.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
            Button btnSend = new Button();
            btnSend.Text = "发送";
            btnSend.SetBounds(390, 5, 75, 25);
            btnSend.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnSend.Click += new EventHandler(btnSend_Click);
            Button btnFile = new Button();
            btnFile.Text = "发送文件";
            btnFile.SetBounds(390, 35, 75, 25);
            btnFile.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnFile.Click += new EventHandler(btnFile_Click);
            panelInput.Controls.AddRange(new Control[] { this.txtInput, btnSend, btnFile });
            this.Controls.Add(this.txtHistory);
            this.Controls.Add(panelInput);
            loadHistory();
        }

        /// <summary>
        /// 显示与该终端往来的消息记录（lhmessage）
        /// </summary>
        private void loadHistory()
        {
            DataTable dt = new DataTable();
            using (MySqlDataAdapter adapter = new MySqlDataAdapter("select * from lhmessage where (sendId=@me and receiveId=@him) "
                + "or (sendId=@him and receiveId=@me) order by sendTm", LHSql.ConnectionString))
            {
                adapter.SelectCommand.Parameters.AddWithValue("@me", StaticUtil.lhgpsInfo.gpsId);
                adapter.SelectCommand.Parameters.AddWithValue("@him", this.lhgpsinfo.gpsId);
                adapter.Fill(dt);
            }
            foreach (DataRow row in dt.Rows)
            {
                setData((LHMessage)StaticUtil.instanceObjFromRow(new LHMessage(), row));
            }
        }

        /// <summary>
        /// 显示收到的消息
        /// </summary>
        public void setData(LHMessage lhmessage)
        {
            string content = lhmessage.contentType.Equals("0") ? lhmessage.messageContent : "[文件] " + lhmessage.messageContent;
            appendLine(lhmessage.sendName, lhmessage.sendTm, content);
        }

        private void appendLine(string name, string time, string content)
        {
            this.txtHistory.AppendText(name + "  " + time + "\r\n" + content + "\r\n\r\n");
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            string text = this.txtInput.Text.Trim();
            if (text.Length == 0)
            {
                return;
            }
            NetEaseMethod.sendNetEaseTextMessage(this.lhgpsinfo.gpsId, text, "sys");
            appendLine(StaticUtil.lhgpsInfo.owner, StaticUtil.getCurrentDate2(), text);
            this.txtInput.Clear();
        }

        private void btnFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            NetEaseMethod.sendNetEaseFileMessage(this.lhgpsinfo.gpsId, dialog.FileName);
            appendLine(StaticUtil.lhgpsInfo.owner, StaticUtil.getCurrentDate2(), "[文件] " + dialog.FileName);
        }
    }
}
