/*
 * Lists the entries under the dictionary key "system_user_tree" and, for the selected entry, shows
 * and edits a tree of LHUserTree records in treeView1. getData loads the list, syncing or creating
 * the parent dictionary record when needed, stores its id in parentDictId, binds the ListBox and
 * calls getTreeData, which fills treeView1 from the selected entry's dictValue. Node add, set and
 * delete each write the record to the server first, and touch the local database and the view only
 * when the server returns a non-empty string. The modal child dialogs pass state through Tag
 * properties: each OK button's Tag holds its TreeView or TextBox, and in the set dialog the sort
 * TextBox's Tag carries the chosen new parent id.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MisaFen;
using Newtonsoft.Json.Linq;
using LanviDor;
using PririRio.sync;

namespace Solvoria.Module
{
    public partial class UserTreeManager : UserControl, ILHmodule
    {
        /// <summary>
        /// dictID of the "system_user_tree" record, read in getData; btnAdd_Click uses it as
        /// parentId for new list entries. Null until getData reaches its lookup.
        /// </summary>
        string parentDictId = null;
        /// <summary>
        /// Read by button_Click to decide between a root node (parentId "0", added to
        /// treeView1.Nodes) and a child of treeView1.SelectedNode; the button handlers set it right
        /// before calling addNewNode.
        /// </summary>
        bool addRootFlg = false;
        public UserTreeManager()
        {
            InitializeComponent();
        }

        #region 接口方法

        /// <summary>
        /// ILHmodule callbacks; every one has an empty body, so the control does not react to them.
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

        #region 窗体加载

        /// <summary>
        /// Load handler; all data loading goes through getData.
        /// </summary>
        private void Adcd_Load(object sender, EventArgs e)
        {
            getData();
        }

        /// <summary>
        /// Loads the list in up to three tries: local read, then a Lhdict sync and a reread, then,
        /// if online, creating the parent record on the server. It then needs the parent's dictID
        /// from the local table before it binds the list; any failure either disables the whole
        /// control or returns with a message.
        /// </summary>
        private void getData()
        {
            // Stays hidden until getTreeData finds a non-empty selected value.
            panelInfo.Visible = false;
            List<LHDict> dictList = StaticUtil.getDictListByKey("system_user_tree");
            if (dictList == null)
            {
                SoldeTecSync lhSync = new SoldeTecSync();
                lhSync.syncSysTable("Lhdict", false);//先尝试从本地读取数据库，如果没有则同步数据库再尝试读取
                dictList = StaticUtil.getDictListByKey("system_user_tree");
            }
            // Still null after the sync; offline there is no way to create the record, so the
            // control is disabled.
            if (dictList == null)
            {
                if (!StaticUtil.isNetwork())
                {
                    MessageBox.Show("不能获取自定义树列表，请检查网络是否正常。");
                    this.Enabled = false;
                    return;
                }

                LHDict pDict = new LHDict();
                pDict.dictDesc = "";
                pDict.dictId = "";
                pDict.delFlg = "1";
                pDict.dictKey = "system_user_tree";
                pDict.dictName = "自定义树列表";
                pDict.dictValue = "";
                pDict.modifytm = StaticUtil.getCurrentDate2();
                pDict.modifyUserId = StaticUtil.lhgpsInfo.gpsId;
                pDict.modifyUserName = StaticUtil.lhgpsInfo.owner;
                pDict.parentId = "0";
                pDict.projectId = StaticUtil.softID;
                pDict.remark = "";
                pDict.sort = "0";
                // The server returns the new record id; a null or empty result leaves nothing
                // written locally and the list unbound.
                string dictInDB1 = SoldeTec.saveOrUpdateInstanceToServer(pDict, "lhdict");
                if (dictInDB1 == null || dictInDB1.Length == 0)
                {
                    MessageBox.Show("提交服务器失败，请重试或联系系统管理员！");
                    return;
                }
                // The server id goes into dictId before the local save, which uses dictID as its
                // key so the local row matches the server row.
                pDict.dictId = dictInDB1;
                LHSql.SaveInstanceToDB(pDict, "lhdict", new string[] { "dictID" });
                
                dictList = StaticUtil.getDictListByKey("system_user_tree");
            }
            // Reads the parent id back from the local table for this project; single quotes in
            // softID are doubled, and a null softID becomes an empty string.
            string sql = "select dictID from lhdict where dictKey='system_user_tree' and projectId='" + (StaticUtil.softID ?? "").Replace("'", "''") + "'";
            object keyidobj=LHSql.GetSingleValue(sql);
            // No local row means neither path produced the parent record, so the control is
            // disabled instead of binding a list whose new entries would have no parent.
            if (keyidobj == null || keyidobj.ToString().Length == 0)
            {
                MessageBox.Show("创建自定义树列表失败，请检查网络是否正常或联系系统管理员。");
                this.Enabled = false;
                return;
            }
            parentDictId = keyidobj.ToString();
            // dictValue becomes SelectedValue, the key that getTreeData, button_Click and
            // linklab_LinkClicked use to pick the tree.
            listBoxUserTree.DataSource = dictList;
            listBoxUserTree.DisplayMember = "dictName";
            listBoxUserTree.ValueMember = "dictValue";
            getTreeData();
        }

        #endregion

        #region 菜单界面库
        /// <summary>
        /// Forces a Lhdict sync before reloading, so entries changed elsewhere appear.
        /// </summary>
        private void reflashBtn_Click(object sender, EventArgs e)
        {
            SoldeTecSync lhSync = new SoldeTecSync();
            lhSync.syncSysTable("Lhdict", false);
            getData();
            MessageBox.Show("刷新成功！");
        }
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Mode 0 with a blank LHDict carrying only parentId; btnEdit_Click uses mode 1 with
            // the selected entry. Both reload everything through getData when saveSuccessEvent
            // fires.
            LanviDor.AddUserTree dlg = new LanviDor.AddUserTree(new LHDict() { parentId = parentDictId },0);
            dlg.saveSuccessEvent += new EventHandler(adduserTree_saveSuccessEvent);
            dlg.ShowDialog();
        }
        private void adduserTree_saveSuccessEvent(object sender, EventArgs e)
        {
            getData();
        }
        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (listBoxUserTree.SelectedItem == null)
            {
                MessageBox.Show("请选择一项进行编辑！");
                return;
            }
            LHDict sDict = listBoxUserTree.SelectedItem as LHDict;
            LanviDor.AddUserTree dlg = new LanviDor.AddUserTree(sDict, 1);
            dlg.saveSuccessEvent += new EventHandler(adduserTree_saveSuccessEvent);
            dlg.ShowDialog();
        }
        private void listBoxUserTree_SelectedIndexChanged(object sender, EventArgs e)
        {
            getTreeData();
        }
        /// <summary>
        /// Clears first so an empty or missing selection leaves an empty tree. The node buttons are
        /// disabled only while the tree loads.
        /// </summary>
        private void getTreeData()
        {
            treeView1.Nodes.Clear();
            if (listBoxUserTree.SelectedValue == null || listBoxUserTree.SelectedValue.ToString().Length == 0)
            {
                return;
            }
            btnAddNode.Enabled = false;
            btnSetNode.Enabled = false;
            btnDelNode.Enabled = false;
            // button_Click, btnSetNode_Click and btnDelNode_Click read Name and Tag from the nodes
            // this call builds, so they depend on how it fills them.
            StaticUtil.getLhUserTree(treeView1, StaticUtil.ADCD, listBoxUserTree.SelectedValue.ToString(),"");
            btnAddNode.Enabled = true;
            btnSetNode.Enabled = true;
            btnDelNode.Enabled = true;
            panelInfo.Visible = true;
            labelInfo.Text = "编辑【" + listBoxUserTree.Text + "】，" + "设置区域：" + StaticUtil.adcdName + "，获取树方法：StaticUtil.getLhUserTree(treeview1,StaticUtil.ADCD," + listBoxUserTree.SelectedValue + ",'')";
        }

        /// <summary>
        /// A selection is needed because button_Click uses treeView1.SelectedNode.Name as the new
        /// node's parentId.
        /// </summary>
        private void btnAddNode_Click(object sender, EventArgs e)
        {
            if (treeView1.SelectedNode == null)
            {
                MessageBox.Show("请选择一个节点。");
                return;
            }
            addRootFlg = false;
            addNewNode();
        }
        /// <summary>
        /// Builds a modal picker that shows the tree filled by setLhAdcdTreeData. The OK button's
        /// Tag holds that TreeView so button_Click can read the chosen item.
        /// </summary>
        private void addNewNode()
        {
            Form dlg = new Form();
            dlg.ShowIcon = false;
            dlg.MaximizeBox = false;
            dlg.MinimizeBox = false;
            dlg.Font = new System.Drawing.Font("宋体", 10.5F);
            dlg.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            dlg.Text = "选择节点";
            dlg.StartPosition = FormStartPosition.CenterScreen;
            dlg.Size = new Size(400, 543);
            TreeView tv = new TreeView();
            tv.Size = new Size(398, 470);
            tv.Location = new Point(0, 0);
            dlg.Controls.Add(tv);
            StaticUtil.setLhAdcdTreeData(tv, "11111111", "1111111", "", null, null, 7, false,"",true);

            Button ok = new Button();
            ok.Text = "确定";
            ok.Tag = tv;
            ok.Click += new EventHandler(button_Click);
            ok.Location = new Point(170, 480);
            dlg.Controls.Add(ok);
            dlg.ShowDialog();
        }
        /// <summary>
        /// Turns the item picked in the dialog into a new LHUserTree record, saves it to the server
        /// and then locally, and adds a matching node to treeView1 without reloading it.
        /// </summary>
        private void button_Click(object sender, EventArgs e)
        {
            Button btn = sender as Button;
            if (btn == null)
            {
                return;
            }
            TreeView tv = btn.Tag as TreeView;
            if (tv == null)
            {
                return;
            }
            if (tv.SelectedNode == null)
            {
                MessageBox.Show("请选择一项。");
                return;
            }
            string adcd = "";
            string groupId = "";
            string name = "";
            // An LHAdcd pick gives its adcd with groupId "0"; an LHGroup pick gives adcd "-1" with
            // its groupId. Any other Tag leaves both as empty strings.
            if (tv.SelectedNode.Tag is LHAdcd)
            {
                adcd = (tv.SelectedNode.Tag as LHAdcd).adcd;
                groupId = "0";
                name = (tv.SelectedNode.Tag as LHAdcd).name;
            }
            else if (tv.SelectedNode.Tag is LHGroup)
            {
                adcd = "-1";
                groupId = (tv.SelectedNode.Tag as LHGroup).groupId;
                name = (tv.SelectedNode.Tag as LHGroup).name;
            }

            LHUserTree newTreeNode = new LHUserTree();
            newTreeNode.id = new LhusertreeId();
            newTreeNode.id.adcd = adcd;
            newTreeNode.id.groupId = groupId;
            string parentId = "0";
            if (!addRootFlg)
            {
                parentId = treeView1.SelectedNode.Name;
            }
            newTreeNode.id.parentId = parentId;
            newTreeNode.id.projectId = StaticUtil.softID;
            newTreeNode.id.setAdcd = StaticUtil.ADCD;
            // Returning here leaves the picker open.
            if (listBoxUserTree.SelectedValue == null)
            {
                MessageBox.Show("请选择一项。");
                return;
            }
            newTreeNode.id.dictValue = listBoxUserTree.SelectedValue.ToString();
            newTreeNode.delFlg = "0";
            newTreeNode.modifytm = StaticUtil.getCurrentDate2();
            newTreeNode.modifyUserId = StaticUtil.lhgpsInfo.gpsId;
            newTreeNode.modifyUserName = StaticUtil.lhgpsInfo.owner;
            newTreeNode.sort = "0";

            // The local save keys on the six id fields, so the same item under another parent or
            // dictValue is a separate row.
            string result = SoldeTec.saveOrUpdateInstanceToServer(newTreeNode, "lhusertree");
            if (result == null || result.Length == 0)
            {
                MessageBox.Show("提交服务器失败，请重试或联系系统管理员！");
                return;
            }
            //插入本地数据库
            LHSql.SaveInstanceToDB(newTreeNode, "lhusertree", new string[] { "adcd", "groupId", "parentId", "projectId", "setAdcd", "dictValue" });

            TreeNode svrNode = new TreeNode();
            svrNode.Text = name;
            // Same rule as modifyParentbutton_Click: a 15-character adcd names the node, otherwise
            // groupId does. For example, an LHGroup pick has adcd "-1" (length 2), so the Name is
            // its groupId.
            if (adcd.Length == 15)
            {
                svrNode.Name = adcd;
            }
            else
            {
                svrNode.Name = groupId;
            }
            svrNode.Tag = newTreeNode;
            // Icons are copied from the picked item so the new node looks like it does in the
            // picker.
            svrNode.ImageKey = tv.SelectedNode.ImageKey;
            svrNode.SelectedImageKey = tv.SelectedNode.ImageKey;
            svrNode.ImageIndex = tv.SelectedNode.ImageIndex;
            svrNode.SelectedImageIndex = tv.SelectedNode.SelectedImageIndex;
            // Uses the flag set by the calling button; for a child, treeView1.SelectedNode is
            // still the node chosen before the dialog opened.
            if (!addRootFlg)
            {
                treeView1.SelectedNode.Nodes.Add(svrNode);
            }
            else
            {
                treeView1.Nodes.Add(svrNode);
            }
            ((btn.Parent as Form)).Close();
        }
        /// <summary>
        /// Opens a dialog that prefills the sort box from the node's LHUserTree.sort. Both the link
        /// and the OK button hold that TextBox in Tag: the parent picker writes the new parent id
        /// into its Tag, and modifybutton_Click reads it.
        /// </summary>
        private void btnSetNode_Click(object sender, EventArgs e)
        {
            if (treeView1.SelectedNode == null)
            {
                MessageBox.Show("请选择一项。");
                return;
            }
            Form dlg = new Form();
            dlg.ShowIcon = false;
            dlg.MaximizeBox = false;
            dlg.MinimizeBox = false;
            dlg.Font = new System.Drawing.Font("宋体", 10.5F);
            dlg.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            dlg.Text = "设置节点";
            dlg.StartPosition = FormStartPosition.CenterScreen;
            dlg.Size = new Size(400, 343);

            LinkLabel llab = new LinkLabel();
            llab.Text = "修改父节点";
            llab.Location = new Point(170, 80);
            dlg.Controls.Add(llab);
            llab.LinkClicked += linklab_LinkClicked;

            Label sortLabel = new Label();
            sortLabel.Text = "排序序号";
            sortLabel.TextAlign = ContentAlignment.MiddleRight;
            sortLabel.Location = new Point(80, 160);
            dlg.Controls.Add(sortLabel);
            TextBox sortTextbox = new TextBox();
            sortTextbox.Text = (treeView1.SelectedNode.Tag as LHUserTree).sort;
            sortTextbox.Location = new Point(200, 160);
            dlg.Controls.Add(sortTextbox);
            llab.Tag = sortTextbox;

            Button ok = new Button();
            ok.Text = "确定";
            ok.Tag = sortTextbox;
            ok.Click += new EventHandler(modifybutton_Click);
            ok.Location = new Point(170, 260);
            dlg.Controls.Add(ok);
            dlg.ShowDialog();
        }
        /// <summary>
        /// Shows the same user tree as treeView1 in a second modal picker. dlgTreeView.Tag is the
        /// sort TextBox, passed on from the link, so the chosen parent can be stored on it.
        /// </summary>
        private void linklab_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LinkLabel llab = sender as LinkLabel;
            Form dlg = new Form();
            dlg.ShowIcon = false;
            dlg.MaximizeBox = false;
            dlg.MinimizeBox = false;
            dlg.Font = new System.Drawing.Font("宋体", 10.5F);
            dlg.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            dlg.Text = "选择节点";
            dlg.StartPosition = FormStartPosition.CenterScreen;
            dlg.Size = new Size(400, 543);
            TreeView dlgTreeView = new TreeView();
            dlgTreeView.Size = new Size(398, 470);
            dlgTreeView.Location = new Point(0, 0);
            dlg.Controls.Add(dlgTreeView);
            StaticUtil.getLhUserTree(dlgTreeView, StaticUtil.ADCD, listBoxUserTree.SelectedValue.ToString(), "");
            dlgTreeView.Tag = llab.Tag;
            Button ok = new Button();
            ok.Text = "确定";
            ok.Tag = dlgTreeView;
            ok.Click += new EventHandler(modifyParentbutton_Click);
            ok.Location = new Point(170, 480);
            dlg.Controls.Add(ok);
            dlg.ShowDialog();
        }
        /// <summary>
        /// Stores the chosen node's key on the sort TextBox's Tag and closes the picker; nothing is
        /// saved until the set dialog's OK button.
        /// </summary>
        private void modifyParentbutton_Click(object sender, EventArgs e)
        {
            Button btn = sender as Button;
            TreeView tv = btn.Tag as TreeView;
            if (tv == null)
            {
                return;
            }
            if (tv.SelectedNode == null)
            {
                MessageBox.Show("请选择一项。");
                return;
            }

            LHUserTree curSelnode = tv.SelectedNode.Tag as LHUserTree;
            LHUserTree thisSelNode = treeView1.SelectedNode.Tag as LHUserTree;
            // A node counts as itself when both adcd and groupId match those of treeView1's
            // selected node.
            if (curSelnode.id.adcd.Equals(thisSelNode.id.adcd) && curSelnode.id.groupId.Equals(thisSelNode.id.groupId))
            {
                MessageBox.Show("不能将自己设置为父节点。");
                return;
            }
            // Same key rule as the node Name in button_Click: the adcd when it has 15 characters,
            // otherwise the groupId.
            string nowNodeStr = "";
            if (curSelnode.id.adcd.Length == 15)
            {
                nowNodeStr = curSelnode.id.adcd;
            }
            else
            {
                nowNodeStr = curSelnode.id.groupId;
            }
            TextBox parentTextbox = tv.Tag as TextBox;
            parentTextbox.Tag = nowNodeStr;

            (btn.Parent as Form).Close();
        }
        /// <summary>
        /// Saves the sort value and, if a new parent was picked, moves the node, then reloads the
        /// tree. The sort text must be non-blank and parse as an Int32; the parsed value is thrown
        /// away, so "12" passes while "1a" and "99999999999" fail.
        /// </summary>
        private void modifybutton_Click(object sender, EventArgs e)
        {
            Button btn = sender as Button;
            TextBox sortText = btn.Tag as TextBox;
            if (string.IsNullOrWhiteSpace(sortText.Text.Trim()))
            {
                MessageBox.Show("排序序号不能为空。");
                return;
            }
            try
            {
                Convert.ToInt32(sortText.Text.Trim());
            }
            catch
            {
                MessageBox.Show("保存失败，排序序号不是数字。");
                return;
            }
            //修改自己
            LHUserTree curSelnode = treeView1.SelectedNode.Tag as LHUserTree;
            curSelnode.sort = sortText.Text.Trim();
            curSelnode.modifytm = StaticUtil.getCurrentDate2();
            curSelnode.modifyUserId = StaticUtil.lhgpsInfo.gpsId;
            curSelnode.modifyUserName = StaticUtil.lhgpsInfo.owner;

            // oldNode and curSelnode are the same object, so the first save marks it deleted under
            // the old parentId. Then parentId and delFlg "0" are set and saved again; because
            // parentId is part of the local key, this writes a second row under the new parent.
            if (sortText.Tag != null)
            {
                //删除旧节点信息
                LHUserTree oldNode = treeView1.SelectedNode.Tag as LHUserTree;
                oldNode.delFlg = "1";
                oldNode.modifytm = StaticUtil.getCurrentDate2();
                oldNode.modifyUserId = StaticUtil.lhgpsInfo.gpsId;
                oldNode.modifyUserName = StaticUtil.lhgpsInfo.owner;
                string resultOld = SoldeTec.saveOrUpdateInstanceToServer(oldNode, "lhusertree");
                if (resultOld == null || resultOld.Length == 0)
                {
                    MessageBox.Show("提交服务器失败，请重试或联系系统管理员！");
                    return;
                }
                LHSql.SaveInstanceToDB(oldNode, "lhusertree", new string[] { "adcd", "groupId", "parentId", "projectId", "setAdcd", "dictValue" });
                //修改父节点一侧
                curSelnode.id.parentId = sortText.Tag.ToString();
                curSelnode.delFlg = "0";
            }
            
            // The tree is reloaded from the store rather than patched, so the moved node shows
            // under its new parent and in its new sort position.
            string result = SoldeTec.saveOrUpdateInstanceToServer(curSelnode, "lhusertree");
            if (result == null || result.Length == 0)
            {
                MessageBox.Show("提交服务器失败，请重试或联系系统管理员！");
                return;
            }
            //插入本地数据库
            LHSql.SaveInstanceToDB(curSelnode, "lhusertree", new string[] { "adcd", "groupId", "parentId", "projectId", "setAdcd", "dictValue" });
            getTreeData();
            MessageBox.Show("保存成功！");
            (btn.Parent as Form).Close();
        }

        /// <summary>
        /// Soft delete: the record is saved with delFlg "1", to the server first and then locally.
        /// Only this node's record is written, while removing it from the view also removes its
        /// child nodes.
        /// </summary>
        private void btnDelNode_Click(object sender, EventArgs e)
        {
            if (treeView1.SelectedNode == null)
            {
                MessageBox.Show("请选择一项。");
                return;
            }
            if (MessageBox.Show("确定要删除节点吗？", "系统提示", MessageBoxButtons.YesNo) == DialogResult.No)
            {
                return;
            }
            LHUserTree delnode = treeView1.SelectedNode.Tag as LHUserTree;
            delnode.delFlg = "1";
            delnode.modifytm = StaticUtil.getCurrentDate2();
            delnode.modifyUserId = StaticUtil.lhgpsInfo.gpsId;
            delnode.modifyUserName = StaticUtil.lhgpsInfo.owner;
            string result = SoldeTec.saveOrUpdateInstanceToServer(delnode, "lhusertree");
            if (result == null || result.Length == 0)
            {
                MessageBox.Show("提交服务器失败，请重试或联系系统管理员！");
                return;
            }
            //插入本地数据库
            LHSql.SaveInstanceToDB(delnode, "lhusertree", new string[] { "adcd", "groupId", "parentId", "projectId", "setAdcd", "dictValue" });

            // A root node has no Parent, so it is removed from treeView1.Nodes instead.
            if (treeView1.SelectedNode.Parent != null)
            {
                treeView1.SelectedNode.Parent.Nodes.Remove(treeView1.SelectedNode);
            }
            else
            {
                treeView1.Nodes.Remove(treeView1.SelectedNode);
            }
            MessageBox.Show("删除成功！");
        }

        /// <summary>
        /// No selection is needed because the new node gets parentId "0" and goes to the top level.
        /// </summary>
        private void btnAddRoot_Click(object sender, EventArgs e)
        {
            addRootFlg = true;
            addNewNode();
        }
        #endregion 菜单界面库
    }
}
