// Stand-in for the center server (SolvoriaCenter), which cannot be had: a small HttpListener
// server on 127.0.0.1 that answers the servlets the program calls under /SolvoriaCenter/servlet/
// and /soldetec/api/v1/ from its own MariaDB database (the same tables as the program's local
// database). Licence endpoints always refuse. Unknown paths answer 404 and are logged.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Web;
using MySql.Data.MySqlClient;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SolvoriaCenter
{
    static partial class Center
    {
        class Col { public string Table, Name; public bool Key, Auto; }

        static string db;
        static readonly object saveLock = new object();
        static readonly StringComparison IC = StringComparison.OrdinalIgnoreCase;

        // Settings: SolvoriaCenter.cfg beside the exe (key=value lines), then arguments key=value
        // (a bare number is the port). Keys: port, db (MySQL connection string).
        static void Main(string[] args)
        {
            var set = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
                { "port", "18739" },
                { "db", "Server=127.0.0.1;Port=3306;Database=solvoriacenter;Uid=center;Pwd=center;CharSet=utf8mb4;SslMode=None" } };
            string cfg = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SolvoriaCenter.cfg");
            foreach (string l in (File.Exists(cfg) ? File.ReadAllLines(cfg) : new string[0]).Concat(args))
            {
                int i = l.IndexOf('=');
                if (i > 0 && !l.StartsWith("#")) set[l.Substring(0, i).Trim()] = l.Substring(i + 1).Trim();
                else if (l.Length > 0 && l.All(char.IsDigit)) set["port"] = l;
            }
            db = set["db"];
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + set["port"] + "/");
            listener.Start();
            Console.WriteLine("SolvoriaCenter stand-in on http://127.0.0.1:" + set["port"] + "/");
            while (true)
            {
                var ctx = listener.GetContext();
                ThreadPool.QueueUserWorkItem(_ => Handle(ctx));
            }
        }

        static void Handle(HttpListenerContext ctx)
        {
            string path = ctx.Request.Url.AbsolutePath, answer = null;
            try
            {
                string body;
                byte[] raw = path == "/datasynweb/uploadFile" || path == UploadPostGisPath ? ReadAll(ctx.Request.InputStream) : null; // multipart with a file: bytes
                using (var r = new StreamReader(ctx.Request.InputStream, Encoding.UTF8)) body = r.ReadToEnd();
                var p = HttpUtility.ParseQueryString(ctx.Request.Url.Query, Encoding.UTF8);
                p.Add(HttpUtility.ParseQueryString(body, Encoding.UTF8));
                if (path == UploadPostGisPath) answer = UploadPostGis(raw, ctx.Request.ContentType);
                else if (path.StartsWith("/SolvoriaCenter/servlet/")) answer = Servlet(path.Substring(24), p);
                else if (path == "/soldetec/api/v1/hzzzhxxglxt/commitGps") answer = CommitGps(body, p);
                else if (path == "/datasynweb/querySLFHGPSPath") answer = GpsPath(p["data"]);
                else if (path == "/soldetec/api/v1/downloadGps") answer = DownloadGps(p);
                else if (DatasynPaths.Contains(path)) answer = Datasyn(path, p, raw, ctx.Request.ContentType);
                else if (path.StartsWith("/soldetec/api/v1/oss/") && ServeFile(ctx, OssFiles, path.Substring(21))) return;
                else if (path.StartsWith("/SolvoriaCenter/") && ServeFile(ctx, CenterFiles, path.Substring(16))) return;
            }
            catch (Exception e)
            {
                Console.WriteLine(path + " failed: " + e.Message);
                answer = "-1";
            }
            Console.WriteLine((answer == null ? "404 " : "") + ctx.Request.HttpMethod + " " + path);
            try
            {
                ctx.Response.StatusCode = answer == null ? 404 : 200;
                ctx.Response.ContentType = "text/plain; charset=utf-8";
                byte[] b = Encoding.UTF8.GetBytes(answer ?? "not found");
                ctx.Response.ContentLength64 = b.Length;
                ctx.Response.OutputStream.Write(b, 0, b.Length);
                ctx.Response.Close();
            }
            catch (Exception e)
            {
                Console.WriteLine(path + " answer lost: " + e.Message);
            }
        }

        static string Servlet(string name, NameValueCollection p)
        {
            string pid = p["projectid"] ?? "";
            switch (name)
            {
                case "SaveOrUpdateInstance":
                    return Save(p["className"], Parse(p["data"]), p["listFlg"] == "1");
                case "GetNewData":
                    return NewData(p);
                case "GetGpsidList": // "OK" + the project's terminal ids, comma-separated
                    return "OK" + string.Join(",", Rows(null, "select distinct p.gpsId from lhgpspower p join lhgpsinfo i on i.gpsId=p.gpsId where p.projectId=@p0", pid).Select(o => Get(o, "gpsId")));
                case "GetRoleList":
                    return Json(Rows("lhrole", "select * from lhrole where projectId=@p0 and (delFlg is null or delFlg<>'1') order by sort+0", pid));
                case "GetProjectName": // [{key: projectId, value: projectName}]
                    return Json(Rows(null, "select projectId `key`, projectName `value` from lhproject order by sort+0"));
                case "GetSingleLoginProjectList":
                    return Json(Rows("lhlogin", "select * from lhlogin"));
                case "GetSingleLoginAccountList":
                    return Json(Rows("lhloginuser", "select * from lhloginuser where gpsId=@p0", p["gpsid"] ?? ""));
                case "GetDownloadPwdByProjectID":
                    var pr = Rows(null, "select downloadKey from lhproject where projectId=@p0", pid);
                    return pr.Count == 0 ? "-1" : Get(pr[0], "downloadKey") ?? "";
                case "LhLogin":
                    return Login(p["userid"] ?? "", p["password"] ?? "");
                case "RegistNetEaseMsg":
                    return RegistNetEase(p);
                case "GetNetEaseMsgToken":
                    return NetEaseToken(p);
                case "GetGPSInfo":
                    return GpsInfo(p["gpsid"] ?? "", p["imei"] ?? "", p["softid"] ?? "");
                case "GetVideoLinkList":
                    return VideoLinks(p);
                case "GetDevelopTeamForUser":
                    return DevelopTeams(pid, p["gpsid"] ?? "");
                case "GetDownloadFilePathForProject":
                    return DownloadPath(pid, p["type"] ?? "", p["adcd"] ?? "", p["dbid"] ?? "");
                // Licence checks: always refused. "-2" = machine unknown (SoldeTec.syncGPSPower);
                // a licence of 0 seats (GetLicenseCount: "-1" would mean "no limit" to GPSAdd);
                // no licences; "-1" = not granted.
                case "GetTerminalPowerForProject":
                    return "-2";
                case "GetLicenseCount":
                    return "{\"count\":\"0\",\"used\":\"0\"}";
                case "GetLicenseList":
                    return "[]";
                case "GetLicenseForEarthStatus":
                case "GetGPSPowerStatus":
                    return "-1";
            }
            return null;
        }

        // Network account: an lhgpsinfo row with imei = user id, gpsType 2, status 1, whose mac
        // holds the password as Evbeza.Usually.Encode stores passwords. Answers the row and its
        // lhgpspower rows as TerminalAndPower, else "-1".
        static string Login(string user, string password)
        {
            var a = Rows("lhgpsinfo", "select * from lhgpsinfo where imei=@p0 and gpsType='2' and status='1'", user);
            if (password == "" || a.Count == 0 || Get(a[0], "mac") != Encode(password)) return "-1";
            var power = Rows("lhgpspower", "select * from lhgpspower where gpsId=@p0", Get(a[0], "gpsId"));
            return new JObject { { "lhgpsinfo", a[0] }, { "lhgpspowerList", new JArray(power) } }.ToString(Formatting.None);
        }

        // Terminal by gpsid (else imei), then "@_@" and its lhgpspower row for softid if any.
        static string GpsInfo(string gpsid, string imei, string softid)
        {
            var g = gpsid != "" ? Rows("lhgpsinfo", "select * from lhgpsinfo where gpsId=@p0", gpsid)
                : Rows("lhgpsinfo", "select * from lhgpsinfo where imei=@p0 and imei<>''", imei);
            if (g.Count == 0) return "-1";
            var pw = Rows("lhgpspower", "select * from lhgpspower where gpsId=@p0 and projectId=@p1", Get(g[0], "gpsId"), softid);
            return g[0].ToString(Formatting.None) + (pw.Count > 0 ? "@_@" + pw[0].ToString(Formatting.None) : "");
        }

        // Rows of a table with modifytm after the time asked for, oldest first: the first `count`
        // rows plus any sharing the last one's modifytm (the client pages on from the last row's
        // modifytm while a page holds `count` rows). Restricted to the project when asked.
        static string NewData(NameValueCollection p)
        {
            string t = p["tablename"] ?? "", pid = p["projectid"] ?? "";
            var cols = Columns(t);
            if (!cols.Any(c => c.Name.Equals("modifytm", IC))) return "-1";
            DateTime since;
            if (!DateTime.TryParse(p["modifytm"], CultureInfo.InvariantCulture, DateTimeStyles.None, out since)) since = new DateTime(1900, 1, 1);
            int count;
            if (!int.TryParse(p["count"], out count) || count < 1) count = 100;
            string q = "`" + cols[0].Table + "`", w = "modifytm>@p0";
            if (pid != "" && !t.Equals("lhproject", IC))
            {
                if (cols.Any(c => c.Name.Equals("projectId", IC))) w += " and projectId=@p2";
                else if (t.Equals("lhgpsinfo", IC)) w += " and gpsId in (select gpsId from lhgpspower where projectId=@p2)";
            }
            return Json(Rows(t, "select * from " + q + " where " + w + " and modifytm<=(select max(modifytm) from (select modifytm from "
                + q + " where " + w + " order by modifytm limit @p1) x) order by modifytm", since.ToString("yyyy-MM-dd HH:mm:ss.fff"), count, pid));
        }

        static string CommitGps(string body, NameValueCollection p)
        {
            JToken data;
            try { data = Parse(body.StartsWith("data=") ? body.Substring(5) : body); }
            catch (JsonException) { data = Parse(p["data"]); }
            return Save("lhlog", data, true) == "-1" ? "-1" : "1";
        }

        // Inserts or updates each JSON object in its table: columns are the keys that name columns;
        // a nested object (e.g. "id": {gpsId, projectId}) supplies its keys too. An empty single
        // key gets a new id. Answers the key value (a composite key as its "id" object, since a
        // value such as adcd "-1" must not lead the answer), for a list the number of rows saved,
        // "-1" on failure.
        static string Save(string table, JToken data, bool list)
        {
            var cols = Columns(table ?? "");
            if (cols.Count == 0 || data == null) return "-1";
            var ids = new List<string>();
            lock (saveLock)
                foreach (JObject o in data is JArray ? data.Children<JObject>().ToArray() : new[] { (JObject)data })
                {
                    string id = SaveRow(cols, o);
                    if (id == null) return "-1";
                    ids.Add(id);
                }
            return list ? ids.Count.ToString() : ids.FirstOrDefault() ?? "-1";
        }

        static string SaveRow(List<Col> cols, JObject o)
        {
            var v = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (var pr in o.Properties())
                foreach (var q in pr.Value is JObject ? ((JObject)pr.Value).Properties() : new[] { pr })
                    if (q.Value is JValue && q.Value.Type != JTokenType.Null) v[q.Name] = Str(((JValue)q.Value).Value);
            string t = cols[0].Table, s;
            // A terminal's own registration (modifyUserId -1) may not grant itself a licence.
            if (t == "lhgpspower" && v.TryGetValue("modifyUserId", out s) && s == "-1"
                && v.TryGetValue("powerStatus", out s) && (s == "1" || s == "2")) return null;
            if (t == "lhgpspower" && SelfGrant(v)) return null;
            // A saved terminal brings an empty password when the client blanked it; the stored one stays.
            if (t == "lhgpsinfo" && v.TryGetValue("mac", out s) && s == "") v.Remove("mac");
            var keys = cols.Where(c => c.Key).ToList();
            bool auto = false;
            if (keys.Count == 1 && (!v.TryGetValue(keys[0].Name, out s) || s == ""))
            {
                if (keys[0].Auto) { auto = true; v.Remove(keys[0].Name); }
                else v[keys[0].Name] = Rows(null, "select ifnull(max(`" + keys[0].Name + "`+0),0)+1 n from `" + t + "` where `" + keys[0].Name + "` regexp '^[0-9]+$'")[0]["n"].ToString();
            }
            if (!auto && keys.Any(k => !v.ContainsKey(k.Name) || v[k.Name] == "")) return null;
            var set = cols.Where(c => v.ContainsKey(c.Name)).ToList();
            if (set.Count == 0) return null;
            string sql = "insert into `" + t + "` (" + string.Join(",", set.Select(c => "`" + c.Name + "`")) + ") values ("
                + string.Join(",", set.Select((c, i) => "@p" + i)) + ") on duplicate key update "
                + string.Join(",", set.Select(c => "`" + c.Name + "`=values(`" + c.Name + "`)"));
            using (var c = Open())
            using (var cmd = Cmd(c, sql, set.Select(x => (object)v[x.Name]).ToArray()))
            {
                cmd.ExecuteNonQuery();
                return auto ? cmd.LastInsertedId.ToString() : keys.Count == 1 ? v[keys[0].Name]
                    : new JObject(keys.Select(k => new JProperty(k.Name, v[k.Name]))).ToString(Formatting.None);
            }
        }

        static List<Col> Columns(string table)
        {
            return Rows(null, "select convert(concat_ws('|', table_name, column_name, column_key, extra) using utf8mb4) c from information_schema.columns where table_schema=database() and table_name=@p0 order by ordinal_position", table.ToLowerInvariant())
                .Select(o => Get(o, "c").Split('|')).Select(a => new Col { Table = a[0], Name = a[1], Key = a[2] == "PRI", Auto = a[3].Contains("auto_increment") }).ToList();
        }

        // Rows as JSON objects with string values; for a table with a composite primary key the
        // key columns are also given nested as "id", as the program's entities carry them.
        static List<JObject> Rows(string table, string sql, params object[] args)
        {
            var key = table == null ? new List<string>() : Columns(table).Where(c => c.Key).Select(c => c.Name).ToList();
            var list = new List<JObject>();
            using (var c = Open())
            using (var cmd = Cmd(c, sql, args))
            using (var r = cmd.ExecuteReader())
                while (r.Read())
                {
                    var o = new JObject();
                    for (int i = 0; i < r.FieldCount; i++) o[r.GetName(i)] = Str(r.GetValue(i));
                    if (key.Count > 1) o["id"] = new JObject(key.Select(k => new JProperty(k, o[k])));
                    list.Add(o);
                }
            return list;
        }

        static MySqlConnection Open()
        {
            var c = new MySqlConnection(db);
            c.Open();
            return c;
        }

        static MySqlCommand Cmd(MySqlConnection c, string sql, object[] args)
        {
            var cmd = new MySqlCommand(sql, c);
            for (int i = 0; i < args.Length; i++) cmd.Parameters.AddWithValue("@p" + i, args[i]);
            return cmd;
        }

        static string Str(object v)
        {
            if (v == null || v is DBNull) return null;
            if (v is DateTime) return ((DateTime)v).ToString(((DateTime)v).Millisecond == 0 ? "yyyy-MM-dd HH:mm:ss" : "yyyy-MM-dd HH:mm:ss.fff");
            return v is IFormattable ? ((IFormattable)v).ToString(null, CultureInfo.InvariantCulture) : v.ToString();
        }

        static string Get(JObject o, string name)
        {
            return (string)o.GetValue(name, IC);
        }

        static JToken Parse(string s)
        {
            if (s == null) return null;
            using (var r = new JsonTextReader(new StringReader(s)) { DateParseHandling = DateParseHandling.None })
                return JToken.ReadFrom(r);
        }

        static string Json(List<JObject> rows)
        {
            return new JArray(rows).ToString(Formatting.None);
        }

        // The program's password encoding (Evbeza.Usually.Encode): DES-CBC, key = IV = its KEY_64.
        static string Encode(string s)
        {
            byte[] k = Encoding.ASCII.GetBytes("CHANGEME"), b = Encoding.UTF8.GetBytes(s);
            using (var des = new DESCryptoServiceProvider())
                return Convert.ToBase64String(des.CreateEncryptor(k, k).TransformFinalBlock(b, 0, b.Length));
        }
    }
}
