using MisaFen;

namespace BaseDataModule
{
    partial class UploadPasswordForm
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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.btn_qx = new MisaFen.LhParenButton();
            this.btn_qd = new MisaFen.LhParenButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tb_mm = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel_parent.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_parent
            // 
            this.panel_parent.Controls.Add(this.panel1);
            this.panel_parent.Size = new System.Drawing.Size(260, 150);
            this.panel_parent.Controls.SetChildIndex(this.panel1, 0);
            this.panel_parent.Controls.SetChildIndex(this.panel_title, 0);
            // 
            // panel_title
            // 
            this.panel_title.Size = new System.Drawing.Size(258, 25);
            // 
            // btn_qx
            // 
            this.btn_qx.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_qx.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_qx.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(207)))), ((int)(((byte)(93)))));
            this.btn_qx.FlatAppearance.BorderSize = 0;
            this.btn_qx.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_qx.ForeColor = System.Drawing.Color.White;
            this.btn_qx.Location = new System.Drawing.Point(149, 111);
            this.btn_qx.Name = "btn_qx";
            this.btn_qx.Size = new System.Drawing.Size(75, 26);
            this.btn_qx.TabIndex = 31;
            this.btn_qx.Text = "取  消";
            this.btn_qx.UseVisualStyleBackColor = true;
            this.btn_qx.Click += new System.EventHandler(this.btn_qx_Click);
            // 
            // btn_qd
            // 
            this.btn_qd.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_qd.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_qd.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(207)))), ((int)(((byte)(93)))));
            this.btn_qd.FlatAppearance.BorderSize = 0;
            this.btn_qd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_qd.ForeColor = System.Drawing.Color.White;
            this.btn_qd.Location = new System.Drawing.Point(32, 111);
            this.btn_qd.Name = "btn_qd";
            this.btn_qd.Size = new System.Drawing.Size(75, 26);
            this.btn_qd.TabIndex = 30;
            this.btn_qd.Text = "确  定";
            this.btn_qd.UseVisualStyleBackColor = true;
            this.btn_qd.Click += new System.EventHandler(this.btn_qd_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.tb_mm);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.btn_qd);
            this.panel1.Controls.Add(this.btn_qx);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(1, 1);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(2);
            this.panel1.Size = new System.Drawing.Size(258, 148);
            this.panel1.TabIndex = 29;
            // 
            // tb_mm
            // 
            this.tb_mm.Font = new System.Drawing.Font("宋体", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tb_mm.Location = new System.Drawing.Point(51, 66);
            this.tb_mm.Name = "tb_mm";
            this.tb_mm.Size = new System.Drawing.Size(160, 20);
            this.tb_mm.TabIndex = 33;
            this.tb_mm.UseSystemPasswordChar = true;
            this.tb_mm.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btn_qd_KeyDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(74, 40);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(113, 12);
            this.label1.TabIndex = 32;
            this.label1.Text = "请输入管理员密码：";
            // 
            // UploadPasswordForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(260, 150);
            this.Name = "UploadPasswordForm";
            this.Text = "LayerTableForm";
            this.Load += new System.EventHandler(this.LayerTableForm_Load);
            this.panel_parent.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox tb_mm;
        private System.Windows.Forms.Label label1;
        private LhParenButton btn_qd;
        private LhParenButton btn_qx;
    }
}
