// Stand-in for the center server (SolvoriaCenter), which cannot be had: the instant-messaging
// account endpoints. Each terminal of a project gets the account "projectId@gpsId" with a random
// token, kept in the center's lhgpspower row (msgAccid / msgToken / msgName).
using System;
using System.Collections.Specialized;
using Newtonsoft.Json.Linq;

namespace SolvoriaCenter
{
    static partial class Center
    {
        // RegistNetEaseMsg: a new account answers 200 with it; a registered one answers 414
        // "already register" (the caller then asks GetNetEaseMsgToken).
        static string RegistNetEase(NameValueCollection p)
        {
            string gpsId = p["gpsId"] ?? "", pid = p["projectId"] ?? "";
            if (gpsId == "" || pid == "") return "-1";
            var power = Rows(null, "select msgAccid from lhgpspower where gpsId=@p0 and projectId=@p1", gpsId, pid);
            if (power.Count > 0 && !string.IsNullOrEmpty(Get(power[0], "msgAccid")))
                return new JObject { { "code", "414" }, { "desc", "already register" } }.ToString();
            string accid = pid + "@" + gpsId, token = Guid.NewGuid().ToString("N");
            using (var c = Open())
            using (var cmd = Cmd(c, "insert into lhgpspower (gpsId, projectId, msgAccid, msgToken, msgName) values (@p0,@p1,@p2,@p3,@p4) "
                + "on duplicate key update msgAccid=values(msgAccid), msgToken=values(msgToken), msgName=values(msgName)",
                new object[] { gpsId, pid, accid, token, p["name"] ?? "" }))
                cmd.ExecuteNonQuery();
            return NetEaseAnswer(accid, token, p["name"] ?? "");
        }

        // GetNetEaseMsgToken: the registered account of the terminal, else 404.
        static string NetEaseToken(NameValueCollection p)
        {
            var power = Rows(null, "select msgAccid, msgToken, msgName from lhgpspower where gpsId=@p0 and projectId=@p1", p["gpsId"] ?? "", p["projectId"] ?? "");
            if (power.Count == 0 || string.IsNullOrEmpty(Get(power[0], "msgAccid")))
                return new JObject { { "code", "404" }, { "desc", "not register" } }.ToString();
            return NetEaseAnswer(Get(power[0], "msgAccid"), Get(power[0], "msgToken"), Get(power[0], "msgName"));
        }

        static string NetEaseAnswer(string accid, string token, string name)
        {
            return new JObject { { "code", "200" }, { "desc", "" },
                { "info", new JObject { { "accid", accid }, { "token", token }, { "name", name } } } }.ToString();
        }
    }
}
