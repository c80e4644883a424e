/*
 * Plain property bags that describe database tables. The first holds a table name, a server table
 * name, key and auto-ID lists, a column list, a condition string, two further strings and an
 * integer count. The second holds a table name, a column list, and keys and auto-increment
 * columns.
 */
using System.Collections.Generic;

namespace RalviZo
{
    public class TablesDTO
    {
        private string mtableName;
        /// <summary>
        /// Every list and string member starts null, and the count starts at zero, so callers must
        /// assign them before use.
        /// </summary>
        private List<string> mpks;
        private List<string> mautoID;
        private string mtbzds;
        private string mtbzdValues;
        private int mdataNumber;
        private List<string> mcolumnList;
        private string madcdCondition;
        private string mservertableName;

        public string tableName { get => mtableName; set => mtableName = value; }
        public List<string> pks { get => mpks; set => mpks = value; }
        public List<string> autoID { get => mautoID; set => mautoID = value; }
        public string tbzds { get => mtbzds; set => mtbzds = value; }
        public string tbzdValues { get => mtbzdValues; set => mtbzdValues = value; }
        public int dataNumber { get => mdataNumber; set => mdataNumber = value; }
        public List<string> columnList { get => mcolumnList; set => mcolumnList = value; }
        public string adcdCondition { get => madcdCondition; set => madcdCondition = value; }  
        public string servertableName { get => mservertableName; set => mservertableName = value; }
    }
    /// <summary>
    /// Unlike TablesDTO, this class keeps the keys and the auto-increment columns as one string
    /// each rather than as lists.
    /// </summary>
    public class FwTablesDTO
    {
        private string mtableName;
        private string mpks;
        private string mautoincrements;
        private List<string> mcolumnList;

        public string tableName { get => mtableName; set => mtableName = value; }
        public string pks { get => mpks; set => mpks = value; }
        public string autoincrements { get => mautoincrements; set => mautoincrements = value; }
        public List<string> columnList { get => mcolumnList; set => mcolumnList = value; }
    }
}
