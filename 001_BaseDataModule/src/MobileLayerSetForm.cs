/*
 * Shows the tables returned by PostgisSqlUtil.findAllTables in a grid with a checkbox column, lets
 * the user tick tables and choose columns per table through MobileLayerColumnSetForm, then passes
 * the ticked table names and column lists to UploadDataCommon.uploadMobileSetTable. Column choices
 * live in two dictionaries keyed by table name for the lifetime of the form. A ticked table with
 * no entry yet gets all of its database columns just before upload, and any entry already present
 * is reused on later uploads.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace BaseDataModule
{
    public partial class MobileLayerSetForm : LhParentForm
    {
        public MobileLayerSetForm()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Column names per table, filled either by the column dialog or by findTableCnName.
        /// </summary>
        Dictionary<string, List<string>> columnNames = new Dictionary<string, List<string>>();
        /// <summary>
        /// Per table, one {Chinese name, orderid} pair for each column; findTableCnName builds it
        /// in the same order as the list in columnNames.
        /// </summary>
        Dictionary<string, List<string[]>> columnCnnames = new Dictionary<string, List<string[]>>();
        private static string rootPath = AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>
        /// Exceptions are swallowed, so a failed query leaves the grid empty and shows no message.
        /// </summary>
        private void LayerTableForm_Load(object sender, EventArgs e)
        {
            try
            {
                setTitle("手机端采集表设置");
                this.loadData();
            }
            catch (Exception)
            {
            }
        }

        private void loadData()
        {
            // These column names match the DataPropertyName of the grid columns, so binding fills
            // them; the checkbox column has no property name and stays unbound.
            DataTable dt = new DataTable();
            dt.Columns.Add("tablecnname", typeof(string));
            dt.Columns.Add("tablename", typeof(string));
            dt.Columns.Add("columnset", typeof(string));

            //获取数据
            DataTable result = PostgisSqlUtil.findAllTables("tablename");
            if (result != null && result.Rows.Count > 0)
            {
                for (int i = 0; i < result.Rows.Count; i++)
                {
                    DataRow drTmp = result.Rows[i];
                    DataRow dr = dt.NewRow();
                    dr["tablecnname"] = drTmp["tablecnname"].ToString();
                    dr["tablename"] = drTmp["tablename"].ToString();
                    dr["columnset"] = "字段设置";
                    dt.Rows.Add(dr);
                }

            }

            dv_task.DataSource = dt;
        }

        //全选
        private void cb_all_CheckedChanged(object sender, EventArgs e)
        {
            // AllowUserToAddRows is false, so Rows.Count holds only data rows and no placeholder
            // row is ticked.
            if (cb_all.Checked)
            {//设置所有的checkbox选中
                for (int i = 0; i < dv_task.Rows.Count; i++)
                {
                    dv_task.Rows[i].Cells[0].Value = true;
                }
            }
            else
            {//设置所有的checkbox不选中
                for (int i = 0; i < dv_task.Rows.Count; i++)
                {
                    dv_task.Rows[i].Cells[0].Value = false;
                }
            }
        }

        //上传
        private void btn_sc_Click(object sender, EventArgs e)
        {
            //获取要上传的表
            List<string> tables = getUploadTables();
            // With nothing ticked, the upload call is skipped entirely.
            if (tables.Count == 0)
            {
                MessageBox.Show("请先选择要上传的项", "系统提示", MessageBoxButtons.OK);
                return;
            }
            // Runs before the upload so every ticked table has an entry in both dictionaries.
            getColumns(tables);
            //开启表上传线程
            UploadDataCommon.uploadMobileSetTable(tables, this.columnNames, this.columnCnnames);

        }

        private List<string> getUploadTables()
        {
            List<string> tables = new List<string>();
            for (int i = 0; i < dv_task.Rows.Count; i++)
            {
                // A checkbox cell the user never touched holds null rather than false, hence the
                // null check before the cast.
                if (dv_task.Rows[i].Cells[0].Value != null && (bool)dv_task.Rows[i].Cells[0].Value)
                {
                    string tablename = dv_task.Rows[i].Cells["tablename"].Value.ToString();
                    if (!tables.Contains(tablename))
                    {
                        tables.Add(tablename);
                    }
                }
            }

            return tables;
        }

        private void getColumns(List<string> tables)
        {
            foreach (string tableName in tables)
            {
                // Tables already configured in the dialog or loaded by an earlier upload keep
                // their current column lists.
                if (!columnNames.ContainsKey(tableName))
                {
                    this.findTableCnName(tableName);
                }
            }
        }

        //获取字段信息
        private void findTableCnName(string tableName)
        {
            List<string> strCNames = new List<string>();
            List<string[]> strCnCNames = new List<string[]>();
            //从数据库里面查询
            DataTable dt = PostgisSqlUtil.findAllColumnByTableName(tableName);
            // A null or empty result still stores empty lists, so the table is not queried again
            // on the next upload.
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    strCNames.Add(dr["columnname"].ToString());
                    strCnCNames.Add(new string[] { dr["columncnname"].ToString(), dr["orderid"].ToString() });
                }
            }

            // Add throws on a duplicate key; getColumns only calls this for tables not yet
            // present.
            columnNames.Add(tableName, strCNames);
            columnCnnames.Add(tableName, strCnCNames);

        }

        //关闭
        private void btn_gb_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void dv_task_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex -1 is the header row, which is ignored.
            if (e.RowIndex > -1 && "columnset".Equals(dv_task.Columns[e.ColumnIndex].Name))
            {
                string tableName = dv_task.Rows[e.RowIndex].Cells["tablename"].Value.ToString();
                // Stays null when no columns have been chosen or loaded for this table yet.
                List<string> strCNames = null;
                if (columnNames.ContainsKey(tableName))
                {
                    strCNames = columnNames[tableName];
                }
                MobileLayerColumnSetForm setForm = new MobileLayerColumnSetForm(tableName, strCNames);
                DialogResult drr = setForm.ShowDialog();
                // Cancelling the dialog leaves any earlier column choice for the table unchanged.
                if (drr == DialogResult.OK)
                {
                    if (columnNames.ContainsKey(tableName))
                    {
                        columnNames[tableName] = setForm.columnNames;
                        columnCnnames[tableName] = setForm.columnCNNNames;
                    }
                    else
                    {
                        columnNames.Add(tableName, setForm.columnNames);
                        columnCnnames.Add(tableName, setForm.columnCNNNames);
                    }
                    setForm.Close();
                }

            }

        }
    }
}
