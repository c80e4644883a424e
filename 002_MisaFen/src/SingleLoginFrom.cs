using System;
using System.Drawing;
using System.Windows.Forms;

namespace MisaFen
{
    /// <summary>
    /// 代登录：输入（或确认）单点登录系统的帐号密码后登录该系统
    /// </summary>
    public class SingleLoginFrom : Form
    {
        private LHLogin lhlogin;
        private TextBox txtUserId = new TextBox();
        private TextBox txtPassword = new TextBox();

        public SingleLoginFrom(LHLogin lhlogin, LHLoginUser lhloginuser)
        {
            this.lhlogin = lhlogin;
            this.Text = "代登录";
            this.ClientSize = new Size(340, 130);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            if (lhloginuser != null)
            {
                this.txtUserId.Text = lhloginuser.userId;
                this.txtPassword.Text = lhloginuser.password;
            }
            addRow("帐号：", this.txtUserId, 20);
            addRow("密码：", this.txtPassword, 55);
            this.txtPassword.PasswordChar = '*';
            Button btnLogin = new Button();
            btnLogin.Text = "登录";
            btnLogin.SetBounds(245, 92, 75, 25);
            btnLogin.Click += new EventHandler(btnLogin_Click);
            this.AcceptButton = btnLogin;
            this.Controls.Add(btnLogin);
        }

        private void addRow(string caption, TextBox box, int top)
        {
            Label lab = new Label();
            lab.Text = caption;
            lab.SetBounds(20, top + 3, 60, 22);
            box.SetBounds(80, top, 240, 22);
            this.Controls.Add(lab);
            this.Controls.Add(box);
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            if (this.txtUserId.Text.Trim().Length == 0 || this.txtPassword.Text.Trim().Length == 0)
            {
                MessageBox.Show("请输入帐号和密码！", "系统提示");
                return;
            }
            LHSingleLoginObj singleLogin = new LHSingleLoginObj();
            singleLogin.name = this.lhlogin.projectId;
            singleLogin.loginUrl = this.lhlogin.loginUrl;
            singleLogin.finalUrl = this.lhlogin.projectLink;
            singleLogin.requestMethod = this.lhlogin.requestMethod;
            singleLogin.loginType = this.lhlogin.loginType;
            singleLogin.userId = this.txtUserId.Text.Trim();
            singleLogin.password = this.txtPassword.Text.Trim();
            singleLogin.key = "";
            this.Close();
            StaticUtil.singleLoginWithForm(singleLogin);
        }
    }
}
