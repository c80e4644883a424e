// Stand-in for the center server's video-link servlet (GetVideoLinkList), which cannot be had:
// a terminal's camera links from the center's lhgpslink rows, for ShowVideo.exe.
using System.Collections.Specialized;

namespace SolvoriaCenter
{
    static partial class Center
    {
        // newVideo=1: the lhgpslink rows (LHGpsLink); else as VideoLink objects (the channel
        // appended to the address). Ordered by linkId; an empty list when the terminal has none.
        static string VideoLinks(NameValueCollection p)
        {
            string gpsid = p["gpsid"] ?? "";
            if (p["newVideo"] == "1")
                return Json(Rows("lhgpslink", "select * from lhgpslink where gpsId=@p0 order by length(linkId), linkId", gpsid));
            return Json(Rows(null, "select type atttpe, gpsId deviceId, if(ifnull(channel,'')='', remoteIp, concat(remoteIp, ':', channel)) remoteIp, "
                + "if(port regexp '^[0-9]+$', port, '0') port, userid useraccount, password, linkId userId from lhgpslink where gpsId=@p0 order by length(linkId), linkId", gpsid));
        }
    }
}
