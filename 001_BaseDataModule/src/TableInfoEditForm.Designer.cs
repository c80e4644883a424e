using ObdaTor;

namespace BaseDataModule
{
    partial class TableInfoEditForm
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btn_tj = new LhParenButton();
            this.btn_sc = new LhParenButton();
            this.dv_media = new System.Windows.Forms.DataGridView();
            this.name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.path = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.newname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.orderindex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dv_task = new System.Windows.Forms.DataGridView();
            this.key = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.value = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel_bottom = new System.Windows.Forms.Panel();
            this.btn_bc = new LhParenButton();
            this.btn_gb = new LhParenButton();
            this.panel_parent.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dv_media)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dv_task)).BeginInit();
            this.panel_bottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_parent
            // 
            this.panel_parent.Controls.Add(this.panel1);
            this.panel_parent.Size = new System.Drawing.Size(500, 520);
            this.panel_parent.Controls.SetChildIndex(this.panel_title, 0);
            this.panel_parent.Controls.SetChildIndex(this.panel1, 0);
            // 
            // panel_title
            // 
            this.panel_title.Size = new System.Drawing.Size(498, 25);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.panel_bottom);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(1, 26);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(2);
            this.panel1.Size = new System.Drawing.Size(498, 493);
            this.panel1.TabIndex = 29;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btn_tj);
            this.groupBox2.Controls.Add(this.btn_sc);
            this.groupBox2.Controls.Add(this.dv_media);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox2.Location = new System.Drawing.Point(2, 312);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(494, 145);
            this.groupBox2.TabIndex = 35;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "多媒体附件";
            // 
            // btn_tj
            // 
            this.btn_tj.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_tj.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_tj.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(207)))), ((int)(((byte)(93)))));
            this.btn_tj.FlatAppearance.BorderSize = 0;
            this.btn_tj.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_tj.ForeColor = System.Drawing.Color.White;
            this.btn_tj.Location = new System.Drawing.Point(163, 115);
            this.btn_tj.Name = "btn_tj";
            this.btn_tj.Size = new System.Drawing.Size(75, 26);
            this.btn_tj.TabIndex = 32;
            this.btn_tj.Text = "添  加";
            this.btn_tj.UseVisualStyleBackColor = true;
            this.btn_tj.Click += new System.EventHandler(this.btn_tj_Click);
            // 
            // btn_sc
            // 
            this.btn_sc.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_sc.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_sc.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(207)))), ((int)(((byte)(93)))));
            this.btn_sc.FlatAppearance.BorderSize = 0;
            this.btn_sc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_sc.ForeColor = System.Drawing.Color.White;
            this.btn_sc.Location = new System.Drawing.Point(291, 115);
            this.btn_sc.Name = "btn_sc";
            this.btn_sc.Size = new System.Drawing.Size(75, 26);
            this.btn_sc.TabIndex = 33;
            this.btn_sc.Text = "删  除";
            this.btn_sc.UseVisualStyleBackColor = true;
            this.btn_sc.Click += new System.EventHandler(this.btn_sc_Click);
            // 
            // dv_media
            // 
            this.dv_media.AllowUserToAddRows = false;
            this.dv_media.AllowUserToDeleteRows = false;
            this.dv_media.AllowUserToResizeColumns = false;
            this.dv_media.AllowUserToResizeRows = false;
            this.dv_media.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dv_media.BackgroundColor = System.Drawing.Color.White;
            this.dv_media.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dv_media.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.Blue;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dv_media.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dv_media.ColumnHeadersHeight = 30;
            this.dv_media.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dv_media.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.name,
            this.path,
            this.newname,
            this.orderindex});
            this.dv_media.Cursor = System.Windows.Forms.Cursors.Default;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(107)))), ((int)(((byte)(107)))), ((int)(((byte)(107)))));
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dv_media.DefaultCellStyle = dataGridViewCellStyle2;
            this.dv_media.Dock = System.Windows.Forms.DockStyle.Top;
            this.dv_media.EnableHeadersVisualStyles = false;
            this.dv_media.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.dv_media.Location = new System.Drawing.Point(3, 17);
            this.dv_media.MultiSelect = false;
            this.dv_media.Name = "dv_media";
            this.dv_media.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.dv_media.RowHeadersVisible = false;
            this.dv_media.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dv_media.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
            this.dv_media.RowTemplate.Height = 30;
            this.dv_media.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dv_media.Size = new System.Drawing.Size(488, 95);
            this.dv_media.TabIndex = 14;
            // 
            // name
            // 
            this.name.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.name.DataPropertyName = "name";
            this.name.HeaderText = "文件名";
            this.name.Name = "name";
            this.name.ReadOnly = true;
            this.name.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.name.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // path
            // 
            this.path.DataPropertyName = "path";
            this.path.HeaderText = "路径";
            this.path.Name = "path";
            this.path.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.path.Visible = false;
            // 
            // newname
            // 
            this.newname.DataPropertyName = "newname";
            this.newname.HeaderText = "新文件名";
            this.newname.Name = "newname";
            this.newname.ReadOnly = true;
            this.newname.Visible = false;
            // 
            // orderindex
            // 
            this.orderindex.DataPropertyName = "orderindex";
            this.orderindex.HeaderText = "序号";
            this.orderindex.Name = "orderindex";
            this.orderindex.ReadOnly = true;
            this.orderindex.Visible = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dv_task);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(2, 2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(494, 310);
            this.groupBox1.TabIndex = 34;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "属性";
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
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dv_task.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dv_task.ColumnHeadersHeight = 30;
            this.dv_task.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dv_task.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.key,
            this.value,
            this.columnname});
            this.dv_task.Cursor = System.Windows.Forms.Cursors.Default;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(107)))), ((int)(((byte)(107)))), ((int)(((byte)(107)))));
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dv_task.DefaultCellStyle = dataGridViewCellStyle4;
            this.dv_task.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dv_task.EnableHeadersVisualStyles = false;
            this.dv_task.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.dv_task.Location = new System.Drawing.Point(3, 17);
            this.dv_task.MultiSelect = false;
            this.dv_task.Name = "dv_task";
            this.dv_task.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.dv_task.RowHeadersVisible = false;
            this.dv_task.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dv_task.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
            this.dv_task.RowTemplate.Height = 30;
            this.dv_task.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dv_task.Size = new System.Drawing.Size(488, 290);
            this.dv_task.TabIndex = 12;
            // 
            // key
            // 
            this.key.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.key.DataPropertyName = "key";
            this.key.HeaderText = "字段";
            this.key.Name = "key";
            this.key.ReadOnly = true;
            this.key.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // value
            // 
            this.value.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.value.DataPropertyName = "value";
            this.value.HeaderText = "值";
            this.value.Name = "value";
            this.value.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // columnname
            // 
            this.columnname.DataPropertyName = "columnname";
            this.columnname.HeaderText = "列名称";
            this.columnname.Name = "columnname";
            this.columnname.ReadOnly = true;
            this.columnname.Visible = false;
            // 
            // panel_bottom
            // 
            this.panel_bottom.BackColor = System.Drawing.Color.White;
            this.panel_bottom.Controls.Add(this.btn_bc);
            this.panel_bottom.Controls.Add(this.btn_gb);
            this.panel_bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel_bottom.Location = new System.Drawing.Point(2, 456);
            this.panel_bottom.Name = "panel_bottom";
            this.panel_bottom.Size = new System.Drawing.Size(494, 35);
            this.panel_bottom.TabIndex = 33;
            // 
            // btn_bc
            // 
            this.btn_bc.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_bc.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_bc.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(207)))), ((int)(((byte)(93)))));
            this.btn_bc.FlatAppearance.BorderSize = 0;
            this.btn_bc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_bc.ForeColor = System.Drawing.Color.White;
            this.btn_bc.Location = new System.Drawing.Point(164, 6);
            this.btn_bc.Name = "btn_bc";
            this.btn_bc.Size = new System.Drawing.Size(75, 26);
            this.btn_bc.TabIndex = 30;
            this.btn_bc.Text = "保  存";
            this.btn_bc.UseVisualStyleBackColor = true;
            this.btn_bc.Click += new System.EventHandler(this.btn_bc_Click);
            // 
            // btn_gb
            // 
            this.btn_gb.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_gb.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_gb.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(207)))), ((int)(((byte)(93)))));
            this.btn_gb.FlatAppearance.BorderSize = 0;
            this.btn_gb.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_gb.ForeColor = System.Drawing.Color.White;
            this.btn_gb.Location = new System.Drawing.Point(292, 6);
            this.btn_gb.Name = "btn_gb";
            this.btn_gb.Size = new System.Drawing.Size(75, 26);
            this.btn_gb.TabIndex = 31;
            this.btn_gb.Text = "关  闭";
            this.btn_gb.UseVisualStyleBackColor = true;
            this.btn_gb.Click += new System.EventHandler(this.btn_gb_Click);
            // 
            // TableInfoEditForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(500, 520);
            this.Name = "TableInfoEditForm";
            this.Text = "LayerTableForm";
            this.Load += new System.EventHandler(this.LayerTableForm_Load);
            this.panel_parent.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dv_media)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dv_task)).EndInit();
            this.panel_bottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panel1;
        private LhParenButton btn_gb;
        private LhParenButton btn_bc;
        private System.Windows.Forms.Panel panel_bottom;
        private System.Windows.Forms.GroupBox groupBox2;
        private LhParenButton btn_tj;
        private LhParenButton btn_sc;
        private System.Windows.Forms.DataGridView dv_media;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.DataGridView dv_task;
        private System.Windows.Forms.DataGridViewTextBoxColumn name;
        private System.Windows.Forms.DataGridViewTextBoxColumn path;
        private System.Windows.Forms.DataGridViewTextBoxColumn newname;
        private System.Windows.Forms.DataGridViewTextBoxColumn orderindex;
        private System.Windows.Forms.DataGridViewTextBoxColumn key;
        private System.Windows.Forms.DataGridViewTextBoxColumn value;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnname;
    }
}
