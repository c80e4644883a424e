/*
 * Holds process-wide settings as mutable static fields: the PostgreSQL service name, login user,
 * port, application database name, base directory, and the list of column names kept out of
 * display. The static constructor fills in the database name, and possibly a different port and
 * service name, from MisaFen.StaticUtil, then builds the hidden-column list. PgsqlHelper and
 * ServiceUtil read these fields, so the values they see are the ones left by that constructor.
 */
using System;
using System.Collections.Generic;

namespace ObdaTor
{
    public class PublicConstants
    {
        public static string pgsqlName = "pgsql32";
        public static string userName = "gisuser"; 
        public static string dataBaseName="";

        public static string port = "5430";

        public static string rootPath = System.AppDomain.CurrentDomain.BaseDirectory;

        public static List<string> notShowColumns;//不显示的列表

        /// <summary>
        /// 当前显示的是否为历史期数据；历史期表名为 原表名 + periodsTableSuf + 期数
        /// </summary>
        public static bool currentDataIsHistory = false;
        public static string periodsTableSuf = "_periods";
        public static string currentDataPeroidsNumber = "";

        /// <summary>
        /// Runs after the field initializers above, so the values set here replace the defaults
        /// before any other class reads them.
        /// </summary>
        static PublicConstants()
        {
            initDatabaseName();
            initNotShowColumn();
        }

        /// <summary>
        /// 初始化数据库名称
        /// </summary>
        private static void initDatabaseName()
        {
            string filterAdcd = MisaFen.StaticUtil.getFilterAdcd(MisaFen.StaticUtil.dataADCD);
            if (filterAdcd == "")
            {
                filterAdcd = "0";
            }
            // The database name is softID followed by the filtered code, or followed by 0 when the
            // filter gives an empty string.
            PublicConstants.dataBaseName = MisaFen.StaticUtil.softID + filterAdcd;

            // This service name selects port 5431 and is itself used as the service name;
            // otherwise the defaults 5430 and pgsql32 stay.
            if ("pgsql32ForLhDevelop".Equals(MisaFen.StaticUtil.DBservicesNameForPostGis))
            {
                PublicConstants.port = "5431";
                PublicConstants.pgsqlName = "pgsql32ForLhDevelop";
            }
        }

        /// <summary>
        /// 初始化 不显示得列
        /// </summary>
        private static void initNotShowColumn()
        {
            // Entries are lowercase, and List.Contains compares them exactly, so a column reported
            // as GEOM would not match "geom".
            notShowColumns = new List<string>();
            notShowColumns.Add("geom");
            notShowColumns.Add("pmid");
            notShowColumns.Add("projectid");
            notShowColumns.Add("writeuser");
            notShowColumns.Add("writeadcd");
            notShowColumns.Add("writetm");
            notShowColumns.Add("flag");
            notShowColumns.Add("gid");
            notShowColumns.Add("geom1");
            notShowColumns.Add("geom2");
            notShowColumns.Add("geom3");
            notShowColumns.Add("geom4");
            notShowColumns.Add("geom5");
            notShowColumns.Add("geom6");
            notShowColumns.Add("geom7");
            notShowColumns.Add("geom8");
            notShowColumns.Add("geom9");
            notShowColumns.Add("maxlon");
            notShowColumns.Add("maxlat");
            notShowColumns.Add("minlon");
            notShowColumns.Add("minlat");
            notShowColumns.Add("pointnumber");
           
        }
    }
}
