using System.Collections.Generic;
using LhEarthLib.GIS.Behind;
using LhEarthLib.GIS.Features.Renderable;

namespace ObdaTor
{
    /// <summary>
    /// 基础数据点要素：记录要素所在的表、pmid、名称和绘制样式；要素Id即pmid
    /// </summary>
    public class BaseDataPointDTO : LhPointPlacemark
    {
        public BaseDataPointDTO(LhCoordinate coord, string pmid, string tableName, string cnName, LayerTableDTO layertableDto, string uniqueString, CommonStyleDTO commonStyle)
            : base(coord)
        {
            Id = pmid;
            Pmid = pmid;
            TableName = tableName;
            CNName = cnName;
            LayertableDto = layertableDto;
            UniqueString = uniqueString;
            CommonStyle = commonStyle;
        }

        public string Pmid { get; set; }
        public string TableName { get; set; }
        public string CNName { get; set; }
        public LayerTableDTO LayertableDto { get; set; }
        public string UniqueString { get; set; }
        public CommonStyleDTO CommonStyle { get; set; }
    }

    /// <summary>
    /// 基础数据线要素
    /// </summary>
    public class BaseDataLineDTO : LhPolyline
    {
        public BaseDataLineDTO(List<LhCoordinate> coords, string pmid, string tableName, string cnName, LayerTableDTO layertableDto, string uniqueString, CommonStyleDTO commonStyle)
            : base(coords)
        {
            Id = pmid;
            Pmid = pmid;
            TableName = tableName;
            CNName = cnName;
            LayertableDto = layertableDto;
            UniqueString = uniqueString;
            CommonStyle = commonStyle;
        }

        public string Pmid { get; set; }
        public string TableName { get; set; }
        public string CNName { get; set; }
        public LayerTableDTO LayertableDto { get; set; }
        public string UniqueString { get; set; }
        public CommonStyleDTO CommonStyle { get; set; }
    }

    /// <summary>
    /// 基础数据面要素（单个边界）
    /// </summary>
    public class BaseDataPolygonDTO : LhPolygon
    {
        public BaseDataPolygonDTO(List<LhCoordinate> coords, string pmid, string tableName, string cnName, LayerTableDTO layertableDto, string uniqueString, CommonStyleDTO commonStyle)
            : base(coords)
        {
            Id = pmid;
            Pmid = pmid;
            TableName = tableName;
            CNName = cnName;
            LayertableDto = layertableDto;
            UniqueString = uniqueString;
            CommonStyle = commonStyle;
        }

        public string Pmid { get; set; }
        public string TableName { get; set; }
        public string CNName { get; set; }
        public LayerTableDTO LayertableDto { get; set; }
        public string UniqueString { get; set; }
        public CommonStyleDTO CommonStyle { get; set; }
        public int FeatureNum { get; set; }
    }

    /// <summary>
    /// 基础数据多面要素（多个边界作为一个要素）
    /// </summary>
    public class BaseDataMultiPolygonDTO : LhMultiPolygon
    {
        public BaseDataMultiPolygonDTO(List<List<LhCoordinate>> coords, string pmid, string tableName, string cnName, LayerTableDTO layertableDto, string uniqueString, CommonStyleDTO commonStyle)
            : base(coords)
        {
            Id = pmid;
            Pmid = pmid;
            TableName = tableName;
            CNName = cnName;
            LayertableDto = layertableDto;
            UniqueString = uniqueString;
            CommonStyle = commonStyle;
        }

        public string Pmid { get; set; }
        public string TableName { get; set; }
        public string CNName { get; set; }
        public LayerTableDTO LayertableDto { get; set; }
        public string UniqueString { get; set; }
        public CommonStyleDTO CommonStyle { get; set; }
        public int FeatureNum { get; set; }
    }
}
