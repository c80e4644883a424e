// Stand-in for the center server (SolvoriaCenter), which cannot be had: the data-exchange endpoints.
// /soldetec/api/v1/downloadGps answers GPS rows (gpsreal/gpswarn/gpsmedia of its MariaDB database)
// written after the client's resume point. /datasynweb/* is the base-data center: one PostgreSQL +
// PostGIS database per "database" the client names (datacenter + project id), created on first
// write; it runs the client's DDL (createTable) and queries (download, read-only), describes tables,
// and stores uploaded records (and media files under datasynfiles/ beside the exe).
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Npgsql;

namespace SolvoriaCenter
{
    static partial class Center
    {
        static readonly string pgBase = "Server=127.0.0.1;Port=5430;User Id=gisuser;Database=";
        static readonly object pgLock = new object();
        static readonly HashSet<string> DatasynPaths = new HashSet<string> {
            "/datasynweb/upload", "/datasynweb/uploadFile", "/datasynweb/download", "/datasynweb/createTable", "/datasynweb/getMetadataWithTypeByTB" };

        // data = {database, tablename, adcd, writetm, sysid, num}: rows of the project in the adcd's
        // area written after writetm, oldest first: the first num plus any sharing the last one's
        // writetm. The main rows carry no mediaIndex: the client numbers the filePath items itself.
        static string DownloadGps(NameValueCollection p)
        {
            JObject d = (JObject)Parse(p["data"]);
            string t = (string)d["tablename"] ?? "";
            if (!new[] { "gpsreal", "gpswarn", "gpsmedia" }.Contains(t.ToLowerInvariant())) return Answer("0", "没有此表", null);
            int num;
            if (!int.TryParse((string)d["num"], out num) || num < 1) num = 100;
            string q = "`" + t + "`", w = "writetm>@p0 and sysID=@p1 and adcd like @p2";
            string sel = string.Join(",", Columns(t).Where(c => !c.Name.Equals("mediaIndex", IC)).Select(c => "`" + c.Name + "`"));
            var rows = Rows(null, "select " + sel + " from " + q + " where " + w + " and writetm<=(select max(writetm) from (select writetm from " + q
                + " where " + w + " order by writetm limit @p3) x) order by writetm", (string)d["writetm"] ?? "", (string)d["sysid"] ?? "", AdcdPrefix((string)d["adcd"] ?? "") + "%", num);
            return Answer("1", "", new JObject { { "tables", new JArray(new JObject { { "tablename", t }, { "record", new JArray(rows) } }) } });
        }

        // Leading part of an adcd that names its area (province 2, city 4, county 6, town 9, village 12).
        static string AdcdPrefix(string adcd)
        {
            foreach (int n in new[] { 0, 2, 4, 6, 9, 12 })
                if (adcd.Length >= n && adcd.Substring(n).All(ch => ch == '0')) return adcd.Substring(0, n);
            return adcd;
        }

