namespace Solvoria.LoginForm
{
    partial class DownloadProgress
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DownloadProgress));
            this.titleLab = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.hasInstallPanel = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.flashLab = new System.Windows.Forms.Label();
            this.progressLab = new System.Windows.Forms.Label();
            this.hasInstallPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // titleLab
            // 
            this.titleLab.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.titleLab.ForeColor = System.Drawing.Color.Green;
            this.titleLab.Location = new System.Drawing.Point(0, 0);
            this.titleLab.Name = "titleLab";
            this.titleLab.Padding = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.titleLab.Size = new System.Drawing.Size(182, 48);
            this.titleLab.TabIndex = 0;
            this.titleLab.Text = "示例地球";
            this.titleLab.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(188, 23);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(519, 20);
            this.progressBar1.TabIndex = 1;
            this.progressBar1.Visible = false;
            // 
            // hasInstallPanel
            // 
            this.hasInstallPanel.Controls.Add(this.panel5);
            this.hasInstallPanel.Controls.Add(this.flashLab);
            this.hasInstallPanel.Location = new System.Drawing.Point(188, 5);
            this.hasInstallPanel.Name = "hasInstallPanel";
            this.hasInstallPanel.Size = new System.Drawing.Size(102, 41);
            this.hasInstallPanel.TabIndex = 2;
            // 
            // panel5
            // 
            this.panel5.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel5.BackgroundImage")));
            this.panel5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.panel5.Location = new System.Drawing.Point(3, 9);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(22, 22);
            this.panel5.TabIndex = 19;
            // 
            // flashLab
            // 
            this.flashLab.AutoSize = true;
            this.flashLab.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.flashLab.ForeColor = System.Drawing.Color.Green;
            this.flashLab.Location = new System.Drawing.Point(28, 12);
            this.flashLab.Name = "flashLab";
            this.flashLab.Size = new System.Drawing.Size(56, 16);
            this.flashLab.TabIndex = 18;
            this.flashLab.Text = "已安装";
            // 
            // progressLab
            // 
            this.progressLab.AutoSize = true;
            this.progressLab.BackColor = System.Drawing.Color.Transparent;
            this.progressLab.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.progressLab.ForeColor = System.Drawing.Color.ForestGreen;
            this.progressLab.Location = new System.Drawing.Point(322, 5);
            this.progressLab.Margin = new System.Windows.Forms.Padding(5);
            this.progressLab.Name = "progressLab";
            this.progressLab.Size = new System.Drawing.Size(49, 14);
            this.progressLab.TabIndex = 3;
            this.progressLab.Text = "已下载";
            this.progressLab.Visible = false;
            // 
            // DownloadProgress
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.progressLab);
            this.Controls.Add(this.hasInstallPanel);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.titleLab);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "DownloadProgress";
            this.Size = new System.Drawing.Size(707, 48);
            this.hasInstallPanel.ResumeLayout(false);
            this.hasInstallPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label titleLab;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Panel hasInstallPanel;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Label flashLab;
        private System.Windows.Forms.Label progressLab;
    }
}
