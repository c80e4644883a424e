using System;
using System.Data;
using System.Text;
using Npgsql;

namespace ObdaTor
{
    /// <summary>
    /// 旧版PostGIS访问类（startPostGIS2一族使用）：连接与PgsqlHelper相同的服务器和用户，数据库由Database指定。
    /// 旧语句用[名称]括起标识符，执行前转换为PostgreSQL的"名称"（转为小写，与未加引号的标识符一致）；单引号内的文字不变。
    /// </summary>
    public class PostgreHelper
    {
        private static readonly bool postgisTypesRegistered = PostgisTypeHandler.register();
        private static string database = PublicConstants.dataBaseName;

        /// <summary>
        /// 当前操作的数据库名
        /// </summary>
        public static string Database
        {
            get { return database; }
            set { database = value; }
        }

        private static string connectionString(string db)
        {
            return "server=localhost;port=" + PublicConstants.port + ";database=" + db + ";userid=" + PublicConstants.userName + ";password=";
        }

        /// <summary>
        /// 把[标识符]转换为"标识符"，单引号字符串内的内容保持不变
        /// </summary>
        public static string ConvertSql(string sql)
        {
            StringBuilder sb = new StringBuilder(sql.Length);
            bool inText = false;
            for (int i = 0; i < sql.Length; i++)
            {
                char c = sql[i];
                if (c == '\'')
                {
                    inText = !inText;
                    sb.Append(c);
                }
                else if (!inText && c == '[')
                {
                    int end = sql.IndexOf(']', i + 1);
                    if (end < 0)
                    {
                        sb.Append(c);
                        continue;
                    }
                    sb.Append('"').Append(sql.Substring(i + 1, end - i - 1).Replace("\"", "\"\"").ToLower()).Append('"');
                    i = end;
                }
                else
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }

        public static DataTable GetDataTable(string sql)
        {
            DataTable dt = new DataTable();
            try
            {
                using (NpgsqlConnection conn = new NpgsqlConnection(connectionString(database)))
                using (NpgsqlDataAdapter adapter = new NpgsqlDataAdapter(ConvertSql(sql), conn))
                {
                    adapter.Fill(dt);
                }
            }
            catch (Exception e)
            {
                CommonUtils.writeLogToFile("数据库操作错误：" + e.Message + " sql语句为：" + sql);
                return null;
            }
            return dt;
        }

        public static int ExecuteNonQuery(string sql)
        {
            using (NpgsqlConnection conn = new NpgsqlConnection(connectionString(database)))
            {
                conn.Open();
                using (NpgsqlCommand cmd = new NpgsqlCommand(ConvertSql(sql), conn))
                {
                    return cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// 返回第一行第一列的文本；无结果或出错时返回null
        /// </summary>
        public static string ExecuteScalar(string sql)
        {
            try
            {
                using (NpgsqlConnection conn = new NpgsqlConnection(connectionString(database)))
                {
                    conn.Open();
                    using (NpgsqlCommand cmd = new NpgsqlCommand(ConvertSql(sql), conn))
                    {
                        object obj = cmd.ExecuteScalar();
                        return (obj == null || obj == DBNull.Value) ? null : obj.ToString();
                    }
                }
            }
            catch (Exception e)
            {
                CommonUtils.writeLogToFile("数据库操作错误：" + e.Message + " sql语句为：" + sql);
                return null;
            }
        }

        private static object scalar(string db, string sql, params object[] values)
        {
            using (NpgsqlConnection conn = new NpgsqlConnection(connectionString(db)))
            {
                conn.Open();
                using (NpgsqlCommand cmd = new NpgsqlCommand(sql, conn))
                {
                    for (int i = 0; i < values.Length; i++)
                    {
                        cmd.Parameters.AddWithValue("p" + i, values[i]);
                    }
                    return cmd.ExecuteScalar();
                }
            }
        }

        public static bool ExistDatabase(string dbName)
        {
            return scalar("postgres", "SELECT 1 FROM pg_database WHERE lower(datname)=lower(@p0)", dbName) != null;
        }

        public static void RenameDatabase(string oldName, string newName)
        {
            using (NpgsqlConnection conn = new NpgsqlConnection(connectionString("postgres")))
            {
                conn.Open();
                using (NpgsqlCommand cmd = new NpgsqlCommand("ALTER DATABASE \"" + oldName.ToLower().Replace("\"", "\"\"") + "\" RENAME TO \"" + newName.ToLower().Replace("\"", "\"\"") + "\"", conn))
                {
                    cmd.ExecuteNonQuery();
                }
            }
        }

        public static bool ExistTable(string tableName)
        {
            return scalar(database, "SELECT 1 FROM information_schema.tables WHERE table_schema='public' AND table_name=lower(@p0)", tableName) != null;
        }

        public static bool ExistColumn(string tableName, string columnName)
        {
            return scalar(database, "SELECT 1 FROM information_schema.columns WHERE table_schema='public' AND table_name=lower(@p0) AND column_name=lower(@p1)", tableName, columnName) != null;
        }
    }
}
