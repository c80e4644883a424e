/*
 * Writes map features drawn in the application into PostGIS tables and records each edited feature
 * in the "baselayerupload" table. getGeoField first turns coordinates into a geometry by having
 * the database run ST_GeomFromText with SRID 4326, and returns the result as text. That text is
 * then quoted into INSERT or UPDATE statements keyed by pmid, and deletion sets flag to 1 instead
 * of removing the row. The user name, area code and project id written with each row come from
 * StaticUtil. A write succeeds only when exactly one row is affected; otherwise a message box is
 * shown and false is returned.
 */
using System;
using System.Collections.Generic;
using ObdaTor;
using MisaFen;
using LhEarthLib.GIS.Behind;
using LhEarthLib.GIS.Features.Renderable;
using LhEarthLib.GIS.Features;
using System.Windows.Forms;

namespace BaseDataModule
{
    class PostgisDataUtils
    {
        /// <summary>
        /// 增加数据表行数据
        /// </summary>
        public static bool addLayerTableData(string pmid,string tableName,string name,string geoType, LhCoordinate[] coords)
        {
            // The geometry is computed in its own database round trip, so each call runs two
            // statements.
            string geom = getGeoField(geoType, coords);
            return addDataByTableNamePmid(pmid,tableName, geom,name);
        }

