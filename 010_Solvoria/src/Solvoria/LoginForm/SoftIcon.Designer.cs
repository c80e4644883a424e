namespace Solvoria.LoginForm
{
    partial class SoftIcon
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SoftIcon));
            this.labName = new System.Windows.Forms.Label();
            this.installBtn = new System.Windows.Forms.Button();
            this.haveKey = new System.Windows.Forms.Label();
            this.btnIcon = new System.Windows.Forms.Panel();
            this.inputPassPanel = new System.Windows.Forms.Panel();
            this.cancelBtn = new System.Windows.Forms.Button();
            this.downloadBtn = new System.Windows.Forms.Button();
            this.passIpt = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.labCreatePerson = new System.Windows.Forms.Label();
            this.labCreateUnit = new System.Windows.Forms.Label();
            this.inputPassPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // labName
            // 
            this.labName.AutoEllipsis = true;
            this.labName.BackColor = System.Drawing.Color.Transparent;
            this.labName.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.labName.Location = new System.Drawing.Point(61, 6);
            this.labName.Margin = new System.Windows.Forms.Padding(0);
            this.labName.Name = "labName";
            this.labName.Size = new System.Drawing.Size(108, 32);
            this.labName.TabIndex = 1;
            this.labName.Text = "山洪灾害预警系统";
            this.labName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // installBtn
            // 
            this.installBtn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(195)))), ((int)(((byte)(127)))));
            this.installBtn.FlatAppearance.BorderSize = 0;
            this.installBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.installBtn.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.installBtn.ForeColor = System.Drawing.Color.White;
            this.installBtn.Location = new System.Drawing.Point(63, 40);
            this.installBtn.Name = "installBtn";
            this.installBtn.Size = new System.Drawing.Size(68, 22);
            this.installBtn.TabIndex = 2;
            this.installBtn.Text = "申请授权";
            this.installBtn.UseVisualStyleBackColor = false;
            this.installBtn.Click += new System.EventHandler(this.installBtn_Click);
            // 
            // haveKey
            // 
            this.haveKey.AutoSize = true;
            this.haveKey.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.haveKey.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(153)))), ((int)(((byte)(206)))));
            this.haveKey.Location = new System.Drawing.Point(66, 45);
            this.haveKey.Name = "haveKey";
            this.haveKey.Size = new System.Drawing.Size(41, 12);
            this.haveKey.TabIndex = 3;
            this.haveKey.Text = "已申请";
            // 
            // btnIcon
            // 
            this.btnIcon.BackColor = System.Drawing.Color.Transparent;
            this.btnIcon.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnIcon.BackgroundImage")));
            this.btnIcon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnIcon.Location = new System.Drawing.Point(6, 8);
            this.btnIcon.Name = "btnIcon";
            this.btnIcon.Size = new System.Drawing.Size(50, 50);
            this.btnIcon.TabIndex = 0;
            // 
            // inputPassPanel
            // 
            this.inputPassPanel.BackColor = System.Drawing.Color.OldLace;
            this.inputPassPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.inputPassPanel.Controls.Add(this.cancelBtn);
            this.inputPassPanel.Controls.Add(this.downloadBtn);
            this.inputPassPanel.Controls.Add(this.passIpt);
            this.inputPassPanel.Controls.Add(this.label1);
            this.inputPassPanel.Location = new System.Drawing.Point(0, 40);
            this.inputPassPanel.Name = "inputPassPanel";
            this.inputPassPanel.Size = new System.Drawing.Size(170, 59);
            this.inputPassPanel.TabIndex = 4;
            this.inputPassPanel.Visible = false;
            // 
            // cancelBtn
            // 
            this.cancelBtn.BackColor = System.Drawing.Color.Brown;
            this.cancelBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cancelBtn.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cancelBtn.ForeColor = System.Drawing.Color.White;
            this.cancelBtn.Location = new System.Drawing.Point(142, 24);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Padding = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.cancelBtn.Size = new System.Drawing.Size(26, 26);
            this.cancelBtn.TabIndex = 2;
            this.cancelBtn.Text = "X";
            this.cancelBtn.UseVisualStyleBackColor = false;
            this.cancelBtn.Click += new System.EventHandler(this.cancelBtn_Click);
            // 
            // downloadBtn
            // 
            this.downloadBtn.BackColor = System.Drawing.Color.Green;
            this.downloadBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.downloadBtn.ForeColor = System.Drawing.Color.White;
            this.downloadBtn.Location = new System.Drawing.Point(116, 24);
            this.downloadBtn.Name = "downloadBtn";
            this.downloadBtn.Size = new System.Drawing.Size(26, 26);
            this.downloadBtn.TabIndex = 2;
            this.downloadBtn.Text = "↓";
            this.downloadBtn.UseVisualStyleBackColor = false;
            this.downloadBtn.Click += new System.EventHandler(this.downloadBtn_Click);
            // 
            // passIpt
            // 
            this.passIpt.Location = new System.Drawing.Point(3, 26);
            this.passIpt.Name = "passIpt";
            this.passIpt.PasswordChar = '*';
            this.passIpt.Size = new System.Drawing.Size(112, 21);
            this.passIpt.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(125, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "请输入授权下载密码：";
            // 
            // labCreatePerson
            // 
            this.labCreatePerson.AutoSize = true;
            this.labCreatePerson.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labCreatePerson.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.labCreatePerson.Location = new System.Drawing.Point(6, 68);
            this.labCreatePerson.Name = "labCreatePerson";
            this.labCreatePerson.Size = new System.Drawing.Size(77, 12);
            this.labCreatePerson.TabIndex = 5;
            this.labCreatePerson.Text = "创建人：示例用户";
            // 
            // labCreateUnit
            // 
            this.labCreateUnit.AutoSize = true;
            this.labCreateUnit.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labCreateUnit.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.labCreateUnit.Location = new System.Drawing.Point(6, 86);
            this.labCreateUnit.Name = "labCreateUnit";
            this.labCreateUnit.Size = new System.Drawing.Size(161, 12);
            this.labCreateUnit.TabIndex = 6;
            this.labCreateUnit.Text = "单位：示例科技有限公司";
            // 
            // SoftIcon
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.inputPassPanel);
            this.Controls.Add(this.labCreateUnit);
            this.Controls.Add(this.labCreatePerson);
            this.Controls.Add(this.installBtn);
            this.Controls.Add(this.haveKey);
            this.Controls.Add(this.labName);
            this.Controls.Add(this.btnIcon);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "SofttIcon";
            this.Size = new System.Drawing.Size(170, 105);
            this.inputPassPanel.ResumeLayout(false);
            this.inputPassPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel btnIcon;
        private System.Windows.Forms.Label labName;
        private System.Windows.Forms.Button installBtn;
        private System.Windows.Forms.Label haveKey;
        private System.Windows.Forms.Panel inputPassPanel;
        private System.Windows.Forms.Button cancelBtn;
        private System.Windows.Forms.Button downloadBtn;
        private System.Windows.Forms.TextBox passIpt;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labCreatePerson;
        private System.Windows.Forms.Label labCreateUnit;


    }
}
