/*
 * Extends the device record with a project id, role, group, app and terminal data, and messaging
 * fields. Roles and groups are each held twice: once as a plain string and once as a typed list of
 * LHRole or LHGroup.
 */
using System.Collections.Generic;

//gps信息，30秒内是否有连续的请求数据，拥有角色列表，组列表，终端列表,安装的应用列表, 30秒内的请求数量

namespace MisaFen.entobj
{
    /// <summary>
    /// gps信息，30秒内是否有连续的请求数据，拥有角色列表，组列表，终端列表,安装的应用列表, 30秒内的请求数量
    /// </summary>
    public class LHGpsInfoAndPower:LHGpsInfo
    {
        public string projectId { get; set; }
        public string roleList { get; set; }
        public List<LHRole> roleListInstance { get; set; }
        public string groupList { get; set; }
        public List<LHGroup> groupListInstance { get; set; }
        public string appList { get; set; }
        public string terminalList { get; set; }
        public string powerStatus { get; set; }
        public string msgToken { get; set; }
        public string msgAccid { get; set; }
        public string msgName { get; set; }
       

    }
}
