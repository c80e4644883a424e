using System.Collections.Generic;

namespace MisaFen
{
    /// <summary>
    /// 区划/分组/终端树的显示控制参数，保存在TreeView.Tag中，展开节点时使用
    /// </summary>
    public class TreeViewShowControl
    {
        public string projectID;
        public string adcd;
        public string countUnit;
        public int minLevel;
        public bool showCount;
        public bool showRoot;
        public bool showOnlineStatus;
        public bool onlyShowTerimalOnRootFlg;
        public List<int> adcdSubShowList;
        public List<int> groupSubShowList;
        public List<int> gpsShowList;
    }
}
