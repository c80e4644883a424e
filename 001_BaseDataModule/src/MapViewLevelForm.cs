/*
 * Edits, per topic, a list of elevation levels, each with the map layers shown at that elevation,
 * stored as rows of the PostgreSQL table mapviewlevel. On load it fills the topic combo (only when
 * the isShowTopic parameter is "1"), the fixed elevation choices, the grid of the current topic's
 * rows and the checklist of all layers. Selecting a grid row copies its layers, elevation and
 * remark into the edit controls; add, save, delete and delete-all write SQL, then refresh the
 * grid. Deletes set flag=1 rather than removing rows, and the grid shows only flag=0 rows. The
 * checklist positions, tableNames and tableNameList share one index, all built in findAllLayer.
 */
using BaseDataModule.Service;
using ObdaTor;
using LhEarthLib.GIS.Behind;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace BaseDataModule
{
    public partial class MapViewLevelForm : LhParentForm
    {
        public MapViewLevelForm()
        {
            InitializeComponent();
        }

        private void MapViewLevelForm_Load(object sender, EventArgs e)
        {
            try
            {
                this.setTitle("分级缩放设置");

                loadTopic();
                loadMapViewData();

                loadDvData();

                findAllLayer();

                // The list shows two columns of 16-pixel rows, so the height covers half the items
                // rounded up: 7 items give (7+1)/2 = 4 rows, which is 64 pixels. The designer's
                // MaximumSize caps the height at 96 pixels, which is 6 rows.
                this.checkedListBox1.Height = (this.checkedListBox1.Items.Count + 1) / 2 * 16;

                // dv_task_SelectionChanged acts only on a selected current row, so clearing the
                // selection leaves the edit fields blank until the user picks a row.
                this.dv_task.ClearSelection();

                tb_bz.Text = "";
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Only rows with flag=0 for the current topic are loaded, so rows marked deleted by
        /// deleteMapviewlevel or btn_bc_Click no longer appear.
        /// </summary>
        private void loadDvData()
        {
            string topicName = this.getTopicName();
            string sql = "select * from mapviewlevel where topicname='{0}' and flag=0 order by elevation ";
            sql = string.Format(sql, escapeSqlLiteral(topicName));
            DataTable datas = PgsqlHelper.GetDataTable(sql);
            this.addData(datas);
        }

        /// <summary>
        /// With no topic selected, because the topic panel is hidden or the topic list is empty,
        /// every query uses the fixed key "######", so rows are still read and written under that
        /// one key.
        /// </summary>
        private string getTopicName()
        {
            string topicName = "######";
            if (cb_ztmc.SelectedIndex >= 0)
            {
                topicName = cb_ztmc.SelectedValue.ToString();
            }
            return topicName;
        }

        /// <summary>
        /// Doubling single quotes keeps the value inside its '...' SQL literal, so a'b becomes
        /// a''b; null becomes an empty string.
        /// </summary>
        private static string escapeSqlLiteral(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Copies only the three shown columns into a string table whose column names match the
        /// grid columns' DataPropertyName. A null or empty result binds an empty table, which
        /// clears the grid.
        /// </summary>
        private void addData(DataTable datas)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("elevation", typeof(string));
            dt.Columns.Add("layerlist", typeof(string));
            dt.Columns.Add("remark", typeof(string));

            if (datas != null && datas.Rows.Count > 0)
            {
                for (int i = 0; i < datas.Rows.Count; i++)
                {
                    DataRow row = datas.Rows[i];
                    DataRow nrow = dt.NewRow();
                    nrow["elevation"] = row["elevation"];
                    nrow["layerlist"] = row["layerlist"];
                    nrow["remark"] = row["remark"];
                    dt.Rows.Add(nrow);
                }
            }

            this.dv_task.DataSource = dt;
        }

        /// <summary>
        /// tableNames maps a table name to its checklist index and tableNameList maps the index
        /// back to the name. Both are rebuilt alongside the checklist, so the three always line up.
        /// </summary>
        private Dictionary<string, int> tableNames = new Dictionary<string, int>();
        private List<string> tableNameList = new List<string>();

        private void findAllLayer()
        {
            tableNames = new Dictionary<string, int>();
            tableNameList = new List<string>();
            this.checkedListBox1.Items.Clear();
            // Each row puts tablecnname in the checklist for display and keeps tablename for
            // storage in layerlist.
            DataTable datas = PostgisSqlUtil.findAllTables("orderid");
            if (datas != null && datas.Rows.Count > 0)
            {
                for (int i = 0; i < datas.Rows.Count; i++)
                {
                    DataRow row = datas.Rows[i];
                    this.checkedListBox1.Items.Add(row["tablecnname"].ToString(), false);
                    // Dictionary.Add throws on a repeated tablename; during load that exception is
                    // swallowed by the catch in MapViewLevelForm_Load.
                    tableNames.Add(row["tablename"].ToString(), i);
                    tableNameList.Add(row["tablename"].ToString());
                }
            }
        }


        /// <summary>
        /// Rebuilds the edit controls from the selected row. Clearing first removes the previous
        /// row's checks; that clear also resets elevation and remark, which are then overwritten
        /// here.
        /// </summary>
        private void dv_task_SelectionChanged(object sender, EventArgs e)
        {
            if (dv_task.CurrentRow != null && dv_task.CurrentRow.Index >= 0 && dv_task.CurrentRow.Selected)
            {
                this.clearCheckedListBoxChecked();
                string layerlist = dv_task.CurrentRow.Cells["layerlist"].Value.ToString();
                // layerlist holds table names joined by '&', as built by getSelectLayers. For
                // "a&c", the checkboxes at the indices of a and c are checked, and names no longer
                // in tableNames are skipped.
                string[] tablenames = layerlist.Split(new char[] { '&' });
                foreach (string tablename in tablenames)
                {
                    if (tableNames.ContainsKey(tablename))
                    {
                        int index = tableNames[tablename];
                        this.checkedListBox1.SetItemChecked(index, true);
                    }
                }
                this.cb_gc.Text = dv_task.CurrentRow.Cells["elevation"].Value.ToString();
                this.tb_bz.Text = dv_task.CurrentRow.Cells["remark"].Value.ToString();
            }
        }

        private void btn_qbsc_Click(object sender, EventArgs e)
        {
            if (this.dv_task.Rows.Count > 0)
            {
                if (DialogResult.Yes == MessageBox.Show("确定删除所有项吗？", "系统提示", MessageBoxButtons.YesNo))
                {
                    // Passing null to deleteMapviewlevel flags every row of the topic; on success
                    // the bound table is emptied locally instead of being queried again.
                    if (this.deleteMapviewlevel(null))
                    {
                        DataTable datas = (DataTable)this.dv_task.DataSource;
                        datas.Rows.Clear();
                        this.dv_task.DataSource = datas;
                        this.clearCheckedListBoxChecked();
                    }
                }
            }
        }

        private void btn_sc_Click(object sender, EventArgs e)
        {
            if (dv_task.CurrentRow != null && dv_task.CurrentRow.Index >= 0 && dv_task.CurrentRow.Selected)
            {
                if (DialogResult.Yes == MessageBox.Show("确定要删除选定的项吗？", "系统提示", MessageBoxButtons.YesNo))
                {
                    // The row's elevation, together with the topic, identifies the record to flag,
                    // and the grid row is removed only if the database update touched a row.
                    if (this.deleteMapviewlevel(dv_task.CurrentRow.Cells["elevation"].Value.ToString()))
                    {
                        this.dv_task.Rows.RemoveAt(dv_task.CurrentRow.Index);
                        this.clearCheckedListBoxChecked();
                        this.dv_task.ClearSelection();
                    }
                }
            }
            else
            {
                MessageBox.Show("请先选择要删除的项！", "系统提示", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="elevation"></param>
        /// <returns></returns>
        private bool deleteMapviewlevel(string elevation)
        {
            // Null elevation flags all rows of the topic, otherwise only the one elevation.
            // Success means at least one row was affected. The method shows the result message
            // itself, so callers only act on the returned bool.
            string topicName = this.getTopicName();
            string sql = "";
            if (elevation == null)
            {
                sql = "update mapviewlevel set flag=1 where topicname='{0}'";
                sql = string.Format(sql, escapeSqlLiteral(topicName));
            }
            else
            {
                sql = "update mapviewlevel set flag=1 where topicname='{0}' and elevation='{1}' ";
                sql = string.Format(sql, escapeSqlLiteral(topicName), escapeSqlLiteral(elevation));
            }
            int n = PgsqlHelper.ExecuteNoneResult(sql);
            if (n > 0)
            {
                MessageBox.Show("删除成功！", "系统提示", MessageBoxButtons.OK);
                return true;
            }
            else
            {
                MessageBox.Show("删除失败！", "系统提示", MessageBoxButtons.OK);
                return false;
            }
        }

        private void btn_gb_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btn_qdqz_Click(object sender, EventArgs e)
        {
            LhEarthViewPoint point = LHGis.lhEarthMap.GetEarthViewParameter();
        }

        private void btn_tj_Click(object sender, EventArgs e)
        {
            //处理添加
            string layerlist = getSelectLayers();
            // An entry needs at least one checked layer, and its elevation must not already be
            // active for this topic.
            if (string.IsNullOrWhiteSpace(layerlist))
            {
                MessageBox.Show("请选择图层", "系统提示", MessageBoxButtons.OK);
                return;
            }
            if (this.isExistElevation(this.cb_gc.SelectedValue.ToString()))
            {
                MessageBox.Show("相同高程值的数据已经存在，不能重复添加", "系统提示", MessageBoxButtons.OK);
                return;
            }

            bool success = this.addElevation(this.cb_gc.SelectedValue.ToString(), layerlist);
            if (success)
            {
                MessageBox.Show("添加成功", "系统提示", MessageBoxButtons.OK);
                this.reloadData();
            }
            else
            {
                MessageBox.Show("添加失败", "系统提示", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// 添加数据到数据库中
        /// </summary>
        /// <param name="elevation"></param>
        /// <param name="layerlist"></param>
        /// <returns></returns>
        private bool addElevation(string elevation, string layerlist)
        {
            string topicName = this.getTopicName();
            // Any row with the same elevation and topic is removed outright first, including rows
            // already flagged as deleted, so the insert leaves at most that one row for the pair.
            // The delete's row count is ignored; only the insert decides the result.
            string sql = "delete from mapviewlevel where elevation='{0}' and topicname='{1}'";
            sql = string.Format(sql, escapeSqlLiteral(elevation), escapeSqlLiteral(topicName));
            PgsqlHelper.ExecuteNoneResult(sql);

            // The new row is active (flag=0), stamped with the database time and takes its remark
            // from tb_bz.
            sql = "insert into mapviewlevel(elevation,layerlist,remark,topicname,flag,writetm) values('{0}','{1}','{2}','{3}',0,now())";
            sql = string.Format(sql, escapeSqlLiteral(elevation), escapeSqlLiteral(layerlist), escapeSqlLiteral(tb_bz.Text), escapeSqlLiteral(topicName));
            int n = PgsqlHelper.ExecuteNoneResult(sql);
            return n > 0 ? true : false;
        }

        /// <summary>
        /// 判断高程是否已经存在
        /// </summary>
        /// <param name="elevation"></param>
        /// <returns></returns>
        private bool isExistElevation(string elevation)
        {
            string topicName = this.getTopicName();
            // Only active rows count, so an elevation that was deleted can be added again;
            // addElevation then removes the old flagged row.
            string sql = "select elevation from mapviewlevel where elevation='{0}' and topicname='{1}' and flag=0 ";
            sql = string.Format(sql, escapeSqlLiteral(elevation), escapeSqlLiteral(topicName));
            object result = PgsqlHelper.GetSingleValue(sql);
            // Any non-null single value counts as an existing row.
            return result == null ? false : true;
        }

        /// <summary>
        /// 获取选择的图层,且以&连接
        /// </summary>
        /// <returns></returns>
        private string getSelectLayers()
        {
            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < this.checkedListBox1.Items.Count; i++)
            {
                if (this.checkedListBox1.GetItemChecked(i))
                {
                    sb.Append("&").Append(tableNameList[i]);
                }
            }

            if (sb.Length > 0)
            {
                return sb.ToString().Substring(1);
            }

            return "";
        }

        private void tb_gc_KeyPress(object sender, KeyPressEventArgs e)
        {
            CommonUtils.onlyInputNumber(sender, e);
        }

        private void btn_bc_Click(object sender, EventArgs e)
        {
            if (dv_task.CurrentRow != null && dv_task.CurrentRow.Index >= 0 && dv_task.CurrentRow.Selected)
            {
                string oriElevation = dv_task.CurrentRow.Cells["elevation"].Value.ToString();
                // If the elevation is unchanged, the duplicate check is skipped, because the row
                // being edited would match itself.
                if (!oriElevation.Equals(this.cb_gc.SelectedValue.ToString()))
                {
                    if (this.isExistElevation(this.cb_gc.SelectedValue.ToString()))
                    {
                        MessageBox.Show("相同高程值的数据已经存在，不能重复添加", "系统提示", MessageBoxButtons.OK);
                        return;
                    }
                }

                string layerlist = getSelectLayers();
                if (string.IsNullOrWhiteSpace(layerlist))
                {
                    MessageBox.Show("请选择图层", "系统提示", MessageBoxButtons.OK);
                    return;
                }

                //修改操作
                string topicName = this.getTopicName();
                // Editing marks the original row as deleted, then addElevation inserts the new
                // values. Changing 8000 to 6000 flags the 8000 row, removes any 6000 row and
                // inserts 6000.
                string sql = "update mapviewlevel set flag=1 where topicname='{0}' and elevation='{1}' ";
                sql = string.Format(sql, escapeSqlLiteral(topicName), escapeSqlLiteral(oriElevation));
                PgsqlHelper.ExecuteNoneResult(sql);

                //先将原来记录在数据表中删除，再添加
                bool success = this.addElevation(this.cb_gc.SelectedValue.ToString(), layerlist);
                if (success)
                {
                    MessageBox.Show("修改成功", "系统提示", MessageBoxButtons.OK);
                    this.reloadData();
                }
                else
                {
                    MessageBox.Show("修改失败", "系统提示", MessageBoxButtons.OK);
                }
            }
            else
            {
                MessageBox.Show("请先选择要修改的项！", "系统提示", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// 重新加载数据
        /// </summary>
        private void reloadData()
        {
            this.loadDvData();
            this.dv_task.ClearSelection();
            this.clearCheckedListBoxChecked();
        }

        /// <summary>
        /// 清除checkListBox项目的选择状态
        /// </summary>
        private void clearCheckedListBoxChecked()
        {
            for (int i = 0; i < this.checkedListBox1.Items.Count; i++)
            {
                this.checkedListBox1.SetItemChecked(i, false);
            }
            tb_bz.Text = "";
            // Resets the elevation combo to the same default that loadMapViewData selects.
            this.cb_gc.SelectedValue = "100000000";
        }

        private void btn_tjzt_Click(object sender, EventArgs e)
        {
            // TopMost is dropped while the modal topic dialog is open so that dialog is not
            // covered, then restored. The grid and topic list are reloaded afterwards because
            // topics may have changed.
            MapViewLevelTopicSetForm frm = new MapViewLevelTopicSetForm();
            this.TopMost = false;
            frm.ShowDialog();
            this.TopMost = true;
            this.reloadData();
            this.loadTopic();
        }

        /// <summary>
        /// isShowTopic also sets the topic panel's visibility; the combo is filled only when the
        /// panel is shown.
        /// </summary>
        private void loadTopic()
        {
            if (this.isShowTopic())
            {
                this.getAllTopic();
            }
        }

        /// <summary>
        /// Active topics are bound in orderid order, with topicname as the value used in SQL and
        /// topiccnname as the displayed text. The first topic is selected so getTopicName has a
        /// value.
        /// </summary>
        private void getAllTopic()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("ID", typeof(string));
            dt.Columns.Add("Name", typeof(string));

            string sql = "select * from specialtopic where flag=0 order by orderid";
            DataTable datas = PgsqlHelper.GetDataTable(sql);
            if (datas != null && datas.Rows.Count > 0)
            {
                foreach (DataRow row in datas.Rows)
                {
                    dt.Rows.Add(row["topicname"], row["topiccnname"]);
                }
            }

            this.cb_ztmc.ValueMember = "ID";
            this.cb_ztmc.DisplayMember = "Name";
            this.cb_ztmc.DataSource = dt;
            if (dt.Rows.Count > 0)
            {
                this.cb_ztmc.SelectedIndex = 0;
            }
        }

        private bool isShowTopic()
        {
            // Only the exact string "1" shows the panel; a missing parameter (null) hides it.
            if ("1".Equals(this.getParamValue("isShowTopic")))
            {
                this.panel_topic.Visible = true;
                return true;
            }
            else
            {
                this.panel_topic.Visible = false;
                return false;
            }
        }

        private string getParamValue(string key)
        {
            object obj = PostgisSqlUtil.getParamValue(key);
            return obj == null ? null : obj.ToString();
        }

        private void cb_ztmc_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A change to index -1, such as when the list is emptied, does not reload.
            if (cb_ztmc.SelectedIndex >= 0)
            {
                this.reloadData();
            }
        }

        /// <summary>
        /// Fixed elevation choices in metres, from high to low, each with identical value and
        /// display text. These strings go into the SQL and the grid unchanged.
        /// </summary>
        private void loadMapViewData()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("ID", typeof(string));
            dt.Columns.Add("Name", typeof(string));

            dt.Rows.Add("100000000", "100000000");
            dt.Rows.Add("8000000", "8000000");
            dt.Rows.Add("2000000", "2000000");
            dt.Rows.Add("800000", "800000");
            dt.Rows.Add("200000", "200000");
            dt.Rows.Add("50000", "50000");
            dt.Rows.Add("10000", "10000");
            dt.Rows.Add("8000", "8000");
            dt.Rows.Add("6000", "6000");
            dt.Rows.Add("2000", "2000");

            this.cb_gc.ValueMember = "ID";
            this.cb_gc.DisplayMember = "Name";
            this.cb_gc.DataSource = dt;
            this.cb_gc.SelectedValue = "100000000";
        }
    }
}
