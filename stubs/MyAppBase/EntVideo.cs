// Stand-in for MyAppBase.LhVideo.EntVideo (the video player's connection entity, cannot be had):
// what the player page is given to open a stream; only the members the video window uses.
namespace MyAppBase.LhVideo
{
    public class EntVideo
    {
        public EntVideo(string title, string cip, int cport, string usrname, string cpwd, string showjdandjt)
        {
            Title = title;
            Cip = cip;
            Cport = cport;
            Usrname = usrname;
            Cpwd = cpwd;
            Showjdandjt = showjdandjt;
        }

        public string Title { get; set; }
        public string Cip { get; set; }
        public int Cport { get; set; }
        public string Usrname { get; set; }
        public string Cpwd { get; set; }
        /// <summary>"0" for a thermal link, else "1"</summary>
        public string Showjdandjt { get; set; }
    }
}
