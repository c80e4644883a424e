namespace ObdaTor
{
    partial class LhParentForm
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
            this.panel_parent = new System.Windows.Forms.Panel();
            this.panel_title = new System.Windows.Forms.Panel();
            this.label_title = new System.Windows.Forms.Label();
            this.pb_close = new System.Windows.Forms.PictureBox();
            this.panel_parent.SuspendLayout();
            this.panel_title.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_close)).BeginInit();
            this.SuspendLayout();
            // 
            // panel_parent
            // 
            this.panel_parent.Controls.Add(this.panel_title);
            this.panel_parent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_parent.Location = new System.Drawing.Point(0, 0);
            this.panel_parent.Name = "panel_parent";
            this.panel_parent.Padding = new System.Windows.Forms.Padding(1);
            this.panel_parent.Size = new System.Drawing.Size(284, 261);
            this.panel_parent.TabIndex = 25;
            this.panel_parent.Paint += new System.Windows.Forms.PaintEventHandler(this.panel_parent_Paint);
            // 
            // panel_title
            // 
            this.panel_title.BackColor = System.Drawing.Color.FromArgb(94, 131, 217);
            this.panel_title.Controls.Add(this.label_title);
            this.panel_title.Controls.Add(this.pb_close);
            this.panel_title.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_title.Location = new System.Drawing.Point(1, 1);
            this.panel_title.Name = "panel_title";
            this.panel_title.Size = new System.Drawing.Size(282, 25);
            this.panel_title.TabIndex = 26;
            // 
            // label_title
            // 
            this.label_title.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_title.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_title.ForeColor = System.Drawing.Color.White;
            this.label_title.Location = new System.Drawing.Point(0, 0);
            this.label_title.Name = "label_title";
            this.label_title.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.label_title.Size = new System.Drawing.Size(257, 25);
            this.label_title.TabIndex = 21;
            this.label_title.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pb_close
            // 
            this.pb_close.Dock = System.Windows.Forms.DockStyle.Right;
            this.pb_close.Image = global::ObdaTor.Properties.Resources.close_normal;
            this.pb_close.Location = new System.Drawing.Point(257, 0);
            this.pb_close.Name = "pb_close";
            this.pb_close.Size = new System.Drawing.Size(25, 25);
            this.pb_close.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pb_close.TabIndex = 4;
            this.pb_close.TabStop = false;
            this.pb_close.Click += new System.EventHandler(this.pb_close_Click);
            this.pb_close.MouseLeave += new System.EventHandler(this.pb_close_MouseLeave);
            this.pb_close.MouseHover += new System.EventHandler(this.pb_close_MouseHover);
            // 
            // LhParentForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 261);
            this.Controls.Add(this.panel_parent);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "LhParentForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "LhParentForm";
            this.panel_parent.ResumeLayout(false);
            this.panel_title.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pb_close)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label label_title;
        private System.Windows.Forms.PictureBox pb_close;
        public System.Windows.Forms.Panel panel_parent;
        public System.Windows.Forms.Panel panel_title;
    }
}
