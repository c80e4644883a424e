using MisaFen;

namespace BaseDataModule
{
    partial class UploadLayerForm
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lhParentPanel1 = new MisaFen.LhParentPanel();
            this.cb_all = new System.Windows.Forms.CheckBox();
            this.dv_task = new System.Windows.Forms.DataGridView();
            this.Column5 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.tablename = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tablecnname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel_bottom = new System.Windows.Forms.Panel();
            this.btn_gb = new MisaFen.LhParenButton();
            this.btn_sc = new MisaFen.LhParenButton();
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
            this.cb_all.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            this.cb_all.Location = new System.Drawing.Point(22, 11);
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
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dv_task.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dv_task.ColumnHeadersHeight = 30;
            this.dv_task.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dv_task.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column5,
            this.tablename,
            this.tablecnname});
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
            // tablename
            // 
            this.tablename.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.tablename.DataPropertyName = "tablename";
            this.tablename.HeaderText = "图层名称";
            this.tablename.Name = "tablename";
            this.tablename.ReadOnly = true;
            this.tablename.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // tablecnname
            // 
            this.tablecnname.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.tablecnname.DataPropertyName = "tablecnname";
            this.tablecnname.HeaderText = "图层中文名称";
            this.tablecnname.Name = "tablecnname";
            this.tablecnname.ReadOnly = true;
            this.tablecnname.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // panel_bottom
            // 
            this.panel_bottom.BackColor = System.Drawing.Color.White;
            this.panel_bottom.Controls.Add(this.btn_sc);
            this.panel_bottom.Controls.Add(this.btn_gb);
            this.panel_bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel_bottom.Location = new System.Drawing.Point(2, 386);
            this.panel_bottom.Name = "panel_bottom";
            this.panel_bottom.Size = new System.Drawing.Size(594, 35);
            this.panel_bottom.TabIndex = 33;
            // 
            // btn_gb
            // 
            this.btn_gb.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_gb.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_gb.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(207)))), ((int)(((byte)(93)))));
            this.btn_gb.FlatAppearance.BorderSize = 0;
            this.btn_gb.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_gb.ForeColor = System.Drawing.Color.White;
            this.btn_gb.Location = new System.Drawing.Point(373, 5);
            this.btn_gb.Name = "btn_gb";
            this.btn_gb.Size = new System.Drawing.Size(75, 26);
            this.btn_gb.TabIndex = 31;
            this.btn_gb.Text = "关  闭";
            this.btn_gb.UseVisualStyleBackColor = true;
            this.btn_gb.Click += new System.EventHandler(this.btn_gb_Click);
            // 
            // btn_sc
            // 
            this.btn_sc.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_sc.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_sc.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(207)))), ((int)(((byte)(93)))));
            this.btn_sc.FlatAppearance.BorderSize = 0;
            this.btn_sc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_sc.ForeColor = System.Drawing.Color.White;
            this.btn_sc.Location = new System.Drawing.Point(164, 5);
            this.btn_sc.Name = "btn_sc";
            this.btn_sc.Size = new System.Drawing.Size(75, 26);
            this.btn_sc.TabIndex = 30;
            this.btn_sc.Text = "上  传";
            this.btn_sc.UseVisualStyleBackColor = true;
            this.btn_sc.Click += new System.EventHandler(this.btn_sc_Click);
            // 
            // UploadLayerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(600, 450);
            this.Name = "UploadLayerForm";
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

        #endregion

        private System.Windows.Forms.Panel panel1;
        private LhParenButton btn_gb;
        private LhParenButton btn_sc;
        private System.Windows.Forms.Panel panel_bottom;
        private LhParentPanel lhParentPanel1;
        private System.Windows.Forms.DataGridView dv_task;
        private System.Windows.Forms.CheckBox cb_all;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Column5;
        private System.Windows.Forms.DataGridViewTextBoxColumn tablename;
        private System.Windows.Forms.DataGridViewTextBoxColumn tablecnname;
    }
}
