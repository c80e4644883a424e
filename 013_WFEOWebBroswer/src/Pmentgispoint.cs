/*
 * Plain data holders for map and location data. Pmentgispoint carries one point on a layer: layer
 * and point ids, position values lat, lon and alt, an image path, two spare strings, label text
 * with font styling, and a minimum and maximum display height. GpsLocationDTO pairs a flag, a tm
 * string and a source id with a linked LHGpsInfo record. Neither type validates or converts
 * anything; each property simply stores and returns what it is given.
 */
using MisaFen;

using ObdaTor;

using Newtonsoft.Json;


namespace WFEOWebBroswer
{
    /// <summary>
    /// 图层测点
    /// </summary>
    public class Pmentgispoint
    {
        /// <summary>
        /// Every property in this class follows this pattern: a private backing field read and
        /// written directly with no checks. Null strings and any double value are kept as given,
        /// and the double fields start at 0.
        /// </summary>
        private string _layerid;
        /// <summary>
        /// 图层id
        /// </summary>
        public string layerid
        {
            get
            {
                return _layerid;
            }

            set
            {
                _layerid = value;
            }
        }
        private string _pointid;
        /// <summary>
        /// 测点ID
        /// </summary>
        public string pointid
        {
            get
            {
                return _pointid;
            }

            set
            {
                _pointid = value;
            }
        }
        /// <summary>
        /// lat has no doc comment of its own. Like lon and alt it is a double, so a point that was
        /// never set reports 0 rather than an absent value.
        /// </summary>
        private double _lat;
        public double lat
        {
            get
            {
                return _lat;
            }

            set
            {
                _lat = value;
            }
        }
        private double _lon;
        /// <summary>
        /// 经度
        /// </summary>
        public double lon
        {
            get
            {
                return _lon;
            }

            set
            {
                _lon = value;
            }
        }
        private double _alt;
        /// <summary>
        /// 海拔高度
        /// </summary>
        public double alt
        {
            get
            {
                return _alt;
            }

            set
            {
                _alt = value;
            }
        }
        /// <summary>
        /// The path is stored as given; nothing here checks that the file exists or resolves it
        /// against the image folder.
        /// </summary>
        private string _imimgpath;
        /// <summary>
        /// 测点的在localtilesimg下的图片
        /// </summary>
        public string imimgpath
        {
            get
            {
                return _imimgpath;
            }

            set
            {
                _imimgpath = value;
            }
        }
        private string _lparam;
        /// <summary>
        /// 备用字段
        /// </summary>
        public string lparam
        {
            get
            {
                return _lparam;
            }

            set
            {
                _lparam = value;
            }
        }
        private string _rparam;
        /// <summary>
        /// 备用字段
        /// </summary>
        public string rparam
        {
            get
            {
                return _rparam;
            }

            set
            {
                _rparam = value;
            }
        }
        /// <summary>
        /// Colour, font size and font family are all kept as strings. Nothing here parses them, so
        /// whoever reads these values decides which formats are accepted.
        /// </summary>
        private string _titlecolor;
        /// <summary>
        /// 字体颜色
        /// </summary>
        public string titlecolor
        {
            get
            {
                return _titlecolor;
            }

            set
            {
                _titlecolor = value;
            }
        }
        private string _fontsize;
        /// <summary>
        /// 字体大小
        /// </summary>
        public string fontsize
        {
            get
            {
                return _fontsize;
            }

            set
            {
                _fontsize = value;
            }
        }
        private string _fontfamily;
        /// <summary>
        /// 字体类型
        /// </summary>
        public string fontfamily
        {
            get
            {
                return _fontfamily;
            }

            set
            {
                _fontfamily = value;
            }
        }
        private string _title;
        /// <summary>
        /// 显示标题
        /// </summary>
        public string title
        {
            get
            {
                return _title;
            }

            set
            {
                _title = value;
            }
        }
        /// <summary>
        /// The two heights are independent of each other: nothing enforces that the minimum is
        /// below the maximum, and both default to 0.
        /// </summary>
        private double _layerviewmaxheight;
        /// <summary>
        ///最大显示高度
        /// </summary>
        public double layerviewmaxheight
        {
            get
            {
                return _layerviewmaxheight;
            }

            set
            {
                _layerviewmaxheight = value;
            }
        }
        private double _layerviewminheight;
        /// <summary>
        ///最小显示高度
        /// </summary>
        public double layerviewminheight
        {
            get
            {
                return _layerviewminheight;
            }

            set
            {
                _layerviewminheight = value;
            }
        }
        /// <summary>
        /// Stored as a string rather than a bool, so the meaning of its values is left to whoever
        /// reads it.
        /// </summary>
        private string _isbold;
        /// <summary>
        /// 是否粗体
        /// </summary>
        public string isbold
        {
            get
            {
                return _isbold;
            }

            set
            {
                _isbold = value;
            }
        }
    }

    /// <summary>
    /// 《防汛水位测点信息数据模型》GPS数据表，用于获取人员定位信息，以及固定基站数据
    /// </summary>
    public class GpsLocationDTO
    {
        /// <summary>
        /// 越界标志位
        /// </summary>
        public string outBorderFlg { get; set; }
        public string tm { get; set; }
        /// <summary>
        /// lhgpsid
        /// </summary>
        public string sourceId { get; set; }
        /// <summary>
        /// 关联LHGpsInfo表的记录
        /// </summary>
        public LHGpsInfo lhGpsInfo { get; set; }
    }
}
