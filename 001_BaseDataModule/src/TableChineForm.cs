/*
 * Lets a user edit the list of layer tables held in tableinfos. Loading fills an in-memory
 * DataTable bound to the grid, and the buttons reorder, rename or remove rows only in that
 * DataTable. Saving runs in a fixed order: every tableinfos row is set to flag=1, each row still
 * in the grid is updated back to flag=0, and every tablename still at flag=1 is then passed to
 * PgsqlHelper.dropTable. A row removed from the grid therefore has its table handed to dropTable
 * on save, while closing without saving leaves the database as it was.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace BaseDataModule
{
    /// <summary>
    /// 图层设置
    /// </summary>
    public class TableChineForm : LhParentForm
    {

        private System.Windows.Forms.Panel panel1;
        private LhParenButton btn_gb;

        public TableChineForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 窗体加载
        /// </summary>
        private void LayerTableForm_Load(object sender, EventArgs e)
        {
            // Any load failure is shown and disables the save button, so a partly loaded grid
            // cannot be written back through btn_bc_Click.
            try
            {
                this.setTitle("图层设置");
                loadData();
                // Must follow loadData: it gives a list source only to the combo cells of rows
                // that already exist in the grid.
                addXlDatas();
            }
            catch (Exception ex){
                MessageBox.Show(ex.Message);
                this.btn_bc.Enabled = false;
            }
        }

        /// <summary>
        /// 加载表信息
        /// </summary>
        private void loadData()
        {
            // Each field is copied as a string into a fresh table, so editflag values match the
            // string ids of the list built in addXlDatas; when nothing is returned the grid keeps
            // no data source.
            DataTable dt = PostgisSqlUtil.findAllTables("orderid");
            if (dt != null && dt.Rows.Count > 0)
            {
                DataTable newTable = new DataTable();
                newTable.Columns.Add("orderid",typeof(string));
                newTable.Columns.Add("tablename", typeof(string));
                newTable.Columns.Add("tablecnname", typeof(string));
                newTable.Columns.Add("editflag", typeof(string));
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DataRow row = dt.Rows[i];
                    DataRow newRow = newTable.NewRow();
                    newRow["orderid"] = row["orderid"].ToString();
                    newRow["tablename"] = row["tablename"].ToString();
                    newRow["tablecnname"] = row["tablecnname"].ToString();
                    newRow["editflag"] = row["editflag"].ToString();
                    newTable.Rows.Add(newRow);
                }
                this.dv_task.DataSource = newTable;
            }
        }

        private void addXlDatas()
        {
            // The ids are passed as ints but stored in a string column, giving "0", "1" and "2" to
            // match the editflag strings; one table instance is shared by every cell.
            DataTable editflagTable = new DataTable();
            editflagTable.Columns.Add("id", typeof(string));
            editflagTable.Columns.Add("name", typeof(string));
            editflagTable.Rows.Add(0,"不可编辑");
            editflagTable.Rows.Add(1, "属性编辑");
            editflagTable.Rows.Add(2, "全部编辑");

            ((DataGridViewComboBoxColumn)this.dv_task.Columns["Column4"]).DisplayMember = "name";
            ((DataGridViewComboBoxColumn)this.dv_task.Columns["Column4"]).ValueMember = "id";

            for (int i = 0; i < this.dv_task.Rows.Count; i++)
            {
                ((DataGridViewComboBoxCell)this.dv_task.Rows[i].Cells["Column4"]).DataSource = editflagTable;
            }
        }

        /// <summary>
        /// 移至最前
        /// </summary>
        private void btn_yzzq_Click(object sender, EventArgs e)
        {
            if (!currentRowIsNullOrFirst())
            {
                // Each dataMoveOne call moves the current cell up one row, so repeating it Index
                // times reaches the top; for example, index 3 takes three swaps, 3→2→1→0.
                int count=this.dv_task.CurrentRow.Index;
                for (int i = 0; i < count; i++)
                {
                    dataMoveOne(this.dv_task.CurrentRow.Index, this.dv_task.CurrentRow.Index-1);
                }
            }
        }

        /// <summary>
        /// 判断选择的表是否为第一行表
        /// </summary>
        private bool currentRowIsNullOrFirst()
        {
            // Returns true both when nothing is selected, after warning the user, and silently on
            // the first row, so callers need only one check.
            if (this.dv_task.CurrentRow == null)
            {
                MessageBox.Show("请选择一条数据！");
                return true;
            }
            if (this.dv_task.CurrentRow.Index == 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 前移
        /// </summary>
        private void btn_qy_Click(object sender, EventArgs e)
        {
            if (!currentRowIsNullOrFirst())
            {
                dataMoveOne(this.dv_task.CurrentRow.Index, this.dv_task.CurrentRow.Index - 1);
            }
        }

        /// <summary>
        /// Swaps tablename, tablecnname and editflag between two rows but leaves orderid in place,
        /// so orderid stays tied to grid position and saving gives a moved table the order number
        /// of its new row. Both indexes must be in range, which callers ensure through the
        /// first/last checks.
        /// </summary>
        private void dataMoveOne(int firstIndex,int secondIndex)
        {
            DataTable dt = (DataTable)this.dv_task.DataSource;
            object tablename = dt.Rows[firstIndex]["tablename"];
            object tablecnname = dt.Rows[firstIndex]["tablecnname"];
            object editflag = dt.Rows[firstIndex]["editflag"];
            dt.Rows[firstIndex]["tablename"] = dt.Rows[secondIndex]["tablename"];
            dt.Rows[firstIndex]["tablecnname"] = dt.Rows[secondIndex]["tablecnname"];
            dt.Rows[firstIndex]["editflag"] = dt.Rows[secondIndex]["editflag"];

            dt.Rows[secondIndex]["tablename"] = tablename;
            dt.Rows[secondIndex]["tablecnname"] = tablecnname;
            dt.Rows[secondIndex]["editflag"] = editflag;
            // Moving the current cell to the destination keeps the moved table selected; the
            // move-to-top and move-to-bottom loops rely on this when they reread CurrentRow.Index.
            dv_task.CurrentCell = dv_task[dv_task.CurrentCell.ColumnIndex, secondIndex];
        }

        /// <summary>
        /// 后移
        /// </summary>
        private void btn_hy_Click(object sender, EventArgs e)
        {
            if (!currentRowIsNullOrLast())
            {
                dataMoveOne(this.dv_task.CurrentRow.Index, this.dv_task.CurrentRow.Index + 1);
            }
        }

        /// <summary>
        /// 判断选择的表是否为最后一行表
        /// </summary>
        private bool currentRowIsNullOrLast()
        {
            if (this.dv_task.CurrentRow == null)
            {
                MessageBox.Show("请选择一条数据！");
                return true;
            }
            // Same contract as currentRowIsNullOrFirst, but for the last row.
            if (this.dv_task.CurrentRow.Index == this.dv_task.Rows.Count - 1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 移至最后
        /// </summary>
        private void btn_yzzh_Click(object sender, EventArgs e)
        {
            if (!currentRowIsNullOrLast())
            {
                int count = this.dv_task.CurrentRow.Index;
                // The swap count equals the number of rows below the current one; with 5 rows and
                // index 1, 5-1-1 = 3 swaps end at index 4.
                for (int i = 0; i < this.dv_task.Rows.Count - count-1; i++)
                {
                    dataMoveOne(this.dv_task.CurrentRow.Index, this.dv_task.CurrentRow.Index+1);
                }
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        private void btn_sc_Click(object sender, EventArgs e)
        {
            if (this.dv_task.CurrentRow == null)
            {
                MessageBox.Show("请选择一条数据！");
                return;
            }
            int curIndex = this.dv_task.CurrentRow.Index;
            DataTable dt = (DataTable)this.dv_task.DataSource;
            // Removing the DataTable row also removes the bound grid row; tableinfos changes only
            // on save.
            dt.Rows.RemoveAt(curIndex);
            if (this.dv_task.Rows.Count > 0)
            {
                // Chooses the row to highlight: the new first row; the new last row when the
                // removed row was last (for example, 4 rows with index 3 removed leaves count 3,
                // so row 2); otherwise the row that moved up into the same index.
                if (curIndex == 0)
                {
                    this.dv_task.Rows[0].Selected = true;
                }
                else
                    if (curIndex == this.dv_task.Rows.Count)
                {
                    this.dv_task.Rows[curIndex-1].Selected = true;
                }
                else
                {
                    this.dv_task.Rows[curIndex].Selected = true;
                }
            }
        }

        /// <summary>
        /// 全部删除
        /// </summary>
        private void btn_qbsc_Click(object sender, EventArgs e)
        {
            DataTable dt = (DataTable)this.dv_task.DataSource;
            if (dt != null && dt.Rows.Count > 0)
            {
                // Only the in-memory rows are cleared; saving afterwards leaves every tableinfos
                // row at flag=1, so every listed name reaches dropTable.
                dt.Rows.Clear();
            }
        }

        /// <summary>
        /// 保存
        /// </summary>
        private void btn_bc_Click(object sender, EventArgs e)
        {
            DataTable dt = (DataTable)this.dv_task.DataSource;
            // Must run before the updates: it marks every row, and updateSingleTableInfo clears
            // the mark only for rows still in the grid.
            deleteAllTableName();
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow row in dt.Rows)
                {
                    updateSingleTableInfo(row);
                }
            }
            // Must run after the updates, or tables kept in the grid would still be flagged and
            // passed to dropTable.
            deleteAllDeleteTable();
            MessageBox.Show("保存成功！");
            this.Close();
        }

        private void updateSingleTableInfo(DataRow row)
        {
            // Values are inserted with string.Format after single quotes are doubled; rows are
            // matched by tablename, which the grid keeps read-only.
            string sql = "update tableinfos set tablecnname='{0}',editflag='{1}',orderid='{2}',flag=0 where tablename='{3}'";
            sql=string.Format(sql, new object[] { row["tablecnname"].ToString().Replace("'", "''"), row["editflag"].ToString().Replace("'", "''"),row["orderid"].ToString().Replace("'", "''"), row["tablename"].ToString().Replace("'", "''") });
            PgsqlHelper.ExecuteNoneResult(sql);
        }

        //将所有表的flag字段设为1
        private void deleteAllTableName()
        {
            string sql = "update tableinfos set flag=1";
            PgsqlHelper.ExecuteNoneResult(sql);
        }

        //删除flag=1的数据所对应的表
        private void deleteAllDeleteTable()
        {
            // Reads only the names still at flag=1 after the updates and hands each one to
            // PgsqlHelper.dropTable in turn.
            string sql = "select tablename from tableinfos where flag=1";
            DataTable dt = PgsqlHelper.GetDataTable(sql);
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow row in dt.Rows)
                {
                    PgsqlHelper.dropTable(row["tablename"].ToString());
                }
            }
        }

        /// <summary>
        /// 关闭
        /// </summary>
        private void btn_gb_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #region 构造

        /// <summary>
        /// Disposes components only when disposing and it is set, then lets the base form dispose
        /// in every case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private LhParenButton btn_bc;
        private System.Windows.Forms.Panel panel_bottom;
        private System.Windows.Forms.Panel panel2;
        private LhParenButton btn_yzzq;
        private LhParenButton btn_qy;
        private LhParenButton btn_hy;
        private LhParenButton btn_yzzh;
        private LhParenButton btn_sc;
        private LhParenButton btn_qbsc;
        private LhParentPanel lhParentPanel1;
        /// <summary>
        /// Columns bind by DataPropertyName to orderid, tablename, tablecnname and editflag; order
        /// number and table name are read-only, so users edit only the Chinese name and the edit
        /// flag.
        /// </summary>
        private System.Windows.Forms.DataGridView dv_task;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewComboBoxColumn Column4;
        private IContainer components = null;

        /// <summary>
        /// 初始化窗体控件
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lhParentPanel1 = new LhParentPanel();
            this.dv_task = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btn_yzzq = new LhParenButton();
            this.btn_qy = new LhParenButton();
            this.btn_hy = new LhParenButton();
            this.btn_yzzh = new LhParenButton();
            this.btn_sc = new LhParenButton();
            this.btn_qbsc = new LhParenButton();
            this.panel_bottom = new System.Windows.Forms.Panel();
            this.btn_bc = new LhParenButton();
            this.btn_gb = new LhParenButton();
            this.panel_parent.SuspendLayout();
            this.panel1.SuspendLayout();
            this.lhParentPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dv_task)).BeginInit();
            this.panel2.SuspendLayout();
            this.panel_bottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_parent
            // 
            this.panel_parent.Controls.Add(this.panel1);
            this.panel_parent.Size = new System.Drawing.Size(750, 500);
            this.panel_parent.Controls.SetChildIndex(this.panel_title, 0);
            this.panel_parent.Controls.SetChildIndex(this.panel1, 0);
            // 
            // panel_title
            // 
            this.panel_title.Size = new System.Drawing.Size(748, 25);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.lhParentPanel1);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.panel_bottom);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(1, 26);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(2);
            this.panel1.Size = new System.Drawing.Size(748, 473);
            this.panel1.TabIndex = 29;
            // 
            // lhParentPanel1
            // 
            this.lhParentPanel1.Controls.Add(this.dv_task);
            this.lhParentPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lhParentPanel1.Location = new System.Drawing.Point(2, 2);
            this.lhParentPanel1.Name = "lhParentPanel1";
            this.lhParentPanel1.Padding = new System.Windows.Forms.Padding(2);
            this.lhParentPanel1.Size = new System.Drawing.Size(744, 399);
            this.lhParentPanel1.TabIndex = 37;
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
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column4});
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
            this.dv_task.Size = new System.Drawing.Size(740, 395);
            this.dv_task.TabIndex = 11;
            // 
            // Column1
            // 
            this.Column1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column1.DataPropertyName = "orderid";
            this.Column1.FillWeight = 30F;
            this.Column1.HeaderText = "序号";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column2
            // 
            this.Column2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column2.DataPropertyName = "tablename";
            this.Column2.HeaderText = "图层名称";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column3
            // 
            this.Column3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column3.DataPropertyName = "tablecnname";
            this.Column3.HeaderText = "图层中文名称";
            this.Column3.Name = "Column3";
            this.Column3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column4
            // 
            this.Column4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column4.DataPropertyName = "editflag";
            this.Column4.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
            this.Column4.DisplayStyleForCurrentCellOnly = true;
            this.Column4.FillWeight = 50F;
            this.Column4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Column4.HeaderText = "编辑权限";
            this.Column4.Name = "Column4";
            this.Column4.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.White;
            this.panel2.Controls.Add(this.btn_yzzq);
            this.panel2.Controls.Add(this.btn_qy);
            this.panel2.Controls.Add(this.btn_hy);
            this.panel2.Controls.Add(this.btn_yzzh);
            this.panel2.Controls.Add(this.btn_sc);
            this.panel2.Controls.Add(this.btn_qbsc);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(2, 401);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(744, 35);
            this.panel2.TabIndex = 36;
            // 
            // btn_yzzq
            // 
            this.btn_yzzq.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_yzzq.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_yzzq.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(207)))), ((int)(((byte)(93)))));
            this.btn_yzzq.FlatAppearance.BorderSize = 0;
            this.btn_yzzq.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_yzzq.ForeColor = System.Drawing.Color.White;
            this.btn_yzzq.Location = new System.Drawing.Point(32, 4);
            this.btn_yzzq.Name = "btn_yzzq";
            this.btn_yzzq.Size = new System.Drawing.Size(75, 26);
            this.btn_yzzq.TabIndex = 34;
            this.btn_yzzq.Text = "移至最前";
            this.btn_yzzq.UseVisualStyleBackColor = true;
            this.btn_yzzq.Click += new System.EventHandler(this.btn_yzzq_Click);
            // 
            // btn_qy
            // 
            this.btn_qy.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_qy.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_qy.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(207)))), ((int)(((byte)(93)))));
            this.btn_qy.FlatAppearance.BorderSize = 0;
            this.btn_qy.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_qy.ForeColor = System.Drawing.Color.White;
            this.btn_qy.Location = new System.Drawing.Point(158, 4);
            this.btn_qy.Name = "btn_qy";
            this.btn_qy.Size = new System.Drawing.Size(75, 26);
            this.btn_qy.TabIndex = 35;
            this.btn_qy.Text = "前  移";
            this.btn_qy.UseVisualStyleBackColor = true;
            this.btn_qy.Click += new System.EventHandler(this.btn_qy_Click);
            // 
            // btn_hy
            // 
            this.btn_hy.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_hy.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_hy.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(207)))), ((int)(((byte)(93)))));
            this.btn_hy.FlatAppearance.BorderSize = 0;
            this.btn_hy.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_hy.ForeColor = System.Drawing.Color.White;
            this.btn_hy.Location = new System.Drawing.Point(281, 4);
            this.btn_hy.Name = "btn_hy";
            this.btn_hy.Size = new System.Drawing.Size(75, 26);
            this.btn_hy.TabIndex = 32;
            this.btn_hy.Text = "后  移";
            this.btn_hy.UseVisualStyleBackColor = true;
            this.btn_hy.Click += new System.EventHandler(this.btn_hy_Click);
            // 
            // btn_yzzh
            // 
            this.btn_yzzh.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_yzzh.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_yzzh.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(207)))), ((int)(((byte)(93)))));
            this.btn_yzzh.FlatAppearance.BorderSize = 0;
            this.btn_yzzh.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_yzzh.ForeColor = System.Drawing.Color.White;
            this.btn_yzzh.Location = new System.Drawing.Point(410, 4);
            this.btn_yzzh.Name = "btn_yzzh";
            this.btn_yzzh.Size = new System.Drawing.Size(75, 26);
            this.btn_yzzh.TabIndex = 33;
            this.btn_yzzh.Text = "移至最后";
            this.btn_yzzh.UseVisualStyleBackColor = true;
            this.btn_yzzh.Click += new System.EventHandler(this.btn_yzzh_Click);
            // 
            // btn_sc
            // 
            this.btn_sc.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_sc.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_sc.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(207)))), ((int)(((byte)(93)))));
            this.btn_sc.FlatAppearance.BorderSize = 0;
            this.btn_sc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_sc.ForeColor = System.Drawing.Color.White;
            this.btn_sc.Location = new System.Drawing.Point(526, 4);
            this.btn_sc.Name = "btn_sc";
            this.btn_sc.Size = new System.Drawing.Size(75, 26);
            this.btn_sc.TabIndex = 30;
            this.btn_sc.Text = "删  除";
            this.btn_sc.UseVisualStyleBackColor = true;
            this.btn_sc.Click += new System.EventHandler(this.btn_sc_Click);
            // 
            // btn_qbsc
            // 
            this.btn_qbsc.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_qbsc.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_qbsc.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(207)))), ((int)(((byte)(93)))));
            this.btn_qbsc.FlatAppearance.BorderSize = 0;
            this.btn_qbsc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_qbsc.ForeColor = System.Drawing.Color.White;
            this.btn_qbsc.Location = new System.Drawing.Point(647, 4);
            this.btn_qbsc.Name = "btn_qbsc";
            this.btn_qbsc.Size = new System.Drawing.Size(75, 26);
            this.btn_qbsc.TabIndex = 31;
            this.btn_qbsc.Text = "全部删除";
            this.btn_qbsc.UseVisualStyleBackColor = true;
            this.btn_qbsc.Click += new System.EventHandler(this.btn_qbsc_Click);
            // 
            // panel_bottom
            // 
            this.panel_bottom.BackColor = System.Drawing.Color.White;
            this.panel_bottom.Controls.Add(this.btn_bc);
            this.panel_bottom.Controls.Add(this.btn_gb);
            this.panel_bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel_bottom.Location = new System.Drawing.Point(2, 436);
            this.panel_bottom.Name = "panel_bottom";
            this.panel_bottom.Size = new System.Drawing.Size(744, 35);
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
            this.btn_bc.Location = new System.Drawing.Point(159, 6);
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
            this.btn_gb.Location = new System.Drawing.Point(525, 6);
            this.btn_gb.Name = "btn_gb";
            this.btn_gb.Size = new System.Drawing.Size(75, 26);
            this.btn_gb.TabIndex = 31;
            this.btn_gb.Text = "关  闭";
            this.btn_gb.UseVisualStyleBackColor = true;
            this.btn_gb.Click += new System.EventHandler(this.btn_gb_Click);
            // 
            // TableChineForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(750, 500);
            this.Name = "TableChineForm";
            this.Text = "LayerTableForm";
            this.Load += new System.EventHandler(this.LayerTableForm_Load);
            this.panel_parent.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.lhParentPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dv_task)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel_bottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #endregion
    }
}
