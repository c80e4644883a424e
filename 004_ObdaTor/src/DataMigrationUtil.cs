/*
 * Copies tables and their configuration rows from the database at
 * PgsqlHelper.historyDbConnectionString into the database behind PgsqlHelper's default connection,
 * then sets a flag recording that the copy ran. migrateData fixes the order. It starts a
 * PostgreSQL server with pg_ctl, rebuilds each table listed in tableinfos and copies the
 * configuration tables and media files. It then stops the server and sets the isExcuteMigration
 * flag. Rebuilding a table means dropping it, recreating it from information_schema, copying rows
 * with multi-geometries reduced to single ones and resetting serial sequences. The static
 * tableCnnames map is filled while the table list is read and is used later when baselayerupload
 * rows are copied, so table migration must come first. Copied values are embedded in the SQL text
 * as quoted literals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.IO;
using Npgsql;

namespace ObdaTor
{
    class DataMigrationUtil
    {
        /// <summary>
        /// Base directory of the process. The pgsql folder is looked for two levels above it, and
        /// copied media go into its baseMedia subfolder.
        /// </summary>
        static string rootPath = AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>
        /// Maps each source table name to its tableCNName value. getAllTables fills it and
        /// insertBaselayerupload reads it. Entries stay for the life of the process.
        /// </summary>
        static Dictionary<string, string> tableCnnames = new Dictionary<string, string>();

        /// <summary>
        /// 迁移数据
        /// </summary>
        public static void migrateData()
        {
            // An exception in any step is logged and skips the steps after it, so the server may
            // stay running and the flag stays unset. Errors inside a single table's copy are
            // caught in migrateSingleTable and do not reach this catch.
            try
            {
                //1.启动postgis数据库服务
                if (startOrStopPostgisService("start"))
                {
                   // Fixed five-second pause between starting the server and the first query
                   // against the databases.
                   System.Threading.Thread.Sleep(5000);
                    //2.开始迁移数据
                    startMigrateData();
                    //3.迁移表名配置
                    migrateTableConfig();
                    //4.关闭postgis数据库服务
                    startOrStopPostgisService("stop");
                    //5.修改系统参数表
                    updateSystemparams();
                }
               
            }
            catch (System.Exception eException)
            {
                CommonUtils.writeLogToFile("迁移数据异常" + eException);
            }
            finally
            {

            }
        }

        /// <summary>
        /// 启动或停止postgis数据服务
        /// </summary>
        private static bool startOrStopPostgisService(string type)
        {
            // Example: with the base directory C:\app\bin\svc\, Parent.Parent is C:\app, so pg_ctl
            // is expected at C:\app\pgsql\bin\pg_ctl and the data directory at C:\app\pgsql\data.
            string serviceExePath = new DirectoryInfo(rootPath).Parent.Parent.FullName;
            string pgctlPath = serviceExePath + "\\pgsql\\bin";
            // A missing bin folder counts as failure, so a "start" request makes migrateData skip
            // everything.
            if (!Directory.Exists(pgctlPath))
            {
                return false;
            }

            // No extension is added, so the command helper is given the bare pg_ctl path.
            pgctlPath = pgctlPath + "\\pg_ctl";
            string pgsqPath = serviceExePath + "\\pgsql\\data";
            // Builds the pg_ctl arguments, for example " -D "<root>\pgsql\data" start". The data
            // path is quoted, so a path containing spaces stays one argument.
            string args = String.Format(" -D \"{0}\" {1}", pgsqPath, type);

            string result;
            //启动或停止postgis服务
            bool success = CommonUtils.executeCommand(pgctlPath, out result, true, args);
            // The command output is logged only when the call fails. migrateData checks the return
            // value only for "start".
            if (!success && result != null)
            {
                CommonUtils.writeLogToFile(result);
            }
            return success;

           
        }

        /// <summary>
        /// 更新系统参数表
        /// </summary>
        public static void  updateSystemparams()
        {
            // A null answer to this lookup is taken to mean the flag row does not exist, so one is
            // inserted with value '1'. Otherwise the existing row is set to '1'.
            string sqlStr = "select paramvalue from systemparams where paramkey='isExcuteMigration'";
            object result = PgsqlHelper.GetSingleValue(sqlStr);
            if (result == null)
            {
                sqlStr = "insert into systemparams(paramkey,paramvalue,remark,writetm)values('isExcuteMigration','1','数据迁移是否完成：1是0否',now())";
            }
            else
            {
                sqlStr = "update systemparams set paramvalue='1' where paramkey='isExcuteMigration'";
            }
            PgsqlHelper.ExecuteNoneResult(sqlStr);
        }

        /// <summary>
        /// Tables are migrated one at a time in the order tableinfos returned them. Each table's
        /// failure is caught in migrateSingleTable, so the loop goes on.
        /// </summary>
        private static void startMigrateData()
        {
            List<string> allTables = getAllTables(); //获取所有要迁移的表名
            // An empty list skips both the pause and the loop.
            if (allTables.Count > 0)
            {
                //开始执行迁移数据,目前测试发现只有1600条时迁移会提示sql禁止，原因是当前执行的sql过多，这种情况需要等待一段时间再执行
                System.Threading.Thread.Sleep(500);
                for (int i = 0; i < allTables.Count; i++)
                {
                    string allTable = allTables[i];
                    migrateSingleTable(allTable);
                }
            }
        }

        /// <summary>
        /// Returns the names from the history database's tableinfos and fills tableCnnames along
        /// the way. A null or empty result gives an empty list.
        /// </summary>
        private static List<string> getAllTables()
        {
            List<string> tables = new List<string>();
            string sqlStr = "select \"tableName\",\"tableCNName\" from tableinfos ";
            DataTable dt = PgsqlHelper.GetDataTable(sqlStr, PgsqlHelper.historyDbConnectionString);
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow row in dt.Rows)
                {
                    tables.Add(row[0].ToString());
                    // Dictionary.Add throws on a name already present, for example a repeated
                    // tableName row. The exception leaves this method, so migrateData's catch ends
                    // the run.
                    tableCnnames.Add(row[0].ToString(), row[1].ToString());
                }
            }
            return tables;
        }

        /// <summary>
        /// 迁移单个表
        /// </summary>
        private static void migrateSingleTable(string tableName)
        {
            // Errors are logged with the table name and swallowed, so the caller continues with
            // the next table.
            try
            {
                //1.如果迁移目标数据库存在此表，则将此表删除
                if (PgsqlHelper.checkTableIsExist(tableName))
                {
                    // The target copy is dropped first so the table is rebuilt from the source
                    // definition. Any rows it held are lost.
                    PgsqlHelper.dropTable(tableName);
                }

                //2.获取迁移表中字段
                DataTable dt = getColumnInfos(tableName);

                //3.在当前数据库创建相应的表
                createTabelSql(tableName, dt);

                //4.迁移表中数据
                if (PgsqlHelper.checkTableIsExist(tableName))
                {
                    // Existence is checked again because createTabelSql's result is not examined
                    // here. If creation failed, or the source gave no columns, data and sequences
                    // are skipped.
                    migrateSingleTableData(tableName, dt);
                    // Must run after the data copy, because it reads the largest copied id.
                    resetSerialSequences(tableName, dt);

                }
            }
            catch (System.Exception ex)
            {
                CommonUtils.writeLogToFile("迁移表" + tableName + "异常" + ex);
            }
        }

        /// <summary>
        /// Rows keep their ids, so each serial column's sequence is moved past the largest one.
        /// </summary>
        private static void resetSerialSequences(string tableName, DataTable dt)
        {
            // Doubles embedded quotes and wraps the name, e.g. my"t becomes "my""t".
            // pg_get_serial_sequence takes the table argument in this quoted form, while the
            // column argument is passed as the plain name.
            string quotedTable = "\"" + tableName.Replace("\"", "\"\"") + "\"";
            // Uses the default connection. If it cannot be opened, the sequences are left
            // unchanged.
            NpgsqlConnection conn = PgsqlHelper.OpenDataBase();
            if (conn == null)
            {
                return;
            }
            try
            {
                foreach (DataRow dr in dt.Rows)
                {
                    string columnName = dr["column_name"].ToString();
                    string columnDefault = dr["column_default"].ToString();
                    // Same test combineCreateTabelSql uses to emit SERIAL, so exactly the columns
                    // created as SERIAL are adjusted.
                    if (!string.IsNullOrWhiteSpace(columnDefault) && ("gid".Equals(columnName) || columnDefault.StartsWith("nextval")))
                    {
                        string quotedColumn = "\"" + columnName.Replace("\"", "\"\"") + "\"";
                        // setval with is_called false makes the next nextval return the given
                        // value. Example: if the largest gid is 42, this runs setval(..., 43,
                        // false) and the next insert gets 43. An empty table gives coalesce(null,
                        // 0) + 1 = 1.
                        NpgsqlCommand cmd = new NpgsqlCommand("select setval(pg_get_serial_sequence(@table, @column), coalesce(max(" + quotedColumn + "), 0) + 1, false) from " + quotedTable, conn);
                        cmd.Parameters.AddWithValue("table", quotedTable);
                        cmd.Parameters.AddWithValue("column", columnName);
                        cmd.ExecuteScalar();
                    }
                }
            }
            finally
            {
                PgsqlHelper.CloseDataBase(conn);
            }
        }


        /// <summary>
        /// Reads every row of the source table from the history database and inserts it into the
        /// new table. A null or empty result leaves the new table empty.
        /// </summary>
        private static void migrateSingleTableData(string tableName, DataTable dt)
        {
            string sqlStr = "select * from \"{0}\"";
            sqlStr = string.Format(sqlStr, tableName.Replace("\"", "\"\""));
            DataTable dataDT = PgsqlHelper.GetDataTable(sqlStr, PgsqlHelper.historyDbConnectionString);
            if (dataDT != null && dataDT.Rows.Count > 0)
            {
                saveDataToDatabase(tableName, dt, dataDT);
            }



        }

        /// <summary>
        /// 获取表字段信息
        /// </summary>
        /// <returns></returns>
        private static DataTable getColumnInfos(string tableName)
        {
            // Reads column definitions from the history database's information_schema, public
            // schema only. The selected column names are the keys read by combineCreateTabelSql,
            // getDataTypeByLen, resetSerialSequences and getSingleRecordInsertSql. There is no
            // order by, so the returned row order sets the column order of both the new table and
            // each insert.
            string sqlStr = "select column_name,column_default,is_nullable,udt_name,character_maximum_length,numeric_precision,numeric_scale from information_schema.columns where table_schema='public' and table_name='{0}'";
            sqlStr = string.Format(sqlStr, tableName.Replace("'", "''"));
            return PgsqlHelper.GetDataTable(sqlStr, PgsqlHelper.historyDbConnectionString);
        }

        /// <summary>
        /// 创建表
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="dt"></param>
        private static bool createTabelSql(string tableName, DataTable dt)
        {
            // Returns false without running anything when no column rows were found, for example
            // when the table is not in the source's public schema.
            if (dt != null && dt.Rows.Count > 0)
            {
                string sql = combineCreateTabelSql(tableName, dt);
                return PgsqlHelper.handleTableStruct(sql);
            }
            return false;
        }

        /// <summary>
        /// Builds a CREATE TABLE statement followed by an addgeometrycolumn call, returned as one
        /// string holding two statements separated by ';'.
        /// </summary>
        private static string combineCreateTabelSql(string tableName, DataTable dt)
        {
            // Only a column named exactly pmid becomes the primary key. No other key definition
            // from the source is carried over.
            string primaryKey = null;
            char v = '\"';
            StringBuilder sql = new StringBuilder();
            sql.Append("create table ");
            sql.Append(v);
            sql.Append(tableName.Replace("\"", "\"\""));
            sql.Append(v);
            sql.Append(" ( \n"); //换行方便查看

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow dr = dt.Rows[i];
                string columnName = dr["column_name"].ToString();

                // The pmid check comes before the geom skip, but both names are matched exactly,
                // so the order does not change the result.
                if ("pmid".Equals(columnName))
                {
                    primaryKey = "pmid";
                }

                // geom is left out of CREATE TABLE. A geom column with SRID 4326 and 2 dimensions
                // is added afterwards by addgeometrycolumn, whether or not the source has one.
                if ("geom".Equals(columnName))
                {
                    continue;
                }
                sql.Append(v);
                sql.Append(columnName.Replace("\"", "\"\""));
                sql.Append(v);
                sql.Append("  ");//隔开
                string columnType = getDataTypeByLen(tableName, dr);
                // The default decides the column form. A nextval default, or any default on a gid
                // column, becomes SERIAL with no type. Any other default is copied as it is after
                // the type. Nullability is written only for columns without a default.
                if (!string.IsNullOrWhiteSpace(dr["column_default"].ToString()))
                {
                    if ("gid".Equals(columnName) || dr["column_default"].ToString().StartsWith("nextval"))
                    {
                        sql.Append(" SERIAL ").Append(",");
                    }
                    else
                    {
                        sql.Append(columnType);
                        sql.Append(" default ").Append(dr["column_default"].ToString()).Append(",");
                    }
                }
                else
                {
                    sql.Append(columnType);
                    // information_schema gives YES or NO here. Anything other than no,
                    // case-insensitive, gives a nullable column.
                    if ("no".Equals(dr["is_nullable"].ToString().ToLower()))
                    {
                        sql.Append(" not null,");
                    }
                    else
                    {
                        sql.Append("  null,");
                    }
                }
                sql.Append("\n"); //换行方便查看
            }

            string primaryKeyStr = "";
            if (null != primaryKey)
            {
                StringBuilder primaryStr = new StringBuilder();
                sql.Append("\n");
                primaryStr.Append("constraint ");
                // The constraint name is PK_ plus the table name, lower-cased as a whole: Roads
                // gives "pk_roads".
                primaryStr.Append(v).Append(("PK_" + tableName.ToUpper()).ToLowerInvariant().Replace("\"", "\"\"")).Append(v);
                primaryStr.Append(" primary key (");
                primaryStr.Append(primaryKey);
                primaryStr.Append(")");
                primaryKeyStr = primaryStr.ToString();
            }

            // Removes the last two characters. Each column ends in ",\n", so without a key the
            // final ",\n" goes. With a key the extra "\n" added above makes the tail ",\n\n", so
            // only "\n\n" goes and the comma stays in front of the constraint.
            string sqlStr = sql.ToString().Substring(0, sql.Length - 2);
            sqlStr = sqlStr + primaryKeyStr + ")"; //sql语句不能为null
            // getGeomType gives the source geometry type with MULTI types reduced to single ones.
            // When the source has no entry in geometry_columns, a generic GEOMETRY column is added
            // instead.
            string geomType = getGeomType(tableName);
            if (geomType != null)
            {
                // The table name and type go into string literals, so single quotes are doubled
                // rather than identifier-quoted.
                sqlStr = sqlStr + ";select addgeometrycolumn('public','" + tableName.Replace("'", "''") + "','geom',4326,'" + geomType.Replace("'", "''") + "',2);";
            }
            else
            {
                sqlStr = sqlStr + ";select addgeometrycolumn('public','" + tableName.Replace("'", "''") + "','geom',4326,'GEOMETRY',2);";
            }

            return sqlStr;
        }

        /// <summary>
        /// 根据定义的长度定义字段类型
        /// </summary>
        /// <returns></returns>
        private static string getDataTypeByLen(string tableName, DataRow row)
        {
            // udt_name holds internal type names such as varchar, bpchar, numeric or int4. The
            // name is used as the type, with size details added only in the cases below.
            string columnType = row["udt_name"].ToString();
            if ("geometry".Equals(columnType))
            {
                string geomType = getGeomType(tableName);
                // Example: for a source table whose geometry_columns type is MULTIPOLYGON, a
                // geometry-typed column becomes geometry(POLYGON).
                columnType = columnType + "(" + geomType + ")";
            }
            else if ("varchar".Equals(columnType) || "char".Equals(columnType) || "bpchar".Equals(columnType))
            {
                // varchar(20) keeps its length. An unlimited varchar stays plain "varchar".
                if (!string.IsNullOrWhiteSpace(row["character_maximum_length"].ToString()))
                {
                    columnType = columnType + "(" + row["character_maximum_length"].ToString() + ")";
                }
            }
            else if ("decimal".Equals(columnType) || "numeric".Equals(columnType))
            {
                // Numeric without a declared precision stays plain numeric. Otherwise precision
                // and scale are both added, e.g. numeric(10,2).
                if (null == row["numeric_precision"] || string.IsNullOrWhiteSpace(row["numeric_precision"].ToString()))
                {

                }
                else
                {
                    columnType = columnType + "(" + row["numeric_precision"].ToString() + "," + row["numeric_scale"].ToString() + ")";
                }
            }
            return columnType;
        }

        /// <summary>
        /// Looks up the table's geometry type in the history database's geometry_columns.
        /// MULTIPOLYGON, MULTILINESTRING and MULTIPOINT are mapped to their single forms, matching
        /// the reduction changeGeomDataType applies to the data.
        /// </summary>
        private static string getGeomType(string tableName)
        {
            string sqlStr = "select type from geometry_columns where f_table_schema='public' and f_table_name='{0}'";
            sqlStr = string.Format(sqlStr, tableName.Replace("'", "''"));
            object geomType = PgsqlHelper.GetSingleValue(sqlStr, PgsqlHelper.historyDbConnectionString);
            if (geomType != null)
            {
                string tempStr = geomType.ToString();
                // The comparison upper-cases the stored type, so case differences do not matter.
                if ("MULTIPOLYGON".Equals(tempStr.ToUpper()))
                {
                    return "POLYGON";
                }
                else if ("MULTILINESTRING".Equals(tempStr.ToUpper()))
                {
                    return "LINESTRING";
                }
                else if ("MULTIPOINT".Equals(tempStr.ToUpper()))
                {
                    return "POINT";
                }
            }
            // Any other type is returned as stored, and no row gives null.
            return geomType == null ? null : geomType.ToString();
        }

        /// <summary>
        /// Returns the primary key column names of a source table as a comma-separated string, or
        /// an empty string when there is none. The key's column numbers (conkey) are turned into an
        /// IN list and resolved to names through pg_attribute.
        /// </summary>
        private static string getPrimaryKey(string tableName)
        {
            string primaryKeys = "";
            string sqlStr = "select conname,conrelid,conkey from pg_constraint  inner join pg_class on pg_constraint.conrelid = pg_class.oid where pg_class.relname = '{0}' and pg_constraint.contype='p'";
            sqlStr = string.Format(sqlStr, tableName.Replace("'", "''"));
            DataTable keyDt = PgsqlHelper.GetDataTable(sqlStr, PgsqlHelper.historyDbConnectionString);
            if (keyDt != null && keyDt.Rows.Count > 0)
            {
                // Only the first primary key constraint returned is used.
                DataRow dr = keyDt.Rows[0];
                var conkey = combineInCondtion(dr["conkey"].ToString());

                //根据表的id和列的序列号获取列  1,1
                sqlStr = "select attname from pg_attribute where attrelid={0} and attnum in {1}";
                sqlStr = string.Format(sqlStr, dr["conrelid"].ToString(), conkey);
                DataTable caDt = PgsqlHelper.GetDataTable(sqlStr, PgsqlHelper.historyDbConnectionString);
                if (caDt != null && caDt.Rows.Count > 0)
                {
                    foreach (DataRow cad in caDt.Rows)
                    {
                        // Names are joined with a leading comma that is stripped below, so ",a,b"
                        // becomes "a,b".
                        primaryKeys = primaryKeys + "," + cad[0].ToString();
                    }
                }
            }
            if (primaryKeys.Length > 0)
            {
                primaryKeys = primaryKeys.Substring(1);
            }
            return primaryKeys;
        }


        /// <summary>
        /// Turns PostgreSQL array text such as "{1,2}" into "(1,2)" by replacing its first and last
        /// characters. Input of two characters or fewer, such as "{}", gives "()".
        /// </summary>
        private static string combineInCondtion(string value)
        {
            if (value != null && value.Length > 2)
            {
                value = value.Substring(1);
                value = value.Substring(0, value.Length - 1);
                value = "(" + value + ")";
                return value;
            }
            return "()";
        }

        /// <summary>
        /// 保存数据到数据库
        /// </summary>
        private static void saveDataToDatabase(string tableName, DataTable columns, DataTable datas)
        {

            // Each row gets its own statement, run one at a time through the default connection in
            // row order.
            List<string> sqlList = getSingleChildTaskDataSql(tableName, columns, datas);
            if (sqlList != null && sqlList.Count > 0)
            {
                int flag;
                foreach (string sql in sqlList)
                {
                    flag = PgsqlHelper.ExecuteNoneResult(sql);
                }
            }
        }

        /// <summary>
        /// 获取子数据扩展字段sql列表
        /// </summary>
        private static List<string> getSingleChildTaskDataSql(string tableName, DataTable columns, DataTable datas)
        {
            // Builds every statement before any is executed, so all rows of the table are held as
            // SQL text at once.
            List<string> sqlList = new List<string>();
            foreach (DataRow row in datas.Rows)
            {
                string sqlStr = getSingleRecordInsertSql(tableName, columns, row);
                sqlList.Add(sqlStr);
            }
            return sqlList;
        }

        /// <summary>
        /// 插入单条记录sql语句
        /// </summary>
        /// <returns></returns>
        private static string getSingleRecordInsertSql(string tableName, DataTable columns, DataRow row)
        {
            // The column list follows the information_schema rows, and each value is read from the
            // data row under the same name, so both tables must describe the same source table.
            // Example: pmid 7 and note it's give INSERT INTO "t" ("pmid","note")
            // VALUES('7','it''s'). PostgreSQL casts each quoted literal to the column type.
            StringBuilder column = new StringBuilder("INSERT INTO ");
            StringBuilder columnBuil = new StringBuilder();
            StringBuilder valueBuil = new StringBuilder();
            char v = '\"';
            char s = '\"';

            // Serial columns receive their source values explicitly, so ids are kept. This is why
            // resetSerialSequences runs afterwards.
            for (int i = 0; i < columns.Rows.Count; i++)
            {
                string columnName = columns.Rows[i]["column_name"].ToString();

                columnBuil.Append(",").Append(v).Append(columnName.Replace("\"", "\"\"")).Append(s);

                // geom values pass through changeGeomDataType, so they fit the single-type column
                // created by addgeometrycolumn.
                if ("geom".Equals(columnName))
                {
                    string geom = changeGeomDataType(row[columnName].ToString());
                    valueBuil.Append(",").Append(addSigleQuote2(geom));
                    continue;
                }

                valueBuil.Append(",").Append(addSigleQuote2(row[columnName].ToString()));
            }

            // Substring(1) drops the leading comma of both lists.
            column.Append(v).Append(tableName.Replace("\"", "\"\"")).Append(s);
            column.Append(" (").Append(columnBuil.ToString().Substring(1)).Append(") VALUES(");
            column.Append(valueBuil.ToString().Substring(1)).Append(")");
            return column.ToString();
        }

        /// <summary>
        /// Empty text, which includes DBNull converted with ToString, becomes SQL null. Anything
        /// else becomes a quoted literal with single quotes doubled.
        /// </summary>
        private static string addSigleQuote2(string value)
        {
            if (value == null || "".Equals(value))
            {
                return "null";
            }
            return "'" + value.Replace("'", "''") + "'";
        }

        /// <summary>
        /// 转换geom类型，将多面等转换为单面、线、点
        /// </summary>
        /// <param name="geom"></param>
        /// <returns></returns>
        private static string changeGeomDataType(string geom)
        {
            //1.将geography转换为text类型
            string sqlStr = "SELECT ST_AsText('" + geom.Replace("'", "''") + "')";
            // Both conversions run through the default connection, so PostGIS functions must exist
            // there. The input is the text form the source value came back in.
            object retGeom = PgsqlHelper.GetSingleValue(sqlStr);

            if (retGeom != null)
            {
                string singleGeom = "";
                string geomStr = retGeom.ToString().ToUpper();
                // Only MULTI types are rewritten. Other geometries pass through as their
                // upper-cased WKT.
                if (geomStr.StartsWith("MULTI"))
                {
                    // Splits the WKT at the first '(' into type and coordinates, e.g.
                    // MULTIPOINT((1 2)) gives "MULTIPOINT" and "((1 2))".
                    int j = geomStr.IndexOf("(");
                    string type = geomStr.Substring(0, j);
                    string coor = geomStr.Substring(j);

                    if ("MULTIPOLYGON".Equals(type))
                    {
                        type = "POLYGON";
                        // Only the first polygon is kept, with its holes, as for lines and points:
                        // MULTIPOLYGON(((a),(h)),((b))) becomes POLYGON((a),(h)).
                        coor = coor.Substring(1, coor.Length - 2);
                        // Trace: "(((1 1,2 2)),((3 3)))" becomes "((1 1,2 2)),((3 3))" after the
                        // outer cut. ")),((" is at 9, so Substring(0, 11) keeps "((1 1,2 2))".
                        j = coor.IndexOf(")),((");
                        if (j >= 0)
                        {
                            coor = coor.Substring(0, j + 2);
                        }

                    }
                    else if ("MULTILINESTRING".Equals(type))
                    {
                        type = "LINESTRING";
                        // Keeps only the first line. For "((1 2,3 4),(5 6,7 8))" the first ')' is
                        // at 9, and Substring(1, 9) gives "(1 2,3 4)".
                        j = coor.IndexOf(")");
                        coor = coor.Substring(1, j);
                    }
                    else if ("MULTIPOINT".Equals(type))
                    {
                        type = "POINT";
                        // With no comma there is a single point: "((5 6))" gives j = 6 and
                        // Substring(1, 5) = "(5 6)", which trims to "5 6".
                        j = coor.IndexOf(",");
                        if (j < 0)
                        {
                            j = coor.Length - 1;
                        }
                        // Only the first point is kept, with or without inner parentheses: both
                        // "((1 2),(3 4))" and "(1 2,3 4)" become "(1 2)".
                        coor = "(" + coor.Substring(1, j - 1).Trim('(', ')') + ")";
                    }

                    singleGeom = type + coor;
                }
                else
                {
                    singleGeom = geomStr;
                }

                //2.将text类型转换为geography
                sqlStr = "select ST_GeomFromText('" + singleGeom.Replace("'", "''") + "', 4326)";
                object retSingleGeom = PgsqlHelper.GetSingleValue(sqlStr);
                // Returns the database's string form of the geometry built from the reduced WKT
                // with SRID 4326. That string is then quoted into the insert.
                return retSingleGeom.ToString();
            }
            // A null ST_AsText answer gives an empty string, which addSigleQuote2 turns into SQL
            // null.
            return "";
        }

        /// <summary>
        /// Runs after the table data because migrateTableinfos and migrateTablestyles skip tables
        /// missing in the target, and migrateBaselayerupload reads tableCnnames.
        /// </summary>
        private static void migrateTableConfig()
        {
            migrateBasedatasynpoint();
            migrateBaselayerupload();
            migrateColumninfos();
            migrateTableinfos();
            migrateTablestyles();
            migrateMapviewlevel();
            migrateFeaturemedia();
        }

        private static void migrateBasedatasynpoint()
        {
            string sqlStr = "select * from basedatasynpoint";
            DataTable dt = PgsqlHelper.GetDataTable(sqlStr, PgsqlHelper.historyDbConnectionString);
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow row in dt.Rows)
                {
                    insertBasedatasynpoint(row);
                }
            }
        }

        /// <summary>
        /// Copies the listed source columns as text literals. writetm is set to the current time
        /// rather than taken from the source.
        /// </summary>
        private static void insertBasedatasynpoint(DataRow row)
        {
            StringBuilder column = new StringBuilder();
            column.Append("INSERT into basedatasynpoint");
            column.Append("(tablename,uploadtm,downtm,downnumber,uploadnumber,remark,writetm)VALUES(");
            column.Append(addSigleQuote(row["tablename"].ToString()));
            column.Append(addSigleQuote(row["uploadtm"].ToString()));
            column.Append(addSigleQuote(row["downtm"].ToString()));
            column.Append(addSigleQuote(row["downnumber"].ToString()));
            column.Append(addSigleQuote(row["uploadnumber"].ToString()));
            column.Append(addSigleQuote(row["remark"].ToString()));
            column.Append("now()");
            column.Append(")");
            PgsqlHelper.ExecuteNoneResult(column.ToString());
        }

        /// <summary>
        /// Unlike addSigleQuote2, this appends the separating comma, so the insert builders can
        /// chain values. The last value, now() or a number, is added without one. Null or empty
        /// gives "null,".
        /// </summary>
        private static string addSigleQuote(string value)
        {
            if (value == null || "".Equals(value))
            {
                return "null,";
            }
            return "'" + value.Replace("'", "''") + "',";
        }

        private static void migrateBaselayerupload()
        {
            string sqlStr = "select * from baselayerupload";
            DataTable dt = PgsqlHelper.GetDataTable(sqlStr, PgsqlHelper.historyDbConnectionString);
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow row in dt.Rows)
                {
                    insertBaselayerupload(row);
                }
            }
        }

        private static void insertBaselayerupload(DataRow row)
        {
            string tablecnname = "";
            // A layerName missing from tableinfos gets an empty display name, which is written as
            // null.
            if (tableCnnames.ContainsKey(row["layerName"].ToString()))
            {
                tablecnname = tableCnnames[row["layerName"].ToString()];
            }
            StringBuilder column = new StringBuilder();
            column.Append("INSERT into baselayerupload");
            column.Append("(pmid,tablename,tablecnname,pmname,editperson,editdt,uploaddt,uploadflag,writetm)VALUES(");
            column.Append(addSigleQuote(row["pmid"].ToString()));
            column.Append(addSigleQuote(row["layerName"].ToString()));
            column.Append(addSigleQuote(tablecnname));
            column.Append(addSigleQuote(row["pmName"].ToString()));
            column.Append(addSigleQuote(row["editPerson"].ToString()));
            column.Append(addSigleQuote(row["editDT"].ToString()));
            column.Append(addSigleQuote(row["uploadDT"].ToString()));
            column.Append(addSigleQuote(row["uploadFlag"].ToString()));
            column.Append("now()");
            column.Append(")");
            PgsqlHelper.ExecuteNoneResult(column.ToString());
        }

        /// <summary>
        /// orderid is a running count per table over rows ordered by tableName: rows for a, a, b
        /// get 1, 2, 1.
        /// </summary>
        private static void migrateColumninfos()
        {
            string sqlStr = "select * from columninfos order by \"tableName\"";
            DataTable dt = PgsqlHelper.GetDataTable(sqlStr, PgsqlHelper.historyDbConnectionString);
            if (dt != null && dt.Rows.Count > 0)
            {
                Dictionary<string, int> tableNameIndex = new Dictionary<string, int>();
                foreach (DataRow row in dt.Rows)
                {
                    if (tableNameIndex.ContainsKey(row["tableName"].ToString()))
                    {
                        tableNameIndex[row["tableName"].ToString()] = tableNameIndex[row["tableName"].ToString()] + 1;
                    }
                    else
                    {
                        tableNameIndex.Add(row["tableName"].ToString(), 1);
                    }
                    // The count is updated before the insert, so the first column of each table
                    // gets 1.
                    insertColumninfos(row, tableNameIndex[row["tableName"].ToString()]);
                }
            }
        }

        private static void insertColumninfos(DataRow row,int orderIndex)
        {
            StringBuilder column = new StringBuilder();
            column.Append("INSERT into columninfos");
            column.Append("(tablename,columnname,columncnname,orderid,flag,showflag,writetm)VALUES(");
            column.Append(addSigleQuote(row["tableName"].ToString()));
            column.Append(addSigleQuote(row["columnName"].ToString()));
            column.Append(addSigleQuote(row["columnCNName"].ToString()));
            column.Append(orderIndex).Append(",");
            column.Append(0).Append(",");
            column.Append(1).Append(",");
            column.Append("now()");
            column.Append(")");
            PgsqlHelper.ExecuteNoneResult(column.ToString());
        }

        /// <summary>
        /// Rows are read in orderIndex order, and only tables that now exist in the target are
        /// copied.
        /// </summary>
        private static void migrateTableinfos()
        {
            string sqlStr = "select * from tableinfos order by \"orderIndex\"";
            DataTable dt = PgsqlHelper.GetDataTable(sqlStr, PgsqlHelper.historyDbConnectionString);
            if (dt != null && dt.Rows.Count > 0)
            {
                // The counter advances only for copied rows, so numbering has no gaps: with A, B,
                // C and B missing in the target, A gets 1 and C gets 2.
                int n = 1;
                foreach (DataRow row in dt.Rows)
                {
                    //如果当前数据库PostGreSql没有该表，则不需要迁移
                    if(PgsqlHelper.checkTableIsExist(row["tableName"].ToString()))
                    {
                        insertTableinfos(row,n++);
                    }
                }
            }
        }
        private static void insertTableinfos(DataRow row,int orderIndex)
        {
            string folderID = null;
            // Finds a layerfolder whose layerList contains the table name wrapped in single
            // quotes, e.g. 'roads'. The doubled quotes put those quotes inside the SQL literal.
            string sqlStr = "select \"folderID\" from layerfolder where \"layerList\" like '%''{0}''%'";
            sqlStr = string.Format(sqlStr, row["tableName"].ToString().Replace("'", "''"));
            // The first matching folderID is used. No match, or a blank one, leaves null, which is
            // written as SQL null.
            object oFolderID = PgsqlHelper.GetSingleValue(sqlStr, PgsqlHelper.historyDbConnectionString);
            if (oFolderID != null && !string.IsNullOrWhiteSpace(oFolderID.ToString()))
            {
                folderID = oFolderID.ToString();
            }
            StringBuilder column = new StringBuilder();
            column.Append("INSERT into tableinfos");
            column.Append("(tablename,tablecnname,editflag,remark,folderid,flag,orderid,writetm)VALUES(");
            column.Append(addSigleQuote(row["tableName"].ToString()));
            column.Append(addSigleQuote(row["tableCNName"].ToString()));
            column.Append(addSigleQuote(row["editFlag"].ToString()));
            column.Append(addSigleQuote(row["remark"].ToString()));
            column.Append(addSigleQuote(folderID));
            column.Append(0).Append(",");
            column.Append(orderIndex).Append(",");
            column.Append("now()");
            column.Append(")");
            PgsqlHelper.ExecuteNoneResult(column.ToString());
        }

        private static void migrateTablestyles()
        {
            string sqlStr = "select * from tablestyles";
            DataTable dt = PgsqlHelper.GetDataTable(sqlStr, PgsqlHelper.historyDbConnectionString);
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow row in dt.Rows)
                {
                    //如果当前数据库PostGreSql没有该表，则不需要迁移
                    if (PgsqlHelper.checkTableIsExist(row["tableName"].ToString()))
                    {
                        insertTablestyles(row);
                    }
                }
            }
        }

        /// <summary>
        /// Copies a style row, adding shapetypename from the target database.
        /// </summary>
        private static void insertTablestyles(DataRow row)
        {
            string shapetypename = null;
            string sqlStr = "select type from geometry_columns where f_table_schema='public' and f_table_name='{0}'";
            sqlStr = string.Format(sqlStr, row["tableName"].ToString().Replace("'", "''"));
            // Unlike getGeomType, this reads geometry_columns through the default connection, so
            // it sees the type registered when the target table was created, such as POLYGON
            // instead of MULTIPOLYGON.
            object oTablename = PgsqlHelper.GetSingleValue(sqlStr);
            if (oTablename != null && !string.IsNullOrWhiteSpace(oTablename.ToString()))
            {
                shapetypename = oTablename.ToString();
            }
            StringBuilder column = new StringBuilder();
            column.Append("INSERT into tablestyles");
            column.Append("(tablename,shapetype,iconurl,iconscale,polygoncolor,linewidth,linecolor,labelscale,labelcolor,shapetypename,writetm)VALUES(");
            column.Append(addSigleQuote(row["tableName"].ToString()));
            column.Append(addSigleQuote(row["shapeType"].ToString()));
            column.Append(addSigleQuote(row["iconUrl"].ToString()));
            column.Append(addSigleQuote(row["iconScale"].ToString()));
            column.Append(addSigleQuote(row["polygonColor"].ToString()));
            column.Append(addSigleQuote(row["lineWidth"].ToString()));
            column.Append(addSigleQuote(row["lineColor"].ToString()));
            column.Append(addSigleQuote(row["labelScale"].ToString()));
            column.Append(addSigleQuote(row["labelColor"].ToString()));
            column.Append(addSigleQuote(shapetypename));
            column.Append("now()");
            column.Append(")");
            PgsqlHelper.ExecuteNoneResult(column.ToString());
        }

        private static void migrateMapviewlevel()
        {
            string sqlStr = "select * from mapviewlevel";
            DataTable dt = PgsqlHelper.GetDataTable(sqlStr, PgsqlHelper.historyDbConnectionString);
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow row in dt.Rows)
                {
                    insertMapviewlevel(row); 
                }
            }
        }

        private static void insertMapviewlevel(DataRow row)
        {
            string layers=row["layerList"].ToString() ;
            // Removes one leading and one trailing '&': "&a&b&" becomes "a&b".
            if (layers.StartsWith("&"))
            {
                layers = layers.Substring(1, layers.Length - 1);
            }
            if (layers.EndsWith("&"))
            {
                layers = layers.Substring(0, layers.Length- 1);
            }
            StringBuilder column = new StringBuilder();
            column.Append("INSERT into mapviewlevel");
            column.Append("(topicname,elevation,layerlist,remark,flag,writetm)VALUES(");
            // Every row gets this same topicname text and flag 0.
            column.Append(addSigleQuote("######"));
            column.Append(addSigleQuote(row["elevation"].ToString()));
            column.Append(addSigleQuote(layers));
            column.Append(addSigleQuote(row["remark"].ToString()));
            column.Append( 0).Append(",");
            column.Append("now()");
            column.Append(")");
            PgsqlHelper.ExecuteNoneResult(column.ToString());
        }

        /// <summary>
        /// Copies attachment files from the data folder's accessories directory into baseMedia
        /// under the base directory, overwriting same-named files, and records each copied file in
        /// featuremedia. A missing source folder ends this step before any query. A row whose file
        /// is missing is skipped and does not advance the per-pmid count.
        /// </summary>
        private static void migrateFeaturemedia()
        {
            string serviceExePath = new DirectoryInfo(rootPath).Parent.Parent.FullName;
            string fromPath = serviceExePath + "\\pgsql\\data\\accessories\\";
            string toPath = rootPath + "baseMedia" + "\\";

            if (!Directory.Exists(fromPath))
            {
                return;
            }

            // The target folder is created on demand. CreateDirectory also creates any missing
            // parent folders.
            if (!Directory.Exists(toPath))
            {
                Directory.CreateDirectory(toPath);
            }

            string sqlStr = "select * from accessories order by pmid";
            DataTable dt = PgsqlHelper.GetDataTable(sqlStr, PgsqlHelper.historyDbConnectionString);
            if (dt != null && dt.Rows.Count > 0)
            {
                // orderindex is a running count of copied files per pmid, e.g. two files for pmid
                // 5 get 1 and 2.
                Dictionary<string, int> pmidIndex = new Dictionary<string, int>();
                foreach (DataRow row in dt.Rows)
                {
                    string source = fromPath + row["newName"].ToString(); ;
                    if (File.Exists(source))
                    {
                        string target = toPath + row["newName"].ToString(); ;
                        // The file is copied before its row is inserted, so a failed insert leaves
                        // the file in baseMedia without a record.
                        File.Copy(source, target, true);
                        if (pmidIndex.ContainsKey(row["pmid"].ToString()))
                        {
                            pmidIndex[row["pmid"].ToString()] = pmidIndex[row["pmid"].ToString()] + 1;
                        }
                        else
                        {
                            pmidIndex.Add(row["pmid"].ToString(), 1);
                        }
                        migrateFeaturemedia(row, pmidIndex[row["pmid"].ToString()]);
                    }
                }
            }


        }
        /// <summary>
        /// Writes one featuremedia row. The values follow the column list in order: the source
        /// table column goes to tablename and time to writetm.
        /// </summary>
        private static void migrateFeaturemedia(DataRow row,int orderIndex)
        {
            // The stored path is relative and uses a forward slash, e.g. baseMedia/a.jpg, while
            // the copy above used backslashes.
            string path = "baseMedia/" + row["newName"].ToString();
            StringBuilder column = new StringBuilder();
            column.Append("INSERT into featuremedia");
            column.Append("(pmid,name,newname,tablename,writetm,path,orderindex,flag)VALUES(");
            column.Append(addSigleQuote(row["pmid"].ToString()));
            column.Append(addSigleQuote(row["name"].ToString()));
            column.Append(addSigleQuote(row["newName"].ToString()));
            column.Append(addSigleQuote(row["table"].ToString()));
            column.Append(addSigleQuote(row["time"].ToString()));
            column.Append(addSigleQuote(path));
            column.Append(orderIndex).Append(",");
            column.Append(0);
            column.Append(")");
            PgsqlHelper.ExecuteNoneResult(column.ToString());
        }
    }

    /// <summary>
    /// 创建表Dto类
    /// </summary>
    [Serializable]
    public class CreateTableDTO
    {
        private string _tableName;
        private string _geomType;
        /// <summary>
        /// Not created by the class, so it stays null until assigned.
        /// </summary>
        private List<CreateColumnDTO> _columnList;

        /// <summary>
        /// 表名
        /// </summary>
        public string tableName
        {
            get { return _tableName; }
            set { _tableName = value; }
        }
        /// <summary>
        /// 几何类型：POINT、LINESTRING、POLYGON
        /// </summary>
        public string geomType
        {
            get { return _geomType; }
            set { _geomType = value; }
        }
        /// <summary>
        /// 列集合
        /// </summary>
        public List<CreateColumnDTO> columnList
        {
            get { return _columnList; }
            set { _columnList = value; }
        }
    }

    /// <summary>
    /// 创建表列Dto类
    /// </summary>
    [Serializable]
    public class CreateColumnDTO
    {
        private string _columnName;
        private string _columnCNName;
        private string _columnType;

        /// <summary>
        /// 列名
        /// </summary>
        public string columnName
        {
            get { return _columnName; }
            set { _columnName = value; }
        }
        /// <summary>
        /// 列中文名
        /// </summary>
        public string columnCNName
        {
            get { return _columnCNName; }
            set { _columnCNName = value; }
        }
        /// <summary>
        /// 列类型，支持：VARCHAR(255)、DATE、DECIMAL(10,0)、TIMESTAMP、INT
        /// </summary>
        public string columnType
        {
            get { return _columnType; }
            set { _columnType = value; }
        }
    }
}
