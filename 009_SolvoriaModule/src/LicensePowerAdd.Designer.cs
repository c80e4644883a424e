namespace Solvoria.Module
{
    partial class LicensePowerAdd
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
            this.label8 = new System.Windows.Forms.Label();
            this.iptLicense = new System.Windows.Forms.TextBox();
            this.cbYongjiu = new System.Windows.Forms.CheckBox();
            this.label10 = new System.Windows.Forms.Label();
            this.btnClose2 = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.btnSave2 = new System.Windows.Forms.Button();
            this.label13 = new System.Windows.Forms.Label();
            this.iptRemark2 = new System.Windows.Forms.TextBox();
            this.iptvalidaty = new System.Windows.Forms.TextBox();
            this.iptCount2 = new System.Windows.Forms.TextBox();
            this.cbproject2 = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(39, 83);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(91, 14);
            this.label8.TabIndex = 0;
            this.label8.Text = "输入License:";
            // 
            // iptLicense
            // 
            this.iptLicense.Location = new System.Drawing.Point(42, 100);
            this.iptLicense.Name = "iptLicense";
            this.iptLicense.Size = new System.Drawing.Size(379, 23);
            this.iptLicense.TabIndex = 2;
            this.iptLicense.TextChanged += new System.EventHandler(this.iptLicense_TextChanged);
            // 
            // cbYongjiu
            // 
            this.cbYongjiu.AutoSize = true;
            this.cbYongjiu.Location = new System.Drawing.Point(256, 214);
            this.cbYongjiu.Name = "cbYongjiu";
            this.cbYongjiu.Size = new System.Drawing.Size(54, 18);
            this.cbYongjiu.TabIndex = 5;
            this.cbYongjiu.Text = "永久";
            this.cbYongjiu.UseVisualStyleBackColor = true;
            this.cbYongjiu.CheckedChanged += new System.EventHandler(this.cbYongjiu_CheckedChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(39, 39);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(63, 14);
            this.label10.TabIndex = 0;
            this.label10.Text = "选择项目";
            // 
            // btnClose2
            // 
            this.btnClose2.Location = new System.Drawing.Point(270, 400);
            this.btnClose2.Name = "btnClose2";
            this.btnClose2.Size = new System.Drawing.Size(87, 27);
            this.btnClose2.TabIndex = 8;
            this.btnClose2.Text = "关闭";
            this.btnClose2.UseVisualStyleBackColor = true;
            this.btnClose2.Click += new System.EventHandler(this.btnClose2_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(53, 214);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(49, 14);
            this.label6.TabIndex = 0;
            this.label6.Text = "有效期";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(39, 159);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(63, 14);
            this.label14.TabIndex = 0;
            this.label14.Text = "授权数量";
            // 
            // btnSave2
            // 
            this.btnSave2.Location = new System.Drawing.Point(130, 400);
            this.btnSave2.Name = "btnSave2";
            this.btnSave2.Size = new System.Drawing.Size(87, 27);
            this.btnSave2.TabIndex = 7;
            this.btnSave2.Text = "保存";
            this.btnSave2.UseVisualStyleBackColor = true;
            this.btnSave2.Click += new System.EventHandler(this.btnSave2_Click);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(67, 272);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(35, 14);
            this.label13.TabIndex = 0;
            this.label13.Text = "备注";
            // 
            // iptRemark2
            // 
            this.iptRemark2.Location = new System.Drawing.Point(112, 269);
            this.iptRemark2.Multiline = true;
            this.iptRemark2.Name = "iptRemark2";
            this.iptRemark2.Size = new System.Drawing.Size(309, 93);
            this.iptRemark2.TabIndex = 6;
            // 
            // iptvalidaty
            // 
            this.iptvalidaty.Location = new System.Drawing.Point(112, 211);
            this.iptvalidaty.Name = "iptvalidaty";
            this.iptvalidaty.Size = new System.Drawing.Size(93, 23);
            this.iptvalidaty.TabIndex = 4;
            this.iptvalidaty.Text = "12";
            this.iptvalidaty.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            // 
            // iptCount2
            // 
            this.iptCount2.Location = new System.Drawing.Point(112, 155);
            this.iptCount2.Name = "iptCount2";
            this.iptCount2.Size = new System.Drawing.Size(93, 23);
            this.iptCount2.TabIndex = 3;
            // 
            // cbproject2
            // 
            this.cbproject2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbproject2.FormattingEnabled = true;
            this.cbproject2.Location = new System.Drawing.Point(112, 36);
            this.cbproject2.Name = "cbproject2";
            this.cbproject2.Size = new System.Drawing.Size(309, 22);
            this.cbproject2.TabIndex = 1;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(211, 214);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(21, 14);
            this.label11.TabIndex = 18;
            this.label11.Text = "月";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(211, 159);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(21, 14);
            this.label12.TabIndex = 18;
            this.label12.Text = "个";
            // 
            // LicensePowerAdd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(473, 462);
            this.Controls.Add(this.cbYongjiu);
            this.Controls.Add(this.iptLicense);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.btnClose2);
            this.Controls.Add(this.cbproject2);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.iptCount2);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.iptvalidaty);
            this.Controls.Add(this.btnSave2);
            this.Controls.Add(this.iptRemark2);
            this.Controls.Add(this.label13);
            this.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LicensePowerAdd";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "框架外地球License授权设置";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox iptLicense;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button btnClose2;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Button btnSave2;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox iptRemark2;
        private System.Windows.Forms.TextBox iptCount2;
        private System.Windows.Forms.ComboBox cbproject2;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox iptvalidaty;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.CheckBox cbYongjiu;
    }
}
