using MisaFen;
using ObdaTor;

namespace BaseDataModule
{
    partial class UploadForm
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UploadForm));
            this.panel1 = new System.Windows.Forms.Panel();
            this.lhParentPanel1 = new LhParentPanel();
            this.cb_all = new System.Windows.Forms.CheckBox();
            this.dv_task = new System.Windows.Forms.DataGridView();
            this.Column5 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tablename = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pmid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel_bottom = new System.Windows.Forms.Panel();
            this.btn_sctc = new LhParenButton();
            this.btn_scazb = new LhParenButton();
            this.btn_scsj = new LhParenButton();
            this.btn_scpz = new LhParenButton();
            this.btn_gb = new LhParenButton();
            this.panel_parent.SuspendLayout();
            this.panel1.SuspendLayout();
            this.lhParentPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dv_task)).BeginInit();
            this.panel_bottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_parent
            // 
            this.panel_parent.Controls.Add(this.panel1);
            this.panel_parent.Size = new System.Drawing.Size(600, 450);
            this.panel_parent.Controls.SetChildIndex(this.panel_title, 0);
            this.panel_parent.Controls.SetChildIndex(this.panel1, 0);
            // 
            // panel_title
            // 
            this.panel_title.Size = new System.Drawing.Size(598, 25);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.lhParentPanel1);
            this.panel1.Controls.Add(this.panel_bottom);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(1, 26);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(2);
            this.panel1.Size = new System.Drawing.Size(598, 423);
            this.panel1.TabIndex = 29;
            // 
            // lhParentPanel1
            // 
            this.lhParentPanel1.Controls.Add(this.cb_all);
            this.lhParentPanel1.Controls.Add(this.dv_task);
            this.lhParentPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lhParentPanel1.Location = new System.Drawing.Point(2, 2);
            this.lhParentPanel1.Name = "lhParentPanel1";
            this.lhParentPanel1.Padding = new System.Windows.Forms.Padding(2);
            this.lhParentPanel1.Size = new System.Drawing.Size(594, 384);
            this.lhParentPanel1.TabIndex = 37;
            // 
            // cb_all
            // 
            this.cb_all.AutoSize = true;
            this.cb_all.BackColor = System.Drawing.Color.FromArgb(244, 244, 244);
            this.cb_all.Location = new System.Drawing.Point(13, 10);
            this.cb_all.Name = "cb_all";
            this.cb_all.Size = new System.Drawing.Size(15, 14);
            this.cb_all.TabIndex = 12;
            this.cb_all.UseVisualStyleBackColor = false;
            this.cb_all.CheckedChanged += new System.EventHandler(this.cb_all_CheckedChanged);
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
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(244, 244, 244);
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(244, 244, 244);
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dv_task.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dv_task.ColumnHeadersHeight = 30;
            this.dv_task.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dv_task.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column5,
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column4,
            this.tablename,
            this.pmid});
            this.dv_task.Cursor = System.Windows.Forms.Cursors.Default;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(107, 107, 107);
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dv_task.DefaultCellStyle = dataGridViewCellStyle2;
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
            this.dv_task.Size = new System.Drawing.Size(590, 380);
            this.dv_task.TabIndex = 11;
            // 
            // Column5
            // 
            this.Column5.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column5.FillWeight = 20F;
            this.Column5.HeaderText = "";
            this.Column5.Name = "Column5";
            // 
            // Column1
            // 
            this.Column1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column1.DataPropertyName = "pmname";
            this.Column1.HeaderText = "名称";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column2
            // 
            this.Column2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column2.DataPropertyName = "tablecnname";
            this.Column2.HeaderText = "图层名称";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column3
            // 
            this.Column3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column3.DataPropertyName = "editperson";
            this.Column3.FillWeight = 40F;
            this.Column3.HeaderText = "编辑者";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column4
            // 
            this.Column4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column4.DataPropertyName = "editdt";
            this.Column4.FillWeight = 80F;
            this.Column4.HeaderText = "编辑时间";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            this.Column4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // tablename
            // 
            this.tablename.DataPropertyName = "tablename";
            this.tablename.HeaderText = "图层名称";
            this.tablename.Name = "tablename";
            this.tablename.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.tablename.Visible = false;
            // 
            // pmid
            // 
            this.pmid.DataPropertyName = "pmid";
            this.pmid.HeaderText = "pmid";
            this.pmid.Name = "pmid";
            this.pmid.ReadOnly = true;
            this.pmid.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.pmid.Visible = false;
            // 
            // panel_bottom
            // 
            this.panel_bottom.BackColor = System.Drawing.Color.White;
            this.panel_bottom.Controls.Add(this.btn_sctc);
            this.panel_bottom.Controls.Add(this.btn_scazb);
            this.panel_bottom.Controls.Add(this.btn_scsj);
            this.panel_bottom.Controls.Add(this.btn_scpz);
            this.panel_bottom.Controls.Add(this.btn_gb);
            this.panel_bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel_bottom.Location = new System.Drawing.Point(2, 386);
            this.panel_bottom.Name = "panel_bottom";
            this.panel_bottom.Size = new System.Drawing.Size(594, 35);
            this.panel_bottom.TabIndex = 33;
            // 
            // btn_sctc
            // 
            this.btn_sctc.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btn_sctc.BackgroundImage")));
            this.btn_sctc.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_sctc.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_sctc.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(17, 207, 93);
            this.btn_sctc.FlatAppearance.BorderSize = 0;
            this.btn_sctc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_sctc.ForeColor = System.Drawing.Color.White;
            this.btn_sctc.Location = new System.Drawing.Point(267, 5);
            this.btn_sctc.Name = "btn_sctc";
            this.btn_sctc.Size = new System.Drawing.Size(75, 26);
            this.btn_sctc.TabIndex = 33;
            this.btn_sctc.Text = "上传图层";
            this.btn_sctc.UseVisualStyleBackColor = true;
            this.btn_sctc.Click += new System.EventHandler(this.btn_sctc_Click);
            // 
            // btn_scazb
            // 
            this.btn_scazb.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btn_scazb.BackgroundImage")));
            this.btn_scazb.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_scazb.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_scazb.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(17, 207, 93);
            this.btn_scazb.FlatAppearance.BorderSize = 0;
            this.btn_scazb.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_scazb.ForeColor = System.Drawing.Color.White;
            this.btn_scazb.Location = new System.Drawing.Point(153, 5);
            this.btn_scazb.Name = "btn_scazb";
            this.btn_scazb.Size = new System.Drawing.Size(75, 26);
            this.btn_scazb.TabIndex = 32;
            this.btn_scazb.Text = "上传安装包";
            this.btn_scazb.UseVisualStyleBackColor = true;
            this.btn_scazb.Click += new System.EventHandler(this.btn_scazb_Click);
            // 
            // btn_scsj
            // 
            this.btn_scsj.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btn_scsj.BackgroundImage")));
            this.btn_scsj.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_scsj.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_scsj.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(17, 207, 93);
            this.btn_scsj.FlatAppearance.BorderSize = 0;
            this.btn_scsj.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_scsj.ForeColor = System.Drawing.Color.White;
            this.btn_scsj.Location = new System.Drawing.Point(377, 5);
            this.btn_scsj.Name = "btn_scsj";
            this.btn_scsj.Size = new System.Drawing.Size(75, 26);
            this.btn_scsj.TabIndex = 30;
            this.btn_scsj.Text = "上传数据";
            this.btn_scsj.UseVisualStyleBackColor = true;
            this.btn_scsj.Click += new System.EventHandler(this.btn_scsj_Click);
            // 
            // btn_scpz
            // 
            this.btn_scpz.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btn_scpz.BackgroundImage")));
            this.btn_scpz.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_scpz.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_scpz.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(17, 207, 93);
            this.btn_scpz.FlatAppearance.BorderSize = 0;
            this.btn_scpz.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_scpz.ForeColor = System.Drawing.Color.White;
            this.btn_scpz.Location = new System.Drawing.Point(44, 5);
            this.btn_scpz.Name = "btn_scpz";
            this.btn_scpz.Size = new System.Drawing.Size(75, 26);
            this.btn_scpz.TabIndex = 31;
            this.btn_scpz.Text = "上传配置";
            this.btn_scpz.UseVisualStyleBackColor = true;
            this.btn_scpz.Click += new System.EventHandler(this.btn_scpz_Click);
            // 
            // btn_gb
            // 
            this.btn_gb.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btn_gb.BackgroundImage")));
            this.btn_gb.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_gb.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_gb.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(17, 207, 93);
            this.btn_gb.FlatAppearance.BorderSize = 0;
            this.btn_gb.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_gb.ForeColor = System.Drawing.Color.White;
            this.btn_gb.Location = new System.Drawing.Point(485, 5);
            this.btn_gb.Name = "btn_gb";
            this.btn_gb.Size = new System.Drawing.Size(75, 26);
            this.btn_gb.TabIndex = 31;
            this.btn_gb.Text = "关  闭";
            this.btn_gb.UseVisualStyleBackColor = true;
            this.btn_gb.Click += new System.EventHandler(this.btn_gb_Click);
            // 
            // UploadForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(600, 450);
            this.Name = "UploadForm";
            this.Text = "LayerTableForm";
            this.Load += new System.EventHandler(this.LayerTableForm_Load);
            this.panel_parent.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.lhParentPanel1.ResumeLayout(false);
            this.lhParentPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dv_task)).EndInit();
            this.panel_bottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel1;
        private LhParenButton btn_gb;
        private LhParenButton btn_scsj;
        private System.Windows.Forms.Panel panel_bottom;
        private LhParentPanel lhParentPanel1;
        private System.Windows.Forms.DataGridView dv_task;
        private System.Windows.Forms.CheckBox cb_all;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Column5;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn tablename;
        private System.Windows.Forms.DataGridViewTextBoxColumn pmid;
        private LhParenButton btn_sctc;
        private LhParenButton btn_scazb;
        private LhParenButton btn_scpz;
    }
}
