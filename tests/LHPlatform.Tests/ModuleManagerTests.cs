using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MisaFen;
using Xunit;
using Timer = System.Windows.Forms.Timer;

namespace LHPlatform.Tests
{
    /// <summary>
    /// 模块树、图片资源、角色、权限（主模块、主界面样式及参数、模块权限）和项目选择（SolvoriaModule.dll的模块），
    /// 在许可检查和登录之后；模块按lhmodule行由框架打开
    /// </summary>
    public class ModuleManagerTests : IDisposable
    {
        private readonly List<Form> forms = new List<Form>();

        public ModuleManagerTests()
        {
            UnitManagerTests.LogIn();
        }

        public void Dispose()
        {
            forms.Reverse();
            forms.ForEach(f => f.Dispose());
            StaticUtil.lhgpsInfo = null;
            TestEnv.RemoveAuthorization();
            LHSql.ExecuteNoneResult("delete from lhuser where userID='tester'");
        }

        private DialogWatcher Watch(Func<Form, string, bool> handler = null)
        {
            return new DialogWatcher((f, t) =>
            {
                forms.Add(f);
                return handler != null && handler(f, t);
            });
        }

        private static bool Later(Action act)
        {
            return TerminalRegistrationTests.Later(act);
        }

        private static LHModule Module(string id)
        {
            return (LHModule)StaticUtil.instanceObjFromRow(new LHModule(), LHSql.GetDataTable("select * from lhmodule where moduleId='" + id + "'").Rows[0]);
        }

        private static void Pump(int ms)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// 按模块行打开控件模块（框架停靠到主界面，这里停靠到一个窗口），等它载入数据
        /// </summary>
        private Control Open(string moduleId)
        {
            Control control = (Control)SoldeTec.loadModule(Module(moduleId));
            Form host = new Form { Width = 1200, Height = 760 };
            forms.Add(host);
            host.Controls.Add(control);
            host.Show();
            Pump(500);
            return control;
        }

        private static TreeNode Node(TreeView tree, string id)
        {
            return tree.Nodes.Find(id, true).FirstOrDefault();
        }

        private static Button Button(Control root, string text)
        {
            return LoginTests.All(root).OfType<Button>().Single(b => b.Text == text);
        }

        private static void InsertModules(string values)
        {
            foreach (string db in new[] { TestEnv.ConnStr, TestEnv.CenterDb })
            {
                LHSql.ExecuteNoneResult("insert lhmodule (moduleId,parentId,projectId,moduleName,sort,subInitOpenFlg,clickType,urlType,dllName,className,delFlg,"
                    + "modifyUserId,modifyUserName,modifytm) values " + values, db);
            }
        }

        private static void DeleteModules(string ids)
        {
            LHSql.ExecuteNoneResult("delete from lhmodule where moduleId in (" + ids + ")");
            LHSql.ExecuteNoneResult("delete from lhmodule where moduleId in (" + ids + ")", TestEnv.CenterDb);
        }

        private static string Value(string sql, string db = null)
        {
            object value = db == null ? LHSql.GetSingleValue(sql) : LHSql.GetSingleValue(sql, db);
            return value == null ? null : value.ToString();
        }

