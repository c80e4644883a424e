/*
 * Lists the database's tables in a grid with a tick box per row and uploads the ticked ones.
 * loadData fills the grid from PostgisSqlUtil.findAllTables, and cb_all ticks or clears every row
 * at once. The upload button collects the ticked table names through getUploadTables, passes them
 * to UploadDataCommon.uploadData, then reloads the grid and clears cb_all.
 */
using MisaFen;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace BaseDataModule
{
    public partial class UploadLayerForm : LhParentForm
    {
        #region 初始方法
        /// <summary>
        /// 构造方法
        /// </summary>
        public UploadLayerForm()
        {
            InitializeComponent();
        }
        #endregion

        #region 窗体动作事件
        /// <summary>
        /// 窗口加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LayerTableForm_Load(object sender, EventArgs e)
        {
            try
            {
                this.setTitle("上传图层");
                loadData();
            }
            catch (Exception)
            {
            }
        }
        private void loadData()
        {
            // Only the two columns that the grid binds by DataPropertyName are built here; the
            // tick column Column5 is unbound, so each reload starts every row unticked.
            DataTable dataTable = new DataTable();
            //设置列
            dataTable.Columns.Add("tablecnname", typeof(string));
            dataTable.Columns.Add("tablename", typeof(string));
            DataTable dataTable1 = PostgisSqlUtil.findAllTables("tablename");
            // A null or empty result leaves the grid bound to an empty table, so old rows are
            // never kept.
            if(dataTable1 != null && dataTable1.Rows.Count > 0)
            {
                for(var i = 0; i < dataTable1.Rows.Count; i++)
                {
                    DataRow dataRow = dataTable1.Rows[i];
                    DataRow dr = dataTable.NewRow();
                    dr["tablecnname"] = dataRow["tablecnname"].ToString();
                    dr["tablename"] = dataRow["tablename"].ToString();
                    dataTable.Rows.Add(dr);
                }                
            }
            this.dv_task.DataSource = dataTable;
        }
        private void cb_all_CheckedChanged(object sender, EventArgs e)
        {
            // Cells[0] is Column5, the tick column, because it is first in the grid's column
            // order.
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
        #endregion
        #region 按钮动作事件
        private void btn_sc_Click(object sender, EventArgs e)
        {
            List<string> tableList = this.getUploadTables();
            // With nothing ticked, the user is prompted and no upload is attempted.
            if (tableList.Count == 0)
            {
                MessageBox.Show("请先选择要上传的项", "系统提示", MessageBoxButtons.OK);
                return;
            }
            UploadDataCommon.uploadData(tableList, 2, null);
            loadData();
            // Clearing cb_all after the reload also fires cb_all_CheckedChanged when it was
            // ticked, which writes false into every fresh row.
            cb_all.Checked = false;
        }
        /**
         * 获取列表中被选中的表
         */
        private List<string> getUploadTables()
        {
            List<string> tableList = new List<string>();
            for(int i = 0; i < this.dv_task.Rows.Count; i++)
            {
                bool flag = false;
                // A tick cell the user never touched holds null and counts as unticked; any other
                // value is cast to bool.
                if(this.dv_task.Rows[i].Cells[0].Value != null)
                {
                    flag = (bool)(this.dv_task.Rows[i].Cells[0].Value);
                }
                if (flag)
                {
                    string tableName = this.dv_task.Rows[i].Cells["tablename"].Value.ToString();
                    // Duplicate names are skipped, so each table is passed to the upload only
                    // once.
                    if (!tableList.Contains(tableName))
                    {
                        tableList.Add(tableName);
                    }
                }
            }
            return tableList;
        }
        private void btn_gb_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion
        #region 共用变量
        private static string rootPath = System.AppDomain.CurrentDomain.BaseDirectory;
        #endregion
    }
}
