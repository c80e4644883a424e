using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using MySql.Data.MySqlClient;

namespace MisaFen
{
    /// <summary>
    /// 带参数的SQL查询（值以@p0、@p1…传入），连接同LHSql（databaseType 0 MySQL，1 SQL Server）。
    /// </summary>
    public static class ParamSql
    {
        private static DbConnection open()
        {
            if (string.IsNullOrEmpty(LHSql.ConnectionString))
            {
                LHSql.initDataBase();
            }
            DbConnection conn = LHSql.databaseType == 1 ? (DbConnection)new SqlConnection(LHSql.ConnectionString)
                : new MySqlConnection(LHSql.ConnectionString);
            conn.Open();
            return conn;
        }

        private static DbCommand command(DbConnection conn, string sql, object[] args)
        {
            DbCommand cmd = conn.CreateCommand();
            cmd.CommandText = sql;
            for (int i = 0; i < args.Length; i++)
            {
                DbParameter p = cmd.CreateParameter();
                p.ParameterName = "@p" + i;
                p.Value = args[i] ?? "";
                cmd.Parameters.Add(p);
            }
            return cmd;
        }

        public static DataTable Query(string sql, params object[] args)
        {
            try
            {
                using (DbConnection conn = open())
                using (DbCommand cmd = command(conn, sql, args))
                {
                    DbDataAdapter da = cmd is MySqlCommand ? (DbDataAdapter)new MySqlDataAdapter((MySqlCommand)cmd)
                        : new SqlDataAdapter((SqlCommand)cmd);
                    DataTable table = new DataTable("");
                    da.Fill(table);
                    return table;
                }
            }
            catch (Exception err)
            {
                LHLog.WriteLine("\n SQL语句：" + sql + "\n错误信息：" + err.Message);
                return null;
            }
        }

        public static object Scalar(string sql, params object[] args)
        {
            try
            {
                using (DbConnection conn = open())
                using (DbCommand cmd = command(conn, sql, args))
                {
                    return cmd.ExecuteScalar();
                }
            }
            catch (Exception err)
            {
                LHLog.WriteLine("\n SQL语句：" + sql + "\n错误信息：" + err.Message);
                return null;
            }
        }

        public static int Execute(string sql, params object[] args)
        {
            try
            {
                using (DbConnection conn = open())
                using (DbCommand cmd = command(conn, sql, args))
                {
                    return cmd.ExecuteNonQuery();
                }
            }
            catch (Exception err)
            {
                LHLog.WriteLine("\n SQL语句：" + sql + "\n错误信息：" + err.Message);
                return -1;
            }
        }
    }
}
