/*
 * Finds a PostgreSQL bin folder and a tar backup two directory levels above the application's base
 * directory and passes them to PostGISDumpRestoreUtil, always targeting 127.0.0.1.
 * restorePostgresql takes its file from getBackupFileName and its database name from that file;
 * backupDatabase forwards to PGDumpDB.
 */
using System;
using System.IO;
using MisaFen;

namespace ObdaTor.BackupRestore
{
    public class MainUtil
    {
        private static string rootPath = AppDomain.CurrentDomain.BaseDirectory;

        public static bool restorePostgresql()
        {
            string rPath = new System.IO.DirectoryInfo(rootPath).Parent.Parent.FullName;
            string binUtil = rPath + "\\pgsql\\bin";
            string user = "postgres";
            string host = "127.0.0.1";
            string fn = getBackupFileName();
            if (fn == null) return false;
            // The database name is the file name without folder or extension, so ...\abc\abc.tar
            // gives abc.
            string dbname = fn.Substring(fn.LastIndexOf('\\') + 1);
            dbname = dbname.Substring(0, dbname.LastIndexOf('.'));
            bool flag = PostGISDumpRestoreUtil.PGRestoreDB(
                binUtil,
                user,
                dbname,
                host,
                fn,
                5432);
            return flag;
        }

        private static string getBackupFileName()
        {
            string rPath = new System.IO.DirectoryInfo(rootPath).Parent.Parent.FullName;
            rPath += ("\\mysql\\data\\");
            string filterAdcd = StaticUtil.getFilterAdcd(StaticUtil.dataADCD);
            // An empty filter becomes "0", so if softID were "A" the file would be
            // ...\mysql\data\A0\A0.tar.
            if (filterAdcd == "") filterAdcd = "0";
            string dirName = StaticUtil.softID + filterAdcd;
            rPath = rPath + dirName + "\\" + dirName + ".tar";
            if (File.Exists(rPath)) return rPath;
            return null;
        }

        public static bool backupDatabase(string user, string databaseName, int port, string bakFileName)
        {
            string rPath = new System.IO.DirectoryInfo(rootPath).Parent.Parent.FullName;
            rPath += ("\\pgsql\\bin");
            string host = "127.0.0.1";
            // PGDumpDB may set bakFileName to null on failure, but that change stays inside this
            // method.
            bool flag = PostGISDumpRestoreUtil.PGDumpDB(rPath, user, databaseName, host, ref bakFileName, port);
            return flag;
        }
    }
}
