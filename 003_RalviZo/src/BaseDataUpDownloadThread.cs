/*
 * A background thread starts a timer whose ticks poll the database for the migration flag in
 * systemparams. When the flag is "1" and the shared BaseDataCommon.dataTaskList is still null or
 * empty, a tick asks BaseDataCommon to create the local tables. Once that fills the list, the tick
 * stops the timer and starts the download thread. Any exception in a tick is written to the log
 * file.
 */
using System;
using System.Linq;
using System.Threading;

namespace RalviZo
{
    public class BaseDataUpDownloadThread
    {
        private static Timer t1;
        /// <summary>
        /// 启动基础数据下载线程
        /// </summary>
        public void startBaseDataSynThread()
        {
            ThreadStart bg = new ThreadStart(findDataAndstartDownloadDataThread);
            Thread thread = new Thread(bg);
            thread.Start();
        }
        private void findDataAndstartDownloadDataThread()
        {
            // The first tick comes after duetime (15000 ms), then one every rate (60000 ms); ticks
            // run on thread-pool threads, so the starting thread ends right after this line.
            t1 = new Timer(startTask, null, duetime, rate);
        }
        private void startTask(object obj) {
            try
            {
                
                bool isExcute = isExcuteMigration();
                //执行写入基础数据事务
                if (!isExcute)
                {
                    return;
                }

                isExcute = BaseDataCommon.dataTaskList != null &&
                    BaseDataCommon.dataTaskList.Count != 0;
                // A tick does any work only while the list is null or empty; a list that already
                // has entries leaves the timer running with nothing to do.
                if (!isExcute) {
                    //创建表结构
                    BaseDataCommon.createLocalTable();
                    isExcute = BaseDataCommon.dataTaskList != null
                        && BaseDataCommon.dataTaskList.Count > 0;
                    if (isExcute) {
                        // Disposing stops the ticks, so one successful table creation starts the
                        // download thread only once.
                        t1.Dispose();
                        t1 = null;
                        new BaseDataDownloadThread().startDownloadDataThread();
                    }
                    
                }
            }
            catch (Exception ex)
            {
                CommonUtils.writeLogToFile(ex.ToString());
            }

        }
        private static bool isExcuteMigration()
        {
            string sql = "select paramvalue from systemparams where paramkey='isExcuteMigration'";
            object obj = PgsqlHelper.GetSingleValue(sql);
            // A null result or any value other than "1" means the migration is not run.
            if (obj != null && "1".Equals(obj.ToString()))
            {
                return true;
            }
            return false;
        }

        private static string logPath = BaseDataCommon.logPath;
        private static int rate = 60000;
        private static int duetime = 15000;
    }
}
