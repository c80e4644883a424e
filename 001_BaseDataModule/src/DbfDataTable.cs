/*
 * Carries one parsed shapefile: attribute columns and rows from the .dbf, plus geometries and
 * shape type from the .shp, filled in by ParseShapeUtils.parseShapeFile.
 */
using System.Collections.Generic;

namespace BaseDataModule
{
    /// <summary>
    /// dbf表实体类
    /// </summary>
    public class DbfDataTable
    {
        private string tableName;
        private int shapeType;
        List<DbfColumn> columns;
        /// <summary>
        /// One object array per record, with cells in the same order as Columns.
        /// </summary>
        List<object[]> rows;
        /// <summary>
        /// Nested as record, then part, then point; each point is a two-element array holding the
        /// second stored coordinate at index 0 and the first at index 1.
        /// </summary>
        List<List<List<double[]>>> geoms;

        public string TableName
        {
          get { return tableName; }
          set { tableName = value; }
        }
        public List<DbfColumn> Columns
        {
          get { return columns; }
          set { columns = value; }
        }
        public List<object[]> Rows
        {
          get { return rows; }
          set { rows = value; }
        }
        public int ShapeType
        {
          get { return shapeType; }
          set { shapeType = value; }
        }
        public List<List<List<double[]>>> Geoms
        {
          get { return geoms; }
          set { geoms = value; }
        }
    }
}
