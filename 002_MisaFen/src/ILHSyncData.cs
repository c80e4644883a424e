/*
 * Declares two entry points: one starts the download thread, the other the upload thread.
 */
namespace MisaFen
{
    public interface ILHSyncData
    {
        void startDownLoadDataThread();

        void startUploadDataThread();
    }
}
