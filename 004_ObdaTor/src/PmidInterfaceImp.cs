using System;
using System.Collections.Generic;
using System.Data;
using MisaFen;
using Newtonsoft.Json.Linq;
using Npgsql;

namespace ObdaTor
{
    /// <summary>
    /// 主界面GIS接口实现：组织机构（河湖等）与空间要素pmid之间的对应。
    /// pmid形如"行政区划|表名|0|时间刻度"，多个pmid以逗号连接。
    /// </summary>
    public class PmidInterfaceImp : ILHGisInterFace
    {
        /// <summary>
        /// 按组织机构的类型、子类型和单位编码在对应图层表中查找pmid（多个以逗号连接），找不到返回null
        /// </summary>
        public string getPmid(LHGroup lhgroup)
        {
            if (lhgroup == null)
            {
                return null;
            }
            return LHGis.getPmidByCode(lhgroup);
        }

        /// <summary>
        /// 行政区划不对应图层要素，返回null
        /// </summary>
        public string getPmid(LHAdcd lhadcd)
        {
            return null;
        }

        /// <summary>
        /// 终端/人员不对应图层要素，返回null
        /// </summary>
        public string getPmid(LHGpsInfo lhgpsinfo)
        {
            return null;
        }

        /// <summary>
        /// 按pmid（可逗号连接多个）取要素：返回列表，每项含pmid、tablename、name和geom（GeoJSON对象）；都找不到时返回null
        /// </summary>
        public Object getInstanceByPmid(string pmid)
        {
            if (string.IsNullOrWhiteSpace(pmid))
            {
                return null;
            }
            List<Dictionary<string, object>> result = new List<Dictionary<string, object>>();
            foreach (string one in pmid.Split(','))
            {
                string[] parts = one.Trim().Split('|');
                if (parts.Length < 2)
                {
                    continue;
                }
                string tableName = parts[1].ToLower();
                if (!PgsqlHelper.checkTableIsExist(tableName))
                {
                    continue;
                }
                Dictionary<string, object> feature = findFeature(tableName, one.Trim());
                if (feature != null)
                {
                    result.Add(feature);
                }
            }
            return result.Count == 0 ? null : result;
        }

        private static Dictionary<string, object> findFeature(string tableName, string pmid)
        {
            NpgsqlConnection conn = PgsqlHelper.OpenDataBase();
            if (conn == null)
            {
                return null;
            }
            try
            {
                string sql = "SELECT ST_AsGeoJson(geom) AS geom,name,pmid FROM \"" + PgsqlHelper.escapeSqlIdentifier(tableName) + "\" WHERE pmid=@pmid AND flag=0";
                using (NpgsqlCommand cmd = new NpgsqlCommand(sql, conn))
                {
                    cmd.Parameters.AddWithValue("pmid", pmid);
                    using (NpgsqlDataReader reader = cmd.ExecuteReader())
                    {
                        if (!reader.Read())
                        {
                            return null;
                        }
                        Dictionary<string, object> feature = new Dictionary<string, object>();
                        feature["pmid"] = reader["pmid"] + "";
                        feature["tablename"] = tableName;
                        feature["name"] = reader["name"] + "";
                        string geom = reader["geom"] as string;
                        feature["geom"] = string.IsNullOrEmpty(geom) ? null : JToken.Parse(geom);
                        return feature;
                    }
                }
            }
            catch (Exception e)
            {
                CommonUtils.writeLogToFile("按pmid查找要素失败：" + e.Message);
                return null;
            }
            finally
            {
                PgsqlHelper.CloseDataBase(conn);
            }
        }
    }
}
