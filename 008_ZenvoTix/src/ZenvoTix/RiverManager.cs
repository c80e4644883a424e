/*
 * Shows a tree of river, lake and reservoir groups, built either by river organization or by
 * administrative division depending on the combo box, and a grid of the people and devices linked
 * to the selected group node. Selecting a node turns the edit buttons on or off and fills the
 * grid. The add and modify buttons open a UnitAddFrom dialog, whose success events collapse and
 * re-expand tree nodes or rebuild the whole tree. Deletes and unlinks first submit the changed
 * record through SoldeTec and write it to the local database with LHSql only if the server returns
 * a non-empty result. Every handler works on treeView1.SelectedNode, and the grid's role column is
 * translated with a role table loaded once in the constructor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using MisaFen;
using System.IO;
using Newtonsoft.Json;

namespace ZenvoTix
{
    public partial class RiverManager : UserControl , ILHmodule
    {
        /// <summary>
        /// Role id to role name lookup for the current project. It is keyed on roleID so that
        /// dataGridView1_CellFormatting can call Rows.Find. It is filled only in the constructor,
        /// so roles added later appear in the grid only after the control is created again.
        /// </summary>
        private DataTable roleListDt;

        /// <summary>
        /// InitializeComponent has to run first because the steps below touch linkShp and
        /// cbSearthType, and the designer code is what creates them.
        /// </summary>
        public RiverManager()
        {
            InitializeComponent();

            // The lhrolelist[0] check runs only when the GIS interface is set, because &&
            // short-circuits. Only the first role of the current user is checked, so the list must
            // have at least one entry at that point.
            if (MisaFen.StaticUtil.ilhgisInterface != null && MisaFen.StaticUtil.lhrolelist[0].roleCode.Equals("SYSTEM_MANAGER"))
            {
                //超级管理员。并且接口实例存在的时候
                linkShp.Visible = true;
            }

            // The designer has already attached cbSearthType_SelectedIndexChanged, so moving the
            // index from -1 to 0 raises that event and calls getData. The tree is therefore built
            // here and built again in Adcd_Load.
            cbSearthType.SelectedIndex = 0;

            // Loaded before any rows can be bound, so roleListDt is ready when the grid first
            // formats a roleList cell.
            getRoleList();
        }

        #region 自定义方法

        /// <summary>
        /// The ILHmodule notifications, from here to the end of the region, are all empty, so the
        /// host's module events do not change this control.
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

        #endregion

        /// <summary>
        /// Rebuilds the tree when the control loads, using whichever structure the combo box
        /// currently selects.
        /// </summary>
        private void Adcd_Load(object sender, EventArgs e)
        {
            getData();
        }

        private void getRoleList()
        {
            // Filters the roles by MisaFen.StaticUtil.softID, the same project id used by the
            // delete and count queries further down.
            string cmdText = "select roleID,roleName from lhrole where projectId='" + MisaFen.StaticUtil.softID + "'";

            roleListDt = MisaFen.LHSql.GetDataTable(cmdText);
            roleListDt.PrimaryKey = new DataColumn[] { roleListDt.Columns["roleID"] };
        }

        /// <summary>
        /// Index 0 builds the tree by river and lake organization, and any other index builds it by
        /// administrative division. The two calls differ only in their second argument.
        /// </summary>
        private void getData()
        {
            //河湖库数据结构
            if (cbSearthType.SelectedIndex == 0)
            {
                //第二层添加分组，添加河湖库
                StaticUtil.setLhAdcdTreeData(treeView1, "00011000", "0011100", "00000000", null, null, 7, false, "",true);
                
            }
            else
            {
                //行政区划结构
                StaticUtil.setLhAdcdTreeData(treeView1, "00011010", "0011100", "00000000", null, null, 7, false, "", true);
            }
        }

        /// <summary>
        /// Sets which buttons are enabled, based on the type of object in the node's Tag. Every
        /// other button handler depends on this, because the buttons start disabled and are only
        /// turned on here.
        /// </summary>
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            TreeNode selectNode = e.Node;
            LHGroup group= selectNode.Tag as LHGroup;
            // A node that is not an LHGroup, such as an administrative division node, can only
            // receive new river segments or lakes. Editing, deleting and linking people need a
            // group, so those buttons stay off.
            if (group==null)
            {
                //区划结构是行政区划的时候，可以添加
                btnAddUnit.Enabled = true;
                btnAddHK.Enabled = true;
                btnModifyUnit.Enabled = false;
                btnDelUnit.Enabled = false;
                btnAddPerson.Enabled = false;
                btnDelPerson.Enabled = false;
                //清空dataGridView的数据
                if (dataGridView1.DataSource != null)
                {
                    // The rows of the bound table are cleared instead of unbinding the grid, so
                    // the designer columns and their layout are kept while the grid shows nothing.
                    DataTable dt = dataGridView1.DataSource as DataTable;
                    dt.Clear();
                    dataGridView1.DataSource = dt;
                }
                return;
            }
            else
            {
                //分组节点
                btnAddUnit.Enabled = true;
                btnAddHK.Enabled = true;
                btnModifyUnit.Enabled = true;
                btnDelUnit.Enabled = true;
                btnAddPerson.Enabled = true;
                btnDelPerson.Enabled = true;

                // A group node turns on all six buttons and then reloads the grid with the people
                // linked to this group.
                getPersonList(group);
            }
        }

        private void getPersonList(LHGroup lhgroup)
        {
            // grouplist holds group ids wrapped in '|' characters, and the pattern '%|id|%'
            // matches only whole ids. For example, a grouplist of "|5|12|" matches group 12 but
            // not group 1 or group 2. Rows with powerStatus -1 are left out. The remaining rows
            // are sorted by rolelist and joined to lhgpsinfo on gpsid to get owner details.
            string cmdText = "select * from (select * from lhgpspower where grouplist like '%|" + lhgroup.groupId + "|%' and powerStatus<>-1 order by rolelist) aa INNER JOIN lhgpsinfo on aa.gpsid=lhgpsinfo.gpsID";

            DataTable dt = MisaFen.LHSql.GetDataTable(cmdText);

            // Binding a DataTable can add automatically generated columns for fields that no
            // designer column covers. Those generated columns are named after their fields.
            dataGridView1.DataSource = dt;

            // The designer columns are all named "Column…". Hiding every other column leaves only
            // the ten designer columns visible, even though SELECT * brings back many more fields.
            foreach (DataGridViewColumn col in dataGridView1.Columns)
            {
                if (col.Name.StartsWith("Column"))
                {
                    col.Visible = true;
                }
                else
                {
                    col.Visible = false;
                }
            }
        }

        /// <summary>
        /// A node is selected whenever this runs, because AfterSelect is the only place that
        /// enables the button and clearScreen disables it again.
        /// </summary>
        private void btnAddUnit_Click(object sender, EventArgs e)
        {
            LHGroup parentGroup = new LHGroup();
            // The dialog always receives an LHGroup as the parent. For a division node, a
            // temporary group is built whose groupId and adcd are both set to the division code.
            if(treeView1.SelectedNode.Tag is LHGroup)
            {
                parentGroup = treeView1.SelectedNode.Tag as LHGroup;
            }
            else
            {
                LHAdcd adcd=treeView1.SelectedNode.Tag as LHAdcd;
                parentGroup.groupId = adcd.adcd;
                parentGroup.name = adcd.name;
                parentGroup.adcd = adcd.adcd;
            }
            // The same dialog is used by the other add handlers, which differ only in the last
            // argument (4 for lakes here) and the window title. Modify passes 1 and the group's
            // own type instead.
            LanviDor.UnitAddFrom addForm = new LanviDor.UnitAddFrom(parentGroup, 0, 3);
            addForm.Text = "添加河渠";
            addForm.addSuccessEvent += addForm_addSuccessEvent;
            addForm.saveSuccessEvent += addForm_saveSuccessEvent;
            addForm.ShowDialog();
        }

        /// <summary>
        /// Runs after the dialog saves. It collapses and re-expands the parent of the selected node
        /// so that the parent's child list is redrawn. For a root node, which has no parent, it
        /// rebuilds the whole tree instead.
        /// </summary>
        void addForm_saveSuccessEvent(object sender, EventArgs e)
        {
            TreeNode parentNode = treeView1.SelectedNode.Parent;
            if (parentNode!=null)
            {
                parentNode.Collapse();
                parentNode.Expand();
            }
            else
            {
                // The buttons are disabled while the tree is rebuilt. This runs on the UI thread,
                // so no click can come in between these steps.
                reflashBtn.Enabled = false;
                clearScreen();
                getData();
                reflashBtn.Enabled = true;
            }
        }

        /// <summary>
        /// Chooses the narrowest refresh that will show the new child. If the selected node already
        /// has children, it re-expands that node. Otherwise, if the node has a parent, it
        /// re-expands the parent and then the node. A root node with no children gets a full
        /// rebuild.
        /// </summary>
        private void addForm_addSuccessEvent(object sender, EventArgs e)
        {
            TreeNode selectNode = treeView1.SelectedNode;
            if (selectNode.Nodes != null && selectNode.Nodes.Count > 0)
            {
                //当节点下面有子节点的时候才继续
                selectNode.Collapse();
                selectNode.Expand();
                return;
            }
            if (selectNode.Parent!=null)
            {
                //以前当前选中节点为父节点折叠
                selectNode.Parent.Collapse();

                selectNode.Parent.Expand();
                // The parent is expanded first so that the selected node is visible again before
                // it is expanded itself.
                selectNode.Expand();
                return;
            }

            reflashBtn.Enabled = false;
            clearScreen();
            getData();
            reflashBtn.Enabled = true;
        }

        private void btnModifyUnit_Click(object sender, EventArgs e)
        {
            // The button is only enabled on group nodes, so Tag is an LHGroup here. Mode 1 with
            // the group's own type opens the dialog to edit this record. No addSuccessEvent is
            // attached, so only saveSuccessEvent refreshes the tree.
            LHGroup group = treeView1.SelectedNode.Tag as LHGroup;
            LanviDor.UnitAddFrom addForm = new LanviDor.UnitAddFrom(group,1, Convert.ToInt32( group.type));
            addForm.Text = "修改信息";
            addForm.saveSuccessEvent += addForm_saveSuccessEvent;
            addForm.ShowDialog();
        }

        /// <summary>
        /// Checks run in this order: the user confirms, the group has no linked active people, the
        /// group has no live child groups with an alias in this project, and an alias row with adcd
        /// '-1' exists for it. Only then is the group soft-deleted.
        /// </summary>
        private void btnDelUnit_Click(object sender, EventArgs e)
        {
            LHGroup group = treeView1.SelectedNode.Tag as LHGroup;
            if (MessageBox.Show("确定要删除【" + treeView1.SelectedNode.Text + "】吗？", "删除提示", MessageBoxButtons.YesNo) == DialogResult.No)
            {
                return;
            }

            //判断当前组（以及流域）下是否有人员
            string cmdText = "select count(*) from lhgpspower where projectID='" + MisaFen.StaticUtil.softID + "' and groupList like '%|" + group.groupId + "|%' and powerStatus<>-1";
            // The count query uses the same '|id|' matching as getPersonList, but it also filters
            // on projectID.
            int num = Convert.ToInt32(MisaFen.LHSql.GetSingleValue(cmdText));
            if (num > 0)
            {
                MessageBox.Show("【" + treeView1.SelectedNode.Text + "】下存在人员，不能删除！");
                return;
            }

            //判断当前河渠下有无下级部门
            cmdText="select count(*) from (select * from lhgroup where parentID='"+group.groupId+"' and delFlg='0') lhgroup inner join lhalias on lhalias.groupID=lhgroup.groupID and lhalias.projectID='" + MisaFen.StaticUtil.softID + "' and lhalias.delFlg='0'";
            // Child groups count only if both the lhgroup row and its lhalias row for this project
            // have delFlg '0'.
            num = Convert.ToInt32(MisaFen.LHSql.GetSingleValue(cmdText));
            if (num > 0)
            {
                MessageBox.Show("【" + treeView1.SelectedNode.Text + "】下存在下级部门，不能删除！");
                return;
            }

            LHAlias alias=new LHAlias();
            //查询adcd==-1的数据
            cmdText = "select * from lhalias where adcd='-1' and groupId='" + group.groupId + "' and projectId='" + MisaFen.StaticUtil.softID + "'";
            DataTable dt = MisaFen.LHSql.GetDataTable(cmdText);
            // The record to delete is this group's alias row with adcd '-1'. Without it there is
            // nothing to mark as deleted, so the method stops.
            if (dt==null || dt.Rows.Count==0)
            {
                MessageBox.Show("未获取到别名表数据，请联系系统管理员！");
                return;
            }
            // The same row fills both the alias object and its separate composite key object. The
            // key is then attached so that the saves below can find the existing record.
            alias = (LHAlias)StaticUtil.instanceObjFromRow(alias, dt.Rows[0]);
            MisaFen.LhaliasId id = new LhaliasId();
            id = (LhaliasId)StaticUtil.instanceObjFromRow(id, dt.Rows[0]);
            alias.id = id;
            // The delete is only a flag set on the alias row. The lhgroup row is not changed here.
            alias.delFlg = "1";
            // With no current device user, the change is recorded against user id "-1" with the
            // name 服务器 (server).
            if (MisaFen.StaticUtil.lhgpsInfo != null)
            {
                alias.modifyUserId = MisaFen.StaticUtil.lhgpsInfo.gpsId;
                alias.modifyUserName = MisaFen.StaticUtil.lhgpsInfo.owner;
            }
            else
            {
                alias.modifyUserId = "-1";
                alias.modifyUserName = "服务器";
            }
            string result = SoldeTec.saveOrUpdateInstanceToServer(alias, "lhalias");
            // When the server returns a null or empty result, the method stops before the local
            // save, so the local database does not change.
            if (result == null || result.Length == 0)
            {
                //操作失败
                MessageBox.Show("提交服务器失败，请重试或联系系统管理员！");
                return;
            }
            // Writes the alias locally, matched on adcd, groupId and projectId.
            LHSql.SaveInstanceToDB(alias, "lhalias", new string[] { "adcd", "groupId", "projectId" });

            // The node is removed from its parent's Nodes, so the tree is updated without a
            // reload.
            treeView1.SelectedNode.Parent.Nodes.Remove(treeView1.SelectedNode);
            MessageBox.Show("删除成功！");
        }

        /// <summary>
        /// Pulls the five tables in the order shown and then rebuilds the tree. It runs on the UI
        /// thread, so the success message appears only after all syncs and the rebuild are done.
        /// </summary>
        private void reflashBtn_Click(object sender, EventArgs e)
        {
            reflashBtn.Enabled = false;
            clearScreen();
            PririRio.sync.SoldeTecSync syc = new PririRio.sync.SoldeTecSync();
            syc.syncSysTable("Lhgpspower", false);
            syc.syncSysTable("Lhgpsinfo", false);
            syc.syncSysTable("Lhadcd", false);
            syc.syncSysTable("Lhalias", false);
            syc.syncSysTable("Lhgroup", false);

            getData();
            reflashBtn.Enabled = true;

            MessageBox.Show("刷新成功！");
        }

        /// <summary>
        /// Only disables the edit buttons. The grid keeps its rows until the next selection.
        /// </summary>
        private void clearScreen()
        {
            btnAddUnit.Enabled = false;
            btnAddHK.Enabled = false;
            btnModifyUnit.Enabled = false;
            btnDelUnit.Enabled = false;
            btnAddPerson.Enabled = false;
            btnDelPerson.Enabled = false;
        }

        private void btnAddPerson_Click(object sender, EventArgs e)
        {
            // The button is enabled only on group nodes, so the dialog always gets a non-null
            // group.
            LanviDor.LinkPersonFrom addPersonForm = new LanviDor.LinkPersonFrom(treeView1.SelectedNode.Tag as LHGroup);
            addPersonForm.saveSuccessEvent += personAdd_saveSuccessEvent;
            addPersonForm.ShowDialog();
        }

        /// <summary>
        /// Reloads the grid for the group that is still selected. The guard returns early if the
        /// selection or its Tag has gone.
        /// </summary>
        void personAdd_saveSuccessEvent(object sender, EventArgs e)
        {
            TreeNode selectNode = treeView1.SelectedNode;
            if (selectNode == null || selectNode.Tag == null)
            {
                return;
            }
            LHGroup group = selectNode.Tag as LHGroup;
            getPersonList(group);
        }

        private void btnDelPerson_Click(object sender, EventArgs e)
        {
            // The grid uses MultiSelect = false and FullRowSelect, so at most one row can be
            // selected here.
            if (dataGridView1.SelectedRows.Count==0)
            {
                MessageBox.Show("没有选择任何条目，请选择！");
                return;
            }

            DataRow dr = StaticUtil.getSelectRow(dataGridView1);
            string owner = StaticUtil.getDataRowValue(dr, "owner");

            if (MessageBox.Show("确定要删除人员【" + owner + "】和当前流域的关联吗？", "删除提示", MessageBoxButtons.YesNo) == DialogResult.No)
            {
                return;
            }
            LHGpsPower gpsPower = new LHGpsPower();
            MisaFen.LhgpspowerId id = new LhgpspowerId();
            // Fills both the power record and its key object from the same selected grid row,
            // which holds the joined lhgpspower and lhgpsinfo fields.
            StaticUtil.instanceObjFromRow(id, dr);
            StaticUtil.instanceObjFromRow(gpsPower, dr);
            gpsPower.id = id;

            // Unlinks the person by removing the substring "|groupId|" from groupList. This is the
            // same wrapped form that getPersonList searches for.
            gpsPower.groupList = gpsPower.groupList.Replace("|" + (treeView1.SelectedNode.Tag as LHGroup).groupId + "|", "");
            if (MisaFen.StaticUtil.lhgpsInfo != null)
            {
                gpsPower.modifyUserId = MisaFen.StaticUtil.lhgpsInfo.gpsId;
                gpsPower.modifyUserName = MisaFen.StaticUtil.lhgpsInfo.owner;
            }
            else
            {
                gpsPower.modifyUserId = "-1";
                gpsPower.modifyUserName = "服务器";
            }
            gpsPower.modifytm = MisaFen.StaticUtil.getCurrentDate2();

            // The record is sent to the server first. The local write below runs only if the
            // result is non-empty.
            string result = SoldeTec.saveOrUpdateInstanceToServer(gpsPower, "lhgpspower");
            if (result == null || result.Length == 0)
            {
                //操作失败
                MessageBox.Show("提交服务器失败，请重试或联系系统管理员！");
                return;
            }
            // Writes the record locally, matched on gpsId and projectId.
            MisaFen.LHSql.SaveInstanceToDB(gpsPower, "lhgpspower", new string[] { "gpsId", "projectId" });

            TreeNode selectNode = treeView1.SelectedNode;
            LHGroup group = selectNode.Tag as LHGroup; ;

            // Reloading the grid removes the unlinked person, because their groupList no longer
            // contains this group's wrapped id.
            getPersonList(group);

            MessageBox.Show("删除关联成功！");
        }

        /// <summary>
        /// Converts stored codes into display text for four columns, which are found by
        /// DataPropertyName. The underlying row data is not changed.
        /// </summary>
        private void dataGridView1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (dataGridView1.Columns[e.ColumnIndex].DataPropertyName.Equals("roleList"))
            {
                DataGridViewRow row = dataGridView1.Rows[e.RowIndex];
                DataRowView dataRowView = row.DataBoundItem as DataRowView;
                DataRow dr = dataRowView.Row;

                string dataVal = StaticUtil.getDataRowValue(dr, "roleList");
                // roleList is a '|'-separated list. "|r1|r2|" splits into "", "r1", "r2", "". The
                // empty pieces are skipped, and ids not found in roleListDt are dropped.
                string[] vals = dataVal.Split('|');
                string resultVal = "";

                foreach (string item in vals)
                {
                    if (item.Length > 0)
                    {
                        DataRow role = roleListDt.Rows.Find(item);
                        if (role != null)
                        {
                            resultVal += StaticUtil.getDataRowValue(role, "roleName") + "、";
                        }

                    }
                }
                if (resultVal.Length > 0)
                {
                    // Removes the trailing "、". For example, "name1、name2、" becomes "name1、name2".
                    resultVal = resultVal.Substring(0, resultVal.Length - 1);
                }
                e.Value = resultVal;
            }
            else if (dataGridView1.Columns[e.ColumnIndex].DataPropertyName.Equals("powerStatus"))
            {
                DataGridViewRow row = dataGridView1.Rows[e.RowIndex];
                DataRowView dataRowView = row.DataBoundItem as DataRowView;
                DataRow dr = dataRowView.Row;

                string dataVal = StaticUtil.getDataRowValue(dr, "powerStatus");
                // "1" is shown as 正常 (normal) and "0" as 禁用 (disabled). Any other value is shown
                // as an empty cell.
                if (dataVal.Equals("1"))
                {
                    e.Value = "正常";
                }
                else if (dataVal.Equals("0"))
                {
                    e.Value = "禁用";
                }
                else
                {
                    e.Value = "";
                }
            }
            else if (dataGridView1.Columns[e.ColumnIndex].DataPropertyName.Equals("sex"))
            {
                DataGridViewRow row = dataGridView1.Rows[e.RowIndex];
                DataRowView dataRowView = row.DataBoundItem as DataRowView;
                DataRow dr = dataRowView.Row;

                string dataVal = StaticUtil.getDataRowValue(dr, "sex");
                // "1" is shown as 男 (male) and "2" as 女 (female). Any other value, including an
                // empty one, is shown as "-".
                if (dataVal.Equals("1"))
                {
                    e.Value = "男";
                }
                else if (dataVal.Equals("2"))
                {
                    e.Value = "女";
                }
                else
                {
                    e.Value = "-";
                }
            }
            else if (dataGridView1.Columns[e.ColumnIndex].DataPropertyName.Equals("gpsType"))
            {
                DataGridViewRow row = dataGridView1.Rows[e.RowIndex];
                DataRowView dataRowView = row.DataBoundItem as DataRowView;
                DataRow dr = dataRowView.Row;

                string dataVal = StaticUtil.getDataRowValue(dr, "gpsType");
                // The gpsType code is converted to an integer and used directly as an index into
                // terminalList.
                e.Value=MisaFen.StaticUtil.terminalList[Convert.ToInt32(dataVal)];
            }
        }

        /// <summary>
        /// Works the same way as btnAddUnit_Click, but passes 4 and uses the title 添加湖库 (add lake
        /// or reservoir).
        /// </summary>
        private void btnAddHK_Click(object sender, EventArgs e)
        {
            LHGroup parentGroup = new LHGroup();
            if (treeView1.SelectedNode.Tag is LHGroup)
            {
                parentGroup = treeView1.SelectedNode.Tag as LHGroup;
            }
            else
            {
                LHAdcd adcd = treeView1.SelectedNode.Tag as LHAdcd;
                parentGroup.groupId = adcd.adcd;
                parentGroup.name = adcd.name;
                parentGroup.adcd = adcd.adcd;
            }
            LanviDor.UnitAddFrom addForm = new LanviDor.UnitAddFrom(parentGroup, 0, 4);
            addForm.Text = "添加湖库";
            addForm.addSuccessEvent += addForm_addSuccessEvent;
            addForm.saveSuccessEvent += addForm_saveSuccessEvent;
            addForm.ShowDialog();
        }

        private void btnAddLY_Click(object sender, EventArgs e)
        {
            LHGroup parentGroup = new LHGroup();
            if (treeView1.SelectedNode.Tag is LHGroup)
            {
                parentGroup = treeView1.SelectedNode.Tag as LHGroup;
            }
            else
            {
                LHAdcd adcd = treeView1.SelectedNode.Tag as LHAdcd;
                parentGroup.groupId = adcd.adcd;
                parentGroup.name = adcd.name;
                parentGroup.adcd = adcd.adcd;
            }
            LanviDor.UnitAddFrom addForm = new LanviDor.UnitAddFrom(parentGroup, 0, 5);
            addForm.Text = "添加流域";
            addForm.addSuccessEvent += addForm_addSuccessEvent;
            addForm.saveSuccessEvent += addForm_saveSuccessEvent;
            addForm.ShowDialog();
        }

        private void cbSearthType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Resets treeView1.Tag before the tree is rebuilt in the newly chosen structure.
            treeView1.Tag = null;
            getData();
        }

        private void btnAddSX_Click(object sender, EventArgs e)
        {
            LHGroup parentGroup = new LHGroup();
            if (treeView1.SelectedNode.Tag is LHGroup)
            {
                parentGroup = treeView1.SelectedNode.Tag as LHGroup;
            }
            else
            {
                LHAdcd adcd = treeView1.SelectedNode.Tag as LHAdcd;
                parentGroup.groupId = adcd.adcd;
                parentGroup.name = adcd.name;
                parentGroup.adcd = adcd.adcd;
            }
            LanviDor.UnitAddFrom addForm = new LanviDor.UnitAddFrom(parentGroup, 0, 6);
            addForm.Text = "添加水系";
            addForm.addSuccessEvent += addForm_addSuccessEvent;
            addForm.saveSuccessEvent += addForm_saveSuccessEvent;
            addForm.ShowDialog();
        }

        private void modifycode()
        {
            //导入区划数据，使用此方法修改编码
            StreamReader sr = new StreamReader(@"e:\code.txt", Encoding.Default);

            String line;//记录每一行读取的vlaue
            List<LHAdcd> dataList = new List<LHAdcd>();
            List<LHAlias> aliasList = new List<LHAlias>();

            //对区划子字典，进行缓冲
            Hashtable buffAdcdHt = new Hashtable();

            while ((line = sr.ReadLine()) != null)
            {
                String[] strs = line.ToString().Split(',');
                if (strs.Length == 2)
                {
                    String name = strs[0].Trim();
                    String code = strs[1].Trim();
                    code = StaticUtil.get15Adcd(code);

                    //查询编码的数据库是否已存在
                    string cmdText = "select * from lhadcd where adcd='"+code+"'";
                    DataTable dt = MisaFen.LHSql.GetDataTable(cmdText);

                    LHAdcd adcd=new LHAdcd();
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        //编码数据在数据库中已存在，打印在日志中，录入名称不做修改
                        DataRow dr = dt.Rows[0];
                        StaticUtil.instanceObjFromRow(adcd, dr);
                        LHLog.WriteLine("区划编码：" + code + "已存在，原名称【" + StaticUtil.getDataRowValue(dr, "name") + "】，现名称【" + name + "】");
                    }
                    else
                    {
                        adcd.adcd = code;
                        adcd.baseAdcd = "";
                        adcd.delFlg = "0";
                        adcd.level = StaticUtil.getLevelBydcd(code);
                        adcd.projectType = "";
                        adcd.sort = "0";
                        String weatherId = "";

                        string bufCode = code.Substring(0, 6);
                        if (buffAdcdHt.ContainsKey(bufCode))
                        {
                            weatherId = buffAdcdHt[bufCode].ToString();
                        }
                        else
                        {
                            //查询县级天气的id
                            cmdText = "select weatherId from lhadcd where adcd='" + StaticUtil.get15Adcd(bufCode) + "'";
                            object val = MisaFen.LHSql.GetSingleValue(cmdText);
                            if (val != null && val.ToString().Length > 0)
                            {
                                weatherId = val.ToString();
                                buffAdcdHt.Add(bufCode, weatherId);
                            }
                        }

                        adcd.weatherId = weatherId;
                        
                    }

                    adcd.modifytm = StaticUtil.getCurrentDate2();
                    adcd.modifyUserId = StaticUtil.lhgpsInfo.gpsId;
                    adcd.modifyUserName = StaticUtil.lhgpsInfo.owner;
                    adcd.name = name;

                    dataList.Add(adcd);


                    LHAlias alias = new LHAlias();
                    alias.id = new LhaliasId();
                    alias.id.adcd = code;
                    alias.id.groupId = "0";
                    alias.id.projectId = StaticUtil.softID;
                    alias.alias = name;
                    alias.delFlg = "0";
                    alias.level = adcd.level;
                    alias.modifytm = StaticUtil.getCurrentDate2();
                    alias.modifyUserId = StaticUtil.lhgpsInfo.gpsId;
                    alias.modifyUserName = StaticUtil.lhgpsInfo.owner;
                    alias.roleId = "";
                    alias.sort = "0";
                    alias.type = "9";
                    aliasList.Add(alias);
                }
            }
            sr.Close();

            //先向服务器提交
            string result = SoldeTec.saveOrUpdateInstanceListToServer(dataList, "lhadcd");
            if (result == null || result.Length == 0)
            {
                MessageBox.Show("提交服务器失败，请重试或联系系统管理员！");
                return;
            }
            result = SoldeTec.saveOrUpdateInstanceListToServer(aliasList, "lhalias");
            if (result == null || result.Length == 0)
            {
                MessageBox.Show("提交服务器失败，请重试或联系系统管理员！");
                return;
            }

            //服务器提交成功后，向本地进行保存
            foreach (LHAdcd adcd in dataList)
            {
                LHSql.SaveInstanceToDB(adcd, "lhadcd", new string[] { "adcd" });
            }
            foreach (LHAlias alias in aliasList)
            {
                LHSql.SaveInstanceToDB(alias, "lhalias", new string[] { "adcd", "groupId", "projectId" });
            }

            MessageBox.Show("导入完成");
        }

        /// <summary>
        /// Visible only when the constructor's check for a GIS interface and a SYSTEM_MANAGER role
        /// passes. It asks the GIS interface for a pmid for every live group of type 3, 4, 5 or 6,
        /// and saves only the groups that receive a non-blank pmid.
        /// </summary>
        private void linkShp_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("是否要关联此区域下的所有数据？此操作较慢，并且可能破坏已有数据，请慎重操作。", "系统提示", MessageBoxButtons.YesNo) == DialogResult.No)
            {
                return;
            }

            //查询所有湖库或者河渠的数据
            string cmdText = "select * from lhgroup where (type='3' or type='4' or type='5' or type='6') and delFlg='0'";
            DataTable dt = LHSql.GetDataTable(cmdText);
            if (dt == null || dt.Rows.Count == 0)
            {
                MessageBox.Show("没有数据！");
                return;
            }

            List<LHGroup> list = new List<LHGroup>();
            foreach (DataRow dr in dt.Rows)
            {
                LHGroup group = new LHGroup();
                StaticUtil.instanceObjFromRow(group, dr);

                // Each group is filled from its row before the call, so getPmid receives all of
                // the group's stored fields.
                group.pmid = MisaFen.StaticUtil.ilhgisInterface.getPmid(group);

                if (!string.IsNullOrWhiteSpace(group.pmid))
                {
                    list.Add(group);
                }
            }
            // If no group received a pmid, nothing is sent to the server.
            if (list.Count == 0)
            {
                MessageBox.Show("没有获取到pmid数据！");
                return;
            }

            //先向服务器提交
            string result = SoldeTec.saveOrUpdateInstanceListToServer(list, "lhgroup");
            if (result == null || result.Length == 0)
            {
                MessageBox.Show("提交服务器失败，请重试或联系系统管理员！");
                return;
            }

            //服务器提交成功后，向本地进行保存
            foreach (LHGroup entity in list)
            {
                // Writes each group locally, matched on groupId.
                LHSql.SaveInstanceToDB(entity, "lhgroup", new string[] { "groupId" });
            }

            MessageBox.Show("关联成功，一共关联了" + list.Count + "条数据！");
        }

        private void btnLink_Click(object sender, EventArgs e)
        {
        }

        private void btnAddGroup_Click(object sender, EventArgs e)
        {
            LHGroup parentGroup = new LHGroup();
            if (treeView1.SelectedNode.Tag is LHGroup)
            {
                parentGroup = treeView1.SelectedNode.Tag as LHGroup;
            }
            else
            {
                LHAdcd adcd = treeView1.SelectedNode.Tag as LHAdcd;
                parentGroup.groupId = adcd.adcd;
                parentGroup.name = adcd.name;
                parentGroup.adcd = adcd.adcd;
            }
            LanviDor.UnitAddFrom addForm = new LanviDor.UnitAddFrom(parentGroup, 0, 2);
            addForm.Text = "添加分组";
            addForm.addSuccessEvent += addForm_addSuccessEvent;
            addForm.saveSuccessEvent += addForm_saveSuccessEvent;
            addForm.ShowDialog();
        }
    }
}
