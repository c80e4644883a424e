namespace DALRADEX
{
    partial class LocationEditForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lb_move;
        private System.Windows.Forms.Label lb_edit;
        private System.Windows.Forms.Label lb_history;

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
            this.lb_move = new System.Windows.Forms.Label();
            this.lb_edit = new System.Windows.Forms.Label();
            this.lb_history = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lb_move
            // 
            this.lb_move.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lb_move.Dock = System.Windows.Forms.DockStyle.Top;
            this.lb_move.Location = new System.Drawing.Point(5, 10);
            this.lb_move.Name = "lb_move";
            this.lb_move.Size = new System.Drawing.Size(80, 18);
            this.lb_move.TabIndex = 1;
            this.lb_move.Text = "移动";
            this.lb_move.Click += new System.EventHandler(this.lb_move_Click);
            // 
            // lb_edit
            // 
            this.lb_edit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lb_edit.Dock = System.Windows.Forms.DockStyle.Top;
            this.lb_edit.Location = new System.Drawing.Point(5, 28);
            this.lb_edit.Name = "lb_edit";
            this.lb_edit.Size = new System.Drawing.Size(80, 18);
            this.lb_edit.TabIndex = 2;
            this.lb_edit.Text = "编辑";
            this.lb_edit.Click += new System.EventHandler(this.lb_edit_Click);
            // 
            // lb_history
            // 
            this.lb_history.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lb_history.Dock = System.Windows.Forms.DockStyle.Top;
            this.lb_history.Location = new System.Drawing.Point(5, 46);
            this.lb_history.Name = "lb_history";
            this.lb_history.Size = new System.Drawing.Size(80, 18);
            this.lb_history.TabIndex = 3;
            this.lb_history.Text = "查看历史轨迹";
            this.lb_history.Click += new System.EventHandler(this.lb_history_Click);
            // 
            // LocationEditForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(90, 70);
            this.Controls.Add(this.lb_history);
            this.Controls.Add(this.lb_edit);
            this.Controls.Add(this.lb_move);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximumSize = new System.Drawing.Size(90, 70);
            this.MinimumSize = new System.Drawing.Size(90, 70);
            this.Name = "LocationEditForm";
            this.Padding = new System.Windows.Forms.Padding(5, 10, 5, 10);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Deactivate += new System.EventHandler(this.LocationEditForm_Deactivate);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
