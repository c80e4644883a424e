using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MisaFen;
using Xunit;

namespace LHPlatform.Tests
{
    /// <summary>
    /// 行政区划、单位、自定义树与河湖库渠、水系、流域管理模块（SolvoriaModule.dll），在许可检查和登录之后，
    /// 模块按lhmodule行由SoldeTec.loadModule载入
    /// </summary>
    public class UnitManagerTests : IDisposable
    {
        private readonly List<Form> hosts = new List<Form>();
        private readonly List<Form> seen = new List<Form>();
        private readonly List<string> cleanup = new List<string>();

        public UnitManagerTests()
        {
            LogIn();
        }

        /// <summary>
        /// 本机授权后以本地帐号登录（StaticUtil.lhgpsInfo为本机终端9001）
        /// </summary>
        internal static void LogIn()
        {
            TestEnv.UseTestDatabase();
            TestEnv.AuthorizeThisMachine();
            Assert.True(SoldeTec.judgeMachinePowerForNet());
            StaticUtil.lhproject.loginType = "0";
            LHSql.ExecuteNoneResult("replace lhuser (userID,passWord,userName,type) values ('tester','"
                + Evbeza.Usually.Encode("pw123") + "','测试员','1')");
            Assert.True(SoldeTec.loginMethod("tester", "pw123"));
        }

        public void Dispose()
        {
            // 程序ShowDialog后不释放的对话框先于其所有者窗口释放（否则Mono在终结时对已释放的所有者重新布局而出错）
            foreach (Form form in seen.Concat(hosts))
            {
                form.Dispose();
            }
            foreach (string db in new[] { null, TestEnv.CenterDb })
            {
                Exec("delete from lhalias where adcd like '33019%' or groupId in (select groupId from lhgroup where name like '单测%')", db);
                Exec("delete from lhusertree where groupId in (select groupId from lhgroup where name like '单测%') or adcd like '33019%'", db);
                Exec("delete from lhgroup where name like '单测%'", db);
                Exec("delete from lhadcd where adcd like '33019%'", db);
                Exec("delete from lhgpspower where gpsId in ('9001','9101','9102')", db);
                Exec("delete from lhgpsinfo where gpsId in ('9101','9102')", db);
            }
            foreach (string sql in cleanup)
            {
                Exec(sql);
                Exec(sql, TestEnv.CenterDb);
            }
            foreach (string db in new[] { null, TestEnv.CenterDb })
            {
                Exec("delete from lhusertree where dictValue='dxs'", db);
                Exec("delete from lhdict where dictKey='system_user_tree' and projectId='hzz' or dictValue='dxs'", db);
            }
            Exec("delete from lhrole where roleId=9150");
            Exec("delete from lhuser where userID='tester'");
            TestEnv.RemoveAuthorization();
        }

        internal static void Exec(string sql, string db = null)
        {
            if (db == null)
            {
                LHSql.ExecuteNoneResult(sql);
            }
            else
            {
                LHSql.ExecuteNoneResult(sql, db);
            }
        }

        internal static string Value(string sql, string db = null)
        {
            object v = db == null ? LHSql.GetSingleValue(sql) : LHSql.GetSingleValue(sql, db);
            return v == null ? null : v.ToString();
        }

        /// <summary>
        /// DialogWatcher，并记下出现过的窗体，测试结束时释放
        /// </summary>
        internal DialogWatcher Watch(Func<Form, string, bool> handler = null)
        {
            return new DialogWatcher((f, t) =>
            {
                seen.Add(f);
                return handler != null && handler(f, t);
            });
        }

        /// <summary>
        /// 按模块行载入模块控件（如主界面那样停靠在窗口中）并显示
        /// </summary>
        internal Control Open(string moduleId)
        {
            LHModule module = (LHModule)StaticUtil.instanceObjFromRow(new LHModule(),
                LHSql.GetDataTable("select * from lhmodule where moduleId='" + moduleId + "'").Rows[0]);
            Control control = (Control)SoldeTec.loadModule(module);
            Form host = new Form { Width = 1100, Height = 700 };
            hosts.Add(host);
            host.Controls.Add(control);
            host.Show();
            Application.DoEvents();
            return control;
        }

        internal static T Find<T>(Control root, string name) where T : Control
        {
            return LoginTests.Find<T>(root, name);
        }

        internal static void Click(Control root, string name)
        {
            Find<Button>(root, name).PerformClick();
        }

