/*
 * Backs up and restores PostgreSQL databases by running pg_dump.exe and pg_restore.exe from a
 * given bin folder as hidden child processes, and prepares the restore target over Npgsql. The
 * dialog methods only pick a .tar file and pass it on: PGDumpDBDialog to PGDumpDB, and
 * PGRestoreDBDialog to PGRestoreDB. PGRestoreDB first calls ReCreateDatabase, which drops and
 * recreates the target, and only then runs pg_restore. ReCreateDatabase connects through the
 * static connection string, which PGRestoreDBDialog rewrites from its arguments, so a direct
 * PGRestoreDB call uses whatever value that field holds at the time. A tool run counts as
 * successful when it writes nothing to standard error.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Data;
using System.Windows.Forms;
using Npgsql;

namespace ObdaTor.BackupRestore
{
    /// <summary>
    /// PostgreSQL数据库的备份和还原
    /// </summary>
    public static class PostGISDumpRestoreUtil
    {
        //连接字符串
        private static string POSTGRES_CONNECTION_STRING =
            "server=localhost;database=postgres;userid=postgres;Port=5432;Integrated Security=SSPI";

        #region 公开方法

        /// <summary>
        /// PGSQLDump方式备份
        /// </summary>
        /// <param name="postgreSQLBinUtil">PostgreSQL安装目录</param>
        /// <param name="user">登录账户</param>
        /// <param name="dbname">数据库名</param>
        /// <param name="host">IP地址</param>
        /// <param name="dumpFileName">备份路径</param>
        /// <param name="port">端口号</param>
        public static bool PGDumpDBDialog(string postgreSQLBinUtil, string user, string dbname, string host,
            string dumpFileName, int port = 5432)
        {
            SaveFileDialog openFile = new SaveFileDialog();
            openFile.Filter = "PostgreSQL备份文件|*.tar";
            openFile.DefaultExt = "tar";
            openFile.FileName = dumpFileName;
            // CheckFileExists is off because the backup file is being created, not opened.
            openFile.CheckFileExists = false;

            DialogResult dr = openFile.ShowDialog();
            if (dr != DialogResult.OK)
            {
                return false;
            }

            string dumpFilePath = openFile.FileName;
            // The ref result is not read back here, so a path cleared by PGDumpDB on failure is
            // dropped with this local copy.
            bool flag = PGDumpDB(postgreSQLBinUtil, user, dbname, host, ref dumpFilePath, port);

            return flag;
        }


        /// <summary>
        /// PGSQLDump方式备份
        /// </summary>
        /// <param name="postgreSQLBinUtil">PostgreSQL安装目录</param>
        /// <param name="user">登录账户</param>
        /// <param name="dbname">数据库名</param>
        /// <param name="host">IP地址</param>
        /// <param name="dumpFilePath">备份路径</param>
        /// <param name="port">端口号</param>
        public static bool PGDumpDB(string postgreSQLBinUtil, string user, string dbname, string host,
            ref string dumpFilePath, int port = 5432)
        {
            // Each of these checks returns false before any process starts: missing bin folder,
            // blank path, missing target folder or missing pg_dump.exe.
            if (!Directory.Exists(postgreSQLBinUtil))
            {
                return false;
            }

            if (dumpFilePath == null || dumpFilePath.Trim() == "")
            {
                return false;
            }

            FileInfo fi = new FileInfo(dumpFilePath);
            // Only the target folder must exist; pg_dump is given the path whether or not a file
            // is already there.
            if ((fi.Directory == null) || (!fi.Directory.Exists))
            {
                return false;
            }

            string cmdPath = AssemblyCommandPath(postgreSQLBinUtil, "pg_dump.exe");
            if (cmdPath == null)
            {
                return false;
            }

            // -Ft writes a tar archive, -b includes large objects and -w stops pg_dump from
            // prompting for a password; every value is quoted, so C:\My Backups\a.tar stays one
            // argument despite the space.
            string arguments = string.Format("-h {0} -p {1} -U {2} -Ft -b -w -f {3} {4}",
                QuoteArgument(host), port, QuoteArgument(user), QuoteArgument(dumpFilePath), QuoteArgument(dbname));

            string errorString;
            bool flag = ExecuteCommand(cmdPath, out errorString, true, arguments);
            // An exception thrown before standard error is read leaves errorString null, so the
            // caller's path is cleared only when pg_dump actually wrote error text.
            if ((!flag) && (errorString != null))
            {
                dumpFilePath = null;
            }
            return flag;
        }

        /// <summary>
        /// PGSQL Restore 还原
        /// </summary>
        /// <param name="postgreSQLBinUtil">PostgreSQL安装目录</param>
        /// <param name="user">登录账户</param>
        /// <param name="dbname">原数据库名</param>
        /// <param name="newdbname">新数据库名</param>
        /// <param name="host">IP地址</param>
        /// <param name="defaultOpenDirectory">备份路径</param>
        /// <param name="port">端口号</param>
        public static bool PGRestoreDBDialog(string postgreSQLBinUtil,
            string user, string dbname, string newdbname, string host, string defaultOpenDirectory = null, int port = 5432)
        {
            // Rewrites the shared connection string from the caller's host, port, dbname and user;
            // ReCreateDatabase reads it later, so this runs first. The connection goes to dbname,
            // while newdbname is the database that gets recreated and restored into.
            POSTGRES_CONNECTION_STRING = string.Format("server={0}", host) +
                                      string.Format(";port={0}", port) +
                                      string.Format(";database={0}", dbname) +
                                      string.Format(";userid={0}", user) + ";password=;";

            OpenFileDialog openFile = new OpenFileDialog();
            openFile.Filter = "PostgreSQL备份文件|*.tar";
            openFile.Multiselect = false;
            openFile.DefaultExt = "tar";
            // A null or nonexistent default folder leaves the dialog's initial folder unset.
            if ((defaultOpenDirectory != null) && (Directory.Exists(defaultOpenDirectory)))
            {
                openFile.InitialDirectory = defaultOpenDirectory;
            }
            openFile.CheckFileExists = true;

            DialogResult dr = openFile.ShowDialog();
            if (dr != DialogResult.OK)
            {
                return false;
            }

            string dumpFilePath = openFile.FileName;
            bool flag = PGRestoreDB(postgreSQLBinUtil, user, newdbname, host, dumpFilePath, port);

            return flag;
        }

        public static bool PGRestoreDB(string postgreSQLBinUtil,
    string user, string newdbname, string host, string dumpFilePath, int port = 5432)
        {

            // Returns false without touching the server if the bin folder, the path or
            // pg_restore.exe is missing.
            if (!Directory.Exists(postgreSQLBinUtil))
            {
                return false;
            }
            if (dumpFilePath == null || dumpFilePath.Trim() == "")
            {
                return false;
            }

            string cmdPath = AssemblyCommandPath(postgreSQLBinUtil, "pg_restore.exe");
            if (cmdPath == null)
            {
                return false;
            }

            // -d names the database to load into, and -Ft reads the tar format that PGDumpDB
            // writes.
            string arguments = string.Format(
                "-h {0} -p {1} -U {2} -d {3} -Ft {4}",
                QuoteArgument(host), port, QuoteArgument(user), QuoteArgument(newdbname), QuoteArgument(dumpFilePath));

            // Create or Replace Target Database 
            string errorString;
            // The target is dropped and recreated before any data is loaded, so pg_restore fills
            // an empty database; a declined overwrite prompt or a failed SQL step ends the restore
            // with false.
            bool flag = ReCreateDatabase(newdbname, user);
            if (!flag)
            {
                return false;
            }

            // Restore Backup Data;
            flag = ExecuteCommand(cmdPath, out errorString, true, arguments);
            // Success again means pg_restore wrote nothing to standard error.
            return flag;
        }

        /// <summary>
        /// 重新创建数据库
        /// </summary>
        private static bool ReCreateDatabase(string dbname, string user)
        {//先判断数据库是否已存在,如果是，删除此数据库，然后进行新建

            // A failed DROP or CREATE stops early; otherwise the result reflects the GRANT step.
            bool flag = false;
            // Any exception, such as a failed Open, is swallowed by the outer catch, so the method
            // returns whatever flag held at that moment, which is false if the connection never
            // opened.
            try
            {
                using (NpgsqlConnection conn = new NpgsqlConnection(POSTGRES_CONNECTION_STRING))
                {
                    conn.Open();

                    string sql = "SELECT datname FROM pg_database where datname=@dbname";
                    try
                    {
                        using (NpgsqlCommand queryCmd = new NpgsqlCommand(sql, conn))
                        {
                            queryCmd.Parameters.AddWithValue("@dbname", dbname ?? "");
                            // ExecuteScalar returns null when no row matches, so flag is true only
                            // if a database with exactly this name exists.
                            flag = queryCmd.ExecuteScalar() != null;
                        }
                    }
                    catch
                    {
                        // A failed lookup is treated as not found, so the code goes on to CREATE,
                        // which PostgreSQL rejects if the name does exist.
                        flag = false;
                    }
                    if (flag)
                    {
                        // The user must confirm before an existing database is dropped; answering
                        // No returns false and nothing is changed.
                        DialogResult dlgResult = MessageBox.Show(
                           string.Format("亲，您要还原的数据库\"{0}\"已经存在，是否要覆盖此数据库？", dbname),
                           "系统提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                        if (dlgResult != DialogResult.Yes)
                        {
                            return false;
                        }

                        // Names go through QuoteIdentifier because SQL parameters cannot stand in
                        // for identifiers; quoting also keeps case, so MyDb is created as MyDb,
                        // not mydb.
                        sql = string.Format("DROP DATABASE {0}", QuoteIdentifier(dbname));
                        flag = ExecuteNonQuery(conn, sql);
                        if (!flag)
                        {
                            return false;
                        }
                    }

                    sql = string.Format("CREATE DATABASE {0} OWNER {1} ENCODING \"UTF-8\"", QuoteIdentifier(dbname), QuoteIdentifier(user));
                    flag = ExecuteNonQuery(conn, sql);
                    if (!flag)
                    {
                        return false;
                    }

                    sql = string.Format("GRANT ALL PRIVILEGES ON DATABASE {0} to {1}", QuoteIdentifier(dbname), QuoteIdentifier(user));
                    flag = ExecuteNonQuery(conn, sql);

                    conn.Close();
                }
            }
            catch (Exception)
            {
            }

            return flag;
        }

        #endregion

        #region 其他
        /// <summary>
        /// 组合命令完整执行路径
        /// </summary>
        /// <param name="binPath">执行文件夹路径</param>
        /// <param name="command">执行命令文件名</param>
        /// <param name="validate">是否验证执行文件有效性(true验证)</param>
        /// <returns>是否存在(存在返回命令完整执行路径，否则返回空)</returns>
        private static string AssemblyCommandPath(string binPath, string command, bool validate = true)
        {
            if (!Directory.Exists(binPath))
            {
                return null;
            }

            // Forward slashes become backslashes and a trailing backslash is added only when
            // missing, so C:/pg/bin and C:\pg\bin\ both give C:\pg\bin\pg_dump.exe.
            string dir = binPath.Replace("/", "\\");
            if (dir.LastIndexOf("\\") != (dir.Length - 1))
            {
                dir = dir + "\\";
            }

            dir = string.Format("{0}{1}", dir, command);
            // With validate true, the default and how every caller here uses it, a missing file
            // yields null, which callers treat as failure.
            return validate ? (File.Exists(dir) ? dir : null) : dir;
        }

        /// <summary>
        /// 给命令参数加引号
        /// </summary>
        private static string QuoteArgument(string value)
        {
            // Wraps the value in double quotes and escapes inner quotes with a backslash, so ab"c
            // becomes "ab\"c".
            return "\"" + (value ?? "").Replace("\"", "\\\"") + "\"";
        }

        /// <summary>
        /// 给SQL标识符加引号
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            // Doubles inner quotes as SQL quoted identifiers require, so my"db becomes "my""db".
            return "\"" + (name ?? "").Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// 执行命令
        /// </summary>
        /// <param name="cmdPath">执行文件路径</param>
        /// <param name="errorString">错误字符信息</param>
        /// <param name="waitForExited">是否为等待执行(true等待)</param>
        /// <param name="arguments">执行文件参数</param>
        private static bool ExecuteCommand(string cmdPath, out string errorString,
            bool waitForExited = false, string arguments = null)
        {
            bool flag = false;
            errorString = null;

            try
            {
                ProcessStartInfo startInfo = new ProcessStartInfo(cmdPath);
                startInfo.UseShellExecute = false;
                startInfo.RedirectStandardInput = true;
                startInfo.RedirectStandardOutput = true;
                startInfo.RedirectStandardError = true;
                startInfo.CreateNoWindow = true;
                if ((arguments != null) && (arguments.Trim() != ""))
                {
                    startInfo.Arguments = arguments;
                }

                Process p = Process.Start(startInfo);
                if (waitForExited)
                {
                    // Standard error is read to the end before WaitForExit, and success is judged
                    // from that text alone rather than from the exit code: any non-whitespace
                    // output counts as failure.
                    errorString = p.StandardError.ReadToEnd();
                    p.WaitForExit();
                    flag = (errorString == null) || (errorString.Trim() == "");
                }
                else
                {
                    // Without waiting, the result is true as soon as the process starts.
                    flag = true;
                }
                p.Close();
                p = null;
            }
            catch (Exception)
            {
                // A start failure, such as a missing executable, lands here with errorString still
                // null.
                flag = false;
            }

            return flag;
        }


        /// <summary>
        /// Query Data
        /// </summary>
        public static DataTable QueryData(NpgsqlConnection connection, string sql)
        {
            DataTable dt = null;
            try
            {
                NpgsqlDataAdapter dataAdapter = new NpgsqlDataAdapter(sql, connection);
                // dt is created before Fill, so a failed query returns an empty table; null comes
                // back only if the adapter itself cannot be built, and errors are swallowed.
                dt = new DataTable();
                dataAdapter.Fill(dt);
                dataAdapter.Dispose();
                dataAdapter = null;
            }
            catch
            {
            }
            return dt;
        }


        /// <summary>
        /// 是否有查询记录
        /// </summary>
        public static bool HasQueryData(NpgsqlConnection connection, string sql)
        {
            DataTable dt = QueryData(connection, sql);
            // True only for at least one row; a failed query and an empty result both give false.
            bool flag = ((dt != null) && (dt.Rows.Count > 0));
            dt = null;
            return flag;
        }

        /// <summary>
        /// Execute Non Query
        /// </summary>
        public static bool ExecuteNonQuery(NpgsqlConnection connection, string sql)
        {
            bool flag = false;
            try
            {
                NpgsqlCommand npgCmd = new NpgsqlCommand(sql, connection);
                // Opens the connection if needed and leaves it open afterwards, so closing it
                // stays with the caller.
                if (connection.State != ConnectionState.Open)
                {
                    connection.Open();
                }

                npgCmd.ExecuteNonQuery();
                npgCmd.Dispose();
                npgCmd = null;
                // True only when no exception occurred; the affected row count is ignored.
                flag = true;
            }
            catch (Exception)
            {
            }
            return flag;
        }

        #endregion
    }
}
