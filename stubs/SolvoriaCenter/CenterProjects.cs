// Stand-in for the center server's development-team and download services (GetDevelopTeamForUser,
// GetDownloadFilePathForProject, file downloads under /SolvoriaCenter/), which cannot be had:
// teams from its lhgroup / lhgpspower / lhproject rows, files from the folder centerfiles beside
// the exe, where an uploaded PostGIS package (UploadPostGisData) is kept too. Also keeps a terminal
// from granting itself a project's licence.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SolvoriaCenter
{
    static partial class Center
    {
        static readonly string CenterFiles = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "centerfiles"));

        // The user's development teams in a project: those its lhgpspower.appList names
        // ("|groupId@2|" manager, "@1" member, "@0" request) and those it owns (lhgroup.pmid), each
        // with the project's terminals by role and the projects the team created (createUnit).
        static string DevelopTeams(string pid, string gpsid)
        {
            var own = Rows(null, "select appList from lhgpspower where gpsId=@p0 and projectId=@p1", gpsid, pid);
            var ids = (own.Count == 0 ? "" : Get(own[0], "appList") ?? "").Split('|').Where(e => e.Contains("@")).Select(e => e.Substring(0, e.LastIndexOf('@')));
            var teams = new JArray();
            foreach (var g in Rows("lhgroup", "select * from lhgroup where (find_in_set(groupId, @p0) or pmid=@p1) and (delFlg is null or delFlg<>'1') order by length(groupId), groupId", string.Join(",", ids), gpsid))
            {
                string gid = Get(g, "groupId");
                g["unitCode"] = Get(g, "unitCode") ?? "";
                teams.Add(new JObject { { "lhgroup", g }, { "managerList", Persons(pid, gid, 2) }, { "memberList", Persons(pid, gid, 1) }, { "requestList", Persons(pid, gid, 0) },
                    { "projectList", new JArray(Rows("lhproject", "select * from lhproject where createUnit=@p0 and (delFlg is null or delFlg<>'1') order by length(sort), sort, projectId", gid)) } });
            }
            return teams.ToString(Formatting.None);
        }

        static JArray Persons(string pid, string gid, int role)
        {
            var list = new JArray();
            foreach (var pw in Rows("lhgpspower", "select * from lhgpspower where projectId=@p0 and appList like @p1 order by length(gpsId), gpsId", pid, "%|" + gid + "@" + role + "|%"))
            {
                var info = Rows("lhgpsinfo", "select * from lhgpsinfo where gpsId=@p0", Get(pw, "gpsId"));
                if (info.Count > 0) list.Add(new JObject { { "lhgpsinfo", info[0] }, { "lhgpspower", pw } });
            }
            return list;
        }

        // type 0 = the project's software (a file in slfhissue/<projectid>/), 1 = its database
        // (slfhissue/<projectid>/database/), 2 = its vector data (slfhissue/<projectid>/vector/); in
        // those two the file's name starts with dbid + adcd. Answers the path under /SolvoriaCenter/,
        // or "-1" when there is none.
        static string DownloadPath(string pid, string type, string adcd, string dbid)
        {
            string sub = type == "0" ? "" : type == "1" ? "database" : type == "2" ? "vector" : null;
            if (sub == null || new[] { pid, adcd, dbid }.Any(s => s.IndexOfAny(new[] { '/', '\\' }) >= 0 || s.Contains(".."))) return "-1";
            string dir = Path.Combine(CenterFiles, "slfhissue", pid, sub);
            string file = Directory.Exists(dir) ? Directory.GetFiles(dir).Select(Path.GetFileName)
                .Where(f => type == "0" || f.StartsWith(dbid + adcd)).OrderBy(f => f, StringComparer.Ordinal).FirstOrDefault() : null;
            return file == null ? "-1" : "slfhissue/" + pid + "/" + (sub == "" ? "" : sub + "/") + file;
        }

        const string UploadPostGisPath = "/SolvoriaCenter/servlet/UploadPostGisData";

        // multipart projectId, serverPath (a sub-folder, may be empty) and file: kept as
        // slfhissue/<projectId>/postgis/[<serverPath>/]<file name>, replacing one of the same name.
        // Answers {code, filePath} as the uploader reads it: "1" and the path under /SolvoriaCenter/.
        static string UploadPostGis(byte[] raw, string contentType)
        {
            var parts = Multipart(raw ?? new byte[0], contentType ?? "");
            KeyValuePair<string, byte[]> file, pid, sub;
            if (!parts.TryGetValue("file", out file) || file.Key == null || !parts.TryGetValue("projectId", out pid))
                return new JObject { { "code", "0" }, { "filePath", "缺少文件或项目" } }.ToString(Formatting.None);
            parts.TryGetValue("serverPath", out sub);
            string folder = System.Text.Encoding.UTF8.GetString(sub.Value ?? new byte[0]);
            string rel = "slfhissue/" + System.Text.Encoding.UTF8.GetString(pid.Value) + "/postgis/" + (folder == "" ? "" : folder + "/")
                + file.Key.Substring(file.Key.LastIndexOfAny(new[] { '/', '\\' }) + 1); // the client's name may carry its Windows path
            string full = Path.Combine(CenterFiles, rel);
            Directory.CreateDirectory(Path.GetDirectoryName(full));
            File.WriteAllBytes(full, file.Value);
            return new JObject { { "code", "1" }, { "filePath", rel } }.ToString(Formatting.None);
        }

        // A terminal's own lhgpspower row (modifyUserId = its gpsId) saved with powerStatus 1 or 2
        // while the center's row for it has neither: a licence it would grant itself.
        static bool SelfGrant(Dictionary<string, string> v)
        {
            string user, gpsid, pid, status;
            if (!v.TryGetValue("modifyUserId", out user) || !v.TryGetValue("gpsId", out gpsid) || user != gpsid
                || !v.TryGetValue("powerStatus", out status) || status != "1" && status != "2") return false;
            v.TryGetValue("projectId", out pid);
            return Rows(null, "select gpsId from lhgpspower where gpsId=@p0 and projectId=@p1 and powerStatus in ('1','2')", gpsid, pid ?? "").Count == 0;
        }
    }
}