        /// <summary>
        /// 按显示文字逐级展开并选中树节点
        /// </summary>
        internal static TreeNode Select(TreeView tree, params string[] path)
        {
            TreeNodeCollection nodes = tree.Nodes;
            TreeNode node = null;
            foreach (string text in path)
            {
                if (node != null)
                {
                    node.Expand();
                }
                node = nodes.Cast<TreeNode>().First(n => n.Text == text);
                nodes = node.Nodes;
            }
            tree.SelectedNode = node;
            return node;
        }

        /// <summary>
        /// 展开节点（展开时按库里的数据重建下级）并选中名为name的下级节点
        /// </summary>
        internal static TreeNode SelectChild(TreeNode parent, string name)
        {
            parent.Collapse();
            parent.Expand();
            parent.TreeView.SelectedNode = parent.Nodes[name];
            return parent.Nodes[name];
        }

        internal static void SetText(Control root, string name, string text)
        {
            Find<Control>(root, name).Text = text;
        }

        /// <summary>
        /// 对话框里的操作放到消息循环中执行（应答函数返回后，操作中弹出的提示框才能被DialogWatcher看到），之后对话框若还开着就关掉
        /// </summary>
        internal static bool Later(Form form, Action action, int delay = 50)
        {
            Timer timer = new Timer { Interval = delay };
            timer.Tick += (s, e) =>
            {
                timer.Dispose();
                action();
                // 操作失败时对话框会留着：关掉它，测试随后按断言报错而不是一直等待
                if (form.Visible)
                {
                    form.Close();
                }
            };
            timer.Start();
            return true;
        }

        /// <summary>
        /// 提示框按“是”回答
        /// </summary>
        internal static bool Yes(Form form)
        {
            if (form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance) == null)
            {
                return false;
            }
            form.DialogResult = DialogResult.Yes;
            return true;
        }

        /// <summary>
        /// 按类型名找模块里的子控件
        /// </summary>
        internal static Control Part(Control root, string typeName)
        {
            return LoginTests.All(root).First(c => c.GetType().Name == typeName && c.Visible);
        }

        internal static void ClickText(Control root, string text)
        {
            LoginTests.All(root).OfType<Button>().First(b => b.Text == text && b.Visible).PerformClick();
        }

        [Fact]
        public void AdcdManagerAddsAndEditsADivision()
        {
            Control module = Open("101");
            TreeView tree = Find<TreeView>(module, "treeView1");
            TreeNode city = Select(tree, "中国", "示例省", "示例市");
            using (DialogWatcher watcher = Watch((f, t) => t == "添加下级行政区划" && Later(f, () =>
            {
                SetText(f, "adcdIpt", "330199000000000");
                SetText(f, "nameIpt", "单测区");
                Click(f, "saveBtn");
                f.Close();
            })))
            {
                Click(module, "addAdcdBtn");
                Assert.Contains("添加成功！", watcher.Messages);
            }
            Assert.Equal("3", Value("select level from lhadcd where adcd='330199000000000' and name='单测区'"));

            SelectChild(city, "330199000000000");
            Control info = Part(module, "AdcdInfo");
            Click(info, "editBtn");
            SetText(info, "nameIpt", "单测改名区");
            using (DialogWatcher watcher = Watch())
            {
                Click(info, "saveBtn");
                Assert.Equal(new[] { "保存成功！" }, watcher.Messages);
            }
            Assert.Equal("单测改名区", tree.SelectedNode.Text);
            Assert.Equal("单测改名区", Value("select name from lhadcd where adcd='330199000000000'"));
        }

