namespace Solvoria.LoginForm {
    partial class DevelopTeamInfo {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.label1 = new System.Windows.Forms.Label();
            this.llTotal = new System.Windows.Forms.LinkLabel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.label2 = new System.Windows.Forms.Label();
            this.llCheck = new System.Windows.Forms.LinkLabel();
            this.label3 = new System.Windows.Forms.Label();
            this.llCreteProject = new System.Windows.Forms.LinkLabel();
            this.btnFlash = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.llManager = new System.Windows.Forms.LinkLabel();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(79, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "人，成员";
            // 
            // llTotal
            // 
            this.llTotal.AutoSize = true;
            this.llTotal.Location = new System.Drawing.Point(138, 5);
            this.llTotal.Name = "llTotal";
            this.llTotal.Size = new System.Drawing.Size(23, 12);
            this.llTotal.TabIndex = 1;
            this.llTotal.TabStop = true;
            this.llTotal.Text = "100";
            this.llTotal.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llTotal_LinkClicked);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.flowLayoutPanel1.Controls.Add(this.label4);
            this.flowLayoutPanel1.Controls.Add(this.llManager);
            this.flowLayoutPanel1.Controls.Add(this.label1);
            this.flowLayoutPanel1.Controls.Add(this.llTotal);
            this.flowLayoutPanel1.Controls.Add(this.label2);
            this.flowLayoutPanel1.Controls.Add(this.llCheck);
            this.flowLayoutPanel1.Controls.Add(this.label3);
            this.flowLayoutPanel1.Controls.Add(this.llCreteProject);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(23, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.flowLayoutPanel1.Size = new System.Drawing.Size(448, 25);
            this.flowLayoutPanel1.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(167, 5);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "人，待审核";
            // 
            // llCheck
            // 
            this.llCheck.AutoSize = true;
            this.llCheck.Location = new System.Drawing.Point(238, 5);
            this.llCheck.Name = "llCheck";
            this.llCheck.Size = new System.Drawing.Size(11, 12);
            this.llCheck.TabIndex = 1;
            this.llCheck.TabStop = true;
            this.llCheck.Text = "0";
            this.llCheck.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llCheck_LinkClicked);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(255, 5);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(17, 12);
            this.label3.TabIndex = 2;
            this.label3.Text = "人";
            // 
            // llCreteProject
            // 
            this.llCreteProject.AutoSize = true;
            this.llCreteProject.Location = new System.Drawing.Point(278, 5);
            this.llCreteProject.Name = "llCreteProject";
            this.llCreteProject.Size = new System.Drawing.Size(53, 12);
            this.llCreteProject.TabIndex = 3;
            this.llCreteProject.TabStop = true;
            this.llCreteProject.Text = "创建项目";
            this.llCreteProject.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llCreteProject_LinkClicked);
            // 
            // btnFlash
            // 
            this.btnFlash.BackgroundImage = global::Solvoria.Properties.Resources._25_00_;
            this.btnFlash.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnFlash.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFlash.Location = new System.Drawing.Point(0, 0);
            this.btnFlash.Name = "btnFlash";
            this.btnFlash.Size = new System.Drawing.Size(20, 22);
            this.btnFlash.TabIndex = 3;
            this.btnFlash.Click += new System.EventHandler(this.btnFlash_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 5);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(41, 12);
            this.label4.TabIndex = 4;
            this.label4.Text = "管理员";
            // 
            // llManager
            // 
            this.llManager.AutoSize = true;
            this.llManager.Location = new System.Drawing.Point(50, 5);
            this.llManager.Name = "llManager";
            this.llManager.Size = new System.Drawing.Size(23, 12);
            this.llManager.TabIndex = 1;
            this.llManager.TabStop = true;
            this.llManager.Text = "100";
            this.llManager.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llManager_LinkClicked);
            // 
            // DevelopTeamInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnFlash);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Name = "DevelopTeamInfo";
            this.Size = new System.Drawing.Size(471, 25);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.LinkLabel llTotal;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.LinkLabel llCheck;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.LinkLabel llCreteProject;
        private System.Windows.Forms.Panel btnFlash;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.LinkLabel llManager;
    }
}
