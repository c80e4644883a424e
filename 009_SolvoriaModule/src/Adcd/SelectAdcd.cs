using System;
using MisaFen;

namespace Solvoria.Module.Adcd
{
    /// <summary>
    /// 行政区划选择对话框：以rootAdcd为根，显示到level级的区划；确定后触发confirmEvent，
    /// sender为选中的TreeNode（Name为区划编码，Text为名称）。
    /// </summary>
    public class SelectAdcd : AdcdSelected
    {
        private string rootAdcd;
        private int minLevel = 7;
        private string projectId;

        public SelectAdcd() : base(null, "")
        {
            this.Text = "选择行政区划";
        }

        public event EventHandler confirmEvent
        {
            add { selectEvent += value; }
            remove { selectEvent -= value; }
        }

        /// <param name="_rootAdcd">根区划编码</param>
        /// <param name="level">显示到的最低级别</param>
        /// <param name="_projectId">项目编号，为空时使用当前项目</param>
        public void setData(string _rootAdcd, int level, string _projectId)
        {
            rootAdcd = _rootAdcd;
            minLevel = level;
            projectId = _projectId;
            labPorjectName.Text = "请选择行政区划";
        }

        protected override void getData()
        {
            StaticUtil.setLhAdcdTreeData(treeView1, "0000001", "000000", "", projectId, rootAdcd, minLevel, false, "", true);
        }
    }
}
