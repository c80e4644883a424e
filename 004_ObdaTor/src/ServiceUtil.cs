/*
 * Brings up the local PostgreSQL/PostGIS server and the application database at startup, then
 * brings the schema up to date. initPostGis drives the sequence: it creates the baseMedia folder
 * and looks for the Windows service named by PublicConstants.pgsqlName, starting it if found. If
 * no such service exists, it frees the port, runs initdb and pg_ctl register from a folder two
 * levels above the base directory, and starts the new service. A missing database is then either
 * restored from a tar archive or created with its extensions and seeded from sql\postgis.sql, and
 * migrateData decides whether system parameters need migrating. Finally a series of steps adds
 * absent tables, columns and a system parameter, each skipping its change when a lookup shows it
 * is already there. All database work goes through PgsqlHelper.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Data;
using System.ServiceProcess;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Process = System.Diagnostics.Process;

namespace ObdaTor
{
    public class ServiceUtil
    {
        /// <summary>
        /// Read separately from PublicConstants.rootPath but taken from the same AppDomain base
        /// directory.
        /// </summary>
        private static string rootPath = System.AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>
        /// 初始化Postgis
        /// </summary>
        public static void initPostGis()
        {
            try
            {

                createDirectory();
                // serviceIsExist also starts the service and waits for it, so false means either
                // that no service is registered or that it was not running after about 4.5 seconds
                // (1500 ms plus 3000 ms).
                if (!serviceIsExist(PublicConstants.pgsqlName))
                {
                    //注册数据库服务,成功后判断数据库是否已存在
                    if (registerService())
                    {
                        // Checked only after registration succeeds, because the existence query
                        // needs the server running to read pg_database.
                        if (!databaseIsExsit())
                        {
                            createDatabase();
                            migrateData(true);
                        }
                    }
                    else
                    {
                        MessageBox.Show("注册Postgresql服务失败,请重新运行系统！");
                    }
                }
                else
                {
                    //服务已存在，则判断数据库是否存在,不存在则还原数据库
                    if (!databaseIsExsit())
                    {
                        createDatabase();
                        migrateData(true);
                    }
                    else
                    {
                        migrateData(false);
                    }
                }

                // Runs on every start whichever branch was taken, including after a failed
                // registration; each step checks before it changes anything.
                createTableAndUpdateTable();

            }
            catch (Exception e)
            {
                // Only the message is logged and the method returns normally, so startup continues
                // even if setup stopped part-way.
                CommonUtils.writeLogToFile(e.Message);
            }
            finally
            {
            }
        }

        #region 注册服务
        /// <summary>
        /// 判断服务是否存在
        /// </summary>
        /// <param name="serviceName"></param>
        /// <returns></returns>
        public static bool serviceIsExist(string serviceName)
        {
            // Mono on Linux has no Windows services (GetServices throws): the system's PostgreSQL is started outside the program.
            if (Environment.OSVersion.Platform == PlatformID.Unix) return true;
            // Service names are compared case-insensitively by lowering both sides.
            ServiceController[] services = ServiceController.GetServices();
            foreach (ServiceController s in services)
            {
                if (s.ServiceName.ToLower().Equals(serviceName.ToLower()))
                {
                    // Finding the service also starts it when it is not Running, so this check has
                    // the side effect of starting PostgreSQL.
                    startService(s);
                    //延时1500毫秒判断
                    System.Threading.Thread.Sleep(1500);
                    if (serviceIsStarted(s))
                    {
                        return true;
                    }

                    //继续延时3秒判断
                    System.Threading.Thread.Sleep(3000);
                    // The second check fetches a fresh list of services by name instead of reading
                    // s again.
                    if (serviceIsStartedReload(serviceName))
                    {
                        return true;
                    }
                    return false;
                }
            }
            // No service with this name was found, so initPostGis goes on to register one.
            return false;
        }

        /// <summary>
        /// 启动服务
        /// </summary>
        /// <param name="s"></param>
        public static void startService(ServiceController s)
        {
            if (s != null)
            {
                // Start is requested only when the service is not Running and returns without
                // waiting for it, which is why serviceIsExist sleeps before checking the status.
                if (s.Status != System.ServiceProcess.ServiceControllerStatus.Running)
                {
                    s.Start();
                }
            }
        }

        /// <summary>
        /// 判断服务是否已启动
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        private static bool serviceIsStarted(ServiceController s)
        {
            if (s != null)
            {
                if (s.Status == System.ServiceProcess.ServiceControllerStatus.Running)
                {
                    return true;
                }
            }
            return false;
        }

        private static bool serviceIsStartedReload(string serviceName)
        {
            ServiceController[] services = ServiceController.GetServices();
            foreach (ServiceController s in services)
            {
                if (s.ServiceName.ToLower().Equals(serviceName.ToLower()))
                {
                    if (s.Status == System.ServiceProcess.ServiceControllerStatus.Running)
                    {
                        return true;
                    }
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// 注册服务
        /// </summary>
        /// <returns></returns>
        public static bool registerService()
        {
            // The order matters: initdb must create the data directory before pg_ctl register can
            // point a service at it, and serviceIsExist then starts the new service and waits for
            // it.
            if (initDatabase())
            {
                if (registerPostgisService())
                {
                    return serviceIsExist(PublicConstants.pgsqlName);
                }
            }
            return false;
        }

        /// <summary>
        ///初始化postgresql数据库
        /// </summary>
        private static bool initDatabase()
        {
            // Goes two Parent steps up from the base directory, for example from D:\a\b\c to D:\a,
            // and expects the server folder named by pgsqlName there.
            string parentPath = new DirectoryInfo(rootPath).Parent.Parent.FullName;
            string mysqldPath = parentPath + "\\"+PublicConstants.pgsqlName+"\\bin";
            // Without a bin folder there is no server to initialize, so nothing is run and false
            // is returned.
            if (!Directory.Exists(mysqldPath))
            {
                return false;
            }
            mysqldPath += "\\initdb";

            string mysqlDataPath = parentPath + "\\"+PublicConstants.pgsqlName+"\\data";
            // -E UTF-8 and --locale=C set the cluster encoding and locale, -U makes
            // PublicConstants.userName the superuser (the same user the connection strings log in
            // with), and -D is quoted so paths with spaces work.
            string mysqldargs = " -E UTF-8 --locale=C -U " + PublicConstants.userName + " -D \"" + mysqlDataPath + "\"";
            string value;
            // value receives text from the command and is logged only when the call reports
            // failure.
            bool isSuccess = CommonUtils.executeCommand(mysqldPath, out value, true, mysqldargs);
            if (!isSuccess && value != null)
            {
                CommonUtils.writeLogToFile(value);
            }
            return isSuccess;
        }

        /// <summary>
        /// 注册服务
        /// </summary>
        /// <returns></returns>
        private static bool registerPostgisService()
        {
            // Clears the configured port first, so that a process already listening on it does not
            // hold the port the new service is told to use.
            killPostgisPort();
            string parentPath = new DirectoryInfo(rootPath).Parent.Parent.FullName;
            string mysqldPath = parentPath +"\\"+PublicConstants.pgsqlName+ "\\bin";
            if (!Directory.Exists(mysqldPath))
            {
                return false;
            }
            mysqldPath += "\\pg_ctl";

            string mysqlDataPath = parentPath + "\\" + PublicConstants.pgsqlName + "\\data";
            // Registers a Windows service named pgsqlName for that data directory; -o passes "-p
            // <port>" through to the server, so it listens on PublicConstants.port, for example
            // 5430, or 5431 for the alternate service name.
            string mysqldargs = " register -D \"" + mysqlDataPath + "\" -N " + PublicConstants.pgsqlName + " -o \"-p " + PublicConstants.port + "\" ";
            string value;
            bool isSuccess = CommonUtils.executeCommand(mysqldPath, out value, true, mysqldargs);
            if (!isSuccess && value != null)
            {
                CommonUtils.writeLogToFile(value);
            }
            return isSuccess;
        }
        #endregion

        #region 杀死端口
        /// <summary>
        /// 杀死postgis端口
        /// </summary>
        private static void killPostgisPort()
        {
            string port = PublicConstants.port;
            // One Process object, with stdin and stdout redirected and no window, is reused for
            // each cmd.exe session; each helper starts it, writes commands to stdin and then
            // closes it.
            Process p = new Process();
            p.StartInfo.FileName = "cmd.exe";
            p.StartInfo.UseShellExecute = false;
            p.StartInfo.RedirectStandardError = true;
            p.StartInfo.RedirectStandardInput = true;
            p.StartInfo.RedirectStandardOutput = true;
            p.StartInfo.CreateNoWindow = true;

            //根据port检测对应的PID
            List<int> list_pid = GetPidByPort(p,port);
            // When nothing on the port was found, no taskkill session is started.
            if(list_pid.Count==0)
            {
                return ;
            }
            List<string> list_process = GetProcessNameByPid(p,list_pid);

            PidKill(p,list_pid);
        }

        private static void PidKill(Process p, List<int> list_pid)
        {
            p.Start();

            foreach (int pid in list_pid)
            {
                // taskkill /f forces each PID found on the port to end; the commands are typed
                // into cmd's stdin rather than passed as arguments.
                p.StandardInput.WriteLine("taskkill /pid "+pid+" /f");
                p.StandardInput.WriteLine("exit");
            }

            p.Close();
        }

        /// <summary>
        /// 通过端口获取PID
        /// </summary>
        /// <param name="p"></param>
        /// <param name="port"></param>
        /// <returns></returns>
        private static List<int> GetPidByPort(Process p, string port)
        {
            int listenpid;
            bool haslisten = true;
            p.Start();
            // netstat -ano lists connections with their owning PIDs, and find keeps only lines
            // containing the port text, for example "5430". That text can also appear in other
            // columns, so the lines are filtered again below.
            p.StandardInput.WriteLine(string.Format("netstat -ano|find \"{0}\"", port));
            p.StandardInput.WriteLine("exit");
            StreamReader reader = p.StandardOutput;
            string line = reader.ReadLine();
            List<int> list_pid = new List<int>();
            while (!reader.EndOfStream)
            {
                line = line.Trim();
                if (line.Length > 0 && (line.Contains("TCP") || line.Contains("UDP")))
                {

                    Regex re = new Regex("\\s+");
                    string[] arr_line = re.Split(line);
                    if (arr_line.Length >= 5 && arr_line[1].EndsWith(":" + port))
                    {
                        // The PID column is parsed, and a PID already listed, for example one
                        // server listening on both IPv4 and IPv6, is added only once.
                        if (int.TryParse(arr_line[4], out listenpid))
                            if (!list_pid.Contains(listenpid))
                                list_pid.Add(listenpid);
                    }
                }
                line = reader.ReadLine();
            }

            p.WaitForExit();
            reader.Close();
            p.Close();

            return list_pid;
        }

        /// <summary>
        /// 通过PID获取进程名称
        /// </summary>
        /// <param name="p"></param>
        /// <param name="list_pid"></param>
        /// <returns></returns>
        private static List<string> GetProcessNameByPid(Process p, List<int> list_pid)
        {
            List<string> list_name = new List<string>();
            foreach(int pid in list_pid)
            {
                p.Start();
                // tasklist rows begin with the image name, so the first whitespace-separated token
                // of a line containing ".exe" is taken as the name. find matches the PID as plain
                // text, so a longer number containing it can match as well.
                p.StandardInput.WriteLine(string.Format("tasklist |find \"{0}\"", pid));
                p.StandardInput.WriteLine("exit");

                StreamReader reader = p.StandardOutput;
                string line = reader.ReadLine();
                while (!reader.EndOfStream)
                {
                    line = line.Trim();
                    if (line.Length > 0 && line.Contains(".exe"))
                    {

                        Regex re = new Regex("\\s+");
                        string[] arr_line = re.Split(line);
                        if (arr_line.Length > 0 )
                        {
                            list_name.Add(arr_line[0]);
                        }
                    }
                    line = reader.ReadLine();
                }

                p.WaitForExit();
            }
            p.Close();
             return list_name;
        }
        #endregion

        #region 创建数据库
        /// <summary>
        /// 判断数据库是否已存在
        /// </summary>
        /// <returns></returns>
        public static bool databaseIsExsit()
        {
            // Uses the name PublicConstants built from softID, and checks it case-insensitively
            // against pg_database.
            string dbName = PublicConstants.dataBaseName;
            return PgsqlHelper.checkDatabaseIsExist(dbName);
        }

        /// <summary>
        /// 创建数据库
        /// </summary>
        private static void createDatabase()
        {
            string parentPath = new DirectoryInfo(rootPath).Parent.Parent.FullName;
            string dbName = PublicConstants.dataBaseName;
            //1:判断是否存在历史数据tar文件
            bool isExsit = File.Exists(parentPath + "\\mysql\\data\\" + dbName + "" + "\\" + dbName + ".tar");
            if (isExsit) //执行还原数据
            {
                //还原数据
                BackupRestoreUtil.restorePostgisDatabase();
            }
            else
            {
                //2:创建数据库
                createDataBaseAndExtension(dbName);

                //3:创建表
                string filePath = rootPath + "sql\\postgis.sql";

                // The schema script runs against the application database through
                // strConnectionString, which requires the database created just above.
                executeSqlFile(filePath);
            }
        }

        /// <summary>
        /// 创建数据库
        /// </summary>
        private static void createDataBaseAndExtension(string dbName)
        {
            // Extensions are created only when CREATE DATABASE succeeded. They run as one batch on
            // strConnectionString, inside the new database and in one transaction, so a failure in
            // any CREATE EXTENSION rolls back all of them.
            if (PgsqlHelper.createDatabase(dbName))
            {
                //3:创建扩展
                List<string> sqls = new List<string>();
                // The list is ordered by dependency: postgis_topology and postgis_sfcgal need
                // postgis, and postgis_tiger_geocoder needs both postgis and fuzzystrmatch, so
                // each comes after what it requires.
                sqls.Add("CREATE EXTENSION postgis");
                sqls.Add("CREATE EXTENSION postgis_topology");
                sqls.Add("CREATE EXTENSION postgis_sfcgal");
                sqls.Add("CREATE EXTENSION fuzzystrmatch");
                sqls.Add("CREATE EXTENSION postgis_tiger_geocoder");
                sqls.Add("CREATE EXTENSION address_standardizer");
                PgsqlHelper.ExecuteNoneResultBatch(sqls);
                // Runs after the extension batch, once the PostGIS types can exist in the new
                // database, and uses the same connection string the batch used.
                PostgisTypeHandler.reloadTypes(PgsqlHelper.strConnectionString);
            }
        }

        /// <summary>
        /// 执行Sql脚本
        /// </summary>
        /// <returns></returns>
        private static bool executeSqlFile(string filePath)
        {
            try
            {
                // The whole file is read as one string and sent as a single command, so the script
                // runs in one transaction. Its result is not checked, so true means only that the
                // file could be read; a missing file throws, is logged, and gives false.
                StreamReader reader = new StreamReader(filePath,System.Text.Encoding.GetEncoding("utf-8"));
                string sql = reader.ReadToEnd();
                PgsqlHelper.ExecuteNoneResult(sql);
            }
            catch (Exception e)
            {
                CommonUtils.writeLogToFile(e + "");
                return false;
            }
            return true;
        }
        #endregion

        #region 数据迁移
        /// <summary>
        /// 迁移数据
        /// </summary>
        /// <param name="isShow">true表示在迁移状态页面显示进度,false表示不显示</param>
        public static void migrateData(bool isShow)
        {
            //1:先判断一下systemparam表是否存在 且 表中是否有isExcuteMigration这条记录
            if (!isExcuteMigration())
            {
                //2:迁移数据需判断是否已存在历史数据
                if (isExistHistoryData())
                {
                    //3:迁移数据
                    DataMigrationUtil.updateSystemparams();
                }
            }
        }

        /// <summary>
        /// 是否已进行数据迁移
        /// </summary>
        private static bool isExcuteMigration()
        {
            // A missing row, a missing systemparams table (the query fails and null comes back) or
            // any value other than "1" all count as not yet migrated.
            string sql = "select paramvalue from systemparams where paramkey='isExcuteMigration'";
            object value = PgsqlHelper.GetSingleValue(sql);
            if (value != null && "1".Equals(value.ToString()))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 判断是否存在历史数据
        /// </summary>
        /// <returns></returns>
        private static bool isExistHistoryData()
        {
            string parentPath = new DirectoryInfo(rootPath).Parent.Parent.FullName;
            // The folder checked is <parent>\pgsql\data, a fixed name that does not depend on
            // PublicConstants.pgsqlName.
            string mysqlDataPath = parentPath + "\\pgsql\\data";
            if (Directory.Exists(mysqlDataPath))
            {
                return true;
            }
            else //执行基础拷贝合并并更新systemparam表
            {
                // When the folder is absent, the parameters are updated here and false is
                // returned, so migrateData does not call updateSystemparams a second time.
                DataMigrationUtil.updateSystemparams();
            }
            return false;
        }
        #endregion

        #region 修改表结构
        /// <summary>
        /// Order matters where steps share tables. addTablestyle creates table_style before
        /// updateTablestyle inspects it, and a table_style created by addTablestyle already has
        /// adcd and projectid, so that first group in updateTablestyle is skipped.
        /// </summary>
        private static void createTableAndUpdateTable()
        {
            updateTableinfos();
            addTablestyle();
            addSystemParams();
            updateMapviewlevel();
            updateTablestyle();
            updateTopcTable();
        }

        private static void updateTableinfos()
        {
            List<string> columnNames = getColumnNames("tableinfos");
            //判断是否包含 shapetype 列
            if (!columnNames.Contains("shapetype"))
            {
                string sql = "alter table tableinfos add shapetype int;"+
                             "alter table tableinfos add shapetypename VARCHAR(50);"+
                              "alter table tableinfos add styletype int4;";//0,表示旧样式1,新样式

                // The old tablestyles values are copied only after the new columns exist, each
                // copied row being marked styletype 0.
                bool flag = PgsqlHelper.handleTableStruct(sql);
                if (flag)
                {
                    //将之前的信息添加到 新的样式里
                    List<string[]> styles = getTableStyleInfo();
                    addTableinfoStyles(styles);
                }
            }
        }

        private static void addTableinfoStyles(List<string[]> styles)
        {
            foreach (string[] style in styles)
            {
                // style holds tablename, shapetype and shapetypename in that order, so index 0
                // goes to the WHERE clause. Each table is updated in its own transaction, and the
                // quoted shapetype literal is converted to int by PostgreSQL.
                string sql = "update tableinfos set shapetype='{0}',shapetypename='{1}',styletype=0 where tablename='{2}'";
                sql = string.Format(sql, PgsqlHelper.escapeSqlValue(style[1]), PgsqlHelper.escapeSqlValue(style[2]), PgsqlHelper.escapeSqlValue(style[0]));
                PgsqlHelper.ExecuteNoneResult(sql);
            }
        }

        private static List<string[]> getTableStyleInfo()
        {
            List<string[]> styles = new List<string[]>();
            string sql = "select * from tablestyles";
            DataTable dt = PgsqlHelper.GetDataTable(sql);
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    // Appending "" turns each cell, including a NULL one, into a string instead of
                    // throwing.
                    styles.Add(new string[] {
                        dr["tablename"]+"",dr["shapetype"]+"",dr["shapetypename"]+""
                    });
                }
            }
            return styles;
        }

        private static List<string> getColumnNames(string tableName)
        {
            List<string> columNames = new List<string>();
            string sql = "select column_name from information_schema.columns where table_schema='public' and table_name='{0}'";
            // An empty list comes back both when the table is absent and when the query fails; the
            // callers then try their ALTERs, and any failure is logged by handleTableStruct.
            sql = string.Format(sql, tableName);
            DataTable dt = PgsqlHelper.GetDataTable(sql);
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    columNames.Add(dr[0] + "");
                }
            }
            return columNames;
        }

        /// <summary>
        /// 更新mapviewlevel字段类型
        /// </summary>
        private static void updateMapviewlevel()
        {
            string sql = "select udt_name from information_schema.columns where table_schema='public' and table_name='mapviewlevel' and column_name='layerlist'";
            object value = PgsqlHelper.GetSingleValue(sql);
            string columnType = CommonUtils.objectToString(value);
            // udt_name reports varchar for character varying columns. After conversion it reads
            // text, so this ALTER runs only once across restarts; it goes through handleDataBase
            // and therefore without an explicit transaction.
            if ("varchar".Equals(columnType))//原来是varchar类型,更新为text
            {
                sql = " alter table mapviewlevel alter layerlist type TEXT";
                PgsqlHelper.handleDataBase(sql);
            }
        }

        //修改 table_style 表 
        private static void updateTablestyle()
        {
            List<string> columNames = getColumnNames("table_style");
            // The column list is read once, before any ALTER. Each group is keyed on its first
            // column, and its statements run in one transaction, so a group is added entirely or
            // not at all.
            if (!columNames.Contains("adcd"))
            {
                string sql = "alter table table_style add adcd VARCHAR(15);" +
                             "alter table table_style add projectid VARCHAR(100);";
                PgsqlHelper.handleTableStruct(sql);
            }

            if (!columNames.Contains("labelshowtype"))
            {
                string sql = "alter table table_style add labelshowtype int4;" +
                            "alter table table_style add lineborderwidth  int4;" +
                            "alter table table_style add linebordercolor VARCHAR(32)";
                PgsqlHelper.handleTableStruct(sql);
            }

            if (!columNames.Contains("lineendpoint"))
            {
                string sql = "alter table table_style add lineendpoint int4;" +
                            "alter table table_style add lineendpointwidth  int4;" +
                            "alter table table_style add lineendpointlength  int4;" +
                            "alter table table_style add lineendpointcolor VARCHAR(32)";
                PgsqlHelper.handleTableStruct(sql);
            }
            if (!columNames.Contains("lineendborderwidth"))
            {
                string sql = "ALTER TABLE table_style ADD COLUMN lineendborderwidth int4;" +
                              "ALTER TABLE table_style ADD COLUMN lineendbordercolor varchar(32);";
                PgsqlHelper.handleTableStruct(sql);
            }
        }

        //新建 table_style 样式表
        private static void addTablestyle()
        {
            // Created only when no ordinary table of this name exists in the public schema.
            if (!PgsqlHelper.checkTableIsExist("table_style"))
            {
                // The primary key over topicid, tablename and stylefieldvalue allows one style row
                // per style-field value for each table within a topic.
                string sql = "create table table_style ("
                + "topicid              VARCHAR(64)          not null,"
                + "tablename            VARCHAR(64)          not null,"
                + "stylefieldvalue      VARCHAR(100)         not null,"
                + "stylefield           VARCHAR(64)          null,"
                + "iconurl              VARCHAR(200)         null,"
                + "iconscale            NUMERIC(4,2)         null,"
                + "linetype             INT4                 null,"
                + "linewidth            INT4                 null,"
                + "linecolor            VARCHAR(12)          null,"
                + "lineopacity          INT4                 null,"
                + "linewidthhilight     INT4                 null,"
                + "linecolorhilight     VARCHAR(12)          null,"
                + "lineopacityhilight   INT4                 null,"
                + "fillcolor            VARCHAR(12)          null,"
                + "fillopacity          INT4                 null,"
                + "fillcolorhilight     VARCHAR(12)          null,"
                + "fillopacityhilight   INT4                 null,"
                + "lablefield           VARCHAR(50)          null,"
                + "labelfont            VARCHAR(50)          null,"
                + "labelfontsize        INT4                 null,"
                + "labelcolor           VARCHAR(12)          null,"
                + "labelsite            VARCHAR(16)          null,"
                + "flag                 INT4                 null,"
                + "writetm              timestamp            null,"
                + "remark               VARCHAR(200)         null,"
                + "adcd                 varchar(15)          null,"
                + "projectid            varchar(100)         null,"
                + "constraint PK_TABLE_STYLE primary key (topicid, tablename, stylefieldvalue)"
                + ");"
                + "comment on table table_style is'图层样式';"
                + "comment on column table_style.linetype is'0实线1短划线3点画线';"
                + "comment on column table_style.flag is'0正常1删除';";
                PgsqlHelper.handleTableStruct(sql);
            }
        }

        /// <summary>
        /// 添加系统参数
        /// </summary>
        private static void addSystemParams()
        {
            string sql = "select count(*) from systemparams where paramkey='isShowMapViewLevel'";
            object value = PgsqlHelper.GetSingleValue(sql);
            int count = CommonUtils.objectToInt(value);
            // The default 0 is inserted only when no row with this key exists, so a value that was
            // changed later is kept on restart.
            if (count == 0)
            {
                sql = "insert into systemparams(paramkey,paramvalue,remark,writetm)" +
                      "values('isShowMapViewLevel','0','基础数据模块是否开启分级缩放：1是0否',now())";
                PgsqlHelper.ExecuteNoneResult(sql);
            }
        }

        private static void updateTopcTable()
        {
            List<string> columNames = getColumnNames("topic_table");
            //判断是否包含 query 列
            if (!columNames.Contains("query"))
            {
                string sql = "alter table topic_table add query int4;";
                PgsqlHelper.handleTableStruct(sql);
            }
        }
        #endregion

        #region 其他
        /// <summary>
        /// 创建baseMedia目录
        /// </summary>
        public static void createDirectory()
        {
            //1:创建baseMedia目录
            string baseMedia = rootPath +"baseMedia";
            // rootPath comes from the AppDomain base directory, which normally ends with a
            // separator, so the folder name is appended directly.
            if (!Directory.Exists(baseMedia))
            {
                Directory.CreateDirectory(baseMedia);
            }
        }
        #endregion
    }
}
