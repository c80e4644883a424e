namespace BaseDataModule
{
    partial class CreateLayerTableForm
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lhPanel_path = new LhParentPanel();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.btn_dr = new LhParenButton();
            this.btn_yc = new LhParenButton();
            this.btn_tj = new LhParenButton();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.panel3 = new System.Windows.Forms.Panel();
            this.lhParentPanel1 = new LhParentPanel();
            this.dv_task = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.panel4 = new System.Windows.Forms.Panel();
            this.cb_lx = new LhComboBox(this.components);
            this.label5 = new System.Windows.Forms.Label();
            this.tb_bzwmc = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tb_bmc = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.panel_bottom = new System.Windows.Forms.Panel();
            this.btn_bc = new LhParenButton();
            this.btn_sc = new LhParenButton();
            this.btn_xz = new LhParenButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel_parent.SuspendLayout();
            this.panel1.SuspendLayout();
            this.lhPanel_path.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.lhParentPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dv_task)).BeginInit();
            this.panel4.SuspendLayout();
            this.panel_bottom.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_parent
            // 
            this.panel_parent.BackColor = System.Drawing.Color.White;
            this.panel_parent.Controls.Add(this.panel2);
            this.panel_parent.Size = new System.Drawing.Size(610, 460);
            this.panel_parent.Controls.SetChildIndex(this.panel_title, 0);
            this.panel_parent.Controls.SetChildIndex(this.panel2, 0);
            // 
            // panel_title
            // 
            this.panel_title.Size = new System.Drawing.Size(608, 25);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lhPanel_path);
            this.panel1.Controls.Add(this.btn_dr);
            this.panel1.Controls.Add(this.btn_yc);
            this.panel1.Controls.Add(this.btn_tj);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(598, 405);
            this.panel1.TabIndex = 27;
            // 
            // lhPanel_path
            // 
            this.lhPanel_path.BackColor = System.Drawing.Color.White;
            this.lhPanel_path.Controls.Add(this.listBox1);
            this.lhPanel_path.Dock = System.Windows.Forms.DockStyle.Top;
            this.lhPanel_path.Location = new System.Drawing.Point(0, 0);
            this.lhPanel_path.Name = "lhPanel_path";
            this.lhPanel_path.Padding = new System.Windows.Forms.Padding(2);
            this.lhPanel_path.Size = new System.Drawing.Size(598, 362);
            this.lhPanel_path.TabIndex = 14;
            // 
            // listBox1
            // 
            this.listBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBox1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.listBox1.ForeColor = System.Drawing.Color.Black;
            this.listBox1.FormattingEnabled = true;
            this.listBox1.HorizontalScrollbar = true;
            this.listBox1.ItemHeight = 20;
            this.listBox1.Location = new System.Drawing.Point(2, 2);
            this.listBox1.Name = "listBox1";
            this.listBox1.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.listBox1.Size = new System.Drawing.Size(594, 358);
            this.listBox1.TabIndex = 14;
            this.listBox1.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.listBox1_DrawItem);
            this.listBox1.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.listBox1_MeasureItem);
            // 
            // btn_dr
            // 
            this.btn_dr.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(148)))), ((int)(((byte)(208)))));
            this.btn_dr.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_dr.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_dr.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_dr.ForeColor = System.Drawing.Color.White;
            this.btn_dr.Location = new System.Drawing.Point(378, 368);
            this.btn_dr.Name = "btn_dr";
            this.btn_dr.Size = new System.Drawing.Size(70, 26);
            this.btn_dr.TabIndex = 6;
            this.btn_dr.Text = "导  入";
            this.btn_dr.UseVisualStyleBackColor = true;
            this.btn_dr.Click += new System.EventHandler(this.lhbtn_dr_Click);
            // 
            // btn_yc
            // 
            this.btn_yc.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(148)))), ((int)(((byte)(208)))));
            this.btn_yc.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_yc.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_yc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_yc.ForeColor = System.Drawing.Color.White;
            this.btn_yc.Location = new System.Drawing.Point(257, 368);
            this.btn_yc.Name = "btn_yc";
            this.btn_yc.Size = new System.Drawing.Size(70, 26);
            this.btn_yc.TabIndex = 5;
            this.btn_yc.Text = "移  除";
            this.btn_yc.UseVisualStyleBackColor = true;
            this.btn_yc.Click += new System.EventHandler(this.lhbtn_yc_Click);
            // 
            // btn_tj
            // 
            this.btn_tj.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(148)))), ((int)(((byte)(208)))));
            this.btn_tj.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_tj.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_tj.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_tj.ForeColor = System.Drawing.Color.White;
            this.btn_tj.Location = new System.Drawing.Point(134, 368);
            this.btn_tj.Name = "btn_tj";
            this.btn_tj.Size = new System.Drawing.Size(70, 26);
            this.btn_tj.TabIndex = 4;
            this.btn_tj.Text = "添  加";
            this.btn_tj.UseVisualStyleBackColor = true;
            this.btn_tj.Click += new System.EventHandler(this.lhbtn_tj_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(2, 2);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.Padding = new System.Drawing.Point(0, 0);
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(606, 431);
            this.tabControl1.TabIndex = 28;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.panel1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Margin = new System.Windows.Forms.Padding(0);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(598, 405);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "导入shape文件";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.panel3);
            this.tabPage2.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(598, 405);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "创建表";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.lhParentPanel1);
            this.panel3.Controls.Add(this.panel4);
            this.panel3.Controls.Add(this.panel_bottom);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Margin = new System.Windows.Forms.Padding(0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(598, 405);
            this.panel3.TabIndex = 0;
            // 
            // lhParentPanel1
            // 
            this.lhParentPanel1.Controls.Add(this.dv_task);
            this.lhParentPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.lhParentPanel1.Location = new System.Drawing.Point(0, 35);
            this.lhParentPanel1.Name = "lhParentPanel1";
            this.lhParentPanel1.Padding = new System.Windows.Forms.Padding(2);
            this.lhParentPanel1.Size = new System.Drawing.Size(598, 335);
            this.lhParentPanel1.TabIndex = 38;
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
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dv_task.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dv_task.ColumnHeadersHeight = 30;
            this.dv_task.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dv_task.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column4,
            this.Column5,
            this.Column6});
            this.dv_task.Cursor = System.Windows.Forms.Cursors.Default;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(107)))), ((int)(((byte)(107)))), ((int)(((byte)(107)))));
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
            this.dv_task.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dv_task.Size = new System.Drawing.Size(594, 331);
            this.dv_task.TabIndex = 35;
            this.dv_task.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dv_task_CellClick);
            this.dv_task.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dv_task_CellEndEdit);
            this.dv_task.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dv_task_CellValueChanged);
            this.dv_task.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dv_task_EditingControlShowing);
            // 
            // Column1
            // 
            this.Column1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column1.FillWeight = 51.47208F;
            this.Column1.HeaderText = "列名称";
            this.Column1.Name = "Column1";
            this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column2
            // 
            this.Column2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column2.FillWeight = 51.43756F;
            this.Column2.HeaderText = "列中文名称";
            this.Column2.Name = "Column2";
            this.Column2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column3
            // 
            this.Column3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column3.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
            this.Column3.DisplayStyleForCurrentCellOnly = true;
            this.Column3.FillWeight = 30.64956F;
            this.Column3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Column3.HeaderText = "类型";
            this.Column3.Name = "Column3";
            this.Column3.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // Column4
            // 
            this.Column4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column4.FillWeight = 20.1195F;
            this.Column4.HeaderText = "长度";
            this.Column4.Name = "Column4";
            this.Column4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column5
            // 
            this.Column5.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column5.FillWeight = 20.49307F;
            this.Column5.HeaderText = "精度";
            this.Column5.Name = "Column5";
            this.Column5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column6
            // 
            this.Column6.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column6.FillWeight = 27F;
            this.Column6.HeaderText = "是否必填";
            this.Column6.Name = "Column6";
            this.Column6.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Column6.Visible = false;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.White;
            this.panel4.Controls.Add(this.cb_lx);
            this.panel4.Controls.Add(this.label5);
            this.panel4.Controls.Add(this.tb_bzwmc);
            this.panel4.Controls.Add(this.label1);
            this.panel4.Controls.Add(this.tb_bmc);
            this.panel4.Controls.Add(this.label4);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(0, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(598, 35);
            this.panel4.TabIndex = 37;
            // 
            // cb_lx
            // 
            this.cb_lx.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cb_lx.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_lx.FormattingEnabled = true;
            this.cb_lx.Items.AddRange(new object[] {
            "点",
            "线",
            "面"});
            this.cb_lx.Location = new System.Drawing.Point(509, 6);
            this.cb_lx.Name = "cb_lx";
            this.cb_lx.Size = new System.Drawing.Size(80, 23);
            this.cb_lx.TabIndex = 41;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(466, 11);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(46, 13);
            this.label5.TabIndex = 40;
            this.label5.Text = "类型：";
            // 
            // tb_bzwmc
            // 
            this.tb_bzwmc.Location = new System.Drawing.Point(302, 7);
            this.tb_bzwmc.Name = "tb_bzwmc";
            this.tb_bzwmc.Size = new System.Drawing.Size(150, 22);
            this.tb_bzwmc.TabIndex = 9;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(224, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(85, 13);
            this.label1.TabIndex = 8;
            this.label1.Text = "表中文名称：";
            // 
            // tb_bmc
            // 
            this.tb_bmc.Location = new System.Drawing.Point(59, 6);
            this.tb_bmc.Name = "tb_bmc";
            this.tb_bmc.Size = new System.Drawing.Size(150, 22);
            this.tb_bmc.TabIndex = 7;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(5, 10);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(59, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "表名称：";
            // 
            // panel_bottom
            // 
            this.panel_bottom.BackColor = System.Drawing.Color.White;
            this.panel_bottom.Controls.Add(this.btn_bc);
            this.panel_bottom.Controls.Add(this.btn_sc);
            this.panel_bottom.Controls.Add(this.btn_xz);
            this.panel_bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel_bottom.Location = new System.Drawing.Point(0, 370);
            this.panel_bottom.Name = "panel_bottom";
            this.panel_bottom.Size = new System.Drawing.Size(598, 35);
            this.panel_bottom.TabIndex = 34;
            // 
            // btn_bc
            // 
            this.btn_bc.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(148)))), ((int)(((byte)(208)))));
            this.btn_bc.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_bc.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_bc.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(207)))), ((int)(((byte)(93)))));
            this.btn_bc.FlatAppearance.BorderSize = 0;
            this.btn_bc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_bc.ForeColor = System.Drawing.Color.White;
            this.btn_bc.Location = new System.Drawing.Point(377, 6);
            this.btn_bc.Name = "btn_bc";
            this.btn_bc.Size = new System.Drawing.Size(75, 26);
            this.btn_bc.TabIndex = 33;
            this.btn_bc.Text = "保  存";
            this.btn_bc.UseVisualStyleBackColor = true;
            this.btn_bc.Click += new System.EventHandler(this.btn_bc_Click);
            // 
            // btn_sc
            // 
            this.btn_sc.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(148)))), ((int)(((byte)(208)))));
            this.btn_sc.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_sc.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_sc.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(207)))), ((int)(((byte)(93)))));
            this.btn_sc.FlatAppearance.BorderSize = 0;
            this.btn_sc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_sc.ForeColor = System.Drawing.Color.White;
            this.btn_sc.Location = new System.Drawing.Point(247, 6);
            this.btn_sc.Name = "btn_sc";
            this.btn_sc.Size = new System.Drawing.Size(75, 26);
            this.btn_sc.TabIndex = 32;
            this.btn_sc.Text = "删  除";
            this.btn_sc.UseVisualStyleBackColor = true;
            this.btn_sc.Click += new System.EventHandler(this.btn_sc_Click);
            // 
            // btn_xz
            // 
            this.btn_xz.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(148)))), ((int)(((byte)(208)))));
            this.btn_xz.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_xz.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_xz.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(207)))), ((int)(((byte)(93)))));
            this.btn_xz.FlatAppearance.BorderSize = 0;
            this.btn_xz.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_xz.ForeColor = System.Drawing.Color.White;
            this.btn_xz.Location = new System.Drawing.Point(115, 6);
            this.btn_xz.Name = "btn_xz";
            this.btn_xz.Size = new System.Drawing.Size(75, 26);
            this.btn_xz.TabIndex = 30;
            this.btn_xz.Text = "新  增";
            this.btn_xz.UseVisualStyleBackColor = true;
            this.btn_xz.Click += new System.EventHandler(this.btn_xz_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.tabControl1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(1, 26);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding(2, 2, 0, 0);
            this.panel2.Size = new System.Drawing.Size(608, 433);
            this.panel2.TabIndex = 29;
            // 
            // CreateLayerTableForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(610, 460);
            this.Name = "CreateLayerTableForm";
            this.Text = "ImportShapeForm";
            this.Load += new System.EventHandler(this.ImportShapeForm_Load);
            this.panel_parent.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.lhPanel_path.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.lhParentPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dv_task)).EndInit();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel_bottom.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Panel panel1;
        private LhParenButton btn_tj;
        private LhParenButton btn_dr;
        private LhParenButton btn_yc;
        private LhParentPanel lhPanel_path;
        private System.Windows.Forms.ListBox listBox1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel_bottom;
        private LhParenButton btn_xz;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewComboBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Column6;
        private System.Windows.Forms.TextBox tb_bzwmc;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tb_bmc;
        private System.Windows.Forms.Label label4;
        private LhParenButton btn_bc;
        private LhParenButton btn_sc;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.DataGridView dv_task;
        private LhComboBox cb_lx;
        private LhParentPanel lhParentPanel1;
    }
}
