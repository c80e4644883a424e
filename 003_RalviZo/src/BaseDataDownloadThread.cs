using MisaFen;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace RalviZo
{
    /// <summary>
    /// 基础数据下载：定时把数据中心里本项目、本区划新写入的图层记录（writetm在同步点之后）
    /// 按pmid写入本地PostGIS表，同步点记在basedatasynpoint.downtm
    /// </summary>
    public class BaseDataDownloadThread
    {
        private static Timer t1;
        private static readonly object taskLock = new object();
        private static int rate = 60000;
        private static int dataNum = 100;

        /// <summary>
        /// 启动基础数据下载线程
        /// </summary>
        public void startDownloadDataThread()
        {
            Thread thread = new Thread(() => { t1 = new Timer(startTask, null, 0, rate); });
            thread.Start();
        }

        private void startTask(object obj)
        {
            // 上一轮未完成时跳过本轮
            if (!Monitor.TryEnter(taskLock))
            {
                return;
            }
            try
            {
                foreach (TablesDTO dto in BaseDataCommon.dataTaskList)
                {
                    while (downloadTableData(dto) >= dataNum)
                    {
                    }
                }
            }
            catch (Exception ex)
            {
                CommonUtils.writeLogToFile(ex.ToString());
            }
            finally
            {
                Monitor.Exit(taskLock);
            }
        }

        /// <summary>
        /// 下载一页记录并保存，返回条数（失败为0）
        /// </summary>
        private static int downloadTableData(TablesDTO dto)
        {
            object point = BaseDataCommon.query("select downtm from basedatasynpoint where tablename=@p0", dto.tableName)?.Rows.Cast<System.Data.DataRow>().Select(r => r[0]).FirstOrDefault();
            string downtm = point == null || point == DBNull.Value || point.ToString() == "" ? "1900-01-01 00:00:00" : point.ToString();
            // 一页：同步点之后最早的dataNum条，连同与其中最后一条writetm相同的记录（下一页从该writetm之后开始）
            string table = BaseDataCommon.quote(dto.servertableName);
            string where = " where projectid='" + StaticUtil.softID.Replace("'", "''") + "' and adcd like '" + StaticUtil.getFilterAdcd(StaticUtil.dataADCD)
                + "%' and writetm>'" + downtm.Replace("'", "''") + "'";
            string sql = "select * from " + table + where + " and writetm<=(select max(writetm) from (select writetm from " + table + where
                + " order by writetm limit " + dataNum + ") x) order by writetm";
            JArray records = BaseDataCommon.downloadRecords(dto.servertableName, sql);
            if (records == null || records.Count == 0)
            {
                return 0;
            }
            Dictionary<string, string> types = BaseDataCommon.columnTypes(dto.tableName).ToDictionary(c => c[0], c => c[1]);
            foreach (JObject record in records)
            {
                saveRecord(dto.tableName, types, record);
            }
            string last = (string)records[records.Count - 1]["writetm"];
            if (BaseDataCommon.execute("update basedatasynpoint set downtm=@p1,downnumber=coalesce(downnumber,0)+@p2,writetm=now() where tablename=@p0",
                dto.tableName, last, records.Count) == 0)
            {
                BaseDataCommon.execute("insert into basedatasynpoint(tablename,downtm,downnumber,uploadnumber,writetm) values(@p0,@p1,@p2,0,now())",
                    dto.tableName, last, records.Count);
            }
            return records.Count;
        }

        /// <summary>
        /// 按pmid更新本地记录，没有则新增；只写本地表有的列，值按列类型转换，空值为null
        /// </summary>
        private static void saveRecord(string tableName, Dictionary<string, string> types, JObject record)
        {
            List<string> columns = record.Properties().Select(p => p.Name).Where(n => types.ContainsKey(n)).ToList();
            object[] values = columns.Select(c => (object)(string)record[c]).ToArray();
            for (int i = 0; i < values.Length; i++)
            {
                string type = types[columns[i]];
                if ("".Equals(values[i]) && !type.StartsWith("character") && type != "text")
                {
                    values[i] = null;
                }
            }
            string table = BaseDataCommon.quote(tableName);
            string update = "update " + table + " set " + string.Join(",", columns.Select((c, i) => "\"" + c + "\"=CAST(@p" + i + " AS " + types[c] + ")"))
                + " where \"pmid\"=@p" + columns.IndexOf("pmid");
            if (!columns.Contains("pmid") || BaseDataCommon.execute(update, values) == 0)
            {
                BaseDataCommon.execute("insert into " + table + " (" + string.Join(",", columns.Select(c => "\"" + c + "\"")) + ") values ("
                    + string.Join(",", columns.Select((c, i) => "CAST(@p" + i + " AS " + types[c] + ")")) + ")", values);
            }
        }
    }
}