        /// <summary>
        /// 增加数据表数据
        /// </summary>
        private static bool addDataByTableNamePmid(string pmid,string tableName, string geom,string name)
        {
            // The table name goes in as a double-quoted identifier. Both adcd and writeadcd get
            // StaticUtil.dataADCD, writetm comes from the server's now(), and flag 0 marks the row
            // as live.
            string sql = "INSERT INTO \"{0}\" (pmid,name,geom,adcd,writetm,writeuser,writeadcd,projectid,flag) values('{1}','{2}','{3}','{4}',now(),'{5}','{6}','{7}',0)";
            sql = string.Format(sql, escapeIdentifier(tableName), escapeLiteral(pmid), escapeLiteral(name), geom, escapeLiteral(StaticUtil.dataADCD), escapeLiteral(StaticUtil.currentUserName), escapeLiteral(StaticUtil.dataADCD), escapeLiteral(StaticUtil.softID));
            // Any affected-row count other than 1, including 0, shows a message and returns false.
            if (1 != PgsqlHelper.ExecuteNoneResult(sql))
            {
                MessageBox.Show("更新表失败！", "系统提示", MessageBoxButtons.OK);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 修改表数据
        /// </summary>
        public static bool updateLayerTableData(string geoType, LhFeature feature)
        {
            string geom = "";
            string pmid = "";
            string tableName = "";
            // geoType picks the DTO the feature is cast to: points use their single Coord, and
            // lines and polygons use their ListCoord list. If geoType does not match the feature's
            // real type, the cast throws InvalidCastException. "multipolygon" is handled by
            // getGeoField but lands in the unknown-type branch here.
            if ("point" == geoType || "multipoint" == geoType)
            {
                BaseDataPointDTO data = (BaseDataPointDTO)feature;
                LhCoordinate[] coords = new LhCoordinate[]{((LhPointPlacemark)data).Coord};
                geom = getGeoField(geoType, coords);
                pmid = data.Pmid;
                tableName = data.TableName;
            }
            else if ("linestring" == geoType || "multilinestring" == geoType)
            {
                BaseDataLineDTO data = (BaseDataLineDTO)feature;
                geom = getGeoField(geoType, ((LhPoly)data).ListCoord.ToArray());
                pmid = data.Pmid;
                tableName = data.TableName;
            }
            else if ("polygon" == geoType)
            {
                BaseDataPolygonDTO data = (BaseDataPolygonDTO)feature;
                geom = getGeoField(geoType, ((LhPoly)data).ListCoord.ToArray());
                pmid = data.Pmid;
                tableName = data.TableName;
            }
            else
            {
                MessageBox.Show("要素类型未知！", "系统提示", MessageBoxButtons.OK);
                return false;
            }
            return saveDataByTableNamePmid(pmid,tableName,geom);
        }

        /// <summary>
        /// 修改表数据
        /// </summary>
        public static bool saveDataByTableNamePmid(string pmid,string tableName,string geom)
        {
            // Only geom and the writer fields change; name, writetm and flag keep their stored
            // values.
            string sql = "UPDATE \"{0}\" SET geom = '{1}', writeuser = '{2}',writeadcd = '{3}' WHERE pmid = '{4}'"; 
            sql=string.Format(sql, escapeIdentifier(tableName), geom,escapeLiteral(StaticUtil.currentUserName), escapeLiteral(StaticUtil.dataADCD), escapeLiteral(pmid));
            if (1 != PgsqlHelper.ExecuteNoneResult(sql))
            {
                MessageBox.Show("更新表失败！", "系统提示", MessageBoxButtons.OK);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 删除表数据
        /// </summary>
        public static bool deleteDataByTableNamePmid(string pmid, string tableName)
        {
            // The row is kept, and flag 1 hides it from queries that filter on flag 0.
            string sql = "UPDATE \"{0}\" SET flag = 1 WHERE pmid = '{1}'"; 
            sql = string.Format(sql, escapeIdentifier(tableName), escapeLiteral(pmid));
            if (1 != PgsqlHelper.ExecuteNoneResult(sql))
            {
                MessageBox.Show("删除表失败！", "系统提示", MessageBoxButtons.OK);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 得到Geo sql语句
        /// </summary>
        public static string getGeoField(string geoType, LhCoordinate[] coords)
        {
            string geom = "";
            // Each coordinate is written as a "lon lat" pair, longitude first. Point and
            // multipoint read only coords[0], so an empty array throws IndexOutOfRangeException.
            if (geoType == "point")
            {
                geom = "SELECT ST_GeomFromText('POINT(" + coords[0].Lon + " " + coords[0].Lat + ")',4326)";
            }
            else if (geoType == "multipoint")
            {
                geom = "SELECT ST_GeomFromText('MULTIPOINT(" + coords[0].Lon + " " + coords[0].Lat + ")',4326)";
            }
            else if (geoType == "linestring")
            {
                geom = "SELECT ST_GeomFromText('LINESTRING(";
                foreach (LhCoordinate coord in coords)
                {
                    geom += coord.Lon + " " + coord.Lat + ",";
                }
                // The comma after the last pair is cut off, so (1,2),(3,4) gives LINESTRING(1 2,3
                // 4). With no coords there is no comma, and Remove(-1) throws.
                geom = geom.Remove(geom.LastIndexOf(",")) + ")',4326)";
            }
            else if (geoType == "multilinestring")
            {
                geom = "SELECT ST_GeomFromText('MULTILINESTRING((";
                foreach (LhCoordinate coord in coords)
                {
                    geom += coord.Lon + " " + coord.Lat + ",";
                }
                geom = geom.Remove(geom.LastIndexOf(",")) + "))',4326)";
            }
            else if (geoType == "polygon")
            {
                geom = "SELECT ST_GeomFromText('POLYGON((";
                foreach (LhCoordinate coord in coords)
                {
                    geom += coord.Lon + " " + coord.Lat + ",";
                }
                // The first coordinate is appended again to close the ring, so (0,0),(1,0),(1,1)
                // becomes POLYGON((0 0,1 0,1 1,0 0)).
                geom += coords[0].Lon +" "+coords[0] .Lat+ "))',4326)";
            }
            else if (geoType == "multipolygon")
            {
                geom = "SELECT ST_GeomFromText('MULTIPOLYGON(((";
                foreach (LhCoordinate coord in coords)
                {
                    geom += coord.Lon + " " + coord.Lat + ",";
                }
                // The ring is closed the same way as for polygon and wrapped as one polygon inside
                // the multipolygon.
                geom += coords[0].Lon + " " + coords[0].Lat + ")))',4326)";
            }
            object obj= PgsqlHelper.GetSingleValue(geom);
            // A null result from the database becomes an empty string.
            return obj == null ? "" : obj.ToString();
        }

        /// <summary>
        /// 更新前台维护表
        /// </summary>
        public static bool updateBaselayerUpload(string pmid, string tableName, string tableCnname)
        {
            string sql = "";
            // baselayerupload keeps one row per pmid: the first edit inserts it and later edits
            // update it. Both paths reset uploadflag to 0 and refresh pmname from the feature's
            // current name.
            if (!PgsqlHelper.existRecord("baselayerupload", "pmid", pmid))
            {
                string pmName = getPmName(pmid, tableName);
                sql = "INSERT INTO baselayerupload(pmid,tablename,tablecnname,editperson,editdt,writetm,uploadflag,pmname)values('{0}','{1}','{2}','{3}',{4},{5},{6},'{7}')";
                sql = string.Format(sql, escapeLiteral(pmid), escapeLiteral(tableName),escapeLiteral(tableCnname), escapeLiteral(StaticUtil.currentUserName), "now()", "now()", 0,escapeLiteral(pmName));
            }
            else {
                string pmName = getPmName(pmid, tableName);
                sql = "update baselayerupload set editperson='{0}',editdt='{1}',pmname='{2}',uploadflag=0 where pmid='{3}'";
                sql = string.Format(sql, escapeLiteral(StaticUtil.currentUserName), "now()", escapeLiteral(pmName),escapeLiteral(pmid));
            }
            if (1 != PgsqlHelper.ExecuteNoneResult(sql))
            {
                MessageBox.Show("更新上传表 [baselayerupload] 失败！", "系统提示", MessageBoxButtons.OK);
                return false;
            }
            return true;
        }
        /// <summary>
        /// 获取pmname
        /// </summary>
        public static string getPmName(string pmid,string tableName) {
            // The feature's name is read by pmid from its own table; a missing row gives "".
            string sql = "select name from \"{0}\" where pmid='{1}'";
            sql = string.Format(sql,escapeIdentifier(tableName),escapeLiteral(pmid));
            object obj = PgsqlHelper.GetSingleValue(sql);
            return obj == null ? "" : obj.ToString();
        }

        private static string escapeLiteral(object value)
        {
            // Single quotes are doubled for use inside SQL string literals; null becomes an empty
            // string.
            return value == null ? "" : value.ToString().Replace("'", "''");
        }

        private static string escapeIdentifier(string value)
        {
            // Double quotes are doubled for use inside quoted identifiers; null becomes an empty
            // string.
            return value == null ? "" : value.Replace("\"", "\"\"");
        }
    }
}
