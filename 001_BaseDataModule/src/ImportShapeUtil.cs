using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using MisaFen;
using Npgsql;
using ObdaTor;

namespace BaseDataModule
{
    /// <summary>
    /// 新建图层表：按程序的建表方法（DataMigUtil.createTable：标准字段、geom及各级缩放geom1~geom9、columninfos）建表，
    /// 登记到tableinfos；由shape文件（.shp+.dbf）建表时再导入其数据
    /// </summary>
    public class ImportShapeUtil
    {
        /// <summary>
        /// 导入shape文件，每个文件建一张同名（小写）图层表；返回{失败数, 忽略数（表已存在）}
        /// </summary>
        public static int[] importShapeFiles(List<string> files)
        {
            int failed = 0;
            int ignored = 0;
            foreach (string file in files)
            {
                try
                {
                    DbfDataTable data = ParseShapeUtils.parseShapeFile(file);
                    if (tableExists(data.TableName))
                    {
                        ignored++;
                        continue;
                    }
                    if (!createTable(data.TableName, data.TableName, data.ShapeType, data.Columns.Select(c => new string[] { c.ColumnName, c.ColumnName, dbfType(c) }).ToList(), data))
                    {
                        failed++;
                    }
                }
                catch (Exception e)
                {
                    CommonUtils.writeLogToFile("导入shape文件失败：" + file + " " + e.Message);
                    failed++;
                }
            }
            return new int[] { failed, ignored };
        }

        /// <summary>
        /// 按字段定义（列名、中文名、类型varchar/number/date/text、长度、精度、是否必填）建空图层表
        /// </summary>
        public static bool createTableByManual(string tableName, string tableCnName, int shapeType, List<string[]> columns)
        {
            if (tableExists(tableName))
            {
                return false;
            }
            return createTable(tableName, tableCnName, shapeType, columns.Select(c => new string[] { c[0], c[1], sqlType(c) }).ToList(), null);
        }

        private static bool tableExists(string tableName)
        {
            return PgsqlHelper.checkTableIsExist(tableName) || PgsqlHelper.existRecord("tableinfos", "tablename", tableName);
        }

        /// <summary>
        /// dbf字段类型转为PostgreSQL类型
        /// </summary>
        private static string dbfType(DbfColumn column)
        {
            switch (column.DataType)
            {
                case "c":
                case "d":
                    return "varchar(" + column.Length + ")";
                case "n":
                case "f":
                    return "numeric(" + column.Length + "," + column.Precision + ")";
                case "l":
                    return "int";
                default:
                    return "text";
            }
        }

        /// <summary>
        /// 建表窗体的字段类型（varchar、number、date、text，长度，精度）转为PostgreSQL类型
        /// </summary>
        private static string sqlType(string[] column)
        {
            switch (column[2])
            {
                case "varchar":
                    return string.IsNullOrEmpty(column[3]) ? "varchar" : "varchar(" + column[3] + ")";
                case "number":
                    return string.IsNullOrEmpty(column[3]) ? "numeric" : "numeric(" + column[3] + (string.IsNullOrEmpty(column[4]) ? "" : "," + column[4]) + ")";
                case "date":
                    return "timestamp";
                default:
                    return "text";
            }
        }

        /// <summary>
        /// 建表（columns：列名、中文名、类型）并登记；有数据时先导入，导入失败则删除新表
        /// </summary>
        private static bool createTable(string tableName, string tableCnName, int shapeType, List<string[]> columns, DbfDataTable data)
        {
            string geomType = shapeType == 1 ? "POINT" : shapeType == 3 ? "LINESTRING" : shapeType == 5 ? "POLYGON" : null;
            if (geomType == null)
            {
                return false;
            }
            if (data != null && shapeType == 3 && data.Geoms.Any(g => g.Count > 1))
            {
                geomType = "MULTILINESTRING";
            }
            CreateTableDTO dto = new CreateTableDTO();
            dto.tableName = tableName;
            dto.geomType = geomType;
            dto.columnList = new List<CreateColumnDTO>();
            foreach (string[] column in columns)
            {
                if (!dto.columnList.Any(c => c.columnName == column[0]))
                {
                    dto.columnList.Add(new CreateColumnDTO { columnName = column[0], columnCNName = column[1], columnType = column[2] });
                }
            }
            if (!DataMigUtil.createTable(dto))
            {
                return false;
            }
            if (data != null && !insertRows(tableName, geomType, data))
            {
                PgsqlHelper.dropTable(tableName);
                PostgisSqlUtil.execute("delete from columninfos where tablename=@t", "t", tableName);
                return false;
            }
            return PostgisSqlUtil.execute("insert into tableinfos(tablename,tablecnname,editflag,orderid,shapetype,shapetypename,styletype,flag,writetm) "
                + "values(@t,@cn,2,(select coalesce(max(orderid),0)+1 from tableinfos),@st,@stn,0,0,now())",
                "t", tableName, "cn", tableCnName, "st", shapeType, "stn", shapeType == 1 ? "点" : shapeType == 3 ? "线" : "面") == 1;
        }

