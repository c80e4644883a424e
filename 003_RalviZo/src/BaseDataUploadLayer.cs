/*
 * Uploads rows from local PostgreSQL tables to a sync web service, then sends each uploaded row's
 * featuremedia records with their files. uploadTableData sends every row of the given tables, and
 * uploadData sends only the rows whose pmid is flagged uploadflag=1 in baselayerupload. Both build
 * the server addresses once, copy the column map from BaseDataCommon.dataTaskList, size a progress
 * form and pass each table to handleTask. handleTask splits the rows into batches, and each batch
 * is turned into a JSON envelope and posted. Tables that have no column map or whose batch post
 * fails are collected in the static returnList and returned to the caller.
 */
using MisaFen;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Web;
using System.Windows.Forms;

namespace RalviZo{
    public class BaseDataUploadLayer
    {
        /// <summary>
        /// Relative path; initGlobalVariable turns it into a full URL once a server is configured,
        /// and its StartsWith("/") check keeps the prefix from being added twice.
        /// </summary>
        private static String UPLOAD_DATA_ADDRESS = "/datasynweb/upload";

        private static String UPLOAD_FILE_DATA_ADDRESS = "/datasynweb/uploadFile";

        /// <summary>
        /// Stays null until initGlobalVariable finds a configured server, so every upload call
        /// retries the setup until then.
        /// </summary>
        private static String PROJECTID = null;

        private static String dbName = BaseDataCommon.dbName;
        //对应上传的临时表
        private static string uploadDataTableName = "baselayerupload";
        //多媒体文件存放的根目录
        private static string mutiFilePath = AppDomain.CurrentDomain.BaseDirectory;
        //上传的表数据的列结构
        private static Dictionary<string, List<string>> uploadDataTaskList = new Dictionary<string, List<string>>();
        //每次上传的条数
        private static int uploadNumber = 1;
        //上传失败的上传集合
        private static List<string> returnList;
        //进度条
        private static ProgressForm progressForm;

        /// <summary>
        /// 上传表格数据
        /// </summary>
        /// <param name="tables">需要上传的表集合</param>
        /// <returns>上传失败的表集合</returns>
        public static List<string> uploadTableData(List<string> tables)
        {
            // Reset on each call so failures from an earlier upload are not reported again.
            returnList = new List<string>();
            progressForm = new ProgressForm();
            try
            {
                initGlobalVariable();
                getTaskList();
                // An empty column map means the table structures are not ready yet, so every
                // requested table is handed back as not uploaded.
                bool isExcute = uploadDataTaskList != null && uploadDataTaskList.Count > 0;
                if (!isExcute)
                {
                    MessageBox.Show("基础数据表结构同步中，请稍后！");
                    return tables;
                }
                progressForm.Show();
                progressForm.TopMost = true;
                progressForm.Refresh();
                int total = getAllTableCount(tables);
                progressForm.setMax(total);
                for (int i = 0; i < tables.Count; i++)
                {
                    String tableName = tables[i];
                    isExcute = uploadDataTaskList.ContainsKey(tableName);
                    if (isExcute)
                    {
                        // Loads every row of the table, limited to its mapped columns, with no
                        // filtering by upload flag.
                        DataTable dt = findSingTableYDatas(tableName);
                        handleTask(dt, tableName);
                    }
                    else
                    {
                        // A table with no column mapping is counted as failed without being
                        // queried.
                        returnList.Add(tableName);
                    }
                    progressForm.addValue(0);
                }
            }
            catch (System.Exception ex)
            {
                CommonUtils.writeLogToFile(ex.ToString());
                MessageBox.Show("上传失败！");
                // After an exception, the whole input list is returned as failed, even if some
                // batches were already posted.
                return tables;
            }
            finally
            {
                // Runs on every exit path, including the early return when no column map exists.
                progressForm.Close();
            }

            return returnList;
        }

        private static int getAllTableCount(List<string> tables)
        {
            int count = 0;
            foreach (string layername in tables)
            {
                //查询该表下需要上传数据的记录数
                int totalCount = findSingTableYDatasCount(layername);
                //计算需要上传的次数
                count += (totalCount / uploadNumber + 1);
            }
            return count;
        }
        private static int findSingTableYDatasCount(string tableName)
        {
            char f = '"';
            char e = '"';
            // The table name is wrapped in double quotes so PostgreSQL uses it exactly as written,
            // including case.
            string sql = "select count(*) from " + f + tableName + e + "";
            object obj = PgsqlHelper.GetSingleValue(sql);
            return CommonUtils.objectToInt(obj, 0);
        }

