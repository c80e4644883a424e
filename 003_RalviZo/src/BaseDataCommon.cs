using MisaFen;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Npgsql;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;

namespace RalviZo
{
    /// <summary>
    /// 基础数据（PostGIS图层表）与数据中心同步的公共部分：中心库名、表结构同步及同步任务表
    /// </summary>
    public class BaseDataCommon
    {
        private static string CREATE_TABLE_ADDRESS = "/datasynweb/createTable";
        private static string DOWNLOAD_META_DATA = "/datasynweb/getMetadataWithTypeByTB";
        private static string DOWNLOAD_DATA = "/datasynweb/download";

        /// <summary>
        /// 数据中心的库名：datacenter + 项目ID
        /// </summary>
        public static string dbName
        {
            get { return "datacenter" + StaticUtil.softID; }
        }

        public static string logPath = AppDomain.CurrentDomain.BaseDirectory + "Log\\";

        /// <summary>
        /// 表结构同步后可上传下载的图层表；为空表示表结构尚未同步
        /// </summary>
        public static List<TablesDTO> dataTaskList;

        /// <summary>
        /// 同步表结构：本地图层表（tableinfos）和数据中心登记的本项目图层逐个对照，
        /// 中心没有的表在中心创建，本地没有的表按中心的结构在本地创建；网络异常时任务表不变，下次再试
        /// </summary>
        public static void createLocalTable()
        {
            JArray centerTables = downloadRecords("tableinfos", "select * from tableinfos where projectid='"
                + StaticUtil.softID.Replace("'", "''") + "'") ?? new JArray();
            List<string> names = new List<string>();
            DataTable dt = PgsqlHelper.GetDataTable("select tablename from tableinfos order by orderid");
            if (dt != null)
            {
                names.AddRange(dt.Rows.Cast<DataRow>().Select(r => r[0].ToString()));
            }
            names.AddRange(centerTables.Select(t => (string)t["tablename"]).Where(t => !string.IsNullOrEmpty(t) && !names.Contains(t)));
            List<TablesDTO> list = new List<TablesDTO>();
            foreach (string name in names)
            {
                List<string[]> serverColumns = downloadMetaData(name);
                if (serverColumns == null)
                {
                    return;
                }
                bool exist = PgsqlHelper.checkTableIsExist(name);
                if (!exist && serverColumns.Count > 0)
                {
                    exist = createTable(name, serverColumns, centerTables.FirstOrDefault(t => name.Equals((string)t["tablename"])));
                }
                else if (exist && serverColumns.Count == 0 && !createServerTable(name))
                {
                    continue;
                }
                if (exist)
                {
                    TablesDTO dto = new TablesDTO();
                    dto.tableName = name;
                    dto.servertableName = name;
                    dto.pks = new List<string> { "pmid" };
                    dto.tbzds = "writetm";
                    dto.columnList = columnTypes(name).Select(c => c[0]).ToList();
                    list.Add(dto);
                }
            }
            dataTaskList = list;
        }

        /// <summary>
        /// 中心表的列：{列名, 类型}；中心没有此表时为空，请求失败为null
        /// </summary>
        private static List<string[]> downloadMetaData(string tableName)
        {
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add("dbname", dbName);
            parameters.Add("tbname", tableName);
            JToken token = post(DOWNLOAD_META_DATA, parameters);
            if (token == null)
            {
                return null;
            }
            JArray tables = (JArray)JToken.Parse(token["data"].ToString())["tables"];
            return tables.Count == 0 ? new List<string[]>()
                : tables[0]["columns"].Select(c => c.ToString().Split(new char[] { ',' }, 2)).ToList();
        }

        /// <summary>
        /// 按中心的表结构创建本地表，并登记到本地tableinfos
        /// </summary>
        private static bool createTable(string name, List<string[]> columns, JToken centerInfo)
        {
            if (columns.Any(c => c.Length < 2 || !Regex.IsMatch(c[1], @"^[A-Za-z0-9_ (),\[\]]+$")))
            {
                CommonUtils.writeLogToFile("中心表[" + name + "]的列类型无法识别");
                return false;
            }
            if (!PgsqlHelper.handleTableStruct(combineCreateTableSql(name, columns)) || !PgsqlHelper.checkTableIsExist(name))
            {
                return false;
            }
            if (centerInfo != null)
            {
                execute("insert into tableinfos(tablename,tablecnname,shapetype,shapetypename,flag,writetm) values(@p0,@p1,@p2,@p3,0,now())",
                    name, (string)centerInfo["tablecnname"], CommonUtils.objectToInt((string)centerInfo["shapetype"], 0), (string)centerInfo["shapetypename"]);
            }
            return true;
        }

