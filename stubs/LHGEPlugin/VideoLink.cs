// Stand-in for LHGEPlugin.Video.VideoLink (the globe plug-in's video link, cannot be had): one
// camera link of a terminal as the center sends it; only the members the video window uses.
namespace LHGEPlugin.Video
{
    public class VideoLink
    {
        /// <summary>Link type shown on its button (e.g. 可见光, 热成像)</summary>
        public string atttpe { get; set; }
        public string deviceId { get; set; }
        public string remoteIp { get; set; }
        public int port { get; set; }
        public string useraccount { get; set; }
        public string password { get; set; }
        public string userId { get; set; }
    }
}
