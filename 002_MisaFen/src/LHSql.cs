/*
 * Gives the rest of the program static access to one relational database: MySQL when databaseType
 * is 0 and SQL Server when it is 1. initDataBase reads the connection string and the type lazily
 * from config.cfg, on the first call that needs them. Every query method opens its own connection,
 * runs one command and closes it in finally, so no connection is shared between calls. Failures
 * become return values: null for table and scalar queries, -1 for commands, and false for the save
 * and file methods. The SQL text and error go to LHLog.WriteLine or to a message box.
 * SaveInstanceToDB reads an object's public properties by reflection and builds an insert or an
 * update, depending on whether a row with the same key values exists.
 */
using System;

using System.Data;

using System.IO;

using System.Reflection;

using System.Text;

using System.Windows.Forms;

using MySql.Data.MySqlClient;
using System.Data.Common;
using System.Data.SqlClient;

namespace MisaFen
{
    public class LHSql
    {
        #region 属性 [公]


        /// <summary>
        /// Null or empty until initDataBase fills it from config.cfg or a caller assigns
        /// ConnectionString; the parameterless GetDBConnection checks it on every call and reloads
        /// the config while it stays empty.
        /// </summary>
        static string strConnectionString;


        // MariaDB 10.6+ names the charset of metadata results (SHOW COLUMNS, information_schema)
        // "utf8mb3", which MySql.Data 6.9 does not know: it reads them as the "utf8" it knows.
        static LHSql()
        {
            // Reads the driver's private static charset table by reflection. If a MySql.Data build
            // lacks the CharSetMap type or its mapping field, this throws inside the type
            // initializer, and every later use of LHSql fails with TypeInitializationException.
            System.Collections.IDictionary map = (System.Collections.IDictionary)typeof(MySqlConnection).Assembly
                .GetType("MySql.Data.MySqlClient.CharSetMap").GetField("mapping", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            // Added only when absent, so a driver that already knows utf8mb3 keeps its own entry;
            // otherwise the new name points at the same entry object used for utf8.
            if (!map.Contains("utf8mb3")) map["utf8mb3"] = map["utf8"];
        }

        /// <summary>
        /// Setting this before the first query skips config.cfg, since GetDBConnection reloads only
        /// when the string is null or empty; the setter does not change databaseType.
        /// </summary>
        public static string ConnectionString
        {
            get { return LHSql.strConnectionString; }
            set { LHSql.strConnectionString = value; }
        }



        /// <summary>
        /// Written only by CloseDataBase, when closing raises a MySqlException; nothing here clears
        /// it, so it keeps the last such error.
        /// </summary>
        public static string strErrorMessage;



        /// <summary>
        /// Shows only the last close error; query failures are logged or shown in a message box and
        /// never appear here.
        /// </summary>
        public static string Message
        {
            get { return LHSql.strErrorMessage; }
        }

        /// <summary>
        /// Picks the driver for every overload that takes no explicit type: 0 for MySQL and 1 for
        /// SQL Server. Any other value makes the connection methods return null without a message,
        /// so queries quietly yield null or -1.
        /// </summary>
        public static int databaseType = 0;

        #endregion



        public static void GetConnectString()
        {
            
        }




        /// <summary>
        /// 加载默认数据库
        /// </summary>
        /// <returns></returns>
        public static void initDataBase()
        {
            // Both settings come from config.cfg beside the executable. An empty DataConStr stops
            // here with a message and leaves the string empty, so the next query tries again.
            strConnectionString = StaticUtil.ReadConfig(Application.StartupPath+@"\config.cfg","DataConStr");

            if (strConnectionString.Length == 0)
            {
                MessageBox.Show("读取配置文件失败，请检查是否有config.cfg文件，或文件内是否有DataConStr节点。");
                return;
            }

            // 从配置文件中获取数据库类型：默认0-mysql
            string tempDatabaseType = StaticUtil.ReadConfig(Application.StartupPath + @"\config.cfg", "DataBaseType");
            // Returning here keeps the connection string just read, so later calls do not reload
            // it, and databaseType keeps its earlier value, which is 0 unless something assigned
            // it.
            if (tempDatabaseType.Length == 0)
            {
                MessageBox.Show("读取配置文件失败，请检查config.cfg文件内是否有DataBaseType节点。");
                return;
            }
            // A non-numeric DataBaseType throws here; when initDataBase is called from
            // GetDBConnection, the exception lands in that method's catch and is shown as a
            // connection failure.
            databaseType = Convert.ToInt32(tempDatabaseType);

            if (databaseType == 0)
            {
                // For MySQL only, one fixed fragment of the configured connection string is
                // replaced by another before any connection opens; SQL Server strings are used as
                // read.
                strConnectionString = strConnectionString.Replace("DB_PASSWORD_PLACEHOLDER;", "DB_FULL_PASSWORD_PLACEHOLDER;");
            }
        }


        /// <summary>
        /// 转义写入SQL字符串值中的特殊字符
        /// </summary>
        /// <param name="value">原始值</param>
        /// <returns></returns>
        public static string EscapeValue(string value)
        {
            // Null becomes the empty string, so a missing value is written as '' and never as SQL
            // NULL.
            if (value == null)
            {
                return "";
            }

            // Follows the global databaseType at call time. MySQL text goes through
            // MySqlHelper.EscapeString, which backslash-escapes quotes and similar characters. SQL
            // Server only doubles single quotes, so O'Neil becomes O''Neil. Values for the
            // overloads that name their own database type are still escaped by this global
            // setting.
            if (databaseType == 0)
            {
                return MySqlHelper.EscapeString(value);
            }

            return value.Replace("'", "''");
        }
        

        #region 数据库操作公共方法([公][静])

        #region 连接和关闭数据库
  
        /// <summary>
        /// 连接默认数据库
        /// </summary>
        /// <returns></returns>
        public static bool ConnectServer()
        {
            // True when a connection to the default database can be opened; on failure
            // GetDBConnection has already shown a message box.
            DbConnection scConnect = GetDBConnection();

            if (scConnect == null)
            {
                return false;
            }

            return true;
        }


        /// <summary>
        /// 连接默认数据库
        /// </summary>
        /// <returns></returns>
        private static DbConnection GetDBConnection()
        {
            // The caller owns the open connection returned here and must close it, as every query
            // method does through CloseDataBase in finally. Any failure, including one thrown by
            // initDataBase, shows a message box and returns null.
            DbConnection scConnect = null;

                try
                {
                    if (ConnectionString == null || ConnectionString.Length == 0)
                    {
                        initDataBase();
                    }

                    // 动态设置系统配置中的databasetype=1即使用SQLServer数据库，方便客户现场在线操作
                    if (databaseType == 0)
                    {
                        MySqlConnection connect = new MySqlConnection();
                        connect.ConnectionString = ConnectionString;
                        connect.Open();
                        scConnect = connect;
                    }
                    else if (databaseType == 1)
                    {
                        SqlConnection connect = new SqlConnection();
                        connect.ConnectionString = ConnectionString;
                        connect.Open();
                        scConnect = connect;
                    }

                    // Null when databaseType is neither 0 nor 1, with no message shown.
                    return scConnect;
                }
                catch (System.Exception err)
                {
                    MessageBox.Show("数据库连接失败！\n错误代码：" + err.Message);
                    return null;
                }
        }

        /// <summary>
        /// 连接指定数据库
        /// </summary>
        /// <param name="connectString"></param>
        /// <returns></returns>
        private static DbConnection GetDBConnection(string connectString)
        {
            // Uses the given connection string but the global databaseType to pick the driver.
            return GetDBConnection(connectString, databaseType);
        }

        /// <summary>
        /// 按指定数据库类型连接指定数据库
        /// </summary>
        private static DbConnection GetDBConnection(string connectString, int dbType)
        {
            DbConnection scConnect = null;

            try
            {
                // Unlike the parameterless overload, an empty string returns null without a
                // message and without reading config.cfg.
                if (connectString == null || connectString.Length == 0)
                {
                    return null;
                }

                if (dbType == 0)
                {
                    MySqlConnection connect = new MySqlConnection();
                    connect.ConnectionString = connectString;
                    connect.Open();
                    scConnect = connect;
                }
                else if (dbType == 1)
                {
                    SqlConnection connect = new SqlConnection();
                    connect.ConnectionString = connectString;
                    connect.Open();
                    scConnect = connect;
                }


                return scConnect;
            }
            catch (System.Exception err)
            {
                MessageBox.Show("数据库连接失败！\n错误代码：" + err.Message);
                return null;
            }
        }
        #endregion

       

        /// <summary>
        /// 关闭数据库连接
        /// </summary>
        /// <param name="scConnect">The SC connect.</param>
        /// <returns></returns>
        private static bool CloseDataBase(DbConnection scConnect)
        {
            // Setting the parameter to null clears only the local copy; the caller's variable
            // still refers to the closed connection. Only MySqlException is caught, so other
            // exceptions from Close propagate out of the caller's finally block.
            if (scConnect != null)
            {
                try
                {
                    scConnect.Close();
                    scConnect = null;
                }
                catch (MySqlException err)
                {
                    strErrorMessage = "数据库操作错误：试图关闭数据库连接失败，错误详细信息为：" + err.Message;
                    return false;
                }
            }
            return true;
        }

        
        /// <summary>
        /// 将数据对象保存到数据库中,如果是新对象则插入，否则更新
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="tableName"></param>
        /// <param name="keys"></param>
        /// <returns></returns>
        public static bool SaveInstanceToDB(object instance, string tableName, params string[] keys)
        {
            // An empty autoidField means no property is left out of an insert for being an
            // auto-number column.
            return SaveInstanceToDB(instance, tableName, "", keys);
        }

        /// <summary>
        /// 将数据对象保存到数据库中,如果是新对象则插入，否则更新
        /// </summary>
        /// <param name="instance">保存到数据库中的对象</param>
        /// <param name="tableName">对象所代表的表名</param>
        /// <param name="autoidField">自动编号的id 名称</param>
        /// <param name="keys">主键列名</param>
        /// <returns></returns>
        public static bool SaveInstanceToDB(object instance, string tableName, string autoidField, string[] keys)
        {
            try
            {
                // Holds one string per key column, read from the object by property name, ignoring
                // case. A key with no matching property stays null, and EscapeValue later turns it
                // into '', so it matches rows whose key is empty.
                string[] key_value = new string[keys.Length];

                #region 获取对象中主键属性值
                // With one key, the value comes straight from the instance. With several, the
                // instance must have a property named id (any case) holding an object with the key
                // properties. A null id makes GetType throw, which ends in the catch below.
                if (keys.Length == 1)
                {
                    string key = keys[0];
                    foreach (PropertyInfo p in instance.GetType().GetProperties())
                    {
                        if (string.Equals(p.Name, key, StringComparison.CurrentCultureIgnoreCase) == true)
                        {
                            object keyv = p.GetValue(instance, null);
                            key_value[0] = keyv == null ? "" : keyv.ToString();
                            break;
                        }
                    }
                }
                else
                {
                    foreach (PropertyInfo p in instance.GetType().GetProperties())
                    {
                        if (string.Equals(p.Name, "id", StringComparison.CurrentCultureIgnoreCase) == true)
                        {

                            object childObject = p.GetValue(instance, null);

                            for (int i = 0; i < keys.Length; i++)
                            {
                                string key = keys[i];
                                foreach (PropertyInfo pp in childObject.GetType().GetProperties())
                                {
                                    if (string.Equals(pp.Name, key, StringComparison.CurrentCultureIgnoreCase) == true)
                                    {
                                        object keyv = pp.GetValue(childObject, null);
                                        key_value[i] = keyv == null ? "" : keyv.ToString();
                                        break;
                                    }
                                }
                            }
                            break;
                        }
                    }
                }
                #endregion

                #region 检查对象是否已经存在于数据库表
                // The existence check selects the first key column, with every key in the where
                // clause. Keys a and b with values 1 and 2 give " where a='1' and b='2' " once the
                // last four characters ("and ") are cut. The update reuses this clause. Table and
                // column names go into the text as given; only the values are escaped.
                string selectSql = "select " + keys[0] + " from " + tableName;

                string whereClause = " where ";

                for (int i = 0; i < keys.Length; i++)
                {
                    whereClause = whereClause + keys[i] + "='" + EscapeValue(key_value[i]) + "' and ";

                }
                whereClause = whereClause.Substring(0, whereClause.Length - 4);

                selectSql = selectSql + whereClause;
                object res = GetSingleValue(selectSql);

                string sql;
                #endregion

                #region 生成插入或更新数据集语句
                // No row, a NULL or empty first key column, or a failed query (GetSingleValue
                // returns null on error) all lead to an insert.
                if (res == null || res.ToString().Length == 0)
                {
                    // Both MySQL and T-SQL accept insert without into. Every public property
                    // becomes a column except id, parentobject, sunobject and, when given,
                    // autoidField, so property names must match column names. Values are quoted
                    // strings, and null becomes ''.
                    sql = "insert " + tableName + " (";
                    string columsClasue = "";
                    string valuesClause = "";

                    bool hasId = false;
                    //保存属性值
                    foreach (PropertyInfo p in instance.GetType().GetProperties())
                    {
                        if (string.Equals(p.Name, "id", StringComparison.CurrentCultureIgnoreCase))
                        {
                            hasId = true;
                        }
                        else
                        {
                            if (!string.Equals(p.Name, "parentobject", StringComparison.CurrentCultureIgnoreCase)
                                     && !string.Equals(p.Name, "sunobject", StringComparison.CurrentCultureIgnoreCase))
                            {
                                if (string.IsNullOrWhiteSpace(autoidField) || !string.Equals(p.Name, autoidField, StringComparison.CurrentCultureIgnoreCase))
                                {
                                    columsClasue = columsClasue + p.Name + ",";

                                    object val = p.GetValue(instance, null);

                                    if (val != null)
                                    {
                                        valuesClause = valuesClause + "'" + EscapeValue(val.ToString()) + "',";
                                    }
                                    else
                                    {
                                        valuesClause = valuesClause + "'',";
                                    }
                                }
                            }
                        }
                    }

                    // When the object has an id property, the key columns and values come from
                    // key_value and follow the other columns. Properties id, name and note with
                    // keys a and b give insert t (name,note,a,b) values ('x','','1','2').
                    if (hasId)
                    {
                        for (int i = 0; i < keys.Length; i++)
                        {
                            columsClasue = columsClasue + keys[i] + ",";
                            valuesClause = valuesClause + "'" + EscapeValue(key_value[i]) + "',";
                        }
                    }


                    // Drops the trailing comma from each list. If no property qualifies, Substring
                    // gets a length of -1 and throws, which the catch turns into a message box and
                    // false.
                    columsClasue = columsClasue.Substring(0, columsClasue.Length - 1);
                    valuesClause = valuesClause.Substring(0, valuesClause.Length - 1);

                    sql = sql + columsClasue + ") values (" + valuesClause + ")";
                }
                else
                {
                    // Writes every property that is not a key, not id and not parentobject or
                    // sunobject, each as a quoted string with null stored as ''; autoidField plays
                    // no part in this branch.
                    sql = "update " + tableName + " set ";

                    foreach (PropertyInfo p in instance.GetType().GetProperties())
                    {
                        bool isKey = false;
                        foreach (string k in keys)
                        {
                            if (string.Equals(p.Name, k, StringComparison.CurrentCultureIgnoreCase))
                            {
                                isKey = true;
                                break;
                            }
                        }

                        if (!isKey && !string.Equals(p.Name, "id", StringComparison.CurrentCultureIgnoreCase))
                        {
                            if (!string.Equals(p.Name, "parentobject", StringComparison.CurrentCultureIgnoreCase)
                                 && !string.Equals(p.Name, "sunobject", StringComparison.CurrentCultureIgnoreCase))
                            {
                                object val = p.GetValue(instance, null);

                                if (val != null)
                                {
                                    sql = sql + p.Name + "='" + EscapeValue(val.ToString()) + "',";
                                }
                                else
                                {
                                    sql = sql + p.Name + "='',";
                                }
                            }
                        }
                    }

                    // Cuts the final comma before the key clause is appended, so the update
                    // targets exactly the rows the existence check found.
                    sql = sql.Substring(0, sql.Length - 1);

                    sql = sql + whereClause;
                }
                #endregion

                int tempResult = ExecuteNoneResult(sql);
                // ExecuteNoneResult returns 1 for any statement that ran without error, however
                // many rows it changed, and -1 otherwise, so true means only that the statement
                // executed.
                if (tempResult == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }

                
            }
            catch (Exception e)
            {
                // Failures in reflection, string building or property reads end here with a
                // message box; database errors never reach this catch, because the query helpers
                // catch and log them.
                MessageBox.Show(e.Message);
                return false;
            }
        }


        /// <summary>
        /// 将数据对象保存到数据库中,如果是新对象则插入，否则更新
        /// </summary>
        /// <param name="instance">保存到数据库中的对象</param>
        /// <param name="tableName">对象所代表的表名</param>
        /// <param name="keys">主键列名</param>
        /// <param name="connectString">连接字符串</param>
        /// <returns></returns>
        public static bool SaveInstanceToDB(object instance, string tableName, string[] keys, string connectString)
        {
            // Follows the same steps as the overload above, but every query goes to connectString,
            // while the driver and the escaping still follow the global databaseType. There is no
            // autoidField here, so every property except id, parentobject and sunobject is
            // inserted.
            try
            {
                string[] key_value = new string[keys.Length];

                #region 获取对象中主键属性值
                if (keys.Length == 1)
                {
                    string key = keys[0];
                    foreach (PropertyInfo p in instance.GetType().GetProperties())
                    {
                        if (string.Equals(p.Name, key, StringComparison.CurrentCultureIgnoreCase) == true)
                        {
                            object keyv = p.GetValue(instance, null);
                            key_value[0] = keyv == null ? "" : keyv.ToString();
                            break;
                        }
                    }
                }
                else
                {
                    foreach (PropertyInfo p in instance.GetType().GetProperties())
                    {
                        if (string.Equals(p.Name, "id", StringComparison.CurrentCultureIgnoreCase) == true)
                        {

                            object childObject = p.GetValue(instance, null);

                            for (int i = 0; i < keys.Length; i++)
                            {
                                string key = keys[i];
                                foreach (PropertyInfo pp in childObject.GetType().GetProperties())
                                {
                                    if (string.Equals(pp.Name, key, StringComparison.CurrentCultureIgnoreCase) == true)
                                    {
                                        object keyv = pp.GetValue(childObject, null);
                                        key_value[i] = keyv == null ? "" : keyv.ToString();
                                        break;
                                    }
                                }
                            }
                            break;
                        }
                    }
                }
                #endregion

                #region 检查对象是否已经存在于数据库表
                string selectSql = "select " + keys[0] + " from " + tableName;

                string whereClause = " where ";

                for (int i = 0; i < keys.Length; i++)
                {
                    whereClause = whereClause + keys[i] + "='" + EscapeValue(key_value[i]) + "' and ";

                }
                whereClause = whereClause.Substring(0, whereClause.Length - 4);

                selectSql = selectSql + whereClause;
                object res = GetSingleValue(selectSql,connectString);

                string sql;
                #endregion

                #region 生成插入或更新数据集语句
                if (res == null || res.ToString().Length == 0)
                {
                    sql = "insert " + tableName + " (";
                    string columsClasue = "";
                    string valuesClause = "";

                    bool hasId = false;
                    //保存属性值
                    foreach (PropertyInfo p in instance.GetType().GetProperties())
                    {
                        if (string.Equals(p.Name, "id", StringComparison.CurrentCultureIgnoreCase))
                        {
                            hasId = true;
                        }
                        else
                        {
                            if (!string.Equals(p.Name, "parentobject", StringComparison.CurrentCultureIgnoreCase)
                                     && !string.Equals(p.Name, "sunobject", StringComparison.CurrentCultureIgnoreCase))
                            {
                                columsClasue = columsClasue + p.Name + ",";

                                object val = p.GetValue(instance, null);

                                if (val != null)
                                {
                                    valuesClause = valuesClause + "'" + EscapeValue(val.ToString()) + "',";
                                }
                                else
                                {
                                    valuesClause = valuesClause + "'',";
                                }
                            }
                        }
                    }

                    if (hasId)
                    {
                        for (int i = 0; i < keys.Length; i++)
                        {
                            columsClasue = columsClasue + keys[i] + ",";
                            valuesClause = valuesClause + "'" + EscapeValue(key_value[i]) + "',";
                        }
                    }


                    columsClasue = columsClasue.Substring(0, columsClasue.Length - 1);
                    valuesClause = valuesClause.Substring(0, valuesClause.Length - 1);

                    sql = sql + columsClasue + ") values (" + valuesClause + ")";
                }
                else
                {
                    sql = "update " + tableName + " set ";

                    foreach (PropertyInfo p in instance.GetType().GetProperties())
                    {
                        bool isKey = false;
                        foreach (string k in keys)
                        {
                            if (string.Equals(p.Name, k, StringComparison.CurrentCultureIgnoreCase))
                            {
                                isKey = true;
                                break;
                            }
                        }

                        if (!isKey && !string.Equals(p.Name, "id", StringComparison.CurrentCultureIgnoreCase))
                        {
                            if (!string.Equals(p.Name, "parentobject", StringComparison.CurrentCultureIgnoreCase)
                                 && !string.Equals(p.Name, "sunobject", StringComparison.CurrentCultureIgnoreCase))
                            {
                                object val = p.GetValue(instance, null);

                                if (val != null)
                                {
                                    sql = sql + p.Name + "='" + EscapeValue(val.ToString()) + "',";
                                }
                                else
                                {
                                    sql = sql + p.Name + "='',";
                                }
                            }
                        }
                    }

                    sql = sql.Substring(0, sql.Length - 1);

                    sql = sql + whereClause;
                }
                #endregion

                int tempResult = ExecuteNoneResult(sql,connectString);
                if (tempResult == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                return false;
            }
        }
        #region 返回DataTable的方法
        /// <summary>
        /// 得到DataTable数据集
        /// </summary>
        /// <param name="cmd">数据库脚本</param>
        /// <returns></returns>
        public static DataTable GetDataTable(string cmd)
        {
            DataTable dataTable = null;

            // Opens a new connection per call. Null means either the connection failed, already
            // reported in a message box, or the query failed, which is logged below with its SQL.
            DbConnection scConnect = GetDBConnection();

            if (scConnect == null)
            {
                return null;
            }

            try
            {
                // MySQL results are filled into an unnamed table through a data adapter. SQL
                // Server results are loaded from a data reader, which reads every row before
                // finally closes the connection.
                if (databaseType == 0)
                {
                    DataTable table = new DataTable("");
                    MySqlCommand command = new MySqlCommand(cmd, scConnect as MySqlConnection);

                    MySqlDataAdapter da = new MySqlDataAdapter();
                    da.SelectCommand = command;
                    da.Fill(table);

                    return table;
                }
                else if(databaseType==1)
                {
                    SqlCommand command = new SqlCommand(cmd, scConnect as SqlConnection);
                    SqlDataReader dr;

                    dr = command.ExecuteReader();
                    dataTable = new DataTable();
                    dataTable.Load(dr);
                }

                return dataTable;
            }
            catch (System.Exception err)
            {
                // The log text starts with a newline, so each failure spans several lines in the
                // day's log file, SQL included.
                LHLog.WriteLine("\n SQL语句：" + cmd + "\n错误信息：" + err.Message);

                return null;
            }
            finally
            {
                // Runs after the return value is computed, so the caller gets a filled table and
                // no open connection.
                CloseDataBase(scConnect);
            }
        }

        /// <summary>
        /// 得到DataTable数据集
        /// </summary>
        /// <param name="cmd">数据库脚本</param>
        /// <returns></returns>
        public static DataTable GetDataTable(string cmd,string connectString)
        {
            DataTable dataTable = null;

            // Connects to connectString with the global driver type; an empty string returns null
            // without a message.
            DbConnection scConnect = GetDBConnection(connectString);

            if (scConnect == null)
            {
                return null;
            }

            try
            {
                if (databaseType == 0)
                {
                    DataTable table = new DataTable("");
                    MySqlCommand command = new MySqlCommand(cmd, scConnect as MySqlConnection);

                    MySqlDataAdapter da = new MySqlDataAdapter();
                    da.SelectCommand = command;
                    da.Fill(table);

                    return table;
                }
                else if (databaseType == 1)
                {
                    SqlCommand command = new SqlCommand(cmd, scConnect as SqlConnection);
                    SqlDataReader dr;

                    dr = command.ExecuteReader();
                    dataTable = new DataTable();
                    dataTable.Load(dr);
                }

                return dataTable;
            }
            catch (System.Exception err)
            {
                LHLog.WriteLine("\n SQL语句：" + cmd + "\n错误信息：" + err.Message);

                return null;
            }
            finally
            {
                CloseDataBase(scConnect);
            }
        }

        /// <summary>
        /// 得到DataTable数据集
        /// </summary>
        /// <param name="cmd">数据库脚本</param>
        /// <returns></returns>
        public static DataTable GetDataTable(string cmd, string connectString,int _databaseType)
        {
            DataTable dataTable = null;

            // Both the connection and the command branch follow _databaseType, so this overload
            // can read a database of a different kind from the global setting.
            DbConnection scConnect = GetDBConnection(connectString, _databaseType);

            if (scConnect == null)
            {
                return null;
            }

            try
            {
                if (_databaseType == 0)
                {
                    DataTable table = new DataTable("");
                    MySqlCommand command = new MySqlCommand(cmd, scConnect as MySqlConnection);

                    MySqlDataAdapter da = new MySqlDataAdapter();
                    da.SelectCommand = command;
                    da.Fill(table);

                    return table;
                }
                else if (_databaseType == 1)
                {
                    SqlCommand command = new SqlCommand(cmd, scConnect as SqlConnection);
                    SqlDataReader dr;

                    dr = command.ExecuteReader();
                    dataTable = new DataTable();
                    dataTable.Load(dr);
                }

                return dataTable;
            }
            catch (System.Exception err)
            {
                LHLog.WriteLine("\n SQL语句：" + cmd + "\n错误信息：" + err.Message);

                return null;
            }
            finally
            {
                CloseDataBase(scConnect);
            }
        }
        #endregion

        #region 返回单个值的方法

        /// <summary>
        /// 执行SQL语句，返回数据库得到的单个值
        /// </summary>
        /// <param name="psSql">要执行的SQL语句</param>
        /// <returns>返回SQL语句所执行后得到的结果</returns>
        public static object GetSingleValue(string psSql)
        {
            DbConnection scConnect = GetDBConnection();
            if (scConnect == null)
            {
                return null;
            }

            // Both driver branches replace this placeholder with the ExecuteScalar result, which
            // is null when no row comes back and DBNull.Value when the first column is NULL.
            object iReturn = new object();
            try
            {
                if (databaseType == 0)
                {
                    MySqlCommand command = new MySqlCommand(psSql, scConnect as MySqlConnection);
                    iReturn = command.ExecuteScalar();
                }
                else if(databaseType==1)
                {
                    SqlCommand command = new SqlCommand(psSql, scConnect as SqlConnection);
                    iReturn = command.ExecuteScalar();
                }
               

                return iReturn;

            }
            catch (System.Exception err)
            {
                LHLog.WriteLine("\n SQL语句：" + psSql + "\n错误信息：" + err.Message);

                // Null here cannot be told apart from a query that found no row; SaveInstanceToDB
                // treats both alike and inserts.
                return null;
            }
            finally
            {
                CloseDataBase(scConnect);
            }
        }

        /// <summary>
        /// 执行SQL语句，返回数据库得到的单个值
        /// </summary>
        /// <param name="psSql">要执行的SQL语句</param>
        /// <param name="connectString">连接字符串</param>
        /// <returns>返回SQL语句所执行后得到的结果</returns>
        public static object GetSingleValue(string psSql,string connectString)
        {
            // Uses connectString, but the global databaseType picks the driver.
            DbConnection scConnect = GetDBConnection(connectString);
            if (scConnect == null)
            {
                return null;
            }

            object iReturn = new object();
            try
            {
                if (databaseType == 0)
                {
                    MySqlCommand command = new MySqlCommand(psSql, scConnect as MySqlConnection);
                    iReturn = command.ExecuteScalar();
                }
                else if (databaseType == 1)
                {
                    SqlCommand command = new SqlCommand(psSql, scConnect as SqlConnection);
                    iReturn = command.ExecuteScalar();
                }
                return iReturn;

            }
            catch (System.Exception err)
            {
                LHLog.WriteLine("\n SQL语句：" + psSql + "\n错误信息：" + err.Message);

                return null;
            }
            finally
            {
                CloseDataBase(scConnect);
            }
        }
        #endregion

        #region 执行单条语句返回是否执行成功
        /// <summary>
        /// 执行SQL语句，并返回是否执行成功
        /// </summary>
        /// <param name="psSqlString">要执行的SQL语句</param>
        /// <returns></returns>
        public static int ExecuteNoneResult(string psSqlString)
        {
            // When no connection opens, this returns -1 without logging, since GetDBConnection has
            // already shown a message box.
            DbConnection scConnect = GetDBConnection();

            if (scConnect == null)
            {
                return -1;
            }

            try
            {
                if (databaseType == 0)
                {
                    MySqlCommand command = new MySqlCommand(psSqlString, scConnect as MySqlConnection);
                    // The affected-row count is discarded; any statement that completes counts as
                    // success.
                    command.ExecuteNonQuery();
                }
                else if (databaseType == 1)
                {
                    SqlCommand command = new SqlCommand(psSqlString, scConnect as SqlConnection);
                    command.ExecuteNonQuery();
                }
                return 1;
            }
            catch (System.Exception err)
            {
                // Errors are logged with the full statement and reported only as -1, so callers
                // that ignore the result, such as LHLog.SaveLog, do not see them.
                LHLog.WriteLine("\n SQL语句：" + psSqlString + "\n错误信息：" + err.Message);

                return -1;
            }
            finally
            {
                CloseDataBase(scConnect);
            }
        }

        /// <summary>
        /// 执行SQL语句，并返回是否执行成功
        /// </summary>
        /// <param name="psSqlString">要执行的SQL语句</param>
        /// <param name="connectString">连接字符串</param>
        /// <returns></returns>
        public static int ExecuteNoneResult(string psSqlString,string connectString)
        {
            // Opens connectString with the global driver type; an empty string gives -1 with no
            // message or log line.
            DbConnection scConnect = GetDBConnection(connectString);

            if (scConnect == null)
            {
                return -1;
            }

            try
            {
                if (databaseType == 0)
                {
                    MySqlCommand command = new MySqlCommand(psSqlString, scConnect as MySqlConnection);
                    command.ExecuteNonQuery();
                }
                else if (databaseType == 1)
                {
                    SqlCommand command = new SqlCommand(psSqlString, scConnect as SqlConnection);
                    command.ExecuteNonQuery();
                }
                
                return 1;
            }
            catch (System.Exception err)
            {
                LHLog.WriteLine("\n SQL语句：" + psSqlString + "\n错误信息：" + err.Message);

                return -1;
            }
            finally
            {
                CloseDataBase(scConnect);
            }
        }
        #endregion

        #region 从SQL语句文件中执行语句

        /// <summary>
        /// 从SQL文件中执行多条SQL语句
        /// </summary>
        /// <param name="varFileName"></param>
        /// <returns></returns>
        public static bool ExecuteSqlFile(string varFileName)
        {
            string currLine;
            string csSql = "";
            DbConnection myConnection;
            DbCommand myCommand;
            System.IO.StreamReader objReader;

            // One connection serves the whole file, and the run stops at the first failing
            // statement. Statements already run stay applied, since no transaction wraps them. The
            // error is shown in a message box, and the method returns false.
            try
            {
                // The file is read as UTF-8, and the using block disposes the reader even when a
                // statement fails.
                using (objReader = new System.IO.StreamReader(varFileName, System.Text.Encoding.GetEncoding("utf-8")))
                {
                    // Uses the default connection and its driver; CreateCommand below yields a
                    // command of the same provider, so MySQL and SQL Server both work.
                    myConnection = GetDBConnection();
                    if (myConnection == null)
                    {
                        return false;
                    }

                    try
                    {
                        while ((currLine = objReader.ReadLine()) != null)
                        {
                            // A statement ends with a line ending in ";". The buffer is cleared
                            // only when the next line is read, so a statement split over several
                            // lines is joined with line breaks.
                            if (csSql.EndsWith(";"))
                            {
                                csSql = "";
                            }

                            // Only trailing whitespace is trimmed, so an indented line starting
                            // with -- is not taken as a comment and becomes part of the statement.
                            currLine = currLine.TrimEnd();//去掉尾部多余的空格

                            if (currLine == "")//空行
                            {
                                continue;
                            }
                            else if (currLine.StartsWith("--"))//注释
                            {
                                continue;
                            }

                            // Lines are joined with \n: "CREATE TABLE t (", "  id INT" and ");"
                            // build "CREATE TABLE t (\n  id INT\n);", which runs once when the
                            // third line is read. Text after the last ';' in the file is never
                            // executed.
                            csSql = csSql.Length == 0 ? currLine : csSql + "\n" + currLine;

                            if (csSql.EndsWith(";"))
                            {
                                if (csSql.StartsWith("/*!"))//MYSQL条件语句，跳过不执行
                                {
                                    continue;
                                }

                                myCommand = myConnection.CreateCommand();
                                myCommand.CommandText = csSql;

                                myCommand.ExecuteNonQuery();
                            }

                        }

                    }
                    finally
                    {
                        // Closes the connection both on success and after a failing statement; the
                        // exception then continues to the outer catch.
                        myConnection.Close();
                    }
                }
                return true;

            }
            catch (System.Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message);

                return false;
            }
        }
        #endregion


        #endregion
    }

}
