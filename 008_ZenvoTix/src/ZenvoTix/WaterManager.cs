/*
 * A WinForms control shows a tree of water groups under one of two roots, lists the people linked
 * to the selected group, and lets the user add, edit, delete or link groups and unlink people.
 * Selecting a tree node decides which action buttons are enabled and refills the grid through
 * getPersonList; the other handlers then act on treeView1.SelectedNode. Each change goes to the
 * server first through SoldeTec.saveOrUpdateInstanceToServer and is written locally with
 * LHSql.SaveInstanceToDB only when the response is non-empty. roleListDt is loaded once in the
 * constructor and read by the grid formatter to turn role ids into names.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using ZenvoTix;
using Newtonsoft.Json.Linq;
using PririRio.sync;
using MisaFen;
using LanviDor;
using Newtonsoft.Json;

namespace ZenvoTix
{
    public partial class WaterManager : UserControl, ILHmodule
    {
        /// <summary>
        /// Role rows (roleID, roleName) for the current StaticUtil.softID, keyed on roleID so
        /// dataGridView1_CellFormatting can look names up with Rows.Find; filled only in the
        /// constructor, so the refresh button does not reload it.
        /// </summary>
        private DataTable roleListDt;

        public WaterManager()
        {
            InitializeComponent();

            // getData reads this index: 0 selects the first root code and any other index selects
            // the second.
            cbSearthType.SelectedIndex = 0;

            // Must run before any grid row is formatted, because the formatter calls
            // roleListDt.Rows.Find without checking roleListDt for null.
            getRoleList();
        }

        /// <summary>
        /// These ILHmodule members are empty, so activating, hiding or switching panel and picture
        /// modes makes this control do nothing.
        /// </summary>
        public void loadGESuccess()
        {

        }

        public void activeFunction()
        {
        }

        public void inactiveFunction()
        {
        }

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
        /// The tree is first built on the load event; the constructor only fetches roles.
        /// </summary>
        private void Adcd_Load(object sender, EventArgs e)
        {
            getData();
        }

        /// <summary>
        /// 获取角色列表
        /// </summary>
        private void getRoleList()
        {
            // Only roles whose projectId equals StaticUtil.softID are kept; the id is joined
            // directly into the SQL text.
            String sql = "select roleID,roleName from lhrole where projectId='" + StaticUtil.softID + "'";
            // The primary key set just below on roleID is what lets Rows.Find work in the cell
            // formatter; DataRowCollection.Find throws when a table has no primary key.
            roleListDt = LHSql.GetDataTable(sql);

            // 设置主键
            roleListDt.PrimaryKey = new DataColumn[] { roleListDt.Columns["roleID"] };
        }

        /// <summary>
        /// 从数据库中获取数据
        /// </summary>
        private void getData()
        {
            // The initial "-1" is always overwritten; both branches pass identical other arguments
            // to setLhAdcdTreeData and differ only in the root code.
            String lyadcd = "-1";
            if (cbSearthType.SelectedIndex == 0)
            {
                lyadcd = "00000001";
                StaticUtil.setLhAdcdTreeData(treeView1, lyadcd, "0001111", "", null, null, 7, false, "", true);
            }
            else
            {
                lyadcd = "00000011";
                StaticUtil.setLhAdcdTreeData(treeView1, lyadcd, "0001111", "", null, null, 7, false, "", true);
            }
        }

        /// <summary>
        /// 树形菜单，节点选择事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Three outcomes come from the node's Tag: not an LHGroup (for example an area node)
            // enables only btnAddLY and empties the grid; a group of type "6" enables everything;
            // a child of a type "6" group enables only delete, relabelled for removing the link.
            // Any other group disables all buttons.
            TreeNode node = e.Node;
            LHGroup group = (node.Tag as LHGroup);
            if (group == null)
            {
                btnLink.Enabled = false;
                btnAddLY.Enabled = true;
                btnLinkSX.Enabled = false;
                btnModifyUnit.Enabled = false;
                btnDelUnit.Enabled = false;

                btnAddPerson.Enabled = false;
                btnDelPerson.Enabled = false;

                // The bound DataTable is cleared in place rather than replaced, so the grid keeps
                // its columns and the visibility that getPersonList set.
                if (dataGridView1.DataSource != null)
                {
                    DataTable tb = dataGridView1.DataSource as DataTable;
                    tb.Clear();
                    dataGridView1.DataSource = tb;
                }

                return;
            }

            // type is compared as a string, so "6" must match exactly.
            if (group.type.Equals("6"))
            {
                btnLink.Enabled = true;
                btnAddLY.Enabled = true;
                btnLinkSX.Enabled = true;
                btnModifyUnit.Enabled = true;
                btnDelUnit.Enabled = true;
                // btnDelUnit_Click reads this label back to choose between deleting the group and
                // deleting only its link, so the label text and that branch must stay in step.
                btnDelUnit.Text = "删除";

                btnAddPerson.Enabled = true;
                btnDelPerson.Enabled = true;
            }
            else
            {
                // The parent's Tag decides whether this node is a linked child of a type "6"
                // group.
                LHGroup parentGroup = (node.Parent.Tag as LHGroup);
                if (parentGroup != null && parentGroup.type.Equals("6"))
                {
                    btnLink.Enabled = false;
                    btnAddLY.Enabled = false;
                    btnLinkSX.Enabled = false;
                    btnModifyUnit.Enabled = false;
                    btnDelUnit.Enabled = true;
                    btnDelUnit.Text = "删除关联";

                    btnAddPerson.Enabled = false;
                    btnDelPerson.Enabled = false;
                }
                else
                {
                    btnLink.Enabled = false;
                    btnAddLY.Enabled = false;
                    btnLinkSX.Enabled = false;
                    btnModifyUnit.Enabled = false;
                    btnDelUnit.Enabled = false;

                    btnAddPerson.Enabled = false;
                    btnDelPerson.Enabled = false;
                }
            }

            // Runs for every LHGroup node, including ones whose buttons are all disabled, so the
            // grid always shows the selected group's people.
            getPersonList(group);

        }

        private void getPersonList(LHGroup lhgroup)
        {
            // grouplist holds group ids set off by pipes, so the pattern '%|id|%' matches whole
            // ids only: for id 12 it matches "|12|" but not "|112|". Rows with powerStatus -1 are
            // left out, the rest ordered by rolelist and joined to lhgpsinfo on gpsid.
            String sql = "select * from (select * from lhgpspower where grouplist like '%|" + lhgroup.groupId + "|%' and powerStatus<>-1 order by rolelist) aa"
                + " INNER JOIN lhgpsinfo on aa.gpsid=lhgpsinfo.gpsID";

            DataTable dt = LHSql.GetDataTable(sql);
            dataGridView1.DataSource = dt;

            // Only columns whose Name begins with "Column" stay visible; every other column is
            // hidden, so raw fields from select * never show unless a Column-prefixed column binds
            // them.
            foreach (DataGridViewColumn column in dataGridView1.Columns)
            {
                if (column.Name.StartsWith("Column"))
                {
                    column.Visible = true;
                }
                else
                {
                    column.Visible = false;
                }
            }
        }

        private void btnAddUnit_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// After an edit is saved, collapsing and expanding the parent of the selected node
        /// refreshes its children; a root node has no parent, so the whole tree is rebuilt instead.
        /// </summary>
        private void addForm_saveSuccessEvent(object sender, EventArgs e)
        {
            TreeNode selectedNode = treeView1.SelectedNode.Parent;
            if (selectedNode != null)
            {
                selectedNode.Collapse();
                selectedNode.Expand();

                return;
            }

            // clearScreen disables every action button until a node is selected again; the refresh
            // button is disabled while the tree reloads.
            reflashBtn.Enabled = false;
            clearScreen();
            getData();
            reflashBtn.Enabled = true;
        }

        private void addForm_addSuccessEvent(object sender, EventArgs e)
        {
            // Three refresh paths after an add: a node that already has children is re-expanded
            // itself; a childless node with a parent has the parent re-expanded and then itself; a
            // childless root triggers a full rebuild.
            TreeNode selectedNode = treeView1.SelectedNode;
            if (selectedNode.Nodes != null && selectedNode.Nodes.Count > 0)
            {
                selectedNode.Collapse();
                selectedNode.Expand();

                return;
            }

            if (selectedNode.Parent != null)
            {
                selectedNode.Parent.Collapse();
                selectedNode.Parent.Expand();
                selectedNode.Expand();

                return;
            }

            reflashBtn.Enabled = false;
            clearScreen();
            getData();
            reflashBtn.Enabled = true;
        }

        private void btnModifyUnit_Click(object sender, EventArgs e)
        {
            // Only enabled for type "6" groups, so Tag is an LHGroup here; the group's type is
            // converted to int and passed as the form's third argument.
            LHGroup group = treeView1.SelectedNode.Tag as LHGroup;

            // The second argument is 1 here and 0 in the add handlers, and only saveSuccessEvent
            // is subscribed, so this form's result refreshes through addForm_saveSuccessEvent.
            UnitAddFrom frm = new UnitAddFrom(group, 1, Convert.ToInt32(group.type));
            frm.Text = "修改信息";
            frm.saveSuccessEvent += new EventHandler(addForm_saveSuccessEvent);
            frm.ShowDialog();
        }

        private void btnDelUnit_Click(object sender, EventArgs e)
        {
            LHGroup group = treeView1.SelectedNode.Tag as LHGroup;

            // The prompt is built from the button's current label and the node text, so it names
            // whichever action the label selects.
            if (MessageBox.Show("确定要" + btnDelUnit.Text + "【" + treeView1.SelectedNode.Text + "】吗？", "删除提示", MessageBoxButtons.YesNo) == DialogResult.No)
            {
                return;
            }

            // The label set in treeView1_AfterSelect picks the branch: the plain label removes the
            // group itself, the other label only its link under the parent.
            if (btnDelUnit.Text.Equals("删除"))
            {
                //LHGpsPower的数量
                String sql = "select count(*) from lhgpspower where projectID='" + StaticUtil.softID + "' and groupList like '%|" + group.groupId + "|%' and powerStatus<>-1";
                // First guard: any active power row (powerStatus not -1) in this project whose
                // groupList contains this id blocks the delete.
                int num = Convert.ToInt32(LHSql.GetSingleValue(sql));
                if (num > 0)
                {
                    MessageBox.Show("【" + treeView1.SelectedNode.Text + "】下存在人员，不能删除！");
                    return;
                }

                //LHGroup的数量
                sql = "select count(*) from (select * from lhgroup where parentID='" + group.groupId + "' and delFlg='0') lhgroup inner join lhalias on lhalias.groupID=lhgroup.groupID and lhalias.projectID='" + StaticUtil.softID + "' and lhalias.delFlg='0'";
                // Second guard counts undeleted child groups that also have an undeleted lhalias
                // row in this project; children without such an alias do not block the delete.
                num = Convert.ToInt32(LHSql.GetSingleValue(sql));
                if (num > 0)
                {
                    MessageBox.Show("【" + treeView1.SelectedNode.Text + "】下存在下级部门，不能删除！");
                    return;
                }

                // 获取LHAlias，置删除标志为1，提交服务器并保存本地数据
                sql = "select * from lhalias where adcd='-1' and groupId='" + group.groupId + "' and projectId='" + StaticUtil.softID + "'";
                // The delete is a soft one: the lhalias row with adcd '-1' for this group and
                // project is loaded and only its first row is marked delFlg "1".
                DataTable dt = LHSql.GetDataTable(sql);

                if (dt == null || dt.Rows.Count == 0)
                {
                    MessageBox.Show("未获取到别名表数据，请联系系统管理员！");
                    return;
                }

                LHAlias lhalias = new LHAlias();
                // The same row fills the entity and then its separate key object, which is
                // attached as id; the key fields are needed because the local save matches on
                // adcd, groupId and projectId.
                lhalias = (LHAlias)StaticUtil.instanceObjFromRow(lhalias, dt.Rows[0]);
                LhaliasId lhaliasId = new LhaliasId();
                lhaliasId = (LhaliasId)StaticUtil.instanceObjFromRow(lhaliasId, dt.Rows[0]);
                lhalias.id = lhaliasId;

                lhalias.delFlg = "1";
                // With no signed-in user (lhgpsInfo null) the change is stamped with id "-1" and a
                // fixed server name, the same fallback every write in this control uses.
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

                // The server is updated first; a null or empty response returns before any local
                // write, so the local table is only changed after the server accepted it.
                String responseInfo = SoldeTec.saveOrUpdateInstanceToServer(lhalias, "lhalias");
                if (responseInfo == null || responseInfo.Length == 0)
                {
                    MessageBox.Show("提交服务器失败，请重试或联系系统管理员！");
                    return;
                }

                // After the local save the node is removed from its parent's collection directly,
                // without rebuilding the tree.
                LHSql.SaveInstanceToDB(lhalias, "lhalias", new String[] { "adcd", "groupId", "projectId" });

                //删除树的节点
                treeView1.SelectedNode.Parent.Nodes.Remove(treeView1.SelectedNode);

                MessageBox.Show("删除成功！");
            }
            else
            {
                // In this branch the node is a linked child, so the parent's Tag gives the group
                // it is linked under; every lhusertree row with adcd '-1' joining the two is
                // marked delFlg "1".
                LHGroup tempLHGroup = treeView1.SelectedNode.Parent.Tag as LHGroup; //取出上级LHGroup
                String sql = "select * from lhusertree where adcd='-1' and groupId='" + group.groupId + "' and parentId='" + tempLHGroup.groupId + "'";
                DataTable dt = LHSql.GetDataTable(sql);

                foreach (DataRow row in dt.Rows)
                {
                    LHUserTree lhUserTree = new LHUserTree();
                    lhUserTree.id = new LhusertreeId();
                    // Here the return value of instanceObjFromRow is ignored and the passed
                    // objects are filled; id is created first so its key fields can be filled from
                    // the same row.
                    StaticUtil.instanceObjFromRow(lhUserTree, row);
                    StaticUtil.instanceObjFromRow(lhUserTree.id, row);

                    lhUserTree.delFlg = "1";
                    lhUserTree.modifytm = StaticUtil.getCurrentDate2();
                    lhUserTree.modifyUserId = StaticUtil.lhgpsInfo != null ? StaticUtil.lhgpsInfo.gpsId : "-1";
                    lhUserTree.modifyUserName = StaticUtil.lhgpsInfo != null ? StaticUtil.lhgpsInfo.owner : "服务器";

                    // Each row is sent and saved on its own, so a failed submit ends the loop with
                    // earlier rows already marked deleted.
                    String responseInfo = SoldeTec.saveOrUpdateInstanceToServer(lhUserTree, "lhusertree");
                    if (responseInfo == null || responseInfo.Length == 0)
                    {
                        MessageBox.Show("提交服务器失败，请重试或联系系统管理员！");
                        return;
                    }
                    LHSql.SaveInstanceToDB(lhUserTree, "lhusertree", new String[] { "adcd", "groupId", "parentId", "projectId", "setAdcd", "dictValue" });
                }

                // Collapsing and fully re-expanding the parent refreshes its children so the
                // removed link disappears.
                treeView1.SelectedNode.Parent.Collapse();
                treeView1.SelectedNode.Parent.ExpandAll();
            }
        }

        private void reflashBtn_Click(object sender, EventArgs e)
        {
            // The five tables are pulled from the server one after another on the UI thread, then
            // the tree is rebuilt; lhrole is not among them, and roleListDt keeps its
            // constructor-time contents.
            reflashBtn.Enabled = false;
            clearScreen();

            SoldeTecSync sync = new SoldeTecSync();
            sync.syncSysTable("Lhgpspower", false);
            sync.syncSysTable("Lhgpsinfo", false);
            sync.syncSysTable("Lhadcd", false);
            sync.syncSysTable("Lhalias", false);
            sync.syncSysTable("Lhgroup", false);
            getData();

            reflashBtn.Enabled = true;

            MessageBox.Show("刷新成功！");
        }

        //清空界面控件
        private void clearScreen()
        {
            // Puts all seven action buttons in the disabled state; the grid's contents are left as
            // they are.
            btnLink.Enabled = false;
            btnAddLY.Enabled = false;
            btnLinkSX.Enabled = false;
            btnModifyUnit.Enabled = false;
            btnDelUnit.Enabled = false;

            btnAddPerson.Enabled = false;
            btnDelPerson.Enabled = false;
        }

        private void btnAddPerson_Click(object sender, EventArgs e)
        {
            // Enabled only for type "6" groups; when the form reports a save,
            // personAdd_saveSuccessEvent reloads the grid for the same node.
            LinkPersonFrom frm = new LinkPersonFrom(treeView1.SelectedNode.Tag as LHGroup);
            frm.saveSuccessEvent += new EventHandler(personAdd_saveSuccessEvent);
            frm.ShowDialog();
        }

        private void personAdd_saveSuccessEvent(object sender, EventArgs e)
        {
            TreeNode selectedNode = treeView1.SelectedNode;
            // Returns when nothing is selected or the node has no Tag.
            if (selectedNode == null || selectedNode.Tag == null)
            {
                return;
            }

            LHGroup group = selectedNode.Tag as LHGroup;
            getPersonList(group);
        }

        private void btnDelPerson_Click(object sender, EventArgs e)
        {
            //必须选中一行
            if (dataGridView1.SelectedRows.Count == 0)
            {
                // A selected grid row is required because the row's key fields identify the power
                // record to change.
                MessageBox.Show("没有选择任何条目，请选择！");
                return;
            }

            // 取出数据
            DataRow row = StaticUtil.getSelectRow(dataGridView1);
            // owner is read only to name the person in the confirmation prompt.
            String owner = StaticUtil.getDataRowValue(row, "owner");

            if (MessageBox.Show("确定要删除人员【" + owner + "】和当前流域的关联吗？", "删除提示", MessageBoxButtons.YesNo) == DialogResult.No)
            {
                return;
            }

            // 修改groupList，修改时间和人
            LHGpsPower lhGpsPower = new LHGpsPower();
            // As with lhalias, the key object and the entity are both filled from the same row
            // before the key is attached.
            LhgpspowerId id = new LhgpspowerId();
            StaticUtil.instanceObjFromRow(id, row);
            StaticUtil.instanceObjFromRow(lhGpsPower, row);
            lhGpsPower.id = id;

            // Unlinking only removes "|id|" for the selected group from groupList: a groupList of
            // "|12|" with group 12 becomes empty. The person's power row itself stays, so
            // getPersonList no longer finds them under this group.
            lhGpsPower.groupList = lhGpsPower.groupList.Replace("|" + (treeView1.SelectedNode.Tag as LHGroup).groupId + "|", "");
            if (StaticUtil.lhgpsInfo != null)
            {
                lhGpsPower.modifyUserId = StaticUtil.lhgpsInfo.gpsId;
                lhGpsPower.modifyUserName = StaticUtil.lhgpsInfo.owner;
            }
            else
            {
                lhGpsPower.modifyUserId = "-1";
                lhGpsPower.modifyUserName = "服务器";
            }
            lhGpsPower.modifytm = StaticUtil.getCurrentDate2();

            // The server update comes first; the local row is saved by gpsId and projectId only
            // after a non-empty response.
            String responseInfo = SoldeTec.saveOrUpdateInstanceToServer(lhGpsPower, "lhgpspower");
            if (responseInfo == null || responseInfo.Length == 0)
            {
                MessageBox.Show("提交服务器失败，请重试或联系系统管理员！");
                return;
            }

            LHSql.SaveInstanceToDB(lhGpsPower, "lhgpspower", new String[] { "gpsId", "projectId" });

            //刷新列表和树
            TreeNode node = treeView1.SelectedNode;
            LHGroup group = node.Tag as LHGroup;
            getPersonList(group);

            MessageBox.Show("删除关联成功！");
        }

        private void dataGridView1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Display text is replaced for four bound fields; the underlying DataTable values are
            // not changed. For roleList, "|2|5|" splits into "", "2", "5", ""; the empty pieces
            // are skipped, each id is looked up in roleListDt, and unknown ids are dropped
            // silently.
            if (dataGridView1.Columns[e.ColumnIndex].DataPropertyName.Equals("roleList"))
            {
                DataGridViewRow row = dataGridView1.Rows[e.RowIndex];
                DataRowView data = (DataRowView)row.DataBoundItem;
                DataRow dt = data.Row;
                String roleList = StaticUtil.getDataRowValue(dt, "roleList");
                String[] roleLists = roleList.Split('|');
                String value = "";
                foreach (String tempRoleId in roleLists)
                {
                    if (tempRoleId.Length > 0)
                    {
                        DataRow roleData = roleListDt.Rows.Find(tempRoleId);
                        if (roleData != null)
                        {
                            value = value + StaticUtil.getDataRowValue(roleData, "roleName") + "、";
                        }
                    }
                }

                // Removes the trailing separator, so roles 2 and 5 show as two names joined by one
                // "、".
                if (value.Length > 0)
                {
                    value = value.Substring(0, value.Length - 1);
                }

                e.Value = value;
            }

            if (dataGridView1.Columns[e.ColumnIndex].DataPropertyName.Equals("powerStatus"))
            {
                DataGridViewRow row = dataGridView1.Rows[e.RowIndex];
                DataRowView data = (DataRowView)row.DataBoundItem;
                DataRow dt = data.Row;
                String powerStatus = StaticUtil.getDataRowValue(dt, "powerStatus");

                // Only "1" and "0" get labels; any other value shows blank.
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

            if (dataGridView1.Columns[e.ColumnIndex].DataPropertyName.Equals("sex"))
            {
                DataGridViewRow row = dataGridView1.Rows[e.RowIndex];
                DataRowView data = (DataRowView)row.DataBoundItem;
                DataRow dt = data.Row;
                String sex = StaticUtil.getDataRowValue(dt, "sex");

                // "1" and "2" map to the two sex labels; anything else, including empty, shows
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

            if (dataGridView1.Columns[e.ColumnIndex].DataPropertyName.Equals("gpsType"))
            {
                DataGridViewRow row = dataGridView1.Rows[e.RowIndex];
                DataRowView data = (DataRowView)row.DataBoundItem;
                DataRow dt = data.Row;
                String gpsType = StaticUtil.getDataRowValue(dt, "gpsType");

                // gpsType is converted to int and used as an index into StaticUtil.terminalList,
                // so an empty or non-numeric value throws FormatException and an out-of-range
                // number throws when indexed.
                e.Value = StaticUtil.terminalList[Convert.ToInt32(gpsType)];
            }
        }

        private void btnAddHK_Click(object sender, EventArgs e)
        {
            // When an area node (LHAdcd) is selected, a temporary LHGroup is built whose groupId,
            // name and adcd all come from the area, so the new group is created under the area
            // code.
            LHGroup tempLHGroup = new LHGroup();
            if (treeView1.SelectedNode.Tag is LHGroup)
            {
                tempLHGroup = treeView1.SelectedNode.Tag as LHGroup;
            }
            else
            {
                LHAdcd tempLHAdcd = treeView1.SelectedNode.Tag as LHAdcd;
                tempLHGroup.groupId = tempLHAdcd.adcd;
                tempLHGroup.name = tempLHAdcd.name;
                tempLHGroup.adcd = tempLHAdcd.adcd;
            }

            // Mode 0 with type 4 opens the form for adding; both success events are subscribed, so
            // either result refreshes the tree.
            UnitAddFrom frm = new UnitAddFrom(tempLHGroup, 0, 4);
            frm.Text = "添加湖库";
            frm.addSuccessEvent += new EventHandler(addForm_addSuccessEvent);
            frm.saveSuccessEvent += new EventHandler(addForm_saveSuccessEvent);
            frm.ShowDialog();
        }

        private void btnAddLY_Click(object sender, EventArgs e)
        {
            // Same parent handling as btnAddHK_Click; AfterSelect enables this button for area
            // nodes and type "6" groups, and the new group gets type 6.
            LHGroup tempLHGroup = new LHGroup();
            if (treeView1.SelectedNode.Tag is LHGroup)
            {
                tempLHGroup = treeView1.SelectedNode.Tag as LHGroup;
            }
            else
            {
                LHAdcd tempLHAdcd = treeView1.SelectedNode.Tag as LHAdcd;
                tempLHGroup.groupId = tempLHAdcd.adcd;
                tempLHGroup.name = tempLHAdcd.name;
                tempLHGroup.adcd = tempLHAdcd.adcd;
            }

            UnitAddFrom frm = new UnitAddFrom(tempLHGroup, 0, 6);
            frm.Text = "添加水系";
            frm.addSuccessEvent += new EventHandler(addForm_addSuccessEvent);
            frm.saveSuccessEvent += new EventHandler(addForm_saveSuccessEvent);
            frm.ShowDialog();
        }

        /// <summary>
        /// 切换显示类型
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbSearthType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clears any value held in treeView1.Tag before the tree is rebuilt for the newly
            // chosen root.
            treeView1.Tag = null;
            getData();
        }

        /// <summary>
        /// 关联流域
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAddSX_Click(object sender, EventArgs e)
        {
            // 界面
            Form form = new Form();
            // A modal picker is built in code: a fixed tool window with a tree filled from another
            // root and filter, and an OK button whose Tag carries the tree so the shared
            // button_Click can find it.
            form.ShowIcon = false;
            form.MaximizeBox = false;
            form.MinimizeBox = false;
            form.Font = new Font("宋体", 10.5f);
            form.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            form.Text = "关联流域";
            form.StartPosition = FormStartPosition.CenterScreen;
            form.Size = new Size(400, 543);

            TreeView tree = new TreeView();
            tree.Size = new Size(398, 470);
            tree.Location = new Point(0, 0);
            form.Controls.Add(tree);

            //获取水系列表
            String parentAdcd = "00000110";
            String dictTypes = "0000010";
            StaticUtil.setLhAdcdTreeData(tree, parentAdcd, dictTypes, "", null, null, 7, false, "", true);

            Button okBtn = new Button();
            okBtn.Text = "确定";
            okBtn.Tag = tree;
            okBtn.Click += new EventHandler(button_Click);
            okBtn.Location = new Point(170, 480);
            form.Controls.Add(okBtn);

            form.ShowDialog();
        }

        /// <summary>
        /// 确定按钮执行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_Click(object sender, EventArgs e)
        {
            // The sender and its Tag are checked so the shared handler only acts on the OK buttons
            // these dialogs create.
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

            // Area nodes are rejected with a message; a node whose Tag is neither type does
            // nothing.
            if (tree.SelectedNode.Tag is LHAdcd)
            {
                MessageBox.Show("不能关联行政区划，请重新选择。");
                return;
            }

            if (tree.SelectedNode.Tag is LHGroup)
            {
                //关联
                if (linkGroup(tree.SelectedNode.Tag as LHGroup))
                {
                    (btn.Parent as Form).Close();
                    // The dialog closes only when linkGroup succeeds; on failure it stays open so
                    // the user can retry.
                    MessageBox.Show("关联成功。");
                }
            }
        }

        /// <summary>
        /// 添加LHGroup节点的LHUserTree关联
        /// </summary>
        private Boolean linkGroup(LHGroup lhgroup)
        {
            // The picked group is linked under the node selected in the main tree, not in the
            // picker; that node must hold an LHGroup. The key uses adcd "-1" and dictValue "0",
            // which the delete-link branch of btnDelUnit_Click matches on adcd '-1'. setAdcd comes
            // from the parent's adcd and sort is copied from the picked group.
            LHGroup parentGroup = (treeView1.SelectedNode.Tag as LHGroup);
            LHUserTree row = new LHUserTree();
            row.id = new LhusertreeId();
            row.id.adcd = "-1";
            row.id.dictValue = "0";
            row.id.groupId = lhgroup.groupId;
            row.id.parentId = parentGroup.groupId;
            row.id.projectId = StaticUtil.softID;
            row.id.setAdcd = parentGroup.adcd;

            row.delFlg = "0";
            row.modifytm = StaticUtil.getCurrentDate2();
            row.modifyUserId = StaticUtil.lhgpsInfo != null ? StaticUtil.lhgpsInfo.gpsId : "-1";
            row.modifyUserName = StaticUtil.lhgpsInfo != null ? StaticUtil.lhgpsInfo.owner : "服务器";
            row.sort = lhgroup.sort;

            String responseInfo = SoldeTec.saveOrUpdateInstanceToServer(row, "lhusertree");
            if (responseInfo == null || responseInfo.Length == 0)
            {
                MessageBox.Show("提交服务器失败，请重试或联系系统管理员！");
                return false;
            }

            // The six key columns must match those used when the link is soft-deleted, or the two
            // would write separate local rows.
            LHSql.SaveInstanceToDB(row, "lhusertree", new String[] { "adcd", "groupId", "parentId", "projectId", "setAdcd", "dictValue" });

            // A childless node gets an empty placeholder child so it can be expanded at all; a
            // node with children is collapsed and re-expanded to refresh.
            if (treeView1.SelectedNode.Nodes.Count == 0)
            {
                treeView1.SelectedNode.Nodes.Add(new TreeNode());
                treeView1.SelectedNode.ExpandAll();
            }
            else
            {
                treeView1.SelectedNode.Collapse();
                treeView1.SelectedNode.ExpandAll();
            }
            return true;
        }

        /// <summary>
        /// 关联shp按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkShp_Click(object sender, EventArgs e)
        {
            // After confirmation, every undeleted lhgroup of type 3, 4, 5 or 6 is loaded, whatever
            // node is selected and with no project filter, and each is given a pmid from
            // StaticUtil.ilhgisInterface.getPmid.
            if (MessageBox.Show("是否要关联此区域下的所有数据？此操作较慢，并且可能破坏已有数据，请慎重操作。", "系统提示", MessageBoxButtons.YesNo) == DialogResult.No)
            {
                return;
            }

            String sql = "select * from lhgroup where (type='3' or type='4' or type='5' or type='6') and delFlg='0'";
            DataTable dt = LHSql.GetDataTable(sql);
            if (dt == null || dt.Rows.Count == 0)
            {
                MessageBox.Show("没有数据！");
                return;
            }

            List<LHGroup> gList = new List<LHGroup>();
            foreach (DataRow row in dt.Rows)
            {
                LHGroup tempLHGroup = new LHGroup();
                StaticUtil.instanceObjFromRow(tempLHGroup, row);

                // 没有获取pmid的情况略过不保存
                tempLHGroup.pmid = StaticUtil.ilhgisInterface.getPmid(tempLHGroup);
                // Groups with a blank pmid are left out of both the server submit and the local
                // save, so the final count covers only groups that got one.
                if (string.IsNullOrWhiteSpace(tempLHGroup.pmid))
                {
                    continue;
                }
                gList.Add(tempLHGroup);
            }
            if (gList.Count == 0)
            {
                MessageBox.Show("没有获取到pmid数据！");

                return;
            }

            //提交
            String responseInfo = SoldeTec.saveOrUpdateInstanceListToServer(gList, "lhgroup");
            // The whole list goes to the server in one call; local rows, keyed by groupId, are
            // written only after a non-empty response.
            if (responseInfo == null || responseInfo.Length == 0)
            {
                MessageBox.Show("提交服务器失败，请重试或联系系统管理员！");
                return;
            }

            // 保存本地数据库
            foreach (LHGroup group in gList)
            {
                LHSql.SaveInstanceToDB(group, "lhgroup", new String[] { "groupId" });
            }

            MessageBox.Show("关联成功，一共关联了" + gList.Count + "条数据！");
        }

        private void btnLink_Click(object sender, EventArgs e)
        {
            // 界面
            Form form = new Form();
            // Builds the same picker as btnAddSX_Click with a different root and filter; both
            // route to button_Click, so the link is made the same way.
            form.ShowIcon = false;
            form.MaximizeBox = false;
            form.MinimizeBox = false;
            form.Font = new Font("宋体", 10.5f);
            form.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            form.Text = "关联河湖库渠";
            form.StartPosition = FormStartPosition.CenterScreen;
            form.Size = new Size(400, 543);

            TreeView tree = new TreeView();
            tree.Size = new Size(398, 470);
            tree.Location = new Point(0, 0);
            form.Controls.Add(tree);

            //获取水系列表
            String parentAdcd = "00011010"; 
            String dictTypes = "00011";
            StaticUtil.setLhAdcdTreeData(tree, parentAdcd, dictTypes, "", null, null, 7, false, "", true);

            Button okBtn = new Button();
            okBtn.Text = "确定";
            okBtn.Tag = tree;
            okBtn.Click += new EventHandler(button_Click);
            okBtn.Location = new Point(170, 480);
            form.Controls.Add(okBtn);

            form.ShowDialog();
        }
    }
}
