namespace Solvoria.Module
{
    partial class PowerAdd
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing"></param>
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
            this.label5 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cbroleID = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cbprojectID = new System.Windows.Forms.ComboBox();
            this.iptmoduleID = new System.Windows.Forms.TextBox();
            this.openFileBtn = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnSelectModule = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.cbgpsType = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cbAppList = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.iptprojectTitle = new System.Windows.Forms.TextBox();
            this.btnSetArgs = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.sourceIcon = new BraroVel.Windows.Controls.PicturePreviewPanel();
            this.llabModulePower = new System.Windows.Forms.LinkLabel();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(43, 103);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(63, 14);
            this.label5.TabIndex = 0;
            this.label5.Text = "选择模块";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(369, 51);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(63, 14);
            this.label1.TabIndex = 0;
            this.label1.Text = "选择角色";
            // 
            // cbroleID
            // 
            this.cbroleID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbroleID.FormattingEnabled = true;
            this.cbroleID.Location = new System.Drawing.Point(449, 47);
            this.cbroleID.Name = "cbroleID";
            this.cbroleID.Size = new System.Drawing.Size(205, 22);
            this.cbroleID.TabIndex = 12;
            this.cbroleID.SelectedIndexChanged += new System.EventHandler(this.cbroleID_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(44, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(63, 14);
            this.label2.TabIndex = 0;
            this.label2.Text = "选择项目";
            // 
            // cbprojectID
            // 
            this.cbprojectID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbprojectID.FormattingEnabled = true;
            this.cbprojectID.Location = new System.Drawing.Point(123, 12);
            this.cbprojectID.Name = "cbprojectID";
            this.cbprojectID.Size = new System.Drawing.Size(191, 22);
            this.cbprojectID.TabIndex = 12;
            this.cbprojectID.SelectedIndexChanged += new System.EventHandler(this.cbprojectID_SelectedIndexChanged);
            // 
            // iptmoduleID
            // 
            this.iptmoduleID.Enabled = false;
            this.iptmoduleID.Location = new System.Drawing.Point(122, 99);
            this.iptmoduleID.Name = "iptmoduleID";
            this.iptmoduleID.Size = new System.Drawing.Size(324, 23);
            this.iptmoduleID.TabIndex = 13;
            // 
            // openFileBtn
            // 
            this.openFileBtn.Location = new System.Drawing.Point(522, 22);
            this.openFileBtn.Name = "openFileBtn";
            this.openFileBtn.Size = new System.Drawing.Size(114, 33);
            this.openFileBtn.TabIndex = 15;
            this.openFileBtn.Text = "选择样式";
            this.openFileBtn.UseVisualStyleBackColor = true;
            this.openFileBtn.Click += new System.EventHandler(this.openFileBtn_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(372, 466);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(87, 27);
            this.btnClose.TabIndex = 17;
            this.btnClose.Text = "关闭";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.closeBtn_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(209, 466);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(87, 27);
            this.btnSave.TabIndex = 16;
            this.btnSave.Text = "保存";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.saveBtn_Click);
            // 
            // btnSelectModule
            // 
            this.btnSelectModule.Location = new System.Drawing.Point(461, 96);
            this.btnSelectModule.Name = "btnSelectModule";
            this.btnSelectModule.Size = new System.Drawing.Size(87, 27);
            this.btnSelectModule.TabIndex = 17;
            this.btnSelectModule.Text = "选择";
            this.btnSelectModule.UseVisualStyleBackColor = true;
            this.btnSelectModule.Click += new System.EventHandler(this.btnSelectModule_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(370, 15);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(63, 14);
            this.label3.TabIndex = 0;
            this.label3.Text = "终端类型";
            // 
            // cbgpsType
            // 
            this.cbgpsType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbgpsType.FormattingEnabled = true;
            this.cbgpsType.Location = new System.Drawing.Point(449, 11);
            this.cbgpsType.Name = "cbgpsType";
            this.cbgpsType.Size = new System.Drawing.Size(205, 22);
            this.cbgpsType.TabIndex = 12;
            this.cbgpsType.SelectedIndexChanged += new System.EventHandler(this.cbgpsType_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(50, 52);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(56, 14);
            this.label6.TabIndex = 0;
            this.label6.Text = "选择APP";
            // 
            // cbAppList
            // 
            this.cbAppList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAppList.FormattingEnabled = true;
            this.cbAppList.Location = new System.Drawing.Point(123, 48);
            this.cbAppList.Name = "cbAppList";
            this.cbAppList.Size = new System.Drawing.Size(191, 22);
            this.cbAppList.TabIndex = 12;
            this.cbAppList.SelectedIndexChanged += new System.EventHandler(this.cbAppList_SelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(16, 138);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(91, 14);
            this.label7.TabIndex = 0;
            this.label7.Text = "项目标题名称";
            // 
            // iptprojectTitle
            // 
            this.iptprojectTitle.Location = new System.Drawing.Point(123, 135);
            this.iptprojectTitle.Name = "iptprojectTitle";
            this.iptprojectTitle.Size = new System.Drawing.Size(531, 23);
            this.iptprojectTitle.TabIndex = 13;
            // 
            // btnSetArgs
            // 
            this.btnSetArgs.Location = new System.Drawing.Point(522, 72);
            this.btnSetArgs.Name = "btnSetArgs";
            this.btnSetArgs.Size = new System.Drawing.Size(114, 33);
            this.btnSetArgs.TabIndex = 15;
            this.btnSetArgs.Text = "设置样式参数";
            this.btnSetArgs.UseVisualStyleBackColor = true;
            this.btnSetArgs.Click += new System.EventHandler(this.btnSetArgs_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.sourceIcon);
            this.groupBox1.Controls.Add(this.openFileBtn);
            this.groupBox1.Controls.Add(this.btnSetArgs);
            this.groupBox1.Location = new System.Drawing.Point(12, 168);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(642, 284);
            this.groupBox1.TabIndex = 18;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "主界面样式";
            // 
            // sourceIcon
            // 
            this.sourceIcon.BackColor = System.Drawing.SystemColors.Control;
            this.sourceIcon.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.sourceIcon.Font = new System.Drawing.Font("宋体", 20F);
            this.sourceIcon.ForeColor = System.Drawing.Color.Gray;
            this.sourceIcon.Image = null;
            this.sourceIcon.Location = new System.Drawing.Point(39, 22);
            this.sourceIcon.Name = "sourceIcon";
            this.sourceIcon.NoPictureTipText = "暂无样式";
            this.sourceIcon.Size = new System.Drawing.Size(450, 247);
            this.sourceIcon.TabIndex = 16;
            // 
            // llabModulePower
            // 
            this.llabModulePower.AutoSize = true;
            this.llabModulePower.Location = new System.Drawing.Point(563, 103);
            this.llabModulePower.Name = "llabModulePower";
            this.llabModulePower.Size = new System.Drawing.Size(91, 14);
            this.llabModulePower.TabIndex = 20;
            this.llabModulePower.TabStop = true;
            this.llabModulePower.Text = "模块权限设置";
            this.llabModulePower.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llabModulePower_LinkClicked);
            // 
            // PowerAdd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(683, 505);
            this.Controls.Add(this.llabModulePower);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnSelectModule);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.iptprojectTitle);
            this.Controls.Add(this.iptmoduleID);
            this.Controls.Add(this.cbprojectID);
            this.Controls.Add(this.cbgpsType);
            this.Controls.Add(this.cbAppList);
            this.Controls.Add(this.cbroleID);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label5);
            this.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PowerAdd";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "添加权限";
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbroleID;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbprojectID;
        private System.Windows.Forms.TextBox iptmoduleID;
        private System.Windows.Forms.Button openFileBtn;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnSelectModule;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cbgpsType;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cbAppList;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox iptprojectTitle;
        private System.Windows.Forms.Button btnSetArgs;
        private System.Windows.Forms.GroupBox groupBox1;
        private BraroVel.Windows.Controls.PicturePreviewPanel sourceIcon;
        private System.Windows.Forms.LinkLabel llabModulePower;
    }
}
