/*
 * Provides static PostgreSQL helpers over Npgsql for the rest of the program. Each query or
 * command helper opens its own connection through OpenDataBase, runs one statement string or a
 * list of them, and closes the connection in a finally block around the command. Errors are
 * written to the log through CommonUtils.writeLogToFile and turned into plain results (an empty
 * DataTable, null, 0 or false) instead of exceptions, so callers must test those results.
 * ExecuteNoneResult, ExecuteNoneResultBatch and handleTableStruct wrap their work in a transaction
 * that commits on success and rolls back on an NpgsqlException, while handleDataBase runs without
 * one. The connection strings are built from PublicConstants once, when this class initializes.
 */
using Npgsql;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace ObdaTor
{
    public class PgsqlHelper
    {
        // 须在其他静态字段之前：第一次打开连接之前把geometry/geography映射为文本
        private static readonly bool postgisTypesRegistered = PostgisTypeHandler.register();

        /// <summary>
        /// Static field initializers run once, so this string holds the PublicConstants port,
        /// database name and user as they were at that moment; later changes to those fields are
        /// not seen here unless this field is reassigned.
        /// </summary>
        public static string strConnectionString = "server=localhost;port=" + PublicConstants.port + ";database=" + PublicConstants.dataBaseName + ";userid=" + PublicConstants.userName + ";password=";
        /// <summary>
        /// Points at the postgres maintenance database on the same server, so the database-level
        /// work below (existence check, CREATE and DROP DATABASE) can run while the application
        /// database does not exist yet.
        /// </summary>
        public static string postgresConnectionString = "server=localhost;port=" + PublicConstants.port + ";database=postgres;userid=" + PublicConstants.userName + ";password=";

        /// <summary>
        /// Unlike the two strings above, the port is fixed at 5432 and the user at postgres; only
        /// the database name comes from PublicConstants.
        /// </summary>
        public static string historyDbConnectionString = "server=localhost;port=5432;database=" + PublicConstants.dataBaseName + ";userid=postgres;password=";

        #region 数据库操作
        /// <summary>
        /// 打开数据库连接
        /// </summary>
        /// <param name="conncetion"> 数据库连接字符串 </param>
        /// <returns>数据库连接对象，如果数据库连接打开成功；如果连接字符串不对或数据库服务器启动失败则返回 null
        /// </returns>
        public static NpgsqlConnection OpenDataBase(string conncetion = null)
        {
            // A null argument selects the application database string, while an explicit empty
            // string is logged and rejected below instead of falling back.
            if (conncetion == null)
            {
                conncetion = strConnectionString;
            }

            if (conncetion == "")
            {
                CommonUtils.writeLogToFile("数据库操作错误：在试图操作数据库之前，没有指定合法数据库连接串！");
                return null;
            }
            else
            {
                NpgsqlConnection scConnect = new NpgsqlConnection(conncetion);

                try
                {
                    // Only NpgsqlException and InvalidOperationException from Open are handled; in
                    // both cases the unopened connection is disposed and null is returned, so
                    // callers check for null rather than catching.
                    scConnect.Open();
                }
                catch (NpgsqlException e)
                {
                    CommonUtils.writeLogToFile("数据库操作错误：" + e.Message);
                    scConnect.Dispose();
                    return null;
                }
                catch (InvalidOperationException exp)
                {
                    CommonUtils.writeLogToFile("数据库操作错误：" + exp.Message);
                    scConnect.Dispose();
                    return null;
                }
                // The caller owns the open connection and is expected to hand it to CloseDataBase
                // when done.
                return scConnect;
            }
        }

        /// <summary>
        /// 关闭数据库连接
        /// </summary>
        /// <param name="scConnect">数据库连接对象</param>
        /// <returns>true 数据库连接成功关闭 </returns> 
        public static bool CloseDataBase(NpgsqlConnection scConnect)
        {
            bool result = true;
            // A null connection counts as nothing to close and yields true; only an
            // NpgsqlException from Close makes the result false.
            if (scConnect != null)
            {
                try
                {
                    scConnect.Close();
                }
                catch (NpgsqlException e)
                {
                    CommonUtils.writeLogToFile("数据库操作错误：试图关闭数据库连接失败，错误详细信息为：" + e.Message);
                    return false;
                }
            }
            return result;
        }

        /// <summary>
        /// 执行指定的查询操作
        /// </summary>
        /// <param name="sql"> 指定的 sql 语句 </param>
        /// 
        /// <param name="connection"> 数据库连接字符串 </param> 
        /// <returns>如果操作成功返回数据集，否则返回空 DataTable。 </returns>
        public static DataTable GetDataTable(string sql, string connection = null)
        {
            // Returned unchanged when no connection could be opened, so an empty table can mean no
            // rows, a failed connection or a failed query.
            DataTable dt = new DataTable();
            NpgsqlConnection scConnect = PgsqlHelper.OpenDataBase(connection);
            if (scConnect != null)
            {
                NpgsqlCommand cmd;
                try
                {
                    try
                    {
                        cmd = new NpgsqlCommand(sql, scConnect);

                        NpgsqlDataAdapter SqlAdpt = new NpgsqlDataAdapter();
                        SqlAdpt.SelectCommand = cmd;
                        // The connection is already open, so Fill leaves it open after reading;
                        // the finally block below closes it.
                        SqlAdpt.Fill(dt);
                    }
                    catch (NpgsqlException e)
                    {
                        CommonUtils.writeLogToFile("数据库操作错误:系统没有按要求获得数据集！错误信息为：" + e.Message);
                        CommonUtils.writeLogToFile("sql语句为：" + sql);
                        // A new table is handed back so that rows Fill may have added before the
                        // error are not returned.
                        DataTable nullDt = new DataTable();
                        return nullDt;
                    }
                }
                finally
                {
                    // Runs both after a successful Fill and after the early return from the catch.
                    PgsqlHelper.CloseDataBase(scConnect);
                }
            }
            return dt;
        }

        /// <summary>
        /// 执行指定的查询操作
        /// </summary>
        /// <param name="sql"> 指定的 sql 语句 </param>
        /// 
        /// <param name="connection"> 数据库连接字符串 </param> 
        /// <returns>如果操作成功返回查询到的值，否则返回  null。 </returns>
        public static object GetSingleValue(string sql, string connection = null)
        {
            object retObject = null;
            NpgsqlConnection scConnect = PgsqlHelper.OpenDataBase(connection);
            if (scConnect != null)
            {
                NpgsqlCommand cmd = new NpgsqlCommand(sql, scConnect);
                try
                {
                    try
                    {
                        // ExecuteScalar yields the first column of the first row, null when there
                        // is no row and DBNull.Value when that cell is SQL NULL, which is why
                        // checkDatabaseIsExist can treat null as "no such row".
                        retObject = cmd.ExecuteScalar();
                    }
                    catch (NpgsqlException e)
                    {
                        CommonUtils.writeLogToFile("数据库操作错误:系统没有按要求获得数据！错误信息为：" + e.Message);
                        CommonUtils.writeLogToFile("sql语句为：" + sql);
                        return retObject;
                    }
                }
                finally
                {
                    PgsqlHelper.CloseDataBase(scConnect);
                }
            }
            return retObject;
        }

        /// <summary>
        /// 执行指定的插入、删除、更新操作
        /// </summary>
        /// <param name="sql"> 指定的 sql 语句 </param>
        /// 
        /// <param name="connection"> 数据库连接字符串 </param> 
        /// <returns>如果操作成功返回受影响行数，否则返回0。 </returns>
        public static int ExecuteNoneResult(string sql, string connection = null)
        {
            int executeNum = 0;
            NpgsqlConnection scConnect = PgsqlHelper.OpenDataBase(connection);
            if (scConnect != null)
            {
                NpgsqlCommand cmd = new NpgsqlCommand(sql, scConnect);
                NpgsqlTransaction transaction;
                try
                {
                    // The transaction starts on the freshly opened connection; if it cannot be
                    // started the method returns 0 without running the statement.
                    transaction = scConnect.BeginTransaction();
                }
                catch (InvalidOperationException e)
                {
                    CommonUtils.writeLogToFile("数据库操作错误，错误信息为：" + e.Message);
                    CommonUtils.writeLogToFile("sql语句为：" + sql);
                    return executeNum;
                }
                cmd.Transaction = transaction;
                try
                {
                    try
                    {
                        // A script holding several statements, such as the one executeSqlFile
                        // passes, runs as this single command inside the one transaction, so an
                        // error in any statement rolls all of them back.
                        executeNum = cmd.ExecuteNonQuery();
                        transaction.Commit();
                    }
                    catch (NpgsqlException e)
                    {
                        transaction.Rollback();
                        CommonUtils.writeLogToFile("数据库操作错误:系统没有按要求更新数据库记录！错误信息为：" + e.Message);
                        CommonUtils.writeLogToFile("sql语句为：" + sql);
                        return executeNum;
                    }
                }
                finally
                {
                    PgsqlHelper.CloseDataBase(scConnect);
                }
            }
            return executeNum;
        }

        /// <summary>
        /// 执行指定的插入、删除、更新操作
        /// </summary>
        /// <param name="sql"> 指定的 sql 语句集合 </param>
        /// 
        /// <param name="connection"> 数据库连接字符串 </param> 
        /// <returns>返回已执行的语句数。 </returns>
        public static int ExecuteNoneResultBatch(List<string> sqls, string connection = null)
        {
            int executeNum = 0;
            NpgsqlConnection scConnect = PgsqlHelper.OpenDataBase(connection);
            if (scConnect != null)
            {
                // One command object is reused for every statement, and only CommandText changes
                // between them, all under the same transaction.
                NpgsqlCommand cmd = new NpgsqlCommand();
                cmd.Connection = scConnect;
                NpgsqlTransaction transaction;
                try
                {
                    transaction = scConnect.BeginTransaction();
                }
                catch (InvalidOperationException e)
                {
                    CommonUtils.writeLogToFile("数据库操作错误，错误信息为：" + e.Message);
                    return executeNum;
                }

                cmd.Transaction = transaction;
                string executeSql = null;
                try
                {
                    try
                    {
                        // sqls must not be null; an empty list commits an empty transaction and
                        // returns 0.
                        for (int i = 0; i < sqls.Count; i++)
                        {
                            // Kept outside the loop so the catch can log the exact statement that
                            // raised the error.
                            executeSql = sqls[i];
                            cmd.CommandText = executeSql;
                            cmd.ExecuteNonQuery();
                            // Counts only completed statements. For example, with three statements
                            // where the second fails, the count reaches 1 and the catch then
                            // resets it to 0, because the rollback undoes the first one as well.
                            executeNum++;
                        }
                        transaction.Commit();
                    }
                    catch (NpgsqlException e)
                    {
                        transaction.Rollback();
                        executeNum = 0;
                        CommonUtils.writeLogToFile("数据库操作错误:系统没有按要求更新数据库记录！错误信息为：" + e.Message);
                        CommonUtils.writeLogToFile("sql语句为：" + executeSql);
                    }
                }
                finally
                {
                    PgsqlHelper.CloseDataBase(scConnect);
                }
            }
            return executeNum;
        }
        #endregion

        #region 辅助操作
        /// <summary>
        /// 转义 sql 字符串值中的单引号
        /// </summary>
        internal static string escapeSqlValue(string value)
        {
            // Doubles each single quote, for example a'b becomes a''b, so the result can only be
            // placed inside a single-quoted SQL literal.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 转义 sql 标识符中的双引号
        /// </summary>
        internal static string escapeSqlIdentifier(string name)
        {
            // Doubles each double quote, for example a"b becomes a""b, for names the caller wraps
            // in double quotes; quoted identifiers keep their case in PostgreSQL.
            return name == null ? null : name.Replace("\"", "\"\"");
        }

        /// <summary>
        /// 判断表的字段值是否已存在
        /// 
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="columnName"></param>
        /// <param name="columnValue"></param>
        /// <returns></returns>
        public static bool existRecord(string tableName, string columnName, string columnValue)
        {
            // Table and column are double-quoted, so they match case-sensitively and must be given
            // exactly as stored; the value is compared as a single-quoted text literal.
            string sql = "SELECT COUNT(*) FROM \"{0}\" where \"{1}\"='{2}'";
            sql = string.Format(sql, escapeSqlIdentifier(tableName), escapeSqlIdentifier(columnName), escapeSqlValue(columnValue));
            object obj = PgsqlHelper.GetSingleValue(sql);
            int count = CommonUtils.objectToInt(obj);
            // Any nonzero count means the value is present; for example, 3 matching rows gives
            // true.
            return (count == 0) ? false : true;
        }

        public static bool checkTableIsExist(string tableName)
        {
            // Looks only at ordinary tables in the public schema, so views and tables in other
            // schemas are not found. table_name is compared exactly, and PostgreSQL stores
            // unquoted names in lowercase, so names of tables created without quotes must be
            // passed in lowercase.
            string sql = "SELECT COUNT(*) FROM information_schema.tables WHERE table_schema='public' and table_type='BASE TABLE' and table_name='{0}'";
            sql = string.Format(sql, escapeSqlValue(tableName));
            object obj = PgsqlHelper.GetSingleValue(sql);
            int count = CommonUtils.objectToInt(obj);
            return (count == 0) ? false : true;
        }

        public static bool dropTable(string tableName)
        {
            string sql = "drop table {0}";
            // The name is quoted and therefore case-sensitive; with no IF EXISTS, dropping a table
            // that is not there makes handleTableStruct log the error and return false.
            sql = string.Format(sql, ("\"" + escapeSqlIdentifier(tableName) + "\""));
            return handleTableStruct(sql);
        }

        /// <summary>
        /// Follows the same transactional pattern as ExecuteNoneResult but reports only success as
        /// a bool. It is used for CREATE, ALTER and DROP TABLE statements, which PostgreSQL can
        /// roll back, so a multi-statement ALTER string is applied completely or not at all.
        /// </summary>
        public static bool handleTableStruct(string sql, string connection = null)
        {
            NpgsqlConnection scConnect = PgsqlHelper.OpenDataBase(connection);
            if (scConnect != null)
            {
                NpgsqlCommand cmd = new NpgsqlCommand(sql, scConnect);
                NpgsqlTransaction transaction;
                try
                {
                    transaction = scConnect.BeginTransaction();
                }
                catch (InvalidOperationException e)
                {
                    CommonUtils.writeLogToFile("数据库操作错误，错误信息为：" + e.Message);
                    CommonUtils.writeLogToFile("sql语句为：" + sql);
                    return false;
                }
                cmd.Transaction = transaction;
                try
                {
                    try
                    {
                        cmd.ExecuteNonQuery();
                        transaction.Commit();
                    }
                    catch (NpgsqlException e)
                    {
                        transaction.Rollback();
                        CommonUtils.writeLogToFile("数据库操作错误:系统没有按要求更新数据库记录！错误信息为：" + e.Message);
                        CommonUtils.writeLogToFile("sql语句为：" + sql);
                        return false;
                    }
                }
                finally
                {
                    PgsqlHelper.CloseDataBase(scConnect);
                }
            }
            // Reached with true only after a commit; false here means the connection could not be
            // opened.
            return scConnect != null;
        }
        #endregion

        #region 操作数据库
        /// <summary>
        /// 判断数据库是否已经存在
        /// </summary>
        /// <returns></returns>
        public static bool checkDatabaseIsExist(string dbName)
        {
            // Runs against the postgres database because the application database may not exist
            // yet. lower() on both sides makes the name match whatever its case, and a failed
            // query also yields null, which reads as "does not exist".
            string sql = "SELECT datname FROM pg_catalog.pg_database WHERE lower(datname) = lower('" + escapeSqlValue(dbName) + "')";
            object obj = PgsqlHelper.GetSingleValue(sql, postgresConnectionString);
            return (obj == null) ? false : true;
        }

        /// <summary>
        /// 删除数据库
        /// </summary>
        /// <param name="dbName"></param>
        /// <returns></returns>
        public static bool deleteDatabase(string dbName)
        {
            // The name is inserted unquoted, so PostgreSQL folds it to lowercase, which agrees
            // with the lower() comparison in checkDatabaseIsExist.
            string sql = "DROP DATABASE " + dbName;
            return handleDataBase(sql, postgresConnectionString);
        }

        /// <summary>
        /// 创建数据库
        /// </summary>
        /// <returns></returns>
        public static bool createDatabase(string dbName)
        {
            // Runs on the postgres database through handleDataBase; the name is unquoted and is
            // therefore folded to lowercase.
            string sql = "CREATE DATABASE " + dbName + " ENCODING \"UTF-8\"";
            return handleDataBase(sql, postgresConnectionString);
        }

        /// <summary>
        /// 处理数据库
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="connection"></param>
        /// <returns></returns>
        public static bool handleDataBase(string sql, string connection = null)
        {
            // No transaction is opened here, because PostgreSQL refuses CREATE DATABASE and DROP
            // DATABASE inside a transaction block.
            NpgsqlConnection scConnect = PgsqlHelper.OpenDataBase(connection);
            if (scConnect != null)
            {
                NpgsqlCommand cmd = new NpgsqlCommand(sql, scConnect);
                try
                {
                    try
                    {
                        cmd.ExecuteNonQuery();
                    }
                    catch (NpgsqlException e)
                    {
                        CommonUtils.writeLogToFile("数据库操作错误:系统没有按要求更新数据库记录！错误信息为：" + e.Message);
                        CommonUtils.writeLogToFile("sql语句为：" + sql);
                        return false;
                    }
                }
                finally
                {
                    PgsqlHelper.CloseDataBase(scConnect);
                }
            }
            // true only when the statement ran; false both for a failed statement and for a
            // connection that could not be opened.
            return scConnect != null;
        }
        #endregion
    }
}
