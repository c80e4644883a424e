/*
 * Reads a shapefile's .shp geometry and its matching .dbf attributes into one DbfDataTable.
 * parseShapeFile derives the .dbf path and a lowercase table name from the .shp path. parseDBFFile
 * reads the dBase header and column descriptors, then passes the still-open reader to
 * parseDbfFileData for the records. parseShpFile reads the geometry records on its own. Geometries
 * are nested as feature, part and point, with each point a two-element double array, and both
 * lists are built in file order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

namespace BaseDataModule
{
    public class ParseShapeUtils
    {
        public static DbfDataTable parseShapeFile(string shpPath)
        {

            // The path must contain a '.', otherwise LastIndexOf returns -1 and Substring throws;
            // for example "C:\data\Roads.shp" gives "C:\data\Roads" and so the .dbf path
            // "C:\data\Roads.dbf".
            string shpName = shpPath.Substring(0, shpPath.LastIndexOf('.'));
            string dbfPath=shpName + ".dbf";
            //生成shp文件名
            shpName = shpName.Replace("\\", "/");
            // Backslashes were turned into slashes so both separator styles are cut here;
            // "C:/data/Roads" yields the table name "roads".
            string tableName=shpName.Substring(shpName.LastIndexOf("/")+1).Trim();
            tableName=tableName.ToLower();
            DbfDataTable dbfTable = parseDBFFile(dbfPath);
            int shapeType=0;
            // The shape type read from the .shp header is returned through the out parameter and
            // stored on the table together with the geometries.
            List<List<List<double[]>>> geoms= parseShpFile(shpPath, out shapeType);
            dbfTable.ShapeType = shapeType;
            dbfTable.TableName = tableName;
            dbfTable.Geoms=geoms;
            return dbfTable;
        }

        /// <summary>
        /// dbf文件解析
        /// </summary>
        /// <param name="dbfPath"></param>
        /// <returns></returns>
        private static DbfDataTable parseDBFFile(string dbfPath)
        {
            using BinaryReader dbfReader = new BinaryReader(new FileStream(dbfPath, FileMode.Open, FileAccess.Read));
            // Skips the version byte and then the three date bytes at the start of the 32-byte
            // dBase header.
            dbfReader.ReadByte();
            for (int i=0; i<3;i++)
            {
                dbfReader.ReadByte();
            }
            int recordCount=dbfReader.ReadInt32();
            // The header length counts the 32-byte header, every 32-byte field descriptor and one
            // terminator byte; the record length that follows is not used, because each column's
            // own Length drives the reading.
            int headLength = dbfReader.ReadInt16();
            dbfReader.ReadInt16();
            dbfReader.ReadBytes(20);
            // Integer division drops the terminator byte, so a header length of 97 gives (97 - 32)
            // / 32 = 2 columns.
            int columnCount = (headLength - 32) / 32;
            List<DbfColumn> columns = new List<DbfColumn>(0);
            for (int i=0;i<columnCount;i++)
            {
                byte[] columnB = new byte[11];
                for (int j = 0; j < 11; j++)
                {
                    columnB[j] = dbfReader.ReadByte();
                }
                // Field names fill an 11-byte slot padded with NUL characters, and those are
                // removed here.
                string columnName= System.Text.Encoding.Default.GetString(columnB).Replace("\0","");
                char columnDataType = (char)dbfReader.ReadByte();
                // Skips the four reserved address bytes that sit between the type byte and the
                // length byte.
                dbfReader.ReadBytes(4);
                int columnLength = dbfReader.ReadByte();
                int columnPercision = dbfReader.ReadByte();
                // Skips the remaining 14 bytes, so each descriptor consumes exactly 32 bytes.
                dbfReader.ReadBytes(14);
                DbfColumn column=new DbfColumn();
                column.ColumnName = columnName.ToLower();
                column.DataType=columnDataType.ToString().ToLower();
                column.Length=columnLength;
                column.Precision=columnPercision;
                columns.Add(column);
            }
            // Consumes the descriptor terminator and the first record's leading deletion-flag
            // byte; the ReadByte at the end of each record in parseDbfFileData then consumes the
            // flag of the next record.
            dbfReader.ReadBytes(2);
            List<object[]> rows = parseDbfFileData(dbfReader, columns, recordCount);
            DbfDataTable dt = new DbfDataTable();
            dt.Columns=columns;
            dt.Rows=rows;
            return dt;
        }
        /// <summary>
        /// 解析dbf文件
        /// </summary>
        /// <param name="dbfReader"></param>
        /// <param name="columns"></param>
        /// <param name="recordCount"></param>
        /// <returns></returns>
        private static List<object[]> parseDbfFileData(BinaryReader dbfReader, List<DbfColumn> columns, int recordCount)
        {
            List<object[]> rows = new List<object[]>();
            // Reads recordCount fixed-width records, each field taking exactly column.Length bytes
            // in column order, so the reader must sit on the first field byte when this is called.
            for (int i = 0; i < recordCount; i++)
            {
                object[] row=new object[columns.Count];
                for (int j = 0; j < columns.Count; j++)
                {
                    DbfColumn column=columns[j];
                    byte[] b=new byte[column.Length];
                    for (int k = 0; k < column.Length; k++)
                    {
                        b[k]=dbfReader.ReadByte();
                    }
                    // DataType was lowercased in parseDBFFile, so the cases are lowercase letters;
                    // every value is stored as a string except "b", which keeps the raw bytes.
                    switch(column.DataType)
                    {
                        case "b":
                            row[j]=b;
                            break;
                        case "c":
                            row[j]=System.Text.Encoding.Default.GetString(b).Trim();
                            break;
                        case "d":
                            string value=System.Text.Encoding.Default.GetString(b);
                            // An all-zero timestamp text is replaced by a fixed 1900 value; any
                            // other text is kept as read.
                            if(value=="0000-00-00 00:00:00")
                            {
                                value="1900-01-01 00:00:00";
                            }
                            row[j]=value;
                            break;
                        case "g":
                            row[j] = System.Text.Encoding.Default.GetString(b);
                            break;
                        case "n":
                            string numValue = System.Text.Encoding.Default.GetString(b).Trim();
                            // With zero decimals the text goes through CommonUtils.objectToInt,
                            // otherwise through objectToDouble, and the number is turned back into
                            // text; for example "   42" with precision 0 becomes "42".
                            if (column.Precision == 0)
                            {
                                numValue = CommonUtils.objectToInt(numValue, 0) + "";
                            }
                            else
                            {
                                numValue = CommonUtils.objectToDouble(numValue, 0) + "";
                            }
                            row[j] = numValue;
                            break;
                        case "l":
                            char boolChar = (char)b[0];
                            int boolValue = 0;
                            // Only the first byte counts: Y, y, T or t gives "1", and any other
                            // byte, including '?', gives "0".
                            if ("YyTt".Contains(boolChar))
                            {
                                boolValue = 1;
                            }
                            row[j] = boolValue+"";
                            break;
                        case "m":
                            row[j] = System.Text.Encoding.Default.GetString(b);
                            break;
                        // A column of any other type leaves its slot null, although its bytes have
                        // already been consumed, so the following columns stay aligned.
                        default:
                            break;
                    }
                }
                rows.Add(row);
                // Reads the deletion flag of the next record; after the last record this reads the
                // byte that follows the records.
                dbfReader.ReadByte();
            }
            return rows;
        }
        /// <summary>
        /// 解析shp文件
        /// </summary>
        /// <param name="shpPath"></param>
        /// <param name="shapeType"></param>
        /// <returns></returns>
        private static List<List<List<double[]>>> parseShpFile(string shpPath,out int shapeType)
        {
            List<List<List<double[]>>> geoms = new List<List<List<double[]>>>(0);
            // This reader is closed explicitly at the end of the method.
            BinaryReader shpReader = new BinaryReader(new FileStream(shpPath, FileMode.Open, FileAccess.Read));

            // Skips the file code and unused words of the 100-byte main header; the file length
            // and version are read but not used.
            shpReader.ReadBytes(24);
            int length = shpReader.ReadInt32();
            int version = shpReader.ReadInt32();
            shapeType = shpReader.ReadInt32();
            // The two 32-byte skips pass over the eight header bounding-box doubles.
            shpReader.ReadBytes(32);
            shpReader.ReadBytes(32);
            //Point type
            if (shapeType == 1)
            {
                double[] point = null;
                // Point records: an 8-byte record header, the 4-byte shape type, then X and Y;
                // each point becomes a feature with one part holding one point.
                while (shpReader.PeekChar() != -1)
                {
                    List<List<double[]>> geom = new List<List<double[]>>();
                    List<double[]> partGeom = new List<double[]>();
                    uint recordNumber = shpReader.ReadUInt32();
                    int contentLength = shpReader.ReadInt32();
                    int shapeType2 = shpReader.ReadInt32();
                    point=new double[2];
                    point[1]=shpReader.ReadDouble();
                    // The first double (X) goes to index 1 and the second (Y) to index 0, so each
                    // stored point is [Y, X].
                    point[0]=shpReader.ReadDouble();
                    partGeom.Add(point);
                    geom.Add(partGeom);
                    geoms.Add(geom);
                }
            }
            else if (shapeType == 3 || shapeType == 5)
            {
                // Polyline and polygon records are read in a first pass that keeps part start
                // indexes and flat point lists side by side, and a second pass splits the points
                // into parts.
                List<List<int>> partIndexes = new List<List<int>>();
                List<List<double[]>> allPointGeom = new List<List<double[]>>();
                double[] point = null;
                while (shpReader.PeekChar() != -1)
                {
                    List<int> partIndex = new List<int>();
                    List<double[]> singlePointGeom = new List<double[]>();
                    uint recordNumber = shpReader.ReadUInt32();
                    int contentLength = shpReader.ReadInt32();

                    int shapType2 = shpReader.ReadInt32();

                    // Skips the record's own bounding box of four doubles.
                    shpReader.ReadBytes(32);

                    int partCount = shpReader.ReadInt32();
                    int pointCount = shpReader.ReadInt32();
                    for (int i = 0; i < partCount; i++)
                    {
                        int part = shpReader.ReadInt32();
                        partIndex.Add(part);
                    }

                    for (int i = 0; i < pointCount; i++)
                    {
                        point = new double[2];
                        // The same [Y, X] order as for point records.
                        point[1] = shpReader.ReadDouble();
                        point[0] = shpReader.ReadDouble();
                        singlePointGeom.Add(point);
                    }
                    partIndexes.Add(partIndex);
                    allPointGeom.Add(singlePointGeom);
                }

                for (int i = 0; i < partIndexes.Count; i++)
                {
                    List<List<double[]>> geom = new List<List<double[]>>();
                    for (int j = 0; j < partIndexes[i].Count; j++)
                    {
                        List<double[]> partGeom = new List<double[]>();
                        int fromIndex = partIndexes[i][j];
                        int endIndex;
                        // The last part runs to the end of the record's points; for starts [0, 4]
                        // with 7 points, part 0 takes points 0 to 3 and part 1 takes 4 to 6.
                        if (j == partIndexes[i].Count - 1) {
                            endIndex = allPointGeom[i].Count;
                        }
                        else
                        {
                            endIndex = partIndexes[i][j + 1];
                        }
                        for (int k = fromIndex; k < endIndex; k++)
                        {
                            partGeom.Add(allPointGeom[i][k]);
                        }
                        geom.Add(partGeom);
                    }
                    geoms.Add(geom);
                }
            }
            // Any shape type other than 1, 3 or 5 reaches this point with an empty geometry list.
            shpReader.Close();
            return geoms;
        }
    }
}
