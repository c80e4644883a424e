/*
 * Starting a download calls the start method of a fresh data download object, then the base-data
 * sync start of another.
 */
using System.Windows.Forms;
using MisaFen;
using Npgsql;

namespace RalviZo
{
    public class DownloadDataThread:ILHSyncData
    {
        public void startDownLoadDataThread()
        {
             new DataDownloadThread().startDownLoadDataThread();

             new BaseDataUpDownloadThread().startBaseDataSynThread();
        }

        public void startUploadDataThread()
        {
        }
    }
}
