/*
 * Manages a tree of organisation groups and the people and devices attached to them. The left
 * TreeView shows either the watershed structure or the administrative-division structure, and
 * selecting a node enables the actions allowed for it and fills the grid with its members. Every
 * write (soft-deleting a group alias, unlinking a child group, removing a person's membership,
 * linking a group) is built as an entity and sent to the server first; it is written to the local
 * database only when the server returns a non-empty string. Most handlers read the tree's selected
 * node, so treeView1_AfterSelect enables their buttons only once a suitable node is chosen. The
 * text of btnDelUnit doubles as a mode flag for btnDelUnit_Click, and role ids in the grid are
 * turned into names through roleListDt.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using MisaFen;
using LanviDor;
using System.Data;

namespace ZenvoTix
{
    public partial class WatershedManager : UserControl, ILHmodule
    {

        /// <summary>
        /// Role lookup table for the current project, keyed on roleID; dataGridView1_CellFormatting
        /// turns role ids into names with Rows.Find on it.
        /// </summary>
        private DataTable roleListDt;
        public WatershedManager()
        {
            
            InitializeComponent();

            // Changing the combo box from no selection to index 0 raises SelectedIndexChanged, so
            // the tree is already built here, and Adcd_Load builds it again later.
            cbSearthType.SelectedIndex = 0;

            // Roles are loaded only here, so roleListDt keeps the role set that existed when this
            // instance was created.
            getRoleList();
        }

        /// <summary>
        /// 装载地图成功后的处理。
        /// </summary>
        public void loadGESuccess()
        {


        }

        /// <summary>
        /// 模块被激活后要调用的方法，通常用于状态刷新。
        /// </summary>
        public void activeFunction()
        {

        }

        /// <summary>
        /// 模块被隐藏时需要调用的方法
        /// </summary>
        public void inactiveFunction()
        {
        }

        /// <summary>
        /// Like the other ILHmodule members in this class, left empty: the control does nothing on
        /// activation, hiding, panel changes or picture-mode changes.
        /// </summary>
        public void leftPanelClose()
        {
        }

        public void leftPanelOpen()
        {
        }

        public void enterOutPicMode()
        {
        }

        public void exitOutPicMode()
        {
        }


        /// <summary>
        /// 装载后加载的主要方法
        /// </summary>
        private void Adcd_Load(object sender, EventArgs e)
        {
            // Load rebuilds the tree for whichever structure the combo box currently selects.
            getData();
        }

        /// <summary>
        /// Prepares a value for a single-quoted SQL literal by doubling each apostrophe, so "a'b"
        /// becomes "a''b"; null becomes an empty string.
        /// </summary>
        private static string toSqlText(object value)
        {
            if (value == null)
            {
                return "";
            }
            return value.ToString().Replace("'", "''");
        }

        private void getRoleList()
        {
            // Only roles whose projectId equals StaticUtil.softID are loaded.
            string sql = "select roleID,roleName from lhrole where projectId='" + toSqlText(StaticUtil.softID) + "'";
            roleListDt = LHSql.GetDataTable(sql);
            // Rows.Find throws when a table has no primary key, so this must follow any reload of
            // roleListDt.
            roleListDt.PrimaryKey = new DataColumn[] { roleListDt.Columns["roleID"] };
        }

        private void getData()
        {

            // Index 0 is the first combo item, the watershed structure, and index 1 the
            // administrative-division structure; the two calls differ only in the first code
            // string passed to setLhAdcdTreeData.
            if (cbSearthType.SelectedIndex == 0)
            {
                StaticUtil.setLhAdcdTreeData(treeView1, "00000100", "0001111", "");
            }
            else
            {
                StaticUtil.setLhAdcdTreeData(treeView1, "00000110", "0001111", "");
            }
        }

        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            TreeNode node = e.Node;
            // Any node whose Tag is not an LHGroup yields null here and takes the first branch.
            LHGroup group = node.Tag as LHGroup;
            if (group == null)
            {
                // Only adding a watershed stays available; btnAddLY_Click then builds the parent
                // group from the node's LHAdcd tag.
                this.btnLink.Enabled = false;
                this.btnAddLY.Enabled = true;
                this.btnLinkSX.Enabled = false;
                this.btnModifyUnit.Enabled = false;
                this.btnDelUnit.Enabled = false;

                this.btnAddPerson.Enabled = false;
                this.btnDelPerson.Enabled = false;

                // Clearing the rows of the bound table empties the grid while keeping it bound, so
                // the column visibility set by getPersonList still applies.
                if(dataGridView1.DataSource!=null){

                    DataTable dt = dataGridView1.DataSource as DataTable;
                    dt.Clear();
                    dataGridView1.DataSource = dt;
                }
            }
            else
            {
                // Type "5" is also the type btnAddLY_Click passes to UnitAddFrom; these groups get
                // every action, and the "删除" label sends btnDelUnit_Click into the branch that
                // deletes the group itself.
                if (group.type.Equals("5"))
                {
                    this.btnLink.Enabled = true;
                    this.btnAddLY.Enabled = true;
                    this.btnLinkSX.Enabled = true;
                    this.btnModifyUnit.Enabled = true;
                    this.btnDelUnit.Enabled = true;
                    this.btnDelUnit.Text = "删除";
                    this.btnAddPerson.Enabled = true;
                    this.btnDelPerson.Enabled = true;
                    getPersonList(group);
                }
                else
                {
                    //部门
                    LHGroup groupParent = node.Parent.Tag as LHGroup;
                    //判断是单位还是关联
                    if (groupParent != null && groupParent.type.Equals("5"))
                    {
                        // A group under a type "5" parent is a linked child: only unlinking is
                        // offered, and the "删除关联" label routes btnDelUnit_Click to the branch that
                        // soft-deletes lhusertree rows.
                        this.btnLink.Enabled = false;
                        this.btnAddLY.Enabled = false;
                        this.btnLinkSX.Enabled = false;
                        this.btnModifyUnit.Enabled = false;
                        this.btnDelUnit.Enabled = true;
                        this.btnDelUnit.Text = "删除关联";
                        this.btnAddPerson.Enabled = false;
                        this.btnDelPerson.Enabled = false;

                    }
                    else
                    {
                        // Any other group is read-only in this view; every action button is
                        // disabled.
                        this.btnLink.Enabled = false;
                        this.btnAddLY.Enabled = false;
                        this.btnLinkSX.Enabled = false;
                        this.btnModifyUnit.Enabled = false;
                        this.btnDelUnit.Enabled = false;
                        this.btnAddPerson.Enabled = false;
                        this.btnDelPerson.Enabled = false;
                    }

                    // Members are listed in both of these cases, even when no action is allowed.
                    getPersonList(group);                
                }
            }

        }

        private void getPersonList(LHGroup lhgroup)
        {
            // groupList holds pipe-wrapped group ids, so LIKE '%|12|%' matches "|3|12|" but not
            // "|112|"; rows with powerStatus -1 are left out, and each match is joined to its
            // lhgpsinfo row on gpsid.
            string sql = "select * from (select * from lhgpspower where grouplist like '%|" + toSqlText(lhgroup.groupId) + "|%' and powerStatus<>-1 order by rolelist) aa" +
                        " INNER JOIN lhgpsinfo on aa.gpsid=lhgpsinfo.gpsID";

            DataTable dt = LHSql.GetDataTable(sql);
            dataGridView1.DataSource = dt;
            // Binding a DataTable lets the grid add a column per table field; only the columns
            // declared in InitializeComponent (names starting with "Column") stay visible, each
            // showing the field named by its DataPropertyName.
            foreach (DataGridViewColumn c in dataGridView1.Columns)
            {
                if (c.Name.StartsWith("Column"))
                {
                    c.Visible = true;
                }
                else
                {
                    c.Visible = false;
                }
            }
        }

        private void btnAddUnit_Click(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// Raised by UnitAddFrom after an edit. Collapsing and re-expanding the parent redraws the
        /// edited node among its siblings; a root node has no parent, so the whole tree is rebuilt
        /// instead, with the action buttons disabled and refresh blocked while getData runs.
        /// </summary>
        private void addForm_saveSuccessEvent(object sender, EventArgs e)
        {
            TreeNode node = this.treeView1.SelectedNode;
            TreeNode pNode = node.Parent;
            if (pNode != null)
            {
                pNode.Collapse();
                pNode.Expand();
            }
            else
            {
                this.reflashBtn.Enabled = false;
                this.clearScreen();
                getData();
                this.reflashBtn.Enabled = true;
            }
        }

        /// <summary>
        /// Raised by UnitAddFrom after an add. A node that already has children is toggled to
        /// redraw them; a childless node has its parent toggled and is then expanded itself; a
        /// childless root leads to a full rebuild.
        /// </summary>
        private void addForm_addSuccessEvent(object sender, EventArgs e)
        {
            TreeNode node = this.treeView1.SelectedNode;
            if (node.Nodes != null && node.Nodes.Count > 0)
            {
                node.Collapse();
                node.Expand();
            }
            else
                if (node.Parent != null)
                {
                    node.Parent.Collapse();
                    node.Parent.Expand();
                    node.Expand();
                }
                else
                {
                    this.reflashBtn.Enabled = false;
                    this.clearScreen();
                    getData();
                    this.reflashBtn.Enabled = true;
                }
        }

        private void btnModifyUnit_Click(object sender, EventArgs e)
        {
            // Passes 1 where the add handlers pass 0, along with the group's own type parsed from
            // its type string; saveSuccessEvent then refreshes the parent.
            LHGroup lggroup = this.treeView1.SelectedNode.Tag as LHGroup;
            UnitAddFrom unitFrom = new UnitAddFrom(lggroup, 1, Convert.ToInt32(lggroup.type));
            unitFrom.Text = "修改信息";
            unitFrom.saveSuccessEvent += new EventHandler(addForm_saveSuccessEvent);
            unitFrom.ShowDialog();
        }

        //删除
        private void btnDelUnit_Click(object sender, EventArgs e)
        {
            LHGroup node = this.treeView1.SelectedNode.Tag as LHGroup;
            // The prompt uses the current button text, so it names whichever of the two actions
            // will run.
            if (MessageBox.Show("确定要" + btnDelUnit.Text + "【" + treeView1.SelectedNode.Text + "】吗？", "删除提示", MessageBoxButtons.YesNo) == DialogResult.No)
            {
                return;
            }

            // Branches on the label set in treeView1_AfterSelect: "删除" removes the group itself,
            // any other text removes its link to the parent group.
            if (btnDelUnit.Text.Equals("删除"))
            {
                // A group with any active member (powerStatus not -1) in this project can't be
                // deleted; the pipe-wrapped match is the same as in getPersonList.
                string sql = "select count(*) from lhgpspower where projectID='" + toSqlText(StaticUtil.softID) + "' and groupList like '%|" + toSqlText(node.groupId) + "|%' and powerStatus<>-1";
                int count = Convert.ToInt32(LHSql.GetSingleValue(sql));
                if (count > 0)
                {
                    MessageBox.Show("【" + treeView1.SelectedNode.Text + "】下存在人员，不能删除！");
                    return;
                }

                // Counts live child groups (delFlg '0') that also have a live lhalias row in this
                // project; any such child blocks deletion.
                sql = "select count(*) from (select * from lhgroup where parentID='" + toSqlText(node.groupId) + "' and delFlg='0') lhgroup inner join lhalias on lhalias.groupID=lhgroup.groupID and lhalias.projectID='" + toSqlText(StaticUtil.softID) + "' and lhalias.delFlg='0'";
                count = Convert.ToInt32(LHSql.GetSingleValue(sql));
                if (count > 0)
                {
                    MessageBox.Show("【" + treeView1.SelectedNode.Text + "】下存在下级部门，不能删除！");
                    return;
                }

                // The row soft-deleted here is the group's lhalias row for this project with adcd
                // '-1'; the lhgroup row is not changed by this handler.
                sql = "select * from lhalias where adcd='-1' and groupId='" + toSqlText(node.groupId) + "' and projectId='" + toSqlText(StaticUtil.softID) + "'";
                DataTable dt = LHSql.GetDataTable(sql);

                if (dt == null || dt.Rows.Count == 0)
                {
                    MessageBox.Show("未获取到别名表数据，请联系系统管理员！");
                    return;
                }

                LHAlias lhalias = new LHAlias();
                // The same row fills both the entity and its composite key object, which is then
                // attached as lhalias.id.
                lhalias = (LHAlias)StaticUtil.instanceObjFromRow(lhalias, dt.Rows[0]);
                LhaliasId lhid = new LhaliasId();
                lhid = (LhaliasId)StaticUtil.instanceObjFromRow(lhid, dt.Rows[0]);
                lhalias.id = lhid;

                // delFlg "1" marks the alias deleted instead of removing the row.
                lhalias.delFlg = "1";
                // Without a current lhgpsInfo the change is stamped with user id "-1" and a fixed
                // user name.
                if (StaticUtil.lhgpsInfo != null)
                {
                    lhalias.modifyUserId = StaticUtil.lhgpsInfo.gpsId;
                    lhalias.modifyUserName = StaticUtil.lhgpsInfo.owner;
                }
                else
                {
                    lhalias.modifyUserId = "-1";
                    lhalias.modifyUserName = "服务器";                
                }

                //先提交数据库，提交成功后，存储到本地数据窟                                      
                string returStr = SoldeTec.saveOrUpdateInstanceToServer(lhalias, "lhalias");
                // A null or empty reply counts as a failed server save; the method returns before
                // the local database is written.
                if (returStr == null || returStr.Length == 0)
                {
                    MessageBox.Show("提交服务器失败，请重试或联系系统管理员！");
                    return;
                }

                // The column names passed are the same three the lhalias query above filtered on:
                // adcd, groupId and projectId.
                LHSql.SaveInstanceToDB(lhalias, "lhalias", new string[] { "adcd", "groupId", "projectId" });

                // The node is removed from the tree directly rather than rebuilding the whole
                // tree.
                treeView1.SelectedNode.Parent.Nodes.Remove(this.treeView1.SelectedNode);

                MessageBox.Show("删除成功！");
            }
            else
            {
                // The parent node's group supplies parentId, the same value linkGroup stores when
                // the link is created.
                LHGroup parentNode = this.treeView1.SelectedNode.Parent.Tag as LHGroup;
                //删除关联。。。把关联的lhusertree删除
                string sql = "select * from lhusertree where adcd='-1' and groupId='" + toSqlText(node.groupId) + "' and parentId='" + toSqlText(parentNode.groupId) + "' and projectId='" + toSqlText(StaticUtil.softID) + "'";
                DataTable dt = LHSql.GetDataTable(sql);

                // Each matching row is soft-deleted in turn; if the server rejects one, the
                // handler returns and rows handled before it stay deleted.
                foreach (DataRow row in dt.Rows)
                {
                    LHUserTree lhusertree = new LHUserTree();
                    lhusertree.id = new LhusertreeId();

                    StaticUtil.instanceObjFromRow(lhusertree, row);
                    // The row fills the entity and then its key object, which was attached before
                    // filling.
                    StaticUtil.instanceObjFromRow(lhusertree.id, row);

                    lhusertree.delFlg = "1";
                    lhusertree.modifytm = StaticUtil.getCurrentDate2();
                    if (StaticUtil.lhgpsInfo != null)
                    {
                        lhusertree.modifyUserId = StaticUtil.lhgpsInfo.gpsId;
                        lhusertree.modifyUserName = StaticUtil.lhgpsInfo.owner;
                    }
                    else
                    {
                        lhusertree.modifyUserId = "-1";
                        lhusertree.modifyUserName = "服务器";
                    }

                    //先提交数据库，提交成功后，存储到本地数据窟                                      
                    string returStr = SoldeTec.saveOrUpdateInstanceToServer(lhusertree, "lhusertree");
                    if (returStr == null || returStr.Length == 0)
                    {
                        MessageBox.Show("提交服务器失败，请重试或联系系统管理员！");
                        return;
                    }

                    // These six column names are the ones linkGroup passes when it writes a link
                    // row.
                    LHSql.SaveInstanceToDB(lhusertree, "lhusertree", new string[] { "adcd", "groupId", "parentId", "projectId", "setAdcd", "dictValue" });

                }
                // Collapse followed by ExpandAll redraws the parent's children after the unlink.
                treeView1.SelectedNode.Parent.Collapse();
                treeView1.SelectedNode.Parent.ExpandAll();
            }

        }

        private void reflashBtn_Click(object sender, EventArgs e)
        {
            // The button stays disabled while syncing so it can't be started again, and
            // clearScreen disables actions tied to the old selection.
            this.reflashBtn.Enabled = false;
            this.clearScreen();

            // The five tables are synced one after another, each with false as the second
            // argument, before getData rebuilds the tree.
            PririRio.sync.SoldeTecSync lc = new PririRio.sync.SoldeTecSync();
            lc.syncSysTable("Lhgpspower", false);
            lc.syncSysTable("Lhgpsinfo", false);
            lc.syncSysTable("Lhadcd", false);
            lc.syncSysTable("Lhalias", false);
            lc.syncSysTable("Lhgroup", false);

            getData();

            this.reflashBtn.Enabled = true;

            MessageBox.Show("刷新成功！");

        }

        /// <summary>
        /// Disables all seven action buttons but leaves the grid and tree as they are;
        /// treeView1_AfterSelect re-enables the buttons for the next selected node.
        /// </summary>
        private void clearScreen()
        {

            this.btnLink.Enabled = false;
            this.btnAddLY.Enabled = false;
            this.btnLinkSX.Enabled = false;
            this.btnModifyUnit.Enabled = false;
            this.btnDelUnit.Enabled = false;

            this.btnAddPerson.Enabled = false;
            this.btnDelPerson.Enabled = false;

        }

        private void btnAddPerson_Click(object sender, EventArgs e)
        {
            // The dialog receives the selected node's group; btnAddPerson is only enabled for type
            // "5" groups.
            LinkPersonFrom p = new LinkPersonFrom(treeView1.SelectedNode.Tag as LHGroup);
            p.saveSuccessEvent += new EventHandler(personAdd_saveSuccessEvent);
            p.ShowDialog();
        }

        private void personAdd_saveSuccessEvent(object sender, EventArgs e)
        {
            TreeNode node = this.treeView1.SelectedNode;
            // Returns quietly if the selection was cleared or its node has no tag, otherwise
            // reloads that group's members.
            if (node == null || node.Tag == null)
                return;

            LHGroup group = node.Tag as LHGroup;

            getPersonList(group);
        }

        private void btnDelPerson_Click(object sender, EventArgs e)
        {
            // Acting needs one selected grid row; MultiSelect is off, so at most one can be
            // selected.
            if (this.dataGridView1.SelectedRows.Count == 0)
            {
                MessageBox.Show("没有选择任何条目，请选择！");
                return;
            }

            DataRow row = StaticUtil.getSelectRow(dataGridView1);
            // The owner field of the selected person's row is only used to name the person in the
            // prompt.
            string name = StaticUtil.getDataRowValue(row, "owner");
           

            if (MessageBox.Show("确定要删除人员【" + name + "】和当前流域的关联吗？", "删除提示", MessageBoxButtons.YesNo) == DialogResult.No)
            {
                return;
            }

            LHGpsPower lhgprsPower = new LHGpsPower();
            LhgpspowerId lhgprsPowerId = new LhgpspowerId();
            // The joined row fills both the power key object and the entity before the key is
            // attached.
            StaticUtil.instanceObjFromRow(lhgprsPowerId, row);
            StaticUtil.instanceObjFromRow(lhgprsPower, row);
            lhgprsPower.id = lhgprsPowerId;

            // Only the selected group's pipe-wrapped id is cut out of groupList; ids of the
            // person's other groups remain in the string.
            lhgprsPower.groupList = lhgprsPower.groupList.Replace("|" + (treeView1.SelectedNode.Tag as LHGroup).groupId + "|", "");
            if (StaticUtil.lhgpsInfo != null)
            {
                lhgprsPower.modifyUserId = StaticUtil.lhgpsInfo.gpsId;
                lhgprsPower.modifyUserName = StaticUtil.lhgpsInfo.owner;
            }
            else
            {
                lhgprsPower.modifyUserId = "-1";
                lhgprsPower.modifyUserName = "服务器";              
            }

            lhgprsPower.modifytm = StaticUtil.getCurrentDate2();

            // As elsewhere, the server save comes first, and a null or empty reply stops before
            // the local write.
            string returStr = SoldeTec.saveOrUpdateInstanceToServer(lhgprsPower, "lhgpspower");
            if (returStr == null || returStr.Length == 0)
            {
                MessageBox.Show("提交服务器失败，请重试或联系系统管理员！");
                return;
            }

            // The local write is passed gpsId and projectId as its column names.
            LHSql.SaveInstanceToDB(lhgprsPower, "lhgpspower", new string[] { "gpsId", "projectId" });

            TreeNode node = this.treeView1.SelectedNode;
            LHGroup group = node.Tag as LHGroup;

            // Re-querying lists the group's members again after the change and before the success
            // message.
            getPersonList(group);
            MessageBox.Show("删除关联成功！");

        }

        private void dataGridView1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Display text for four columns is computed from the bound row by DataPropertyName;
            // the DataTable values themselves are not changed.
            if (dataGridView1.Columns[e.ColumnIndex].DataPropertyName.Equals("roleList"))
            {
                DataGridViewRow rowGrid = dataGridView1.Rows[e.RowIndex];
                DataRowView rowView = (DataRowView)rowGrid.DataBoundItem;
                DataRow row = rowView.Row;

                string roleStr = StaticUtil.getDataRowValue(row, "roleList");

                // For "|2|5|", Split gives "", "2", "5", "", and the empty parts are skipped
                // below.
                string[] arr = roleStr.Split('|');

                string value = "";

                foreach (string s in arr)
                {
                    if (s.Length > 0)
                    {
                        // Find searches the roleID primary key; ids with no matching role are left
                        // out of the text.
                        DataRow r = roleListDt.Rows.Find(s);
                        if (r != null)
                        {
                            value += StaticUtil.getDataRowValue(r, "roleName") + "、";
                        }
                    }
                }

                if (value.Length > 0)
                {
                    // Drops the trailing "、", so "A、B、" becomes "A、B"; no known role leaves an
                    // empty cell.
                    value = value.Substring(0, value.Length - 1);
                }

                e.Value = value;
            }
            else
                if (dataGridView1.Columns[e.ColumnIndex].DataPropertyName.Equals("powerStatus"))
                {
                    DataGridViewRow rowGrid = dataGridView1.Rows[e.RowIndex];
                    DataRowView rowView = (DataRowView)rowGrid.DataBoundItem;
                    DataRow row = rowView.Row;

                    string powerStatus = StaticUtil.getDataRowValue(row, "powerStatus");

                    // "1" shows as enabled, "0" as disabled, and any other value as an empty cell.
                    if (powerStatus.Equals("1"))
                    {
                        e.Value = "正常";
                    }
                    else if (powerStatus.Equals("0"))
                    {
                        e.Value = "禁用";
                    }
                    else
                    {
                        e.Value = "";
                    }
                }
                else
                    if (dataGridView1.Columns[e.ColumnIndex].DataPropertyName.Equals("sex"))
                    {
                        DataGridViewRow rowGrid = dataGridView1.Rows[e.RowIndex];
                        DataRowView rowView = (DataRowView)rowGrid.DataBoundItem;
                        DataRow row = rowView.Row;

                        string sex = StaticUtil.getDataRowValue(row, "sex");

                        // "1" and "2" map to the two sexes; anything else, including empty, shows
                        // "-".
                        if (sex.Equals("1"))
                        {
                            e.Value = "男";
                        }
                        else if (sex.Equals("2"))
                        {
                            e.Value = "女";
                        }
                        else
                        {
                            e.Value = "-";
                        }
                    }
                    else
                        if (dataGridView1.Columns[e.ColumnIndex].DataPropertyName.Equals("gpsType"))
                        {
                            DataGridViewRow rowGrid = dataGridView1.Rows[e.RowIndex];
                            DataRowView rowView = (DataRowView)rowGrid.DataBoundItem;
                            DataRow row = rowView.Row;

                            string sex = StaticUtil.getDataRowValue(row, "gpsType");
                            // gpsType is parsed as an integer and used as an index into
                            // StaticUtil.terminalList, so it must be numeric and within that
                            // list's range.
                            e.Value = StaticUtil.terminalList[Convert.ToInt32(sex)];
                        }
        }

        private void btnAddHK_Click(object sender, EventArgs e)
        {
            LHGroup group = new LHGroup();
            // Starts from a blank group: an LHGroup tag is used as is, otherwise the node's LHAdcd
            // supplies its adcd as both groupId and adcd, plus its name.
            if (treeView1.SelectedNode.Tag is LHGroup)
            {
                group = treeView1.SelectedNode.Tag as LHGroup;
            }
            else
            {
                LHAdcd aa = treeView1.SelectedNode.Tag as LHAdcd;
                group.groupId = aa.adcd;
                group.name = aa.name;
                group.adcd = aa.adcd;
            }
          

            // Opens the unit form with 0 and type 4; both success events refresh the tree around
            // the selected node.
            UnitAddFrom unitFrom = new UnitAddFrom(group, 0, 4);
            unitFrom.Text = "添加湖库";
            unitFrom.addSuccessEvent += new EventHandler(addForm_addSuccessEvent);
            unitFrom.saveSuccessEvent += new EventHandler(addForm_saveSuccessEvent);
            unitFrom.ShowDialog();
        }
        private void btnAddLY_Click(object sender, EventArgs e) { 

            LHGroup group =new LHGroup();

            // Same parent-group construction as btnAddHK_Click; group nodes and
            // administrative-division nodes can both act as parent.
            if (treeView1.SelectedNode.Tag is LHGroup)
            {
                group = treeView1.SelectedNode.Tag as LHGroup;
            }
            else
            {
                LHAdcd aa = treeView1.SelectedNode.Tag as LHAdcd;
                group.groupId = aa.adcd;
                group.name = aa.name;
                group.adcd = aa.adcd;
            }
          

            // Type 5 is the type that treeView1_AfterSelect treats as fully editable.
            UnitAddFrom unitFrom = new UnitAddFrom(group, 0, 5);
            unitFrom.Text = "添加流域";
            unitFrom.addSuccessEvent += new EventHandler(addForm_addSuccessEvent);
            unitFrom.saveSuccessEvent += new EventHandler(addForm_saveSuccessEvent);
            unitFrom.ShowDialog();
        }

        private void cbSearthType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The tree's Tag is cleared before getData rebuilds it for the newly selected
            // structure.
            this.treeView1.Tag = null;
            this.getData();
        }

        private void btnAddSX_Click(object sender, EventArgs e)
        {

            // Builds a modal picker window in code, holding only a tree and an OK button.
            Form f = new Form();
            f.ShowIcon = false;
            f.MaximizeBox = false;
            f.MinimizeBox = false;
            f.Font = new System.Drawing.Font("宋体", 10.5F);
            f.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            f.Text = "关联水系";
            f.StartPosition = FormStartPosition.CenterScreen;
            f.Size = new Size(400, 543);

            TreeView tree = new TreeView();
            tree.Size = new Size(398, 470);
            tree.Location = new Point(0, 0);

            f.Controls.Add(tree);

            // These code strings are passed to setLhAdcdTreeData for this picker and differ from
            // the ones btnLink_Click passes.
            string downAdcdList = "00000011";
            string upAdcdLsit = "0000001";

            StaticUtil.setLhAdcdTreeData(tree, downAdcdList, upAdcdLsit, "");

            Button btn = new Button();
            btn.Text = "确定";
            // The button's Tag carries the picker's tree so button_Click, shared with
            // btnLink_Click, can read the choice without a field.
            btn.Tag = tree;
            btn.Click += new EventHandler(button_Click);
            btn.Location = new Point(170, 480);

            f.Controls.Add(btn);

            // ShowDialog blocks until the picker is closed, either by button_Click after a
            // successful link or by the user.
            f.ShowDialog();


        }

        private void button_Click(object sender, EventArgs e)
        {
            // Returns silently if the sender is not a button carrying a TreeView in its Tag.
            Button btn = sender as Button;
            if (btn == null)
            {
                return;
            }

            TreeView tree = btn.Tag as TreeView;
            if (tree == null)
            {
                return;
            }

            if (tree.SelectedNode == null)
            {
                MessageBox.Show("请选择需要关联的节点。");
                return;
            }

            // Administrative-division nodes can't be linked; a tag of any other type falls through
            // with no message.
            if (tree.SelectedNode.Tag is LHAdcd)
            {
                MessageBox.Show("不能关联行政区划，请重新选择。");
                return;
            }
            else if (tree.SelectedNode.Tag is LHGroup)
            { 
                // The picker closes only on success; on failure linkGroup has already shown an
                // error and the picker stays open for another try.
                if (linkGroup(tree.SelectedNode.Tag as LHGroup))
                {
                    (btn.Parent as Form).Close();
                    MessageBox.Show("关联成功。");
                }
            }
        }

        private bool linkGroup(LHGroup lhgroup)
        {

            // The parent is the main tree's selected group, not the picker's; both picker buttons
            // are only enabled for type "5" groups.
            LHGroup parent = treeView1.SelectedNode.Tag as LHGroup;

            LHUserTree newTree = new LHUserTree();
            newTree.id = new LhusertreeId();
            // adcd "-1" and dictValue "0" are fixed; with groupId, parentId, projectId and setAdcd
            // they form the key, and the unlink branch of btnDelUnit_Click looks these rows up by
            // adcd '-1', groupId, parentId and projectId.
            newTree.id.adcd = "-1";
            newTree.id.dictValue = "0";
            newTree.id.groupId = lhgroup.groupId;
            newTree.id.parentId = parent.groupId;
            newTree.id.projectId = StaticUtil.softID;
            newTree.id.setAdcd = parent.adcd;
            newTree.delFlg = "0";
            newTree.modifytm = StaticUtil.getCurrentDate2();
            if (StaticUtil.lhgpsInfo != null)
            {
                newTree.modifyUserId = StaticUtil.lhgpsInfo.gpsId;
                newTree.modifyUserName = StaticUtil.lhgpsInfo.owner;
            }
            else
            {
                newTree.modifyUserId = "-1";
                newTree.modifyUserName = "服务器";
            }
            // The linked row takes the sort value of the group being linked.
            newTree.sort = lhgroup.sort;

            //先提交数据库，提交成功后，存储到本地数据窟                                      
            //无论是新增还是修改 都调用一个方法
            string returStr = SoldeTec.saveOrUpdateInstanceToServer(newTree, "lhusertree");
            if (returStr == null || returStr.Length == 0)
            {
                MessageBox.Show("提交服务器失败，请重试或联系系统管理员！");
                return false;
            }

            LHSql.SaveInstanceToDB(newTree, "lhusertree", new string[] { "adcd", "groupId", "parentId", "projectId", "setAdcd", "dictValue" });

            // A node with no children gets an empty child so ExpandAll has something to expand; a
            // node that has children is collapsed and fully expanded again.
            if (treeView1.SelectedNode.Nodes.Count == 0)
            {
                this.treeView1.SelectedNode.Nodes.Add(new TreeNode());
                this.treeView1.SelectedNode.ExpandAll();
            }
            else
            {
                this.treeView1.SelectedNode.Collapse();
                this.treeView1.SelectedNode.ExpandAll();
            }

            return true;
        }

        private void linkShp_Click(object sender, EventArgs e)
        {
            // After confirmation, loads live groups of types "3" to "6" and asks
            // StaticUtil.ilhgisInterface for each group's pmid, keeping only groups with a
            // non-blank result.
            if (MessageBox.Show("是否要关联此区域下的所有数据？此操作较慢，并且可能破坏已有数据，请慎重操作。", "系统提示", MessageBoxButtons.YesNo) == DialogResult.No)
            {
                return;
            }
            string sql = "select * from lhgroup where (type='3' or type='4' or type='5' or type='6') and delFlg='0'";

            DataTable dt = LHSql.GetDataTable(sql);

            if (dt == null || dt.Rows.Count == 0)
            {
                MessageBox.Show("没有数据！");
                return;
            }

            List<LHGroup> lslhgroup = new List<LHGroup>();

            foreach (DataRow r in dt.Rows)
            {
                LHGroup group = new LHGroup();
                StaticUtil.instanceObjFromRow(group, r);

                group.pmid = StaticUtil.ilhgisInterface.getPmid(group);
                if (!string.IsNullOrWhiteSpace(group.pmid))
                {
                    lslhgroup.Add(group);
                }
            }

            if (lslhgroup.Count == 0)
            {
                MessageBox.Show("没有获取到pmid数据！");
                return;
            }

            //添加同步
            string returStr = SoldeTec.saveOrUpdateInstanceListToServer(lslhgroup, "lhgroup");
            // All kept groups go to the server in one batch; local saves, passed only groupId,
            // follow only when the reply is non-empty.
            if (returStr == null || returStr.Length == 0)
            {
                MessageBox.Show("提交服务器失败，请重试或联系系统管理员！");
                return;
            }

            foreach (LHGroup p in lslhgroup)
            {
                LHSql.SaveInstanceToDB(p, "lhgroup", new string[] { "groupId" });
            }

            // Reports how many groups were linked, which is the number that got a non-blank pmid.
            MessageBox.Show("关联成功，一共关联了"+lslhgroup.Count+"条数据！");

        }

        private void btnLink_Click(object sender, EventArgs e)
        {
            // Same picker as btnAddSX_Click with a different title and code strings; its OK button
            // also goes through button_Click to linkGroup.
            Form f = new Form();
            f.ShowIcon = false;
            f.MaximizeBox = false;
            f.MinimizeBox = false;
            f.Font = new System.Drawing.Font("宋体", 10.5F);
            f.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            f.Text = "关联河湖库渠";
            f.StartPosition = FormStartPosition.CenterScreen;
            f.Size = new Size(400, 543);

            TreeView tree = new TreeView();
            tree.Size = new Size(398, 470);
            tree.Location = new Point(0, 0);

            f.Controls.Add(tree);

            string downAdcdList = "00011010";
            string upAdcdLsit = "00011";

            StaticUtil.setLhAdcdTreeData(tree, downAdcdList, upAdcdLsit, "");

            Button btn = new Button();
            btn.Text = "确定";
            btn.Tag = tree;
            btn.Click += new EventHandler(button_Click);
            btn.Location = new Point(170, 480);

            f.Controls.Add(btn);

            f.ShowDialog();
        }
    }
}
