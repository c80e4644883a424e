using System.Drawing;

namespace ForestFire
{
    partial class Login
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.localPanel = new System.Windows.Forms.Panel();
            this.selectAdcdCB = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.idPanel = new System.Windows.Forms.Panel();
            this.btnClearRemember = new BraroVel.Windows.Controls.LhLabel();
            this.label4 = new System.Windows.Forms.Label();
            this.iptuserId = new System.Windows.Forms.ComboBox();
            this.passPanel = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.iptpassword = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.chkRememberPassword = new BraroVel.Windows.Controls.LhCheckBox();
            this.chkRememberUser = new BraroVel.Windows.Controls.LhCheckBox();
            this.projectLab = new System.Windows.Forms.Label();
            this.unitLab = new System.Windows.Forms.Label();
            this.bt_Login = new System.Windows.Forms.Button();
            this.bt_Exit = new System.Windows.Forms.Button();
            this.mainIcon = new System.Windows.Forms.Panel();
            this.XBtn = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.ToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.flowLayoutPanel1.SuspendLayout();
            this.localPanel.SuspendLayout();
            this.idPanel.SuspendLayout();
            this.passPanel.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.flowLayoutPanel1.Controls.Add(this.localPanel);
            this.flowLayoutPanel1.Controls.Add(this.idPanel);
            this.flowLayoutPanel1.Controls.Add(this.passPanel);
            this.flowLayoutPanel1.Controls.Add(this.panel1);
            this.flowLayoutPanel1.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.flowLayoutPanel1.Location = new System.Drawing.Point(67, 124);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(413, 220);
            this.flowLayoutPanel1.TabIndex = 10;
            // 
            // localPanel
            // 
            this.localPanel.Controls.Add(this.selectAdcdCB);
            this.localPanel.Controls.Add(this.label2);
            this.localPanel.Location = new System.Drawing.Point(3, 3);
            this.localPanel.Name = "localPanel";
            this.localPanel.Size = new System.Drawing.Size(407, 43);
            this.localPanel.TabIndex = 7;
            this.localPanel.Visible = false;
            // 
            // selectAdcdCB
            // 
            this.selectAdcdCB.DisplayMember = "name";
            this.selectAdcdCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.selectAdcdCB.FormattingEnabled = true;
            this.selectAdcdCB.Location = new System.Drawing.Point(108, 10);
            this.selectAdcdCB.Name = "selectAdcdCB";
            this.selectAdcdCB.Size = new System.Drawing.Size(241, 27);
            this.selectAdcdCB.TabIndex = 3;
            this.selectAdcdCB.SelectedIndexChanged += new System.EventHandler(this.selectAdcdCB_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(4, 14);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(104, 19);
            this.label2.TabIndex = 2;
            this.label2.Text = "选择区域：";
            // 
            // idPanel
            // 
            this.idPanel.Controls.Add(this.btnClearRemember);
            this.idPanel.Controls.Add(this.label4);
            this.idPanel.Controls.Add(this.iptuserId);
            this.idPanel.Location = new System.Drawing.Point(3, 52);
            this.idPanel.Name = "idPanel";
            this.idPanel.Size = new System.Drawing.Size(407, 72);
            this.idPanel.TabIndex = 0;
            // 
            // btnClearRemember
            // 
            this.btnClearRemember.BackColor = System.Drawing.Color.Transparent;
            this.btnClearRemember.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClearRemember.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClearRemember.ForeColor = System.Drawing.Color.MediumSeaGreen;
            this.btnClearRemember.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnClearRemember.Location = new System.Drawing.Point(287, 47);
            this.btnClearRemember.Name = "btnClearRemember";
            this.btnClearRemember.Size = new System.Drawing.Size(70, 21);
            this.btnClearRemember.TabIndex = 2;
            this.btnClearRemember.Text = "清除记忆";
            this.ToolTip.SetToolTip(this.btnClearRemember, "清除本用户ID记忆");
            this.btnClearRemember.Click += new System.EventHandler(this.btnClearRemember_Click);
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(20, 25);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(88, 19);
            this.label4.TabIndex = 2;
            this.label4.Text = "用户ID：";
            // 
            // iptuserId
            // 
            this.iptuserId.BackColor = System.Drawing.Color.WhiteSmoke;
            this.iptuserId.Font = new System.Drawing.Font("宋体", 14.25F);
            this.iptuserId.FormattingEnabled = true;
            this.iptuserId.Location = new System.Drawing.Point(108, 20);
            this.iptuserId.Name = "iptuserId";
            this.iptuserId.Size = new System.Drawing.Size(241, 27);
            this.iptuserId.TabIndex = 6;
            this.iptuserId.SelectedIndexChanged += new System.EventHandler(this.iptuserId_SelectedIndexChanged);
            this.iptuserId.TextUpdate += new System.EventHandler(this.iptuserId_TextUpdate);
            // 
            // passPanel
            // 
            this.passPanel.Controls.Add(this.label5);
            this.passPanel.Controls.Add(this.iptpassword);
            this.passPanel.Location = new System.Drawing.Point(3, 130);
            this.passPanel.Name = "passPanel";
            this.passPanel.Size = new System.Drawing.Size(407, 45);
            this.passPanel.TabIndex = 1;
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(21, 13);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(87, 19);
            this.label5.TabIndex = 4;
            this.label5.Text = "密  码：";
            // 
            // iptpassword
            // 
            this.iptpassword.BackColor = System.Drawing.Color.WhiteSmoke;
            this.iptpassword.Location = new System.Drawing.Point(108, 10);
            this.iptpassword.Name = "iptpassword";
            this.iptpassword.PasswordChar = '*';
            this.iptpassword.Size = new System.Drawing.Size(241, 29);
            this.iptpassword.TabIndex = 1;
            this.iptpassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tB_pass_KeyDown);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.chkRememberPassword);
            this.panel1.Controls.Add(this.chkRememberUser);
            this.panel1.Location = new System.Drawing.Point(3, 181);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(407, 33);
            this.panel1.TabIndex = 5;
            // 
            // chkRememberPassword
            // 
            this.chkRememberPassword.AutoSize = true;
            this.chkRememberPassword.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.chkRememberPassword.ForeColor = System.Drawing.Color.Black;
            this.chkRememberPassword.Location = new System.Drawing.Point(265, 3);
            this.chkRememberPassword.Name = "chkRememberPassword";
            this.chkRememberPassword.Size = new System.Drawing.Size(84, 24);
            this.chkRememberPassword.TabIndex = 1;
            this.chkRememberPassword.Text = "记住密码";
            this.chkRememberPassword.UseVisualStyleBackColor = true;
            this.chkRememberPassword.CheckedChanged += new System.EventHandler(this.chkRememberPassword_CheckedChanged);
            // 
            // chkRememberUser
            // 
            this.chkRememberUser.AutoSize = true;
            this.chkRememberUser.Checked = true;
            this.chkRememberUser.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkRememberUser.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.chkRememberUser.ForeColor = System.Drawing.Color.Black;
            this.chkRememberUser.Location = new System.Drawing.Point(107, 3);
            this.chkRememberUser.Name = "chkRememberUser";
            this.chkRememberUser.Size = new System.Drawing.Size(99, 24);
            this.chkRememberUser.TabIndex = 0;
            this.chkRememberUser.Text = "记住用户ID";
            this.chkRememberUser.UseVisualStyleBackColor = true;
            this.chkRememberUser.CheckedChanged += new System.EventHandler(this.chkRememberUser_CheckedChanged);
            // 
            // projectLab
            // 
            this.projectLab.BackColor = System.Drawing.Color.Transparent;
            this.projectLab.Font = new System.Drawing.Font("微软雅黑", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.projectLab.ForeColor = System.Drawing.Color.White;
            this.projectLab.Location = new System.Drawing.Point(144, 32);
            this.projectLab.Name = "projectLab";
            this.projectLab.Size = new System.Drawing.Size(368, 43);
            this.projectLab.TabIndex = 7;
            this.projectLab.Text = "示例基础框架开发";
            this.projectLab.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.projectLab.MouseDown += new System.Windows.Forms.MouseEventHandler(this.projectLab_MouseDown);
            // 
            // unitLab
            // 
            this.unitLab.BackColor = System.Drawing.Color.Transparent;
            this.unitLab.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.unitLab.ForeColor = System.Drawing.Color.White;
            this.unitLab.Location = new System.Drawing.Point(310, 79);
            this.unitLab.Name = "unitLab";
            this.unitLab.Size = new System.Drawing.Size(234, 28);
            this.unitLab.TabIndex = 5;
            this.unitLab.Text = "示例软件有限公司";
            this.unitLab.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.unitLab.MouseDown += new System.Windows.Forms.MouseEventHandler(this.projectLab_MouseDown);
            // 
            // bt_Login
            // 
            this.bt_Login.BackColor = System.Drawing.Color.MediumSeaGreen;
            this.bt_Login.FlatAppearance.BorderSize = 0;
            this.bt_Login.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bt_Login.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bt_Login.ForeColor = System.Drawing.Color.White;
            this.bt_Login.Location = new System.Drawing.Point(178, 350);
            this.bt_Login.Name = "bt_Login";
            this.bt_Login.Size = new System.Drawing.Size(137, 33);
            this.bt_Login.TabIndex = 2;
            this.bt_Login.Text = "登  录";
            this.bt_Login.UseVisualStyleBackColor = false;
            this.bt_Login.Click += new System.EventHandler(this.bt_Login_Click);
            // 
            // bt_Exit
            // 
            this.bt_Exit.BackColor = System.Drawing.SystemColors.ControlDark;
            this.bt_Exit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bt_Exit.FlatAppearance.BorderSize = 0;
            this.bt_Exit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bt_Exit.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bt_Exit.ForeColor = System.Drawing.Color.White;
            this.bt_Exit.Location = new System.Drawing.Point(332, 350);
            this.bt_Exit.Name = "bt_Exit";
            this.bt_Exit.Size = new System.Drawing.Size(87, 33);
            this.bt_Exit.TabIndex = 3;
            this.bt_Exit.Text = "取消";
            this.bt_Exit.UseVisualStyleBackColor = false;
            this.bt_Exit.Click += new System.EventHandler(this.bt_Exit_Click);
            // 
            // mainIcon
            // 
            this.mainIcon.BackColor = System.Drawing.Color.Transparent;
            this.mainIcon.BackgroundImage = global::TalteFen.Properties.Resources.logoImg;
            this.mainIcon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.mainIcon.Location = new System.Drawing.Point(38, 24);
            this.mainIcon.Name = "mainIcon";
            this.mainIcon.Size = new System.Drawing.Size(100, 100);
            this.mainIcon.TabIndex = 11;
            this.mainIcon.MouseDown += new System.Windows.Forms.MouseEventHandler(this.projectLab_MouseDown);
            // 
            // XBtn
            // 
            this.XBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.XBtn.AutoSize = true;
            this.XBtn.BackColor = System.Drawing.Color.Transparent;
            this.XBtn.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.XBtn.ForeColor = System.Drawing.Color.White;
            this.XBtn.Location = new System.Drawing.Point(524, 4);
            this.XBtn.Name = "XBtn";
            this.XBtn.Size = new System.Drawing.Size(20, 21);
            this.XBtn.TabIndex = 51;
            this.XBtn.Text = "X";
            this.XBtn.Click += new System.EventHandler(this.XBtn_Click);
            this.XBtn.MouseEnter += new System.EventHandler(this.XBtn_MouseEnter);
            this.XBtn.MouseLeave += new System.EventHandler(this.XBtn_MouseLeave);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(9, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 19);
            this.label1.TabIndex = 5;
            this.label1.Text = "登录系统";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.projectLab_MouseDown);
            // 
            // Login
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::TalteFen.Properties.Resources.backImg;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(550, 395);
            this.Controls.Add(this.mainIcon);
            this.Controls.Add(this.unitLab);
            this.Controls.Add(this.XBtn);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.bt_Exit);
            this.Controls.Add(this.bt_Login);
            this.Controls.Add(this.projectLab);
            this.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Login";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "登录系统";
            this.flowLayoutPanel1.ResumeLayout(false);
            this.localPanel.ResumeLayout(false);
            this.localPanel.PerformLayout();
            this.idPanel.ResumeLayout(false);
            this.passPanel.ResumeLayout(false);
            this.passPanel.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.TextBox iptpassword;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button bt_Login;
        private System.Windows.Forms.Button bt_Exit;
        private System.Windows.Forms.Label unitLab;
        private System.Windows.Forms.ComboBox iptuserId;
        private System.Windows.Forms.Panel localPanel;
        private System.Windows.Forms.ComboBox selectAdcdCB;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Panel idPanel;
        private System.Windows.Forms.Panel passPanel;
        private System.Windows.Forms.Label XBtn;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.Panel mainIcon;
        public System.Windows.Forms.Label projectLab;
        private System.Windows.Forms.Panel panel1;
        private BraroVel.Windows.Controls.LhCheckBox chkRememberPassword;
        private BraroVel.Windows.Controls.LhCheckBox chkRememberUser;
        private BraroVel.Windows.Controls.LhLabel btnClearRemember;
        private System.Windows.Forms.ToolTip ToolTip;
    }
}
