/*
 * Backs up and restores a local PostgreSQL database by running the pg_dump and pg_restore
 * command-line tools as external processes. Both tool paths are built from the folder two levels
 * above the application base directory; on Unix, dumpDB and restoreDB use the system tools under
 * /usr/bin instead. A restore first finds a tar archive named after the software ID and area code,
 * and takes the database name from that file name. It then drops and recreates the database
 * through PgsqlHelper, and only after that runs pg_restore. Failures return false, and any error
 * text from the tools is written to the log file.
 */
using System;
using System.IO;
using System.Windows.Forms;
using MisaFen;
using ObdaTor;

namespace ObdaTor
{
    public class BackupRestoreUtil
    {
        /// <summary>
        /// Read once, when the class is first used; every tool and backup path here starts from its
        /// grandparent directory.
        /// </summary>
        private static string rootPath = AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>
        /// 创建并使用还原之前创建的数据回使用的数据库
        /// </summary>
        public static bool restorePostgisDatabase()
        {
            string utilPath = new DirectoryInfo(rootPath).Parent.Parent.FullName;

            string resPath = utilPath + @"\" + PublicConstants.pgsqlName + @"\bin\pg_restore.exe";
            string user = PublicConstants.userName;
            string host = "127.0.0.1";
            string port = PublicConstants.port;
            // A missing archive returns false before any database is dropped or created.
            string backUpPath = getBackupFileName();
            if (backUpPath == null)
            {
                return false;
            }
            // Strips the folder and then the extension: a path ending in \abc0\abc0.tar gives
            // abc0.tar, then abc0, which becomes the target database name.
            string dbName = backUpPath.Substring(backUpPath.LastIndexOf('\\')+1);
            dbName = dbName.Substring(0, dbName.LastIndexOf('.'));
            return restoreDB(resPath, user, dbName, host, backUpPath, port);
        }

        private static string getBackupFileName()
        {
            string utilPath = new DirectoryInfo(rootPath).Parent.Parent.FullName;
            utilPath=utilPath+@"\mysql\data\";
            // An empty filtered area code becomes 0, so the folder and file are named softID
            // followed by 0 rather than softID alone.
            string adcd = StaticUtil.getFilterAdcd(StaticUtil.dataADCD);
            if (adcd == "")
            {
                adcd = "0";
            }
            string fileID = StaticUtil.softID + adcd;
            // The archive is looked for at mysql\data\id\id.tar under the grandparent folder; null
            // is returned when that file does not exist.
            utilPath = utilPath + fileID + @"\" + fileID + ".tar";
            if (File.Exists(utilPath))
            {
                return utilPath;
            }
            return null;
        }
        /// <summary>
        /// 还原数据库
        /// </summary>
        /// <param name="binPath">还原的执行文件的路径(pg_restore.exe)</param>
        /// <param name="user">数据库用户</param>
        /// <param name="dbname">还原的数据库名称</param>
        /// <param name="host">要登录到的数据库服务器主机</param>
        /// <param name="port">数据库服务器端口</param>
        /// <param name="dumpFilePath">执行数据的文件路径</param>
        /// <returns>true成功；false失败</returns>
        static bool restoreDB(string binPath,
                                  string user,
                                  string dbname,
                                  string host,
                                  string dumpFilePath,
                                  string port = "5432")
        {
            // Linux (Mono): the system's PostgreSQL client instead of the bundled Windows one, given a '/' path.
            if (Environment.OSVersion.Platform == PlatformID.Unix) { binPath = "/usr/bin/pg_restore"; dumpFilePath = dumpFilePath?.Replace('\\', '/'); }
            // Also returns false on Unix when /usr/bin/pg_restore is not installed.
            if (!File.Exists(binPath) || string.IsNullOrWhiteSpace(dumpFilePath))
            {
                return false;
            }
            //-h  主机    -p  端口
            //-U  用户名 -d   数据库
            //-t  表 -Ft tar文件格式输出

            //指定数据库、用户等
            string param = string.Format("-h \"{0}\" -p {1} -U {2} -d {3} -Ft \"{4}\"", host, port, user, dbname, dumpFilePath);
            string errorMsg;

            bool bResult;
             //按顺序执行先后两个命令
            bResult = reCreateDatabase(dbname);
            if (!bResult)
            {
                return false;
            }
            bResult = CommonUtils.executeCommand(binPath, out errorMsg, true, param);
            // Only a failed run that returns error text is logged; the boolean result is returned
            // either way.
            if (!bResult && errorMsg!=null)
            {
                CommonUtils.writeLogToFile(errorMsg);
            }

            return bResult;
        }

