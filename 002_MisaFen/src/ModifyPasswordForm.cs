using System;
using System.Drawing;
using System.Windows.Forms;

namespace MisaFen
{
    /// <summary>
    /// 修改网络帐号的密码：新密码加密后存入mac字段并提交中心服务器
    /// </summary>
    public class ModifyPasswordForm : Form
    {
        private LHGpsInfo lhgpsinfo;
        private TextBox txtPassword = new TextBox();
        private TextBox txtConfirm = new TextBox();

        public ModifyPasswordForm(LHGpsInfo lhgpsinfo)
        {
            this.lhgpsinfo = lhgpsinfo;
            this.Text = "修改密码";
            this.ClientSize = new Size(320, 130);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            addRow("新密码：", this.txtPassword, 20);
            addRow("确认密码：", this.txtConfirm, 55);
            Button btnSave = new Button();
            btnSave.Text = "确定";
            btnSave.SetBounds(225, 92, 75, 25);
            btnSave.Click += new EventHandler(btnSave_Click);
            this.AcceptButton = btnSave;
            this.Controls.Add(btnSave);
        }

        private void addRow(string caption, TextBox box, int top)
        {
            Label lab = new Label();
            lab.Text = caption;
            lab.SetBounds(20, top + 3, 75, 22);
            box.SetBounds(100, top, 200, 22);
            box.PasswordChar = '*';
            this.Controls.Add(lab);
            this.Controls.Add(box);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            string password = this.txtPassword.Text.Trim();
            if (password.Length == 0)
            {
                MessageBox.Show("请输入新密码！", "系统提示");
                return;
            }
            if (!password.Equals(this.txtConfirm.Text.Trim()))
            {
                MessageBox.Show("两次输入的密码不一致！", "系统提示");
                return;
            }
            string oldPassword = this.lhgpsinfo.mac;
            this.lhgpsinfo.mac = Evbeza.Usually.Encode(password);
            this.lhgpsinfo.modifytm = StaticUtil.getCurrentDate2();
            string result = SoldeTec.saveOrUpdateInstanceToServer(this.lhgpsinfo, "lhgpsinfo");
            if (string.IsNullOrWhiteSpace(result))
            {
                this.lhgpsinfo.mac = oldPassword;
                MessageBox.Show("修改密码失败，请检查网络！", "系统提示");
                return;
            }
            MessageBox.Show("密码修改成功！", "系统提示");
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