        /// <summary>
        /// 在一个事务中写入shape数据：pmid为 行政区划|表名|0|时间戳序号，名称取dbf的name字段，各级缩放图形同原图形
        /// </summary>
        private static bool insertRows(string tableName, string geomType, DbfDataTable data)
        {
            if (data.Rows.Count != data.Geoms.Count)
            {
                CommonUtils.writeLogToFile("导入失败：dbf记录数与shp图形数不一致 " + tableName);
                return false;
            }
            StringBuilder names = new StringBuilder("pmid,adcd,projectid,flag,writeuser,writeadcd,writetm,geom,pointnumber");
            StringBuilder values = new StringBuilder("@pmid,@adcd,@projectid,0,@writeuser,@adcd,now(),@g,ST_NPoints(@g)");
            for (int i = 1; i < 10; i++)
            {
                names.Append(",geom" + i);
                values.Append(",@g");
            }
            string[] skip = names.ToString().Split(',');
            bool hasName = false;
            for (int j = 0; j < data.Columns.Count; j++)
            {
                DbfColumn column = data.Columns[j];
                if (skip.Contains(column.ColumnName))
                {
                    continue;
                }
                hasName |= column.ColumnName == "name";
                names.Append(',').Append(PgsqlHelper.quoteIdentifier(column.ColumnName));
                string type = dbfType(column);
                values.Append(type.StartsWith("varchar") || type == "text" ? ",@v" + j : ",cast(nullif(@v" + j + ",'') as " + type + ")");
            }
            if (!hasName)
            {
                names.Append(",name");
                values.Append(",''");
            }
            string geom = "ST_GeomFromText(@wkt,4326)";
            string sql = "insert into " + PgsqlHelper.quoteIdentifier(tableName) + "(" + names + ") values(" + values.Replace("@g", geomType == "MULTILINESTRING" ? "ST_Multi(" + geom + ")" : geom) + ")";
            NpgsqlConnection conn = ObdaTor.PgsqlHelper.OpenDataBase();
            if (conn == null)
            {
                return false;
            }
            NpgsqlTransaction trans = conn.BeginTransaction();
            try
            {
                long ticks = DateTime.Now.Ticks;
                for (int i = 0; i < data.Rows.Count; i++)
                {
                    List<object> args = new List<object> { "pmid", StaticUtil.dataADCD + "|" + tableName + "|0|" + (ticks + i),
                        "adcd", StaticUtil.dataADCD, "projectid", StaticUtil.softID, "writeuser", StaticUtil.currentUserName ?? "",
                        "wkt", toWkt(data.ShapeType, data.Geoms[i]) };
                    for (int j = 0; j < data.Columns.Count; j++)
                    {
                        object value = data.Rows[i][j];
                        args.Add("v" + j);
                        args.Add(value is byte[] ? Convert.ToBase64String((byte[])value) : Convert.ToString(value, CultureInfo.InvariantCulture));
                    }
                    PostgisSqlUtil.command(sql, conn, args.ToArray()).ExecuteNonQuery();
                }
                trans.Commit();
                return true;
            }
            catch (Exception e)
            {
                trans.Rollback();
                CommonUtils.writeLogToFile("导入失败：" + tableName + " " + e.Message);
                return false;
            }
            finally
            {
                ObdaTor.PgsqlHelper.CloseDataBase(conn);
            }
        }

        /// <summary>
        /// 图形转WKT：解析结果中的点为[纬度,经度]，WKT为“经度 纬度”
        /// </summary>
        private static string toWkt(int shapeType, List<List<double[]>> geom)
        {
            List<string> parts = new List<string>();
            foreach (List<double[]> part in geom)
            {
                parts.Add("(" + string.Join(",", part.Select(p => p[1].ToString("R", CultureInfo.InvariantCulture) + " " + p[0].ToString("R", CultureInfo.InvariantCulture))) + ")");
            }
            if (shapeType == 1)
            {
                return "POINT" + parts[0];
            }
            if (shapeType == 3)
            {
                return parts.Count == 1 ? "LINESTRING" + parts[0] : "MULTILINESTRING(" + string.Join(",", parts) + ")";
            }
            return "POLYGON(" + string.Join(",", parts) + ")";
        }
    }
}
