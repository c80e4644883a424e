namespace BaseDataModule
{
    partial class LocationStopEditForm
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
            this.lb_stopmove = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lb_stopmove
            // 
            this.lb_stopmove.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lb_stopmove.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lb_stopmove.Location = new System.Drawing.Point(0, 0);
            this.lb_stopmove.Name = "lb_stopmove";
            this.lb_stopmove.Size = new System.Drawing.Size(90, 20);
            this.lb_stopmove.TabIndex = 1;
            this.lb_stopmove.Text = "结束移动";
            this.lb_stopmove.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lb_stopmove.Click += new System.EventHandler(this.lb_stopmove_Click);
            // 
            // LocationStopEditForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(90, 20);
            this.Controls.Add(this.lb_stopmove);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximumSize = new System.Drawing.Size(90, 20);
            this.MinimumSize = new System.Drawing.Size(90, 20);
            this.Name = "LocationStopEditForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Deactivate += new System.EventHandler(this.LocationEditForm_Deactivate);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lb_stopmove;
    }
}
