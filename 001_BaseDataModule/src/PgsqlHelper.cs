/*
 * Wraps Npgsql access to a PostgreSQL database with static helpers that fill a table, read a
 * scalar, run one statement or a batch, and check or drop tables. Every helper that talks to the
 * database goes through OpenDataBase, stops with its default result when that returns null, and
 * hands the connection to CloseDataBase in finally. Write helpers run inside a transaction that is
 * committed on success and rolled back when a caught error occurs. existRecord, checkTableIsExist
 * and dropTable build SQL with quoteIdentifier for names and parameters for values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Npgsql;


namespace BaseDataModule
{
   /// <summary>
   /// The connection string is copied once, when the type is initialised, so later changes to the
   /// ObdaTor value are not seen. Every method opens its own connection and closes it in finally.
   /// Errors are logged and return a default: null, 0, false or an empty table.
   /// </summary>
   public class PgsqlHelper
    {
        //从配置文件中读取出的数据库连接字符串
        private static string strConnectionString = ObdaTor.PgsqlHelper.strConnectionString;

        #region 打开数据库
        /// <summary>
        /// 打开数据库
        /// </summary>
        /// <returns>返回一个数据库连接实例</returns>
        public static NpgsqlConnection OpenDataBase()
        {
            //判断连接串是否为空
            if (PgsqlHelper.strConnectionString == "")
            {
                // Callers treat a null return as having no connection and return their own
                // defaults.
                CommonUtils.writeLogToFile("数据库操作错误：在试图操作数据库之前，没有指定合法数据库连接串！");
                return null;
            }
            //创建连接数据库的链接实例
            NpgsqlConnection scConnect = new NpgsqlConnection(PgsqlHelper.strConnectionString);
            //实施连接数据库的步骤
            try
            {
                scConnect.Open();
            }//连接过程中发生错误
            catch (NpgsqlException NpgsqlException)
            {
                CommonUtils.writeLogToFile("数据库操作错误：" + NpgsqlException.Message);
                // A failed Open disposes the connection before returning null, so no unopened
                // connection is handed back.
                scConnect.Dispose();
                return null;
            }
            catch (InvalidOperationException e)
            {
                CommonUtils.writeLogToFile("数据库操作错误：" + e.Message);
                scConnect.Dispose();
                return null;
            }
            return scConnect;
        }
        #endregion

        #region 关闭数据库
        /// <summary>
        /// 关闭数据库
        /// </summary>
        /// <param name="scConnect">数据库连接实例</param>
        /// <returns>关闭连接是否成功</returns>
        public static bool CloseDataBase(NpgsqlConnection scConnect)
        {
            bool blnOk = true;

            // A null connection counts as closed and gives true; only an NpgsqlException from
            // Close gives false.
            if (scConnect != null)
            {
                try
                {
                    scConnect.Close();
                }
                catch (NpgsqlException NpgsqlException)
                {
                    CommonUtils.writeLogToFile("数据库操作错误：试图关闭数据库连接失败，错误详细信息为：" + NpgsqlException.Message);
                    return false;
                }
            }
            return blnOk;
        }
        #endregion

        #region 返回查询的数据集
        /// <summary>
        /// 返回查询的数据集
        /// </summary>
        /// <param name="psSql">SQL语句</param>
        /// <returns>DataSet类型的返回集</returns>
        public static DataTable GetDataTable(string psSql)
        {
            //创建ADO.NET中的数据集
            DataTable dsResult = new DataTable();
            //打开数据库
            NpgsqlConnection scConnect = OpenDataBase();
            // Without a connection the empty table is returned, the same result as a failed query.
            if (scConnect == null)
            {
                return dsResult;
            }
            try
            {
                //创建Command实例
                NpgsqlCommand ncCommand = new NpgsqlCommand(psSql,scConnect);
                //创建适配器
                NpgsqlDataAdapter ndaAdapter = new NpgsqlDataAdapter();
                //指派Command
                ndaAdapter.SelectCommand = ncCommand;
                //填充适配器
                ndaAdapter.Fill(dsResult);
            }
            //发生错误
            catch (NpgsqlException e)
            {
                CommonUtils.writeLogToFile("数据库操作错误:系统没有按要求获得数据集！错误信息为：" + e.Message);
                CommonUtils.writeLogToFile("sql语句为：" + psSql);
                // Returns a fresh table rather than dsResult, so any rows Fill added before the
                // error are dropped.
                return new DataTable();
            }
            finally
            {
                PgsqlHelper.CloseDataBase(scConnect);
            }
            return dsResult;
        }
        #endregion


        #region 返回查询的第一行第一列的数据
        /// <summary>
        /// 获得第一行第一列的信息
        /// </summary>
        /// <param name="psSql">SQL语句</param>
        /// <returns>第一行第一列的数据</returns>
        public static object GetSingleValue(string psSql)
        {
            //查询返回的结果
            object oResult = null;
            //打开数据库
            NpgsqlConnection scConnect = OpenDataBase();
            if (scConnect == null)
            {
                return oResult;
            }
            NpgsqlCommand scCommand = new NpgsqlCommand(psSql, scConnect);
            try
            {
                // ExecuteScalar yields the first column of the first row; a null result here
                // cannot be told apart from a failed query.
                oResult = scCommand.ExecuteScalar();
            }
            //发生数据库操作错误
            catch (NpgsqlException NpgsqlException)
            {
                CommonUtils.writeLogToFile("数据库操作错误:系统没有按要求获得数据！错误信息为："
                    + NpgsqlException.Message);
                CommonUtils.writeLogToFile("sql语句为：" + psSql);
                return oResult;
            }
            finally
            {
                PgsqlHelper.CloseDataBase(scConnect);
            }
            return oResult;
        }

        /// <summary>
        /// Parameterised overload used by existRecord and checkTableIsExist; values travel as
        /// parameters instead of being spliced into the SQL text.
        /// </summary>
        private static object GetSingleValue(string psSql, params NpgsqlParameter[] parameters)
        {
            object oResult = null;
            NpgsqlConnection scConnect = OpenDataBase();
            if (scConnect == null)
            {
                return oResult;
            }
            NpgsqlCommand scCommand = new NpgsqlCommand(psSql, scConnect);
            foreach (NpgsqlParameter parameter in parameters)
            {
                scCommand.Parameters.Add(parameter);
            }
            try
            {
                oResult = scCommand.ExecuteScalar();
            }
            catch (NpgsqlException NpgsqlException)
            {
                CommonUtils.writeLogToFile("数据库操作错误:系统没有按要求获得数据！错误信息为："
                    + NpgsqlException.Message);
                CommonUtils.writeLogToFile("sql语句为：" + psSql);
                return oResult;
            }
            finally
            {
                PgsqlHelper.CloseDataBase(scConnect);
            }
            return oResult;
        }

        internal static string quoteIdentifier(string name)
        {
            // Wraps the name in double quotes and doubles any inner quote so PostgreSQL reads it
            // as one identifier; e.g. my"tab becomes "my""tab" and null becomes "". Quoting also
            // keeps case, so Roads matches only a table created as "Roads".
            return "\"" + (name ?? "").Replace("\"", "\"\"") + "\"";
        }
        #endregion

        #region 不返回查询数据集（执行SQL语句，常用的INSERT UPDATE DELETE）
        /// <summary>
        /// 执行SQL语句并返回受影响的行数
        /// </summary>
        /// <param name="psSqlString">SQL语句,插入多条数据的话，用分号分开</param>
        /// <returns>如果返回-1则表示出现错误</returns>
        public static int ExecuteNoneResult(string psSqlString)
        {
            // Stays 0 when opening the connection, starting the transaction or executing the
            // statement fails, the same value as a statement that affected no rows.
            int iResult = 0;
            //打开数据库
            NpgsqlConnection scConnect = OpenDataBase();
            if (scConnect == null)
            {
                return iResult;
            }
            NpgsqlCommand scCommand =new NpgsqlCommand(psSqlString, scConnect);
            NpgsqlTransaction scTran = null;
            try
            {
                scTran = scConnect.BeginTransaction();
            }
            catch (InvalidOperationException e)
            {
                CommonUtils.writeLogToFile("数据库操作错误，错误信息为：" + e.Message);
                CommonUtils.writeLogToFile("sql语句为：" + psSqlString);
                return iResult;
            }
            scCommand.Transaction = scTran;
            try
            {
                // The row count is assigned before Commit, so the count is set only when the
                // statement has run; a failing statement rolls back everything this command did.
                iResult = scCommand.ExecuteNonQuery();
                scTran.Commit();
            }
            catch (NpgsqlException NpgsqlException)
            {
                scTran.Rollback();
                CommonUtils.writeLogToFile("数据库操作错误:系统没有按要求更新数据库记录！错误信息为："
                    + NpgsqlException.Message);
                CommonUtils.writeLogToFile("sql语句为：" + psSqlString);
                return iResult;
            }
            finally
            {
                PgsqlHelper.CloseDataBase(scConnect);
            }
            return iResult;
        }

        /// <summary>
        /// Runs each SQL string in order on one command and one transaction, counting statements
        /// rather than rows; any exception rolls all of them back and resets the count to 0. E.g.
        /// three statements where the second fails return 0, and nothing is kept.
        /// </summary>
        public static int ExecuteNoneResultBatch(List<string> sqls)
        {
            int iResult = 0;
            //打开数据库
            NpgsqlConnection scConnect = OpenDataBase();
            if (scConnect == null)
            {
                return iResult;
            }
            NpgsqlCommand scCommand = new NpgsqlCommand();
            scCommand.Connection = scConnect;
            NpgsqlTransaction scTran = null;
            try
            {
                scTran = scConnect.BeginTransaction();
            }
            catch (InvalidOperationException e)
            {
                CommonUtils.writeLogToFile("数据库操作错误，错误信息为：" + e.Message);
                return iResult;
            }
            scCommand.Transaction = scTran;
            string sql = null;
            try
            {
                for (int i = 0; i < sqls.Count; i++)
                {
                    sql = sqls[i];
                    scCommand.CommandText = sql;
                    scCommand.ExecuteNonQuery();
                    iResult++;
                }
                scTran.Commit();
            }
            catch (Exception NpgsqlException)
            {
                scTran.Rollback();
                iResult = 0;
                CommonUtils.writeLogToFile("数据库操作错误:系统没有按要求更新数据库记录！错误信息为："
                    + NpgsqlException.Message);
                // sql still holds the statement that was executing when the error was thrown.
                CommonUtils.writeLogToFile("sql语句为：" +sql);
            }
            finally
            {
                PgsqlHelper.CloseDataBase(scConnect);
            }
            return iResult;
        }
        #endregion


        #region 判断数据库中记录是否一存在
        /// <summary>
        /// 判断数据库中记录是否已经存在
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="columnName">列名</param>
        /// <param name="columnValue">列值</param>
        /// <returns>true:表示已经存在;false:表示不存在</returns>
        public static bool existRecord(string tableName, string columnName, string columnValue)
        {

            // E.g. ("roads", "name", "A1") runs SELECT COUNT(*) FROM "roads" where
            // "name"=@columnValue with the parameter set to A1; a null value is sent as an empty
            // string.
            string sql = "SELECT COUNT(*) FROM {0} where {1}=@columnValue";
            sql = string.Format(sql, quoteIdentifier(tableName), quoteIdentifier(columnName));
            object obj = PgsqlHelper.GetSingleValue(sql, new NpgsqlParameter("columnValue", columnValue ?? ""));

            int count = CommonUtils.objectToInt(obj, 0);
            // Any non-zero count means true; a failed query gives a null scalar, which is passed
            // to objectToInt with 0 as the default.
            return count == 0 ? false : true;
        }
        #endregion

        #region 判断表是否存在
        /// <summary>
        /// 判断表是否存在
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <returns>true:表存在;false:表不存在</returns>
        public static bool checkTableIsExist(string tableName)
        {
            // Only ordinary tables in the public schema count, and views are excluded by
            // table_type. The name is matched exactly in its stored case, so a table created
            // unquoted as Roads must be looked up as roads.
            string sqlStr = "SELECT COUNT(*) FROM information_schema.tables WHERE table_schema='public' and table_type='BASE TABLE' and table_name=@tableName";
            object obj = PgsqlHelper.GetSingleValue(sqlStr, new NpgsqlParameter("tableName", tableName ?? ""));
            int coun = CommonUtils.objectToInt(obj, 0);
            return coun == 0 ? false : true;
        }
        #endregion

        #region 删除表
        /// <summary>
        /// 删除表
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <returns>true:成功;false:失败</returns>
        public static bool dropTable(string tableName)
        {
            // There is no IF EXISTS, so dropping a missing table logs the database error and
            // returns false.
            string sql = "drop table {0}";
            sql = string.Format(sql, quoteIdentifier(tableName));
            bool flag= PgsqlHelper.handleTableStruct(sql);
            return flag;
        }
        #endregion

        #region 处理数据库表结构(增删改数据库表)
        /// <summary>
        /// 处理数据库表结构
        /// </summary>
        /// <param name="sql">sql</param>
        /// <returns>true:函数成功;false:函数不成功</returns>
        public static bool handleTableStruct(string sql)
        {

            // Runs one statement in its own transaction and reports success as a bool; PostgreSQL
            // DDL is transactional, so a failed CREATE or ALTER leaves no partial change.
            NpgsqlConnection conn = OpenDataBase();
            if (conn != null)
            {
                NpgsqlCommand command = new NpgsqlCommand(sql, conn);
                NpgsqlTransaction trans = null;
                try
                {
                    trans = conn.BeginTransaction();
                }
                catch (InvalidOperationException e)
                {
                    CommonUtils.writeLogToFile("数据库操作错误，错误信息为：" + e.Message);
                    CommonUtils.writeLogToFile("sql语句为：" + sql);
                    return false;
                }
                command.Transaction = trans;
                try
                {
                    command.ExecuteNonQuery();
                    trans.Commit();
                }
                catch (NpgsqlException e)
                {
                    trans.Rollback();
                    CommonUtils.writeLogToFile("数据库操作错误:系统没有按要求更新数据库记录！错误信息为：" + e.Message);
                    CommonUtils.writeLogToFile("sql语句为：" + sql);
                    return false;
                }
                finally
                {
                    PgsqlHelper.CloseDataBase(conn);
                }
            }
            // A null connection gives false; otherwise reaching this line means the commit
            // succeeded.
            return conn != null;
        }
        #endregion
    }
}
