/*
 * Data holders that pair one person's info record with its power record, and group a team's record
 * with its manager, member and pending-applicant lists of such pairs plus its project list. The
 * pairs carry no logic; consumers read both halves together.
 */
using System.Collections.Generic;
using MisaFen;

namespace Solvoria.tools
{
    public class GpsInfoAndPower
    {
        public MisaFen.LHGpsInfo lhgpsinfo { set; get; }
        public MisaFen.LHGpsPower lhgpspower { set; get; }
    }

    /// <summary>
    /// 封装项目team，里面包含：项目以及项目下的管理员和成员等
    /// </summary>
    public class LhDevelopTeam
    {
        public LHGroup lhgroup { set; get; }

        /// <summary>
        /// 管理员列表
        /// </summary>
        public List<GpsInfoAndPower> managerList { set; get; }
        /// <summary>
        /// 成员列表
        /// </summary>
        public List<GpsInfoAndPower> memberList { set; get; }
        /// <summary>
        /// 待审核人员列表
        /// </summary>
        public List<GpsInfoAndPower> requestList { set; get; }

        /// <summary>
        /// 项目列表
        /// </summary>
        public List<LHProject> projectList { set; get; }

        /// <summary>
        /// Leaves every property null, including all four lists, so callers must assign them before
        /// enumerating.
        /// </summary>
        public LhDevelopTeam()
        {
        }
    }
}
