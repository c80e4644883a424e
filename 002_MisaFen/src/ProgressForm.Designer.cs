namespace MisaFen
{
    partial class ProgressForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.lb_tipcontent = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.bt_sure = new System.Windows.Forms.Button();
            this.lb_progress = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(168)))), ((int)(((byte)(249)))));
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(470, 23);
            this.label1.TabIndex = 1;
            this.label1.Text = "系统提示";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lb_tipcontent
            // 
            this.lb_tipcontent.Dock = System.Windows.Forms.DockStyle.Top;
            this.lb_tipcontent.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lb_tipcontent.ForeColor = System.Drawing.Color.Black;
            this.lb_tipcontent.Location = new System.Drawing.Point(0, 23);
            this.lb_tipcontent.Name = "lb_tipcontent";
            this.lb_tipcontent.Size = new System.Drawing.Size(470, 34);
            this.lb_tipcontent.TabIndex = 3;
            this.lb_tipcontent.Text = "文件下载中，请稍后...";
            this.lb_tipcontent.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // progressBar1
            // 
            this.progressBar1.BackColor = System.Drawing.Color.White;
            this.progressBar1.Location = new System.Drawing.Point(11, 57);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(411, 23);
            this.progressBar1.TabIndex = 4;
            // 
            // bt_sure
            // 
            this.bt_sure.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(168)))), ((int)(((byte)(249)))));
            this.bt_sure.FlatAppearance.BorderSize = 0;
            this.bt_sure.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bt_sure.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bt_sure.ForeColor = System.Drawing.Color.White;
            this.bt_sure.Location = new System.Drawing.Point(207, 95);
            this.bt_sure.Name = "bt_sure";
            this.bt_sure.Size = new System.Drawing.Size(60, 23);
            this.bt_sure.TabIndex = 6;
            this.bt_sure.Text = "确定";
            this.bt_sure.UseVisualStyleBackColor = false;
            this.bt_sure.Visible = false;
            this.bt_sure.Click += new System.EventHandler(this.bt_sure_Click);
            // 
            // lb_progress
            // 
            this.lb_progress.BackColor = System.Drawing.Color.Transparent;
            this.lb_progress.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lb_progress.Location = new System.Drawing.Point(428, 59);
            this.lb_progress.Name = "lb_progress";
            this.lb_progress.Size = new System.Drawing.Size(35, 16);
            this.lb_progress.TabIndex = 7;
            this.lb_progress.Text = "100%";
            this.lb_progress.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ProgressForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(470, 130);
            this.Controls.Add(this.lb_progress);
            this.Controls.Add(this.bt_sure);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.lb_tipcontent);
            this.Controls.Add(this.label1);
            this.Name = "ProgressForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ProgressForm";
            this.Load += new System.EventHandler(this.ProgressForm_Load);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lb_tipcontent;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Button bt_sure;
        private System.Windows.Forms.Label lb_progress;
    }
}