        static string Datasyn(string path, NameValueCollection p, byte[] raw, string contentType)
        {
            try
            {
                switch (path.Substring(12))
                {
                    case "upload": // data is URL-encoded once more by the client
                        return Store(HttpUtility.UrlDecode(p["data"] ?? "", Encoding.UTF8), null);
                    case "uploadFile":
                        var parts = Multipart(raw ?? new byte[0], contentType ?? "");
                        if (!parts.ContainsKey("data")) return Answer("0", "缺少data", null);
                        return Store(Encoding.UTF8.GetString(parts["data"].Value), parts.Values.FirstOrDefault(v => v.Key != null).Value);
                    case "download":
                        return Download((JObject)Parse(p["data"]));
                    case "createTable":
                        using (var c = PgOpen(PgEnsure(p["dbname"])))
                        using (var tx = c.BeginTransaction())
                        {
                            new NpgsqlCommand(p["tbsql"] ?? "", c, tx).ExecuteNonQuery();
                            tx.Commit();
                        }
                        return Answer("1", "建表成功", null);
                    case "getMetadataWithTypeByTB":
                        var tables = new JArray();
                        if (PgExists(p["dbname"]))
                            using (var c = PgOpen(p["dbname"].ToLowerInvariant()))
                            {
                                var cols = PgColumns(c, p["tbname"] ?? "");
                                if (cols.Count > 0) tables.Add(new JObject { { "tablename", p["tbname"] }, { "columns", new JArray(cols.Select(x => x.Key + "," + x.Value)) } });
                            }
                        return Answer("1", "", new JObject { { "tables", tables } });
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(path + " refused: " + e.Message);
                return Answer("0", e.Message, null);
            }
            return null;
        }

        // {database, tables: [{tablename, pk: "a,b", filecolumn, record: [{column: text}]}]}, one
        // transaction: each record updates the row with its key values, else is inserted. A missing
        // table is created (text columns), a missing column added; writetm is stamped now.
        static string Store(string json, byte[] file)
        {
            JObject d = (JObject)Parse(json);
            string db = PgEnsure((string)d["database"]);
            using (var c = PgOpen(db))
            using (var tx = c.BeginTransaction())
            {
                foreach (JObject t in d["tables"])
                {
                    string table = (string)t["tablename"] ?? "", fileColumn = (string)t["filecolumn"] ?? "";
                    var keys = ((string)t["pk"] ?? "").Split(',').Select(k => k.Trim()).Where(k => k != "").ToList();
                    var records = t["record"].Children<JObject>().ToList();
                    if (keys.Count == 0) throw new Exception("表" + table + "没有主键字段");
                    var types = PgColumns(c, table);
                    var names = records.SelectMany(r => r.Properties().Select(x => x.Name)).Distinct().Where(n => !types.ContainsKey(n)).ToList();
                    if (names.Count > 0)
                        new NpgsqlCommand(types.Count == 0 ? "create table " + Q(table) + " (" + string.Join(",", names.Select(n => Q(n) + " text")) + ")"
                            : string.Join(";", names.Select(n => "alter table " + Q(table) + " add " + Q(n) + " text")), c, tx).ExecuteNonQuery();
                    types = PgColumns(c, table);
                    foreach (JObject r in records)
                    {
                        var v = r.Properties().ToDictionary(x => x.Name, x => (string)x.Value);
                        if (keys.Any(k => !v.ContainsKey(k) || string.IsNullOrEmpty(v[k]))) throw new Exception("表" + table + "的记录缺少主键值");
                        if (types.ContainsKey("writetm")) v["writetm"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
                        var cols = v.Keys.ToList();
                        var args = cols.Select(n => v[n] == "" && !types[n].StartsWith("character") && types[n] != "text" ? null : (object)v[n]).ToArray();
                        Func<string, string> val = n => "CAST(@p" + cols.IndexOf(n) + " AS " + types[n] + ")";
                        string upd = "update " + Q(table) + " set " + string.Join(",", cols.Select(n => Q(n) + "=" + val(n))) + " where " + string.Join(" and ", keys.Select(k => Q(k) + "=" + val(k)));
                        if (PgCmd(c, tx, upd, args).ExecuteNonQuery() == 0)
                            PgCmd(c, tx, "insert into " + Q(table) + " (" + string.Join(",", cols.Select(Q)) + ") values (" + string.Join(",", cols.Select(val)) + ")", args).ExecuteNonQuery();
                        if (file != null && fileColumn != "" && v.ContainsKey(fileColumn))
                        {
                            var segs = v[fileColumn].Replace('\\', '/').Split('/').Where(s => s != "" && s != "." && s != "..").ToArray();
                            string to = Path.Combine(new[] { AppDomain.CurrentDomain.BaseDirectory, "datasynfiles", db }.Concat(segs).ToArray());
                            Directory.CreateDirectory(Path.GetDirectoryName(to));
                            File.WriteAllBytes(to, file);
                        }
                    }
                }
                tx.Commit();
            }
            return Answer("1", "上传成功", null);
        }

        // {database, tables: [{tablename, sql}]}: each query runs read-only; all values as text.
        static string Download(JObject d)
        {
            string db = (string)d["database"] ?? "";
            if (!PgExists(db)) return Answer("0", "数据库" + db + "不存在", null);
            var tables = new JArray();
            using (var c = PgOpen(db.ToLowerInvariant()))
                foreach (JObject t in d["tables"])
                    using (var tx = c.BeginTransaction())
                    {
                        new NpgsqlCommand("set transaction read only", c, tx).ExecuteNonQuery();
                        var records = new JArray();
                        using (var cmd = new NpgsqlCommand((string)t["sql"] ?? "", c, tx) { AllResultTypesAreUnknown = true })
                        using (var r = cmd.ExecuteReader())
                            while (r.Read())
                            {
                                var o = new JObject();
                                for (int i = 0; i < r.FieldCount; i++) o[r.GetName(i)] = r.IsDBNull(i) ? null : r.GetString(i);
                                records.Add(o);
                            }
                        tables.Add(new JObject { { "tablename", t["tablename"] }, { "record", records } });
                    }
            return Answer("1", "", new JObject { { "tables", tables } });
        }

        static string Answer(string code, string info, JObject data)
        {
            var o = new JObject { { "code", code }, { "info", info } };
            if (data != null) o["data"] = data;
            return o.ToString(Formatting.None);
        }

        static string Q(string name)
        {
            return "\"" + name.Replace("\"", "\"\"") + "\"";
        }

        static bool PgExists(string db)
        {
            if (db == null || !Regex.IsMatch(db, "^[A-Za-z0-9_]+$")) return false;
            using (var c = PgOpen("postgres"))
                return PgCmd(c, null, "select 1 from pg_database where datname=@p0", db.ToLowerInvariant()).ExecuteScalar() != null;
        }

        // The database (lower case, as unquoted names fold) with PostGIS, created when missing.
        static string PgEnsure(string db)
        {
            if (db == null || !Regex.IsMatch(db, "^[A-Za-z0-9_]+$")) throw new Exception("库名无效：" + db);
            db = db.ToLowerInvariant();
            lock (pgLock)
                if (!PgExists(db))
                {
                    using (var c = PgOpen("postgres")) new NpgsqlCommand("create database " + db, c).ExecuteNonQuery();
                    using (var c = PgOpen(db)) new NpgsqlCommand("create extension if not exists postgis", c).ExecuteNonQuery();
                }
            return db;
        }

        static NpgsqlConnection PgOpen(string db)
        {
            var c = new NpgsqlConnection(pgBase + db);
            c.Open();
            return c;
        }

        static NpgsqlCommand PgCmd(NpgsqlConnection c, NpgsqlTransaction tx, string sql, params object[] args)
        {
            var cmd = new NpgsqlCommand(sql, c, tx);
            for (int i = 0; i < args.Length; i++) cmd.Parameters.AddWithValue("p" + i, args[i] ?? DBNull.Value);
            return cmd;
        }

        // Column name → type (as format_type writes it) of a table in the public schema.
        static Dictionary<string, string> PgColumns(NpgsqlConnection c, string table)
        {
            var cols = new Dictionary<string, string>();
            using (var r = PgCmd(c, null, "select a.attname::text, format_type(a.atttypid, a.atttypmod) from pg_attribute a join pg_class t on t.oid=a.attrelid"
                + " join pg_namespace n on n.oid=t.relnamespace where n.nspname='public' and t.relname=@p0 and t.relkind='r' and a.attnum>0 and not a.attisdropped order by a.attnum", table).ExecuteReader())
                while (r.Read()) cols[r.GetString(0)] = r.GetString(1);
            return cols;
        }

        static byte[] ReadAll(Stream s)
        {
            using (var m = new MemoryStream())
            {
                s.CopyTo(m);
                return m.ToArray();
            }
        }

        // multipart/form-data: part name → (file name or null, content).
        static Dictionary<string, KeyValuePair<string, byte[]>> Multipart(byte[] raw, string contentType)
        {
            var parts = new Dictionary<string, KeyValuePair<string, byte[]>>();
            var m = Regex.Match(contentType, "boundary=\"?([^\";]+)");
            if (!m.Success) return parts;
            byte[] sep = Encoding.ASCII.GetBytes("--" + m.Groups[1].Value);
            int pos = IndexOf(raw, sep, 0);
            while (pos >= 0)
            {
                int start = pos + sep.Length, next = IndexOf(raw, sep, start);
                if (next < 0 || raw.Length < start + 2 || raw[start] == '-') break;
                int body = IndexOf(raw, Encoding.ASCII.GetBytes("\r\n\r\n"), start);
                if (body < 0 || body > next) break;
                string head = Encoding.UTF8.GetString(raw, start, body - start);
                var name = Regex.Match(head, "name=\"([^\"]*)\"");
                var file = Regex.Match(head, "filename=\"([^\"]*)\"");
                int len = next - 2 - (body + 4);
                if (name.Success && len >= 0)
                    parts[name.Groups[1].Value] = new KeyValuePair<string, byte[]>(file.Success ? file.Groups[1].Value : null, raw.Skip(body + 4).Take(len).ToArray());
                pos = next;
            }
            return parts;
        }

        static int IndexOf(byte[] a, byte[] b, int from)
        {
            for (int i = from; i <= a.Length - b.Length; i++)
            {
                int j = 0;
                while (j < b.Length && a[i + j] == b[j]) j++;
                if (j == b.Length) return i;
            }
            return -1;
        }
    }
}