        [Fact]
        public void AdcdManagerAddsAndEditsAUnitAndLinksItToTheProject()
        {
            Exec("insert lhadcd (adcd,name,level,delFlg) values ('330199000000000','单测区','3','0')");
            Control module = Open("101");
            TreeView tree = Find<TreeView>(module, "treeView1");
            TreeNode district = Select(tree, "中国", "示例省", "示例市", "单测区");
            using (Watch((f, t) => t == "添加单位" && Later(f, () =>
            {
                SetText(f, "iptName", "单测单位");
                Click(f, "saveBtn");
            })))
            {
                Click(module, "addUnitBtn");
            }
            string groupId = Value("select groupId from lhgroup where name='单测单位' and type='0' and parentId='330199000000000'");
            Assert.Equal(groupId, Value("select groupId from lhgroup where name='单测单位'", TestEnv.CenterDb));
            Assert.Equal("单测单位", Value("select alias from lhalias where adcd='-1' and groupId='" + groupId + "' and projectId='hzz'", TestEnv.CenterDb));

            SelectChild(district, groupId);
            using (Watch((f, t) => t == "修改单位" && Later(f, () =>
            {
                SetText(f, "iptName", "单测单位改名");
                SetText(f, "iptAlias", "单测简称");
                Click(f, "saveBtn");
            })))
            {
                ClickText(Part(module, "UnitInfo"), "编辑");
            }
            Assert.Equal("单测简称", tree.SelectedNode.Text);
            Assert.Equal("单测单位改名", Value("select name from lhgroup where groupId='" + groupId + "'", TestEnv.CenterDb));
            Assert.Equal("单测简称", Value("select alias from lhalias where groupId='" + groupId + "' and projectId='hzz'"));

            SelectChild(district, groupId);
            Control link = Part(module, "LinkProject");
            Assert.Equal("单测简称", Find<TextBox>(link, "aliasIpt").Text);
            Assert.True(Find<CheckBox>(link, "linkCB").Checked);
            SetText(link, "aliasIpt", "单测项目内名称");
            using (DialogWatcher watcher = Watch())
            {
                Click(link, "saveBtn");
                Assert.Equal(new[] { "保存成功！" }, watcher.Messages);
            }
            Assert.Equal("单测项目内名称", Value("select alias from lhalias where groupId='" + groupId + "' and projectId='hzz' and delFlg='0'"));
        }

        [Fact]
        public void AdcdUserManagerAddsAChildDivisionSetsItsAliasSortAndUploadedIconAndDeletesIt()
        {
            Control module = Open("102");
            TreeView tree = Find<TreeView>(module, "treeView1");
            TreeNode city = Select(tree, "示例市");
            Click(module, "btnAdd");
            Assert.Equal("3301", Find<TextBox>(module, "adcdIpt").Text);
            SetText(module, "adcdIpt", "330199000000000");
            SetText(module, "nameIpt", "单测区");
            using (DialogWatcher watcher = Watch())
            {
                Click(module, "btnSave");
                Assert.Equal(new[] { "保存成功！" }, watcher.Messages);
            }
            Assert.Equal("3", Value("select level from lhadcd where adcd='330199000000000' and name='单测区'", TestEnv.CenterDb));
            Assert.Equal("单测区", Value("select alias from lhalias where adcd='330199000000000' and groupId='0' and projectId='hzz' and type='9'", TestEnv.CenterDb));
            Assert.Equal("单测区", Value("select alias from lhalias where adcd='330199000000000' and groupId='0' and projectId='hzz' and type='9'"));

            TreeNode district = SelectChild(city, "330199000000000");
            Assert.Equal("单测区", district.Text);
            string png = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "单测图标.png");
            using (System.Drawing.Bitmap icon = new System.Drawing.Bitmap(20, 20))
            {
                icon.Save(png, System.Drawing.Imaging.ImageFormat.Png);
            }
            Control images = Find<Control>(module, "panelImageList");
            using (Watch((f, t) => ChooseFile(f, png)))
            {
                Invoke(images.Controls.OfType<LinkLabel>().Single(), "OnClick", EventArgs.Empty);
            }
            System.IO.File.Delete(png);
            Control uploaded = images.Controls[images.Controls.Count - 2];
            string roleId = uploaded.Tag.ToString();
            string sourceId = Value("select sourceId from lhrole where roleId='" + roleId + "' and roleType='100'", TestEnv.CenterDb);
            cleanup.Add("delete from lhrole where roleId='" + roleId + "'");
            cleanup.Add("delete from lhsource where sourceId='" + sourceId + "'");
            Assert.Equal(sourceId, Value("select sourceId from lhsource where sourceId='" + sourceId + "' and sourceName='单位树图标'"));
            Invoke(uploaded, "OnClick", EventArgs.Empty);

            SetText(module, "nameIpt", "单测别名");
            SetText(module, "iptsort", "5");
            using (Watch())
            {
                Click(module, "btnSave");
            }
            Assert.Equal("单测别名", district.Text);
            Assert.Equal("单测别名|5|" + roleId, Value("select concat(alias,'|',sort,'|',roleId) from lhalias where adcd='330199000000000' and groupId='0' and projectId='hzz'", TestEnv.CenterDb));

