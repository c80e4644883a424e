/*
 * Plain data holder for one download item; its empty constructor leaves the strings and project
 * null and type zero until callers set them.
 */
namespace Solvoria.download
{
    public class DownloadObj : object
    {
        public string downloadID { get; set; }


        public string name { get; set; }

        public int type { get; set; }

        public string url { get; set; }

        public string copyPath { get; set; }

        public string adcd { get; set; }

        public MisaFen.LHProject lhproject { get; set; }

        public DownloadObj() : base() { }
    }
}