        /// <summary>
        /// 数据上传
        /// </summary>
        /// <returns></returns>
        public static List<string> uploadData()
        {
            returnList = new List<string>();
            List<string> tables = new List<string>();
            progressForm = new ProgressForm();
            try
            {
                initGlobalVariable();
                // Distinct names of tables that have at least one baselayerupload record with
                // uploadflag=1.
                tables = findAllTable();
                getTaskList();
                bool isExcute = uploadDataTaskList != null && uploadDataTaskList.Count > 0;
                if (!isExcute)
                {
                    MessageBox.Show("基础数据表结构同步中，请稍后！");
                    // Because the table list is read before the map check, the flagged tables are
                    // what gets returned as not uploaded.
                    return tables;
                }
                progressForm.Show();
                progressForm.TopMost = true;
                progressForm.Refresh();
                int total = findAllTableCount(tables);
                progressForm.setMax(total);
                for (int i = 0; i < tables.Count; i++)
                {
                    string tableName = tables[i];
                    isExcute = uploadDataTaskList.ContainsKey(tableName);
                    if (isExcute)
                    {
                        // Loads only the rows whose pmid appears in flagged baselayerupload
                        // records for this table.
                        DataTable dt = findYDatas(tableName);
                        handleTask(dt, tableName);
                    }
                    else
                    {
                        returnList.Add(tableName);
                    }
                    progressForm.addValue(0);
                }
            }
            catch (System.Exception ex)
            {
                CommonUtils.writeLogToFile(ex.ToString());
                MessageBox.Show("上传失败！");
                return tables;
            }
            finally
            {
                progressForm.Close();
            }

            return returnList;
        }
        /// <summary>
        /// Joins the failed names as "，【name】" pieces, or reports success when returnList is empty.
        /// </summary>
        private static void showUploadTips()
        {
            bool isExcute = returnList.Count > 0;
            if (isExcute)
            {
                StringBuilder sb = new StringBuilder();
                foreach (string t in returnList)
                {
                    sb.Append("，【").Append(t).Append("】");
                }
                // Substring(1) drops the leading separator, e.g. failures a and b give "【a】，【b】".
                string temp = sb.ToString().Substring(1);
                MessageBox.Show("表" + temp + "上传失败！");
            }
            else
            {
                MessageBox.Show("上传成功！");
            }
        }
        /// <summary>
        /// Does nothing once PROJECTID is set. If no upload server is configured, it returns with
        /// the addresses still relative and PROJECTID null.
        /// </summary>
        private static void initGlobalVariable() {
            bool isExcute = String.IsNullOrWhiteSpace(PROJECTID);
            if (isExcute)
            {
                isExcute = !String.IsNullOrWhiteSpace(StaticUtil.lhproject.serverForGisupload);
                if (isExcute)
                {
                    if (UPLOAD_DATA_ADDRESS.StartsWith("/", StringComparison.Ordinal))
                    {
                        UPLOAD_DATA_ADDRESS = "http://" + StaticUtil.lhproject.serverForGisupload + UPLOAD_DATA_ADDRESS;
                        UPLOAD_FILE_DATA_ADDRESS = "http://" + StaticUtil.lhproject.serverForGisupload + UPLOAD_FILE_DATA_ADDRESS;
                    }
                    PROJECTID = StaticUtil.lhproject.projectId;
                }
                else
                {
                    return;
                }
            }
        }
        /// <summary>
        /// 查出当前工程所有表数据
        /// </summary>
        /// <returns></returns>
        private static List<string> findAllTable()
        {
            // This local list shadows the static returnList, so collecting table names does not
            // touch the failure list.
            List<string> returnList = new List<string>();
            String sql = "select DISTINCT(tablename) from baselayerupload where uploadflag=1";
            DataTable dt = PgsqlHelper.GetDataTable(sql);
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    returnList.Add(dr[0].ToString());
                }
            }
            return returnList;
        }
        private static int findAllTableCount(List<string> tables)
        {
            int count = 0;
            foreach (string layername in tables)
            {
                //查询该表下需要上传数据的记录数
                string sql = "select count(*) from baselayerupload where uploadflag=1 and tablename='{0}'";
                // Single quotes in the name are doubled so it fits inside the SQL string literal.
                sql = String.Format(sql, layername == null ? null : layername.Replace("'", "''"));
                object obj = PgsqlHelper.GetSingleValue(sql);
                int totalCount = CommonUtils.objectToInt(obj, 0);
                //计算需要上传的次数
                count += (totalCount / uploadNumber + 1);
            }
            return count;
        }
        /// <summary>
        /// 获得任务表中任务数，转换成两个map集合
        /// </summary>
        private static void getTaskList()
        {
            bool isExcute = (BaseDataCommon.dataTaskList != null && BaseDataCommon.dataTaskList.Count > 0);
            if (isExcute)
            {
                foreach (TablesDTO task in BaseDataCommon.dataTaskList)
                {
                    // If the task list holds a table name more than once, only its first column
                    // list is stored.
                    isExcute = uploadDataTaskList.ContainsKey(task.tableName);
                    if (!isExcute)
                    {
                        uploadDataTaskList.Add(task.tableName, task.columnList);
                    }
                }
            }
        }
        /// <summary>
        /// 处理单任务
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="tableName"></param>
        private static void handleTask(DataTable dt, string tableName)
        {
            bool isExcute = dt != null && dt.Rows.Count > 0;
            if (isExcute)
            {
                // Ceiling division. For example, 7 rows with a batch size of 3 give 7/3 = 2, plus
                // 1 for the remainder, which is 3 batches covering rows 0–2, 3–5 and 6.
                int packgeNumber = dt.Rows.Count / uploadNumber;
                isExcute = (dt.Rows.Count % uploadNumber) > 0;
                if (isExcute)
                {
                    packgeNumber++;
                }
                for (int i = 0; i < packgeNumber; i++)
                {
                    // Clone copies the columns but not the rows, so ImportRow can fill a batch
                    // table with the same schema.
                    DataTable tempdt = dt.Clone();
                    int start = i * uploadNumber;
                    int end = (i + 1) * uploadNumber;
                    if (end > dt.Rows.Count)
                    {
                        end = dt.Rows.Count;
                    }
                    for (int j = start; j < end; j++)
                    {
                        tempdt.ImportRow(dt.Rows[j]);
                    }
                    // The first failed batch stops the loop; the remaining rows are not sent, and
                    // the progress bar does not advance for them.
                    isExcute = handleSingleTask(tempdt, tableName);
                    if (!isExcute)
                    {
                        break;
                    }
                    progressForm.addValue(1);
                }
            }
            else
            {
                // A null or empty table still moves the progress bar one step, matching the +1 per
                // table in the step counts.
                progressForm.addValue(1);
            }
        }
        /// <summary>
        /// 处理单任务
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        private static bool handleSingleTask(DataTable dt, string tableName)
        {
            bool returnResult = false;
            bool isExcute = dt != null && dt.Rows.Count > 0;
            if (isExcute)
            {
                // The JSON names pmid as the record key for the server.
                string json = combineSingleChildTaskJson(dt, tableName, "pmid");
                isExcute = (json != null && json.Trim().Length > 0);
                if (isExcute) {
                    returnResult = uploadData(json, tableName);
                    isExcute = returnResult;
                    if (isExcute)
                    {
                        // Media for this batch is sent only after its data post succeeds, and the
                        // media result does not affect returnResult.
                        uploadFileData(tableName, dt);
                    }
                    isExcute = !returnResult;
                    if (isExcute)
                    {
                        // Since handleTask stops at the first failure, each handleTask call adds
                        // the table name here at most once.
                        returnList.Add(tableName);
                    }
                }
            }
            return returnResult;
        }
        /// <summary>
        /// 查询需要上传的数据
        /// </summary>
        /// <returns></returns>
        private static DataTable findYDatas(string tableName)
        {
            // Reads this table's flagged baselayerupload records so their pmids can select the
            // rows to send.
            DataTable returnDt = getSingleChildTaskData(tableName);
            if (returnDt != null && returnDt.Rows.Count > 0)
            {
                string pmids = combinePmids(returnDt);
                DataTable dt = findDataByPmid(pmids, tableName);
                return dt;
            }
            // Null when nothing is flagged; handleTask treats null like an empty table.
            return null;

        }
        /// <summary>
        /// 获得任务记录
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        private static DataTable getSingleChildTaskData(string tableName)
        {
            char f = '"';
            char e = '"';
            String where = " where uploadflag=1 and tablename='" + (tableName == null ? null : tableName.Replace("'", "''")) + "'";
            String sql = "select * from  " + f + uploadDataTableName + e + where;
            DataTable returnDt = PgsqlHelper.GetDataTable(sql);
            return returnDt;
        }
        /// <summary>
        /// 组合PMIDS，以逗号连接
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        private static string combinePmids(DataTable dt)
        {
            StringBuilder stringBuilder = new StringBuilder();
            foreach (DataRow dr in dt.Rows)
            {
                // Each pmid is quoted with its inner quotes doubled, so pmids a and b'c give
                // 'a','b''c'.
                stringBuilder.Append(",'").Append(dr["pmid"].ToString().Replace("'", "''")).Append("'");
            }
            if (stringBuilder.Length > 0)
            {
                return stringBuilder.ToString().Substring(1);
            }
            return "";
        }
        /// <summary>
        /// 根据pmid查询数据
        /// </summary>
        /// <param name="pmids"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        private static DataTable findDataByPmid(string pmids, string tableName)
        {
            // The indexer throws if the table is not in the map; both callers check ContainsKey
            // before calling.
            string zdList = getSourceZdForPgsql(uploadDataTaskList[tableName]);
            char f = '"';
            char e = '"';
            // Only the mapped columns are selected, so the JSON contains only those columns.
            String sql = "select " + zdList + " from " + f + tableName + e + " where pmid in (" + pmids + ")";
            DataTable dt = PgsqlHelper.GetDataTable(sql);
            return dt;
        }
        private static DataTable findSingTableYDatas(string tableName)
        {
            string zdList = getSourceZdForPgsql(uploadDataTaskList[tableName]);
            char f = '"';
            char e = '"';
            string sql = "select " + zdList + " from " + f + tableName + e + "";
            DataTable dt = PgsqlHelper.GetDataTable(sql);
            return dt;
        }
        /// <summary>
        /// 取得源端表列集合以逗号分隔
        /// </summary>
        /// <param name="columnList"></param>
        /// <returns></returns>
        private static string getSourceZdForPgsql(List<string> columnList)
        {
            StringBuilder sb = new StringBuilder();
            // For ["pmid","name"], the loop builds ,"pmid","name", and the Substring call then
            // drops the leading comma.
            foreach (string s in columnList)
            {
                sb.Append(",");
                sb.Append("\"");
                sb.Append(s);
                sb.Append("\"");
            }
            if (sb.Length > 0)
            {
                return sb.ToString().Substring(1, sb.Length - 1);
            }
            return "";
        }
        /// <summary>
        /// 组合单子任务的上传列表
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="tableName"></param>
        /// <param name="pk"></param>
        /// <param name="filecolumn"></param>
        /// <returns></returns>
        private static string combineSingleChildTaskJson(DataTable dt, string tableName, string pk, string filecolumn = "")
        {
            // Produces {"database": "<dbName>","tables":[<table object>]}, with exactly one table
            // object per call.
            string returnResult = null;
            StringBuilder table = new StringBuilder();
            table.Append("{\"database\": \"");
            table.Append(dbName);
            table.Append("\",\"tables\":[");

            //组装表结构
            bool lder = false;
            string cha = getSingleTableDatasJson(dt, tableName, pk, filecolumn);
            if (cha != null)
            {
                lder = true;
                table.Append(cha);
                table.Append("]}");
            }
            if (lder)
            {
                returnResult = table.ToString();
            }
            return returnResult;
        }
        /// <summary>
        /// 转换单表JSON
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="tableName"></param>
        /// <param name="pk"></param>
        /// <param name="filecolumn"></param>
        /// <returns></returns>
        private static string getSingleTableDatasJson(DataTable dt, String tableName, String pk, String filecolumn = "")
        {
            StringBuilder returnResult = new StringBuilder();
            // The table object carries tablename, pk, filecolumn, empty sharding and msg_rule, and
            // the record array.
            returnResult.Append("{\"tablename\":\"");
            returnResult.Append(tableName);
            returnResult.Append("\",");
            returnResult.Append("\"pk\":\"");
            returnResult.Append(pk);
            returnResult.Append("\",");
            returnResult.Append("\"filecolumn\":\"");
            returnResult.Append(filecolumn);
            returnResult.Append("\",");
            returnResult.Append("\"sharding\":\"");
            returnResult.Append("");
            returnResult.Append("\",");
            returnResult.Append("\"msg_rule\":\"");
            returnResult.Append("");
            returnResult.Append("\",");
            returnResult.Append("\"record\":[");
            string dataJson = combineDataValueJson(dt);
            dataJson = returnResult.ToString() + dataJson;
            dataJson += "]}";
            return dataJson;
        }
        /// <summary>
        /// 拼装数据值json
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        private static string combineDataValueJson(DataTable dt)
        {
            StringBuilder table = new StringBuilder();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("{");
                DataRow dr = dt.Rows[i];
                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    // writetm is always sent blank and projectid is always StaticUtil.softID,
                    // whatever the row holds. Every other value is sent as an escaped string, so a
                    // DBNull becomes "".
                    if ("writetm".Equals(dt.Columns[j].ColumnName))
                    {
                        sb.Append("\"");
                        sb.Append("writetm");
                        sb.Append("\": \"");
                        sb.Append("");
                        sb.Append("\",");
                    }
                    else if ("projectid".Equals(dt.Columns[j].ColumnName))
                    {
                        sb.Append("\"");
                        sb.Append("projectid");
                        sb.Append("\": \"");
                        sb.Append(MisaFen.StaticUtil.softID);
                        sb.Append("\",");
                    }
                    else
                    {
                        sb.Append("\"");
                        sb.Append(dt.Columns[j].ColumnName);
                        sb.Append("\": \"");
                        sb.Append(CommonUtils.replaceJsonSpecailCharacter(dr[j].ToString()));
                        sb.Append("\",");
                    }

                }
                // Adds writetm, projectid and adcd when the row has no such column, so every
                // record carries all three.
                addWritetm(dt, sb);
                addProjectID(dt, sb);
                // Drops the trailing comma left by the last field before the record is closed.
                string strValue = sb.ToString().Substring(0, sb.Length - 1);
                strValue = strValue + "},";


                table.Append(strValue);

            }
            if (table.Length > 0)
            {
                // Removes the comma after the last record; an empty table gives "", which leaves
                // the record array empty.
                return table.ToString().Substring(0, table.Length - 1);
            }
            return "";
        }
        /// <summary>
        /// 增加writetm
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="table"></param>
        private static void addWritetm(DataTable dt, StringBuilder table)
        {
            if (!dt.Columns.Contains("writetm"))
            {
                table.Append("\"");
                table.Append("writetm");
                table.Append("\": \"");
                table.Append("");
                table.Append("\",");
            }
        }
        /// <summary>
        /// 增加projectid
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="table"></param>
        private static void addProjectID(DataTable dt, StringBuilder table)
        {
            bool isExcute = dt.Columns.Contains("projectid");
            if (!isExcute)
            {
                table.Append("\"");
                table.Append("projectid");
                table.Append("\": \"");
                table.Append(MisaFen.StaticUtil.softID);
                table.Append("\",");
            }
            // adcd is filled from StaticUtil.dataADCD only when the table lacks that column; an
            // existing adcd column keeps its own values.
            isExcute = dt.Columns.Contains("adcd");
            if (!isExcute)
            {
                table.Append("\"");
                table.Append("adcd");
                table.Append("\": \"");
                table.Append(MisaFen.StaticUtil.dataADCD);
                table.Append("\",");
            }
        }
        /// <summary>
        /// 数据上传
        /// </summary>
        /// <param name="json"></param>
        /// <param name="tableName"></param>
        private static bool uploadData(string json, String tableName)
        {
            string returnResult = null;
            Dictionary<string, string> textDictionary = new Dictionary<string, string>();
            // The JSON is URL-encoded as UTF-8 and sent as the form field "data".
            textDictionary.Add("data", HttpUtility.UrlEncode(json, Encoding.UTF8));
            returnResult = HttpUtil.HttpPost(UPLOAD_DATA_ADDRESS, textDictionary, 10000);
            // A null response is treated as a network failure, and the batch counts as failed.
            bool isExcute = (returnResult == null);
            if (isExcute)
            {
                //网络异常，上传暂停
                CommonUtils.writeLogToFile("上传数据失败！网络异常");
                return false;
            }
            // The response must be JSON with "code" and "info"; only code "1" counts as success.
            // Invalid JSON or a missing key throws, and the exception reaches the entry point's
            // catch block.
            JToken jsonT = JToken.Parse(returnResult);
            String returnCode = jsonT["code"].ToString();
            String msg = jsonT["info"].ToString();
            // Single quotes are removed from the server message before it is logged.
            msg = msg.Replace("'", "");
            isExcute = !"1".Equals(returnCode);
            if (isExcute)
            {
                CommonUtils.writeLogToFile("上传数据失败！错误信息为：" + msg);
                return false;

            }

            return true;
        }
        /// <summary>
        /// 上传文件
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="dt"></param>
        private static void uploadFileData(String tableName, DataTable dt)
        {
            // Looks up the featuremedia records whose pmid belongs to the rows in this batch.
            DataTable featuremediaDt = findFeaturemediaYDatas(tableName, dt);
            bool isExcute = featuremediaDt != null && featuremediaDt.Rows.Count > 0;
            if (isExcute)
            {
                for (int i = 0; i < featuremediaDt.Rows.Count; i++)
                {
                    DataTable tempdt = featuremediaDt.Clone();
                    tempdt.ImportRow(featuremediaDt.Rows[i]);

                    // Each media record is sent alone as table "featuremedia", with
                    // "pmid,orderindex" as the key and "path" as the file column.
                    string json = combineSingleChildTaskJson(tempdt, "featuremedia", "pmid,orderindex", "path");
                    isExcute = (json != null && json.Trim().Length > 0);
                    if (isExcute) {
                        Dictionary<string, string> filePathDic = new Dictionary<string, string>();
                        // Backslashes become forward slashes. The stored path is taken relative to
                        // the application base directory when the file is read.
                        filePathDic.Add("path", featuremediaDt.Rows[i]["path"].ToString().Replace('\\', '/'));
                        // The server response is discarded, so a failed media upload never adds
                        // the table to returnList.
                        uploadFileData(json, UPLOAD_FILE_DATA_ADDRESS, filePathDic);
                    }
                }
            }
        }
        private static DataTable findFeaturemediaYDatas(string tableName, DataTable dt)
        {
            string pmids = combinePmids(dt);
            DataTable returnDt = findFeaturemediaDataByPmid(pmids, tableName);
            return returnDt;
        }
        /// <summary>
        /// 根据pmid查询数据
        /// </summary>
        /// <param name="pmids"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        private static DataTable findFeaturemediaDataByPmid(string pmids, string tableName)
        {
            String sql = "select * from featuremedia where pmid in ({0})";
            // The pmids are inserted as given; combinePmids has already quoted and escaped them.
            sql = String.Format(sql, pmids);
            DataTable dt = PgsqlHelper.GetDataTable(sql);
            return dt;
        }
        /// <summary>
        /// 数据上传
        /// </summary>
        /// <param name="json"></param>
        /// <param name="uploadAddress"></param>
        /// <param name="filePathDic"></param>
        /// <returns></returns>
        private static String uploadFileData(String json, String uploadAddress, Dictionary<String, String> filePathDic)
        {
            Dictionary<String, byte[]> fileDatas = new Dictionary<String, byte[]>();
            //读取本地文件读取为字节流
            foreach (KeyValuePair<string, string> kv in filePathDic)
            {
                try
                {
                    // The file location is the base directory string joined directly to the stored
                    // relative path.
                    FileStream fileStream = new FileStream(mutiFilePath + kv.Value, FileMode.Open, FileAccess.Read);
                    byte[] fileDataBuffer = new byte[fileStream.Length];
                    // The whole file is read into a buffer sized to the stream length.
                    fileStream.Read(fileDataBuffer, 0, fileDataBuffer.Length);
                    fileStream.Close();
                    fileStream.Dispose();
                    // A file that cannot be read is skipped without a log entry. The request is
                    // still sent with the data field but no file part.
                    fileDatas.Add(kv.Key, fileDataBuffer);
                }
                catch (Exception e)
                {

                }
            }
            //定义HttpRequestClient类型对象
            MultFileHttpRequestClient client = new MultFileHttpRequestClient();
            //添加字段信息
            client.SetFieldValue("data", json);
            //添加文件
            foreach (KeyValuePair<string, byte[]> ks in fileDatas)
            {
                // The file part uses the dictionary key ("path") as its field name, the file name
                // from the stored path, and a generic binary content type.
                client.SetFieldValue(ks.Key, Path.GetFileName(filePathDic[ks.Key]), "application/octet-stream", ks.Value);
            }

            //上传请求
            string str = client.Upload(uploadAddress);
            // The raw server response is returned to the caller without any checks.
            return str;
        }
    }
    
}
