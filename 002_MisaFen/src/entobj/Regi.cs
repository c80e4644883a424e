using System;
using System.Drawing;
using System.Windows.Forms;

namespace MisaFen.entobj
{
    /// <summary>
    /// 手动注册本机：把本机注册码和持有人信息上报中心服务器，由管理员授权
    /// </summary>
    public class Regi : Form
    {
        private string regcode;
        private TextBox txtOwner = new TextBox();
        private TextBox txtPhone = new TextBox();
        private Button btnRegist = new Button();

        public Regi(string regcode)
        {
            this.regcode = regcode;
            this.Text = "机器注册";
            this.ClientSize = new Size(400, 170);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            TextBox txtCode = new TextBox();
            txtCode.Text = regcode;
            txtCode.ReadOnly = true;
            addRow("注册码：", txtCode, 20);
            addRow("持有人：", this.txtOwner, 55);
            addRow("电话：", this.txtPhone, 90);
            this.btnRegist.Text = "注册";
            this.btnRegist.SetBounds(295, 128, 75, 25);
            this.btnRegist.Click += new EventHandler(btnRegist_Click);
            this.Controls.Add(this.btnRegist);
        }

        private void addRow(string caption, TextBox box, int top)
        {
            Label lab = new Label();
            lab.Text = caption;
            lab.SetBounds(20, top + 3, 70, 22);
            box.SetBounds(90, top, 280, 22);
            this.Controls.Add(lab);
            this.Controls.Add(box);
        }

        private void btnRegist_Click(object sender, EventArgs e)
        {
            if (this.txtOwner.Text.Trim().Length == 0)
            {
                MessageBox.Show("请输入持有人！", "系统提示");
                return;
            }
            LHGpsInfo gpsinfo = new LHGpsInfo();
            gpsinfo.imei = this.regcode;
            gpsinfo.adcd = StaticUtil.ADCD;
            gpsinfo.owner = this.txtOwner.Text.Trim();
            gpsinfo.ownerPhone = this.txtPhone.Text.Trim();
            gpsinfo.name = "电脑";
            gpsinfo.gpsType = "1";
            gpsinfo.status = "0";
            gpsinfo.unit = StaticUtil.unit;
            gpsinfo.regtm = StaticUtil.getCurrentDate2();
            gpsinfo.modifytm = gpsinfo.regtm;
            string gpsid = SoldeTec.registMachineService(gpsinfo);
            if (gpsid.Length == 0)
            {
                return;
            }
            MessageBox.Show("注册成功，编号：" + gpsid + "，请联系系统管理员授权后再打开系统！", "系统提示");
            this.Close();
        }
    }
}
