/*
 * Builds PostgreSQL/PostGIS tables for a layer, both in the local database and on a remote server,
 * and records each column's display name in the local columninfos table. Every path first calls
 * addStandardColumn, which adds the standard columns to the caller's list in place. It then builds
 * DDL text with combineCreateTabelSql, which adds the geom column, and with addMapViewGeom, which
 * adds geom1 to geom9. Local DDL runs through PgsqlHelper. Server DDL is posted over HTTP after
 * the server's existing columns are fetched, so an existing table is altered instead of recreated.
 * Failures are returned as false, sometimes after a message box.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using MisaFen;
using Newtonsoft.Json.Linq;

namespace ObdaTor
{
    public class DataMigUtil
    {
        /// <summary>
        /// 创建本地master表并更新字段中文名信息
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        public static bool createTable(CreateTableDTO dto)
        {
            try
            {
                // Only base tables in the public schema count; a table of the same name in another
                // schema does not block creation.
                string tbSql = "SELECT COUNT(*) FROM information_schema.tables WHERE table_schema='public' and table_type='BASE TABLE' and table_name='" + escapeSqlValue(dto.tableName) + "'";
                object obj = PgsqlHelper.GetSingleValue(tbSql);
                if (obj != null && CommonUtils.objectToInt(obj, 0) > 0)
                {
                    MessageBox.Show("表[" + dto.tableName + "]已经经存！", "系统提示", MessageBoxButtons.OK);
                    return false;
                }
                // After this call dto.columnList itself holds every standard column, including the
                // bounding-box ones, and the DDL below is built from that list. The returned
                // newColumnList is not used further here.
                List<CreateColumnDTO> newColumnList = addStandardColumn(dto.columnList);
                tbSql = combineCreateTabelSql(dto.tableName, dto.geomType, dto.columnList);
                tbSql += addMapViewGeom(dto.tableName, dto.geomType);
                bool result = PgsqlHelper.handleTableStruct(tbSql);
                if (!result)
                {
                    MessageBox.Show("创建表[" + dto.tableName + "]失败！建表语句错误！","系统提示",MessageBoxButtons.OK);
                    return false;
                }
                // Display names are written only after the DDL succeeded, because
                // createColumninfos reads the real column names back from information_schema.
                result = createColumninfos(dto.tableName, dto.columnList);
                return result;
            }
            catch (Exception e)
            {
                return false;
            }
        }
        /// <summary>
        /// 添加本地库的标准字段
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        private static List<CreateColumnDTO> addStandardColumn(List<CreateColumnDTO> list)
        {
            List<string> columnList = new List<string>();
            foreach (CreateColumnDTO col in list)
            {
                columnList.Add(col.columnName);
            }
            if (!columnList.Contains("pmid"))
            {
                list.Add(combineCreateColumnDTO("pmid", "pmid", "varchar(100)"));
            }
            if (!columnList.Contains("adcd"))
            {
                list.Add(combineCreateColumnDTO("adcd", "行政区划编码", "varchar(15)"));
            }
            if (!columnList.Contains("name"))
            {
                list.Add(combineCreateColumnDTO("name", "名称", "varchar(500)"));
            }
            if (!columnList.Contains("projectid"))
            {
                list.Add(combineCreateColumnDTO("projectid", "项目ID", "varchar(100)"));
            }
            if (!columnList.Contains("remark"))
            {
                list.Add(combineCreateColumnDTO("remark", "备注", "varchar(8000)"));
            }
            if (!columnList.Contains("writeadcd"))
            {
                list.Add(combineCreateColumnDTO("writeadcd", "修改人所属adcd", "varchar(15)"));
            }
            if (!columnList.Contains("writeuser"))
            {
                list.Add(combineCreateColumnDTO("writeuser", "修改人", "varchar(50)"));
            }
            if (!columnList.Contains("writetm"))
            {
                list.Add(combineCreateColumnDTO("writetm", "修改时间", "timestamp"));
            }
            if (!columnList.Contains("flag"))
            {
                list.Add(combineCreateColumnDTO("flag", "删除标识", "int"));
            }

            List<CreateColumnDTO> newList = CommonUtils.listClone<CreateColumnDTO>(list);
            if (!columnList.Contains("maxlat"))
            {
                list.Add(combineCreateColumnDTO("maxlat", "最大纬度", "numeric(20,17)"));
            }
            if (!columnList.Contains("maxlon"))
            {
                list.Add(combineCreateColumnDTO("maxlon", "最大经度", "numeric(20,17)"));
            }
            if (!columnList.Contains("minlat"))
            {
                list.Add(combineCreateColumnDTO("minlat", "最小纬度", "numeric(20,17)"));
            }
            if (!columnList.Contains("minlon"))
            {
                list.Add(combineCreateColumnDTO("minlon", "最小经度", "numeric(20,17)"));
            }
            if (!columnList.Contains("pointnumber"))
            {
                list.Add(combineCreateColumnDTO("pointnumber", "坐标点个数", "int"));
            }
            return newList;
        }
        private static CreateColumnDTO combineCreateColumnDTO(string columnName,string columnCNName,string type)
        {
            CreateColumnDTO dto = new CreateColumnDTO();
            dto.columnName = columnName;
            dto.columnCNName = columnCNName;
            dto.columnType = type;
            return dto;
        }
        /// <summary>
        /// Relative path of the server endpoint that runs posted DDL. The host comes from
        /// StaticUtil.lhproject.serverForGisupload at call time.
        /// </summary>
        private static string CREATE_TABLE_ADDRESS = "/datasynweb/createTable";
        /// <summary>
        /// Set once during type initialisation from StaticUtil.softID. Later changes to softID are
        /// not picked up.
        /// </summary>
        private static string DBName = "datacenter" + StaticUtil.softID;
        /// <summary>
        /// 创建本地表
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        public static bool createLocalTable(CreateTableDTO dto)
        {
            try
            {
                addStandardColumn(dto.columnList);
                string sql = combineCreateTabelSql(dto.tableName, dto.geomType, dto.columnList);
                sql += addMapViewGeom(dto.tableName, dto.geomType);
                bool result = PgsqlHelper.handleTableStruct(sql);
                return result;
            }
            catch (Exception e)
            {
                return false;
            }

            
        }
        /// <summary>
        /// 创建服务端表
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        public static bool createServerTable(CreateTableDTO dto)
        {
            List<CreateColumnDTO> list = addStandardColumn(dto.columnList);
            return saveServerTable(dto, list);
        }
        private static bool saveServerTable(CreateTableDTO dto, List<CreateColumnDTO> columnList)
        {
            // Three outcomes are possible. Null means the request failed, so result stays false
            // and nothing is sent. An empty list means the table is treated as absent and is
            // created. A non-empty list means only the missing columns are added.
            List<string> serverColumn = downloadMetaData(dto.tableName);
            bool result = false;
            string sql = "";
            if (serverColumn != null && serverColumn.Count == 0)
            {
                sql = combineCreateTabelSql(dto.tableName, dto.geomType, columnList);
                result = createServerTable(sql);
            }
            else if (serverColumn != null && serverColumn.Count > 0)
            {
                sql = combineUpdateTabelSql(dto.tableName, columnList, serverColumn);
                result = createServerTable(sql);
            }
            return result;
        }
        /// <summary>
        /// Every column is emitted as nullable, "name  type  null," followed by a newline. "geom"
        /// is skipped because it is added afterwards through PostGIS addgeometrycolumn with SRID
        /// 4326 and 2 dimensions.
        /// </summary>
        private static string combineCreateTabelSql(string tableName, string geomType, List<CreateColumnDTO> list)
        {
            string primaryKey = null;
            StringBuilder sb = new StringBuilder();
            sb.Append("create table ");
            sb.Append(quoteIdentifier(tableName));
            sb.Append(" ( \n");
            for (int i = 0; i < list.Count; i++)
            {
                string colName = list[i].columnName;
                if ("geom".Equals(colName))
                {
                    continue;
                }
                // A primary key is declared only when a column named exactly pmid is present.
                // addStandardColumn guarantees one in the normal paths.
                if ("pmid".Equals(colName))
                {
                    primaryKey = "pmid";
                }
                sb.Append(quoteIdentifier(colName));
                sb.Append("  ");
                sb.Append(list[i].columnType);
                sb.Append("  null,");
                sb.Append("\n");
            }
            string primaryKeyStr = "";
            if (primaryKey != null)
            {
                StringBuilder kk = new StringBuilder();
                kk.Append(",\n");
                kk.Append("constraint ");
                // The constraint name is lower-cased after upper-casing. For example, table River
                // gives PK_RIVER, which then becomes "pk_river".
                kk.Append(quoteIdentifier(("PK_" + tableName.ToUpper()).ToLowerInvariant()));
                kk.Append(" primary key (");
                kk.Append(primaryKey);
                kk.Append(")");
                primaryKeyStr = kk.ToString();
            }
            // Drops the final ",\n" of the last column so the constraint or ");" can follow. This
            // assumes at least one non-geom column was appended.
            string tbSql = sb.ToString().Substring(0, sb.Length - 2);
            tbSql = tbSql + primaryKeyStr + ");";
            tbSql = tbSql + "select addgeometrycolumn('public','" + escapeSqlValue(tableName) + "','geom',4326,'" + escapeSqlValue(geomType) + "',2);" + "\n";
            return tbSql;
        }
        private static string addMapViewGeom(string tableName, string geomType)
        {
            string sql = "";
            // The loop runs i = 1 to 9, producing geom1 through geom9. Each has the same SRID,
            // type and dimension as geom.
            for (int i = 1; i < 10; i++)
            {
                sql = sql + "select addgeometrycolumn('public','" + escapeSqlValue(tableName) + "','geom" + i + "',4326,'" + escapeSqlValue(geomType) + "',2);" + "\n";
            }
            return sql;
        }

        /// <summary>
        /// Compares each wanted column name against the server list exactly. Server names arrive
        /// lower-cased, so a mixed-case local name is always treated as missing. With no missing
        /// columns the result is an empty string, and that empty string is still posted.
        /// </summary>
        private static string combineUpdateTabelSql(string tableName, List<CreateColumnDTO> list, List<string> serverColumn)
        {
            string result = "";

            List<CreateColumnDTO> notExistedSeverList = new List<CreateColumnDTO>();
            foreach (CreateColumnDTO col in list)
            {
                CreateColumnDTO dto = col;
                if (!serverColumn.Contains(dto.columnName))
                {
                    notExistedSeverList.Add(dto);
                }
            }
            if (notExistedSeverList.Count > 0)
            {
                foreach (CreateColumnDTO col in notExistedSeverList)
                {
                    CreateColumnDTO dto = col;
                    result = result + "alter table " + quoteIdentifier(tableName) + " add " + quoteIdentifier(dto.columnName) + " " + dto.columnType + ";\n";
                }
            }
            return result;
        }
        /// <summary>
        /// Posts the DDL together with DBName. Success requires a JSON reply whose "code" is the
        /// string "1". A null reply shows a message box. Parse errors or a missing "code" fall into
        /// the catch and return false silently.
        /// </summary>
        private static bool createServerTable(string sql)
        {
            try
            {
                Dictionary<string, string>  parameters=new Dictionary <string, string>();
                parameters.Add("tbsql", sql);
                parameters.Add("dbname", DBName);
                string url = "http://" + StaticUtil.lhproject.serverForGisupload + CREATE_TABLE_ADDRESS;
                String json = HttpUtil.HttpPost(url, parameters);
                if (json == null)
                {
                    MessageBox.Show("连接服务失败！", "系统提示", MessageBoxButtons.OK);
                    return false;
                }
                JToken token=JToken.Parse(json);
                string code = token["code"].ToString();
                if (!"1".Equals(code))
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                return false;
            }
            return true;
        }
        private static string DOWNLOAD_META_DATA = "/datasynweb/getMetadataWithTypeByTB";

        /// <summary>
        /// 下载服务端元数据信息
        /// </summary>
        private static List<String> downloadMetaData(string tableName)
        {
            string action = "http://" + StaticUtil.lhproject.serverForGisupload + DOWNLOAD_META_DATA;
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add("dbname", DBName);
            parameters.Add("tbname", tableName);
            String json = HttpUtil.HttpPost(action, parameters);

            if (json == null)
            {
                MessageBox.Show("网络异常,获取服务端表结构失败！","系统提示",MessageBoxButtons.OK);
                return null;
            }
            // A reply that is not JSON, or one missing "code" or "info", throws here. Nothing in
            // this method catches that exception.
            JToken token = JToken.Parse(json);
            string code = token["code"].ToString();
            string info = token["info"].ToString();
            info=info.Replace("'", "");
            if("1".Equals(code))
            {
                string data = token["data"].ToString();
                return parseDataJsonForServerMeta(data);
            }
            return  new List<string>();
        }
        /// <summary>
        /// Takes the first entry of data.tables. From each item in its columns array it keeps the
        /// lower-cased text before the first comma, so an item "RIVER_CODE,varchar" yields
        /// "river_code". Any parse error is swallowed, and the names gathered so far (possibly
        /// none) are returned. An empty result makes saveServerTable create the table instead of
        /// altering it.
        /// </summary>
        private static List<string> parseDataJsonForServerMeta(string json)
        {
            List<string> result = new List<string>();
            try
            {
                JToken jsonObj = JToken.Parse(json);
                string tables = jsonObj["tables"].ToString();
                JArray array = JArray.Parse(tables);
                if (array.Count > 0)
                {
                    JToken jt = array[0];
                    JArray column = JArray.Parse(jt["columns"].ToString());
                    List<string> columnArr = new List<string>();
                    foreach (JToken item in column)
                    {
                        result.Add(item.ToString().ToLower().Split(new char[] { ',' })[0]);
                    }
                }

            }
            catch (Exception e)
            {
            }
            return result;
        }
        private static bool createColumninfos(String tableName, List<CreateColumnDTO> columninfos)
        {
            // Column names must be unique here, since Dictionary.Add throws on a repeated key.
            Dictionary<string, string> columnCN = getColumnCNInfo(columninfos);
            bool result = updateLayerColumnsByCN(tableName, columnCN);
            if (!result)
            {
                MessageBox.Show("更新表[columninfos]失败！", "系统提示", MessageBoxButtons.OK);
                return false;
            }
            return true;
        }
        private static Dictionary<string, string> getColumnCNInfo(List<CreateColumnDTO> columninfos)
        {
            Dictionary<string, string> columnCN = new Dictionary<string, string>();
            foreach (CreateColumnDTO dto in columninfos)
            {
                columnCN.Add(dto.columnName, dto.columnCNName);
            }
            return columnCN;
        }
        /// <summary>
        /// The table's existing columninfos rows are deleted first. Existing columns are then read
        /// back from the database, not taken from the DTO, so geom, geom1 to geom9 and the standard
        /// columns all get rows. A column without a non-blank display name uses its own name
        /// instead.
        /// </summary>
        private static bool updateLayerColumnsByCN(string tableName, Dictionary<string, string> columnCN)
        {
            deleteColumns(tableName);

            List<string> sqlList = new List<string>();
            List<String> columnList = getColumnList(tableName);
            // Read after the delete, so when that delete succeeded there are usually no rows left
            // and numbering starts from CommonUtils.objectToInt's default of 0.
            int maxorderid = findMaxorderid(tableName);
            string columncnname = "";
            foreach (String item in columnList)
            {
                if (columnCN != null && columnCN.ContainsKey(item) && !string.IsNullOrWhiteSpace(columnCN[item]))
                {
                    columncnname = columnCN[item];
                }
                else
                {
                    columncnname = item;
                }
                // Each column takes the current counter and then increments it, so three columns
                // get orderid 0, 1 and 2 in the order information_schema returned them.
                string insertsql = getSingleColumnInfoSql(tableName, item, columncnname, maxorderid);
                sqlList.Add(insertsql);
                maxorderid++;
            }
            // A positive count from the batch is treated as success; zero or less makes
            // createColumninfos show its failure message.
            int ok = PgsqlHelper.ExecuteNoneResultBatch(sqlList);
            return ok > 0 ? true : false;
        }
        /// <summary>
        ///  删除表中的属性字段
        /// </summary>
        /// <param name="tableName"></param>
        private static void deleteColumns(String tableName)
        {
            string sql = "delete from columninfos where tablename='" + escapeSqlValue(tableName) + "'";
            // The affected-row count is ignored; zero rows deleted is normal for a new table.
            int ok = PgsqlHelper.ExecuteNoneResult(sql);
        }
        /// <summary>
        /// 查找所有表的字段
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        private static List<String> getColumnList(string tableName)
        {
            List<String> columninfolist = new List<String>();
            // Filters only by table_name, so columns of same-named tables in other schemas are
            // included too.
            string sql = "SELECT column_name FROM information_schema.columns WHERE table_name='" + escapeSqlValue(tableName) + "'";
            DataTable dt = PgsqlHelper.GetDataTable(sql);
            if (dt == null || dt.Rows.Count == 0)
                return columninfolist;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                columninfolist.Add(dt.Rows[i][0].ToString());
            }
            return columninfolist;
        }
        private static int findMaxorderid(String tableName)
        {
            string sql = "select max(orderid) from columninfos where  tablename='" + escapeSqlValue(tableName) + "'";
            Object obj = PgsqlHelper.GetSingleValue(sql);
            return CommonUtils.objectToInt(obj, 0);
        }
        private static String getSingleColumnInfoSql(string tableName, string columnName, string columnCNName, int maxorderid)
        {
            // Runs one query per column while the SQL is being built, before any of the batch
            // executes. Rows inserted by earlier statements in the same batch are therefore not
            // yet visible.
            bool isexist = isExistColumnName(tableName, columnName);
            String sql = "";
            if (isexist)
            {
                sql = "update columninfos set columncnname='" + escapeSqlValue(columnCNName) + "' where tablename='" + escapeSqlValue(tableName) + "' and columncnname='" + escapeSqlValue(columnName) + "'";
            }
            else
            {
                // New rows get the current server time, flag 0 and showflag 1.
                sql = "insert into columninfos(tablename,columnname,columncnname,orderid,writetm,flag,showflag)" +
                    "values('" + escapeSqlValue(tableName) + "','" + escapeSqlValue(columnName) + "','" + escapeSqlValue(columnCNName) + "'," + maxorderid + ",now(),0,1)";
            }
            return sql;
        }
        /// <summary>
        /// 判断字段是否存在，如果存在就只修改别名，
        /// 不存在有新增
        /// </summary>
        /// <param name="columnName"></param>
        /// <returns></returns>
        private static Boolean isExistColumnName(string tableName, String columnName)
        {
            String sql = "select columnname from columninfos where tablename='" + escapeSqlValue(tableName) + "' and columnname='" + escapeSqlValue(columnName) + "'";
            Object obj = PgsqlHelper.GetSingleValue(sql);
            // Any non-null scalar counts as existing. A row whose columnname value is NULL would
            // not match the WHERE clause anyway.
            return obj != null ? true : false;
        }
        /// <summary>
        /// 转义SQL字符串常量中的单引号
        /// </summary>
        private static string escapeSqlValue(string value)
        {
            // Doubles single quotes for embedding inside '...' literals, so O'Neil becomes
            // O''Neil. Null passes through unchanged.
            return value == null ? null : value.Replace("'", "''");
        }
        /// <summary>
        /// 以双引号包裹SQL标识符，并转义其中的双引号
        /// </summary>
        private static string quoteIdentifier(string name)
        {
            // Wraps the name in double quotes and doubles any embedded quote, so a"b becomes
            // "a""b". A null name becomes "" (an empty quoted identifier). Quoting also keeps the
            // name's exact case in PostgreSQL.
            return "\"" + (name ?? "").Replace("\"", "\"\"") + "\"";
        }
    }
}
