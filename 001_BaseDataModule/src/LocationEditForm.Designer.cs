namespace BaseDataModule
{
    partial class LocationEditForm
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
            this.lb_move = new System.Windows.Forms.Label();
            this.lb_sc = new System.Windows.Forms.Label();
            this.lb_bjjd = new System.Windows.Forms.Label();
            this.lb_bjsx = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lb_move
            // 
            this.lb_move.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lb_move.Dock = System.Windows.Forms.DockStyle.Top;
            this.lb_move.Location = new System.Drawing.Point(10, 5);
            this.lb_move.Name = "lb_move";
            this.lb_move.Size = new System.Drawing.Size(75, 20);
            this.lb_move.TabIndex = 1;
            this.lb_move.Text = "移动";
            this.lb_move.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lb_move.Click += new System.EventHandler(this.lb_move_Click);
            // 
            // lb_sc
            // 
            this.lb_sc.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lb_sc.Dock = System.Windows.Forms.DockStyle.Top;
            this.lb_sc.Location = new System.Drawing.Point(10, 25);
            this.lb_sc.Name = "lb_sc";
            this.lb_sc.Size = new System.Drawing.Size(75, 20);
            this.lb_sc.TabIndex = 2;
            this.lb_sc.Text = "删除";
            this.lb_sc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lb_sc.Click += new System.EventHandler(this.lb_sc_Click);
            // 
            // lb_bjjd
            // 
            this.lb_bjjd.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lb_bjjd.Dock = System.Windows.Forms.DockStyle.Top;
            this.lb_bjjd.Location = new System.Drawing.Point(10, 45);
            this.lb_bjjd.Name = "lb_bjjd";
            this.lb_bjjd.Size = new System.Drawing.Size(75, 20);
            this.lb_bjjd.TabIndex = 3;
            this.lb_bjjd.Text = "编辑节点";
            this.lb_bjjd.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lb_bjjd.Click += new System.EventHandler(this.lb_bjjd_Click);
            // 
            // lb_bjsx
            // 
            this.lb_bjsx.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lb_bjsx.Dock = System.Windows.Forms.DockStyle.Top;
            this.lb_bjsx.Location = new System.Drawing.Point(10, 65);
            this.lb_bjsx.Name = "lb_bjsx";
            this.lb_bjsx.Size = new System.Drawing.Size(75, 20);
            this.lb_bjsx.TabIndex = 4;
            this.lb_bjsx.Text = "编辑属性";
            this.lb_bjsx.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lb_bjsx.Click += new System.EventHandler(this.lb_bjsx_Click);
            // 
            // LocationEditForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(90, 90);
            this.Controls.Add(this.lb_bjsx);
            this.Controls.Add(this.lb_bjjd);
            this.Controls.Add(this.lb_sc);
            this.Controls.Add(this.lb_move);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximumSize = new System.Drawing.Size(90, 90);
            this.MinimumSize = new System.Drawing.Size(90, 90);
            this.Name = "LocationEditForm";
            this.Padding = new System.Windows.Forms.Padding(10, 5, 5, 5);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Deactivate += new System.EventHandler(this.LocationEditForm_Deactivate);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lb_move;
        private System.Windows.Forms.Label lb_sc;
        private System.Windows.Forms.Label lb_bjjd;
        private System.Windows.Forms.Label lb_bjsx;
    }
}
