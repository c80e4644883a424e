using MisaFen;

namespace BaseDataModule
{
    partial class PeriodsSetForm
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
            System.Windows.Forms.DataGridViewCellStyle headerCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle defaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel_right = new System.Windows.Forms.Panel();
            this.btn_bc = new LhParenButton();
            this.tb_qsmc = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.tb_qsxh = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel_left = new System.Windows.Forms.Panel();
            this.lhParentPanel1 = new LhParentPanel();
            this.dv_task = new System.Windows.Forms.DataGridView();
            this.periodsnumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.periodsname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.orderid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btn_xz = new LhParenButton();
            this.btn_bj = new LhParenButton();
            this.btn_sc = new LhParenButton();
            this.lb_tcmc = new System.Windows.Forms.Label();
            this.panel_parent.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel_right.SuspendLayout();
            this.panel_left.SuspendLayout();
            this.lhParentPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dv_task)).BeginInit();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_parent
            // 
            this.panel_parent.Controls.Add(this.panel1);
            this.panel_parent.Size = new System.Drawing.Size(550, 400);
            this.panel_parent.Controls.SetChildIndex(this.panel_title, 0);
            this.panel_parent.Controls.SetChildIndex(this.panel1, 0);
            // 
            // panel_title
            // 
            this.panel_title.Size = new System.Drawing.Size(548, 25);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel_right);
            this.panel1.Controls.Add(this.panel_left);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(1, 26);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(2);
            this.panel1.Size = new System.Drawing.Size(548, 373);
            this.panel1.TabIndex = 28;
            // 
            // panel_right
            // 
            this.panel_right.Controls.Add(this.btn_bc);
            this.panel_right.Controls.Add(this.tb_qsmc);
            this.panel_right.Controls.Add(this.label5);
            this.panel_right.Controls.Add(this.tb_qsxh);
            this.panel_right.Controls.Add(this.label1);
            this.panel_right.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_right.Location = new System.Drawing.Point(272, 2);
            this.panel_right.Name = "panel_right";
            this.panel_right.Padding = new System.Windows.Forms.Padding(2);
            this.panel_right.Size = new System.Drawing.Size(274, 369);
            this.panel_right.TabIndex = 29;
            // 
            // btn_bc
            // 
            this.btn_bc.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_bc.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_bc.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(17, 207, 93);
            this.btn_bc.FlatAppearance.BorderSize = 0;
            this.btn_bc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_bc.ForeColor = System.Drawing.Color.White;
            this.btn_bc.Location = new System.Drawing.Point(114, 337);
            this.btn_bc.Name = "btn_bc";
            this.btn_bc.Size = new System.Drawing.Size(75, 26);
            this.btn_bc.TabIndex = 38;
            this.btn_bc.Text = "保  存";
            this.btn_bc.UseVisualStyleBackColor = true;
            this.btn_bc.Click += new System.EventHandler(this.btn_bc_Click);
            // 
            // tb_qsmc
            // 
            this.tb_qsmc.Location = new System.Drawing.Point(104, 159);
            this.tb_qsmc.Name = "tb_qsmc";
            this.tb_qsmc.Size = new System.Drawing.Size(149, 21);
            this.tb_qsmc.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(45, 162);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 2;
            this.label5.Text = "期数名称";
            // 
            // tb_qsxh
            // 
            this.tb_qsxh.Location = new System.Drawing.Point(104, 111);
            this.tb_qsxh.Name = "tb_qsxh";
            this.tb_qsxh.ReadOnly = true;
            this.tb_qsxh.Size = new System.Drawing.Size(149, 21);
            this.tb_qsxh.TabIndex = 1;
            this.tb_qsxh.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_id_KeyPress);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(45, 114);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "期数序号";
            // 
            // panel_left
            // 
            this.panel_left.Controls.Add(this.lhParentPanel1);
            this.panel_left.Controls.Add(this.panel3);
            this.panel_left.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel_left.Location = new System.Drawing.Point(2, 2);
            this.panel_left.Name = "panel_left";
            this.panel_left.Padding = new System.Windows.Forms.Padding(1);
            this.panel_left.Size = new System.Drawing.Size(270, 369);
            this.panel_left.TabIndex = 28;
            // 
            // lhParentPanel1
            // 
            this.lhParentPanel1.Controls.Add(this.dv_task);
            this.lhParentPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lhParentPanel1.Location = new System.Drawing.Point(1, 1);
            this.lhParentPanel1.Name = "lhParentPanel1";
            this.lhParentPanel1.Padding = new System.Windows.Forms.Padding(2);
            this.lhParentPanel1.Size = new System.Drawing.Size(268, 331);
            this.lhParentPanel1.TabIndex = 40;
            // 
            // dv_task
            // 
            this.dv_task.AllowUserToAddRows = false;
            this.dv_task.AllowUserToDeleteRows = false;
            this.dv_task.AllowUserToResizeColumns = false;
            this.dv_task.AllowUserToResizeRows = false;
            this.dv_task.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dv_task.BackgroundColor = System.Drawing.Color.White;
            this.dv_task.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dv_task.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            headerCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            headerCellStyle.BackColor = System.Drawing.Color.FromArgb(244, 244, 244);
            headerCellStyle.Font = new System.Drawing.Font("宋体", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            headerCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            headerCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(244, 244, 244);
            headerCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            headerCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dv_task.ColumnHeadersDefaultCellStyle = headerCellStyle;
            this.dv_task.ColumnHeadersHeight = 30;
            this.dv_task.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dv_task.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.periodsnumber,
            this.periodsname,
            this.orderid});
            this.dv_task.Cursor = System.Windows.Forms.Cursors.Default;
            defaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            defaultCellStyle.BackColor = System.Drawing.SystemColors.Window;
            defaultCellStyle.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            defaultCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            defaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            defaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            defaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dv_task.DefaultCellStyle = defaultCellStyle;
            this.dv_task.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dv_task.EnableHeadersVisualStyles = false;
            this.dv_task.GridColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.dv_task.Location = new System.Drawing.Point(2, 2);
            this.dv_task.MultiSelect = false;
            this.dv_task.Name = "dv_task";
            this.dv_task.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.dv_task.RowHeadersVisible = false;
            this.dv_task.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dv_task.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
            this.dv_task.RowTemplate.Height = 30;
            this.dv_task.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dv_task.Size = new System.Drawing.Size(264, 327);
            this.dv_task.TabIndex = 30;
            this.dv_task.SelectionChanged += new System.EventHandler(this.dv_task_SelectionChanged);
            // 
            // periodsnumber
            // 
            this.periodsnumber.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.periodsnumber.DataPropertyName = "periodsnumber";
            this.periodsnumber.HeaderText = "期数序号";
            this.periodsnumber.Name = "periodsnumber";
            this.periodsnumber.ReadOnly = true;
            this.periodsnumber.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // periodsname
            // 
            this.periodsname.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.periodsname.DataPropertyName = "periodsname";
            this.periodsname.HeaderText = "期数名称";
            this.periodsname.Name = "periodsname";
            this.periodsname.ReadOnly = true;
            this.periodsname.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // orderid
            // 
            this.orderid.DataPropertyName = "orderid";
            this.orderid.HeaderText = "顺序号";
            this.orderid.Name = "orderid";
            this.orderid.ReadOnly = true;
            this.orderid.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.orderid.Visible = false;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.btn_xz);
            this.panel3.Controls.Add(this.btn_bj);
            this.panel3.Controls.Add(this.btn_sc);
            this.panel3.Controls.Add(this.lb_tcmc);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(1, 332);
            this.panel3.Name = "panel3";
            this.panel3.Padding = new System.Windows.Forms.Padding(5);
            this.panel3.Size = new System.Drawing.Size(268, 36);
            this.panel3.TabIndex = 4;
            // 
            // btn_xz
            // 
            this.btn_xz.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_xz.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_xz.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(17, 207, 93);
            this.btn_xz.FlatAppearance.BorderSize = 0;
            this.btn_xz.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_xz.ForeColor = System.Drawing.Color.White;
            this.btn_xz.Location = new System.Drawing.Point(9, 5);
            this.btn_xz.Name = "btn_xz";
            this.btn_xz.Size = new System.Drawing.Size(75, 26);
            this.btn_xz.TabIndex = 41;
            this.btn_xz.Text = "新  增";
            this.btn_xz.UseVisualStyleBackColor = true;
            this.btn_xz.Click += new System.EventHandler(this.btn_xz_Click);
            // 
            // btn_bj
            // 
            this.btn_bj.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_bj.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_bj.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(17, 207, 93);
            this.btn_bj.FlatAppearance.BorderSize = 0;
            this.btn_bj.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_bj.ForeColor = System.Drawing.Color.White;
            this.btn_bj.Location = new System.Drawing.Point(96, 5);
            this.btn_bj.Name = "btn_bj";
            this.btn_bj.Size = new System.Drawing.Size(75, 26);
            this.btn_bj.TabIndex = 40;
            this.btn_bj.Text = "编  辑";
            this.btn_bj.UseVisualStyleBackColor = true;
            this.btn_bj.Click += new System.EventHandler(this.btn_bj_Click);
            // 
            // btn_sc
            // 
            this.btn_sc.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_sc.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_sc.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(17, 207, 93);
            this.btn_sc.FlatAppearance.BorderSize = 0;
            this.btn_sc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_sc.ForeColor = System.Drawing.Color.White;
            this.btn_sc.Location = new System.Drawing.Point(183, 5);
            this.btn_sc.Name = "btn_sc";
            this.btn_sc.Size = new System.Drawing.Size(75, 26);
            this.btn_sc.TabIndex = 39;
            this.btn_sc.Text = "删  除";
            this.btn_sc.UseVisualStyleBackColor = true;
            this.btn_sc.Click += new System.EventHandler(this.btn_sc_Click);
            // 
            // lb_tcmc
            // 
            this.lb_tcmc.AutoSize = true;
            this.lb_tcmc.Location = new System.Drawing.Point(100, 31);
            this.lb_tcmc.Name = "lb_tcmc";
            this.lb_tcmc.Size = new System.Drawing.Size(0, 12);
            this.lb_tcmc.TabIndex = 1;
            // 
            // PeriodsSetForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(550, 400);
            this.Name = "PeriodsSetForm";
            this.Text = "FolderManageForm";
            this.Load += new System.EventHandler(this.FolderManageForm_Load);
            this.panel_parent.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel_right.ResumeLayout(false);
            this.panel_right.PerformLayout();
            this.panel_left.ResumeLayout(false);
            this.lhParentPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dv_task)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel_right;
        private System.Windows.Forms.TextBox tb_qsmc;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox tb_qsxh;
        private System.Windows.Forms.Label label1;
        private LhParenButton btn_bc;
        private System.Windows.Forms.Panel panel_left;
        private LhParentPanel lhParentPanel1;
        private System.Windows.Forms.DataGridView dv_task;
        private System.Windows.Forms.Panel panel3;
        private LhParenButton btn_xz;
        private LhParenButton btn_bj;
        private LhParenButton btn_sc;
        private System.Windows.Forms.Label lb_tcmc;
        private System.Windows.Forms.DataGridViewTextBoxColumn periodsnumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn periodsname;
        private System.Windows.Forms.DataGridViewTextBoxColumn orderid;
    }
}
