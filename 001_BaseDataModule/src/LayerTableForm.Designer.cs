namespace BaseDataModule
{
    partial class LayerTableForm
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel_dv = new BaseDataModule.LhParentPanel();
            this.dv_task = new System.Windows.Forms.DataGridView();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lb_number = new System.Windows.Forms.Label();
            this.tb_mc = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tb_pmid = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.btn_cx = new BaseDataModule.LhParenButton();
            this.panel_bottom = new System.Windows.Forms.Panel();
            this.btn_dw = new BaseDataModule.LhParenButton();
            this.btn_dc = new BaseDataModule.LhParenButton();
            this.lb_title = new System.Windows.Forms.Label();
            this.btn_xyy = new BaseDataModule.LhParenButton();
            this.btn_syy = new BaseDataModule.LhParenButton();
            this.lb_ys = new System.Windows.Forms.Label();
            this.panel_parent.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel_dv.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dv_task)).BeginInit();
            this.panel2.SuspendLayout();
            this.panel_bottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_parent
            // 
            this.panel_parent.Controls.Add(this.panel1);
            this.panel_parent.Size = new System.Drawing.Size(900, 500);
            this.panel_parent.Controls.SetChildIndex(this.panel_title, 0);
            this.panel_parent.Controls.SetChildIndex(this.panel1, 0);
            // 
            // panel_title
            // 
            this.panel_title.Size = new System.Drawing.Size(898, 25);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.panel_dv);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.panel_bottom);
            this.panel1.Controls.Add(this.lb_title);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(1, 26);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(2);
            this.panel1.Size = new System.Drawing.Size(898, 473);
            this.panel1.TabIndex = 29;
            // 
            // panel_dv
            // 
            this.panel_dv.Controls.Add(this.dv_task);
            this.panel_dv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_dv.Location = new System.Drawing.Point(2, 72);
            this.panel_dv.Name = "panel_dv";
            this.panel_dv.Padding = new System.Windows.Forms.Padding(2);
            this.panel_dv.Size = new System.Drawing.Size(894, 364);
            this.panel_dv.TabIndex = 37;
            // 
            // dv_task
            // 
            this.dv_task.AllowUserToAddRows = false;
            this.dv_task.AllowUserToDeleteRows = false;
            this.dv_task.AllowUserToResizeColumns = false;
            this.dv_task.AllowUserToResizeRows = false;
            this.dv_task.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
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
            this.dv_task.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dv_task.Size = new System.Drawing.Size(890, 360);
            this.dv_task.TabIndex = 10;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.White;
            this.panel2.Controls.Add(this.lb_number);
            this.panel2.Controls.Add(this.tb_mc);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.tb_pmid);
            this.panel2.Controls.Add(this.label5);
            this.panel2.Controls.Add(this.btn_cx);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(2, 37);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding(2);
            this.panel2.Size = new System.Drawing.Size(894, 35);
            this.panel2.TabIndex = 36;
            // 
            // lb_number
            // 
            this.lb_number.Dock = System.Windows.Forms.DockStyle.Right;
            this.lb_number.Font = new System.Drawing.Font("宋体", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lb_number.Location = new System.Drawing.Point(729, 2);
            this.lb_number.Name = "lb_number";
            this.lb_number.Size = new System.Drawing.Size(163, 31);
            this.lb_number.TabIndex = 35;
            this.lb_number.Text = "共查询到10000条数据";
            this.lb_number.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tb_mc
            // 
            this.tb_mc.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tb_mc.Location = new System.Drawing.Point(263, 8);
            this.tb_mc.Name = "tb_mc";
            this.tb_mc.Size = new System.Drawing.Size(149, 22);
            this.tb_mc.TabIndex = 34;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(221, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(46, 13);
            this.label1.TabIndex = 33;
            this.label1.Text = "名称：";
            // 
            // tb_pmid
            // 
            this.tb_pmid.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tb_pmid.Location = new System.Drawing.Point(48, 8);
            this.tb_pmid.Name = "tb_pmid";
            this.tb_pmid.Size = new System.Drawing.Size(149, 22);
            this.tb_pmid.TabIndex = 32;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label5.Location = new System.Drawing.Point(4, 13);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(48, 13);
            this.label5.TabIndex = 31;
            this.label5.Text = "pmid：";
            // 
            // btn_cx
            // 
            this.btn_cx.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_cx.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_cx.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(207)))), ((int)(((byte)(93)))));
            this.btn_cx.FlatAppearance.BorderSize = 0;
            this.btn_cx.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_cx.ForeColor = System.Drawing.Color.White;
            this.btn_cx.Location = new System.Drawing.Point(438, 6);
            this.btn_cx.Name = "btn_cx";
            this.btn_cx.Size = new System.Drawing.Size(75, 26);
            this.btn_cx.TabIndex = 30;
            this.btn_cx.Text = "查  询";
            this.btn_cx.UseVisualStyleBackColor = true;
            this.btn_cx.Click += new System.EventHandler(this.btn_cx_Click);
            // 
            // panel_bottom
            // 
            this.panel_bottom.BackColor = System.Drawing.Color.White;
            this.panel_bottom.Controls.Add(this.lb_ys);
            this.panel_bottom.Controls.Add(this.btn_syy);
            this.panel_bottom.Controls.Add(this.btn_xyy);
            this.panel_bottom.Controls.Add(this.btn_dw);
            this.panel_bottom.Controls.Add(this.btn_dc);
            this.panel_bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel_bottom.Location = new System.Drawing.Point(2, 436);
            this.panel_bottom.Name = "panel_bottom";
            this.panel_bottom.Size = new System.Drawing.Size(894, 35);
            this.panel_bottom.TabIndex = 33;
            // 
            // btn_dw
            // 
            this.btn_dw.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_dw.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_dw.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(207)))), ((int)(((byte)(93)))));
            this.btn_dw.FlatAppearance.BorderSize = 0;
            this.btn_dw.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_dw.ForeColor = System.Drawing.Color.White;
            this.btn_dw.Location = new System.Drawing.Point(731, 4);
            this.btn_dw.Name = "btn_dw";
            this.btn_dw.Size = new System.Drawing.Size(75, 26);
            this.btn_dw.TabIndex = 30;
            this.btn_dw.Text = "定  位";
            this.btn_dw.UseVisualStyleBackColor = true;
            this.btn_dw.Click += new System.EventHandler(this.btn_dw_Click);
            // 
            // btn_dc
            // 
            this.btn_dc.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_dc.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_dc.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(207)))), ((int)(((byte)(93)))));
            this.btn_dc.FlatAppearance.BorderSize = 0;
            this.btn_dc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_dc.ForeColor = System.Drawing.Color.White;
            this.btn_dc.Location = new System.Drawing.Point(817, 4);
            this.btn_dc.Name = "btn_dc";
            this.btn_dc.Size = new System.Drawing.Size(75, 26);
            this.btn_dc.TabIndex = 31;
            this.btn_dc.Text = "导  出";
            this.btn_dc.UseVisualStyleBackColor = true;
            this.btn_dc.Click += new System.EventHandler(this.btn_dc_Click);
            // 
            // lb_title
            // 
            this.lb_title.BackColor = System.Drawing.Color.White;
            this.lb_title.Dock = System.Windows.Forms.DockStyle.Top;
            this.lb_title.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lb_title.Location = new System.Drawing.Point(2, 2);
            this.lb_title.Name = "lb_title";
            this.lb_title.Size = new System.Drawing.Size(894, 35);
            this.lb_title.TabIndex = 28;
            this.lb_title.Text = "数据统计";
            this.lb_title.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btn_xyy
            // 
            this.btn_xyy.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_xyy.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_xyy.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(207)))), ((int)(((byte)(93)))));
            this.btn_xyy.FlatAppearance.BorderSize = 0;
            this.btn_xyy.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_xyy.ForeColor = System.Drawing.Color.White;
            this.btn_xyy.Location = new System.Drawing.Point(179, 4);
            this.btn_xyy.Name = "btn_xyy";
            this.btn_xyy.Size = new System.Drawing.Size(75, 26);
            this.btn_xyy.TabIndex = 32;
            this.btn_xyy.Text = "下一页";
            this.btn_xyy.UseVisualStyleBackColor = true;
            this.btn_xyy.Click += new System.EventHandler(this.btn_xyy_Click);
            // 
            // btn_syy
            // 
            this.btn_syy.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_syy.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_syy.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(207)))), ((int)(((byte)(93)))));
            this.btn_syy.FlatAppearance.BorderSize = 0;
            this.btn_syy.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_syy.ForeColor = System.Drawing.Color.White;
            this.btn_syy.Location = new System.Drawing.Point(87, 4);
            this.btn_syy.Name = "btn_syy";
            this.btn_syy.Size = new System.Drawing.Size(75, 26);
            this.btn_syy.TabIndex = 33;
            this.btn_syy.Text = "上一页";
            this.btn_syy.UseVisualStyleBackColor = true;
            this.btn_syy.Click += new System.EventHandler(this.btn_syy_Click);
            // 
            // lb_ys
            // 
            this.lb_ys.AutoSize = true;
            this.lb_ys.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lb_ys.Location = new System.Drawing.Point(267, 11);
            this.lb_ys.Name = "lb_ys";
            this.lb_ys.Size = new System.Drawing.Size(93, 13);
            this.lb_ys.TabIndex = 34;
            this.lb_ys.Text = "第1页，共10页";
            // 
            // LayerTableForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 500);
            this.Name = "LayerTableForm";
            this.Text = "LayerTableForm";
            this.Load += new System.EventHandler(this.LayerTableForm_Load);
            this.panel_parent.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel_dv.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dv_task)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel_bottom.ResumeLayout(false);
            this.panel_bottom.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panel1;
        private BaseDataModule.LhParentPanel panel_dv;
        private System.Windows.Forms.DataGridView dv_task;
        private System.Windows.Forms.Panel panel2;
        private BaseDataModule.LhParenButton btn_cx;
        private System.Windows.Forms.TextBox tb_mc;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tb_pmid;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lb_number;
        private BaseDataModule.LhParenButton btn_dw;
        private BaseDataModule.LhParenButton btn_dc;
        private System.Windows.Forms.Label lb_title;
        private System.Windows.Forms.Panel panel_bottom;
        private System.Windows.Forms.Label lb_ys;
        private BaseDataModule.LhParenButton btn_syy;
        private BaseDataModule.LhParenButton btn_xyy;
    }
}
