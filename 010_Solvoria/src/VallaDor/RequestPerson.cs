/*
 * Shows a team's pending applicants in a read-only grid and lets an authorised user accept or
 * reject the selected one. Accepting or rejecting rewrites that person's pipe-delimited appList
 * entry for this team. Each change is pushed to the server first and saved to the local database
 * only when the server returns a non-empty result. After a successful save the form raises
 * saveSuccessEvent and closes. The approve and reject buttons stay hidden unless powerCheck finds
 * that the current user may act on the team.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Solvoria.tools;
using MisaFen;

namespace VallaDor
{
    public partial class RequestPerson : Form
    {
        /// <summary>
        /// Backing delegate for the explicit event accessors, so the click handlers can invoke it
        /// directly after a successful save.
        /// </summary>
        private EventHandler _saveSuccessEvent;
        public event EventHandler saveSuccessEvent
        {
            add { _saveSuccessEvent += value; }
            remove { _saveSuccessEvent -= value; }
        }

        /// <summary>
        /// 保存gpsid和power 的键值对
        /// </summary>
        private Hashtable lhpowerHS;
        /// <summary>
        /// Team id used both in the permission queries and as the key of the appList entry being
        /// rewritten.
        /// </summary>
        private String teamId;
        /// <summary>
        /// 构件list
        /// </summary>
        /// <param name="gpsinfoAndPowerList"></param>
        /// <param name="_teamId"></param>
        public RequestPerson(List<GpsInfoAndPower> gpsinfoAndPowerList, String _teamId)
        {
            // Must run first, because powerCheck sets the buttons it creates; teamId must also be
            // assigned before powerCheck builds its queries.
            InitializeComponent();
            teamId = _teamId;
            powerCheck();
            optData(gpsinfoAndPowerList);
        }

        /// <summary>
        /// Doubles single quotes so the value fits inside a quoted SQL literal, e.g. O'Brien
        /// becomes O''Brien. Null stays null, which the string concatenation then renders as empty.
        /// </summary>
        private static String escapeSql(String value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        private void powerCheck()
        {
            // First check: whether the current user is the pmid of the group with this id.
            String sql = "select groupId from lhgroup where pmid ='" + escapeSql(StaticUtil.lhgpsInfo.gpsId) + "' and groupId='" + escapeSql(teamId) + "'";
            Object obj = LHSql.GetSingleValue(sql);
            if (obj != null && obj.ToString().Length > 0)
            {
                this.btnSetManager.Visible = true;
                this.btnDel.Visible = true;
                return;
            }
            // Second check: whether the current user's power row for this software id has an
            // appList containing "|teamId@2|". If neither check matches, the designer's hidden
            // state stands.
            sql = "select gpsid from lhgpspower where gpsid='" + escapeSql(StaticUtil.lhgpsInfo.gpsId) + "' and projectId='" + escapeSql(StaticUtil.softID) + "' and appList like '%|" + escapeSql(teamId) + "@2|%' ";
            obj = LHSql.GetSingleValue(sql);
            if (obj != null && obj.ToString().Length > 0)
            {
                this.btnSetManager.Visible = true;
                this.btnDel.Visible = true;
                return;
            }

        }

        private void optData(List<GpsInfoAndPower> gpsinfoAndPowerList)
        {
            lhpowerHS = new Hashtable();
            List<LHGpsInfo> lhgpsInfoList = new List<LHGpsInfo>();
            foreach (GpsInfoAndPower bo in gpsinfoAndPowerList)
            {
                lhgpsInfoList.Add(bo.lhgpsinfo);
                // Keys power records by gpsId so a grid row can find its record again; a duplicate
                // gpsId makes Hashtable.Add throw.
                lhpowerHS.Add(bo.lhgpsinfo.gpsId, bo.lhgpspower);
            }

            // Binding a list auto-generates a column for each public property of the info type
            // next to the designer columns. The loop below keeps visible only the designer
            // columns, whose names start with "CL".
            this.dbDV.DataSource = lhgpsInfoList;
            foreach (DataGridViewColumn dbc in this.dbDV.Columns)
            {
                if (dbc.Name.StartsWith("CL"))
                {
                    dbc.Visible = true;
                }
                else
                {
                    dbc.Visible = false;
                }
            }
        }

        private void btnSetManager_Click(object sender, EventArgs e)
        {
            if (this.dbDV.SelectedRows.Count == 0)
            {
                MessageBox.Show("没有选中任何项目，请选择。");
                return;
            }
            // Only the first selected row is used, since MultiSelect is off.
            LHGpsInfo selectedInfo = dbDV.SelectedRows[0].DataBoundItem as LHGpsInfo;

            DialogResult flag = MessageBox.Show("确定要将用户【" + selectedInfo.owner + "】设为成员吗？", "系统提示", MessageBoxButtons.YesNo);
            if (DialogResult.No == flag) { return; }
            LHGpsPower lhgpsPower = lhpowerHS[selectedInfo.gpsId] as LHGpsPower;

            String oldPower = lhgpsPower.appList;
            // Promotes only the exact "@0" entry for this team; e.g. "|T1@0|T2@2|" with team T1
            // becomes "|T1@1|T2@2|". Other teams' entries are untouched.
            String datapower = oldPower.Replace("|" + teamId + "@0|", "|" + teamId + "@1|");

            lhgpsPower.appList = datapower;
            lhgpsPower.modifytm = StaticUtil.getCurrentDate2();
            lhgpsPower.modifyUserId = StaticUtil.lhgpsInfo.gpsId;
            lhgpsPower.modifyUserName = StaticUtil.lhgpsInfo.owner;

            // The in-memory record is edited before upload, so on failure appList is restored to
            // keep the cached record matching the server.
            String rs = SoldeTec.saveOrUpdateInstanceToServer(lhgpsPower, "lhgpspower");
            if (rs == null || rs.Length == 0)
            {
                MessageBox.Show("提交服务器失败，请重试或联系系统管理员！");
                lhgpsPower.appList = oldPower;
                return;
            }
            // The local copy is written, keyed by gpsid and projectId, only after the server
            // accepted the change.
            LHSql.SaveInstanceToDB(lhgpsPower, "lhgpspower", new string[] { "gpsid", "projectId" });
            // Listeners hear about the change before the confirmation box and before the form
            // closes.
            if (_saveSuccessEvent != null)
            {
                _saveSuccessEvent(this, e);
            }
            MessageBox.Show("设置成功！");
            this.Close();
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            if (this.dbDV.SelectedRows.Count == 0)
            {
                MessageBox.Show("没有选中任何项目，请选择。");
                return;
            }
            DialogResult flag = MessageBox.Show("确定要拒绝此用户吗？", "系统提示", MessageBoxButtons.YesNo);
            if (DialogResult.No == flag) { return; }
            // Unlike approval, the confirmation is shown before the row's record is looked up.
            LHGpsInfo selectedInfo = dbDV.SelectedRows[0].DataBoundItem as LHGpsInfo;
            LHGpsPower lhgpsPower = lhpowerHS[selectedInfo.gpsId] as LHGpsPower;

            String oldPower = lhgpsPower.appList;
            // Removes the whole pipe-delimited level 0 (pending) entry for this team from appList.
            String datapower = oldPower.Replace("|" + teamId + "@0|", "");

            lhgpsPower.appList = datapower;
            lhgpsPower.modifytm = StaticUtil.getCurrentDate2();
            lhgpsPower.modifyUserId = StaticUtil.lhgpsInfo.gpsId;
            lhgpsPower.modifyUserName = StaticUtil.lhgpsInfo.owner;

            String rs = SoldeTec.saveOrUpdateInstanceToServer(lhgpsPower, "lhgpspower");
            if (rs == null || rs.Length == 0)
            {
                MessageBox.Show("提交服务器失败，请重试或联系系统管理员！");
                lhgpsPower.appList = oldPower;
                return;
            }
            // Same ordering as approval: server, then local database, then the event, then close.
            LHSql.SaveInstanceToDB(lhgpsPower, "lhgpspower", new string[] { "gpsid", "projectId" });
             
            if (_saveSuccessEvent != null)
            {
                _saveSuccessEvent(this, e);
            }
            MessageBox.Show("拒绝成功！");
            this.Close();
        }
    }
}
