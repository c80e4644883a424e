/*
 * Lets the user tick people or devices in a tree and adds the current group to the groupList
 * column of their lhgpspower rows. The constructor stores the group. Load binds the terminal-type
 * list, which drives getData to rebuild the tree, then caches the rows already linked to the
 * group. Expanding a node re-checks its children from that cache. The confirm button walks the
 * tree for checked entries, adds the group to each row that lacks it, saves the rows to the server
 * when a project is set and then to the local database, raises saveSuccessEvent and closes.
 */
using MisaFen;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace LanviDor
{
    public partial class LinkPersonFrom : Form
    {
        /// <summary>
        /// Raised only after a save completes, just before the form closes.
        /// </summary>
        public event EventHandler saveSuccessEvent;

        LHGroup lhgroup = null;

        /// <summary>
        /// Rows already linked to the group, keyed by gpsID so that Rows.Find works; it is null
        /// until getSelectedPerson runs in Load.
        /// </summary>
        DataTable haveSelectedDT = null;

        public LinkPersonFrom(LHGroup _lhgroup)
        {
            InitializeComponent();

            lhgroup = _lhgroup;
        }

        private void LinkPersonFrom_Load(object sender, EventArgs e)
        {
            cbTerimalType.DataSource = StaticUtil.terminalList;
            cbTerimalType.SelectedIndex = 0;

            getSelectedPerson();
        }

        private void getData()
        {
            // Index 0 or any index past 9 keeps "1"; index n from 1 to 9 gives n zeros followed by
            // "1", so index 3 gives "0001".
            string terminalType = "1";

            switch (cbTerimalType.SelectedIndex)
            {
                case 1:
                    terminalType = "01";
                    break;
                case 2:
                    terminalType = "001";
                    break;
                case 3:
                    terminalType = "0001";
                    break;
                case 4:
                    terminalType = "00001";
                    break;
                case 5:
                    terminalType = "000001";
                    break;
                case 6:
                    terminalType = "0000001";
                    break;
                case 7:
                    terminalType = "00000001";
                    break;
                case 8:
                    terminalType = "000000001";
                    break;
                case 9:
                    terminalType = "0000000001";
                    break;
                default:
                    break;
            }

            StaticUtil.setLhAdcdTreeData(treeView1, "1110001", "111000", terminalType, null, null, 7, false, "", true);
            // Removing the handler before adding it keeps a single subscription, even though
            // getData runs on every selection change.
            treeView1.AfterExpand -= treeView1_AfterExpand;
            treeView1.AfterExpand += treeView1_AfterExpand;
        }

        private void cbTerimalType_SelectedIndexChanged(object sender, EventArgs e)
        {
            treeView1.Tag = null;
            getData();
        }

        /// <summary>
        /// 获取已经是选中的人员或设备
        /// </summary>
        private void getSelectedPerson()
        {
            // Group ids are stored wrapped in pipes, so the pattern matches whole ids only: group
            // 2 does not match "|12|".
            string sql = ("select * from lhgpspower where projectId='" + escapeSql(StaticUtil.softID) + "' and groupList like '%|" + escapeSql(lhgroup.groupId) + "|%' order by gpsType");
            haveSelectedDT = LHSql.GetDataTable(sql);
            // Rows.Find needs this key, and setting it throws if gpsID values repeat.
            haveSelectedDT.PrimaryKey = new DataColumn[] { haveSelectedDT.Columns["gpsID"] };
        }

        private void treeView1_AfterExpand(object sender, TreeViewEventArgs e)
        {
            TreeNode node = e.Node;

            if (node == null || node.Nodes == null || node.Nodes.Count == 0)
            {
                return;
            }

            foreach (TreeNode item in node.Nodes)
            {
                if (item.Tag != null && item.Tag is LHGpsInfo)
                {
                    LHGpsInfo gpsInfo = item.Tag as LHGpsInfo;
                    // Each expand resets the children's ticks to the stored links, so earlier
                    // manual ticks on those children are replaced.
                    DataRow dr = haveSelectedDT.Rows.Find(gpsInfo.gpsId);
                    if (dr != null)
                    {
                        item.Checked = true;
                    }
                    else
                    {
                        item.Checked = false;
                    }
                }
            }
        }

        private void treeView1_AfterCheck(object sender, TreeViewEventArgs e)
        {
            TreeNode node = e.Node;

            if (node == null || node.Nodes == null || node.Nodes.Count == 0)
            {
                return;
            }

            foreach (TreeNode item in node.Nodes)
            {
                if (item.Tag != null && item.Tag is LHGpsInfo)
                {
                    // Setting Checked raises AfterCheck again for the child, so the change spreads
                    // further down its branch.
                    item.Checked = node.Checked;
                }
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            string gpsidList = "";
            // Only the first root is searched, and the tree must have at least one root.
            getCheckedPerson(treeView1.Nodes[0], ref gpsidList);

            if (gpsidList.Length > 0)
            {
                // Drops the trailing comma, e.g. "'a','b'," becomes "'a','b'".
                gpsidList = gpsidList.Substring(0, gpsidList.Length - 1);
            }
            else
            {
                MessageBox.Show("未选中任何人员，请选择。");
                return;
            }

            List<LHGpsPower> listUpdateGpsPower = new List<LHGpsPower>();

            // The ids are already quoted and escaped by getCheckedPerson.
            string sql = "select * from lhgpspower where gpsid in (" + gpsidList + ") and projectId='" + escapeSql(StaticUtil.softID) + "'";
            DataTable gpsDt = LHSql.GetDataTable(sql);

            foreach (DataRow item in gpsDt.Rows)
            {
                string gropuList = StaticUtil.getDataRowValue(item, "groupList");

                // Rows that already list the group are left out. Otherwise the group is appended,
                // e.g. "|3|" becomes "|3||7|" for group 7.
                if (gropuList.IndexOf("|" + lhgroup.groupId + "|") <= -1)
                {
                    gropuList += "|" + lhgroup.groupId + "|";

                    LHGpsPower gpsPower = new LHGpsPower();
                    StaticUtil.instanceObjFromRow(gpsPower, item);
                    LhgpspowerId gpsPowerId = new LhgpspowerId();
                    // The key object is filled from the same row, and its gpsId and projectId are
                    // the key columns used for the local save.
                    StaticUtil.instanceObjFromRow(gpsPowerId, item);
                    gpsPower.id = gpsPowerId;
                    gpsPower.groupList = gropuList;
                    gpsPower.modifytm = StaticUtil.getCurrentDate2();
                    gpsPower.modifyUserId = StaticUtil.lhgpsInfo.gpsId;
                    gpsPower.modifyUserName = StaticUtil.lhgpsInfo.owner;

                    listUpdateGpsPower.Add(gpsPower);
                }
            }

            if (listUpdateGpsPower.Count > 0)
            {
                // The server is called only when a project is loaded. A null or empty reply stops
                // before any local write and leaves the form open.
                if (StaticUtil.lhproject != null)
                {
                    string result = SoldeTec.saveOrUpdateInstanceListToServer(listUpdateGpsPower, "lhgpspower");

                    if (result == null || result.Length == 0)
                    {
                        MessageBox.Show("提交服务器失败，请重试或联系系统管理员！");
                        return;
                    }
                }

                foreach (LHGpsPower item in listUpdateGpsPower)
                {
                    LHSql.SaveInstanceToDB(item, "lhgpspower", new string[] { "gpsId", "projectId" });
                }
            }

            // This message also appears when every checked row already had the group and nothing
            // was written.
            MessageBox.Show("保存成功！");

            if (saveSuccessEvent != null)
            {
                saveSuccessEvent(this, e);
            }

            this.Close();
        }

        /// <summary>
        /// 取得树中选中的人员
        /// </summary>
        private void getCheckedPerson(TreeNode node, ref string gpsidList)
        {
            if (node.Checked && node.Tag != null && node.Tag is LHGpsInfo)
            {
                // Each id is quoted and escaped, and a comma follows it.
                gpsidList += "'" + escapeSql(((LHGpsInfo)node.Tag).gpsId) + "',";
            }

            if (node.Nodes != null && node.Nodes.Count > 0)
            {
                foreach (TreeNode item in node.Nodes)
                {
                    // Depth-first recursion over every descendant, so checked entries at any depth
                    // are collected.
                    getCheckedPerson(item, ref gpsidList);
                }
            }
        }

        private static string escapeSql(object value)
        {
            // Doubles single quotes; a null value becomes an empty string.
            return Convert.ToString(value).Replace("'", "''");
        }
    }
}