            using (DialogWatcher watcher = Watch((f, t) => t == "确定要删除吗？删除后不可恢复。" && Yes(f)))
            {
                Click(module, "btnDel");
                Assert.Equal("删除成功！", watcher.Messages.Last());
            }
            Assert.Empty(city.Nodes.Find("330199000000000", false));
            Assert.Equal("1", Value("select delFlg from lhalias where adcd='330199000000000' and groupId='0' and projectId='hzz'", TestEnv.CenterDb));
            Assert.Equal("1", Value("select delFlg from lhalias where adcd='330199000000000' and groupId='0' and projectId='hzz'"));
        }

        internal static void Invoke(Control control, string method, EventArgs e)
        {
            control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null)
                .Invoke(control, new object[] { e });
        }

        /// <summary>
        /// 打开文件对话框中填入文件并确定
        /// </summary>
        internal static bool ChooseFile(Form form, string file)
        {
            if (form.GetType().Name != "DialogForm")
            {
                return false;
            }
            return Later(form, () =>
            {
                LoginTests.All(form).OfType<ComboBox>().Last(c => c.GetType() == typeof(ComboBox)).Text = file;
                LoginTests.All(form).OfType<Button>().First(b => b.Text == "Open").PerformClick();
            }, 500);
        }

        /// <summary>
        /// 本地库中加一个组织及其在本项目的别名（如同步下来的那样）
        /// </summary>
        internal static void Group(string groupId, string name, string type, string parentId = "330100000000000", string adcd = "330100000000000")
        {
            Exec("insert lhgroup (groupId,parentId,parentAdcd,name,type,sort,adcd,delFlg) values ('" + groupId + "','" + parentId + "','"
                + parentId + "','" + name + "','" + type + "','0','" + adcd + "','0')");
            Exec("insert lhalias (adcd,groupId,projectId,alias,roleId,sort,type,level,delFlg) values ('-1','" + groupId + "','hzz','" + name
                + "','0','0','" + type + "','" + StaticUtil.getLevelBydcd(adcd) + "','0')");
        }

        /// <summary>
        /// “选择节点”一类的对话框：在其树中按路径选中节点并点确定
        /// </summary>
        internal static bool Pick(Form form, params string[] path)
        {
            return Later(form, () =>
            {
                Select(LoginTests.All(form).OfType<TreeView>().First(), path);
                ClickText(form, "确定");
            });
        }

        internal static string TreeRow(string groupId, string parentId)
        {
            return Value("select delFlg from lhusertree where dictValue='dxs' and groupId='" + groupId + "' and parentId='" + parentId
                + "' and setAdcd='330100000000000' and projectId='hzz'", TestEnv.CenterDb);
        }

        [Fact]
        public void UserTreeManagerAddsAndRenamesATreeAndAddsMovesAndDeletesItsNodes()
        {
            Group("9190", "单测河甲", "3");
            Group("9191", "单测河乙", "3");
            Control module = Open("103");
            Assert.Equal("1", Value("select delFlg from lhdict where dictKey='system_user_tree' and projectId='hzz' and parentId='0'", TestEnv.CenterDb));
            using (DialogWatcher watcher = Watch((f, t) => t == "添加自定义树" && Later(f, () =>
            {
                TextBox[] inputs = f.Controls.OfType<TextBox>().ToArray();
                inputs[0].Text = "单测树";
                inputs[1].Text = "dxs";
                ClickText(f, "保存");
            })))
            {
                Click(module, "btnAdd");
                Assert.Equal("保存成功！", watcher.Messages.Last());
            }
            ListBox trees = Find<ListBox>(module, "listBoxUserTree");
            trees.SelectedIndex = trees.Items.Cast<LHDict>().ToList().FindIndex(d => d.dictName == "单测树");
            using (Watch((f, t) => t == "修改自定义树" && Later(f, () =>
            {
                f.Controls.OfType<TextBox>().First().Text = "单测河湖树";
                ClickText(f, "保存");
            })))
            {
                Click(module, "btnEdit");
            }
            Assert.Contains("单测河湖树", trees.Items.Cast<LHDict>().Select(d => d.dictName));
            trees.SelectedIndex = trees.Items.Cast<LHDict>().ToList().FindIndex(d => d.dictName == "单测河湖树");
            Assert.Equal("dxs", Value("select dictValue from lhdict where dictName='单测河湖树' and delFlg='0' and parentId=(select dictId from lhdict where dictKey='system_user_tree' and projectId='hzz')", TestEnv.CenterDb));

            TreeView tree = Find<TreeView>(module, "treeView1");
            using (Watch((f, t) => t == "选择节点" && Pick(f, "示例市")))
            {
                Click(module, "btnAddRoot");
            }
            using (Watch((f, t) => t == "选择节点" && Pick(f, "示例市", "单测河乙")))
            {
                Click(module, "btnAddRoot");
            }
            Select(tree, "示例市");
            using (Watch((f, t) => t == "选择节点" && Pick(f, "示例市", "单测河甲")))
            {
                Click(module, "btnAddNode");
            }
            Assert.Equal("0", TreeRow("9190", "330100000000000"));
            Assert.Equal(new[] { "示例市", "单测河乙" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text));

            Select(tree, "示例市", "单测河甲");
            using (Watch((f, t) =>
            {
                if (t == "设置节点")
                {
                    return Later(f, () => Invoke(f.Controls.OfType<LinkLabel>().Single(), "OnLinkClicked",
                        new LinkLabelLinkClickedEventArgs(f.Controls.OfType<LinkLabel>().Single().Links[0])));
                }
                return t == "选择节点" && Later(f, () =>
                {
                    Select(f.Controls.OfType<TreeView>().First(), "单测河乙");
                    ClickText(f, "确定");
                    ClickText(seenForm("设置节点"), "确定");
                });
            }))
            {
                Click(module, "btnSetNode");
            }
            Assert.Equal("1", TreeRow("9190", "330100000000000"));
            Assert.Equal("0", TreeRow("9190", "9191"));
            Assert.Equal("单测河甲", Select(tree, "单测河乙", "单测河甲").Text);

            using (DialogWatcher watcher = Watch((f, t) => t == "确定要删除节点吗？" && Yes(f)))
            {
                Click(module, "btnDelNode");
                Assert.Equal("删除成功！", watcher.Messages.Last());
            }
            Assert.Equal("1", TreeRow("9190", "9191"));
            Assert.Empty(tree.Nodes.Find("9190", true));
        }

        private static Form seenForm(string title)
        {
            return Application.OpenForms.Cast<Form>().First(f => f.Text == title);
        }

        [Fact]
        public void ProjectTreesShowLinkedDivisionsAndGroupsUnderTheirAliasesWhileTheDivisionTreeShowsAll()
        {
            Exec("insert lhadcd (adcd,name,level,delFlg) values ('330199000000000','单测区','3','0'),('330198000000000','单测旧区','3','0')");
            Exec("insert lhalias (adcd,groupId,projectId,alias,type,level,delFlg) values ('330199000000000','0','hzz','单测别名区','9','3','0'),"
                + "('330198000000000','0','hzz','单测旧区','9','3','1')");
            Group("9190", "单测河", "3");
            Group("9191", "单测废河", "3");
            Exec("update lhalias set delFlg='1' where groupId='9191'");
            Group("9192", "单测单位", "0");
            Exec("update lhalias set alias='单测河别名' where groupId='9190'");

            ComboBox structure = Find<ComboBox>(Open("104"), "cbSearthType");
            structure.SelectedIndex = 1;
            TreeNode city = Select(Find<TreeView>(structure.Parent, "treeView1"), "示例市");
            Assert.Equal(new[] { "单测河别名", "单测别名区" }, city.Nodes.Cast<TreeNode>().Select(n => n.Text).Where(n => n.StartsWith("单测")));

            city = Select(Find<TreeView>(Open("101"), "treeView1"), "中国", "示例省", "示例市");
            city.Expand();
            Assert.Equal(new[] { "单测河", "单测废河", "单测单位", "单测区", "单测旧区" }.OrderBy(n => n),
                city.Nodes.Cast<TreeNode>().Select(n => n.Text).Where(n => n.StartsWith("单测")).OrderBy(n => n));
        }

        [Fact]
        public void DivisionCodesAndEmptyNamesAreRefusedBeforeAnythingIsSaved()
        {
            Exec("insert lhadcd (adcd,name,level,delFlg) values ('330199000000000','单测区','3','0')");
            Control module = Open("101");
            Select(Find<TreeView>(module, "treeView1"), "中国", "示例省", "示例市");
            string[][] inputs = { new[] { "3301", "单测区" }, new[] { "330299000000000", "单测区" }, new[] { "330198100000000", "单测区" },
                new[] { "330198000000000", "" }, new[] { "330199000000000", "单测区" } };
            using (DialogWatcher watcher = Watch((f, t) => t == "添加下级行政区划" && Later(f, () =>
            {
                foreach (string[] input in inputs)
                {
                    SetText(f, "adcdIpt", input[0]);
                    SetText(f, "nameIpt", input[1]);
                    Click(f, "saveBtn");
                }
                f.Close();
            })))
            {
                Click(module, "addAdcdBtn");
                Assert.Equal(new[] { "添加下级行政区划", "保存失败！区划编码必须为15位。", "保存失败！区划编码必须以上级编码开头。",
                    "保存失败！区划编码并不是【县级】编码。", "保存失败！区划名称不能为空。", "保存失败！区划编码【330199000000000】已存在。" }, watcher.Messages);
            }
            Assert.Equal("1", Value("select count(*) from lhadcd where adcd like '33019%'"));

            Control users = Open("102");
            Select(Find<TreeView>(users, "treeView1"), "示例市");
            Click(users, "btnAdd");
            SetText(users, "adcdIpt", "330198000000000");
            using (DialogWatcher watcher = Watch((f, t) => t == "添加单位" && Later(f, () =>
            {
                SetText(f, "iptName", " ");
                Click(f, "saveBtn");
                f.Close();
            })))
            {
                Click(users, "btnSave");
                ClickText(Part(module, "AdcdInfo"), "添加单位");
                Assert.Equal(new[] { "保存失败！区划名称不能为空。", "添加单位", "保存失败！名称不能为空。" }, watcher.Messages);
            }
            Assert.Null(Value("select adcd from lhalias where adcd='330198000000000'", TestEnv.CenterDb));
            Assert.Null(Value("select groupId from lhgroup where parentId='330100000000000' and name=''", TestEnv.CenterDb));
        }

        /// <summary>
        /// 本地库中加一个人员终端（手机）及其本项目授权，角色为“单测河长”，挂在grouplist所列的区划或组织下
        /// </summary>
        internal static void Person(string gpsId, string owner, string groupList = "|330100000000000|", string msgAccid = "")
        {
            Exec("replace lhrole (roleId,projectId,roleName,roleType,sort,delFlg) values (9150,'hzz','单测河长','0','0','0')");
            Exec("insert lhgpsinfo (gpsId,imei,gpsType,name,owner,adcd,status) values ('" + gpsId + "','imei" + gpsId + "','0','手机','" + owner
                + "','330100000000000','1')");
            Exec("insert lhgpspower (gpsId,projectId,gpsType,adcd,roleList,groupList,powerStatus,msgAccid) values ('" + gpsId
                + "','hzz','0','330100000000000','|9150|','" + groupList + "','1','" + msgAccid + "')");
        }

        private static string Enabled(Control module)
        {
            return string.Join(",", LoginTests.All(module).OfType<Button>().Where(b => b.Enabled && b.Name.StartsWith("btn")).Select(b => b.Text).OrderBy(t => t));
        }

        [Fact]
        public void RiverManagerAddsEditsAndDeletesARiverAndLinksAndUnlinksAPerson()
        {
            Person("9101", "单测人员");
            Control module = Open("104");
            TreeView tree = Find<TreeView>(module, "treeView1");
            Select(tree, "示例市");
            using (Watch((f, t) => t == "添加河渠" && Later(f, () =>
            {
                SetText(f, "iptName", "单测河");
                Click(f, "saveBtn");
            })))
            {
                Click(module, "btnAddUnit");
            }
            string river = Value("select groupId from lhgroup where name='单测河' and type='3' and parentId='330100000000000'", TestEnv.CenterDb);
            Select(tree, "示例市", "单测河");
            using (Watch((f, t) => t == "修改信息" && Later(f, () =>
            {
                SetText(f, "iptName", "单测大河");
                SetText(f, "iptAlias", "单测大河");
                Click(f, "saveBtn");
            })))
            {
                Click(module, "btnModifyUnit");
            }
            Assert.Equal("单测大河", Value("select name from lhgroup where groupId='" + river + "'", TestEnv.CenterDb));

            DataGridView people = Find<DataGridView>(module, "dataGridView1");
            Select(tree, "示例市", "单测大河");
            using (Watch((f, t) => t == "关联人员设备" && Later(f, () =>
            {
                Select(Find<TreeView>(f, "treeView1"), "示例市", "单测人员").Checked = true;
                Click(f, "button1");
            })))
            {
                Click(module, "btnAddPerson");
            }
            Assert.Equal(new[] { "单测人员" }, people.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Column1"].Value));
            Assert.Equal("|330100000000000||" + river + "|", Value("select groupList from lhgpspower where gpsId='9101' and projectId='hzz'", TestEnv.CenterDb));

            people.Rows[0].Selected = true;
            using (DialogWatcher watcher = Watch((f, t) => t.StartsWith("确定要删除") && Yes(f)))
            {
                Click(module, "btnDelPerson");
                Assert.Equal(new[] { "确定要删除人员【单测人员】和当前流域的关联吗？", "删除关联成功！" }, watcher.Messages);
            }
            Assert.Equal(0, people.Rows.Count);
            Assert.Equal("|330100000000000|", Value("select groupList from lhgpspower where gpsId='9101' and projectId='hzz'"));

            using (DialogWatcher watcher = Watch((f, t) => t.StartsWith("确定要删除") && Yes(f)))
            {
                Click(module, "btnDelUnit");
                Assert.Equal(new[] { "确定要删除【单测大河】吗？", "删除成功！" }, watcher.Messages);
            }
            Assert.Equal("1", Value("select delFlg from lhalias where adcd='-1' and groupId='" + river + "' and projectId='hzz'", TestEnv.CenterDb));
            Assert.Empty(tree.Nodes.Find(river, true));
        }

        [Fact]
        public void RiverManagerRefreshBringsTheCentersNewRiversAndLinksVectorDataByUnitCode()
        {
            string tm = StaticUtil.getCurrentDate2();
            Exec("insert lhgroup (groupId,parentId,parentAdcd,name,type,sort,adcd,delFlg,unitCode,modifytm) values "
                + "('9193','330100000000000','330100000000000','单测中心河','3','0','330100000000000','0','HD01','" + tm + "')", TestEnv.CenterDb);
            Exec("insert lhalias (adcd,groupId,projectId,alias,roleId,sort,type,level,delFlg,modifytm) values "
                + "('-1','9193','hzz','单测中心河','0','0','3','2','0','" + tm + "')", TestEnv.CenterDb);
            Exec("update lhrole set roleCode='SYSTEM_MANAGER' where roleId=13");
            LogIn();
            StaticUtil.ilhgisInterface = new PmidByUnitCode();
            try
            {
                Control module = Open("104");
                using (DialogWatcher watcher = Watch())
                {
                    Click(module, "reflashBtn");
                    Assert.Equal(new[] { "刷新成功！" }, watcher.Messages);
                }
                Select(Find<TreeView>(module, "treeView1"), "示例市", "单测中心河");

                using (DialogWatcher watcher = Watch((f, t) => t.StartsWith("是否要关联此区域下的所有数据？") && Yes(f)))
                {
                    Invoke(Find<Control>(module, "linkShp"), "OnClick", EventArgs.Empty);
                    Assert.Equal("关联成功，一共关联了1条数据！", watcher.Messages.Last());
                }
                Assert.Equal("330100000000000|cityriver|0|HD01", Value("select pmid from lhgroup where groupId='9193'", TestEnv.CenterDb));
                Assert.Equal("330100000000000|cityriver|0|HD01", Value("select pmid from lhgroup where groupId='9193'"));
            }
            finally
            {
                StaticUtil.ilhgisInterface = null;
                Exec("update lhrole set roleCode='' where roleId=13");
            }
        }

        /// <summary>
        /// 测试用的GIS接口：有单位编码的河湖按编码对应到市级河流图层的要素
        /// </summary>
        private class PmidByUnitCode : ILHGisInterFace
        {
            public string getPmid(LHGroup lhgroup)
            {
                return string.IsNullOrEmpty(lhgroup.unitCode) ? null : lhgroup.adcd + "|cityriver|0|" + lhgroup.unitCode;
            }

            public string getPmid(LHAdcd lhadcd)
            {
                return null;
            }

            public string getPmid(LHGpsInfo lhgpsinfo)
            {
                return null;
            }

            public object getInstanceByPmid(string pmid)
            {
                return null;
            }
        }

        [Fact]
        public void GroupsWithPeopleOrSubgroupsAreNotDeleted()
        {
            Group("9190", "单测河", "3");
            Group("9191", "单测湖", "4");
            Group("9192", "单测湖区", "2", "9191");
            Person("9101", "单测人员", "|9190|");
            Control module = Open("104");
            TreeView tree = Find<TreeView>(module, "treeView1");
            using (DialogWatcher watcher = Watch((f, t) => t.StartsWith("确定要删除") && Yes(f)))
            {
                Select(tree, "示例市", "单测河");
                Click(module, "btnDelUnit");
                Select(tree, "示例市", "单测湖");
                Click(module, "btnDelUnit");
                Assert.Equal(new[] { "确定要删除【单测河】吗？", "【单测河】下存在人员，不能删除！", "确定要删除【单测湖】吗？", "【单测湖】下存在下级部门，不能删除！" },
                    watcher.Messages);
            }
            Assert.Equal("0,0", Value("select group_concat(delFlg) from lhalias where groupId in ('9190','9191')"));
        }

        [Fact]
        public void WhatCanBeDoneFollowsTheSelectedNodesTypeAndWhetherItIsLinked()
        {
            Group("9190", "单测流域", "5");
            Group("9191", "单测水系", "6");
            Exec("insert lhusertree (adcd,groupId,parentId,setAdcd,projectId,dictValue,sort,delFlg) values ('-1','9191','9190','330100000000000','hzz','0','0','0')");
            Control module = Open("106");
            TreeView tree = Find<TreeView>(module, "treeView1");
            Select(tree, "示例市");
            Assert.Equal("添加流域", Enabled(module));
            Select(tree, "示例市", "单测流域");
            Assert.Equal("修改,关联人员及设备,关联水系,关联河湖,删除,删除关联,添加流域", Enabled(module));
            Select(tree, "示例市", "单测流域", "单测水系");
            Assert.Equal("删除关联", Enabled(module));
            Assert.Equal("删除关联", Find<Button>(module, "btnDelUnit").Text);

            module = Open("104");
            tree = Find<TreeView>(module, "treeView1");
            Select(tree, "示例市");
            Assert.Equal("添加河渠段,添加湖库", Enabled(module));
        }

        /// <summary>
        /// 在选中的组下新建一个组（对话框标题title），并把另一组（linkPath为选择树中的路径）关联进来，再删除关联
        /// </summary>
        private void AddLinkAndUnlink(string moduleId, string addButton, string title, string name, string linkButton, string linkTitle, params string[] linkPath)
        {
            Control module = Open(moduleId);
            TreeView tree = Find<TreeView>(module, "treeView1");
            Select(tree, "示例市");
            using (Watch((f, t) => t == title && Later(f, () =>
            {
                SetText(f, "iptName", name);
                Click(f, "saveBtn");
            })))
            {
                Click(module, addButton);
            }
            string parent = Value("select groupId from lhgroup where name='" + name + "' and parentId='330100000000000'", TestEnv.CenterDb);
            Select(tree, "示例市", name);
            using (DialogWatcher watcher = Watch((f, t) => t == linkTitle && Pick(f, linkPath)))
            {
                Click(module, linkButton);
                Assert.Equal("关联成功。", watcher.Messages.Last());
            }
            string linked = ((LHGroup)Select(tree, "示例市", name, linkPath.Last()).Tag).groupId;
            string row = "select delFlg from lhusertree where adcd='-1' and groupId='" + linked + "' and parentId='" + parent
                + "' and setAdcd='330100000000000' and projectId='hzz' and dictValue='0'";
            Assert.Equal("0", Value(row, TestEnv.CenterDb));

            using (DialogWatcher watcher = Watch((f, t) => t.StartsWith("确定要删除关联") && Yes(f)))
            {
                Click(module, "btnDelUnit");
                Assert.Equal(new[] { "确定要删除关联【" + linkPath.Last() + "】吗？" }, watcher.Messages);
            }
            Assert.Equal("1", Value(row, TestEnv.CenterDb));
            Assert.Equal("1", Value(row));
            Assert.Empty(Select(tree, "示例市", name).Nodes.Find(linked, false));
        }

        [Fact]
        public void WaterManagerAddsAWaterSystemAndLinksAndUnlinksARiver()
        {
            Group("9190", "单测河", "3");
            AddLinkAndUnlink("105", "btnAddLY", "添加水系", "单测水系", "btnLink", "关联河湖库渠", "示例市", "单测河");
            Assert.Equal("6", Value("select type from lhgroup where name='单测水系'", TestEnv.CenterDb));
        }

        [Fact]
        public void WatershedManagerAddsAWatershedAndLinksAndUnlinksAWaterSystem()
        {
            Group("9191", "单测水系", "6");
            AddLinkAndUnlink("106", "btnAddLY", "添加流域", "单测流域", "btnLinkSX", "关联水系", "示例市", "单测水系");
            Assert.Equal("5", Value("select type from lhgroup where name='单测流域'", TestEnv.CenterDb));
        }
    }
}
