/*
 * Carries one layer table's description as five string properties: table name, tablecnname, edit
 * flag, geometry type and style type. All are plain strings with no parsing or checks, so even
 * flags and types are kept as whatever text was assigned.
 */
namespace ObdaTor
{
    public class LayerTableDTO
    {
        private string _tablename;

        public string tablename
        {
            get { return _tablename; }
            set { _tablename = value; }
        }
        private string _tablecnname;

        public string tablecnname
        {
            get { return _tablecnname; }
            set { _tablecnname = value; }
        }
        private string _editflag;

        public string editflag
        {
            get { return _editflag; }
            set { _editflag = value; }
        }
        private string _geoType;

        public string geoType
        {
            get { return _geoType; }
            set { _geoType = value; }
        }
        private string _styletype;

        public string styletype
        {
            get { return _styletype; }
            set { _styletype = value; }
        }
    }
}
