/*
 * Provides an editor for administrative-division aliases: a tree on the left and a detail box on
 * the right where a node's name, sort number and icon can be changed, a child can be added, or the
 * node can be deleted. Selecting a node loads its lhalias row into currentAlias and the form.
 * btnAdd switches the form into add mode by enabling the code box, and btnSave checks that flag to
 * choose between inserting and updating. Each write goes to the server first through SoldeTec and
 * is copied into the local database through LHSql only when the server returns a non-empty result.
 * The icon strip is built once on load, and the chosen role id lives in panelImageList.Tag.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MisaFen;

namespace Solvoria.Module {
    public partial class AdcdUserManager : UserControl,ILHmodule {
        /// <summary>
        /// Alias row being shown or edited; setAdcdData and btnSave fill it, and btnSave and btnDel
        /// send it.
        /// </summary>
        private LHAlias currentAlias = null;
        /// <summary>
        /// Icon with Tag "0", created in getRoleType; it is checked whenever no role icon matches,
        /// and setAdcdData sets its picture from the node's level.
        /// </summary>
        private ZenvoTix.UnitAandPerson.SelectImage defaultImg;
        /// <summary>
        /// Parent chosen by btnAdd; btnSave reads its code to get the prefix that a new child code
        /// must start with.
        /// </summary>
        private LHAdcd parentAdcd = null;

        public AdcdUserManager() {
            InitializeComponent();
        }

        /// <summary>
        /// The ILHmodule hooks below have empty bodies, so the host's activation, panel and
        /// picture-mode calls leave this control unchanged.
        /// </summary>
        public void loadGESuccess() {
        }

        public void activeFunction() {
        }

        public void inactiveFunction() {
        }

        public void leftPanelClose() {
        }

        public void leftPanelOpen() {
        }

        public void enterOutPicMode() {
        }

        public void exitOutPicMode() {
        }

        private void Adcd_Load(object sender, EventArgs e) {
            // The icon strip must exist before any node is selected, because setAdcdData writes to
            // defaultImg and setSelectedRole reads panelImageList.Tag.
            getRoleType();
            getData();
        }

        private void getData() {
            // Loads the tree through StaticUtil with fixed arguments; Load and the refresh button
            // both call this.
            StaticUtil.setLhAdcdTreeData(treeView1, "00000010", "000000", "", null, null, 7, false, "", true);
        }

        private void reflashBtn_Click(object sender, EventArgs e) {
            // Syncs the Lhadcd and Lhalias tables before the tree is rebuilt, so the reload reads
            // fresh local data.
            PririRio.sync.SoldeTecSync lss = new PririRio.sync.SoldeTecSync();
            lss.syncSysTable("Lhadcd",false);
            lss.syncSysTable("Lhalias",false);
            getData();
            // The old selection is gone after the rebuild, so the detail box is hidden until a
            // node is picked again.
            groupBoxInfo.Visible = false;
            MessageBox.Show("刷新成功！");
        }

        private void getRoleType() {
            // Default icon first, with Tag "0", so role id "0" selects it and it stays in front of
            // the loaded role icons.
            defaultImg = new ZenvoTix.UnitAandPerson.SelectImage();
            defaultImg.Tag = "0";
            panelImageList.Controls.Add(defaultImg);
            defaultImg.selectedEvent += new EventHandler(PanelImg_selectedEvent);

            // Only roles of type 100 for the current project become choosable icons.
            string sql = "select roleID,sourceID from lhrole where roleType=100 and projectid='" + StaticUtil.softID + "'";
            DataTable dt = LHSql.GetDataTable(sql);
            if (dt != null && dt.Rows.Count > 0) {
                string sourceId;
                Image img;
                ZenvoTix.UnitAandPerson.SelectImage panelImg;
                foreach (DataRow dr in dt.Rows) {
                    sourceId = StaticUtil.getDataRowValue(dr, "sourceID");
                    img = StaticUtil.getImageFromSourceID(sourceId);
                    // Roles whose source gives no image are skipped and get no icon.
                    if (img != null) {
                        panelImg = new ZenvoTix.UnitAandPerson.SelectImage();
                        panelImg.BackgroundImage = img;
                        panelImg.Tag = StaticUtil.getDataRowValue(dr, "roleID");
                        panelImageList.Controls.Add(panelImg);
                        panelImg.selectedEvent += new EventHandler(PanelImg_selectedEvent);
                    }
                }
            }
            // The add link is added last, and addlink_Click depends on that when it places new
            // icons just before it.
            LinkLabel addlink = new LinkLabel();
            addlink.Text = "添加";
            addlink.Padding = new Padding(0, 9, 0, 0);
            panelImageList.Controls.Add(addlink);
            addlink.Click += new EventHandler(addlink_Click);
        }

        private void addlink_Click(object sender, EventArgs e) {
            try {
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.Filter = "图片文件(png)|*.png;";
                if (ofd.ShowDialog() == DialogResult.OK) {
                    Image img = StaticUtil.getImageFromFilePath(ofd.FileName);
                    // Either side over 128 rejects the file; for example 130x20 fails while
                    // 128x128 passes.
                    if (img.Size.Width > 128 || img.Size.Height > 128) {
                        MessageBox.Show("选择的图片文件过大，为了提高显示效率，请选择128X128以下的图片，推荐20X20大小。");
                        return;
                    }

                    // The image is stored as a base64 source record; the id returned by the server
                    // becomes its sourceId before the local copy is saved.
                    LHSource source = new LHSource();
                    source.content = StaticUtil.ImageToBase64String(img);
                    source.delFlg = "0";
                    source.modifytm = StaticUtil.getCurrentDate2();
                    source.modifyUserId = StaticUtil.lhgpsInfo.gpsId;
                    source.modifyUserName = StaticUtil.lhgpsInfo.owner;
                    source.projectId = StaticUtil.softID;
                    source.remark = "";
                    source.sort = "0";
                    source.sourceName = "单位树图标";
                    string msg = SoldeTec.saveOrUpdateInstanceToServer(source, "lhsource");
                    if (msg == null || msg.Length == 0) {
                        MessageBox.Show("提交服务器失败，请重试或联系系统管理员！");
                        return;
                    }
                    source.sourceId = msg;
                    LHSql.SaveInstanceToDB(source, "lhsource", "sourceID");

                    // A type-100 role pointing at the new source makes the image appear as an icon
                    // on the next load, since getRoleType looks for exactly these roles.
                    LHRole role = new LHRole();
                    role.delFlg = "0";
                    role.modifytm = StaticUtil.getCurrentDate2();
                    role.modifyUserId = StaticUtil.lhgpsInfo.gpsId;
                    role.modifyUserName = StaticUtil.lhgpsInfo.owner;
                    role.projectId = StaticUtil.softID;
                    role.remark = "";
                    role.roleLevel = "6";
                    role.roleName = "单位树图标" + source.sourceId;
                    role.roleType = "100";
                    role.sort = "0";
                    role.sourceId = source.sourceId;
                    msg = SoldeTec.saveOrUpdateInstanceToServer(role, "lhrole");
                    if (msg == null || msg.Length == 0) {
                        MessageBox.Show("提交服务器失败，请重试或联系系统管理员！");
                        return;
                    }
                    role.roleId = msg;
                    LHSql.SaveInstanceToDB(role, "lhrole", "roleId");

                    ZenvoTix.UnitAandPerson.SelectImage panelImg = new ZenvoTix.UnitAandPerson.SelectImage();
                    panelImg.BackgroundImage = img;
                    panelImg.Tag = role.roleId;
                    panelImageList.Controls.Add(panelImg);
                    // The link is the last child, so index Count-2 puts the new icon just before
                    // it; with the default, two roles and the link, Count is 5 after the add and
                    // the icon goes to index 3.
                    panelImageList.Controls.SetChildIndex(panelImg, panelImageList.Controls.Count - 2);
                    panelImg.selectedEvent += new EventHandler(PanelImg_selectedEvent);

                    if(StaticUtil.treeImageList != null) {
                        StaticUtil.treeImageList.Images.Add(img);
                        // The key is the role id between pipes, for example "|42|", which lets the
                        // tree find this image by role id.
                        StaticUtil.treeImageList.Images.SetKeyName(StaticUtil.treeImageList.Images.Count - 1, "|"+role.roleId+"|");
                    }
                }
                ofd.Dispose();
            } catch(Exception ex) {
                MessageBox.Show(ex.Message);
            }
        }

        private void PanelImg_selectedEvent(object sender, EventArgs e) {
            // The sender's string form is used as the role id and is compared with the icon Tags.
            setSelectedRole(sender.ToString());
        }

        private void setSelectedRole(string roleId) {
            // The early return skips the redraw when the role is already selected, which is why
            // setAdcdData first sets the Tag to "-1".
            if (panelImageList.Tag.ToString().Equals(roleId)) return;
            panelImageList.Tag = roleId;
            Boolean find = false;
            // Only SelectImage children are checked or unchecked; the add link is passed over.
            for (int i = 0; i < panelImageList.Controls.Count; i++) {
                Control f = panelImageList.Controls[i];
                if (f is ZenvoTix.UnitAandPerson.SelectImage) {
                    string tag = (f as ZenvoTix.UnitAandPerson.SelectImage).Tag.ToString();
                    if (tag.Equals(roleId)) {
                        (f as ZenvoTix.UnitAandPerson.SelectImage).setChecked(true);
                        find = true;
                    } else {
                        (f as ZenvoTix.UnitAandPerson.SelectImage).setChecked(false);
                    }
                }
            }
            // An unknown or empty role id falls back to "0" and the default icon, so the Tag never
            // holds an id that has no icon.
            if (!find) {
                panelImageList.Tag = "0";
                defaultImg.setChecked(true);
            }
        }
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e) {
            setAdcdData();
        }

        private void setAdcdData() {
            // With nothing selected the box is hidden, so the buttons inside it cannot act on a
            // missing node.
            if (treeView1.SelectedNode == null) {
                groupBoxInfo.Visible = false;
                return;
            }
            LHAdcd curadcd = treeView1.SelectedNode.Tag as LHAdcd;
            if (curadcd == null) return;

            // Only the group "0" alias of the current project is edited here; with no such row the
            // method returns and the form keeps its earlier contents.
            string sql = "select * from lhalias where adcd='" + curadcd.adcd + "' and groupid='0' and projectId='"+StaticUtil.softID+"'";
            DataTable dt = LHSql.GetDataTable(sql);
            if (dt == null || dt.Rows.Count == 0) {
                return;
            }
            currentAlias = new LHAlias();
            currentAlias.id = new LhaliasId();
            StaticUtil.instanceObjFromRow(currentAlias, dt.Rows[0]);
            StaticUtil.instanceObjFromRow(currentAlias.id, dt.Rows[0]);

            // A value that matches no role makes the setSelectedRole call below always refresh the
            // checks.
            panelImageList.Tag = "-1";
            // The node's level is used as an index into the shared tree image list, so level "3"
            // shows image 3 as the default icon.
            defaultImg.BackgroundImage = StaticUtil.treeImageList.Images[Convert.ToInt32(curadcd.level)];
            panelAddInfo.Visible = false;

            setSelectedRole(currentAlias.roleId);

            adcdIpt.Text = currentAlias.id.adcd;
            // Disabling the code box marks edit mode; btnSave uses this flag to choose between
            // update and insert.
            adcdIpt.Enabled = false;
            nameIpt.Text = currentAlias.alias;
            // The level is a combo index from 0 to 6, matching the seven entries of levelCB.
            levelCB.SelectedIndex = Convert.ToInt32(currentAlias.level);
            levelCB.Enabled = false;
            iptsort.Text = currentAlias.sort;
            groupBoxInfo.Visible = true;
        }

        private void btnSave_Click(object sender, EventArgs e) {
            try {
                // The value is only parsed to check that the sort text is an integer such as "12";
                // the text itself is what gets saved.
                Convert.ToInt32(iptsort.Text);
            } catch {
                MessageBox.Show("保存失败！排序序号不是数字。");
                return;
            }
            // Enabled code box means add mode, set by btnAdd; the checks below run only when a new
            // record is created.
            if (adcdIpt.Enabled) {
                // Only the trimmed length is tested, so any 15-character text passes this step.
                if (adcdIpt.Text.Trim().Length != 15) {
                    MessageBox.Show("保存失败！行政区划编码必须是15位数字。");
                    return;
                }
                if (String.IsNullOrWhiteSpace(nameIpt.Text.Trim())) {
                    MessageBox.Show("保存失败！区划名称不能为空。");
                    return;
                }
                // 判断编码是否符合要求
                string pre = StaticUtil.getFilterAdcd(parentAdcd.adcd);
                if (!adcdIpt.Text.Trim().StartsWith(pre)) {
                    MessageBox.Show("保存失败！区划编码不属于选择的上级的编码。编码必须以："+pre+"开头。");
                    return;
                }
                //是否重复
                string sql = "select adcd from lhalias where adcd='" + adcdIpt.Text.Trim().Replace("'", "''") + "' and groupId='0' and projectId='"+StaticUtil.softID+"' and delFlg='0'";
                object obj1 = LHSql.GetSingleValue(sql);
                if (obj1 != null && obj1.ToString().Length > 0) {
                    //同一个项目下不能有同样的记录
                    MessageBox.Show("保存失败！区划编码已经存在。");
                    return;
                }
                //判断行政区划是否存在
                sql = "select adcd from lhadcd where adcd='" + adcdIpt.Text.Trim().Replace("'", "''") + "'";
                object obj = LHSql.GetSingleValue(sql);
                if (obj == null || obj.ToString().Length == 0) {
                    // 行政区划表中加记录
                    LHAdcd adcd = new LHAdcd();
                    adcd.adcd = adcdIpt.Text.Trim();
                    adcd.baseAdcd = "";
                    adcd.delFlg = "0";
                    adcd.level = (levelCB.SelectedIndex).ToString();
                    adcd.modifytm = StaticUtil.getCurrentDate2();
                    adcd.modifyUserId = StaticUtil.lhgpsInfo.gpsId;
                    adcd.modifyUserName = StaticUtil.lhgpsInfo.owner;
                    adcd.name = nameIpt.Text.Trim();
                    adcd.projectType = "";
                    adcd.sort = iptsort.Text.Trim();
                    adcd.weatherId = "";
                    string smg = SoldeTec.saveOrUpdateInstanceToServer(adcd, "lhadcd");
                    if (smg == null || smg.Length == 0) {
                        MessageBox.Show("提交服务器失败，请重试或联系系统管理员！");
                        return;
                    }
                    LHSql.SaveInstanceToDB(adcd, "lhadcd", "adcd");
                }
                // New alias keyed by code, group "0" and project id, the same three columns used
                // in the local save below.
                currentAlias = new LHAlias();
                currentAlias.id = new LhaliasId();
                currentAlias.id.adcd = adcdIpt.Text.Trim();
                currentAlias.id.groupId = "0";
                currentAlias.id.projectId = StaticUtil.softID;
                currentAlias.level = (levelCB.SelectedIndex).ToString();
            }
            currentAlias.modifytm = StaticUtil.getCurrentDate2();
            currentAlias.modifyUserId = StaticUtil.lhgpsInfo.gpsId;
            currentAlias.modifyUserName = StaticUtil.lhgpsInfo.owner;
            currentAlias.sort = iptsort.Text.Trim();
            currentAlias.alias = nameIpt.Text.Trim();
            
            // 加载选择的用户图标
            currentAlias.roleId = panelImageList.Tag.ToString();

            currentAlias.type = "9";
            currentAlias.delFlg = "0";
            // Server first; the local table is written only when the server returns a non-empty
            // result, so a failed upload leaves local data untouched.
            string msg = SoldeTec.saveOrUpdateInstanceToServer(currentAlias, "lhalias");
            if (msg == null || msg.Length == 0) {
                MessageBox.Show("提交服务器失败，请重试或联系系统管理员！");
                return;
            }
            LHSql.SaveInstanceToDB(currentAlias, "lhalias", "adcd","groupId","projectId");

            // The box is still enabled here because nothing above disables it, so the same test
            // again tells the two modes apart.
            if (adcdIpt.Enabled) {
                groupBoxInfo.Visible = false;
                // The added node carries the alias name and an LHAdcd tag, so it can be selected,
                // edited, deleted and used as a parent.
                LHAdcd newAdcd = new LHAdcd();
                newAdcd.adcd = currentAlias.id.adcd;
                newAdcd.name = currentAlias.alias;
                newAdcd.level = currentAlias.level;
                newAdcd.sort = currentAlias.sort;
                newAdcd.delFlg = "0";
                TreeNode newNode = new TreeNode(currentAlias.alias);
                newNode.Tag = newAdcd;
                // The new child is put under the currently selected node and that node is expanded
                // so the child is shown.
                treeView1.SelectedNode.Nodes.Add(newNode);
                treeView1.SelectedNode.Expand();
            } else {
                // In edit mode the node text and its LHAdcd tag are updated in place, so the tree
                // matches the saved alias without a reload.
                treeView1.SelectedNode.Text = nameIpt.Text.Trim();
                LHAdcd curadcd = treeView1.SelectedNode.Tag as LHAdcd;
                curadcd.name = nameIpt.Text.Trim();
                curadcd.sort = iptsort.Text.Trim();
            }
            MessageBox.Show("保存成功！");
        }

        private void btnDel_Click(object sender, EventArgs e) {
            // A node with no parent is the root and cannot be removed.
            if (treeView1.SelectedNode.Parent == null) {
                MessageBox.Show("删除失败！根节点不可删除。");
                return;
            }
            if (MessageBox.Show("确定要删除吗？删除后不可恢复。", "删除提示", MessageBoxButtons.YesNo) == DialogResult.No) return;

            // Deletion is a flag change sent like any save: only the alias gets delFlg "1" and the
            // lhadcd row is left as it is.
            currentAlias.delFlg = "1";
            currentAlias.modifytm = StaticUtil.getCurrentDate2();
            currentAlias.modifyUserId = StaticUtil.lhgpsInfo.gpsId;
            currentAlias.modifyUserName = StaticUtil.lhgpsInfo.owner;
            string msg = SoldeTec.saveOrUpdateInstanceToServer(currentAlias, "lhalias");
            if (msg == null || msg.Length == 0) {
                MessageBox.Show("提交服务器失败，请重试或联系系统管理员！");
                return;
            }
            LHSql.SaveInstanceToDB(currentAlias, "lhalias", "adcd", "groupId", "projectId");

            // The node is removed from its parent only after both saves pass.
            treeView1.SelectedNode.Parent.Nodes.Remove(treeView1.SelectedNode);
            MessageBox.Show("删除成功！");
        }

        private void btnAdd_Click(object sender, EventArgs e) {
            if (treeView1.SelectedNode == null || treeView1.SelectedNode.Tag == null) {
                MessageBox.Show("请选择行政区划。");
                return;
            }
            // The parent is kept for btnSave, which builds the code prefix from it.
            parentAdcd = treeView1.SelectedNode.Tag as LHAdcd;
            panelAddInfo.Visible = true;
            string pre = StaticUtil.getFilterAdcd(parentAdcd.adcd);
            labelAdd.Text = "新增【" + parentAdcd.name + "】的下级行政区划，有效编码前缀："+ pre;

            groupBoxInfo.Visible = true;
            // Enabling the code box switches btnSave into add mode, and the box starts out holding
            // the valid prefix.
            adcdIpt.Enabled = true;
            adcdIpt.Text = pre;
            levelCB.Enabled = false;
            Int32 curLevel = Convert.ToInt32(parentAdcd.level);
            // Level 6 is the last combo entry, so nothing can be added below it; this return comes
            // after the box has been shown and the code field enabled.
            if (curLevel == 6) {
                MessageBox.Show("已经达到最下级，不能新增。");
                return;
            }
            // A child is one level below its parent; for a parent at level 3 the combo shows index
            // 4.
            levelCB.SelectedIndex = curLevel + 1;
            nameIpt.Enabled = true;
            nameIpt.Text = "";
            // New records start with the default icon, role "0".
            panelImageList.Tag = "0";
            defaultImg.setChecked(true);
            iptsort.Enabled = true;
            iptsort.Text = "0";
        }

        private void moditycunweihui() {
            // 修改lhadcd表名称
            // ....居民委员会改为 ....
            List<LHAdcd> l1 = new List<LHAdcd>();
            // Rows whose name ends with the five-character suffix lose those five characters.
            string sql = "select * from lhadcd where name like '%居民委员会'";
            DataTable dt = LHSql.GetDataTable(sql);
            LHAdcd d1;
            foreach(DataRow dr in dt.Rows) {
                d1 = new LHAdcd();
                StaticUtil.instanceObjFromRow(d1, dr);
                d1.name = d1.name.Substring(0, d1.name.Length - 5);
                d1.modifytm = StaticUtil.getCurrentDate2();
                l1.Add(d1);
            }
            // ...村民委员会改为 ....
            sql = "select * from lhadcd where name like '%村民委员会'";
            dt = LHSql.GetDataTable(sql);
            LHAdcd d2;
            foreach (DataRow dr in dt.Rows) {
                d2 = new LHAdcd();
                StaticUtil.instanceObjFromRow(d2, dr);
                // This suffix has five characters but only four are removed, leaving one trailing
                // 村; a name such as 张家村民委员会 becomes 张家村, and 李村村民委员会 first becomes 李村村 and then
                // 李村.
                d2.name = d2.name.Substring(0, d2.name.Length - 4);
                if (d2.name.EndsWith("村村")) {
                    d2.name = d2.name.Substring(0, d2.name.Length - 1);
                }
                d2.modifytm = StaticUtil.getCurrentDate2();
                l1.Add(d2);
            }
            // The renamed lhadcd rows are sent as one list to the server only; the local tables
            // are not written here, and a failure stops before the aliases.
            string msg = SoldeTec.saveOrUpdateInstanceListToServer(l1, "lhadcd");
            if (msg == null || msg.Length == 0) {
                MessageBox.Show("提交服务器失败，请重试或联系系统管理员！");
                return;
            }

            // 修改Lhalias表名称
            // ....居民委员会改为 ....
            List<LHAlias> l2 = new List<LHAlias>();
            // The same two renames are applied to type 9 aliases across every project, because
            // this query has no project filter.
            sql = "select * from lhalias where alias like '%居民委员会' and type='9'";
            dt = LHSql.GetDataTable(sql);
            LHAlias d21;
            foreach (DataRow dr in dt.Rows) {
                d21 = new LHAlias();
                d21.id = new LhaliasId();
                StaticUtil.instanceObjFromRow(d21, dr);
                StaticUtil.instanceObjFromRow(d21.id, dr);
                d21.alias = d21.alias.Substring(0, d21.alias.Length - 5);
                d21.modifytm = StaticUtil.getCurrentDate2();
                l2.Add(d21);
            }
            // ...村民委员会改为 ....
            sql = "select * from lhalias where alias like '%村民委员会' and type='9'";
            dt = LHSql.GetDataTable(sql);
            LHAlias d22;
            foreach (DataRow dr in dt.Rows) {
                d22 = new LHAlias();
                d22.id = new LhaliasId();
                StaticUtil.instanceObjFromRow(d22, dr);
                StaticUtil.instanceObjFromRow(d22.id, dr);
                d22.alias = d22.alias.Substring(0, d22.alias.Length - 4);
                if (d22.alias.EndsWith("村村")) {
                    d22.alias = d22.alias.Substring(0, d22.alias.Length - 1);
                }
                d22.modifytm = StaticUtil.getCurrentDate2();
                l2.Add(d22);
            }
            msg = SoldeTec.saveOrUpdateInstanceListToServer(l2, "lhalias");
            if (msg == null || msg.Length == 0) {
                MessageBox.Show("提交服务器失败，请重试或联系系统管理员！");
                return;
            }
            List<LHAlias> l221 = new List<LHAlias>();
            foreach(LHAlias d in l2){
                // These loops change the same objects held in l2, so each upload resends the
                // renamed aliases under the project id set just before it, and after this loop the
                // items in l2 carry that id as well.
                d.id.projectId = "hzzcsxm";
                d.modifytm = StaticUtil.getCurrentDate2();
                l221.Add(d);
            }
            msg = SoldeTec.saveOrUpdateInstanceListToServer(l221, "lhalias");
            if (msg == null || msg.Length == 0) {
                MessageBox.Show("提交服务器失败，请重试或联系系统管理员！");
                return;
            }
            List<LHAlias> l2222 = new List<LHAlias>();
            foreach (LHAlias d in l2) {
                // Third upload of the same renamed aliases, this time under the project id "slfh";
                // each upload stops the method when it fails.
                d.id.projectId = "slfh";
                d.modifytm = StaticUtil.getCurrentDate2();
                l2222.Add(d);
            }
            msg = SoldeTec.saveOrUpdateInstanceListToServer(l2222, "lhalias");
            if (msg == null || msg.Length == 0) {
                MessageBox.Show("提交服务器失败，请重试或联系系统管理员！");
                return;
            }
        }

        private void btnInput_Click(object sender, EventArgs e) {
        }
    }
}
