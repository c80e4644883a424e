/*
 * Shows one record of a base-data table, chosen by pmid, as an editable field/value grid beside a
 * grid of its media attachments, and writes both back on save. On load, the displayable columns
 * are resolved first, then the record's first row is read, then attachments with flag 0 are read.
 * Attachments are picked files copied under the program directory and kept in the media grid until
 * save. On save, the field update runs first; only if it changes rows are the attachments
 * rewritten and the upload record updated. Rewriting marks every attachment flag 1, sets kept ones
 * back to 0 and inserts new ones with fresh order numbers.
 */
using ObdaTor;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace BaseDataModule
{
    /// <summary>
    /// 基础数据表数据详情
    /// </summary>
    public partial class TableInfoEditForm : LhParentForm
    {
        /// <summary>
        /// Set only by the three-argument constructor; the parameterless one leaves these three
        /// null.
        /// </summary>
        private string TableName;
        private string TableCnName;
        private string Pmid;
        /// <summary>
        /// 列名称
        /// </summary>
        List<string[]> columnNames = new List<string[]>();
        /// <summary>
        /// 当前多媒体附件最大序号
        /// </summary>
        private int maxOrderIndex = 0;

        /// <summary>
        /// 程序根目录
        /// </summary>
        private static string rootPath = AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>
        /// 基础数据附件存放子目录
        /// </summary>
        private static string dictoryName = "baseMedia";

        /// <summary>
        /// 无参数构造函数 -- 为了解决 “TableInfoEditForm”不包含采用 0 个参数的构造函数“
        /// </summary>
        public TableInfoEditForm()
        {
            // Leaves TableName, TableCnName and Pmid null, so any queries run on Load use null
            // values.
            InitializeComponent();
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="tableCnName"></param>
        /// <param name="pmid"></param>
        public TableInfoEditForm(string tableName,string tableCnName,string pmid)
        {
            TableName = tableName;
            TableCnName = tableCnName;
            Pmid = pmid;
            InitializeComponent();
        }

        /// <summary>
        /// 窗体加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LayerTableForm_Load(object sender, EventArgs e)
        {          
            try
            {
                // Order matters: loadData fills columnNames before the media grid is bound, and
                // headers are hidden only after binding.
                setTitle(TableCnName);
                loadData();
                addMedia();
                dv_media.ColumnHeadersVisible = false;
            }
            catch (Exception){ }
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        private static string escapeQuote(string text)
        {
            // Doubles single quotes so values can sit inside '...' literals in the formatted SQL,
            // e.g. O'Neil becomes O''Neil; null passes through.
            return text == null ? null : text.Replace("'", "''");
        }

        /// <summary>
        /// 加载事件具体数据
        /// </summary>
        private void loadData()
        {
            findTableCnName();
            // With no resolved columns, combinColumn would return an empty select list, so the
            // record query is skipped and the property grid stays unbound.
            if (columnNames.Count > 0)
            {
                DataTable datas = findDataByPmid();
                if (datas != null && datas.Rows.Count > 0)
                {
                    addData(datas);
                }
            }
        }

        /// <summary>
        /// 加载数据
        /// </summary>
        /// <param name="datas"></param>
        private void addData(DataTable datas)
        {
            // Rebuilds the record as one row per column: key is the display name, value the stored
            // value, and columnname the real column that saveDatas later writes back.
            DataTable taskDatas = new DataTable();
            taskDatas.Columns.Add("key", typeof(string));
            taskDatas.Columns.Add("value", typeof(string));
            taskDatas.Columns.Add("columnname", typeof(string));

            for (int i = 0; i < columnNames.Count; i++)
            {
                if (PublicConstants.notShowColumns.Contains(columnNames[i][0].ToString()))
                {
                    continue;
                }
                var row = taskDatas.NewRow();
                row["key"] = columnNames[i][1];
                // Only the first returned row is read; columnNames entries are [real column name,
                // display name].
                row["value"] = CommonUtils.formatZeroNumber(datas.Rows[0][columnNames[i][0].ToString()]);
                row["columnname"] = columnNames[i][0];
                taskDatas.Rows.Add(row);
            }
            dv_task.DataSource = taskDatas;
        }
        /// <summary>
        /// 根据pmid查询指定数据
        /// </summary>
        /// <returns></returns>
        private DataTable findDataByPmid()
        {
            // Each name is quoted so mixed-case names match, e.g. [a, b] gives "a","b" in select
            // "a","b" from "T" where pmid='…'.
            string columns = combinColumn();
            string selectSql = "select {0} from \"{1}\" where pmid='{2}' ";
            selectSql = string.Format(selectSql, columns, TableName, escapeQuote(Pmid));
            DataTable dt = PgsqlHelper.GetDataTable(selectSql);
            return dt;
        }
        /// <summary>
        /// 拼接列名称
        /// </summary>
        /// <returns></returns>
        private string combinColumn()
        {
            StringBuilder sbColumns = new StringBuilder();
            foreach (string[] columnInfo in columnNames)
            {
                // Every entry gets a leading comma; Substring(1) below drops the first one, and an
                // empty list returns "".
                sbColumns.Append(",").Append("\"").Append(columnInfo[0]).Append("\"");
            }
            if (sbColumns.ToString().Length > 0)
            {
                return sbColumns.ToString().Substring(1);
            }
            return "";
        }
        /// <summary>
        /// 获取基础图层目标字段的中文名称
        /// </summary>
        private void findTableCnName()
        {
            // Keeps a show-column entry only if its first column value is also in the table's real
            // column list, so the select built from columnNames names only existing columns.
            DataTable datas = PostgisSqlUtil.findAllShowColumnByTableName(TableName, 1);
            if (datas != null && datas.Rows.Count>0)
            {
                List<string> columns = PostgisSqlUtil.findColumnListFromSystemTable(TableName);
                foreach (DataRow row in datas.Rows)
                {
                    if (columns.Contains(row[0].ToString()))
                    {
                        columnNames.Add(new string[] { row["columnname"].ToString(), row["columncnname"].ToString() });
                    }
                }
            }
        }

        /// <summary>
        /// 添加多媒体附件
        /// </summary>
        private void addMedia()
        {
            DataTable datas = findMedia();
            addMediaForDvMedia(datas);
        }
        
        private DataTable findMedia()
        {
            // Only flag=0 rows are live attachments; saveMedia marks removed ones flag=1 instead
            // of deleting them.
            string sql = "select * from featuremedia where pmid='{0}' and flag=0 order by orderindex";
            sql = string.Format(sql, escapeQuote(Pmid));
            DataTable dt = PgsqlHelper.GetDataTable(sql);
            return dt;
        }
        private void addMediaForDvMedia(DataTable datas)
        {
            // When no attachments exist the grid is left unbound, which bindDataToDv handles by
            // adding grid rows directly.
            if (datas != null && datas.Rows.Count > 0)
            {
                DataTable taskDatas = new DataTable();
                taskDatas.Columns.Add("name", typeof(string));
                taskDatas.Columns.Add("path", typeof(string));
                taskDatas.Columns.Add("newname", typeof(string));
                taskDatas.Columns.Add("orderindex", typeof(string));
                foreach (DataRow row in datas.Rows)
                {
                    var addRow = taskDatas.NewRow();
                    addRow["name"] = row["name"].ToString();
                    addRow["path"] = row["path"].ToString();
                    addRow["newname"] = row["newname"].ToString();
                    // The order number identifies an already saved attachment; saveMedia updates
                    // rows that have it and inserts rows whose cell is empty.
                    addRow["orderindex"] = row["orderindex"].ToString();
                    taskDatas.Rows.Add(addRow);
                }
                dv_media.DataSource = taskDatas;
            }
        }

        /// <summary>
        /// 添加媒体附件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_tj_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Multiselect = false;
            dialog.Filter = "图像文件(*.jpg;*.png;*.bmp;*.gif)|*.jpg;*.png;*.bmp;*.gif;"
               + "|视频文件(*.mp4;*.avi;*.3gp)|*.mp4;*.avi;*.3gp"
              + "|音频文件(*.mp3;*.wav;*.midi)|*.mp3;*.wav;*.midi";
            dialog.InitialDirectory = rootPath;//设置默认打开路径
            dialog.Multiselect = true;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // Files go into the baseMedia folder under the program directory, which is created
                // on first use.
                string directory = rootPath + dictoryName + "/";
                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }
                // One tick value is shared by the whole pick, so C:\pics\a.jpg becomes
                // <ticks>_a.jpg; picking two files with the same name in one dialog overwrites the
                // first copy.
                long currentTicks = DateTime.Now.Ticks;
                string[] fileNames = dialog.FileNames;
                foreach (string fileName in fileNames)
                {
                    // Keeps the part after the last slash or backslash as the display name.
                    string copyName = fileName.Substring(fileName.LastIndexOfAny(new char[] { '\\', '/' }) + 1);
                    string newName = currentTicks + "_" + copyName;
                    File.Copy(fileName, directory + newName, true);
                    // The file is copied at once, but no database row is written until Save.
                    bindDataToDv(copyName, newName);
                }
            }
        }
        /// <summary>
        /// 绑定数据
        /// </summary>
        /// <param name="name"></param>
        /// <param name="newName"></param>
        private void bindDataToDv(string name,string newName)
        {
            // The grid is unbound when the record had no attachments, so rows are added to the
            // grid itself; otherwise they go into the bound table. The orderindex cell is left
            // empty either way, marking the row as new.
            DataTable dtResouce = (DataTable)dv_media.DataSource;
            if (dtResouce == null)
            {
                int rows = dv_media.Rows.Add();
                dv_media.Rows[rows].Cells["name"].Value = name;
                dv_media.Rows[rows].Cells["path"].Value = dictoryName + "/" + newName;
                dv_media.Rows[rows].Cells["newname"].Value = newName;
            }
            else
            {
                var addRow = dtResouce.NewRow();
                addRow["name"] = name;
                addRow["path"] = dictoryName + "/" + newName;
                addRow["newname"] = newName;
                dtResouce.Rows.Add(addRow);
            }
        }

        /// <summary>
        /// 删除媒体附件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_sc_Click(object sender, EventArgs e)
        {
            // Removes the row from the grid only; on save it is not set back to flag 0, so it
            // stays marked deleted. The copied file is left on disk.
            if (dv_media.CurrentRow!=null && dv_media.CurrentRow.Index>=0)
            {
                dv_media.Rows.RemoveAt(dv_media.CurrentRow.Index);
            }
        }
        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_bc_Click(object sender, EventArgs e)
        {
            // saveMedia and the upload update run only after the field update reports success; the
            // form closes whatever the outcome.
            bool isSuccess = saveDatas();
            if (isSuccess)
            {
                saveMedia();
                isSuccess = PostgisDataUtils.updateBaselayerUpload(Pmid,TableName,TableCnName);
            }
            if (isSuccess)
            {
                MessageBox.Show("保存成功！");
            }
            else
            {
                MessageBox.Show("保存失败！");
            }
            this.Close();
        }
        /// <summary>
        /// 保存数据
        /// </summary>
        /// <returns></returns>
        private bool saveDatas()
        {
            // If the property grid is unbound or empty no update runs and false is returned, so
            // media are not saved either.
            int result=0;
            StringBuilder sbUpdate = new StringBuilder();
            sbUpdate.Append("update ").Append("\"").Append(TableName).Append("\"").Append(" set ");
            DataTable datas = (DataTable)dv_task.DataSource;
            if (datas != null && datas.Rows.Count > 0)
            {
                foreach (DataRow row in datas.Rows)
                {
                    // Each value goes through CommonUtils.addSigleQuote, while column names are
                    // wrapped in double quotes.
                    sbUpdate.Append("\"").Append(row["columnname"].ToString()).Append("\"=").Append(CommonUtils.addSigleQuote(row["value"].ToString())).Append(",");
                }
                // Drops the trailing comma before the where clause is appended.
                string updateSql = sbUpdate.ToString().Substring(0,sbUpdate.Length-1);
                updateSql = updateSql+ " where pmid='{0}'";
                updateSql = string.Format(updateSql, escapeQuote(Pmid));
                result=PgsqlHelper.ExecuteNoneResult(updateSql);
            }
            return result==0?false:true;
        }
        /// <summary>
        /// 保存媒体附件
        /// </summary>
        private void saveMedia()
        {
            // Soft-deletes every attachment, then reads the highest order number; together these
            // let kept rows be restored and new rows be numbered past every existing one.
            deleteAllMedia();
            findMaxOrderIndex();
            if (dv_media.Rows.Count>0)
            {
                for (int i = 0; i < dv_media.Rows.Count; i++)
                {
                    // An empty order number means the row was added in this session.
                    if (dv_media.Rows[i].Cells["orderindex"].Value==null || string.IsNullOrWhiteSpace(dv_media.Rows[i].Cells["orderindex"].Value.ToString()))
                    {
                        //insert
                        insertSingleMediaInfo(i);
                    }
                    else
                    {
                        //update
                        updateSingleMediaInfo(i);
                    }
                }
            }
           
        }
        /// <summary>
        /// 插入单个多媒体附件
        /// </summary>
        /// <param name="index"></param>
        private void insertSingleMediaInfo(int index)
        {
            string insertSql = "insert into featuremedia(pmid,orderindex,name,newname,tablename,path,flag,writetm) values('{0}','{1}','{2}','{3}','{4}','{5}','{6}',{7})";
            // Pre-incrementing gives new rows max+1 onward, e.g. a stored max of 3 and two new
            // files yield 4 and 5; now() is left unquoted so the database fills writetm.
            insertSql = string.Format(insertSql, escapeQuote(Pmid), ++maxOrderIndex, escapeQuote(dv_media.Rows[index].Cells["name"].Value.ToString()), escapeQuote(dv_media.Rows[index].Cells["newname"].Value.ToString()), escapeQuote(TableName), escapeQuote(dv_media.Rows[index].Cells["path"].Value.ToString()), 0, "now()");
            PgsqlHelper.ExecuteNoneResult(insertSql);
        }
        /// <summary>
        /// 更新单个多媒体附件
        /// </summary>
        /// <param name="index"></param>
        private void updateSingleMediaInfo(int index)
        {
            // Restores an existing attachment that deleteAllMedia just set to flag 1.
            string sqlDelete = "update featuremedia set flag=0 where pmid='{0}' and orderindex='{1}' ";
            sqlDelete = string.Format(sqlDelete, escapeQuote(Pmid), escapeQuote(dv_media.Rows[index].Cells["orderindex"].Value.ToString()));
            PgsqlHelper.ExecuteNoneResult(sqlDelete); 
        }
        /// <summary>
        /// 查询当前数据 多媒体附件的最大序号
        /// </summary>
        private void findMaxOrderIndex()
        {
            // Includes flag 1 rows, so order numbers of removed attachments are not reused; with
            // no rows the result is passed to objectToInt with default 0.
            string sql = "select max(orderindex) from featuremedia where pmid='{0}' ";
            sql = string.Format(sql, escapeQuote(Pmid));
            object result = PgsqlHelper.GetSingleValue(sql);
            maxOrderIndex = CommonUtils.objectToInt(result, 0);
        }
        /// <summary>
        /// 删除当前任务的多媒体附件
        /// </summary>
        private void deleteAllMedia()
        {
            // Marks rows with flag=1 rather than deleting them.
            string sqlDelete = "update featuremedia set flag=1 where pmid='{0}'";
            sqlDelete = string.Format(sqlDelete, escapeQuote(Pmid));
            PgsqlHelper.ExecuteNoneResult(sqlDelete);
        }
        /// <summary>
        /// 关闭窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_gb_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
