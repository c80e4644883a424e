/*
 * Edits one project's LHAlias record for the node chosen in a division or group tree: whether the
 * node is linked, and its alias, role and sort order. setData must run first, because it stores
 * the project and fills the role list that the other methods read. setAdcdData or setGroupData
 * then loads any stored record into the form and sets treeType. saveBtn_Click validates the input,
 * can cascade the link flag to descendants, writes the record (to the server first under lhpower)
 * and raises subChangedEvent.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Solvoria.Module.Adcd
{
    /// <summary>
    /// 单个项目控件
    /// </summary>
    public partial class LinkProject : UserControl
    {
        public LinkProject()
        {
            InitializeComponent();
        }
        /// <summary>
        /// SQL 字符串转义
        /// </summary>
        private static string sqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        /// <summary>
        /// 获取角色列表
        /// </summary>
        private void getRoleList()
        {
            // Only roles with roleType 100 that belong to this row's project are listed.
            string sql = @"select roleID,roleName from lhrole where roleType=100"
                +" and projectId = '"+sqlText(lhproject.projectId)+"' ";
            DataTable _dt = MisaFen.LHSql.GetDataTable(sql);
            // A placeholder row with roleID 0 and name - is inserted at index 0, so the list is
            // never empty and index 0 means no role; saving it stores roleId 0.
            DataRow _r = _dt.NewRow();
            this.cbRole.DisplayMember = "roleName";
            this.cbRole.ValueMember = "roleID";
            _r["roleID"] = 0;
            _r["roleName"] = "-";
            _dt.Rows.InsertAt(_r, 0);
            this.cbRole.DataSource = _dt;
            this.cbRole.SelectedIndex = 0;

        }
        /// <summary>
        /// 设置项目数据
        /// </summary>
        /// <param name="_projectRow"></param>
        public void setData(MisaFen.LHProject _projectRow)
        {
            lhproject = _projectRow;
            this.projectNameLab.Text = lhproject.projectName;

            // The role list is filtered by lhproject.projectId, so it is rebuilt for each project.
            getRoleList();
        }
        /// <summary>
        /// 设置行政区划数据
        /// </summary>
        /// <param name="_adcdRow"></param>
        public void setAdcdData(MisaFen.LHAdcd _adcdRow)
        {
            // Each selection starts from defaults: cascade off, alias set to the division name,
            // role on the placeholder. A stored LHAlias row then overrides these defaults.
            this.linkSubCB.Checked = false;

            lhadcd = _adcdRow;
            // treeType 0 tells saveBtn_Click to key the record by adcd rather than by group.
            treeType = 0;

            this.aliasIpt.Text = lhadcd.name;

            this.cbRole.SelectedIndex = 0;

            //行政区划
            string sql = "select * from LHAlias where adcd='" + sqlText(lhadcd.adcd) + "' and projectID='" + sqlText(lhproject.projectId) + "'";
            DataTable _dt = MisaFen.LHSql.GetDataTable(sql);
            // Only the first matching row is used.
            if (_dt != null && _dt.Rows.Count > 0)
            {
                DataRow _row = _dt.Rows[0];
                lhalias = new MisaFen.LHAlias();
                // The same row is mapped twice: once onto the alias fields and once onto the key
                // object that holds adcd, groupId and projectId.
                lhalias = MisaFen.StaticUtil.instanceObjFromRow(lhalias, _row) as MisaFen.LHAlias;

                lhalias.id = new MisaFen.LhaliasId();
                lhalias.id = MisaFen.StaticUtil.instanceObjFromRow(lhalias.id, _row) as MisaFen.LhaliasId;

                if (!String.IsNullOrWhiteSpace(lhalias.alias) && lhalias.alias.Length > 0)
                {
                    this.aliasIpt.Text = lhalias.alias;
                }
                if (!String.IsNullOrWhiteSpace(lhalias.roleId))
                {
                    setRoleSelect(lhalias.roleId);
                }

                // An empty or 0 delFlg means linked. Any other value, such as the 1 written when
                // saving with the box cleared, means unlinked.
                if (String.IsNullOrWhiteSpace(lhalias.delFlg) || lhalias.delFlg.Equals("0"))
                {
                    this.linkCB.Checked = true;
                }
                else
                {
                    this.linkCB.Checked = false;
                }
                this.iptSort.Text = lhalias.sort;
            }
            else
            {
                // With no stored record the node starts unlinked and with a blank sort box, which
                // saveBtn_Click rejects until a number is entered. Setting lhalias to null makes
                // the save create a new record.
                this.linkCB.Checked = false;
                lhalias = null;
                this.iptSort.Text = "";
            }
        }
        /// <summary>
        /// 设置角色选中项
        /// </summary>
        private void setRoleSelect(String roleID)
        {
            // Reads the table bound by getRoleList. If no row matches, the selection stays on the
            // placeholder that the caller selected.
            DataTable _dt=this.cbRole.DataSource as DataTable;
            for (int i = 0; i < _dt.Rows.Count; i++)
            {
                DataRow temprow = _dt.Rows[i];
                String _id = MisaFen.StaticUtil.getDataRowValue(temprow, "roleID");
                // The comparison is on strings, so the stored roleId must exactly match the text
                // returned by getDataRowValue.
                if (roleID.Equals(_id))
                {
                    this.cbRole.SelectedIndex = i;
                    break;
                }
            }
        }
        /// <summary>
        /// 设置分组数据
        /// </summary>
        /// <param name="_groupRow"></param>
        public void setGroupData(MisaFen.LHGroup _groupRow)
        {
            // Same flow as setAdcdData, but records are looked up by groupid instead of adcd.
            this.linkSubCB.Checked = false;
            lhgroup = _groupRow;
            // treeType 1 selects the group branch of saveBtn_Click.
            treeType = 1;

            this.aliasIpt.Text = lhgroup.name;
            this.cbRole.SelectedIndex = 0;

            string sql = "select * from LHAlias where groupid='" + sqlText(lhgroup.groupId) + "' and projectID='" + sqlText(lhproject.projectId) + "'";
            DataTable _dt = MisaFen.LHSql.GetDataTable(sql);
            if (_dt != null && _dt.Rows.Count > 0)
            {
                DataRow _row = _dt.Rows[0];
                lhalias = new MisaFen.LHAlias();
                lhalias = MisaFen.StaticUtil.instanceObjFromRow(lhalias, _row) as MisaFen.LHAlias;

                lhalias.id = new MisaFen.LhaliasId();
                lhalias.id = MisaFen.StaticUtil.instanceObjFromRow(lhalias.id, _row) as MisaFen.LhaliasId;

                if (!String.IsNullOrWhiteSpace(lhalias.alias) && lhalias.alias.Length > 0)
                {
                    this.aliasIpt.Text = lhalias.alias;
                }
                if (!String.IsNullOrWhiteSpace(lhalias.roleId))
                {
                    setRoleSelect(lhalias.roleId);
                }
                if (String.IsNullOrWhiteSpace(lhalias.delFlg) || lhalias.delFlg.Equals("0"))
                {
                    this.linkCB.Checked = true;
                }
                else
                {
                    this.linkCB.Checked = false;
                }
                this.iptSort.Text = lhalias.sort;
            }
            else
            {
                this.linkCB.Checked = false;
                lhalias = null;
                this.iptSort.Text = "";
            }
        }

        private void saveBtn_Click(object sender, EventArgs e)
        {
            try
            {
                // This only checks that the sort text parses as an integer; the trimmed text
                // itself is what gets stored.
                int itmp = Convert.ToInt32(this.iptSort.Text.Trim());
            }
            catch
            {
                MessageBox.Show("排序序号不是数字，请重新输入！");
                return;
            }

            // When the global project is lhpower, the cascade is refused and the box is cleared.
            if (MisaFen.StaticUtil.lhproject != null && MisaFen.StaticUtil.lhproject.projectId.Equals("lhpower") && this.linkSubCB.Checked)
            {
                MessageBox.Show("非服务器版不可勾选包含下级！");
                this.linkSubCB.Checked = false;                
                return;
            }

            // The cascade writes descendant records before the selected node's own record is saved
            // below.
            if (this.linkSubCB.Checked)
            {
                //向下子流程整合数据
                if (treeType == 0)
                {
                    modifyAdcdLink(lhadcd.adcd);
                }
                else
                {
                    //分组直接更新
                    string tmpdel = linkCB.Checked ? "0" : "1";
                    // For groups, the link flag is computed here and passed down the whole
                    // subtree.
                    modifyGroupsLink(lhgroup.groupId, lhgroup.type, tmpdel);
                }
            }

            // No stored record was found, so a new one is started and bound to this row's project.
            if (lhalias == null)
            {
                lhalias = new MisaFen.LHAlias();
                lhalias.id = new MisaFen.LhaliasId();
                lhalias.id.projectId = lhproject.projectId;
            }
            // Division records use groupId 0 and type 9; group records use adcd -1 and the group's
            // own type. These match what the cascade methods write.
            if (treeType == 0)
            {
                //行政区划
               lhalias.id.adcd = lhadcd.adcd;
               lhalias.id.groupId = "0";
                lhalias.type = "9";
                lhalias.level = lhadcd.level;
                lhalias.alias = lhadcd.name;
            }
            else
            {
                //分组
                lhalias.id.groupId = lhgroup.groupId;
                lhalias.id.adcd="-1";
                lhalias.type = lhgroup.type;
            }
            // A checked box stores 0 and a cleared box stores 1, the values the load methods read
            // back.
            lhalias.delFlg = linkCB.Checked ? "0" : "1";
            lhalias.alias = aliasIpt.Text.Trim();
            lhalias.modifytm = MisaFen.StaticUtil.getCurrentDate2();
             lhalias.roleId = cbRole.SelectedValue.ToString();
             // Without GPS info, the change is attributed to user -1, 服务器.
             if (MisaFen.StaticUtil.lhgpsInfo != null)
             {
                 lhalias.modifyUserId = MisaFen.StaticUtil.lhgpsInfo.gpsId;
                 lhalias.modifyUserName = MisaFen.StaticUtil.lhgpsInfo.owner;
             }
             else
             {
                 lhalias.modifyUserId = "-1";
                 lhalias.modifyUserName = "服务器";
             }
             lhalias.sort = this.iptSort.Text.Trim();

            //分组需要发给中心
            if (MisaFen.StaticUtil.lhproject != null && MisaFen.StaticUtil.lhproject.projectId.Equals("lhpower"))
            {
                // Under lhpower the record goes to the server first. A null or empty returned id
                // stops the save before the local write and before the event.
                String rsid = MisaFen.SoldeTec.saveOrUpdateInstanceToServer(lhalias, "lhalias");
                if (rsid == null || rsid.Length == 0)
                {
                    MessageBox.Show("提交服务器失败，请重试或联系系统管理员！");                    
                    return;
                }
            }
            // Local write keyed on adcd, groupId and projectId.
            MisaFen.LHSql.SaveInstanceToDB(lhalias, "lhalias", "adcd", "groupId", "projectId");

            // Raised without a null check, so a handler must be attached. AdcdLinkProject attaches
            // one to every row it creates.
            this.subChangedEvent(this,e);

            MessageBox.Show("保存成功！");                    
        }

        /// <summary>
        /// 修改行政区划下级联动
        /// </summary>
        /// <param name="adcd"></param>
        private void modifyAdcdLink(String adcd)
        {
            
            // The result of getFilterAdcd is used as a LIKE prefix, so every LHAdcd row whose code
            // starts with it is rewritten.
            string sadcd = MisaFen.StaticUtil.getFilterAdcd(adcd);

            string tmpdel = linkCB.Checked?"0":"1";            
            string sql = "select * from LHAdcd where adcd like '" + sqlText(sadcd) + "%'";
            DataTable _dt = MisaFen.LHSql.GetDataTable(sql);
            // Each matching division gets the same link flag, its own name as alias, its sort from
            // LHAdcd, and an empty role. The form's alias, role and sort are not copied.
            foreach (DataRow _row in _dt.Rows)
            {
                string tmpAdcd = MisaFen.StaticUtil.getDataRowValue(_row, "adcd");
                
                MisaFen.LHAlias _alias = new MisaFen.LHAlias();

                _alias.id = new MisaFen.LhaliasId();
                _alias.id.adcd = tmpAdcd;
                _alias.id.groupId = "0";
                _alias.id.projectId = lhproject.projectId;

                _alias.level = MisaFen.StaticUtil.getDataRowValue(_row, "level");
                _alias.alias = MisaFen.StaticUtil.getDataRowValue(_row, "name");
                _alias.delFlg = tmpdel;
                _alias.modifytm = MisaFen.StaticUtil.getCurrentDate2();
                _alias.modifyUserId = "-1";
                _alias.modifyUserName = "服务器";
                _alias.roleId = "";
                _alias.type = "9";
                _alias.sort = MisaFen.StaticUtil.getDataRowValue(_row, "sort");
                MisaFen.LHSql.SaveInstanceToDB(_alias, "lhalias", "adcd", "groupId", "projectId");
            }
        }
        /// <summary>
        /// 修改分组下级联动
        /// </summary>
        /// <param name="groupID"></param>
        private void modifyGroupsLink(String groupID, String type, String delFlg)
        {
            String sql = "select * from LHGroup where groupID='" + sqlText(groupID) + "'";
            // Expects the group row to exist; an empty result makes Rows[0] throw.
            DataRow item = MisaFen.LHSql.GetDataTable(sql).Rows[0];
            MisaFen.LHAlias _alias = new MisaFen.LHAlias();

            _alias.id = new MisaFen.LhaliasId();
            _alias.id.groupId = groupID;
            _alias.id.adcd = "-1";
            _alias.id.projectId = lhproject.projectId;

            _alias.level = "";
            _alias.alias = MisaFen.StaticUtil.getDataRowValue(item, "name");
            _alias.delFlg = delFlg;
            _alias.modifytm = MisaFen.StaticUtil.getCurrentDate2();
            _alias.modifyUserId = "-1";
            _alias.modifyUserName = "服务器";
            _alias.roleId = "";
            _alias.type = type;
            _alias.sort = MisaFen.StaticUtil.getDataRowValue(item, "sort");
            // Writes this group, then recurses into each child found by parentID, so the whole
            // subtree gets delFlg depth-first. Recursion stops at groups with no children.
            MisaFen.LHSql.SaveInstanceToDB(_alias, "lhalias", "adcd", "groupId", "projectId");
            //分组
            sql = "select * from LHGroup where parentID='" + sqlText(groupID) + "'";
            DataTable _dt = MisaFen.LHSql.GetDataTable(sql);
            foreach (DataRow _row in _dt.Rows)
            {
                string id = MisaFen.StaticUtil.getDataRowValue(_row, "groupID");
                string ttype = MisaFen.StaticUtil.getDataRowValue(_row, "type");
                modifyGroupsLink(id, ttype, delFlg);
            }            
        }
        /// <summary>
        /// Set by setAdcdData or setGroupData, and read by saveBtn_Click to choose between division
        /// and group key layouts.
        /// </summary>
        private int treeType = 0;   //0行政区划1分组
        private MisaFen.LHProject lhproject;
        private MisaFen.LHAdcd lhadcd;
        private MisaFen.LHGroup lhgroup;
        /// <summary>
        /// Null when the selected node has no stored record; saveBtn_Click then creates one.
        /// </summary>
        private MisaFen.LHAlias lhalias;
        public event EventHandler subChangedEvent;

        private void projectNameLab_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Shows the division tree for this row's project as a modal dialog.
            ProjectTree _tree = new ProjectTree(lhproject);
            _tree.ShowDialog();
        }
    }
}
