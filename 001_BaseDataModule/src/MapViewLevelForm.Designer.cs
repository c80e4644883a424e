namespace BaseDataModule
{
    partial class MapViewLevelForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MapViewLevelForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.cb_gc = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tb_bz = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btn_tj = new LhParenButton();
            this.btn_bc = new LhParenButton();
            this.lhParentPanel2 = new LhParentPanel();
            this.checkedListBox1 = new System.Windows.Forms.CheckedListBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btn_qbsc = new LhParenButton();
            this.btn_gb = new LhParenButton();
            this.btn_sc = new LhParenButton();
            this.lhParentPanel1 = new LhParentPanel();
            this.dv_task = new System.Windows.Forms.DataGridView();
            this.elevation = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.layerlist = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.remark = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel_topic = new System.Windows.Forms.Panel();
            this.btn_ztgl = new LhParenButton();
            this.cb_ztmc = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.panel_parent.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.lhParentPanel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.lhParentPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dv_task)).BeginInit();
            this.panel_topic.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_parent
            // 
            this.panel_parent.Controls.Add(this.panel3);
            this.panel_parent.Size = new System.Drawing.Size(600, 485);
            this.panel_parent.Controls.SetChildIndex(this.panel_title, 0);
            this.panel_parent.Controls.SetChildIndex(this.panel3, 0);
            // 
            // panel_title
            // 
            this.panel_title.Size = new System.Drawing.Size(598, 25);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.White;
            this.panel3.Controls.Add(this.panel2);
            this.panel3.Controls.Add(this.lhParentPanel2);
            this.panel3.Controls.Add(this.panel1);
            this.panel3.Controls.Add(this.lhParentPanel1);
            this.panel3.Controls.Add(this.panel_topic);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(1, 26);
            this.panel3.Name = "panel3";
            this.panel3.Padding = new System.Windows.Forms.Padding(5);
            this.panel3.Size = new System.Drawing.Size(598, 458);
            this.panel3.TabIndex = 41;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.cb_gc);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.tb_bz);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.btn_tj);
            this.panel2.Controls.Add(this.btn_bc);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(5, 420);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(588, 35);
            this.panel2.TabIndex = 48;
            // 
            // cb_gc
            // 
            this.cb_gc.FormattingEnabled = true;
            this.cb_gc.Location = new System.Drawing.Point(41, 10);
            this.cb_gc.Name = "cb_gc";
            this.cb_gc.Size = new System.Drawing.Size(164, 20);
            this.cb_gc.TabIndex = 42;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(219, 13);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 12);
            this.label2.TabIndex = 41;
            this.label2.Text = "备注";
            // 
            // tb_bz
            // 
            this.tb_bz.Location = new System.Drawing.Point(254, 9);
            this.tb_bz.Name = "tb_bz";
            this.tb_bz.Size = new System.Drawing.Size(166, 21);
            this.tb_bz.TabIndex = 40;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 12);
            this.label1.TabIndex = 39;
            this.label1.Text = "高程";
            // 
            // btn_tj
            // 
            this.btn_tj.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btn_tj.BackgroundImage")));
            this.btn_tj.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_tj.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_tj.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(207)))), ((int)(((byte)(93)))));
            this.btn_tj.FlatAppearance.BorderSize = 0;
            this.btn_tj.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_tj.ForeColor = System.Drawing.Color.White;
            this.btn_tj.Location = new System.Drawing.Point(428, 6);
            this.btn_tj.Name = "btn_tj";
            this.btn_tj.Size = new System.Drawing.Size(75, 26);
            this.btn_tj.TabIndex = 36;
            this.btn_tj.Text = "添  加";
            this.btn_tj.UseVisualStyleBackColor = true;
            this.btn_tj.Click += new System.EventHandler(this.btn_tj_Click);
            // 
            // btn_bc
            // 
            this.btn_bc.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btn_bc.BackgroundImage")));
            this.btn_bc.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_bc.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_bc.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(207)))), ((int)(((byte)(93)))));
            this.btn_bc.FlatAppearance.BorderSize = 0;
            this.btn_bc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_bc.ForeColor = System.Drawing.Color.White;
            this.btn_bc.Location = new System.Drawing.Point(509, 5);
            this.btn_bc.Name = "btn_bc";
            this.btn_bc.Size = new System.Drawing.Size(75, 26);
            this.btn_bc.TabIndex = 35;
            this.btn_bc.Text = "保  存";
            this.btn_bc.UseVisualStyleBackColor = true;
            this.btn_bc.Click += new System.EventHandler(this.btn_bc_Click);
            // 
            // lhParentPanel2
            // 
            this.lhParentPanel2.BackColor = System.Drawing.Color.White;
            this.lhParentPanel2.Controls.Add(this.checkedListBox1);
            this.lhParentPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.lhParentPanel2.Location = new System.Drawing.Point(5, 320);
            this.lhParentPanel2.Name = "lhParentPanel2";
            this.lhParentPanel2.Padding = new System.Windows.Forms.Padding(3);
            this.lhParentPanel2.Size = new System.Drawing.Size(588, 100);
            this.lhParentPanel2.TabIndex = 47;
            // 
            // checkedListBox1
            // 
            this.checkedListBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.checkedListBox1.CheckOnClick = true;
            this.checkedListBox1.ColumnWidth = 290;
            this.checkedListBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkedListBox1.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.checkedListBox1.FormattingEnabled = true;
            this.checkedListBox1.Location = new System.Drawing.Point(3, 3);
            this.checkedListBox1.MaximumSize = new System.Drawing.Size(0, 96);
            this.checkedListBox1.MultiColumn = true;
            this.checkedListBox1.Name = "checkedListBox1";
            this.checkedListBox1.Size = new System.Drawing.Size(582, 96);
            this.checkedListBox1.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btn_qbsc);
            this.panel1.Controls.Add(this.btn_gb);
            this.panel1.Controls.Add(this.btn_sc);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(5, 285);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(588, 35);
            this.panel1.TabIndex = 46;
            // 
            // btn_qbsc
            // 
            this.btn_qbsc.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btn_qbsc.BackgroundImage")));
            this.btn_qbsc.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_qbsc.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_qbsc.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(207)))), ((int)(((byte)(93)))));
            this.btn_qbsc.FlatAppearance.BorderSize = 0;
            this.btn_qbsc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_qbsc.ForeColor = System.Drawing.Color.White;
            this.btn_qbsc.Location = new System.Drawing.Point(281, 4);
            this.btn_qbsc.Name = "btn_qbsc";
            this.btn_qbsc.Size = new System.Drawing.Size(75, 26);
            this.btn_qbsc.TabIndex = 37;
            this.btn_qbsc.Text = "全部删除";
            this.btn_qbsc.UseVisualStyleBackColor = true;
            this.btn_qbsc.Click += new System.EventHandler(this.btn_qbsc_Click);
            // 
            // btn_gb
            // 
            this.btn_gb.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btn_gb.BackgroundImage")));
            this.btn_gb.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_gb.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_gb.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(207)))), ((int)(((byte)(93)))));
            this.btn_gb.FlatAppearance.BorderSize = 0;
            this.btn_gb.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_gb.ForeColor = System.Drawing.Color.White;
            this.btn_gb.Location = new System.Drawing.Point(439, 4);
            this.btn_gb.Name = "btn_gb";
            this.btn_gb.Size = new System.Drawing.Size(75, 26);
            this.btn_gb.TabIndex = 36;
            this.btn_gb.Text = "关  闭";
            this.btn_gb.UseVisualStyleBackColor = true;
            this.btn_gb.Click += new System.EventHandler(this.btn_gb_Click);
            // 
            // btn_sc
            // 
            this.btn_sc.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btn_sc.BackgroundImage")));
            this.btn_sc.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_sc.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_sc.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(207)))), ((int)(((byte)(93)))));
            this.btn_sc.FlatAppearance.BorderSize = 0;
            this.btn_sc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_sc.ForeColor = System.Drawing.Color.White;
            this.btn_sc.Location = new System.Drawing.Point(120, 4);
            this.btn_sc.Name = "btn_sc";
            this.btn_sc.Size = new System.Drawing.Size(75, 26);
            this.btn_sc.TabIndex = 35;
            this.btn_sc.Text = "删  除";
            this.btn_sc.UseVisualStyleBackColor = true;
            this.btn_sc.Click += new System.EventHandler(this.btn_sc_Click);
            // 
            // lhParentPanel1
            // 
            this.lhParentPanel1.Controls.Add(this.dv_task);
            this.lhParentPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.lhParentPanel1.Location = new System.Drawing.Point(5, 40);
            this.lhParentPanel1.Name = "lhParentPanel1";
            this.lhParentPanel1.Padding = new System.Windows.Forms.Padding(2);
            this.lhParentPanel1.Size = new System.Drawing.Size(588, 245);
            this.lhParentPanel1.TabIndex = 45;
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
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dv_task.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dv_task.ColumnHeadersHeight = 30;
            this.dv_task.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dv_task.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.elevation,
            this.layerlist,
            this.remark});
            this.dv_task.Cursor = System.Windows.Forms.Cursors.Default;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dv_task.DefaultCellStyle = dataGridViewCellStyle2;
            this.dv_task.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dv_task.EnableHeadersVisualStyles = false;
            this.dv_task.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.dv_task.Location = new System.Drawing.Point(2, 2);
            this.dv_task.MultiSelect = false;
            this.dv_task.Name = "dv_task";
            this.dv_task.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.dv_task.RowHeadersVisible = false;
            this.dv_task.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dv_task.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
            this.dv_task.RowTemplate.Height = 30;
            this.dv_task.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dv_task.Size = new System.Drawing.Size(584, 241);
            this.dv_task.TabIndex = 28;
            this.dv_task.SelectionChanged += new System.EventHandler(this.dv_task_SelectionChanged);
            // 
            // elevation
            // 
            this.elevation.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.elevation.DataPropertyName = "elevation";
            this.elevation.HeaderText = "视角海拔高度(单位：米)";
            this.elevation.Name = "elevation";
            this.elevation.ReadOnly = true;
            this.elevation.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // layerlist
            // 
            this.layerlist.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.layerlist.DataPropertyName = "layerlist";
            this.layerlist.HeaderText = "显示图层";
            this.layerlist.Name = "layerlist";
            this.layerlist.ReadOnly = true;
            this.layerlist.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // remark
            // 
            this.remark.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.remark.DataPropertyName = "remark";
            this.remark.HeaderText = "备注";
            this.remark.Name = "remark";
            this.remark.ReadOnly = true;
            this.remark.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // panel_topic
            // 
            this.panel_topic.Controls.Add(this.btn_ztgl);
            this.panel_topic.Controls.Add(this.cb_ztmc);
            this.panel_topic.Controls.Add(this.label3);
            this.panel_topic.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_topic.Location = new System.Drawing.Point(5, 5);
            this.panel_topic.Name = "panel_topic";
            this.panel_topic.Size = new System.Drawing.Size(588, 35);
            this.panel_topic.TabIndex = 44;
            // 
            // btn_ztgl
            // 
            this.btn_ztgl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btn_ztgl.BackgroundImage")));
            this.btn_ztgl.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_ztgl.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_ztgl.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(207)))), ((int)(((byte)(93)))));
            this.btn_ztgl.FlatAppearance.BorderSize = 0;
            this.btn_ztgl.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_ztgl.ForeColor = System.Drawing.Color.White;
            this.btn_ztgl.Location = new System.Drawing.Point(281, 3);
            this.btn_ztgl.Name = "btn_ztgl";
            this.btn_ztgl.Size = new System.Drawing.Size(75, 26);
            this.btn_ztgl.TabIndex = 37;
            this.btn_ztgl.Text = "分类管理";
            this.btn_ztgl.UseVisualStyleBackColor = true;
            this.btn_ztgl.Click += new System.EventHandler(this.btn_tjzt_Click);
            // 
            // cb_ztmc
            // 
            this.cb_ztmc.FormattingEnabled = true;
            this.cb_ztmc.Location = new System.Drawing.Point(65, 7);
            this.cb_ztmc.Name = "cb_ztmc";
            this.cb_ztmc.Size = new System.Drawing.Size(194, 20);
            this.cb_ztmc.TabIndex = 36;
            this.cb_ztmc.SelectedIndexChanged += new System.EventHandler(this.cb_ztmc_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 10);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 35;
            this.label3.Text = "分类名称";
            // 
            // MapViewLevelForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(600, 485);
            this.Name = "MapViewLevelForm";
            this.Text = "MapViewLevelForm";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.MapViewLevelForm_Load);
            this.panel_parent.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.lhParentPanel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.lhParentPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dv_task)).EndInit();
            this.panel_topic.ResumeLayout(false);
            this.panel_topic.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel_topic;
        private LhParenButton btn_ztgl;
        private System.Windows.Forms.ComboBox cb_ztmc;
        private System.Windows.Forms.Label label3;
        private LhParentPanel lhParentPanel1;
        private System.Windows.Forms.DataGridView dv_task;
        private System.Windows.Forms.DataGridViewTextBoxColumn elevation;
        private System.Windows.Forms.DataGridViewTextBoxColumn layerlist;
        private System.Windows.Forms.DataGridViewTextBoxColumn remark;
        private System.Windows.Forms.Panel panel1;
        private LhParenButton btn_qbsc;
        private LhParenButton btn_gb;
        private LhParenButton btn_sc;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tb_bz;
        private System.Windows.Forms.Label label1;
        private LhParenButton btn_tj;
        private LhParenButton btn_bc;
        private LhParentPanel lhParentPanel2;
        private System.Windows.Forms.CheckedListBox checkedListBox1;
        private System.Windows.Forms.ComboBox cb_gc;
    }
}
