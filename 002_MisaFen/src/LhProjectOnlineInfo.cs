using System.Collections.Generic;
 



namespace MisaFen
{
    //工程列表项
    public class LhProjectOnlineInfo
    {
        //工程实体
        public LHProject lhproject { get; set; }
        //工程的角色列表
        public List<LHRole> lhroleList { get; set; }
        //工程软件列表
        public List<LHSoftVer> lhsoftverList { get; set; }
    }
}
