using System.Collections.Generic;



namespace MisaFen.entobj
{
    /// <summary>
    /// 用户组和终端
    /// </summary>
    public class LHGroupAndTeminal:LHGroup
    {

        //一体化设备可能可能有多个终端，可能有9999个
        public List<LHGpsInfo> teminalListInstance { get; set; }

    }
}
