/*
 * Shows module records from the LHModule table as a tree and lets the user add, edit, soft-delete
 * and move them, with a ModuleInfo panel beside the tree for the selected module. Loading is
 * deferred by a one-tick timer to timer_Tick, which builds the tree with getData and then fetches
 * the login-project list over HTTP for the panel and the add dialog. Each module node carries its
 * LHModule in Tag, and children load lazily: checkSubNode adds a "-" placeholder so a node shows
 * an expander, and the AfterExpand handler replaces it through getSubNode. Whether
 * StaticUtil.lhproject is set changes the SQL filter, the shape of the tree and which operations
 * are refused.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MisaFen;
using Newtonsoft.Json;

namespace Solvoria.Module
{
    public partial class ModuleManager : UserControl,ILHmodule
    {
        /// <summary>
        /// Detail panel built in code rather than by the designer; it stays hidden until a module
        /// node is selected and raises saveSuccessEvent after a save.
        /// </summary>
        private ModuleInfo moduleInfo1;

        /// <summary>
        /// The panel sits at x=386, just right of the tree, which spans x=8 to 374; the AfterExpand
        /// handler wired here is what drives lazy loading of child nodes.
        /// </summary>
        public ModuleManager()
        {
            InitializeComponent();
            this.moduleInfo1 = new ModuleInfo();
            this.moduleInfo1.Location = new System.Drawing.Point(386, 10);
            this.Controls.Add(this.moduleInfo1);
            this.moduleInfo1.Visible = false;
            this.moduleInfo1.saveSuccessEvent += new System.EventHandler(moduleInfo1_saveSuccessEvent);
            this.treeView1.AfterExpand += new TreeViewEventHandler(treeview_AfterExpand);
        }

        #region 接口要求基本的方法
        /// <summary>
        /// The ILHmodule callbacks in this region have empty bodies, so the host may call them but
        /// this control does nothing in response.
        /// </summary>
        public void loadGESuccess()
        {
            //触发后初始界面布局
        }

        public void activeFunction()
        {
         //当前功能主菜单被点中
        }

        public void inactiveFunction()
        {
         //当前功能主菜单被切换
        }

        public void leftPanelClose()
        {
            //收起左边面板
        }
        public void leftPanelOpen()
        {
            //打开左边面板
        }
        public void enterOutPicMode()
        {
            //进入外观图模式
        }
        public void exitOutPicMode()
        {
            //退出外观图模式
        }

        #endregion

        #region 小模块使用方法

        /// <summary>
        /// With a project the host is the project's serverForPower and projectid is
        /// StaticUtil.softID; without one a fixed host is used and projectid is left empty.
        /// </summary>
        private string getLoginProjectListUrl()
        {
            if (StaticUtil.lhproject != null)
            {
                return string.Format("http://{0}/SolvoriaCenter/servlet/GetSingleLoginProjectList?projectid={1}",
                    StaticUtil.lhproject.serverForPower, StaticUtil.softID);
            }
            else
            {
                return string.Format("http://{0}/SolvoriaCenter/servlet/GetSingleLoginProjectList?projectid=",
                    "203.0.113.10:8739");
            }
        }

        /// <summary>
        /// Picks the host the same way as getLoginProjectListUrl, but the request carries no query
        /// string.
        /// </summary>
        private string getGetProjectNameUrl()
        {
            return string.Format("http://{0}/SolvoriaCenter/servlet/GetProjectName", StaticUtil.lhproject == null ? "203.0.113.10:8739" : StaticUtil.lhproject.serverForPower);
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a '...' SQL literal, e.g. a'b becomes
        /// a''b; null is returned unchanged.
        /// </summary>
        private static string quoteSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Makes two server calls: one for the login configurations and one for id/name pairs, then
        /// fills each login's projectName from the pair whose key equals its projectId.
        /// </summary>
        private List<LhLoginEx> findLhLoginList()
        {
                    //取工程名字即名称
                    string result = StaticUtil.getServerData(this.getLoginProjectListUrl());
                    // A non-empty list gets a blank entry at index 0; a null or empty response
                    // gives an empty list with no blank entry.
                    List<LhLoginEx> list = JsonConvert.DeserializeObject<List<LhLoginEx>>(result);
                    //默认添加一个空值，当工程为空时
                    if (list == null || list.Count == 0)
                    {
                        list = new List<LhLoginEx>();
                    }
                    else
                    {
                        LhLoginEx login = new LhLoginEx();
                        login.projectId = "";
                        login.projectName = "";
                        list.Insert(0, login);
                    }
                    // The name list may come back null, in which case the matching loop leaves
                    // every projectName as it was.
                    result = StaticUtil.getServerData(this.getGetProjectNameUrl());
                    List<KeyValues> proList = JsonConvert.DeserializeObject<List<KeyValues>>(result);
                    //匹配工程
                    for (int i = 0; i < list.Count; i++)
                    {
                        LhLoginEx loginEx = list[i];
                        if (proList != null)
                        {
                            for (int j = 0; j < proList.Count; j++)
                            {
                                KeyValues kv = proList[j];
                                if (loginEx.projectId == kv.key)
                                {
                                    loginEx.projectName = kv.value;
                                    // Removing inside the inner loop is fine because it breaks at
                                    // once; since a matched pair is gone, a later login with the
                                    // same projectId keeps its original projectName.
                                    proList.Remove(kv);
                                    break;
                                }
                            }
                        }
                    }
                    proList = null;
                    return list;
                }
        #endregion

        #region 界面事件
        //父窗体数据保存成功后触发
        void moduleInfo1_saveSuccessEvent(object sender, EventArgs e)
        {
            // The sender is the saved LHModule; replacing Tag makes later selections and edits use
            // the saved object, and Text picks up a renamed module.
            LHModule module = sender as LHModule;
            if (currentOptNode != null)
            {
                currentOptNode.Tag = module;
                currentOptNode.Text = module.moduleName;
            }
            moduleInfo1.Visible = false;
        }
        //界面加载完后
        private void Adcd_Load(object sender, EventArgs e)
        {
            // A one-millisecond timer moves the loading work out of the Load event to the first
            // tick after it.
            Timer t = new Timer();
            t.Interval = 1;
            t.Tick += new EventHandler(timer_Tick);
            t.Start();
        }
        //计时器，防止界面控件加载未完成，画面上控件信息不对
        private void timer_Tick(object sender, EventArgs e)
        {
            ((Timer)sender).Stop();
            // The tree is built before the login list is fetched; loginExList stays null until
            // this point, and btnAddSub_Click hands whatever it holds to ModuleAdd.
            getData();
            this.loginExList = findLhLoginList();
            moduleInfo1.setLoginExList(loginExList);
        }
        //从服务器查询数据
        void getData()
        {
            // Without a project, a Tag-less root node holds every top-level module with only a
            // placeholder under each. With a project, the project's top-level modules become the
            // tree's roots, with their children loaded and expanded.
            treeView1.Nodes.Clear();
            TreeNode root = new TreeNode();
            root.Name = "root";
            root.Text = "模块列表";
            // parentID=0 marks top-level rows and delflg=0 leaves out soft-deleted ones; the
            // project variant also filters on projectID.
            string sql = "select * from LHModule where parentID=0 and delflg=0 order by sort asc";
            if (StaticUtil.lhproject != null)
            {
                sql = string.Format("select * from LHModule where  projectID='{0}' and parentID=0 and delflg=0 order by sort asc",
                     quoteSql(StaticUtil.lhproject.projectId));
            }
            DataTable table = LHSql.GetDataTable(sql);
            // If the query returns no table the tree stays empty, because it was already cleared.
            if (table == null) return;
            LHModule module;
            TreeNode subNode;
            foreach (DataRow row in table.Rows)
            {
                module = new LHModule();
                //计算从表
                StaticUtil.instanceObjFromRow(module, row);
                subNode = new TreeNode();
                subNode.Name = module.moduleId;
                subNode.Text = module.moduleName;
                subNode.Tag = module;
                root.Nodes.Add(subNode);
                // One extra query per row decides whether the node gets an expander, so N
                // top-level rows cost N+1 queries.
                checkSubNode(subNode);
                //有工程的时候，加载顶级节点下的数据，没有工程的时候，树节点中只有根目录和第一级菜单。
                if (StaticUtil.lhproject != null)
                {
                    treeView1.Nodes.Add(subNode);
                    getSubNode(subNode);
                    // Expanding raises AfterExpand, so treeview_AfterExpand runs getSubNode on
                    // this node again and rebuilds the same children.
                    subNode.Expand();
                }
            }
            if (StaticUtil.lhproject == null)
            {
                treeView1.Nodes.Add(root);
                treeView1.SelectedNode = root;
                root.Expand();
            }
        }

        private void treeview_AfterExpand(object sender, TreeViewEventArgs e)
        {
            TreeNode node = e.Node;
            // The Tag-less root is skipped, so expanding it queries nothing.
            if (node == null || node.Tag == null) return;
            getSubNode(node);
        }

        /// <summary>
        /// Clears the children, including the "-" placeholder, and reloads the direct children by
        /// parentID alone on every expand, so nodes below them come back collapsed with fresh
        /// placeholders.
        /// </summary>
        private void getSubNode(TreeNode node)
        { 
            // Each reloaded child gets its own placeholder check, so expanding one level costs one
            // query plus one per child.
            node.Nodes.Clear();
            LHModule md = node.Tag as LHModule;
            string sql = "select * from LHModule where parentID='" + quoteSql(md.moduleId) + "' and delFlg=0 order by sort asc";
            DataTable subtable = LHSql.GetDataTable(sql);
            LHModule module;
            TreeNode subNode;
            foreach (DataRow subrow in subtable.Rows)
            {
                module = new LHModule();
                //计算从表
                StaticUtil.instanceObjFromRow(module, subrow);
                subNode = new TreeNode();
                subNode.Name = module.moduleId;
                subNode.Text = module.moduleName;
                subNode.Tag = module;
                node.Nodes.Add(subNode);
                checkSubNode(subNode);
            }
        }

        /// <summary>
        /// 检查节点下是否有子节点，如有则添加一个无效节点，否则加载下级节点会出错
        /// </summary>
        /// <param name="node"></param>
        private void checkSubNode(TreeNode node)
        {
            // The rows are fetched only to count them; the placeholder has no Tag, so selecting it
            // gives the same add-only state as the root in treeView1_AfterSelect.
            LHModule md = node.Tag as LHModule;
            string sql = "select * from LHModule where parentID='" + quoteSql(md.moduleId) + "' and delFlg=0 order by sort asc";
            DataTable subtable = LHSql.GetDataTable(sql);
            if (subtable != null && subtable.Rows.Count > 0)
            {
                TreeNode subNode = new TreeNode();
                subNode.Text = "-";
                node.Nodes.Add(subNode);
            }
        }

        //当前选择的节点
        private TreeNode currentOptNode = null;
        //树选择后，右侧页面加载信息
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Three states: no node hides everything; a Tag-less node (root or placeholder) offers
            // only the add button; a module node shows all buttons and loads the panel, with
            // setData getting false here and true from btnEdit_Click.
            currentOptNode = e.Node;
            if (currentOptNode == null)
            {
                btnAddSub.Visible = false;
                btnEdit.Visible = false;
                btnDel.Visible = false;
                moduleInfo1.Visible = false;
                return;
            }
            if (currentOptNode.Tag == null)
            {
                btnAddSub.Visible = true;
                btnAddSub.Text = "添加模块";
                btnEdit.Visible = false;
                btnDel.Visible = false;
                moduleInfo1.Visible = false;
                return;
            }
            btnAddSub.Visible = true;
            btnAddSub.Text = "添加下级模块";
            btnEdit.Visible = true;
            btnDel.Visible = true;
            moduleInfo1.Visible = true;
            moduleInfo1.setData(currentOptNode.Tag as LHModule, false);
        }

        //刷新菜单树
        private void reflashBtn_Click(object sender, EventArgs e)
        {
            // The button stays disabled while refreshing; with a project, the sync call runs first
            // so getData reads the table after syncing. The success message appears whatever the
            // sync did.
            reflashBtn.Enabled = false;
            if (StaticUtil.lhproject != null)
            {
                PririRio.sync.SoldeTecSync sync = new PririRio.sync.SoldeTecSync();
                sync.syncSysTable("Lhmodule", true);
            }
            getData();
            reflashBtn.Enabled = true;
            moduleInfo1.Visible = false;
             MessageBox.Show("刷新成功！");
        }

        //当前选择的节点下添加子菜单
        private void btnAddSub_Click(object sender, EventArgs e)
        {
            // The new module starts with an empty id, and its parent comes from the selected node.
            LHModule module = new LHModule();
            module.moduleId = "";
            if (StaticUtil.lhproject != null)
            {
                // In project mode only module nodes can take children; without a project the
                // Tag-less root is allowed.
                if (treeView1.SelectedNode == null || treeView1.SelectedNode.Tag == null)
                {
                    MessageBox.Show("当前节点不允许添加下级模块！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }
            LHModule parentModule = treeView1.SelectedNode.Tag as LHModule;
            // Selecting the root gives parentId "0" and a null projectId, and the dialog title
            // uses the node's text; otherwise both come from the parent module.
            module.parentId = parentModule == null ? "0" : parentModule.moduleId;
            module.projectId = parentModule == null ? null : parentModule.projectId;
            string moduleName = parentModule == null ? treeView1.SelectedNode.Text : parentModule.moduleName;
            ModuleAdd add = new ModuleAdd();
            add.Text = "添加【" + moduleName + "】的下级模块";
            add.setModuleData(module,this.loginExList);
            add.saveSuccessEvent += new EventHandler(moduleAdd_saveSuccessEvent);
            add.ShowDialog();
        }
        //子窗口保存成功后，根据选择的父阶段（根或者子节点）刷新节点
        private void moduleAdd_saveSuccessEvent(object sender, EventArgs e)
        {
            // A parent with no nodes gets the new node added directly. A parent that has nodes is
            // collapsed so the Expand below raises AfterExpand and reloads its children from the
            // database, new row included.
            if (treeView1.SelectedNode.Nodes.Count == 0)
            {
                LHModule module = sender as LHModule;
                TreeNode subNode = new TreeNode();
                subNode.Name = module.moduleId;
                subNode.Text = module.moduleName;
                subNode.Tag = module;
                treeView1.SelectedNode.Nodes.Add(subNode);
            }
            else
            {
                treeView1.SelectedNode.Collapse();
            }
            // For a parent with a Tag, this Expand also raises AfterExpand, so even a node added
            // directly above is replaced by one rebuilt from the database.
            treeView1.SelectedNode.Expand();
        }

        //右侧页面编辑
        private void btnEdit_Click(object sender, EventArgs e)
        {
            // In project mode, Tag-less nodes and level-0 nodes (the top-level modules, which are
            // roots there) cannot be edited.
            if (StaticUtil.lhproject != null)
            {
                if (treeView1.SelectedNode == null || treeView1.SelectedNode.Tag == null || treeView1.SelectedNode.Level == 0)
                {
                    MessageBox.Show("此模块不允许编辑！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }
            moduleInfo1.setData(treeView1.SelectedNode.Tag as LHModule, true);
        }

        //删除菜单
        private void btnDel_Click(object sender, EventArgs e)
        {
            // The same refusal rule as btnEdit_Click applies to deletion in project mode.
            if (StaticUtil.lhproject != null)
            {
                if (treeView1.SelectedNode == null || treeView1.SelectedNode.Tag == null || treeView1.SelectedNode.Level == 0)
                {
                    MessageBox.Show("此模块不允许删除！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }
            LHModule md = treeView1.SelectedNode.Tag as LHModule;
            string text = md.moduleName;
            if (MessageBox.Show("确定要删除模块【" + text + "】吗？删除后，所有下级模块都将删除。", "系统提示", MessageBoxButtons.YesNo)
                 == DialogResult.No) return;
            // The flag is reset before the recursion; the tree is reloaded even on failure, so
            // local changes made before the failing server call still show.
            deleteFailed = false;
            deleteModule(md);
            this.getData();
            if (deleteFailed)
            {
                MessageBox.Show("提交服务器失败，请重试或联系系统管理员！");
                return;
            }
            string msg = StaticUtil.lhproject == null ? "删除成功！" : "删除成功，请重新登录系统刷新模块显示！";
            MessageBox.Show(msg);
        }

        /// <summary>
        /// Shared between btnDel_Click and the recursive deleteModule, which returns nothing and so
        /// reports a server failure only through this flag.
        /// </summary>
        private bool deleteFailed = false;

        /// <summary>
        /// Soft-deletes in pre-order: it stamps the modifier and time, sets delFlg "1", pushes the
        /// module to the server unless databaseType is 1, recurses into the children, and then
        /// marks the local row. For A with child B the order is server A, server B, local B, local
        /// A.
        /// </summary>
        private void deleteModule(LHModule module)
        {
            if (module == null) return;
            if (StaticUtil.lhgpsInfo != null)
            {
                module.modifyUserId = StaticUtil.lhgpsInfo.gpsId;
                module.modifyUserName = StaticUtil.lhgpsInfo.owner;
            }
            else
            {
                module.modifyUserId = "-1";
                module.modifyUserName = "服务器";
            }
            module.modifytm = StaticUtil.getCurrentDate2();
            module.delFlg = "1";
            // The child list and parent object are reset to empty objects before the module is
            // sent to the server.
            module.sunObject = new List<LHModule>();
            module.parentObject = new LHModule();
            if (LHSql.databaseType != 1)
            {
                string result = SoldeTec.saveOrUpdateInstanceToServer(module, "lhmodule");
                // A null or empty result, "-1" after trimming, or exactly "servletFalse" counts as
                // failure; this module's children and local row are then left alone, while sibling
                // calls still run.
                if (result == null || result.Length == 0 || result.Trim() == "-1" || result == "servletFalse") { deleteFailed = true; return; }
            }
            
            // This query has no delFlg filter, so children that are already soft-deleted are
            // visited and marked again.
            string sql = "select * from LHModule where parentID='" + quoteSql(module.moduleId) + "'";
            DataTable subTable = LHSql.GetDataTable(sql);
            if (subTable != null && subTable.Rows.Count > 0)
            {
                LHModule subModule;
                foreach (DataRow subRow in subTable.Rows)
                {
                    subModule = new LHModule();
                    //计算从表
                    StaticUtil.instanceObjFromRow(subModule, subRow);
                    this.deleteModule(subModule);
                }
            }
            sql = "update LHModule set delFlg=1,modifytm='" + quoteSql(StaticUtil.getCurrentDate2()) + "' where moduleID='" + quoteSql(module.moduleId) + "'";
            LHSql.ExecuteNoneResult(sql);
        }

        /// <summary>
        /// Copies the named columns into a new LHModule, stamps the current user and time, and sets
        /// delFlg "1", preparing the module the same way deleteModule does; a null row gives null.
        /// </summary>
        private LHModule assemblyModuleInfo(DataRow row)
        {
            if (row == null) return null;
            LHModule module = new LHModule();
            module.parentId = StaticUtil.getDataRowValue(row, "parentID");
            module.moduleId = StaticUtil.getDataRowValue(row, "moduleId");
            module.projectId = StaticUtil.getDataRowValue(row, "projectId");
            module.moduleName = StaticUtil.getDataRowValue(row, "moduleName");
            module.sort = StaticUtil.getDataRowValue(row, "sort");
            module.subInitOpenFlg = StaticUtil.getDataRowValue(row, "subInitOpenFlg");
            module.clickType = StaticUtil.getDataRowValue(row, "clickType");
            module.initScreenStates = StaticUtil.getDataRowValue(row, "initScreenStates");
            module.promptKey = StaticUtil.getDataRowValue(row, "promptKey");
            module.sourceId = StaticUtil.getDataRowValue(row, "sourceId");
            module.url = StaticUtil.getDataRowValue(row, "url");
            module.urlType = StaticUtil.getDataRowValue(row, "urlType");
            module.moduleLayout = StaticUtil.getDataRowValue(row, "moduleLayout");
            module.moduleWidth = StaticUtil.getDataRowValue(row, "moduleWidth");
            module.moduleHeight = StaticUtil.getDataRowValue(row, "moduleHeight");
            module.dllName = StaticUtil.getDataRowValue(row, "dllName");
            module.className = StaticUtil.getDataRowValue(row, "className");
            module.systemTitleAttach = StaticUtil.getDataRowValue(row, "systemTitleAttach");
            if (StaticUtil.lhgpsInfo != null)
            {
                module.modifyUserId = StaticUtil.lhgpsInfo.gpsId;
                module.modifyUserName = StaticUtil.lhgpsInfo.owner;
            }
            else
            {
                module.modifyUserId = "-1";
                module.modifyUserName = "服务器";
            }
            module.modifytm = StaticUtil.getCurrentDate2();
            module.createMenuFlg = StaticUtil.getDataRowValue(row, "createMenuFlg");
            module.target = StaticUtil.getDataRowValue(row, "target");
            module.delFlg = "1";

            module.sunObject = new List<LHModule>();
            module.parentObject = new LHModule();
            return module;
        }

        /// <summary>
        /// Filled once in timer_Tick and passed to every ModuleAdd dialog.
        /// </summary>
        private List<LhLoginEx> loginExList;

        //菜单右击菜单
        private void treeView1_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Selecting on any click makes a right-click act on the clicked node, since a TreeView
            // does not select on right-click by itself.
            treeView1.SelectedNode = e.Node;
            if (e.Node == null || e.Node.Tag == null) return;
            // The menu is offered only for module nodes, and in project mode not for level-0
            // nodes.
            if (StaticUtil.lhproject != null)
            {
                if (treeView1.SelectedNode == null || treeView1.SelectedNode.Tag == null || treeView1.SelectedNode.Level == 0)
                {
                    return;
                }
            }
            if (e.Button == MouseButtons.Right)
            {
                // The menu opens at the cursor's screen position; p holds the same coordinates as
                // ps.
                Point ps = Cursor.Position;
                Point p = new Point(ps.X, Cursor.Position.Y);
                rightMenu.Show(p.X, p.Y);
            }
        }

        private void 移动到ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog is modal; the chosen target comes back through selectedEvent as a DataRow
            // sender.
            ModuleSelect select = new ModuleSelect();
            select.selectedEvent += new EventHandler(select_selectedEvent);
            select.ShowDialog();
           
        }
        //移动到的位置选择成功后事件
        private void select_selectedEvent(object sender, EventArgs e)
        {
             // A target whose moduleID is "0" is refused, and so is the module's current parent,
             // e.g. a module with parentId P choosing row P.
             DataRow row = sender as DataRow;
             string moduleID = StaticUtil.getDataRowValue(row, "moduleID");
             if (row==null|| moduleID.Equals("0"))
             {
                 MessageBox.Show("不能选择根模块，请重新选择！");
                 return;
             }
             LHModule module = treeView1.SelectedNode.Tag as LHModule;
             //定位的位置需要跟原始位置不一致
             if (module.parentId.Equals(moduleID))
             {
                 MessageBox.Show("目标位置就是当前位置，请重新选择！");
                 return;
             }
             // Only parentID, the modify time and the modifier change on the selected node's
             // module object.
             module.parentId = moduleID;
             module.modifytm = StaticUtil.getCurrentDate2();
             if (StaticUtil.lhgpsInfo != null)
             {
                 module.modifyUserId = StaticUtil.lhgpsInfo.gpsId;
                 module.modifyUserName = StaticUtil.lhgpsInfo.owner;
             }
             else
             {
                 module.modifyUserId = "-1";
                 module.modifyUserName = "服务器";
             }
             //先更新到服务器（移动时，parentID和modifytm有变化）
             if (StaticUtil.lhproject != null)
             {
                 // In project mode the server is updated first, and a failure (judged as in
                 // deleteModule) stops before the local save.
                 string result = SoldeTec.saveOrUpdateInstanceToServer(module, "lhmodule");
                 if (result == null || result.Length == 0 || result.Trim() == "-1" || result == "servletFalse")
                 {
                     MessageBox.Show("提交服务器失败，请重试或联系系统管理员！");
                     return;
                 }
             }
            //更新到本地
             LHSql.SaveInstanceToDB(module, "lhmodule", "moduleID");
             getData();
             MessageBox.Show("保存成功！");
        }

        #endregion
        #region 内部类
        
        /// <summary>
        /// Login record extended with a projectName filled in by findLhLoginList and with read-only
        /// display names for its code fields.
        /// </summary>
        public class LhLoginEx : LHLogin
        {
            private LHLoginUser loginUser;

            public LhLoginEx() { }
            public string projectName
            {
                get;
                set;
            }
            public string LoginTypeName
            {
                get
                {
                    string result = "";
                    // Codes "0", "1" and "2" map to the labels below; any other value, null
                    // included, gives an empty string.
                    switch (this.loginType)
                    { 
                        case "0":
                result = "登录验证";
                break;
                        case "1":
                result = "令牌验证";
                break;
                        case "2":
                result = "SSO-Server";
                break;
                        default: break;
                    }
                    return result;

                }
            }
            public string RequestMethodName
            {
                get
                {
                    string result = "";
                    // "0" maps to POST and "1" to GET; any other value gives an empty string.
                    switch (this.requestMethod)
                    {
                        case "0":
                            result = "POST";
                            break;
                        case "1":
                            result = "GET";
                            break;
                        default: break;
                    }
                    return result;

                }
            }
            public LHLoginUser LoginUser
            {
                get { return loginUser; }
                set { loginUser = value; }
            }
        }
    
       /// <summary>
       /// Item type of the project-name response: key is matched against LhLoginEx.projectId and
       /// value becomes its projectName.
       /// </summary>
       public class KeyValues
        { 

        public KeyValues(){ }
            public string key{get;set;}
            public string value{get;set;}
            
        }
        #endregion
    }
}
