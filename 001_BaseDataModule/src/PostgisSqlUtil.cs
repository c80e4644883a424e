using System.Collections.Generic;
using System.Data;
using Npgsql;

namespace BaseDataModule
{
    /// <summary>
    /// 基础数据库（PostGIS）的常用查询：图层表、字段、图层数据、系统参数。值一律以参数传入
    /// </summary>
    public class PostgisSqlUtil
    {
        /// <summary>
        /// 所有未删除的图层表（tableinfos），按指定列排序
        /// </summary>
        public static DataTable findAllTables(string orderColumn)
        {
            return query("select * from tableinfos where flag=0 order by " + PgsqlHelper.quoteIdentifier(orderColumn));
        }

        /// <summary>
        /// 表的所有未删除字段（columninfos），按orderid排序
        /// </summary>
        public static DataTable findAllColumnByTableName(string tableName)
        {
            return query("select * from columninfos where tablename=@t and flag=0 order by orderid", "t", tableName);
        }

        /// <summary>
        /// 表中显示标识为showflag的字段：columnname,columncnname，按orderid排序
        /// </summary>
        public static DataTable findAllShowColumnByTableName(string tableName, int showflag)
        {
            return query("select columnname,columncnname from columninfos where tablename=@t and showflag=@s and flag=0 order by orderid", "t", tableName, "s", showflag);
        }

        /// <summary>
        /// 数据库中该表实际存在的字段
        /// </summary>
        public static List<string> findColumnListFromSystemTable(string tableName)
        {
            List<string> columns = new List<string>();
            foreach (DataRow row in query("select column_name from information_schema.columns where table_schema='public' and table_name=@t order by ordinal_position", "t", tableName).Rows)
            {
                columns.Add(row[0].ToString());
            }
            return columns;
        }

        /// <summary>
        /// 行政区划（编码前缀）下未删除的前number条数据
        /// </summary>
        public static DataTable findTableData(string tableName, string adcd, int number)
        {
            return query("select * from " + PgsqlHelper.quoteIdentifier(tableName) + " where flag=0 and adcd like @a || '%' order by pmid limit @n", "a", adcd ?? "", "n", number);
        }

        /// <summary>
        /// 按名称、pmid模糊查询的数据条数
        /// </summary>
        public static int findTableDataNumber(string tableName, string adcd, string name, string pmid)
        {
            DataTable dt = query("select count(*) from " + PgsqlHelper.quoteIdentifier(tableName) + condition, "a", adcd ?? "", "m", name ?? "", "p", pmid ?? "");
            return dt.Rows.Count > 0 ? CommonUtils.objectToInt(dt.Rows[0][0], 0) : 0;
        }

        /// <summary>
        /// 按名称、pmid模糊查询的一页数据
        /// </summary>
        public static DataTable findTableDataPage(string tableName, string adcd, int number, int offset, string name, string pmid)
        {
            return query("select * from " + PgsqlHelper.quoteIdentifier(tableName) + condition + " order by pmid limit @n offset @o", "a", adcd ?? "", "m", name ?? "", "p", pmid ?? "", "n", number, "o", offset);
        }

        private const string condition = " where name like '%' || @m || '%' and pmid like '%' || @p || '%' and flag=0 and adcd like @a || '%'";

        /// <summary>
        /// 系统参数值，不存在时为null
        /// </summary>
        public static string getParamValue(string key)
        {
            DataTable dt = query("select paramvalue from systemparams where paramkey=@k", "k", key);
            return dt.Rows.Count > 0 ? CommonUtils.objectToString(dt.Rows[0][0]) : null;
        }

        /// <summary>
        /// 修改系统参数值
        /// </summary>
        public static bool updateSystemparams(string key, string value)
        {
            return execute("update systemparams set paramvalue=@v,writetm=now() where paramkey=@k", "v", value, "k", key) > 0;
        }

        /// <summary>
        /// 参数化查询：args为参数名、值交替；出错时记日志并返回空表
        /// </summary>
        internal static DataTable query(string sql, params object[] args)
        {
            DataTable dt = new DataTable();
            NpgsqlConnection conn = ObdaTor.PgsqlHelper.OpenDataBase();
            if (conn == null)
            {
                return dt;
            }
            try
            {
                new NpgsqlDataAdapter(command(sql, conn, args)).Fill(dt);
            }
            catch (NpgsqlException e)
            {
                CommonUtils.writeLogToFile("数据库操作错误:" + e.Message + " sql语句为：" + sql);
                dt = new DataTable();
            }
            finally
            {
                ObdaTor.PgsqlHelper.CloseDataBase(conn);
            }
            return dt;
        }

        /// <summary>
        /// 参数化执行，返回受影响行数；出错时记日志并返回0
        /// </summary>
        internal static int execute(string sql, params object[] args)
        {
            NpgsqlConnection conn = ObdaTor.PgsqlHelper.OpenDataBase();
            if (conn == null)
            {
                return 0;
            }
            try
            {
                return command(sql, conn, args).ExecuteNonQuery();
            }
            catch (NpgsqlException e)
            {
                CommonUtils.writeLogToFile("数据库操作错误:" + e.Message + " sql语句为：" + sql);
                return 0;
            }
            finally
            {
                ObdaTor.PgsqlHelper.CloseDataBase(conn);
            }
        }

        internal static NpgsqlCommand command(string sql, NpgsqlConnection conn, object[] args)
        {
            NpgsqlCommand cmd = new NpgsqlCommand(sql, conn);
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                cmd.Parameters.AddWithValue((string)args[i], args[i + 1] ?? System.DBNull.Value);
            }
            return cmd;
        }
    }
}
