namespace MisaFen.Module
{
    partial class NeteaseMessagePanel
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NeteaseMessagePanel));
            this.labTitle = new System.Windows.Forms.Label();
            this.labContent = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labTitle
            // 
            this.labTitle.AutoSize = true;
            this.labTitle.BackColor = System.Drawing.Color.Transparent;
            this.labTitle.ForeColor = System.Drawing.Color.ForestGreen;
            this.labTitle.Location = new System.Drawing.Point(7, 24);
            this.labTitle.Name = "labTitle";
            this.labTitle.Size = new System.Drawing.Size(89, 12);
            this.labTitle.TabIndex = 0;
            this.labTitle.Text = "张三  12:23:11";
            this.labTitle.Click += new System.EventHandler(this.NeteaseMessagePanel_Click);
            this.labTitle.MouseHover += new System.EventHandler(this.NeteaseMessagePanel_MouseHover);
            this.labTitle.MouseLeave += new System.EventHandler(this.NeteaseMessagePanel_MouseLeave);
            // 
            // labContent
            // 
            this.labContent.BackColor = System.Drawing.Color.Transparent;
            this.labContent.ForeColor = System.Drawing.Color.ForestGreen;
            this.labContent.Location = new System.Drawing.Point(20, 45);
            this.labContent.Name = "labContent";
            this.labContent.Size = new System.Drawing.Size(137, 87);
            this.labContent.TabIndex = 1;
            this.labContent.Text = "收到新消息......";
            this.labContent.Click += new System.EventHandler(this.NeteaseMessagePanel_Click);
            this.labContent.MouseHover += new System.EventHandler(this.NeteaseMessagePanel_MouseHover);
            this.labContent.MouseLeave += new System.EventHandler(this.NeteaseMessagePanel_MouseLeave);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.Location = new System.Drawing.Point(51, 3);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 2;
            this.label3.Text = "收到新消息";
            this.label3.Click += new System.EventHandler(this.NeteaseMessagePanel_Click);
            this.label3.MouseHover += new System.EventHandler(this.NeteaseMessagePanel_MouseHover);
            this.label3.MouseLeave += new System.EventHandler(this.NeteaseMessagePanel_MouseLeave);
            // 
            // NeteaseMessagePanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(167, 141);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.labContent);
            this.Controls.Add(this.labTitle);
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "NeteaseMessagePanel";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "NeteaseMessagePanel";
            this.Click += new System.EventHandler(this.NeteaseMessagePanel_Click);
            this.MouseLeave += new System.EventHandler(this.NeteaseMessagePanel_MouseLeave);
            this.MouseHover += new System.EventHandler(this.NeteaseMessagePanel_MouseHover);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labTitle;
        private System.Windows.Forms.Label labContent;
        private System.Windows.Forms.Label label3;
    }
}
