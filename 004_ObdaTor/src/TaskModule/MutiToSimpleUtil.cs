/*
 * Dumps a table as INSERT statements into a text file, reducing MULTI geometries in its geom
 * column to their first single part. mutiToSimple reads all rows through PgsqlHelper's default
 * connection, and getSingleRecordInsertSql turns each row into one statement. changeGeomDataType
 * round-trips the geometry through ST_AsText and ST_GeomFromText on the same connection. Each
 * statement is written on its own line with a trailing ';' to Log\<table>.txt under the base
 * directory.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.IO;
using ObdaTor;

namespace TaskModule
{
    public class MutiToSimpleUtil
    {
       /// <summary>
       /// Folder under the base directory that receives the generated files. It ends with a
       /// separator, so file names are appended directly.
       /// </summary>
       static string sqlPath = AppDomain.CurrentDomain.BaseDirectory + "Log\\";

        /// <summary>
        /// Returns the path of a log file named after the table. The generated insert statements
        /// are built here and written to that file.
        /// </summary>
        public static string mutiToSimple(string tableName)
        {
            StringBuilder sql = new StringBuilder();
            // The path is returned even when the query yields null or no rows. In that case no
            // file is written or replaced.
            string filePath = sqlPath + tableName + ".txt";
            string sqlStr = "select * from \"{0}\" ";
            sqlStr = string.Format(sqlStr, tableName.Replace("\"", "\"\""));
            DataTable dt = PgsqlHelper.GetDataTable(sqlStr);
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DataRow row = dt.Rows[i];
                    // Each row's statement is appended to the collected SQL.
                    sql.Append(getSingleRecordInsertSql(dt, row, tableName)).Append(";").Append(Environment.NewLine);
                }
                // Creates the Log folder if it is missing. An existing file for the table is
                // overwritten.
                Directory.CreateDirectory(sqlPath);
                File.WriteAllText(filePath, sql.ToString());
            }
            return filePath;
        }

        /// <summary>
        /// 插入单条记录sql语句
        /// </summary>
        /// <returns></returns>
        private static string getSingleRecordInsertSql(DataTable dt, DataRow row, string tableName)
        {
            // Columns come from the result set itself, in select * order, so every column
            // including geom is listed. Values are quoted literals, with empty text and DBNull
            // written as null.
            StringBuilder column = new StringBuilder("INSERT INTO ");
            StringBuilder columnBuil = new StringBuilder();
            StringBuilder valueBuil = new StringBuilder();
            char v = '\"';
            char s = '\"';

            for (int i = 0; i < dt.Columns.Count; i++)
            {
                string columnName = dt.Columns[i].ColumnName;

                columnBuil.Append(",").Append(v).Append(columnName.Replace("\"", "\"\"")).Append(s);

                if ("geom".Equals(columnName))
                {
                    string geom = changeGeomDataType(row[columnName].ToString());
                    valueBuil.Append(",").Append(addSigleQuote2(geom));
                    continue;
                }

                valueBuil.Append(",").Append(addSigleQuote2(row[columnName].ToString()));
            }

            column.Append(v).Append(tableName.Replace("\"", "\"\"")).Append(s);
            column.Append(" (").Append(columnBuil.ToString().Substring(1)).Append(") VALUES(");
            column.Append(valueBuil.ToString().Substring(1)).Append(")");
            return column.ToString();
        }

        /// <summary>
        /// Takes an object, but callers pass strings. Null or empty text becomes SQL null;
        /// otherwise single quotes are doubled inside the quotes.
        /// </summary>
        private static string addSigleQuote2(object value)
        {
            if (value == null || "".Equals(value.ToString()))
            {
                return "null";
            }
            return "'" + value.ToString().Replace("'", "''") + "'";
        }

        /// <summary>
        /// 转换geom类型，将多面等转换为单面、线、点
        /// </summary>
        /// <param name="geom"></param>
        /// <returns></returns>
        private static string changeGeomDataType(string geom)
        {
            //1.将geography转换为text类型
            string sqlStr = "SELECT ST_AsText('" + geom.Replace("'", "''") + "')";
            // Same reduction as DataMigrationUtil.changeGeomDataType: MULTIPOLYGON keeps its first
            // polygon with its holes, MULTILINESTRING its first line and MULTIPOINT its first
            // point. Other types pass through upper-cased.
            object retGeom = PgsqlHelper.GetSingleValue(sqlStr);

            if (retGeom != null)
            {
                string singleGeom = "";
                string geomStr = retGeom.ToString().ToUpper();
                if (geomStr.StartsWith("MULTI"))
                {
                    int j = geomStr.IndexOf("(");
                    string type = geomStr.Substring(0, j);
                    string coor = geomStr.Substring(j);

                    if ("MULTIPOLYGON".Equals(type))
                    {
                        type = "POLYGON";
                        coor = coor.Substring(1, coor.Length - 2);
                        j = coor.IndexOf(")),((");
                        if (j >= 0)
                        {
                            coor = coor.Substring(0, j + 2);
                        }

                    }
                    else if ("MULTILINESTRING".Equals(type))
                    {
                        type = "LINESTRING";
                        j = coor.IndexOf(")");
                        // Example: "((1 2,3 4),(5 6))" has its first ')' at 9, giving "(1 2,3 4)".
                        coor = coor.Substring(1, j);
                    }
                    else if ("MULTIPOINT".Equals(type))
                    {
                        type = "POINT";
                        j = coor.IndexOf(",");
                        if (j < 0)
                        {
                            j = coor.Length - 1;
                        }
                        // Keeps the first point, with or without inner parentheses.
                        coor = "(" + coor.Substring(1, j - 1).Trim('(', ')') + ")";
                    }

                    singleGeom = type + coor;
                }
                else
                {
                    singleGeom = geomStr;
                }

                //2.将text类型转换为geography
                sqlStr = "select ST_GeomFromText('" + singleGeom.Replace("'", "''") + "', 4326)";
                object retSingleGeom = PgsqlHelper.GetSingleValue(sqlStr);
                // Returns the database's string form of the geometry with SRID 4326. A null
                // ST_AsText result skips this and returns an empty string, which becomes SQL null
                // in the insert.
                return retSingleGeom.ToString();
            }
            return "";
        }
    }
}