        /// <summary>
        /// 重新登录进入主界面：返回主界面标题和模块树（各节点文字，下级缩进两格），inMain在主界面里执行
        /// </summary>
        private static List<string> MainWindowAfterLogin(Action<Form> inMain = null)
        {
            List<string> seen = new List<string>();
            using (new DialogWatcher((f, t) => LoginTests.FillLogin(f, "tester", "pw123", false)))
            {
                Assert.True((bool)typeof(SoldeTec).GetMethod("openLoginScreen", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null));
            }
            using (new DialogWatcher((f, t) =>
            {
                if (f.GetType().FullName != "Solvoria.Main")
                {
                    return false;
                }
                // 主界面显示时的项目面板请求里有DoEvents：等它做完再读
                return TerminalRegistrationTests.Later(() =>
                {
                    try
                    {
                        seen.Add(f.Text);
                        Action<TreeNodeCollection, string> read = null;
                        read = (nodes, indent) =>
                        {
                            foreach (TreeNode node in nodes)
                            {
                                seen.Add(indent + node.Text);
                                read(node.Nodes, indent + "  ");
                            }
                        };
                        read(f.Controls.OfType<TreeView>().First().Nodes, "");
                        if (inMain != null)
                        {
                            inMain(f);
                        }
                    }
                    finally
                    {
                        f.Close();
                    }
                }, 1500);
            }))
            {
                typeof(SoldeTec).GetMethod("loadMainForm", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            }
            TerminalRegistrationTests.ThrowIfFailed();
            return seen;
        }

        [Fact]
        public void AModuleAddedUnderAFolderTakesTheCentersNextNumberAndIsInTheMainWindowsTreeAfterANewLogin()
        {
            string id = (Convert.ToInt32(Value("select max(moduleId+0) from lhmodule", TestEnv.CenterDb)) + 1).ToString();
            try
            {
                Control manager = Open("151");
                TreeView tree = LoginTests.Find<TreeView>(manager, "treeView1");
                tree.SelectedNode = Node(tree, "150");
                using (DialogWatcher watcher = Watch((f, t) =>
                {
                    if (f.GetType().Name != "ModuleAdd")
                    {
                        return false;
                    }
                    return Later(() =>
                    {
                        LoginTests.Find<TextBox>(f, "moduleName").Text = "测试模块";
                        LoginTests.Find<TextBox>(f, "sort").Text = "9";
                        LoginTests.Find<TextBox>(f, "dllName").Text = "SolvoriaModule.dll";
                        LoginTests.Find<TextBox>(f, "className").Text = "Solvoria.Module.SourceManager";
                        Button(f, "保存").PerformClick();
                        Assert.False(f.Visible);
                    });
                }))
                {
                    LoginTests.Find<Button>(manager, "btnAddSub").PerformClick();
                    TerminalRegistrationTests.ThrowIfFailed();
                    Assert.Equal(new[] { "添加【系统配置】的下级模块", "保存成功！" }, watcher.Messages.Where(m => m != ""));
                }
                Assert.Equal("测试模块", Node(tree, id).Text);
                Assert.Equal("150", Node(tree, id).Parent.Name);
                DataRow row = LHSql.GetDataTable("select * from lhmodule where moduleId='" + id + "'").Rows[0];
                Assert.Equal(new[] { "150", "hzz", "0", "0", "0", "9001" },
                    new[] { "parentId", "projectId", "urlType", "clickType", "delFlg", "modifyUserId" }.Select(c => row[c].ToString()));
                Assert.Equal("测试模块", Value("select moduleName from lhmodule where moduleId='" + id + "' and parentId='150'", TestEnv.CenterDb));
                Assert.Equal("主菜单", Value("select moduleName from lhmodule where moduleId='1' and parentId='0'"));

                List<string> main = MainWindowAfterLogin();
                int folder = main.IndexOf("系统配置");
                Assert.Contains("  测试模块", main.Skip(folder + 1).TakeWhile(n => n.StartsWith("  ")));
            }
            finally
            {
                DeleteModules("'" + id + "'");
            }
        }

        [Fact]
        public void AnEditedModuleIsSavedHereAndOnTheCenterAndMovesOnlyUnderAModuleThatIsNeitherTheRootNorItsOwnParent()
        {
            InsertModules("('190','150','hzz','测试父模块','8','0','0','4','','','0','-1','服务器','2016-01-01 00:00:00.000'),"
                + "('191','190','hzz','测试子模块','1','0','0','0','SolvoriaModule.dll','Solvoria.Module.SourceManager','0','-1','服务器','2016-01-01 00:00:00.000')");
            try
            {
                Control manager = Open("151");
                TreeView tree = LoginTests.Find<TreeView>(manager, "treeView1");
                Node(tree, "150").Expand();
                Node(tree, "190").Expand();
                tree.SelectedNode = Node(tree, "191");
                Queue<string> targets = new Queue<string>(new[] { "0", "190", "150" });
                using (DialogWatcher watcher = Watch((f, t) =>
                {
                    if (f.GetType().Name != "ModuleSelect")
                    {
                        return false;
                    }
                    return Later(() =>
                    {
                        TreeView select = LoginTests.All(f).OfType<TreeView>().Single();
                        select.SelectedNode = Node(select, targets.Dequeue());
                        Button(f, "选择").PerformClick();
                        Assert.False(f.Visible);
                    });
                }))
                {
                    LoginTests.Find<Button>(manager, "btnEdit").PerformClick();
                    LoginTests.Find<TextBox>(manager, "moduleName").Text = "改名模块";
                    Button(manager, "保存").PerformClick();
                    Assert.Equal("改名模块", Node(tree, "191").Text);

                    // 右键菜单“移动到”
                    ContextMenuStrip menu = (ContextMenuStrip)manager.GetType().GetField("rightMenu", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(manager);
                    for (int i = 0; i < 3; i++)
                    {
                        menu.Items[0].PerformClick();
                        TerminalRegistrationTests.ThrowIfFailed();
                    }
                    Assert.Equal(new[] { "保存成功！", "选择模块", "不能选择根模块，请重新选择！", "选择模块", "目标位置就是当前位置，请重新选择！",
                        "选择模块", "保存成功！" }, watcher.Messages.Where(m => m != ""));
                }
                foreach (string db in new[] { TestEnv.ConnStr, TestEnv.CenterDb })
                {
                    DataRow row = LHSql.GetDataTable("select * from lhmodule where moduleId='191'", db).Rows[0];
                    Assert.Equal(new[] { "改名模块", "150", "9001" }, new[] { "moduleName", "parentId", "modifyUserId" }.Select(c => row[c].ToString()));
                }
                Node(tree, "150").Expand();
                Assert.Equal("150", Node(tree, "191").Parent.Name);
            }
            finally
            {
                DeleteModules("'190','191'");
            }
        }

        [Fact]
        public void DeletingAModuleFlagsItAndEveryModuleBelowItHereAndOnTheCenterButTheTopModuleCannotBeDeleted()
        {
            InsertModules("('190','150','hzz','测试父模块','8','0','0','4','','','0','-1','服务器','2016-01-01 00:00:00.000'),"
                + "('191','190','hzz','测试子模块','1','0','0','4','','','0','-1','服务器','2016-01-01 00:00:00.000'),"
                + "('192','191','hzz','测试孙模块','1','0','0','0','SolvoriaModule.dll','Solvoria.Module.SourceManager','0','-1','服务器','2016-01-01 00:00:00.000'),"
                + "('193','150','hzz','测试兄弟模块','9','0','0','0','SolvoriaModule.dll','Solvoria.Module.SourceManager','0','-1','服务器','2016-01-01 00:00:00.000')");
            try
            {
                Control manager = Open("151");
                TreeView tree = LoginTests.Find<TreeView>(manager, "treeView1");
                using (DialogWatcher watcher = Watch((f, t) =>
                {
                    if (!t.StartsWith("确定要删除模块"))
                    {
                        return false;
                    }
                    f.DialogResult = DialogResult.Yes;
                    return true;
                }))
                {
                    tree.SelectedNode = Node(tree, "1");
                    LoginTests.Find<Button>(manager, "btnDel").PerformClick();
                    Node(tree, "150").Expand();
                    tree.SelectedNode = Node(tree, "190");
                    LoginTests.Find<Button>(manager, "btnDel").PerformClick();
                    Assert.Equal(new[] { "此模块不允许删除！", "确定要删除模块【测试父模块】吗？删除后，所有下级模块都将删除。", "删除成功，请重新登录系统刷新模块显示！" },
                        watcher.Messages.Where(m => m != ""));
                }
                foreach (string db in new[] { TestEnv.ConnStr, TestEnv.CenterDb })
                {
                    DataTable rows = LHSql.GetDataTable("select moduleId,delFlg from lhmodule where moduleId in ('1','190','191','192','193') order by moduleId+0", db);
                    Assert.Equal(new[] { "1:0", "190:1", "191:1", "192:1", "193:0" }, rows.Rows.Cast<DataRow>().Select(r => r[0] + ":" + r[1]));
                }
                Assert.Null(Node(tree, "190"));
            }
            finally
            {
                DeleteModules("'190','191','192','193'");
            }
        }

        [Fact]
        public void RefreshingReplacesTheLocalModulesWithTheCentersOnes()
        {
            string index = Value("select modifytm from lhsyncindex where tableName='Lhmodule'");
            LHSql.ExecuteNoneResult("drop table if exists lhmodule_keep");
            LHSql.ExecuteNoneResult("create table lhmodule_keep as select * from lhmodule");
            LHSql.ExecuteNoneResult("insert lhmodule (moduleId,parentId,projectId,moduleName,sort,delFlg,modifytm) values ('194','150','hzz','本地模块','9','0','"
                + StaticUtil.getCurrentDate2() + "')");
            LHSql.ExecuteNoneResult("insert lhmodule (moduleId,parentId,projectId,moduleName,sort,urlType,delFlg,modifytm) values ('195','150','hzz','中心模块','9','4','0','"
                + StaticUtil.getCurrentDate2() + "')", TestEnv.CenterDb);
            try
            {
                Control manager = Open("151");
                using (DialogWatcher watcher = Watch())
                {
                    LoginTests.Find<Button>(manager, "reflashBtn").PerformClick();
                    Assert.Equal(new[] { "刷新成功！" }, watcher.Messages.Where(m => m != ""));
                }
                string ids = "select group_concat(moduleId order by moduleId+0) from lhmodule";
                Assert.Equal(Value(ids, TestEnv.CenterDb), Value(ids));
                Assert.Contains("195", Value(ids).Split(','));
                Assert.DoesNotContain("194", Value(ids).Split(','));
                TreeView tree = LoginTests.Find<TreeView>(manager, "treeView1");
                Node(tree, "150").Expand();
                Assert.Equal("中心模块", Node(tree, "195").Text);
            }
            finally
            {
                LHSql.ExecuteNoneResult("delete from lhmodule");
                LHSql.ExecuteNoneResult("insert into lhmodule select * from lhmodule_keep");
                LHSql.ExecuteNoneResult("drop table lhmodule_keep");
                LHSql.ExecuteNoneResult("update lhsyncindex set modifytm='" + index + "' where tableName='Lhmodule'");
                DeleteModules("'195'");
            }
        }

        [Fact]
        public void AnImageResourceIsAddedToTheProjectFromAFileThenEditedAndDeletedHereAndOnTheCenter()
        {
            string png = Path.Combine(Path.GetTempPath(), "lh_module_test_icon.png");
            using (Bitmap bitmap = new Bitmap(8, 8))
            {
                bitmap.Save(png);
            }
            try
            {
                Control sources = Open("152");
                DataGridView grid = LoginTests.Find<DataGridView>(sources, "dataGridView1");
                using (DialogWatcher watcher = Watch((f, t) =>
                {
                    if (f.GetType().Name == "SourceAdd")
                    {
                        return Later(() =>
                        {
                            TextBox name = LoginTests.All(f).OfType<TextBox>().First();
                            if (f.Text == "添加资源")
                            {
                                name.Text = "测试图标";
                                Button(f, "选择图片").PerformClick();
                            }
                            else
                            {
                                name.Text = "改名图标";
                            }
                            Button(f, "保存").PerformClick();
                            Assert.False(f.Visible);
                        });
                    }
                    if (f is FileDialog || f.GetType().FullName == "System.Windows.Forms.CommonDialog+DialogForm")
                    {
                        // Mono的打开文件对话框：在可输入的文件名框里填文件名，点Open（没有关上就由看门的计时器关掉，测试失败而不挂住）
                        TerminalRegistrationTests.Later(() =>
                        {
                            if (f.Visible)
                            {
                                f.Close();
                                throw new Exception("打开文件对话框没有关闭");
                            }
                        }, 5000);
                        return TerminalRegistrationTests.Later(() =>
                        {
                            LoginTests.All(f).OfType<ComboBox>().Single(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = png;
                            Button(f, "Open").PerformClick();
                        }, 500);
                    }
                    if (t.StartsWith("确定要删除资源"))
                    {
                        f.DialogResult = DialogResult.Yes;
                        return true;
                    }
                    return false;
                }))
                {
                    Button add = LoginTests.Find<Button>(sources, "addBtn");
                    add.PerformClick();
                    LoginTests.Find<ComboBox>(sources, "cbProjectList").SelectedIndex = 1;
                    add.PerformClick();
                    TerminalRegistrationTests.ThrowIfFailed();
                    Assert.Equal("测试图标", grid.Rows[0].Cells["Column2"].Value);
                    grid.Rows[0].Selected = true;
                    LoginTests.Find<Button>(sources, "editBtn").PerformClick();
                    TerminalRegistrationTests.ThrowIfFailed();
                    string id = grid.Rows[0].Cells["Column1"].Value.ToString();
                    Assert.Equal("改名图标", Value("select sourceName from lhsource where sourceId='" + id + "'", TestEnv.CenterDb));
                    Assert.StartsWith("iVBOR", Value("select content from lhsource where sourceId='" + id + "'"));
                    grid.Rows[0].Selected = true;
                    LoginTests.Find<Button>(sources, "delBtn").PerformClick();
                    Assert.Equal(new[] { "项目里不允许添加全局的图片！，请从下拉框选择本项目进行添加。", "添加资源", "Open", "保存成功！", "编辑资源", "保存成功！",
                        "确定要删除资源【改名图标】吗？", "删除成功！" }, watcher.Messages.Where(m => m != ""));
                    Assert.Equal("1", Value("select delFlg from lhsource where sourceId='" + id + "'"));
                    Assert.Equal("1", Value("select delFlg from lhsource where sourceId='" + id + "'", TestEnv.CenterDb));
                    Assert.Equal(0, grid.Rows.Count);
                }
            }
            finally
            {
                LHSql.ExecuteNoneResult("delete from lhsource where sourceName in ('测试图标','改名图标')");
                LHSql.ExecuteNoneResult("delete from lhsource where sourceName in ('测试图标','改名图标')", TestEnv.CenterDb);
                File.Delete(png);
            }
        }

        [Fact]
        public void ARoleIsAddedWithAnIconPickedFromTheProjectsImageResources()
        {
            string content;
            using (Bitmap bitmap = new Bitmap(8, 8))
            {
                content = StaticUtil.ImageToBase64String(bitmap);
            }
            LHSql.ExecuteNoneResult("insert lhsource (sourceId,projectId,sourceName,sort,content,delFlg) values ('9901','hzz','角色图标','1','" + content + "','0')");
            try
            {
                using (DialogWatcher watcher = Watch((f, t) =>
                {
                    if (f.GetType().Name == "RoleAdd")
                    {
                        return Later(() =>
                        {
                            LoginTests.Find<TextBox>(f, "iptRoleName").Text = "图标角色";
                            LoginTests.Find<ComboBox>(f, "cbroleType").SelectedIndex = 1;
                            LoginTests.Find<ComboBox>(f, "cbRoleLevel").SelectedIndex = 2;
                            LoginTests.Find<ListBox>(f, "LBProjectList").SelectedValue = "hzz";
                            LoginTests.Find<Button>(f, "openFileBtn").PerformClick();
                            Assert.NotNull(LoginTests.Find<Control>(f, "sourceIcon").BackgroundImage);
                            LoginTests.Find<Button>(f, "btnSave").PerformClick();
                            Assert.False(f.Visible);
                        });
                    }
                    if (f.GetType().Name == "SourceSelect")
                    {
                        // 选择模式：选本项目，选中图标，点“选择”
                        return Later(() =>
                        {
                            LoginTests.Find<ComboBox>(f, "cbProjectList").SelectedIndex = 1;
                            DataGridView grid = LoginTests.Find<DataGridView>(f, "dataGridView1");
                            grid.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["Column1"].Value.ToString() == "9901").Selected = true;
                            LoginTests.Find<Button>(f, "selectBtn").PerformClick();
                            Assert.False(f.Visible);
                        });
                    }
                    return false;
                }))
                {
                    Assert.Null(SoldeTec.loadModule(Module("153")));
                    TerminalRegistrationTests.ThrowIfFailed();
                    Assert.Equal(new[] { "添加角色", "选择资源", "保存成功！" }, watcher.Messages);
                }
                DataRow role = LHSql.GetDataTable("select * from lhrole where roleName='图标角色'").Rows[0];
                Assert.Equal(new[] { "9901", "1", "2", "hzz", "0" }, new[] { "sourceID", "roleType", "roleLevel", "projectId", "delFlg" }.Select(c => role[c].ToString()));
            }
            finally
            {
                LHSql.ExecuteNoneResult("delete from lhrole where roleName='图标角色'");
                LHSql.ExecuteNoneResult("delete from lhsource where sourceId='9901'");
            }
        }

        [Fact]
        public void ARolesPowerSetWithItsMainModuleStyleTitleAndModuleRightsIsWhatItsNextLoginOpens()
        {
            LHSql.ExecuteNoneResult("insert lhrole (roleId,projectId,roleName,roleType,roleLevel,sort,delFlg) values (9711,'hzz','值班员','1','2','9','0')");
            try
            {
                using (DialogWatcher watcher = Watch((f, t) =>
                {
                    switch (f.GetType().Name)
                    {
                        case "PowerAdd":
                            return Later(() =>
                            {
                                LoginTests.Find<ComboBox>(f, "cbgpsType").SelectedIndex = 1;
                                ComboBox roles = LoginTests.Find<ComboBox>(f, "cbroleID");
                                roles.SelectedIndex = ((DataTable)roles.DataSource).Rows.Cast<DataRow>().ToList().FindIndex(r => r["roleID"].ToString() == "9711");
                                LoginTests.Find<Button>(f, "btnSelectModule").PerformClick();
                                LoginTests.Find<Button>(f, "openFileBtn").PerformClick();
                                LoginTests.Find<Button>(f, "btnSetArgs").PerformClick();
                                LoginTests.Find<TextBox>(f, "iptprojectTitle").Text = "值班平台";
                                LinkLabel rights = LoginTests.Find<LinkLabel>(f, "llabModulePower");
                                typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                                    .Invoke(rights, new object[] { new LinkLabelLinkClickedEventArgs(rights.Links[0]) });
                                LoginTests.Find<Button>(f, "btnSave").PerformClick();
                                Assert.False(f.Visible);
                            });
                        case "ModuleSelect":
                            return Later(() =>
                            {
                                TreeView tree = LoginTests.All(f).OfType<TreeView>().Single();
                                tree.SelectedNode = Node(tree, "150");
                                Button(f, "选择").PerformClick();
                                Assert.False(f.Visible);
                            });
                        case "StyleSelect":
                            return Later(() =>
                            {
                                DataGridView grid = LoginTests.All(f).OfType<DataGridView>().Single();
                                grid.Rows.Cast<DataGridViewRow>().Single(r => ((DataRowView)r.DataBoundItem)["styleID"].ToString() == "2").Selected = true;
                                Button(f, "选择").PerformClick();
                                Assert.False(f.Visible);
                            });
                        case "TreePower":
                            return Later(() =>
                            {
                                TreeView tree = LoginTests.All(f).OfType<TreeView>().Single();
                                tree.SelectedNode = Node(tree, "151");
                                LoginTests.All(f).OfType<TextBox>().Single().Text = "{\"edit\":\"C:\\\\tmp\"}";
                                Button(f, "确定").PerformClick();
                                Assert.False(f.Visible);
                            });
                    }
                    return false;
                }))
                {
                    Assert.Null(SoldeTec.loadModule(Module("154")));
                    TerminalRegistrationTests.ThrowIfFailed();
                    Assert.Equal(new[] { "添加权限", "选择模块", "选择样式", "选择的样式不能设置样式参数！", "模块权限设置", "保存成功！" }, watcher.Messages);
                }
                DataRow power = LHSql.GetDataTable("select * from lhpower where projectId='hzz' and appId='-1' and roleId='9711' and adcd=''").Rows[0];
                Assert.Equal(new[] { "150", "2", "值班平台", "[{\"key\":\"151\",\"value\":\"{\\\"edit\\\":\\\"C:\\\\\\\\tmp\\\"}\"}]", "0" },
                    new[] { "moduleId", "mainStyleId", "projectTitle", "modulesPower", "delFlg" }.Select(c => power[c].ToString()));

                TestEnv.AuthorizeThisMachine("|9711|");
                Assert.True(SoldeTec.judgeMachinePowerForNet());
                string rights151 = null;
                List<string> main = MainWindowAfterLogin(f =>
                {
                    f.GetType().GetMethod("openModule").Invoke(f, new object[] { StaticUtil.lhmodule.sunObject.First(m => m.moduleId == "151") });
                    rights151 = StaticUtil.getModulePower();
                    // 模块管理的载入在计时器里：关主界面前让它做完
                    Pump(300);
                });
                Assert.Equal(new[] { "值班平台 V" + StaticUtil.currentVersion, "模块管理", "图片资源管理", "添加角色", "角色权限设置", "项目选择", "授权管理" }, main);
                Assert.Equal("{\"edit\":\"C:\\\\tmp\"}", rights151);
            }
            finally
            {
                LHSql.ExecuteNoneResult("delete from lhpower where roleId='9711'");
                LHSql.ExecuteNoneResult("delete from lhrole where roleId=9711");
            }
        }

        [Fact]
        public void ReopeningARolesPowerAndChangingOnlyItsTitleKeepsItsModuleRightsAndStyleArguments()
        {
            LHSql.ExecuteNoneResult("insert lhrole (roleId,projectId,roleName,roleType,roleLevel,sort,delFlg) values (9712,'hzz','巡查员','1','2','9','0')");
            LHSql.ExecuteNoneResult("insert lhpower (projectId,appId,roleId,adcd,moduleId,mainStyleId,mainStyleArgs,projectTitle,modulesPower,delFlg) values "
                + "('hzz','-1','9712','','150','2','1@2@ff00ff','旧标题','[{\"key\":\"151\",\"value\":\"x\"}]','0')");
            try
            {
                using (DialogWatcher watcher = Watch((f, t) =>
                {
                    if (f.GetType().Name != "PowerAdd")
                    {
                        return false;
                    }
                    return Later(() =>
                    {
                        LoginTests.Find<ComboBox>(f, "cbgpsType").SelectedIndex = 1;
                        ComboBox roles = LoginTests.Find<ComboBox>(f, "cbroleID");
                        roles.SelectedIndex = ((DataTable)roles.DataSource).Rows.Cast<DataRow>().ToList().FindIndex(r => r["roleID"].ToString() == "9712");
                        Assert.Equal("旧标题", LoginTests.Find<TextBox>(f, "iptprojectTitle").Text);
                        LoginTests.Find<TextBox>(f, "iptprojectTitle").Text = "新标题";
                        LoginTests.Find<Button>(f, "btnSave").PerformClick();
                        Assert.False(f.Visible);
                    });
                }))
                {
                    Assert.Null(SoldeTec.loadModule(Module("154")));
                    TerminalRegistrationTests.ThrowIfFailed();
                    Assert.Equal(new[] { "添加权限", "保存成功！" }, watcher.Messages);
                }
                DataRow power = LHSql.GetDataTable("select * from lhpower where projectId='hzz' and appId='-1' and roleId='9712' and adcd=''").Rows[0];
                Assert.Equal(new[] { "150", "2", "1@2@ff00ff", "新标题", "[{\"key\":\"151\",\"value\":\"x\"}]" },
                    new[] { "moduleId", "mainStyleId", "mainStyleArgs", "projectTitle", "modulesPower" }.Select(c => power[c].ToString()));
            }
            finally
            {
                LHSql.ExecuteNoneResult("delete from lhpower where roleId='9712'");
                LHSql.ExecuteNoneResult("delete from lhrole where roleId=9712");
            }
        }

        [Fact]
        public void AMainStylesArgumentsAreSetOneByNameAndStoredJoinedWithAtButALoginStyleCannotBeAMainStyle()
        {
            LHSql.ExecuteNoneResult("insert lhstyle (styleId,styleName,sort,sourceId,type,dllName,className,delFlg) values ('9','参数样式','9','','1','ForestFire.dll','ForestFire.Login','0')");
            Queue<string> styles = new Queue<string>(new[] { "1", "9" });
            List<string> shown = new List<string>();
            try
            {
                using (DialogWatcher watcher = Watch((f, t) =>
                {
                    switch (f.GetType().Name)
                    {
                        case "PowerAdd":
                            return Later(() =>
                            {
                                LoginTests.Find<ComboBox>(f, "cbgpsType").SelectedIndex = 1;
                                LoginTests.Find<Button>(f, "openFileBtn").PerformClick();
                                LoginTests.Find<Button>(f, "openFileBtn").PerformClick();
                                LoginTests.Find<Button>(f, "btnSetArgs").PerformClick();
                                LoginTests.Find<Button>(f, "btnSave").PerformClick();
                                Assert.False(f.Visible);
                            });
                        case "StyleSelect":
                            return Later(() =>
                            {
                                string style = styles.Dequeue();
                                DataGridView grid = LoginTests.All(f).OfType<DataGridView>().Single();
                                grid.Rows.Cast<DataGridViewRow>().Single(r => ((DataRowView)r.DataBoundItem)["styleID"].ToString() == style).Selected = true;
                                Button(f, "选择").PerformClick();
                                Assert.False(f.Visible);
                            });
                        case "StyleSet":
                            return Later(() =>
                            {
                                List<TextBox> values = LoginTests.All(f).OfType<TextBox>().Where(b => b.Name == "iptValues").ToList();
                                shown.AddRange(LoginTests.All(f).OfType<Label>().Where(l => l.Name == "labArgName").Select(l => l.Text));
                                shown.AddRange(values.Select(b => b.Text));
                                string[] input = { "1", "2", "ff00ff" };
                                for (int i = 0; i < values.Count; i++)
                                {
                                    values[i].Text = input[i];
                                }
                                Button(f, "确定").PerformClick();
                                Assert.False(f.Visible);
                            });
                    }
                    return false;
                }))
                {
                    Assert.Null(SoldeTec.loadModule(Module("154")));
                    TerminalRegistrationTests.ThrowIfFailed();
                    Assert.Equal(new[] { "添加权限", "选择样式", "选择样式失败，请选择主界面的样式！", "选择样式", "设置样式参数", "保存成功！" }, watcher.Messages);
                }
                Assert.Equal("1@2@ff00ff", Value("select mainStyleArgs from lhpower where projectId='hzz' and appId='-1' and roleId='13' and adcd=''"));
                Assert.Equal("9", Value("select mainStyleId from lhpower where projectId='hzz' and appId='-1' and roleId='13' and adcd=''"));
                Assert.Equal(new[] { "背景图", "Log图", "登录按钮颜色(16进制如：ff00ff)", "", "", "" }, shown);
            }
            finally
            {
                LHSql.ExecuteNoneResult("update lhpower set moduleId='1',mainStyleId='2',mainStyleArgs='',projectTitle='',modulesPower='',modifyUserId='-1',modifyUserName='服务器',"
                    + "modifytm='2016-01-01 00:00:00.000' where projectId='hzz' and appId='-1' and roleId='13' and adcd=''");
                LHSql.ExecuteNoneResult("delete from lhstyle where styleId='9'");
            }
        }

        [Fact]
        public void AProjectIsPickedInTheProjectSelectionDialog()
        {
            using (DialogWatcher watcher = Watch((f, t) =>
            {
                if (f.GetType().Name != "ProjectSelect")
                {
                    return false;
                }
                return Later(() =>
                {
                    DataGridView grid = LoginTests.All(f).OfType<DataGridView>().Single();
                    DataGridViewRow hzz = grid.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[0].Value.ToString() == "hzz");
                    Assert.Equal("河长制综合管理平台", hzz.Cells[1].Value);
                    hzz.Selected = true;
                    Button(f, "选择").PerformClick();
                    Assert.False(f.Visible);
                });
            }))
            {
                Assert.Null(SoldeTec.loadModule(Module("155")));
                TerminalRegistrationTests.ThrowIfFailed();
                Assert.Equal(new[] { "选择项目" }, watcher.Messages);
            }
        }
    }
}