        /// <summary>
        /// 按本地表结构在数据中心建表
        /// </summary>
        private static bool createServerTable(string name)
        {
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add("tbsql", combineCreateTableSql(name, columnTypes(name)));
            parameters.Add("dbname", dbName);
            return post(CREATE_TABLE_ADDRESS, parameters) != null;
        }

        private static string combineCreateTableSql(string name, List<string[]> columns)
        {
            string sql = "create table " + quote(name) + " (" + string.Join(",", columns.Select(c => quote(c[0]) + " " + c[1]));
            if (columns.Any(c => "pmid".Equals(c[0])))
            {
                sql += ", primary key (\"pmid\")";
            }
            return sql + ")";
        }

        internal static string quote(string name)
        {
            return "\"" + name.Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// 本地表的列：{列名, 类型}，按列顺序
        /// </summary>
        public static List<string[]> columnTypes(string tableName)
        {
            DataTable dt = query("select a.attname::text, format_type(a.atttypid, a.atttypmod) from pg_attribute a join pg_class c on c.oid=a.attrelid"
                + " join pg_namespace n on n.oid=c.relnamespace where n.nspname='public' and c.relname=@p0 and a.attnum>0 and not a.attisdropped order by a.attnum", tableName);
            return dt == null ? new List<string[]>() : dt.Rows.Cast<DataRow>().Select(r => new string[] { r[0].ToString(), r[1].ToString() }).ToList();
        }

        /// <summary>
        /// 在数据中心执行查询，返回记录（值均为文本）；失败返回null
        /// </summary>
        public static JArray downloadRecords(string tableName, string sql)
        {
            JObject table = new JObject { { "tablename", tableName }, { "sql", sql } };
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add("data", new JObject { { "database", dbName }, { "tables", new JArray(table) } }.ToString(Formatting.None));
            JToken token = post(DOWNLOAD_DATA, parameters);
            return token == null ? null : (JArray)JToken.Parse(token["data"].ToString())["tables"][0]["record"];
        }

        /// <summary>
        /// 向数据中心发请求；网络异常或应答code不为1时记日志并返回null
        /// </summary>
        public static JToken post(string address, Dictionary<string, string> parameters)
        {
            string url = "http://" + StaticUtil.lhproject.serverForGisupload + address;
            string json = HttpUtil.HttpPost(url, parameters, 10000);
            if (json == null)
            {
                CommonUtils.writeLogToFile("连接数据中心失败！" + address);
                return null;
            }
            try
            {
                JToken token = JToken.Parse(json);
                if ("1".Equals(token["code"] + ""))
                {
                    return token;
                }
                CommonUtils.writeLogToFile("数据中心处理失败！" + address + "：" + token["info"]);
            }
            catch (JsonException)
            {
                CommonUtils.writeLogToFile("数据中心应答无法解析！" + address);
            }
            return null;
        }

        /// <summary>
        /// 带参数（@p0, @p1...）执行本地PostGIS语句，返回影响行数，连接失败返回-1
        /// </summary>
        public static int execute(string sql, params object[] args)
        {
            using (NpgsqlConnection conn = PgsqlHelper.OpenDataBase())
            {
                if (conn == null)
                {
                    return -1;
                }
                using (NpgsqlCommand cmd = command(conn, sql, args))
                {
                    return cmd.ExecuteNonQuery();
                }
            }
        }

        public static DataTable query(string sql, params object[] args)
        {
            using (NpgsqlConnection conn = PgsqlHelper.OpenDataBase())
            {
                if (conn == null)
                {
                    return null;
                }
                using (NpgsqlCommand cmd = command(conn, sql, args))
                using (NpgsqlDataAdapter adapter = new NpgsqlDataAdapter(cmd))
                {
                    DataTable dt = new DataTable();
                    adapter.Fill(dt);
                    return dt;
                }
            }
        }

        private static NpgsqlCommand command(NpgsqlConnection conn, string sql, object[] args)
        {
            NpgsqlCommand cmd = new NpgsqlCommand(sql, conn);
            for (int i = 0; i < args.Length; i++)
            {
                cmd.Parameters.AddWithValue("p" + i, args[i] ?? DBNull.Value);
            }
            return cmd;
        }
    }
}