        /// <summary>
        /// 重新创建数据库
        /// </summary>
        /// <param name="dbname"></param>
        /// <returns></returns>
        private static bool reCreateDatabase(string dbname)
        {
            bool bRet=false;
            try
            {
                // For an existing database, the user is asked in a blocking dialog whether to
                // overwrite it, and Yes drops it first. The method's result is always that of
                // createDatabase, which runs whether or not the dialog was answered Yes.
                if (PgsqlHelper.checkDatabaseIsExist(dbname))
                {
                    DialogResult dr = MessageBox.Show("数据库[" + dbname + "]已经存在，是否要覆盖此数据库？", "系统提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                    if (dr == DialogResult.Yes)
                    {
                        bRet=PgsqlHelper.deleteDatabase(dbname);
                    }
                }
                //重新创建数据库
                bRet=PgsqlHelper.createDatabase(dbname);
            }
            catch (Exception)
            {
                // Any exception from the check, drop or create becomes false, which stops
                // restoreDB.
                return false;
            }
            return bRet;
        }

        /// <summary>
        /// 备份数据库 
        /// </summary>
        /// <param name="bakFileName">备份的文件路径</param>
        public static bool backupPostgisDatabase(string bakFileName)
        {
            string utilPath = new DirectoryInfo(rootPath).Parent.Parent.FullName;

            string psqlPath = utilPath+@"\" + PublicConstants.pgsqlName+@"\bin\pg_dump.exe";
            string host = "127.0.0.1";
            // Always dumps the configured default database on the local server, using the
            // configured user and port.
            return dumpDB(psqlPath, PublicConstants.userName, PublicConstants.dataBaseName, host, bakFileName, PublicConstants.port);
        }

        /// <summary>
        /// 备份数据库
        /// </summary>
        /// <param name="user">备份数据的用户</param>
        /// <param name="databaseName">待备份的数据库名</param>
        /// <param name="port">端口号</param>
        /// <param name="bakFileName">备份的文件路径</param>
        public static bool backupPostgisDatabase(string user,string databaseName,string port,string bakFileName)
        {
            string utilPath = new DirectoryInfo(rootPath).Parent.Parent.FullName;
            if(utilPath==null)
            {
                return false;
            }
            string psqlPath = utilPath + @"\" + PublicConstants.pgsqlName + @"\bin\pg_dump.exe";
            string host = "127.0.0.1";
            return dumpDB(psqlPath, user, databaseName,host, bakFileName, port);
        }

        /// <summary>
        /// 数据库备份
        /// </summary>
        /// <param name="binPath">备份的执行文件的路径(pg_dump.exe)   </param>
        /// <param name="user">备份数据的用户</param>
        /// <param name="dbname">待备份的数据库名称</param>
        /// <param name="host">数据库服务器的IP地址</param>
        /// <param name="dumpFilePath">备份的文件路径</param>
        /// <param name="port">端口号</param>
        /// <returns>true:成功；false:失败</returns>
        static bool dumpDB(string binPath,
                                  string user,
                                  string dbname,
                                  string host,
                                  string dumpFilePath,
                                  string port = "5432")
        {
            // Linux (Mono): the system's PostgreSQL client instead of the bundled Windows one, given a '/' path,
            // and the dump's folder, which the bundled install (pgsql32\data) would hold.
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                binPath = "/usr/bin/pg_dump"; dumpFilePath = dumpFilePath?.Replace('\\', '/');
                // On Unix, the dump's parent folder is created if it is missing; GetFullPath
                // resolves a relative path against the current working directory.
                if (!string.IsNullOrWhiteSpace(dumpFilePath)) Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(dumpFilePath)));
            }
            if (!File.Exists(binPath) || string.IsNullOrWhiteSpace(dumpFilePath))
            {
                return false;
            }

            FileInfo fi = new FileInfo(dumpFilePath);
            // On Windows the target folder must already exist; otherwise pg_dump is not started.
            if (fi.Directory == null || !fi.Directory.Exists)
            {
                return false;
            }

            //-h  主机    -p  端口
            //-U  用户名 -d   数据库
            //-t  表 -Ft tar文件格式输出

            //指定数据库、用户等
            string param = string.Format("-h \"{0}\" -p {1} -U {2} -Ft -b -w -f \"{3}\" {4}", host, port, user, dumpFilePath, dbname);
            string errorMsg;

            bool bDumpResult;
            bDumpResult = CommonUtils.executeCommand(binPath, out errorMsg, true, param);

            if (!bDumpResult && errorMsg!=null)
            {
                CommonUtils.writeLogToFile(errorMsg);
            }

            return bDumpResult;
        }
    }
}
