/*
 * Adds or edits a group record in lhgroup together with its per-project display record in lhalias.
 * The constructor builds the icon strip first, and setData then adapts labels, icons and subtype
 * choices to the type and, when editing, fills the form from optGroup. saveBtn_Click checks the
 * input, builds the group through getLhgroupInstance, sends it to the server through SoldeTec and
 * stores it in the local database under the returned key, then does the same for the alias and
 * raises an event. The shared state is optGroup, lhalias and parentId, and panelImageList.Tag
 * holds the selected icon's roleId.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MisaFen;
using ZenvoTix.UnitAandPerson;

namespace LanviDor
{
    public partial class UnitAddFrom : Form
    {
        /// <summary>
        /// In add mode this is the parent group; in edit mode it is the group being edited. After a
        /// save it is replaced by the saved instance.
        /// </summary>
        private LHGroup optGroup;
        /// <summary>
        /// Holds the alias row loaded in edit mode. It stays null in add mode until saveBtn_Click
        /// creates one, which getLhgroupInstance checks to decide whether to reuse optGroup.
        /// </summary>
        private LHAlias lhalias;
        /// <summary>
        /// An index from 0 to 6 that matches the position of the items in cbType; setData selects
        /// that item.
        /// </summary>
        private int type;
        /// <summary>
        /// 0 means add. saveBtn_Click treats 1 as edit, and setData treats any value other than 0
        /// as edit.
        /// </summary>
        private int optType;
        private List<LHGroup> adcdAllGroup;
        /// <summary>
        /// Set when an existing group is picked from the name suggestions, so that its save is
        /// reported as an add.
        /// </summary>
        private bool loadOldGroupFlg;
        /// <summary>
        /// The first tile in the icon strip, with Tag "0"; setSelectedRole falls back to it when no
        /// tile matches.
        /// </summary>
        private SelectImage defaultImg;
        /// <summary>
        /// Either a 15-character region code or a group id. Several methods branch on whether its
        /// length is 15.
        /// </summary>
        private string parentId;
        private bool modifyParentFlg;

        /// <summary>
        /// Raised after an edit is saved; the sender is the alias text, not a group.
        /// </summary>
        public event EventHandler saveSuccessEvent;
        /// <summary>
        /// Raised after an add is saved; the sender is the saved LHGroup.
        /// </summary>
        public event EventHandler addSuccessEvent;

        /// <summary>
        /// Chains to the protected constructor so that the components and the icon strip exist
        /// before setData uses defaultImg.
        /// </summary>
        public UnitAddFrom(LHGroup _optGroup,int _optType,int _type=0) : this()
        {
            setData(_optGroup, _optType, _type);
        }

        /// <summary>
        /// For subclasses that hand over the parent later through setData.
        /// </summary>
        protected UnitAddFrom()
        {
            InitializeComponent();
            if (StaticUtil.ilhgisInterface != null)
            {
                // The pmid row and its refresh link are shown only when a GIS interface is
                // registered; getLhgroupInstance asks that same interface for the pmid.
                pmidPanel.Visible = true;
            }
            // This must run before setData, which assigns defaultImg.BackgroundImage and would
            // fail on a null defaultImg.
            getRoleType();
        }

        /// <summary>
        /// Doubles single quotes so that the value can sit inside a single-quoted SQL literal, and
        /// turns null into an empty string. For example, O'Neil becomes O''Neil.
        /// </summary>
        private static string sqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Fills the icon strip in a fixed order: the default tile with Tag "0", then one tile for
        /// each lhrole row of roleType 100 in this project whose image loads, then an add link.
        /// Rows whose image comes back null get no tile.
        /// </summary>
        private void getRoleType()
        {

            defaultImg = new SelectImage();
            defaultImg.Tag = "0";
            this.panelImageList.Controls.Add(defaultImg);
            defaultImg.selectedEvent += PanelImg_selectedEvent;

            string sql = "select roleID,sourceID from lhrole where roleType=100 and projectid='" + sqlText(StaticUtil.softID) + "'";
            DataTable dt = LHSql.GetDataTable(sql);
            if (dt != null && dt.Rows.Count > 0)
            {
                string sourceid;
                Image img;
                SelectImage selectBox;
                foreach (DataRow dr in dt.Rows)
                {
                    sourceid = StaticUtil.getDataRowValue(dr, "sourceID");
                    img = StaticUtil.getImageFromSourceID(sourceid);
                    if (img != null)
                    {
                        selectBox = new SelectImage();
                        selectBox.BackgroundImage = img;
                        selectBox.Tag = StaticUtil.getDataRowValue(dr, "roleID");
                        this.panelImageList.Controls.Add(selectBox);
                        selectBox.selectedEvent += PanelImg_selectedEvent;
                    }
                }
            }

            // The link stays the last child of the panel; addlink_Click depends on this when it
            // inserts new tiles in front of it.
            LinkLabel add = new LinkLabel();
            add.Text = "添加";
            add.Padding = new Padding(0, 9, 0, 0);
            panelImageList.Controls.Add(add);
            add.Click += addlink_Click;
        }

        /// <summary>
        /// Uploads a PNG as a new icon. It first creates an LHSource on the server and stores it
        /// locally under the returned key, then creates an LHRole that points to that source, and
        /// finally adds a tile and a tree image keyed by the role id.
        /// </summary>
        private void addlink_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.Filter = "图片文件(png)|*.png;";
                if (ofd.ShowDialog() == DialogResult.OK)
                {

                    Image img = StaticUtil.getImageFromFilePath(ofd.FileName);
                    // Each side is checked on its own: 200x20 is rejected because its width is
                    // over 128, while 128x128 is accepted.
                    if (img.Size.Width > 128 || img.Size.Height > 128)
                    {
                        System.Windows.Forms.MessageBox.Show("选择的图片文件过大，为了提高显示效率，请选择128X128以下的图片，推荐20X20大小。");

                        ofd.Dispose();
                        return;
                    }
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

                    // The server returns the new primary key. A null or empty key stops here,
                    // before anything is written locally.
                    string sPKey=SoldeTec.saveOrUpdateInstanceToServer(source, "lhsource");
                    if (sPKey == null || sPKey.Length == 0)
                    {
                        System.Windows.Forms.MessageBox.Show("提交服务器失败，请重试或联系系统管理员！");

                        return;
                    }

                    source.sourceId = sPKey;
                    LHSql.SaveInstanceToDB(source, "lhsource", new string[] { "sourceID" });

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
                    // If this call fails, the source row saved above stays in place both on the
                    // server and locally.
                    string rPKey= SoldeTec.saveOrUpdateInstanceToServer(role, "lhrole");
                    if (rPKey == null || rPKey.Length == 0)
                    {
                        System.Windows.Forms.MessageBox.Show("提交服务器失败，请重试或联系系统管理员！");

                        return;
                    }

                    role.roleId = rPKey;
                    LHSql.SaveInstanceToDB(role, "lhrole", new string[] { "roleId" });

                    SelectImage selectBox = new SelectImage();
                    selectBox.BackgroundImage = img;
                    selectBox.Tag = role.roleId;
                    this.panelImageList.Controls.Add(selectBox);
                    // After Add, the new tile is the last child; moving it to Count - 2 puts it
                    // just before the add link. For example, with the default tile, three icons
                    // and the link there are 6 children after Add, so the new tile goes to index 4
                    // and the link stays at 5.
                    this.panelImageList.Controls.SetChildIndex(selectBox, this.panelImageList.Controls.Count - 2);
                    selectBox.selectedEvent += PanelImg_selectedEvent;

                    if (StaticUtil.treeImageList != null)
                    {
                        StaticUtil.treeImageList.Images.Add(img);
                        // The image just added sits at the end of the list, so its key is set at
                        // Count - 1, with the role id wrapped in pipes.
                        StaticUtil.treeImageList.Images.SetKeyName(StaticUtil.treeImageList.Images.Count - 1, "|" + role.roleId + "|");
                    }
                }

                ofd.Dispose();
            }
            catch (Exception ex)
            {
               System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        private void PanelImg_selectedEvent(object sender, EventArgs e)
        {
            // setSelectedRole compares this string form of the sender with each tile's Tag.
            setSelectedRole(sender.ToString());
        }

        /// <summary>
        /// Can run more than once on the same form, since lbNameList_MouseClick calls it again with
        /// a picked group. The icon tiles are built only once, in the constructor.
        /// </summary>
        protected void setData(LHGroup _optGroup,int _optType,int _type=0)
        {
            this.optGroup = _optGroup;
            this.optType = _optType;
            this.type = _type;
            // A type outside 0 to 6 makes this throw, because cbType holds exactly seven items.
            cbType.SelectedIndex = type;
            string typeName = "";
            if(_type==0)
            {
                typeName = "单位";
                labCode.Text = "单位代码";
                labName.Text = "单位名称";
                // Each type uses a fixed index in the shared treeImageList for the default tile,
                // from 7 for type 0 up to 13 for type 6, so that list must already be filled.
                this.defaultImg.BackgroundImage = StaticUtil.treeImageList.Images[7];
                cbAddAdcd.Visible = true;
                this.Size = new Size(634, 530);
            }
            else if(_type==1)
            {
                typeName = "部门";
                labCode.Text = "部门代码";
                labName.Text = "部门名称";
                this.defaultImg.BackgroundImage = StaticUtil.treeImageList.Images[8];
                cbAddAdcd.Visible = false;
                this.Size = new Size(634, 530);
            }
            else if (_type == 2)
            {
                typeName = "分组";
                labCode.Text = "分组代码";
                labName.Text = "分组名称";
                this.defaultImg.BackgroundImage = StaticUtil.treeImageList.Images[9];
                cbAddAdcd.Visible = false;
                this.Size = new Size(634, 530);
            }
            else if (_type == 3)
            {
                typeName = "河渠段";
                labCode.Text = "河渠段代码";
                labName.Text = "河渠段名称";
                this.defaultImg.BackgroundImage = StaticUtil.treeImageList.Images[10];
                cbAddAdcd.Visible = true;
                this.panelS2.Visible = true;
                // Types 3 and 4 show the subtype panel. If the dictionary for their key is empty,
                // fixed items are added and the prompt names the dictionary key to create;
                // otherwise the combo is bound to the dictionary entries.
                List<LHDict> dicts = StaticUtil.getDictListByKey("liuyu_hequ_Type");
                if (dicts == null || dicts.Count == 0)
                {
                    this.cbS1.Items.Clear();
                    this.cbS1.Items.Add("河流");
                    this.cbS1.Items.Add("沟渠");
                    this.cbS1.Items.Add("环湖岸线");
                    this.cbS1.Items.Add("分段");
                    labelTypePrompt.Text = "若想动态设置类型，可在字典表管理模块加入唯一代码为【liuyu_hequ_Type】的字典表";
                    labelTypePrompt.Visible = true;
                }
                else
                {
                    cbS1.DataSource = dicts;
                    cbS1.DisplayMember = "dictName";
                    cbS1.ValueMember = "dictValue";
                    labelTypePrompt.Visible = false;
                    labelTypePrompt.Text = "可通过字典表管理，增加类型";
                    labelTypePrompt.Visible = true;
                }
            }
			else if (_type == 4)
			{
				typeName = "湖库";
				labCode.Text = "湖库代码";
				labName.Text = "湖库名称";
				this.defaultImg.BackgroundImage = StaticUtil.treeImageList.Images[11];
				cbAddAdcd.Visible = true;
				this.panelS2.Visible = true;
				List<LHDict> dicts = StaticUtil.getDictListByKey("liuyu_huku_Type");
				if (dicts == null || dicts.Count == 0)
				{
					this.cbS1.Items.Clear();
					this.cbS1.Items.Add("湖泊");
					this.cbS1.Items.Add("水库");
					this.cbS1.Items.Add("坝塘");
					labelTypePrompt.Text = "若想动态设置类型，可在字典表管理模块加入唯一代码为【liuyu_huku_Type】的字典表";
					labelTypePrompt.Visible = true;
				}
				else
				{
					cbS1.DataSource = dicts;
					cbS1.DisplayMember = "dictName";
					cbS1.ValueMember = "dictValue";
					labelTypePrompt.Visible = false;
					labelTypePrompt.Text = "可通过字典表管理，增加类型";
					labelTypePrompt.Visible = true;
				}
			}
            else if (_type == 5)
            {
                typeName = "流域";
                labCode.Text = "流域代码";
                labName.Text = "流域名称";
                this.defaultImg.BackgroundImage = StaticUtil.treeImageList.Images[12];
                cbAddAdcd.Visible = true;
            }
            else if (_type == 6)
            {
                typeName = "水系";
                labCode.Text = "水系代码";
                labName.Text = "水系名称";
                this.defaultImg.BackgroundImage = StaticUtil.treeImageList.Images[13];
                cbAddAdcd.Visible = true;
            }

            // Resets the selection to the default tile. In edit mode the stored role is selected
            // afterwards from the alias row.
            panelImageList.Tag = "0";
            this.defaultImg.setChecked(true);
            // Department and group records have no region choice, so both region controls are
            // hidden whatever the branch above set.
            if (_type == 1 || _type == 2)
            {
                modifyAdcdLab.Visible = false;
                cbAddAdcd.Visible = false;
            }

            // In add mode the new record hangs under optGroup: parentId is the parent's groupId
            // and the region code is inherited from it.
            if (optType == 0)
            {
                this.Text = "添加" + typeName;
                this.labParent.Text = optGroup.name;
                this.adcdIpt.Text = optGroup.adcd;
                this.iptUnitCode.Enabled = true;
                this.labelPrompt.Visible = false;
                this.labelPrompt2.Visible = false;
                this.cbAddAdcd.Enabled = true;
                this.parentId = optGroup.groupId;
                this.llModifyParent.Visible = false;
            }
            else
            {
                this.Text = "修改" + typeName;

                // In edit mode a 15-character parentId is treated as a region code, and the
                // parent's display name is looked up by adcd instead of by groupId. If no alias is
                // found, the parent label is left blank.
                parentId = optGroup.parentId;
                if (parentId.Length != 15)
                {
                    string sqlp = "select alias from lhalias where groupId='" + sqlText(parentId) + "' and projectId='"
                + sqlText(StaticUtil.softID) + "'";
                    object pp = LHSql.GetSingleValue(sqlp);
                    if (pp != null && pp.ToString().Length > 0)
                    {
                        labParent.Text = pp.ToString();
                    }
                    else
                    {
                        labParent.Text = "";
                    }
                }
                else
                {
                    string sqlp = "select alias from lhalias where adcd='" + sqlText(parentId) + "' and projectId='"
                + sqlText(StaticUtil.softID) + "'";
                    object pp = LHSql.GetSingleValue(sqlp);
                    if (pp != null && pp.ToString().Length > 0)
                    {
                        labParent.Text =pp.ToString();
                    }
                    else
                    {
                        labParent.Text = "";
                    }
                }
                this.iptGroupID.Text = optGroup.groupId;
                this.iptName.Text = optGroup.name;
                this.iptName.Enabled = true;
                this.cbAddAdcd.Enabled = true;
                this.adcdIpt.Text =optGroup.adcd;
                this.sortIpt.Text =optGroup.sort;
                this.labPmid.Text = optGroup.pmid;
                string uCode = "";
                if (!string.IsNullOrWhiteSpace(optGroup.unitCode))
                {
                    uCode = optGroup.unitCode;
                    if (optGroup.unitCode.StartsWith(optGroup.adcd))
                    {
                        // unitCode is stored with the region code in front. When it starts with
                        // adcd, that adcd prefix is cut off so only the local part is
                        // edited. For example, adcd "110000000000000" and unitCode
                        // "110000000000000A01" show as "A01".
                        uCode = optGroup.unitCode.Substring(optGroup.adcd.Length);
                    }
                }
                this.iptUnitCode.Text = uCode;

                this.iptUnitCode.Enabled = true;
                this.labelPrompt.Visible = true;
                this.labelPrompt2.Visible = true;
                // s1 holds the subtype's combo index as a string. A value that is not a number or
                // is out of range is ignored, which leaves the combo with no selection.
                if (!string.IsNullOrWhiteSpace(optGroup.s1))
                {
                    try
                    {
                        cbS1.SelectedIndex = Convert.ToInt32(optGroup.s1);
                    }
                    catch
                    {
                    }
                }

                // A 15-character parentAdcd is what getLhgroupInstance writes when the checkbox is
                // on or the parent is a region. Only one equal to the record's own adcd restores
                // the checkbox to checked.
                if (!string.IsNullOrWhiteSpace(optGroup.parentAdcd)&&optGroup.parentAdcd.Length==15&&optGroup.parentAdcd==optGroup.adcd)
                {
                    cbAddAdcd.Checked = true;
                }

                // The alias row is mapped twice from the same DataRow, once into LHAlias and once
                // into its key LhaliasId. Its sort then overrides the group's sort shown above.
                string sql = "select * from lhalias where groupId='" + sqlText(optGroup.groupId) + "' and projectid='"
                    + sqlText(StaticUtil.softID) + "'";

                DataTable dt = LHSql.GetDataTable(sql);
                if (dt != null && dt.Rows.Count > 0)
                {
                    DataRow dr = dt.Rows[0];
                    lhalias = new LHAlias();
                    lhalias =StaticUtil.instanceObjFromRow(lhalias, dr) as LHAlias;
                    LhaliasId aikey=new LhaliasId();
                    aikey =StaticUtil.instanceObjFromRow(aikey,dr) as LhaliasId;
                    lhalias.id = aikey;
                    setSelectedRole(lhalias.roleId);
                    this.iptAlias.Text = lhalias.alias;
                    this.sortIpt.Text = lhalias.sort;
                }
            }
            // The query uses adcdIpt.Text and optGroup.groupId. In add mode this lists the
            // parent's children; in edit mode it lists the children of the edited group.
            getAllGroup();
        }

        /// <summary>
        /// Returns early when the role is already selected. Otherwise it checks every tile whose
        /// Tag equals roleId and unchecks the rest; if none matches, for example a role with no
        /// tile, the selection falls back to "0" and the default tile.
        /// </summary>
        private void setSelectedRole(string roleId)
        {
            if (panelImageList.Tag.ToString().Equals(roleId))
            {
                return;
            }
            panelImageList.Tag = roleId;
            bool findFlg =false;
            for (int i = 0; i < panelImageList.Controls.Count; i++)
            {
                Control c = panelImageList.Controls[i];
                if (c is SelectImage)
                {
                    string tag = (c as SelectImage).Tag.ToString();
                    if (tag.Equals(roleId))
                    {
                        (c as SelectImage).setChecked(true);
                        findFlg = true;
                    }
                    else
                    {
                        (c as SelectImage).setChecked(false);
                    }
                }
            }

            if(!findFlg) //没有找到使用默认的
            {
                panelImageList.Tag = "0";
                this.defaultImg.setChecked(true);
            }
        }

        /// <summary>
        /// Rebuilds the suggestion list on each call from the groups with the same region code,
        /// parent and type, sorted by sort and then by adcd.
        /// </summary>
        private void getAllGroup()   //获得所有的adcd 和 type统一的 group
        {
            string sql = "select * from lhgroup where adcd='" + sqlText(adcdIpt.Text) + "' and parentID='"
                + sqlText(optGroup.groupId) + "' and type='" + type + "' order by sort,adcd";

            DataTable dt = LHSql.GetDataTable(sql);
            adcdAllGroup = new List<LHGroup>();
            foreach (DataRow dr in dt.Rows)
            {
                LHGroup sub = new LHGroup();
                sub =(LHGroup)StaticUtil.instanceObjFromRow(sub, dr);
                adcdAllGroup.Add(sub);
            }
        }

        /// <summary>
        /// Works out the region to browse from: parentId itself when it has 15 characters,
        /// otherwise the parent group's adcd when that has 15 characters, otherwise the fixed
        /// fallback below. The picker then opens one level below that region.
        /// </summary>
        private void modifyAdcdLab_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Solvoria.Module.Adcd.SelectAdcd select = new Solvoria.Module.Adcd.SelectAdcd();
            string parentAdcd = "000000000000000";
            if (parentId.Length == 15)
            {
                parentAdcd = parentId;

            }
            else
            {
                string sql = "select adcd from lhgroup where groupId='" + sqlText(parentId) + "'";
                object pAdcd = LHSql.GetSingleValue(sql);
                if (pAdcd != null && pAdcd.ToString().Length == 15)
                {
                    parentAdcd = pAdcd.ToString();
                }
            }
            string level = StaticUtil.getLevelBydcd(parentAdcd);
            // The level comes back as a string and must parse as an integer, or Convert.ToInt32
            // throws.
            select.setData(parentAdcd, Convert.ToInt32(level) + 1, StaticUtil.softID);
            select.confirmEvent += selectAdcd_confirmEvent;
            select.ShowDialog();
        }

        /// <summary>
        /// The picker passes the chosen TreeNode as sender, and its Name carries the region code.
        /// Suggestions are reloaded because getAllGroup filters on that code.
        /// </summary>
        private void selectAdcd_confirmEvent(object sender, EventArgs e)
        {
            TreeNode selectNode = sender as TreeNode;
            this.adcdIpt.Text = selectNode.Name;
            modifyAdcdLab.Text = "修改(" + selectNode.Text + ")";
            getAllGroup();
        }

        /// <summary>
        /// The steps run in this order: check, group to server, key back into the group, local
        /// group save, then alias to server and local alias save. A failure at the alias step
        /// leaves the group already stored.
        /// </summary>
        private void saveBtn_Click(object sender, EventArgs e)
        {
            if (!checkData())
            {
                return;
            }

            LHGroup groupInstance = getLhgroupInstance();

            string sPKey=SoldeTec.saveOrUpdateInstanceToServer(groupInstance, "lhgroup");
            if (sPKey == null || sPKey.Length == 0)
            {
                System.Windows.Forms.MessageBox.Show("提交服务器失败，请重试或联系系统管理员！");

                return;
            }

            groupInstance.groupId = sPKey;

            // Because optGroup now holds the saved group, and lhalias is set just below, a retry
            // after an alias failure goes through getLhgroupInstance's reuse branch and updates
            // this group under the same groupId.
            optGroup = groupInstance;
            
             LHSql.SaveInstanceToDB(groupInstance, "lhgroup", new string[] { "groupId" });


            // A new alias is keyed by groupId, the adcd "-1" and the project. Its roleId starts at
            // "0" but is overwritten from the icon selection below.
            if (this.lhalias == null)
            {
                lhalias = new LHAlias();
                LhaliasId aikey = new LhaliasId();
                aikey.groupId = optGroup.groupId;
                aikey.adcd = "-1";
                aikey.projectId = StaticUtil.softID;
                lhalias.id = aikey;
                lhalias.roleId = "0";
            }

            lhalias.delFlg = "0";
            lhalias.type = cbType.SelectedIndex.ToString();
            // The level is derived from the form's region code, not from the group's parent.
            lhalias.level = StaticUtil.getLevelBydcd(adcdIpt.Text.Trim());
            lhalias.sort = sortIpt.Text.Trim();
            lhalias.roleId = panelImageList.Tag.ToString();

            // A blank alias falls back to the trimmed name, and the text box is updated too, so
            // the events below send that name.
            if (string.IsNullOrWhiteSpace(iptAlias.Text.Trim()))
            {
                iptAlias.Text = iptName.Text.Trim();
            }

            lhalias.alias = iptAlias.Text.Trim();
            lhalias.modifytm = StaticUtil.getCurrentDate2();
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

            string aPKey=SoldeTec.saveOrUpdateInstanceToServer(lhalias, "lhalias");
            if (aPKey == null || aPKey.Length == 0)
            {
                System.Windows.Forms.MessageBox.Show("提交服务器失败，请重试或联系系统管理员！");

                return;
            }

            // Unlike the group, the key returned by the server is not written back into the alias.
            // The local row is matched on the three key columns adcd, groupId and projectId.
            LHSql.SaveInstanceToDB(lhalias, "lhalias", new string[] { "adcd", "groupId","projectId" });

            if(optType == 1)
            {
                // An edit that started from a picked suggestion is reported as an add. The group's
                // name is replaced by the alias before addSuccessEvent carries it.
                if(loadOldGroupFlg)
                {
                    if(addSuccessEvent != null)
                    {
                        optGroup.name = iptAlias.Text.Trim();
                        addSuccessEvent.Invoke(optGroup, new EventArgs());
                    }
                    System.Windows.Forms.MessageBox.Show("添加成功！");
                }
                else
                {
                    if (saveSuccessEvent != null)
                    {
                        //修改成功
                        saveSuccessEvent.Invoke(iptAlias.Text.Trim(), new EventArgs());
                    }
                    // A changed parent only produces a different message; the caller is asked to
                    // refresh the tree.
                    if (modifyParentFlg)
                    {
                        System.Windows.Forms.MessageBox.Show("保存成功！因为修改了上级节点，所以请重新刷新树。");
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("保存成功！");
                    }
                }
            }
            else if (optType == 0)
            {
                if (addSuccessEvent != null)
                {
                    addSuccessEvent.Invoke(optGroup, new EventArgs());
                }
                System.Windows.Forms.MessageBox.Show("添加成功！");
            }

            this.Close();
        }

        /// <summary>
        /// Requires a name that is not blank after trimming, and a sort value that Int32 can parse.
        /// For example, "10" passes, while "1.5" or an empty string fail, and the exception is
        /// caught and turned into the message.
        /// </summary>
        private bool checkData()
        {
            if (this.iptName.Text.Trim().Length == 0)
            {
                System.Windows.Forms.MessageBox.Show("保存失败！名称不能为空。");

                return false;
            }

            try
            {
                Convert.ToInt32(sortIpt.Text.Trim());
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show("保存失败！排序序号不是数字。");

                return false;
            }
            return true;
        }

        private string getReamrk()
        {
            string remark = "";

            return remark; 
        }

        /// <summary>
        /// Does nothing until getAllGroup has run. A group matches when every character of the
        /// typed text occurs somewhere in its name, in any order and without counting repeats; for
        /// example, "河一" matches "一号河".
        /// </summary>
        private void iptName_TextChanged(object sender, EventArgs e)
        {
            if(adcdAllGroup==null)
            {
                return;
            }

            string sstr = iptName.Text.Trim();
            if (string.IsNullOrWhiteSpace(sstr))
            {
                this.lbNameList.DataSource = null;
                this.lbNameList.Visible = false;
                return;
            }

            List<LHGroup> satisfyList = new List<LHGroup>();
            foreach (LHGroup group in adcdAllGroup)
            {
                string name = group.name;
                bool sFlg = true;
                for (int i = 0; i < sstr.Length; i++)
                {
                    string sindex = sstr.Substring(i, 1);
                    if (name.IndexOf(sindex) < 0)
                    {
                        sFlg = false;
                        break;
                    }
                }
                if (sFlg)
                {
                    satisfyList.Add(group);
                }
            }

            if (satisfyList.Count > 0)
            {
                this.lbNameList.DataSource = satisfyList;
                lbNameList.DisplayMember = "name";
                lbNameList.ValueMember = "groupID";
                lbNameList.Visible = true;
            }
            else
            {
                lbNameList.Visible = false;
            }
        }

        /// <summary>
        /// Reloads the whole form in edit mode from the picked group, so the save updates that
        /// group instead of creating a new one.
        /// </summary>
        private void lbNameList_MouseClick(object sender, MouseEventArgs e)
        {
            if(lbNameList.SelectedItem!=null)
            {
                setData(lbNameList.SelectedItem as LHGroup, 1, this.type);
                lbNameList.Visible = false;
                loadOldGroupFlg = true;
            }
        }

        /// <summary>
        /// Builds a simple dialog at runtime with a tree and a confirm button; the button's Tag
        /// carries the tree to button_Click. Types 3 to 6 pass a different pair of order strings to
        /// the tree loader.
        /// </summary>
        private void llModifyParent_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            #region 修改上级目录方式，现采用树结构
            Form selectForm = new Form();
            selectForm.ShowIcon = false;
            selectForm.MaximizeBox = false;
            selectForm.MinimizeBox = false;
            selectForm.Font = new Font("宋体", 10.5F);
            selectForm.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            selectForm.Text = "选择上级";
            selectForm.StartPosition = FormStartPosition.CenterScreen;
            selectForm.Size = new Size(400, 543);
            TreeView tree = new TreeView();
            tree.Size = new Size(398, 470);
            tree.Location = new Point(0, 0);
            selectForm.Controls.Add(tree);

            string pmOrderBy = "1110001"; //根目录
            string pOrderBy = "111000";

            if(type==3 || type==4 || type==5 || type==6)//如果需要指定上级为省市区的
            {
                pmOrderBy = "00011111"; //根目录
                pOrderBy = "0001111";
            }

            StaticUtil.setLhAdcdTreeData(tree, pmOrderBy, pOrderBy, "", null, null, 7, false, "",true);

            Button btn = new Button();
            btn.Text = "确定";
            btn.Tag = tree;
            btn.Click += button_Click;
            btn.Location = new Point(170, 480);
            selectForm.Controls.Add(btn);
            selectForm.ShowDialog();
            #endregion
        }

        /// <summary>
        /// A node whose Tag is a region sets parentId to its 15-character code; a group node sets
        /// it to the groupId. Any other Tag leaves parentId as it was, but the flag is still set
        /// before the dialog closes.
        /// </summary>
        private void button_Click(object sender, EventArgs e)
        {
            Button btn = sender as Button;
            if (btn == null) return;
            TreeView tree = btn.Tag as TreeView;
            if (tree == null) return;
            
            if (tree.SelectedNode == null)
            {
                System.Windows.Forms.MessageBox.Show("请选择上级单位。");

                return ;
            }

            if(tree.SelectedNode.Tag is LHAdcd)
            {
                parentId = (tree.SelectedNode.Tag as LHAdcd).adcd;
                labParent.Text = (tree.SelectedNode.Tag as LHAdcd).name;
            }
            else if(tree.SelectedNode.Tag is LHGroup)
            {
                parentId = (tree.SelectedNode.Tag as LHGroup).groupId;
                labParent.Text = (tree.SelectedNode.Tag as LHGroup).name;
            }
            modifyParentFlg = true;

            (btn.Parent as Form).Close();
        }

        private void btnReflash_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // getPmid calls getLhgroupInstance only for its effect on labPmid; the instance it
            // returns is discarded.
            this.getPmid();
            System.Windows.Forms.MessageBox.Show("刷新成功！");
        }

        //刷新pmid
        private void getPmid()
        {
            getLhgroupInstance();
        }

        /// <summary>
        /// Copies the form values into a group. A fresh instance is created only for a first-time
        /// add; otherwise optGroup is reused.
        /// </summary>
        private LHGroup getLhgroupInstance()
        {
            LHGroup groupInstance = new LHGroup();

            if (optType == 0 && lhalias == null)
            {
                groupInstance.groupId = "";
            }
            else
            {
                // In edit mode, or once a new group has been saved, the instance is optGroup
                // itself, so every call writes the current form values into optGroup. This
                // happens even when called only to refresh the pmid.
                groupInstance = optGroup;
            }
            groupInstance.type = cbType.SelectedIndex.ToString();
            groupInstance.parentId = parentId;
            groupInstance.name = iptName.Text.Trim();
            groupInstance.sort = sortIpt.Text.Trim();
            groupInstance.adcd = adcdIpt.Text.Trim();
            groupInstance.remark = getReamrk();
            groupInstance.delFlg = "0";
            // With the box checked, parentAdcd is the record's own adcd. With it unchecked, a
            // 15-character parentId is used; otherwise parentAdcd is empty.
            if(cbAddAdcd.Checked)
            {
                groupInstance.parentAdcd = groupInstance.adcd;
            }
            else
            {
                groupInstance.parentAdcd = "";
            }

            if (groupInstance.parentId.Length == 15 && string.IsNullOrWhiteSpace(groupInstance.parentAdcd))
            {
                groupInstance.parentAdcd = groupInstance.parentId;
            }

            // The code is saved as typed, without the adcd prefix that setData removes when it
            // loads a record.
            groupInstance.unitCode = iptUnitCode.Text.Trim(); //这个可以为空的

            if(StaticUtil.ilhgisInterface!=null)
            {
                // The pmid is replaced only when the interface returns a non-blank value.
                // Otherwise the group keeps its earlier pmid.
                string nPmid =StaticUtil.ilhgisInterface.getPmid(groupInstance);
                if(!string.IsNullOrWhiteSpace(nPmid))
                {
                    labPmid.Text = nPmid;
                    groupInstance.pmid = labPmid.Text;
                }
            }
            

            groupInstance.modifytm = StaticUtil.getCurrentDate2();
            if (StaticUtil.lhgpsInfo != null)
            {
                groupInstance.modifyUserId = StaticUtil.lhgpsInfo.gpsId;
                groupInstance.modifyUserName = StaticUtil.lhgpsInfo.owner;
            }
            else
            {
                groupInstance.modifyUserId = "-1";
                groupInstance.modifyUserName = "服务器";
            }

            // s1 is written only when a subtype is selected. Without a selection, a reused
            // optGroup keeps its stored s1.
            if (cbS1.SelectedIndex > -1)
            {
                groupInstance.s1 = cbS1.SelectedIndex.ToString();
            }

            return groupInstance;
        }
    }
}
