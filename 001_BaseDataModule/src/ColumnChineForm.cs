/*
 * Lets the user edit the Chinese names, order and visibility of one table's columns, then writes
 * them back to the columninfos table. On load, findTableCnName fills columnNames from
 * PostgisSqlUtil, and addDatas copies that list into a DataTable bound to dv_task, leaving out
 * names in PublicConstants.notShowColumns. The move buttons swap cell values between rows in that
 * DataTable, and the delete buttons remove rows from the grid only. Save first sets flag=1 on the
 * table's columns that are not in notShowColumns, then sets flag=0 on each row still in the grid,
 * so rows deleted in the grid stay flagged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ObdaTor;

namespace BaseDataModule
{
    public class ColumnChineForm : LhParentForm
    {
        /// <summary>
        /// 表名称
        /// </summary>
        private string TableName;
        /// <summary>
        /// Used only for the heading label text built on load.
        /// </summary>
        private string TableCnName;
        /// <summary>
        /// Each entry holds four strings in this order: column name, Chinese name, order id, show
        /// flag; addDatas and findTableCnName rely on these positions.
        /// </summary>
        private List<string[]> columnNames = new List<string[]>();//保存表名和列名及对应中文名称的集合

        /// <summary>
        /// Leaves TableName and TableCnName null, so loading queries with a null table name.
        /// </summary>
        public ColumnChineForm()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// 列编辑窗口构造方法
        /// </summary>
        /// <param name="tableName">表明</param>
        /// <param name="tableCnName">中文名称</param>
        public ColumnChineForm(string tableName, string tableCnName)
        {
            this.TableName = tableName;
            this.TableCnName = tableCnName;
            this.InitializeComponent();
        }
        /// <summary>
        ///  列编辑窗口加载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LayerTableForm_Load(object sender, EventArgs e)
        {
            // Any failure while loading disables save. Otherwise save could flag every column with
            // flag=1 and then restore none of them from an empty or partial grid.
            try
            {
                this.lb_title.Text = "当前编辑的表为：" + this.TableCnName;
                this.setTitle("字段汉化排序");
                this.loadData();
            }
            catch (Exception ex)
            {
                this.btn_bc.Enabled = false;
                MessageBox.Show("加载字段信息失败：" + ex.Message);
            }
        }
        /// <summary>
        ///  加载数据
        /// </summary>
        private void loadData()
        {
            // Must run before addDatas, which reads only columnNames. The list is only appended
            // to, so loading twice would duplicate rows.
            this.findTableCnName(this.TableName);
            this.addDatas();
        }
        /// <summary>
        /// 把数据装载到datagridview
        /// </summary>
        private void addDatas()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("tablename", typeof(string));
            dt.Columns.Add("columnname", typeof(string));
            dt.Columns.Add("columncnname", typeof(string));
            // The order id stays text as read from the query and is written back as text.
            dt.Columns.Add("orderid", typeof(string));
            dt.Columns.Add("showflag", typeof(bool));
            for (int i = 0; i < this.columnNames.Count; i++)
            {
                // Columns in notShowColumns never reach the grid. deleteAllColumnByTableName
                // excludes the same names, so save leaves their rows untouched.
                if (PublicConstants.notShowColumns.Contains(this.columnNames[i][0].ToString())) continue;
                DataRow dr = dt.NewRow();

                dr["tablename"] = this.TableName;
                dr["columnname"] = this.columnNames[i][0];
                dr["columncnname"] = this.columnNames[i][1];
                dr["orderid"] = this.columnNames[i][2];
                // Only the exact text "1" shows a column; "0", an empty string or any other text
                // unchecks the box.
                if ("1".Equals(this.columnNames[i][3]))
                {
                    dr["showflag"] = true;
                }
                else
                {
                    dr["showflag"] = false;
                }
                dt.Rows.Add(dr);

            }
            // Grid columns bind to these DataTable columns through their DataPropertyName values.
            this.dv_task.DataSource = dt;
        }
        /// <summary>
        ///  获取要编辑表的所有字段与对应的中文名称
        /// </summary>
        /// <param name="tableName">表名</param>
        private void findTableCnName(string tableName)
        {

            DataTable dt = PostgisSqlUtil.findAllColumnByTableName(tableName);
            // A null or empty result leaves columnNames empty, and the grid then shows no rows.
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow row in dt.Rows)
                {
                    // Each row is stored as text in the fixed four-slot order that addDatas
                    // indexes.
                    this.columnNames.Add(new string[] { row["columnname"].ToString(), row["columncnname"].ToString(), row["orderid"].ToString(), row["showflag"].ToString() });
                }
            }
        }
        /// <summary>
        /// 移至最前按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_yzzq_Click(object sender, EventArgs e)
        {
            // On the first row this returns without a message, since nothing can move up.
            if (this.currentRowIsNullOrFirst()) return;
            int index = this.dv_task.CurrentRow.Index;
            // Runs index times. For example, with the current row at 3, it swaps 3↔2, 2↔1, then
            // 1↔0.
            for (int i = 0; i < index; i++)
            {
                // Reads CurrentRow again on each pass because dataMoveOne moves the current cell
                // onto the moved data.
                this.dataMoveOne(this.dv_task.CurrentRow.Index, this.dv_task.CurrentRow.Index - 1);
            }

        }
        /// <summary>
        ///  验证当前所选行是否为第一行或为空
        /// </summary>
        /// <returns></returns>
        private bool currentRowIsNullOrFirst()
        {
            if (this.dv_task.CurrentRow == null)
            {
                MessageBox.Show("请选择一条数据！");
                return true;
            }
            else if (this.dv_task.CurrentRow.Index == 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 前移按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_qy_Click(object sender, EventArgs e)
        {
            if (this.currentRowIsNullOrFirst()) return;
            this.dataMoveOne(this.dv_task.CurrentRow.Index, this.dv_task.CurrentRow.Index - 1);
        }
        /// <summary>
        ///  datagridview 两行数据交换
        /// </summary>
        /// <param name="firstIndex"></param>
        /// <param name="secondIndex"></param>
        private void dataMoveOne(int firstIndex, int secondIndex)
        {
            // Swaps only the column name, Chinese name and show flag; tablename and orderid stay
            // at their positions. The order ids therefore stay ascending down the grid, and a
            // moved column takes the order id of its new slot.
            DataTable dt = (DataTable)this.dv_task.DataSource;

            object tmpColumnname = dt.Rows[firstIndex]["columnname"];
            object tmpColumncnname = dt.Rows[firstIndex]["columncnname"];
            object tmpShowFlag = dt.Rows[firstIndex]["showflag"];
            dt.Rows[firstIndex]["columnname"] = dt.Rows[secondIndex]["columnname"];
            dt.Rows[firstIndex]["columncnname"] = dt.Rows[secondIndex]["columncnname"];
            dt.Rows[firstIndex]["showflag"] = dt.Rows[secondIndex]["showflag"];
            dt.Rows[secondIndex]["columnname"] = tmpColumnname;
            dt.Rows[secondIndex]["columncnname"] = tmpColumncnname;
            dt.Rows[secondIndex]["showflag"] = tmpShowFlag;
            // Keeps the selection on the moved data so repeated calls carry the same column
            // further.
            this.dv_task.CurrentCell = this.dv_task[this.dv_task.CurrentCell.ColumnIndex, secondIndex];
        }
        /// <summary>
        /// 后移按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_hy_Click(object sender, EventArgs e)
        {
            if (this.currentRowIsNullOrLast()) return;
            this.dataMoveOne(this.dv_task.CurrentRow.Index, this.dv_task.CurrentRow.Index + 1);
        }
        /// <summary>
        /// 验证当前所选行是否为最后一行或null
        /// </summary>
        /// <returns></returns>
        private bool currentRowIsNullOrLast()
        {
            if (this.dv_task.CurrentRow == null)
            {
                MessageBox.Show("请选择一条数据！");
                return true;
            }
            else if (this.dv_task.CurrentRow.Index == this.dv_task.Rows.Count - 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 移至最后按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_yzzh_Click(object sender, EventArgs e)
        {
            if (this.currentRowIsNullOrLast()) return;
            int index = this.dv_task.CurrentRow.Index;
            // Swaps Rows.Count - index - 1 times. For example, with 5 rows and index 1, three
            // swaps bring the row to index 4.
            for (int i = 0; i < this.dv_task.Rows.Count - index - 1; i++)
            {
                this.dataMoveOne(this.dv_task.CurrentRow.Index, this.dv_task.CurrentRow.Index + 1);
            }
        }
        /// <summary>
        ///  删除按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_sc_Click(object sender, EventArgs e)
        {
            if (this.dv_task.CurrentRow == null)
            {
                MessageBox.Show("请选择一条数据！");
                return;
            }
            int index = this.dv_task.CurrentRow.Index;
            DataTable dt = (DataTable)this.dv_task.DataSource;
            // Removes the row from the grid's DataTable only. The database is changed at save,
            // where this column keeps flag=1.
            dt.Rows.RemoveAt(index);
            if (this.dv_task.Rows.Count > 0)
            {
                if (index == 0)
                {
                    this.dv_task.Rows[0].Selected = true;
                }
                else if (index == this.dv_task.Rows.Count)
                {
                    this.dv_task.Rows[index - 1].Selected = true;
                }
                else
                {
                    this.dv_task.Rows[index].Selected = true;
                }

            }
        }
        /// <summary>
        /// 全部删除按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_qbsc_Click(object sender, EventArgs e)
        {
            DataTable dt = (DataTable)this.dv_task.DataSource;
            if (dt != null && dt.Rows.Count > 0)
            {
                // After this, save flags all of the table's shown columns with flag=1 and restores
                // none.
                dt.Rows.Clear();
            }
        }
        /// <summary>
        ///  保存按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_bc_Click(object sender, EventArgs e)
        {
            DataTable dt = (DataTable)this.dv_task.DataSource;
            // The order matters: flag everything first, then each remaining row resets its flag to
            // 0. Reversing the steps would leave every column flagged.
            this.deleteAllColumnByTableName(this.TableName);
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    // Each grid row becomes one UPDATE, keyed by table name and column name.
                    this.updateSingleColumnInfo(this.TableName, dr);
                }
            }
            // Closes the form right after saving, so the grid is not reused after a save.
            MessageBox.Show("保存成功！");
            Close();
        }
        /// <summary>
        /// 更新字段信息表（columninfos）
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="row">表记录行</param>
        private void updateSingleColumnInfo(string tableName, DataRow row)
        {
            // Writes the row's Chinese name, show flag and order id, and clears flag so the column
            // counts as kept.
            string sql = "update columninfos set columncnname='{0}',showflag='{1}',orderid='{2}',flag=0 where tablename='{3}' and columnname='{4}'";
            string showFlag;
            // The bool cell's ToString gives "True" or "False", so it is lowercased before
            // comparing. A DBNull gives an empty string and saves as "0".
            if ("true".Equals(row["showflag"].ToString().ToLower()))
            {
                showFlag = "1";
            }
            else
            {
                showFlag = "0";
            }
            // Every text value goes through escapeSql before being formatted in. showFlag is
            // always the fixed "1" or "0".
            sql = string.Format(sql, escapeSql(row["columncnname"].ToString()), showFlag, escapeSql(row["orderid"].ToString()), escapeSql(tableName), escapeSql(row["columnname"].ToString()));
            PgsqlHelper.ExecuteNoneResult(sql);

        }
        /// <summary>
        /// 删除表字段
        /// </summary>
        /// <param name="tableName">表名</param>
        private void deleteAllColumnByTableName(string tableName)
        {
            string sql = "update columninfos set flag=1 where tablename='{0}' and columnname not in {1}";
            // The IN list comes from notShowColumns, so those columns keep their current flag.
            string columns = CommonUtils.combineInCondition(PublicConstants.notShowColumns);
            sql = string.Format(sql, escapeSql(tableName), columns);
            PgsqlHelper.ExecuteNoneResult(sql);
        }
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value">原始值</param>
        /// <returns></returns>
        private static string escapeSql(string value)
        {
            // Doubles each single quote so the value stays inside its quoted literal, for example
            // a'b becomes a''b; a null passes through unchanged.
            return value == null ? null : value.Replace("'", "''");
        }
        /// <summary>
        /// 关闭按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_gb_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so the null check normally skips this
            // call.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// 
        /// Required method for Designer support - do not modify
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lhParentPanel1 = new LhParentPanel();
            this.dv_task = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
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
            this.lb_title = new System.Windows.Forms.Label();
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
            this.panel1.Controls.Add(this.lhParentPanel1);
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
            // lhParentPanel1
            // 
            this.lhParentPanel1.Controls.Add(this.dv_task);
            this.lhParentPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lhParentPanel1.Location = new System.Drawing.Point(2, 37);
            this.lhParentPanel1.Name = "lhParentPanel1";
            this.lhParentPanel1.Padding = new System.Windows.Forms.Padding(2);
            this.lhParentPanel1.Size = new System.Drawing.Size(894, 364);
            this.lhParentPanel1.TabIndex = 37;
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
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column4,
            this.Column5});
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
            this.dv_task.Size = new System.Drawing.Size(890, 360);
            this.dv_task.TabIndex = 11;
            // 
            // Column1
            // 
            this.Column1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column1.DataPropertyName = "tablename";
            this.Column1.HeaderText = "表名称";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column2
            // 
            this.Column2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column2.DataPropertyName = "columnname";
            this.Column2.HeaderText = "列名称";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column3
            // 
            this.Column3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column3.DataPropertyName = "columncnname";
            this.Column3.HeaderText = "中文名称";
            this.Column3.Name = "Column3";
            this.Column3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column4
            // 
            this.Column4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column4.DataPropertyName = "orderid";
            this.Column4.FillWeight = 50F;
            this.Column4.HeaderText = "序号";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            this.Column4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column5
            // 
            this.Column5.DataPropertyName = "showflag";
            this.Column5.HeaderText = "是否显示";
            this.Column5.Name = "Column5";
            this.Column5.Width = 72;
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
            this.panel2.Size = new System.Drawing.Size(894, 35);
            this.panel2.TabIndex = 36;
            // 
            // btn_yzzq
            // 
            this.btn_yzzq.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(148)))), ((int)(((byte)(208)))));
            this.btn_yzzq.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_yzzq.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_yzzq.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(207)))), ((int)(((byte)(93)))));
            this.btn_yzzq.FlatAppearance.BorderSize = 0;
            this.btn_yzzq.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_yzzq.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_yzzq.ForeColor = System.Drawing.Color.White;
            this.btn_yzzq.Location = new System.Drawing.Point(93, 4);
            this.btn_yzzq.Name = "btn_yzzq";
            this.btn_yzzq.Size = new System.Drawing.Size(75, 26);
            this.btn_yzzq.TabIndex = 34;
            this.btn_yzzq.Text = "移至最前";
            this.btn_yzzq.UseVisualStyleBackColor = true;
            this.btn_yzzq.Click += new System.EventHandler(this.btn_yzzq_Click);
            // 
            // btn_qy
            // 
            this.btn_qy.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(148)))), ((int)(((byte)(208)))));
            this.btn_qy.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_qy.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_qy.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(207)))), ((int)(((byte)(93)))));
            this.btn_qy.FlatAppearance.BorderSize = 0;
            this.btn_qy.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_qy.ForeColor = System.Drawing.Color.White;
            this.btn_qy.Location = new System.Drawing.Point(219, 4);
            this.btn_qy.Name = "btn_qy";
            this.btn_qy.Size = new System.Drawing.Size(75, 26);
            this.btn_qy.TabIndex = 35;
            this.btn_qy.Text = "前  移";
            this.btn_qy.UseVisualStyleBackColor = true;
            this.btn_qy.Click += new System.EventHandler(this.btn_qy_Click);
            // 
            // btn_hy
            // 
            this.btn_hy.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(148)))), ((int)(((byte)(208)))));
            this.btn_hy.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_hy.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_hy.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(207)))), ((int)(((byte)(93)))));
            this.btn_hy.FlatAppearance.BorderSize = 0;
            this.btn_hy.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_hy.ForeColor = System.Drawing.Color.White;
            this.btn_hy.Location = new System.Drawing.Point(342, 4);
            this.btn_hy.Name = "btn_hy";
            this.btn_hy.Size = new System.Drawing.Size(75, 26);
            this.btn_hy.TabIndex = 32;
            this.btn_hy.Text = "后  移";
            this.btn_hy.UseVisualStyleBackColor = true;
            this.btn_hy.Click += new System.EventHandler(this.btn_hy_Click);
            // 
            // btn_yzzh
            // 
            this.btn_yzzh.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(148)))), ((int)(((byte)(208)))));
            this.btn_yzzh.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_yzzh.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_yzzh.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(207)))), ((int)(((byte)(93)))));
            this.btn_yzzh.FlatAppearance.BorderSize = 0;
            this.btn_yzzh.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_yzzh.ForeColor = System.Drawing.Color.White;
            this.btn_yzzh.Location = new System.Drawing.Point(471, 4);
            this.btn_yzzh.Name = "btn_yzzh";
            this.btn_yzzh.Size = new System.Drawing.Size(75, 26);
            this.btn_yzzh.TabIndex = 33;
            this.btn_yzzh.Text = "移至最后";
            this.btn_yzzh.UseVisualStyleBackColor = true;
            this.btn_yzzh.Click += new System.EventHandler(this.btn_yzzh_Click);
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
            this.btn_sc.Location = new System.Drawing.Point(587, 4);
            this.btn_sc.Name = "btn_sc";
            this.btn_sc.Size = new System.Drawing.Size(75, 26);
            this.btn_sc.TabIndex = 30;
            this.btn_sc.Text = "删  除";
            this.btn_sc.UseVisualStyleBackColor = false;
            this.btn_sc.Click += new System.EventHandler(this.btn_sc_Click);
            // 
            // btn_qbsc
            // 
            this.btn_qbsc.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(148)))), ((int)(((byte)(208)))));
            this.btn_qbsc.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_qbsc.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_qbsc.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(207)))), ((int)(((byte)(93)))));
            this.btn_qbsc.FlatAppearance.BorderSize = 0;
            this.btn_qbsc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_qbsc.ForeColor = System.Drawing.Color.White;
            this.btn_qbsc.Location = new System.Drawing.Point(708, 4);
            this.btn_qbsc.Name = "btn_qbsc";
            this.btn_qbsc.Size = new System.Drawing.Size(75, 26);
            this.btn_qbsc.TabIndex = 31;
            this.btn_qbsc.Text = "全部删除";
            this.btn_qbsc.UseVisualStyleBackColor = false;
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
            this.panel_bottom.Size = new System.Drawing.Size(894, 35);
            this.panel_bottom.TabIndex = 33;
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
            this.btn_bc.Location = new System.Drawing.Point(219, 6);
            this.btn_bc.Name = "btn_bc";
            this.btn_bc.Size = new System.Drawing.Size(75, 26);
            this.btn_bc.TabIndex = 30;
            this.btn_bc.Text = "保  存";
            this.btn_bc.UseVisualStyleBackColor = true;
            this.btn_bc.Click += new System.EventHandler(this.btn_bc_Click);
            // 
            // btn_gb
            // 
            this.btn_gb.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(148)))), ((int)(((byte)(208)))));
            this.btn_gb.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_gb.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_gb.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(207)))), ((int)(((byte)(93)))));
            this.btn_gb.FlatAppearance.BorderSize = 0;
            this.btn_gb.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_gb.ForeColor = System.Drawing.Color.White;
            this.btn_gb.Location = new System.Drawing.Point(587, 6);
            this.btn_gb.Name = "btn_gb";
            this.btn_gb.Size = new System.Drawing.Size(75, 26);
            this.btn_gb.TabIndex = 31;
            this.btn_gb.Text = "关  闭";
            this.btn_gb.UseVisualStyleBackColor = true;
            this.btn_gb.Click += new System.EventHandler(this.btn_gb_Click);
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
            this.lb_title.Text = "当前编辑的表为：";
            this.lb_title.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ColumnChineForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 500);
            this.Name = "ColumnChineForm";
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

        private Panel panel1;

        private LhParenButton btn_gb;

        private LhParenButton btn_bc;

        private Label lb_title;

        private Panel panel_bottom;

        private Panel panel2;

        private LhParenButton btn_yzzq;

        private LhParenButton btn_qy;

        private LhParenButton btn_hy;

        private LhParenButton btn_yzzh;

        private LhParenButton btn_sc;

        private LhParenButton btn_qbsc;

        private LhParentPanel lhParentPanel1;

        /// <summary>
        /// Bound to the DataTable built by addDatas, with single full-row selection; users cannot
        /// add or delete rows directly.
        /// </summary>
        private DataGridView dv_task;

        private DataGridViewTextBoxColumn Column1;

        private DataGridViewTextBoxColumn Column2;

        /// <summary>
        /// The only editable text column, so the Chinese name is the only text the user types.
        /// </summary>
        private DataGridViewTextBoxColumn Column3;

        /// <summary>
        /// Read-only, so the order id changes only through row moves.
        /// </summary>
        private DataGridViewTextBoxColumn Column4;

        /// <summary>
        /// A check box bound to showflag; save reads its value back as "True" or "False".
        /// </summary>
        private DataGridViewCheckBoxColumn Column5;

        /// <summary>
        /// Disposed in Dispose when it is not null.
        /// </summary>
        private IContainer components = null;
    }
}
