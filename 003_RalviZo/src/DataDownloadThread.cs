/*
 * Pulls rows for a configured list of tables from a remote HTTP endpoint and writes them into the
 * local database, resuming each table from a checkpoint kept in datasynpoint. A background thread
 * reads settings from datasynparams, builds a TablesDTO per table from SHOW COLUMNS, clamps stale
 * checkpoints, then starts a timer that fires at once and every rate milliseconds. Each tick
 * queues one thread-pool job per idle table, and the job keeps requesting batches until a request
 * yields no rows. Each batch is filtered to known columns, attachment lists in a filepath field
 * become extra gpsmuti rows, rows are updated or inserted by primary key, and the checkpoint moves
 * to the last row's writetm. All state lives in static fields shared by the timer callback and the
 * pool jobs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MisaFen;
using System.Data;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.IO;
using System.Threading;

namespace RalviZo
{
    public class DataDownloadThread
    {
        private static string DOWNLOAD_DATA_OLD = "/soldetec/api/v1/downloadGps";
        /// <summary>
        /// Endpoint path used when the configured server value starts with "gps".
        /// </summary>
        private static string DOWNLOAD_DATA_NEW = "/api/v1/data/synchron";

        /// <summary>
        /// Full request URL, built once by initGlobalVariable before the timer starts.
        /// </summary>
        private static string DOWNLOAD_DATA = "";
        private static string PROJECTID = "";
        private static string ADCD = "";

        /// <summary>
        /// Rows requested per batch, sent as "num"; a datanum setting replaces it.
        /// </summary>
        private static int dataNum = 100;
        /// <summary>
        /// Milliseconds to pause after a request returns nothing; the sleeptime setting is given in
        /// seconds and multiplied by 1000.
        /// </summary>
        private static int sleepTime = 1000;
        private static string dbName = "gpscenterslfh";
        /// <summary>
        /// Comma-separated table names; getTaskList makes one task per entry.
        /// </summary>
        private static string tableNames = "gpsreal,gpswarn,gpsmedia";
        /// <summary>
        /// Timer period in milliseconds, default 60000; the rate setting is in seconds, so a value
        /// of 30 gives 30000.
        /// </summary>
        private static int rate = 1000 * 60;

        /// <summary>
        /// Keys looked up in datasynparams.paramKey by findGlobalParams.
        /// </summary>
        private const string DATA_NUM = "datanum";
        private const string SLEEP_TIME = "sleeptime";
        private const string DB_NAME = "dbname";
        private const string TABLE_NAMES = "tablenames";
        private const string RATE = "rate";

        /// <summary>
        /// Describes the gpsmuti table that receives the rows split out of filepath values; it is
        /// saved with isUpdate false, so it never gets a checkpoint.
        /// </summary>
        private static TablesDTO mutiDto;

        /// <summary>
        /// Held in a static field so the timer stays referenced; a System.Threading.Timer with no
        /// live reference can be collected and stop firing.
        /// </summary>
        private static System.Threading.Timer t1;

        /// <summary>
        /// One TablesDTO per configured table; each DTO is reused by every batch of its table and
        /// carries that batch's checkpoint value and row count.
        /// </summary>
        private static List<TablesDTO> downloadDataTaskList;

        /// <summary>
        /// Maps table name to whether it is idle: startTask sets false before queuing a job and
        /// startDownloadData sets true when the job ends, so a tick skips tables whose previous job
        /// is still running.
        /// </summary>
        private static Dictionary<string, bool> taskDic;
        /// <summary>
        /// Returns at once; setup and the timer start run on a new thread.
        /// </summary>
        public void startDownLoadDataThread()
        {
            ThreadStart ts = new ThreadStart(findDataAndstartDownloadDataThread);
            Thread t = new Thread(ts);
            t.Start();
        }

        private void findDataAndstartDownloadDataThread()
        {
            CommonUtils.writeDataLogToLogFile("数据同步线程开始！");
            // Without a server address nothing is set up and no timer is created.
            if (string.IsNullOrWhiteSpace(MisaFen.StaticUtil.lhproject.serverForGpsupload))
            {
                CommonUtils.writeDataLogToLogFile("服务器地址为空！");
                return;
            }
            // Order matters: settings load before getTaskList reads tableNames, the task list
            // exists before initPointTm and initTaskDic walk it, and the timer comes last so its
            // first tick sees a complete taskDic.
            initGlobalVariable();
            downloadDataTaskList = getTaskList();
            initPointTm();

            initMutiDto();

            initTaskDic();
            // Due time 0 runs the first tick immediately; later ticks follow every rate
            // milliseconds.
            t1 = new System.Threading.Timer(startTask, null, 0, rate);
        }

        private void initGlobalVariable()
        {
            // A server value starting with "gps" selects DOWNLOAD_DATA_NEW; any other value
            // selects DOWNLOAD_DATA_OLD.
            if (!string.IsNullOrWhiteSpace(MisaFen.StaticUtil.lhproject.serverForGpsupload) && MisaFen.StaticUtil.lhproject.serverForGpsupload.StartsWith("gps"))
            {
                DOWNLOAD_DATA = "http://" + MisaFen.StaticUtil.lhproject.serverForGpsupload + DOWNLOAD_DATA_NEW;
            }
            else
            {
                DOWNLOAD_DATA = "http://" + MisaFen.StaticUtil.lhproject.serverForGpsupload + DOWNLOAD_DATA_OLD;
            }
            PROJECTID = MisaFen.StaticUtil.lhproject.projectId;
            ADCD = MisaFen.StaticUtil.dataADCD;
            // Runs last so the parameter table can override the defaults held in the static
            // fields.
            findGlobalParams();

        }

        private void findGlobalParams()
        {
            // A missing key keeps the current default, but a value that fails int.Parse throws and
            // skips every setting after it; with an unparseable datanum the sleep time, database,
            // table list and rate all keep their defaults.
            try
            {
                String str = findParamValueByParamKey(DATA_NUM);
                dataNum = str == null ? dataNum : int.Parse(str);
                String str2 = findParamValueByParamKey(SLEEP_TIME);
                sleepTime = str2 == null ? sleepTime : int.Parse(str2)*1000;
                String str3 = findParamValueByParamKey(DB_NAME);
                dbName = str3 == null ? dbName : str3;
                String str4 = findParamValueByParamKey(TABLE_NAMES);
                tableNames = str4 == null ? tableNames : str4;
                String str5 = findParamValueByParamKey(RATE);
                rate = str5 == null ? rate : int.Parse(str5)*1000;
            }
            catch (Exception)
            {
            }
        }


        private String findParamValueByParamKey(String paramKey)
        {
            // Only the first matching row is used; no row or no result gives null, which
            // findGlobalParams treats as keep the default.
            String sql = "select paramValue from datasynparams  where paramKey='" + paramKey + "'";
            DataTable dt = LHSql.GetDataTable(sql);
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            return dt.Rows[0]["paramValue"].ToString();
        }
        /// <summary>
        /// For each table, moves a stored checkpoint forward when getTimeByAdcd finds it older than
        /// the allowed look-back, updating the existing datasynpoint row or inserting one with
        /// downNumber 0. When no row exists findTbzdValue supplies a time three days back, so any
        /// rule that clamps it leads to a new row.
        /// </summary>
        private void initPointTm()
        {
            foreach (TablesDTO dto in downloadDataTaskList)
            {
                bool flag = false;
                string tm = findTbzdValue(dto.tableName);
                // flag stays false when the time is within range, when no ADCD rule matches, or
                // when parsing fails, and then nothing is written.
                tm = getTimeByAdcd(tm,ref  flag);
                if (flag)
                {
                    // Existence of a datasynpoint row for the table decides between update and
                    // insert.
                    DataTable dt = findTbzdID(dto.tableName);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        string sql = "update datasynpoint set value='" + tm
                            + "',writetm=SYSDATE() where tableName='" + dto.tableName + "'"; ;
                        LHSql.ExecuteNoneResult(sql.ToString());
                    }
                    else
                    {
                        dto.tbzdValues = tm;
                        dto.dataNumber = 0;
                        insertPointB(dto);
                    }
                }
            }
        }


        /// <summary>
        /// Clamps a checkpoint time to a look-back window chosen by how many trailing zeros ADCD
        /// has: at least 13 allow one day, 11 or 12 allow two, 9 or 10 allow three, anything else
        /// leaves the time as it is. Example: with 11 trailing zeros and a checkpoint five days
        /// old, the result is now minus two days and flag becomes true. An unparseable time returns
        /// null.
        /// </summary>
        private String getTimeByAdcd(string tm, ref bool flag)
        {
            try
            {
                DateTime dt = DateTime.Parse(tm);
                if (ADCD == "000000000000000" || ADCD.EndsWith("0000000000000"))
                {
                    DateTime d = DateTime.Now.AddDays(-1);
                    if (dt < d)
                    {
                        dt = d;
                        flag = true;
                    }
                }
                else if (ADCD.EndsWith("00000000000"))
                {
                    DateTime d = DateTime.Now.AddDays(-2);
                    if (dt < d)
                    {
                        dt = d;
                        flag = true;
                    }
                }
                else if (ADCD.EndsWith("000000000"))
                {
                    DateTime d = DateTime.Now.AddDays(-3);
                    if (dt < d)
                    {
                        dt = d;
                        flag = true;
                    }
                }
                // Millisecond format, unlike the seconds-only fallback in findTbzdValue.
                return dt.ToString("yyyy-MM-dd HH:mm:ss.fff");
            }
            catch (Exception)
            {
                return null;
            }
        }


        private void initTaskDic()
        {
            // Every table starts idle; Add throws on a duplicate table name, which ends setup
            // before the timer is created.
            taskDic = new Dictionary<string, bool>();
            for (int i = 0; i < downloadDataTaskList.Count; i++)
            {
                taskDic.Add(downloadDataTaskList[i].tableName, true);
            }
        }

        /// <summary>
        /// Timer callback: queues at most one job per idle table and marks the table busy before
        /// queuing, so a job still draining a table is not joined by a second one from a later
        /// tick.
        /// </summary>
        private void startTask(object obj)
        {
            for (int i = 0; i < downloadDataTaskList.Count; i++)
            {
                TablesDTO dto = downloadDataTaskList[i];
                if (taskDic[dto.tableName])
                {
                    taskDic[dto.tableName] = false;
                    ThreadPool.QueueUserWorkItem(new WaitCallback(startDownloadData), dto);
                }
            }
        }
        private void startDownloadData(object obj)
        {
            TablesDTO dto = (TablesDTO)obj;
            // Drains the table in batches; only after the last batch does the table become idle
            // again, and handleTaskForCommon catches its own exceptions so this reset is reached.
            handleTask(dto);
            taskDic[dto.tableName] = true;
        }

        private void handleTask(TablesDTO dto)
        {

            // Stops on the first batch with no rows, whether the server had nothing newer, the
            // request failed, or an exception was logged; any batch with rows leads to another
            // request from the updated checkpoint.
            while (true)
            {
                int dataNum = handleTaskForCommon(dto);
                if (dataNum <= 0)
                {
                    break;
                }
            }
        }

        private int handleTaskForCommon(TablesDTO dto)
        {
            // Reset so a batch that saves nothing leaves no count behind for the checkpoint
            // update.
            dto.dataNumber = 0;
            int dataNum = 0;
            try
            {
                // The returned string is the JSON request body.
                string json = combineFindSql(dto);
                if (json != null)
                {
                    List<SingleRecordDTO> list = downloadData(json, dto);
                    if (list != null && list.Count > 0)
                    {
                        saveDataToDatabase(list, dto);
                        // Saving does not change list.Count, so this is the number of parsed rows
                        // in the batch.
                        dataNum = list.Count;
                    }
                }
            }
            catch (Exception e)
            {
                CommonUtils.writeDataLogToLogFile(e + "");
            }
            return dataNum;
        }

        /// <summary>
        /// Builds one task per comma-separated name, each with its primary keys, auto-increment
        /// columns and accepted column names read from the local table; the checkpoint field is
        /// fixed to writetm.
        /// </summary>
        private List<TablesDTO> getTaskList()
        {
            string[] strs = tableNames.Split(',');
            List<TablesDTO> downloadDataTaskList = new List<TablesDTO>();
            for (int i = 0; i < strs.Length; i++)
            {
                TablesDTO dto = new TablesDTO();
                dto.tableName = strs[i];
                dto.pks = getPksByTableName(strs[i]);
                dto.autoID = addAutoID(strs[i]);
                // Field whose value in the last row of a batch becomes the new checkpoint;
                // combineTbzdValue would join several comma-separated fields with commas.
                dto.tbzds = "writetm";
                dto.columnList = getColumnInfo(strs[i]);
                downloadDataTaskList.Add(dto);
            }
            return downloadDataTaskList;
        }

        /// <summary>
        /// gpsmuti gets no tbzds; its rows are saved with isUpdate false and never reach the
        /// checkpoint code.
        /// </summary>
        private void initMutiDto()
        {
            mutiDto = new TablesDTO();
            mutiDto.tableName = "gpsmuti";
            mutiDto.pks = getPksByTableName("gpsmuti");
            mutiDto.autoID = addAutoID("gpsmuti");
            mutiDto.columnList = getColumnInfo("gpsmuti");
        }

        /// <summary>
        /// Returns the table's column names in lower case plus mediaindex and filepath, so those
        /// two fields pass parseDataJson's filter even when the table lacks such columns. A missing
        /// or empty table gives an empty list, so no incoming field passes the filter.
        /// </summary>
        private List<string> getColumnInfo(string targerTabelName)
        {
            string columnSql = " SHOW COLUMNS FROM `" + targerTabelName+"`";
            DataTable dt = LHSql.GetDataTable(columnSql);
            List<string> list = new List<string>();
            if (dt == null || dt.Rows.Count == 0)
            {
                return list;
            }
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                list.Add(dt.Rows[i]["Field"].ToString().ToLower());
            }
            list.Add("mediaindex");
            list.Add("filepath");
            return list;
        }

        /// <summary>
        /// Lower-cased names of columns whose Extra is auto_increment; deleteAutoIDValue strips
        /// these from rows that are inserted so the database assigns them.
        /// </summary>
        private List<string> addAutoID(string targerTabelName)
        {
            string columnSql = " SHOW COLUMNS FROM `" + targerTabelName+"`";
            DataTable dt = LHSql.GetDataTable(columnSql);
            List<string> list = new List<string>();
            if (dt == null || dt.Rows.Count == 0)
            {
                return list;
            }
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow dr = dt.Rows[i];
                if ("auto_increment".Equals(dr["Extra"].ToString()))
                {
                    list.Add(dr["Field"].ToString().ToLower());
                }
            }
            return list;
        }
        /// <summary>
        /// Lower-cased names of columns whose Key is PRI; these drive both the existence check and
        /// the WHERE clause of updates.
        /// </summary>
        private List<string> getPksByTableName(string targerTabelName)
        {
            List<string> pkList = new List<string>();
            string columnSql = " SHOW COLUMNS FROM `" + targerTabelName +"`";
            DataTable dt = LHSql.GetDataTable(columnSql);
            if (dt == null || dt.Rows.Count == 0)
            {
                return pkList;
            }
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow dr = dt.Rows[i];
                if ("PRI".Equals(dr["Key"].ToString()))
                {
                    pkList.Add(dr["Field"].ToString().ToLower());
                }
            }
            return pkList;
        }

        /// <summary>
        /// Example with defaults: {"database":
        /// "gpscenterslfh","tablename":"gpsreal","adcd":"…","writetm":"&lt;checkpoint&gt;","sysid":"…","num":"100"},
        /// with num sent as a string.
        /// </summary>
        private string combineFindSql(TablesDTO dto)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("{\"database\": \"");
            builder.Append(dbName);
            builder.Append("\",\"tablename\":\"");
            builder.Append(dto.tableName);
            builder.Append("\",\"adcd\":\"");
            builder.Append(ADCD);
            builder.Append("\",\"writetm\":\"");
            // Read fresh from datasynpoint on every batch, so each batch starts where the previous
            // batch's checkpoint update left off.
            builder.Append(findTbzdValue(dto.tableName));
            builder.Append("\",\"sysid\":\"");
            builder.Append(PROJECTID);
            builder.Append("\",\"num\":\"");
            builder.Append(dataNum);
            builder.Append("\"}");
            return builder.ToString();
        }

        /// <summary>
        /// Returns the stored checkpoint for a table, or now minus three days to the second when
        /// there is no row or the value is blank.
        /// </summary>
        private string findTbzdValue(string tableName)
        {
            string sql = "select value from datasynpoint where tableName='" + tableName + "'";
            DataTable dt = LHSql.GetDataTable(sql);
            if (dt == null || dt.Rows.Count == 0 || string.IsNullOrWhiteSpace(dt.Rows[0]["value"].ToString()))
            {
                DateTime dtime = DateTime.Now;
                dtime = dtime.AddDays(-3);
                return dtime.ToString("yyyy-MM-dd HH:mm:ss");
            }
            return dt.Rows[0]["value"].ToString();
        }

        private List<SingleRecordDTO> downloadData(string json, TablesDTO dto)
        {
            List<SingleRecordDTO> list = null;
            Dictionary<string, string> dataParams = new Dictionary<string, string>();
            dataParams.Add("data", json);
            // The request JSON goes under the key data, and HttpUtil.HttpPost is given 10000 as
            // its third argument.
            string jsonStr = HttpUtil.HttpPost(DOWNLOAD_DATA, dataParams, 10000);
            // A null reply or the literal text null counts as a network failure: it is logged, the
            // worker pauses sleepTime milliseconds, and the null result ends this table's batch
            // loop.
            if (jsonStr == null || "null".Equals(jsonStr))
            {
                CommonUtils.writeDataLogToLogFile("网络异常！");
                Thread.Sleep(sleepTime);
            }
            else
            {
                JToken jo = JToken.Parse(jsonStr);
                string code = jo["code"].ToString();
                // Any code other than "1" returns null without logging.
                if ("1".Equals(code))
                {
                    list = parseDataJson(jo["data"].ToString(), dto);
                    if (list == null)
                    {
                        return null;
                    }
                    // Only a non-empty parsed list reaches here, so the last row used for the
                    // checkpoint exists.
                    addTbzdValue(list, dto);
                }
            }
            return list;
        }

        /// <summary>
        /// Expects data to hold a tables array and reads only its first entry's record array. Each
        /// record object becomes a SingleRecordDTO with parallel field and value lists, keeping
        /// only properties whose lower-cased name is in columnList, in their order of appearance.
        /// Empty or missing records, or any parse error, give null.
        /// </summary>
        private List<SingleRecordDTO> parseDataJson(string json, TablesDTO dto)
        {
            try
            {
                JToken jsonArray = JToken.Parse(json);
                string jsonwarn = jsonArray["tables"] + "";
                JArray jj = JArray.Parse(jsonwarn);
                JToken entity = jj[0];
                List<SingleRecordDTO> list = new List<SingleRecordDTO>();
                string str = entity["record"] + "";
                if (str == null || str.Trim().Length == 0)
                {
                    return null;
                }
                JArray j = JArray.Parse((entity["record"] + ""));
                if (j.Count > 0)
                {
                    foreach (var item in j)
                    {
                        SingleRecordDTO singRecordDTO = new SingleRecordDTO();
                        List<String> fieldList = new List<String>();
                        List<String> valueList = new List<String>();
                        foreach (JProperty jp in item)
                        {
                            // Example: {"GpsId":"7","Other":"x"} with gpsid in columnList gives
                            // fields ["gpsid"] and values ["7"].
                            if (dto.columnList.Contains(jp.Name.ToLower()))
                            {
                                fieldList.Add(jp.Name.ToLower());
                                valueList.Add(jp.Value + "");
                            }
                        }
                        singRecordDTO.fields = fieldList;
                        singRecordDTO.values = valueList;
                        list.Add(singRecordDTO);
                    }
                    return list;
                }
                return null;
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Stores the last row's writetm in dto.tbzdValues and the batch size in dto.dataNumber;
        /// updatePointB later writes these as the new checkpoint.
        /// </summary>
        private void addTbzdValue(List<SingleRecordDTO> list, TablesDTO dto)
        {
            string tbzdValue = combineTbzdValue(list[list.Count - 1], dto.tbzds);
            dto.tbzdValues = tbzdValue;
            dto.dataNumber = list.Count;
        }

        /// <summary>
        /// Looks up each comma-separated key in the record and joins the values with commas; with
        /// the single key writetm the result is just that row's writetm.
        /// </summary>
        private string combineTbzdValue(SingleRecordDTO singleRecordDTO, string tbzd)
        {
            string[] tbzds = tbzd.Split(',');
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < tbzds.Length; i++)
            {
                if (builder.Length > 0)
                {
                    builder.Append(",");
                }
                builder.Append(getTbzdValueByKey(tbzds[i], singleRecordDTO));
            }
            return builder.ToString();
        }

        /// <summary>
        /// Exact, case-sensitive match against the lower-cased field names; a missing field yields
        /// an empty string.
        /// </summary>
        private string getTbzdValueByKey(string singleTbzd, SingleRecordDTO singleRecordDTO)
        {
            for (int i = 0; i < singleRecordDTO.fields.Count; i++)
            {
                if (singleTbzd.Equals(singleRecordDTO.fields[i]))
                {
                    return singleRecordDTO.values[i];
                }
            }
            return "";
        }

        /// <summary>
        /// For gpswarn, gpsmedia and gpsreal, turns each row's filepath JSON array into separate
        /// gpsmuti rows: every element gets a deep copy of the row with filepath and multitype
        /// removed and mediaindex (its array position), filepath (its id) and multitype (its type)
        /// appended. The filepath field is then taken out of the original row, and the new rows are
        /// saved without touching any checkpoint.
        /// </summary>
        private void handleGpsmuti(List<SingleRecordDTO> list, TablesDTO dto)
        {
            if ("gpswarn".Equals(dto.tableName) || "gpsmedia".Equals(dto.tableName) || "gpsreal".Equals(dto.tableName))
            {
                List<SingleRecordDTO> mutiRecodeList = new List<SingleRecordDTO>();
                for (int i = 0; i < list.Count; i++)
                {
                    int filePathIndex = -1;
                    int multitypeIndex = -1;
                   // Rows without a filepath field are left unchanged.
                   getFilePathAndMultitypeIndex(list[i], out filePathIndex, out multitypeIndex);
                   if (filePathIndex == -1)
                   {
                       continue;
                   }
                    if (!string.IsNullOrWhiteSpace(list[i].values[filePathIndex])){
                        List<string[]> pathlist = parseFilePathValue(list[i].values[filePathIndex]);
                        if (pathlist != null && pathlist.Count > 0)
                        {
                            foreach (var item in pathlist)
                            {
                                // The JSON round trip gives the copy its own field and value
                                // lists, so the removals below do not touch the original row.
                                SingleRecordDTO srd = (SingleRecordDTO)objectClone<SingleRecordDTO>(list[i]);
                                // Removing the lower index first shifts the higher one down by
                                // one, hence the -1. Example: filepath at 2 and multitype at 5
                                // removes index 2, then index 4.
                                if (filePathIndex < multitypeIndex)
                                {
                                    srd.fields.RemoveAt(filePathIndex);
                                    srd.values.RemoveAt(filePathIndex);
                                    srd.fields.RemoveAt(multitypeIndex - 1);
                                    srd.values.RemoveAt(multitypeIndex - 1);

                                }
                                else
                                {
                                    srd.fields.RemoveAt(multitypeIndex);
                                    srd.values.RemoveAt(multitypeIndex);
                                    srd.fields.RemoveAt(filePathIndex - 1);
                                    srd.values.RemoveAt(filePathIndex - 1);
                                }
                                // Example: a filepath of
                                // [{"id":"a","type":"1"},{"id":"b","type":"2"}] produces two rows
                                // with mediaindex 0 and 1, filepath a and b, multitype 1 and 2.
                                srd.fields.Add("mediaindex");
                                srd.values.Add(item[0]);
                                srd.fields.Add("filepath");
                                srd.values.Add(item[1]);
                                srd.fields.Add("multitype");
                                srd.values.Add(item[2]);
                                mutiRecodeList.Add(srd);
                            }
                        }
                    }
                        // Runs whether or not the filepath value was empty or parseable, so the
                        // source table's insert or update does not carry this field.
                        if (list[i].fields.Contains("filepath"))
                        {
                            list[i].fields.RemoveAt(filePathIndex);
                            list[i].values.RemoveAt(filePathIndex);
                        }
                    
                }
                // isUpdate false: gpsmuti rows are upserted by mutiDto's keys but move no
                // checkpoint.
                saveDataToDatabaseForCommon(mutiRecodeList, mutiDto,false);
            }
        }

        /// <summary>
        /// Finds the last position of each field by case-insensitive name; -1 means absent.
        /// </summary>
        private void getFilePathAndMultitypeIndex(SingleRecordDTO singleRecordDTO, out int filePathIndex, out int multitypeIndex)
        {
            filePathIndex = -1;
            multitypeIndex = -1;
            for (int i = 0; i < singleRecordDTO.fields.Count; i++)
            {
                if ("multitype".Equals(singleRecordDTO.fields[i].ToLower()))
                {
                    multitypeIndex = i;
                }
                if ("filepath".Equals(singleRecordDTO.fields[i].ToLower()))
                {
                    filePathIndex = i;
                }
            }
        }

        /// <summary>
        /// Turns a JSON array into [position, id, type] triples. Text that is not a JSON array, or
        /// an element without id or type, ends parsing with whatever triples were collected so far.
        /// </summary>
        private List<string[]> parseFilePathValue(string json)
        {
            //此处使用catch控制逻辑代码，会影响性能。
            List<string[]> list = new List<string[]>();

            try
            {
                JArray jsonArray = JArray.Parse(json);
                if (jsonArray.Count > 0)
                {
                    for (int i = 0; i < jsonArray.Count; i++)
                    {
                        JToken token = jsonArray[i];
                        string[] temp = new string[3];
                        temp[0] = i+"";
                        temp[1] = token["id"].ToString();
                        temp[2] = token["type"].ToString();
                        list.Add(temp);
                    }
                }
            }
            catch (Exception)
            {
            }
            return list;
        }


        private void handleWaringMedia(List<SingleRecordDTO> list, TablesDTO dto)
        {
            //处理告警：JSON数据静态预警有，动态预警没有；
            if ("gpswarn".Equals(dto.tableName) || "gpsmedia".Equals(dto.tableName) || "gpsreal".Equals(dto.tableName))
            {
                List<SingleRecordDTO> mutiRecodeList = listClone<SingleRecordDTO>(list);
                int index = -1;
                int filePathIndex = -1;
                for (int i = 0; i < list[0].fields.Count; i++)
                {
                    if ("mediaindex".Equals(list[0].fields[i].ToLower()))
                    {
                        index = i;
                    }
                    if ("filepath".Equals(list[0].fields[i].ToLower()))
                    {
                        filePathIndex = i;
                    }
                }
               
                for (int i = 0; i < list.Count; i++)
                {
                    if (index > -1)
                    {
                        list[i].fields.RemoveAt(index);
                        list[i].values.RemoveAt(index);
                    }
                    if (filePathIndex > -1)
                    {
                        list[i].fields.RemoveAt(filePathIndex);
                        list[i].values.RemoveAt(filePathIndex);
                    }
                }

                removeWaringMediaRepeatData(list, dto);
              
                removeEmptyValueForMuti(mutiRecodeList,index);
                if (mutiRecodeList != null && mutiRecodeList.Count > 0)
                {
                    int roleIdIndex = -1;
                    for (int i = 0; i < mutiRecodeList[0].fields.Count; i++)
                    {
                        if ("roleid".Equals(mutiRecodeList[0].fields[i].ToLower()))
                        {
                            roleIdIndex = i;
                        }
                    }
                    for (int i = 0; i < mutiRecodeList.Count; i++)
                    {
                        if (roleIdIndex > -1)
                        {
                            mutiRecodeList[i].fields.RemoveAt(roleIdIndex);
                            mutiRecodeList[i].values.RemoveAt(roleIdIndex);
                        }
                    }
                }
            }
        }


        private void removeEmptyValueForMuti(List<SingleRecordDTO> list,int mediaIndexNum)
        {
            if (mediaIndexNum > -1)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    if (string.IsNullOrWhiteSpace(list[i].values[mediaIndexNum]))
                    {
                        list.RemoveAt(i);
                        i--;
                    }
                }
            }
        }

        private void removeWaringMediaRepeatData(List<SingleRecordDTO> list, TablesDTO dto)
        {
            int gpsIdNum = -1;
            int gpstmNum = -1;
            for (int i = 0; i < list[0].fields.Count; i++)
            {
                if ("gpsid".Equals(list[0].fields[i].ToLower()))
                {
                    gpsIdNum = i;
                }
                if ("tm".Equals(list[0].fields[i].ToLower()))
                {
                    gpstmNum = i;
                }
            }
            if (gpsIdNum == -1 || gpstmNum == -1)
            {
                return;
            }
            for (int i = 0; i < list.Count; i++)
            {
                string gpsidValue = list[i].values[gpsIdNum];
                string gpstmValue = list[i].values[gpstmNum];
                for (int j = i + 1; j < list.Count; j++)
                {
                    if (gpsidValue.Equals(list[j].values[gpsIdNum]) && gpstmValue.Equals(list[j].values[gpstmNum]))
                    {
                        list.RemoveAt(j);
                        j--;
                    }
                }
            }
        }
        /**
        * 深度复制List
        */
        private List<T> listClone<T>(Object List)
        {
            return JsonConvert.DeserializeObject<List<T>>(JsonConvert.SerializeObject(List));
        }

        /**
         *深度复制单个对象
         */
        private Object objectClone<T>(Object obj)
        {
            // Deep copy by serializing to JSON and back; the result is typed object and callers
            // cast it.
            return JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(obj));
        }

        /// <summary>
        /// Entry point for a parsed batch: splits attachments into gpsmuti first, because that step
        /// removes filepath from the rows, then upserts the rows and advances the checkpoint.
        /// </summary>
        private void saveDataToDatabase(List<SingleRecordDTO> list, TablesDTO dto)
        {
            //当无报警，不执行下面的逻辑；
            if (list == null || list.Count <= 0)
            {
                return;
            }
            //处理 告警附件mulityType字段的处理
            handleGpsmuti(list, dto);
            // handleGpsmuti does not change the row count, so this equals the batch size set by
            // addTbzdValue.
            dto.dataNumber = list.Count;
            saveDataToDatabaseForCommon(list, dto,true);
        }

        /// <summary>
        /// Runs each statement separately; with isUpdate true and at least one statement run, the
        /// table's checkpoint and downNumber are updated afterwards, while no statements means no
        /// checkpoint change.
        /// </summary>
        private void saveDataToDatabaseForCommon(List<SingleRecordDTO> list, TablesDTO dto,bool isUpdate)
        {
            List<string> singleChildTaskDataSqlList = getSingleChildTaskDataSql(list, dto);
            if (singleChildTaskDataSqlList != null && singleChildTaskDataSqlList.Count > 0)
            {
                foreach (var item in singleChildTaskDataSqlList)
                {
                    LHSql.ExecuteNoneResult(item);
                }
                if (isUpdate)
                {
                    updateSinglePointBDatas(dto);
                }
            }

        }

        /// <summary>
        /// Chooses per row between UPDATE, when a row with the same primary key values exists, and
        /// INSERT otherwise. Before an insert, auto-increment fields are removed so the database
        /// assigns them, and a row left with no fields is skipped.
        /// </summary>
        private List<string> getSingleChildTaskDataSql(List<SingleRecordDTO> list, TablesDTO dto)
        {
            List<String> sqllist = new List<String>();
            foreach (var record in list)
            {
                bool isExist = isExistRecordByPK(record, dto);
                if (isExist)
                {
                    string updateSql = getSingleRecordUpdateSql(record, dto);
                    sqllist.Add(updateSql);
                }
                else
                {
                    if (dto.autoID != null && dto.autoID.Count > 0)
                    {
                        deleteAutoIDValue(record, dto.autoID);
                    }
                    if (record.fields.Count <= 0)
                    {
                        continue;
                    }
                    string insertSql = getSingleRecordInsertSql(record, dto);
                    sqllist.Add(insertSql);
                }
            }
            return sqllist;
        }

        /// <summary>
        /// Builds `pk`='value' conditions joined by and and runs a select; a row lacking any
        /// primary key field counts as not existing and goes to insert, and any non-null result
        /// means the row exists.
        /// </summary>
        private bool isExistRecordByPK(SingleRecordDTO record, TablesDTO dto)
        {
            string Q1 = "`";
            string Q2 = "`";
            List<String> pks = dto.pks;
            StringBuilder conditionBuilder = new StringBuilder();
            if (pks != null && pks.Count > 0)
            {
                foreach (var pk in pks)
                {
                    bool isFind = false;
                    for (int i = 0; i < record.fields.Count; i++)
                    {
                        if (pk.Equals(record.fields[i]))
                        {
                            isFind = true;
                            if (conditionBuilder.Length > 0)
                            {
                                conditionBuilder.Append(" and ");
                            }
                            conditionBuilder.Append(Q1).Append(pk).Append(Q2).Append("='").Append(escapeSqlValue(record.values[i])).Append("'");
                        }
                    }
                    if (!isFind)
                    {
                        return false;
                    }
                }
            }
            string sql = "select * from " + Q1 + dto.tableName + Q2 + " where " + conditionBuilder.ToString();
            Object obj = LHSql.GetSingleValue(sql);
            if (obj == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Primary key fields go into the WHERE clause with their values escaped; every other field
        /// goes into SET through addSigleQuote2. Example: fields gpsid (key), tm, speed with values
        /// 7, t and an empty string give update `gpsreal` set `tm`='t',`speed`=null where
        /// `gpsid`='7'.
        /// </summary>
        private string getSingleRecordUpdateSql(SingleRecordDTO record, TablesDTO dto)
        {
            StringBuilder filedBuilder = new StringBuilder();
            StringBuilder conditionBuilder = new StringBuilder();
            string Q1 = "`";
            string Q2 = "`";
            for (int i = 0; i < record.fields.Count; i++)
            {
                bool isS = false;
                foreach (var pk in dto.pks)
                {
                    if (pk.Equals(record.fields[i]))
                    {
                        isS = true;
                        if (conditionBuilder.Length > 0)
                        {
                            conditionBuilder.Append(" and ");
                        }
                        conditionBuilder.Append(Q1).Append(pk).Append(Q2).Append("='").Append(escapeSqlValue(record.values[i])).Append("'");
                        break;
                    }
                }
                if (!isS)
                {
                    if (filedBuilder.Length > 0)
                    {
                        filedBuilder.Append(",");
                    }
                    filedBuilder.Append(Q1).Append(record.fields[i]).Append(Q2).Append("=").Append(addSigleQuote2(record.values[i]));
                }
            }
            string sql = "update " + Q1 + dto.tableName + Q2 + " set " + filedBuilder.ToString() + " where " + conditionBuilder.ToString();
            return sql;
        }

        /// <summary>
        /// Removes fields whose names are in autoID; i-- re-checks the position that the next field
        /// moved into.
        /// </summary>
        private void deleteAutoIDValue(SingleRecordDTO record, List<String> autoID)
        {
            for (int i = 0; i < record.fields.Count; i++)
            {
                foreach (var item in autoID)
                {
                    if (item.Equals(record.fields[i]))
                    {
                        record.fields.RemoveAt(i);
                        record.values.RemoveAt(i);
                        i--;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Each column and value is prefixed with a comma, and Substring(1) drops the first one.
        /// Example: fields a and b with values 1 and an empty string give INSERT INTO `t` (`a`,`b`)
        /// VALUES('1',null).
        /// </summary>
        private string getSingleRecordInsertSql(SingleRecordDTO record, TablesDTO dto)
        {
            StringBuilder builder = new StringBuilder("INSERT INTO ");
            StringBuilder filedBuilder = new StringBuilder();
            StringBuilder valueBuilder = new StringBuilder();
            string Q1 = "`";
            string Q2 = "`";
            for (int i = 0; i < record.fields.Count; i++)
            {
                filedBuilder.Append(",").Append(Q1).Append(record.fields[i]).Append(Q2);
                valueBuilder.Append(",").Append(addSigleQuote2(record.values[i]));
            }
            builder.Append(Q1).Append(dto.tableName).Append(Q2).Append(" (").Append(filedBuilder.ToString().Substring(1)).Append(") VALUES(").Append(valueBuilder.ToString().Substring(1)).Append(")");
            return builder.ToString();


        }

        /// <summary>
        /// Null and empty strings become unquoted SQL null; other values have JSON escapes undone,
        /// then backslashes and quotes escaped, then are wrapped in single quotes.
        /// </summary>
        private string addSigleQuote2(string value)
        {
            if (value == null || "".Equals(value))
            {
                return "null";
            }
            return "'" + escapeSqlValue(replaceJsonSpecailCharacterForDown(value)) + "'";
        }
        /// <summary>
        /// Only a batch with rows moves the checkpoint; an existing datasynpoint row gets its
        /// downNumber increased, otherwise a row is inserted with this batch's count.
        /// </summary>
        private void updateSinglePointBDatas(TablesDTO dto)
        {
            if (dto.dataNumber > 0)
            {
                int downNumber = 0;
                DataTable dt = findTbzdID(dto.tableName);
                if (dt != null && dt.Rows.Count > 0)
                {
                    downNumber = (int)dt.Rows[0]["downNumber"];
                    updatePointB(dto, downNumber);
                }
                else
                {
                    insertPointB(dto);
                }
            }
        }

        /// <summary>
        /// Returns the datasynpoint row for the table, or null when none exists; callers use it
        /// both to test existence and to read downNumber.
        /// </summary>
        private DataTable findTbzdID(string tableName)
        {
            string sql = "select downNumber from datasynpoint where tableName='" + tableName + "'";
            DataTable dt = LHSql.GetDataTable(sql);
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            return dt;
        }

        /// <summary>
        /// addSigleQuote appends a trailing comma to each value, so the pieces line up as
        /// tableName, value, downNumber, SYSDATE().
        /// </summary>
        private void insertPointB(TablesDTO dto)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("INSERT into datasynpoint");
            builder.Append("(tableName,value,downNumber,writetm)VALUES(");
            builder.Append(addSigleQuote(dto.tableName));
            builder.Append(addSigleQuote(dto.tbzdValues));
            builder.Append(dto.dataNumber);
            builder.Append(",");
            builder.Append("SYSDATE()");
            builder.Append(")");
            LHSql.ExecuteNoneResult(builder.ToString());
        }

        private void updatePointB(TablesDTO dto, int downNumber)
        {
            // Running total of rows downloaded for the table. Example: a stored 40 and a batch of
            // 100 write 140.
            downNumber += dto.dataNumber;
            string sql = "update datasynpoint set value='" + escapeSqlValue(dto.tbzdValues)
                       + "',downNumber=" + downNumber + ",writetm=SYSDATE() where tableName='" + dto.tableName + "'"; ;
            LHSql.ExecuteNoneResult(sql.ToString());
        }


        /// <summary>
        /// Quotes and escapes a value and adds a trailing comma for the next value in a VALUES
        /// list; only null becomes SQL null, while an empty string stays ''.
        /// </summary>
        private string addSigleQuote(string value)
        {
            if (value == null)
            {
                return "null,";
            }
            return "'" + escapeSqlValue(value) + "',";
        }

        /// <summary>
        /// Doubles backslashes and single quotes; null passes through. Example: it's\x becomes
        /// it''s\\x.
        /// </summary>
        private string escapeSqlValue(string value)
        {
            if (value == null)
            {
                return null;
            }
            return value.Replace("\\", "\\\\").Replace("'", "''");
        }


        private void saveErrorRecord(string taskId, string tableId, string taskName, string data, int number, string filePathJson, string tyswTaskId)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("INSERT into failrecord_b");
            builder.Append("(id,taskId,tableId ,taskName,data,dataNumber,filePathJson,tyswTaskId,time,writetm)VALUES(");
            Guid guid = Guid.NewGuid();
            builder.Append(addSigleQuote(guid.ToString()));
            builder.Append(addSigleQuote(taskId));
            builder.Append(addSigleQuote(tableId));
            builder.Append(addSigleQuote(taskName));
            builder.Append(addSigleQuote(data));
            builder.Append(number);
            builder.Append(",");
            builder.Append(addSigleQuote(filePathJson));
            builder.Append(addSigleQuote(tyswTaskId));
            builder.Append("SYSDATE(),");
            builder.Append("SYSDATE()");
            builder.Append(")");
            LHSql.ExecuteNoneResult(builder.ToString());
        }

        /// <summary>
        /// 替换特殊值,用于写JSON
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private string replaceJsonSpecailCharacterForDown(string value)
        {
            if (value == null)
            {
                return null;
            }
            // Undoes the JSON escapes \\, \" and \/ in that order. Example: a\\b\"c becomes a\b"c.
            value = value.Replace("\\\\", "\\");
            value = value.Replace("\\\"", "\"");
            value = value.Replace("\\/", "/");

            return value;

        }

        private void writeInfoToFile(string text, string filePath)
        {
            FileStream stream = null;

            System.Text.Encoding encoding = System.Text.Encoding.UTF8;
            byte[] bytes = encoding.GetBytes(text + "\n\r");
            try
            {
                stream = File.OpenWrite(filePath);
                stream.Position = stream.Length;
                stream.Write(bytes, 0, bytes.Length);
            }
            catch (Exception exception)
            {
                Console.WriteLine("文件打开失败{0}", exception.ToString());
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                }
            }
            Console.ReadLine();
        }

    }
}
