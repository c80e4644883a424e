/*
 * Holds one field definition read from a dBASE header: its lowercased name, one-letter lowercased
 * type code, byte width and decimal count.
 */
namespace BaseDataModule
{
    /// <summary>
    /// 字段类
    /// </summary>
    public class DbfColumn
    {
        private string columnName;
        private string dataType;
        private int length;
        /// <summary>
        /// Decimal count; parseDbfFileData reads a numeric field as an integer when this is 0 and
        /// as a double otherwise.
        /// </summary>
        private int precision;

        public string ColumnName
        {
          get { return columnName; }
          set { columnName = value; }
        }
        public string DataType
        {
          get { return dataType; }
          set { dataType = value; }
        }
        public int Length
        {
          get { return length; }
          set { length = value; }
        }
        public int Precision
        {
          get { return precision; }
          set { precision = value; }
        }    
    }
}
