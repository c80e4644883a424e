/*
 * Lists role licenses for the selected project and division, filtered by a chain of division combo
 * boxes (levels 1 to 4). getData loads licenses from a remote servlet when StaticUtil.lhproject is
 * set, or otherwise from the local lhlicense table with live used counts. getTJdata then walks
 * every matching division and every role of each terminal type. It keeps the stored license for
 * each division and role, or builds a placeholder row when active power records exist without one.
 * The grid binds to that list, and CellFormatting turns ids into names using the lists passed to
 * setInitData. The add and edit dialogs reload the grid through saveSuccessEvent, and deleting is
 * refused in client mode.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using MisaFen;
using Newtonsoft.Json;
using System.Drawing;
using PririRio.sync;

namespace Solvoria.Module.License
{
    public partial class UserCountPower : UserControl
    {
        /// <summary>
        /// 所有授权
        /// </summary>
        public List<LHProject> projectList;         //框架所有项目
        /// <summary>
        /// These lists are read only by the name lookups used in CellFormatting. They stay null
        /// until setInitData runs, and every lookup then returns an empty string.
        /// </summary>
        public List<LHAdcd> adcdList;               //框架所有行政区划
        public List<LHGroup> groupList;             //框架所有分类
        public List<LHAlias> aliasList;             //框架所有自定义名称
        public List<LHRole> roleList;               //框架所有角色
        /// <summary>
        /// Rebuilt on each getData call. findLicense searches it while getTJdata runs, and
        /// afterwards it holds exactly the rows bound to the grid, which edit and delete read back.
        /// </summary>
        public List<LHLicense> licenseList;         //框架所有授权

        /// <summary>
        /// The sync in getSystemData runs before any local query, so in client mode the division
        /// lookup below reads data the sync step has just handed to the local connection.
        /// </summary>
        public UserCountPower()
        {
            InitializeComponent();
            getSystemData();

            //设置行政区划管理初始值
            this.cbgj.SelectedIndex = 0;
            // An empty prefix makes the like-pattern match every code, so this fills the province
            // box with all level-1 divisions plus the blank placeholder at index 0.
            DataTable dt = getAdcdList("", 1);
            this.cbshen.DataSource = dt;
            this.cbshen.DisplayMember = "name";
            this.cbshen.ValueMember = "adcd";
        }
        /// <summary>
        /// 如果是客户端，需要从服务端库获取行政区划、用户权限、用户角色、用户权限、站点权限等数据，更新客户端数据
        /// </summary>
        private void getSystemData()
        {
            // Only in client mode, marked by a non-null lhproject, is the sync call given the
            // local connection string and a wait message. Otherwise local tables are used as they
            // are.
            if (StaticUtil.lhproject != null)
            {
                //需要从服务端获取数据
                SoldeTecSync lcs = new SoldeTecSync();
                lcs.syncSoldeTecDataWithPrompt(LHSql.ConnectionString,"获取框架数据中，请稍后......");
            }
        }
        /// <summary>
        /// The lists must be stored before the project box is bound. Binding selects a project,
        /// which raises cbProjectList_SelectedIndexChanged and runs getData, and the formatting
        /// lookups need these lists by then.
        /// </summary>
        public void setInitData(List<LHProject> _projectList, List<LHAdcd> _adcdList, List<LHGroup> _groupList, List<LHAlias> _aliasList, List<LHRole> _roleList)
        {
            this.projectList = _projectList;
            this.adcdList = _adcdList;
            this.groupList = _groupList;
            this.aliasList = _aliasList;
            this.roleList = _roleList;

            this.cbProjectList.DisplayMember = "projectName";
            this.cbProjectList.ValueMember = "projectId";
            this.cbProjectList.DataSource = projectList;
            this.cbProjectList.SelectedIndex = 0;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string sqlValue(object value)
        {
            // Doubles each single quote so the value can sit inside a quoted SQL literal, for
            // example a'b becomes a''b. Null becomes an empty string, so the query compares
            // against ''.
            return value == null ? "" : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// 获取授权数据
        /// </summary>
        private void getData()
        {
            // The control is disabled and the wait label centred while the blocking queries run.
            // For example, with Width 1096 and a label width of 569, x is 263. DoEvents lets the
            // label paint before the work starts.
            this.Enabled = false; 
            labShowLab.Location = new Point((this.Width - labShowLab.Width) / 2, (this.Height - 50 ) / 2);
            labShowLab.Visible = true;
            Application.DoEvents();
            licenseList = new List<LHLicense>();
            // In client mode the license list comes from the server as it is, and the used counts
            // are not recomputed locally.
            if (StaticUtil.lhproject != null)
            {
                //客户端需要从服务端获取授权数据
                licenseList = getLicenseListFromServers();
            }
            else
            {
                // Only role licenses, licenseType '0', of the chosen project are read. Ordering by
                // powerEndTime descending puts the latest-ending row first when a key repeats,
                // which matters for findLicense.
                String sql = "select * from lhlicense where projectId='"+sqlValue(cbProjectList.SelectedValue)+"' and licenseType='0' order by projectID,adcd,powerEndTime desc";
                DataTable dt = LHSql.GetDataTable(sql);
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        LHLicense lc = new LHLicense();
                        LHLicenseId lcid = new LHLicenseId();
                        // The same row fills both the license and its composite id object, since
                        // the key fields live on lc.id and not on the license itself.
                        lc = (LHLicense)StaticUtil.instanceObjFromRow(lc, dr);
                        lcid = (LHLicenseId)StaticUtil.instanceObjFromRow(lcid, dr);
                        lc.id = lcid;
                        //实时计算角色使用数量
                        updateUsed(lc);
                        licenseList.Add(lc);
                    }
                }
            }

            //统计数据
            licenseList = getTJdata();

            // By this point licenseList has been replaced by the getTJdata result, so the grid
            // shows only rows for the chosen divisions and roles, not every loaded license.
            this.dataGridView1.DataSource = licenseList;
            // Binding can auto-generate columns for other LHLicense properties. Only the designer
            // columns, whose names start with Column, are left visible.
            foreach (DataGridViewColumn dc in dataGridView1.Columns)
            {
                if (dc.Name.StartsWith("Column"))
                {
                    dc.Visible = true;
                }
                else
                {
                    dc.Visible = false;
                }
            }

            this.Enabled = true; 
            labShowLab.Visible = false;
        }

        /// <summary>
        /// 获取行政区划过滤条件
        /// </summary>
        /// <returns></returns>
        private string getSelectedFilterAdcd()
        {
            // Picks the deepest division box with a real selection. Index 0 is the blank
            // placeholder added by getAdcdList, hence the > 0 checks. With nothing chosen the
            // result is an empty string.
            string filterAdcd = "";
            if (this.cbxiang.SelectedIndex > 0)
            {
                filterAdcd = StaticUtil.getFilterAdcd(this.cbxiang.SelectedValue.ToString());
            }
            else if (this.cbxian.SelectedIndex > 0)
            {
                filterAdcd = StaticUtil.getFilterAdcd(this.cbxian.SelectedValue.ToString());
            }
            else if (this.cbzhou.SelectedIndex > 0)
            {
                filterAdcd = StaticUtil.getFilterAdcd(this.cbzhou.SelectedValue.ToString());
            }
            else if (this.cbshen.SelectedIndex > 0)
            {
                filterAdcd = StaticUtil.getFilterAdcd(this.cbshen.SelectedValue.ToString());
            }
            return filterAdcd;
        }

        /// <summary>
        /// 根据查询条件统计数据
        /// </summary>
        /// <returns></returns>
        private List<LHLicense> getTJdata()
        {
            // subLevel is two above the level of the selected division. For level 2, subLevel is
            // 4, and with the sub-level box checked the filter keeps codes under the prefix whose
            // level compares below '4', that is the division itself and the next level down.
            string filterAdcd = getSelectedFilterAdcd();
            String level = StaticUtil.getLevelBydcd(StaticUtil.get15Adcd(filterAdcd));
            int subLevel = Convert.ToInt32(level) + 2;
            string filter = "";
            if (this.cbSub.Checked)
            {
                filter = " adcd like '" + sqlValue(filterAdcd) + "%' and level < '" + subLevel + "'";
            }
            else
            {
                // Without the sub-level box, only the single division whose code equals the
                // get15Adcd form of the selection is counted.
                filter = " adcd='" + sqlValue(StaticUtil.get15Adcd(filterAdcd)) + "'";
            }
            List<LHLicense> tjDataList = new List<LHLicense>();
            string projectid = cbProjectList.SelectedValue.ToString();
            //获取行政区划
            String sql = "select adcd from lhadcd where " + filter + " order by level,sort,adcd";
            // Divisions come back ordered by level, sort and code, and the grid rows follow this
            // order, grouped by division and then by terminal type.
            DataTable dt = LHSql.GetDataTable(sql);
            foreach (DataRow dr in dt.Rows)
            {
                //获取区划编码
                String adcd = StaticUtil.getDataRowValue(dr, "adcd");
                //获取终端角色
                for (int i = 0; i < StaticUtil.terminalList.Length; i++)
                {
                    // Selects the undeleted roles of terminal type i for the project. The same
                    // query runs again for every division, so the cost grows with divisions times
                    // terminal types.
                    sql = "select roleID from lhrole where roleType='" + i + "' and projectID='" + sqlValue(projectid) + "' and delFlg='0'";
                    DataTable roledt = LHSql.GetDataTable(sql);
                    foreach (DataRow roleData in roledt.Rows)
                    {
                        String roleid = StaticUtil.getDataRowValue(roleData, "roleID");
                        // A stored license for this division and role is shown as it is, with its
                        // own used count.
                        LHLicense lcs = findLicense(roleid, projectid,adcd);
                        if (lcs != null)
                        {
                            tjDataList.Add(lcs);
                        }
                        else
                        {
                            //未配置授权角色
                            sql = "select count(*) from Lhgpspower where projectid='" + sqlValue(projectid) + "' and adcd='" +
                                sqlValue(adcd) + "' and roleList like '%|" + sqlValue(roleid) + "|%' and powerStatus=1";
                            // The roleList column holds ids between '|' characters, so the pattern
                            // '%|R1|%' matches a value such as |R0|R1|. Only active records,
                            // powerStatus 1, are counted.
                            Object obj = LHSql.GetSingleValue(sql);
                            if (obj != null && Convert.ToInt32(obj.ToString()) > 0)
                            {
                                // The placeholder row carries the live used count and a marker
                                // text in place of the licensed count, so roles that are in use
                                // but have no license still appear.
                                LHLicense lc = new LHLicense();
                                lc.id = new LHLicenseId();
                                lc.id.adcd = adcd;
                                lc.id.projectId = projectid;
                                lc.id.roleOrLicense = roleid;
                                lc.licenseType = "0";
                                lc.subFlg = "0";
                                lc.used = obj.ToString();
                                lc.count = "未设置";
                                tjDataList.Add(lc);
                            }
                        }
                    }
                }
            }
            return tjDataList;
        }
        /// <summary>
        /// A linear search on the composite key of role, project and division. The first match in
        /// list order wins, and null means no license is stored for that key.
        /// </summary>
        private LHLicense findLicense(string roleid, string projectId,string adcd)
        {
            foreach (LHLicense lcs in licenseList)
            {
                if (lcs.id.roleOrLicense.Equals(roleid) && lcs.id.projectId.Equals(projectId) && lcs.id.adcd.Equals(adcd))
                {
                    return lcs;
                }
            }
            return null;
        }

        /// <summary>
        /// 根据过滤条件获取行政区划
        /// </summary>
        /// <param name="filterAdcd"></param>
        /// <param name="level"></param>
        /// <returns></returns>
        private DataTable getAdcdList(String filterAdcd, int level)
        {
            // Matches codes starting with the given prefix at exactly the requested level and
            // skips deleted rows.
            string sql = "select * from LHAdcd where adcd like '" + sqlValue(filterAdcd) + "%' and level='" + level + "' and delflg=0 order by sort,adcd";
            DataTable dt = LHSql.GetDataTable(sql);

            // A blank row with code -1 is inserted at index 0. The cascade handlers and
            // getSelectedFilterAdcd treat index 0 as no selection.
            DataRow dr = dt.NewRow();
            dr["name"] = "";
            dr["level"] = -1;
            dr["adcd"] = "-1";
            dt.Rows.InsertAt(dr, 0);

            return dt;
        }

        /// <summary>
        /// 获取所有的授权信息
        /// </summary>
        /// <returns></returns>
        private List<LHLicense> getLicenseListFromServers()
        {
            // The server address is replaced by lhproject.serverForPower whenever lhproject is
            // set, and getData only calls this method in that case.
            List<LHLicense> licenseList = new List<LHLicense>();
            String serverIP = "203.0.113.10:8739";
            if (StaticUtil.lhproject != null)
            {
                serverIP = StaticUtil.lhproject.serverForPower;
            }

            String url = @"http://" + serverIP + "/SolvoriaCenter/servlet/GetLicenseList";
            string param = "projectid=" + cbProjectList.SelectedValue;
            param += "&type=0";
            // type=0 asks for role licenses, matching the licenseType filter of the local query.
            string rtn = StaticUtil.requestServlet(url, param, false);
            // Every literal null in the response text becomes '' and line breaks are dropped
            // before parsing.
            rtn = rtn.Replace("null", "''");
            rtn = rtn.Replace("\r\n", "");
            // A reply shorter than 15 characters is taken as no data and yields an empty list
            // rather than a parse attempt.
            if (rtn.Length < 15)
            {
                return licenseList;
            }
            licenseList = JsonConvert.DeserializeObject<List<LHLicense>>(rtn);
            return licenseList;
        }

        /// <summary>
        /// 更新角色的存储使用情况
        /// </summary>
        /// <param name="lhlicense"></param>
        private void updateUsed(LHLicense lhlicense)
        {
            // Counts active power records, powerStatus 1, that use this license. A type 0 license
            // is counted by role within its division, and a type 1 license is counted by exact
            // appList value.
            string sql = "";
            if (lhlicense.licenseType.Equals("0"))
            {
                // Only a 15-character division code gets a count query. With subFlg "1" the match
                // widens to every code under the getFilterAdcd prefix, otherwise it is that code
                // alone.
                if (lhlicense.id.adcd.Length == 15)
                {
                    //带具体行政区划
                    string filter = " and adcd='" + sqlValue(lhlicense.id.adcd) + "' ";
                    if (lhlicense.subFlg.Equals("1"))
                    {
                        String filteradcd = StaticUtil.getFilterAdcd(lhlicense.id.adcd);
                        filter = " and adcd like '" + sqlValue(filteradcd) + "%' ";
                    }
                    sql = "select count(*) from Lhgpspower where projectid='" + sqlValue(lhlicense.id.projectId) + "' " + filter + " and roleList like '%|" + sqlValue(lhlicense.id.roleOrLicense) + "|%' and powerStatus=1";
                }
                else
                {
                    //配置分组
                }
            }
            else if (lhlicense.licenseType.Equals("1"))
            {
                //应用角色
                 sql = "select count(*) from Lhgpspower where projectid='" + sqlValue(lhlicense.id.projectId) + "' and appList='" + sqlValue(lhlicense.id.roleOrLicense) + "' and powerStatus=1";
            }
            Object rtnobj = LHSql.GetSingleValue(sql);
            // used is overwritten only when the query returns a value, so a null result keeps the
            // value already on the object.
            if (rtnobj != null)
            {
                lhlicense.used = rtnobj.ToString();
            }
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            // Reruns the whole load with the current project, division boxes and sub-level box.
            getData();
        }

        /// <summary>
        /// 切换项目查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbProjectList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A change of project reloads at once, using the division filter currently selected.
            getData();
        }

        /// <summary>
        /// Fills display text for each cell from the bound LHLicense, since key fields sit on the
        /// nested id object and names need lookups. Each branch returns once it has set the value.
        /// </summary>
        private void dataGridView1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (dataGridView1.Columns[e.ColumnIndex].DataPropertyName.Equals("projectId"))
            {
                DataGridViewRow row = this.dataGridView1.Rows[e.RowIndex];
                LHLicense item = (LHLicense)row.DataBoundItem;
                e.Value = item.id.projectId;
                return;
            }
            if (dataGridView1.Columns[e.ColumnIndex].DataPropertyName.Equals("adcd"))
            {
                DataGridViewRow row = this.dataGridView1.Rows[e.RowIndex];
                LHLicense item = (LHLicense)row.DataBoundItem;
                e.Value = item.id.adcd;
                return;
            }
            if (dataGridView1.Columns[e.ColumnIndex].DataPropertyName.Equals("licenseType"))
            {
                DataGridViewRow row = this.dataGridView1.Rows[e.RowIndex];
                LHLicense item = (LHLicense)row.DataBoundItem;
                if (item.licenseType.Equals("0"))
                {
                    e.Value = "角色授权";
                }
                else
                {
                    e.Value = "license";
                }
                return;
            }
            // This column has no DataPropertyName, so it is matched by its header text. App
            // licenses (type 1) show a fixed text. Role licenses use the role's roleType as an
            // index into terminalList, and an unknown role shows an empty cell.
            if (dataGridView1.Columns[e.ColumnIndex].HeaderText.Equals("终端类型"))
            {
                DataGridViewRow row = this.dataGridView1.Rows[e.RowIndex];
                LHLicense item = (LHLicense)row.DataBoundItem;
                if (item.licenseType.Equals("1"))
                {
                    e.Value = "电脑";
                }
                else
                {
                    String roletype = getRoleTypeByID(item.id.roleOrLicense);
                    if (!String.IsNullOrWhiteSpace(roletype))
                    {
                        int rt = Convert.ToInt32(roletype);
                        e.Value = StaticUtil.terminalList[rt];
                    }
                    else
                    {
                        e.Value = "";
                    }
                }
                return;
            }
            if (dataGridView1.Columns[e.ColumnIndex].DataPropertyName.Equals("validaty"))
            {
                DataGridViewRow row = this.dataGridView1.Rows[e.RowIndex];
                LHLicense item = (LHLicense)row.DataBoundItem;
                if (String.IsNullOrWhiteSpace(item.validaty) || item.validaty.Equals("0"))
                {
                    if (item.licenseType.Equals("0")) //角色授权 不设置有效期
                    {
                        e.Value = "-";
                    }
                    else
                    {
                        e.Value = "永久";
                    }
                }
                else
                {
                    e.Value = item.validaty + "个月";
                }
                return;
            }
            if (dataGridView1.Columns[e.ColumnIndex].DataPropertyName.Equals("countDay"))
            {
                DataGridViewRow row = this.dataGridView1.Rows[e.RowIndex];
                LHLicense item = (LHLicense)row.DataBoundItem;
                if (String.IsNullOrWhiteSpace(item.powerEndTime))
                {
                    e.Value = "";
                    dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.ForeColor = Color.Black;
                    dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.SelectionForeColor = Color.Black;
                    return;
                }
                // Adding 23:59:59 counts the whole end day. ts.Days truncates, so an end date of
                // tomorrow checked at noon today gives 1 day 11:59:59, shown as 1.
                string time = item.powerEndTime + " 23:59:59";
                DateTime dt1 = DateTime.Parse(time);
                TimeSpan ts = dt1.Subtract(DateTime.Now);
                // Fewer than 8 days, including negative values once the date has passed, turns the
                // text red. Both colours are set each time because the cell style persists between
                // formatting calls.
                if (ts.Days < 8)
                {
                    dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.ForeColor = Color.Red;
                    dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.SelectionForeColor = Color.Red;
                }
                else
                {
                    dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.ForeColor = Color.Black;
                    dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.SelectionForeColor = Color.Black;
                }
                e.Value = ts.Days.ToString() + "天";
                return;
            }
            if (dataGridView1.Columns[e.ColumnIndex].DataPropertyName.Equals("projectName"))
            {
                DataGridViewRow row = this.dataGridView1.Rows[e.RowIndex];
                LHLicense item = (LHLicense)row.DataBoundItem;
                String projectID = item.id.projectId;
                e.Value = getProjectNameByID(projectID);
                return;
            }
            if (dataGridView1.Columns[e.ColumnIndex].DataPropertyName.Equals("subFlg"))
            {
                DataGridViewRow row = this.dataGridView1.Rows[e.RowIndex];
                LHLicense item = (LHLicense)row.DataBoundItem;
                String subFlg = item.subFlg;
                // Any value other than "0" is shown as yes, including "1".
                if (subFlg.Equals("0"))
                {
                    e.Value = "否";
                }
                else
                {
                    e.Value = "是";
                }
                return;
            }
            if (dataGridView1.Columns[e.ColumnIndex].DataPropertyName.Equals("roleOrLicense"))
            {
                DataGridViewRow row = this.dataGridView1.Rows[e.RowIndex];
                LHLicense item = (LHLicense)row.DataBoundItem;
                String licenseType = item.licenseType;
                String roleID = item.id.roleOrLicense;
                // Role licenses show the role name from roleList, while app licenses show the
                // stored id as it is.
                if (licenseType.Equals("0"))
                {
                    e.Value = getRoleNameByID(roleID);
                }
                else
                {
                    e.Value = roleID;
                }
                return;
            }
            if (dataGridView1.Columns[e.ColumnIndex].DataPropertyName.Equals("adcdName"))
            {
                DataGridViewRow row = this.dataGridView1.Rows[e.RowIndex];
                LHLicense item = (LHLicense)row.DataBoundItem;
                e.Value = getAdcdNameByLicense(item);
            }
        }
        /// <summary>
        /// These lookups scan their list linearly and return an empty string when the list is null,
        /// empty or has no match, so the grid shows blanks instead of failing.
        /// </summary>
        private String getProjectNameByID(String projectid)
        {
            if (projectList == null || projectList.Count == 0)
            {
                return "";
            }
            foreach (LHProject lhp in projectList)
            {
                if (lhp.projectId.Equals(projectid))
                {
                    return lhp.projectName;
                }
            }
            return "";
        }

        /// <summary>
        /// The alias key is matched against the division code field of the alias id, scoped to the
        /// project.
        /// </summary>
        private String getAliasByID(string projectID, string aliasID)
        {
            if (aliasList == null || aliasList.Count == 0)
            {
                return "";
            }
            foreach (LHAlias alias in aliasList)
            {
                if (alias.id.projectId.Equals(projectID) && alias.id.adcd.Equals(aliasID))
                {
                    return alias.alias;
                }
            }
            return "";
        }
        private String getAdcdNameByAdcd(String adcd)
        {
            if (adcdList == null || adcdList.Count == 0)
            {
                return "";
            }
            foreach (LHAdcd ldc in adcdList)
            {
                if (ldc.adcd.Equals(adcd))
                {
                    return ldc.name;
                }
            }
            return "";
        }
        private String getGroupNameByID(String groupid)
        {
            if (groupList == null || groupList.Count == 0)
            {
                return "";
            }
            foreach (LHGroup lhgp in groupList)
            {
                if (lhgp.groupId.Equals(groupid))
                {
                    return lhgp.name;
                }
            }
            return "";
        }
        /// <summary>
        /// The returned roleType is parsed by CellFormatting as an index into terminalList.
        /// </summary>
        private String getRoleTypeByID(String roleID)
        {
            if (roleList == null || roleList.Count == 0)
            {
                return "";
            }
            foreach (LHRole role in roleList)
            {
                if (role.roleId.Equals(roleID))
                {
                    return role.roleType;
                }
            }
            return "";
        }
        private String getRoleNameByID(String roleID)
        {
            if (roleList == null || roleList.Count == 0)
            {
                return "";
            }
            foreach (LHRole role in roleList)
            {
                if (role.roleId.Equals(roleID))
                {
                    return role.roleName;
                }
            }
            return "";
        }
        /// <summary>
        /// 根据授权情况获取行政区划名称
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public String getAdcdNameByLicense(LHLicense item)
        {
            // The name is taken from the project alias first, then the division name, and last a
            // group name looked up with the same code. The division key can therefore also hold a
            // group id.
            String projectid = item.id.projectId;
            String adcd = item.id.adcd;
            //动态处理显示名称
            String alias = getAliasByID(projectid, adcd);
            if (!String.IsNullOrWhiteSpace(alias))
            {
                return alias;
            }
            String adcdname = getAdcdNameByAdcd(adcd);
            if (!String.IsNullOrWhiteSpace(adcdname))
            {
                return adcdname;
            }
            return getGroupNameByID(adcd);
        }
        /// <summary>
        /// Raised by the add and edit dialog after a save, so the grid reloads with the current
        /// filters.
        /// </summary>
        private void add_saveSuccessEvent(Object sender, EventArgs e)
        {
            getData();
        }
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void addBtn_Click(object sender, EventArgs e)
        {
            // The dialog gets this control and the selected project index. It is modal, so the
            // reload through saveSuccessEvent happens before ShowDialog returns.
            UserCountPowerAdd ucpa = new UserCountPowerAdd(this, cbProjectList.SelectedIndex);
            ucpa.saveSuccessEvent += new EventHandler(add_saveSuccessEvent);
            ucpa.ShowDialog();
        }
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void editBtn_Click(object sender, EventArgs e)
        {
            if (this.dataGridView1.SelectedRows.Count == 0)
            {
                MessageBox.Show("没有选中任何条目，请选择！", "系统提示");
                return;
            }
            UserCountPowerAdd ucpa = new UserCountPowerAdd(this, cbProjectList.SelectedIndex);
            // MultiSelect is off, so the first selected row is the only one. Its bound license
            // object is handed to the dialog for editing.
            ucpa.setData((LHLicense)(this.dataGridView1.SelectedRows[0].DataBoundItem));
            ucpa.saveSuccessEvent += new EventHandler(add_saveSuccessEvent);
            ucpa.ShowDialog();
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void delBtn_Click(object sender, EventArgs e)
        {
            if (this.dataGridView1.SelectedRows.Count == 0)
            {
                MessageBox.Show("没有选中任何条目，请选择！", "系统提示");
                return;
            }
            // The confirmation is asked before the client-mode check, so a client user confirms
            // and is then refused.
            if (MessageBox.Show("确定要删除授权吗？", "删除提示", MessageBoxButtons.YesNo) == DialogResult.No)
            {
                return;
            }
            if (StaticUtil.lhproject != null)
            {
                MessageBox.Show("客户端不允许删除授权，请联系系统管理员！", "系统提示");
                return;
            }
            LHLicense item = (LHLicense)this.dataGridView1.SelectedRows[0].DataBoundItem;
            // Deletes the lhlicense rows matching the composite key of the selected row. A
            // placeholder row has no stored record, so nothing matches for it.
            String sql = "delete from lhlicense where projectID='" + sqlValue(item.id.projectId) + "' and adcd='" + sqlValue(item.id.adcd) + "' and roleOrLicense='" + sqlValue(item.id.roleOrLicense) + "'";
            LHSql.ExecuteNoneResult(sql);
            MessageBox.Show("删除成功！");
            getData();//自动查询
        }

        /// <summary>
        /// A placeholder or empty selection clears the level-2 box, which can in turn raise its own
        /// change handler and clear the boxes below. Otherwise the level-2 divisions under the
        /// chosen province's prefix are loaded.
        /// </summary>
        private void cbshen_SelectedIndexChanged(object sender, EventArgs e)
        {
            //点击了省级行政区划下拉框，修改州级行政区划
            if (cbshen.SelectedIndex <= 0)
            {
                //显示全部
                this.cbzhou.DataSource = null;
                return;
            }
            String adcd = StaticUtil.getFilterAdcd(cbshen.SelectedValue.ToString());
            DataTable dt = getAdcdList(adcd, 2);
            this.cbzhou.DataSource = dt;
            this.cbzhou.DisplayMember = "name";
            this.cbzhou.ValueMember = "adcd";
        }

        /// <summary>
        /// Same cascade one level down: the selected prefecture loads level-3 divisions, and a
        /// placeholder selection clears the county box.
        /// </summary>
        private void cbzhou_SelectedIndexChanged(object sender, EventArgs e)
        {
            //州级行政区划，修改县级行政区划
            if (cbzhou.SelectedIndex <= 0)
            {
                //显示全部
                this.cbxian.DataSource = null;
                return;
            }
            String adcd = StaticUtil.getFilterAdcd(cbzhou.SelectedValue.ToString());
            DataTable dt = getAdcdList(adcd, 3);
            this.cbxian.DataSource = dt;
            this.cbxian.DisplayMember = "name";
            this.cbxian.ValueMember = "adcd";
        }

        /// <summary>
        /// Same cascade for the last level: the selected county loads level-4 divisions into the
        /// township box, and a placeholder selection clears it.
        /// </summary>
        private void cbxian_SelectedIndexChanged(object sender, EventArgs e)
        {
            //县级行政区划，修改乡镇级行政区划
            if (cbxian.SelectedIndex <= 0)
            {
                //显示全部
                this.cbxiang.DataSource = null;
                return;
            }
            String adcd = StaticUtil.getFilterAdcd(cbxian.SelectedValue.ToString());
            DataTable dt = getAdcdList(adcd, 4);
            this.cbxiang.DataSource = dt;
            this.cbxiang.DisplayMember = "name";
            this.cbxiang.ValueMember = "adcd";
        }

    }
}
