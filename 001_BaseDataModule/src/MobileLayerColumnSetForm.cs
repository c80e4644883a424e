/*
 * Lets the user choose a subset of a database table's columns. On load the table's columns are
 * fetched through PostgisSqlUtil and copied into a grid beside an unbound checkbox column. Rows
 * are then ticked from the list passed to the constructor, or all of them are ticked when that
 * list is null or empty. Confirming gathers the ticked rows into the public columnNames and
 * columnCNNNames lists and ends the dialog with OK, so a caller should read those lists only after
 * that result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace BaseDataModule
{
    public class MobileLayerColumnSetForm : LhParentForm
    {
        /// <summary>
        /// Table whose columns are listed; only the two-argument constructor sets it, so the
        /// parameterless one leaves it null for the query.
        /// </summary>
        private string TableName;
        /// <summary>
        /// Column names to pre-tick; null or empty means every row is ticked.
        /// </summary>
        private List<string> selectColumns = null; 
        /// <summary>
        /// Filled by getSelectColumns with the ticked column names, in grid row order.
        /// </summary>
        public List<string> columnNames = null;
        /// <summary>
        /// Parallel to columnNames: entry i holds the columncnname and orderid cell values for
        /// columnNames[i]. The columncnname grid column is not read-only, so any edits made in the
        /// grid are what get returned.
        /// </summary>
        public List<string[]> columnCNNNames = null;
        private System.Windows.Forms.Panel panel1;
        private LhParenButton btn_gb;
        private LhParenButton btn_qd;
        private System.Windows.Forms.Panel panel_bottom;
        private LhParentPanel lhParentPanel1;
        private System.Windows.Forms.DataGridView dv_task;
        private System.Windows.Forms.CheckBox cb_all;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Column5;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnname;
        private System.Windows.Forms.DataGridViewTextBoxColumn columncnname;
        private System.Windows.Forms.DataGridViewTextBoxColumn orderid;
        private System.ComponentModel.IContainer components = null;
        public MobileLayerColumnSetForm()
        {
            InitializeComponent();
        }
        public MobileLayerColumnSetForm(string tableName, List<string> columns)
        {
            InitializeComponent();
            this.TableName = tableName;
            this.selectColumns = columns;
        }


        private static string rootPath = AppDomain.CurrentDomain.BaseDirectory;//获得当前程序运行路径

        /// <summary>
        /// Any exception from the query or the pre-ticking is swallowed, which can leave the grid
        /// partly filled or empty with no message.
        /// </summary>
        private void LayerTableForm_Load(object sender, EventArgs e)
        {
            try
            {
                this.setTitle("手机端采集字段设置");
                // Must run before setSelectColumns, which finds rows by their columnname cell.
                loadData();
                setSelectColumns();
            }
            catch (Exception)
            {

            }
        }
        private void loadData()
        {
            // Only the three named columns are copied into this fresh table, so any other columns
            // of the query result stay out of the grid.
            DataTable dtShow = new DataTable();
            dtShow.Columns.Add("columnname", typeof(string));
            dtShow.Columns.Add("columncnname", typeof(string));
            dtShow.Columns.Add("orderid", typeof(string));
            DataTable dt = PostgisSqlUtil.findAllColumnByTableName(TableName);
            if (dt != null && dt.Rows.Count > 0)
            {
                for(int i=0;i<dt.Rows.Count; i++)
                {
                    DataRow row = dt.Rows[i];
                    DataRow newRow = dtShow.NewRow();
                    newRow["columnname"] = row["columnname"];
                    newRow["columncnname"] = row["columncnname"];
                    newRow["orderid"] = row["orderid"];
                    dtShow.Rows.Add(newRow);
                }
            }
            // The text columns bind by DataPropertyName; Column5 has none, so it stays an unbound
            // checkbox at cell index 0.
            dv_task.DataSource = dtShow;
        }
        private void setSelectColumns()
        {
            if (selectColumns == null || selectColumns.Count==0)
            {
                // Setting Checked raises cb_all_CheckedChanged, which ticks every row; the event
                // only fires if the box was not already checked.
                cb_all.Checked = true;
            }
            else
            {
                foreach(string columnname in selectColumns)
                {
                    for(int i = 0; i < dv_task.Rows.Count; i++)
                    {
                        // Only the first row with a matching name is ticked; names with no
                        // matching row are ignored.
                        if (columnname.Equals(dv_task.Rows[i].Cells["columnname"].Value.ToString()))
                        {
                            dv_task.Rows[i].Cells[0].Value = true;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Overwrites every row's tick, so unchecking also clears rows that were ticked one by one.
        /// </summary>
        private void cb_all_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_all.Checked)
            {
                for(int i = 0; i < dv_task.Rows.Count; i++)
                {
                    dv_task.Rows[i].Cells[0].Value = true;
                }
            }
            else
            {
                for (int i = 0; i < dv_task.Rows.Count; i++)
                {
                    dv_task.Rows[i].Cells[0].Value = false;
                }
            }
        }


        private void btn_qd_Click(object sender, EventArgs e)
        {
            getSelectColumns();
            // For example, if nothing is ticked the list is empty, the prompt is shown and the
            // dialog stays open.
            if (columnNames.Count == 0)
            {
                MessageBox.Show("请先选择要上传的项", "系统提示", MessageBoxButtons.OK);
            }
            else
            {
                // Setting DialogResult on a modally shown form closes it.
                this.DialogResult = DialogResult.OK;
            }
        }
        private void getSelectColumns()
        {
            // The lists are rebuilt on each call, so pressing confirm again after a prompt starts
            // fresh.
            columnNames = new List<string>();
            columnCNNNames = new List<string[]>();
            for (int i = 0; i < dv_task.Rows.Count; i++)
            {
                // A null cell is an unbound checkbox that was never touched, and it is treated as
                // unticked.
                if (dv_task.Rows[i].Cells[0].Value != null && ((bool)dv_task.Rows[i].Cells[0].Value))
                {
                    columnNames.Add(dv_task.Rows[i].Cells["columnname"].Value.ToString());
                    columnCNNNames.Add(new string[] { dv_task.Rows[i].Cells["columncnname"].Value.ToString(), dv_task.Rows[i].Cells["orderid"].Value.ToString() });
                }
            }
        }

        private void btn_gb_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The checkbox column is added first, which is why the other methods address it as
        /// Cells[0]; orderid is hidden but still bound and returned.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lhParentPanel1 = new LhParentPanel();
            this.cb_all = new System.Windows.Forms.CheckBox();
            this.dv_task = new System.Windows.Forms.DataGridView();
            this.Column5 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.columnname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columncnname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.orderid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel_bottom = new System.Windows.Forms.Panel();
            this.btn_qd = new LhParenButton();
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
            this.cb_all.Location = new System.Drawing.Point(20, 11);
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
            this.columnname,
            this.columncnname,
            this.orderid});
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
            // columnname
            // 
            this.columnname.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.columnname.DataPropertyName = "columnname";
            this.columnname.HeaderText = "列名称";
            this.columnname.Name = "columnname";
            this.columnname.ReadOnly = true;
            this.columnname.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // columncnname
            // 
            this.columncnname.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.columncnname.DataPropertyName = "columncnname";
            this.columncnname.HeaderText = "列中文名称";
            this.columncnname.Name = "columncnname";
            this.columncnname.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // orderid
            // 
            this.orderid.DataPropertyName = "orderid";
            this.orderid.HeaderText = "序号";
            this.orderid.Name = "orderid";
            this.orderid.ReadOnly = true;
            this.orderid.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.orderid.Visible = false;
            // 
            // panel_bottom
            // 
            this.panel_bottom.BackColor = System.Drawing.Color.White;
            this.panel_bottom.Controls.Add(this.btn_qd);
            this.panel_bottom.Controls.Add(this.btn_gb);
            this.panel_bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel_bottom.Location = new System.Drawing.Point(2, 386);
            this.panel_bottom.Name = "panel_bottom";
            this.panel_bottom.Size = new System.Drawing.Size(594, 35);
            this.panel_bottom.TabIndex = 33;
            // 
            // btn_qd
            // 
            this.btn_qd.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_qd.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_qd.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(17, 207, 93);
            this.btn_qd.FlatAppearance.BorderSize = 0;
            this.btn_qd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_qd.ForeColor = System.Drawing.Color.White;
            this.btn_qd.Location = new System.Drawing.Point(164, 5);
            this.btn_qd.Name = "btn_qd";
            this.btn_qd.Size = new System.Drawing.Size(75, 26);
            this.btn_qd.TabIndex = 30;
            this.btn_qd.Text = "确  定";
            this.btn_qd.UseVisualStyleBackColor = true;
            this.btn_qd.Click += new System.EventHandler(this.btn_qd_Click);
            // 
            // btn_gb
            // 
            this.btn_gb.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_gb.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_gb.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(17, 207, 93);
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
            // MobileLayerColumnSetForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(600, 450);
            this.Name = "MobileLayerColumnSetForm";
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
    }
}
