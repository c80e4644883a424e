// Stand-in for the center server's track query /datasynweb/querySLFHGPSPath (the center cannot be
// had): a terminal's gpspath rows of one project between two times, from the stand-in's own
// database, oldest first, in the answer shape the program parses ({code, data: {tables: [{record}]}}).
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SolvoriaCenter
{
    static partial class Center
    {
        // data: {database, tablename, adcd, begintm, endtm, sysid, gpsid}; only the gpspath columns are answered.
        static string GpsPath(string data)
        {
            JObject q = (JObject)Parse(data);
            List<JObject> rows = Rows(null, "select * from gpspath where gpsID=@p0 and sysID=@p1 and tm>=@p2 and tm<=@p3 order by tm",
                (string)q["gpsid"] ?? "", (string)q["sysid"] ?? "", (string)q["begintm"] ?? "", (string)q["endtm"] ?? "");
            JObject table = new JObject { { "tablename", "gpspath" }, { "record", new JArray(rows) } };
            return new JObject { { "code", "1" }, { "data", new JObject { { "tables", new JArray(table) } } } }.ToString(Formatting.None);
        }
    }
}
