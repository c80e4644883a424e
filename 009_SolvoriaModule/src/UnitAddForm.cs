using MisaFen;

namespace Solvoria.Module
{
    /// <summary>
    /// 在行政区划下添加单位：即LanviDor.UnitAddFrom的添加模式，上级为区划（其编码作为parentId）。
    /// </summary>
    public class UnitAddForm : LanviDor.UnitAddFrom
    {
        /// <summary>上级是行政区划（setData传入的LHAdcd）</summary>
        public bool parentIsAdcd;

        public UnitAddForm() : base()
        {
        }

        /// <param name="parent">上级行政区划</param>
        /// <param name="type">0单位 1部门 2分组 3河渠段 4湖库 5流域 6水系</param>
        public void setData(LHAdcd parent, int type)
        {
            LHGroup parentGroup = new LHGroup();
            parentGroup.groupId = parent.adcd;
            parentGroup.name = parent.name;
            parentGroup.adcd = parent.adcd;
            setData(parentGroup, 0, type);
        }
    }
}
