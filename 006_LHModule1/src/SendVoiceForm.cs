using System;
using System.Drawing;
using System.Windows.Forms;
using MisaFen;

namespace LHModule1
{
    /// <summary>
    /// 给终端发消息：参数为接收终端的gpsid（多个以逗号分隔）；标题为“发送语音”时选择语音文件发送，否则发送输入的文字
    /// </summary>
    public class SendVoiceForm : Form
    {
        private string receiveId;
        private TextBox tb_message = new TextBox();

        public SendVoiceForm(string param)
        {
            this.receiveId = param;
            this.Text = "发送信息";
            this.ClientSize = new Size(360, 170);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.tb_message.Name = "tb_message";
            this.tb_message.Multiline = true;
            this.tb_message.SetBounds(15, 15, 330, 105);
            Button bt_send = new Button();
            bt_send.Name = "bt_send";
            bt_send.Text = "发送";
            bt_send.SetBounds(270, 132, 75, 25);
            bt_send.Click += new EventHandler(bt_send_Click);
            this.Controls.Add(this.tb_message);
            this.Controls.Add(bt_send);
        }

        private void bt_send_Click(object sender, EventArgs e)
        {
            if ("发送语音".Equals(this.Text))
            {
                OpenFileDialog dialog = new OpenFileDialog();
                dialog.Filter = "语音文件(*.aac;*.amr;*.mp3;*.wav)|*.aac;*.amr;*.mp3;*.wav";
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                NetEaseMethod.sendNetEaseAudioMessage(this.receiveId, dialog.FileName);
            }
            else
            {
                NetEaseMethod.sendNetEaseTextMessage(this.receiveId, this.tb_message.Text, "sys");
            }
        }
    }
}
