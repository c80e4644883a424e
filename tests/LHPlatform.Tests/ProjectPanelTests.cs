using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MisaFen;
using Solvoria;
using Solvoria.download;
using Solvoria.LoginForm;
using Solvoria.tools;
using VallaDor;
using Xunit;

namespace LHPlatform.Tests
{
    /// <summary>
    /// 主界面的项目中心（010 Solvoria）：开发团队与项目、团队成员管理、创建项目、下载安装、申请授权
    /// </summary>
    public class ProjectPanelTests : IDisposable
    {
        private readonly List<Form> opened = new List<Form>();

        public ProjectPanelTests()
        {
            TestEnv.UseTestDatabase();
            TestEnv.AuthorizeThisMachine();
            Assert.True(SoldeTec.judgeMachinePowerForNet());
            StaticUtil.lhproject.loginType = "0";
            LHSql.ExecuteNoneResult("replace lhuser (userID,passWord,userName,type) values ('panel','" + Evbeza.Usually.Encode("pw123") + "','面板测试','1')");
            Assert.True(SoldeTec.loginMethod("panel", "pw123"));
            Cleanup();
            string server = StaticUtil.lhproject.serverForInstall;
            // 团队9711归本机（pmid），有管理员甲、成员乙、申请人丙和项目pt9711；本机在团队9721申请中
            foreach (string db in new[] { TestEnv.CenterDb, TestEnv.ConnStr })
            {
                LHSql.ExecuteNoneResult("insert lhgroup (groupId,name,type,unitCode,pmid,delFlg) values ('9711','测试开发团队','9','"
                    + Evbeza.Usually.EncodeByKey("TD9711", "YOUR_KEY") + "','9001','0'),('9721','申请中团队','9','','9799','0')", db);
            }
            LHSql.ExecuteNoneResult("insert lhgpsinfo (gpsId,owner,gpsType,unit,ownerPhone,status) values ('9712','甲管理员','2','测试单位','1','1'),"
                + "('9713','乙成员','2','测试单位','2','1'),('9714','丙申请','2','测试单位','3','1')", TestEnv.CenterDb);
            LHSql.ExecuteNoneResult("insert lhgpspower (gpsId,projectId,gpsType,appList,powerStatus) values ('9712','hzz','2','|9711@2|','1'),"
                + "('9713','hzz','2','|9711@1|','1'),('9714','hzz','2','|9711@0||9721@1|','0'),('9001','hzz','1','|9721@0|','1')", TestEnv.CenterDb);
            LHSql.ExecuteNoneResult("insert lhproject (projectId,projectName,projectType,sourceId,exePath,dbtype,dbminLevel,manualAuthFlg,downloadKey,registDefaultRole,"
                + "serverForInstall,serverForPower,createPerson,createUnit,delFlg,sort) values ('pt9711','团队项目','0','','pt9711','0','0','0','','13','"
                + server + "','" + server + "','甲管理员','9711','0','1'),('pt9721','他队项目','0','','','0','0','0','','13','" + server + "','" + server + "','','9721','0','1')", TestEnv.CenterDb);
            LHSql.ExecuteNoneResult("update lhgpspower set appList='|9721@0|' where gpsId='9001'");
        }

        public void Dispose()
        {
            // 程序弹出后不释放的对话框（所有者是主界面）在这里先释放：Mono的窗体终结器会去动已释放的主界面
            opened.Reverse();
            foreach (Form f in opened.Where(f => f != null))
            {
                f.Close();
                f.Dispose();
            }
            Cleanup();
            TestEnv.RemoveAuthorization();
            LHSql.ExecuteNoneResult("delete from lhuser where userID='panel'");
            StaticUtil.lhgpsInfo = null;
            StaticUtil.lhgpsPowner = null;
            StaticMethod.mainForm = null;
        }

        private static void Cleanup()
        {
            foreach (string db in new[] { TestEnv.CenterDb, TestEnv.ConnStr })
            {
                LHSql.ExecuteNoneResult("delete from lhgroup where groupId in ('9711','9721')", db);
                LHSql.ExecuteNoneResult("delete from lhgpspower where gpsId in ('9712','9713','9714') or gpsId='9001' and projectId<>'hzz'", db);
                LHSql.ExecuteNoneResult("delete from lhproject where createUnit in ('9711','9721')", db);
            }
            LHSql.ExecuteNoneResult("delete from lhgpsinfo where gpsId in ('9712','9713','9714')", TestEnv.CenterDb);
            LHSql.ExecuteNoneResult("delete from lhgpspower where gpsId='9001'", TestEnv.CenterDb);
            LHSql.ExecuteNoneResult("delete from databaselist where mainID in ('demo','pt9711')");
            File.Delete(Path.Combine(Application.StartupPath, "demo-data.zip"));
            foreach (string dir in new[] { "demo", "pt9711" })
            {
                if (Directory.Exists(Path.Combine(Application.StartupPath, dir)))
                {
                    Directory.Delete(Path.Combine(Application.StartupPath, dir), true);
                }
            }
        }

        private static IEnumerable<Control> All(Control root)
        {
            return root.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        private static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true)[0];
        }

        private static void Pump(Func<bool> done)
        {
            for (int i = 0; i < 250 && !done(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// 打开主界面：显示时由项目面板向中心请求开发团队
        /// </summary>
        private Main OpenMain()
        {
            Main main = new Main();
            opened.Add(main);
            main.Show();
            TabControl tabs = All(main).OfType<TabControl>().First();
            tabs.SelectedTab = tabs.TabPages.Cast<TabPage>().First(p => p.Text == "项目中心");
            Pump(() => All(main).OfType<DevelopTeamTitle>().Any());
            return main;
        }

        private static DevelopTeamInfo Team(Main main, int index)
        {
            return All(main).OfType<DevelopTeamInfo>().ElementAt(index);
        }

        private static string[] Counts(Main main)
        {
            DevelopTeamInfo info = Team(main, 0);
            return new[] { "llManager", "llTotal", "llCheck" }.Select(n => Find<LinkLabel>(info, n).Text).ToArray();
        }

        private static void LinkClick(Control root, string name)
        {
            LinkLabel link = Find<LinkLabel>(root, name);
            typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
        }

        /// <summary>
        /// 成员窗口中选中终端并点按钮，确认框答“是”
        /// </summary>
        private Func<Form, string, bool> Pick(string gpsId, string button)
        {
            return (f, t) =>
            {
                if (t.StartsWith("确定要"))
                {
                    f.DialogResult = DialogResult.Yes;
                    return true;
                }
                if (!(f is TeamPerson || f is ManagerPerson || f is RequestPerson))
                {
                    return false;
                }
                opened.Add(f);
                // 点击后的确认框要由计时器应答：点击放到消息队列里，不在计时器的处理中
                f.BeginInvoke((Action)(() =>
                {
                    DataGridView grid = Find<DataGridView>(f, "dbDV");
                    grid.ClearSelection();
                    grid.Rows.Cast<DataGridViewRow>().First(r => ((LHGpsInfo)r.DataBoundItem).gpsId == gpsId).Selected = true;
                    Find<Button>(f, button).PerformClick();
                    if (f.Visible)
                    {
                        f.Close();
                    }
                }));
                return true;
            };
        }

        private static string AppList(string gpsId, string db)
        {
            return LHSql.GetSingleValue("select appList from lhgpspower where gpsId='" + gpsId + "' and projectId='hzz'", db).ToString();
        }

        private static object Call(string method, params object[] args)
        {
            return typeof(StaticMethod).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, args);
        }

        private class WindowCatcher : IMessageFilter
        {
            public DownloadPlugin Form;

            public bool PreFilterMessage(ref Message m)
            {
                Control c = Control.FromHandle(m.HWnd);
                Form = Form ?? (c == null ? null : c.FindForm() as DownloadPlugin);
                return false;
            }
        }

        [Fact]
        public void ThePanelShowsEachTeamWithItsCountsCodeAndProjectsAndATeamUnderReviewWithoutProjects()
        {
            Main main = OpenMain();
            Assert.Equal(new[] { "测试开发团队|团队编码：TD9711", "申请中团队(审核中)|团队编码：" },
                All(main).OfType<DevelopTeamTitle>().Select(t => string.Join("|", t.Controls.Cast<Control>().Select(c => c.Text))));
            Assert.Equal(new[] { "1", "1", "1" }, Counts(main));
            Assert.Equal(new[] { "0", "1", "0" }, new[] { "llManager", "llTotal", "llCheck" }.Select(n => Find<LinkLabel>(Team(main, 1), n).Text));
            Assert.Equal(new[] { "团队项目" }, All(main).OfType<SoftIcon>().Select(s => Find<Label>(s, "labName").Text));
            Assert.Single(All(main).OfType<Solvoria.UsuallyTools.Vline>());
            Assert.Equal(new[] { "pt9711" }, main.totalProjectList.Select(p => p.projectId));
        }

        [Fact]
        public void PromotingAMemberAndApprovingARequestAreSavedOnTheCenterAndLocallyAndThePanelCountsFollow()
        {
            // 另一团队19711的条目以本团队id结尾，不随之改变
            LHSql.ExecuteNoneResult("update lhgpspower set appList=concat('|19711@1|',appList) where gpsId='9713'", TestEnv.CenterDb);
            LHSql.ExecuteNoneResult("update lhgpspower set appList=concat('|19711@0|',appList) where gpsId='9714'", TestEnv.CenterDb);
            Main main = OpenMain();
            using (DialogWatcher watcher = new DialogWatcher(Pick("9713", "btnSetManager")))
            {
                LinkClick(Team(main, 0), "llTotal");
                Assert.Equal(new[] { "团队成员", "确定要将用户【乙成员】设为管理员吗？", "设置管理员成功！" }, watcher.Messages);
            }
            Assert.Equal("|19711@1||9711@2|", AppList("9713", TestEnv.CenterDb));
            Assert.Equal("|19711@1||9711@2|", AppList("9713", TestEnv.ConnStr));
            Assert.Equal(new[] { "2", "0", "1" }, Counts(main));

            using (new DialogWatcher(Pick("9714", "btnSetManager")))
            {
                LinkClick(Team(main, 0), "llCheck");
            }
            Assert.Equal("|19711@0||9711@1||9721@1|", AppList("9714", TestEnv.CenterDb));
            Assert.Equal("|19711@0||9711@1||9721@1|", AppList("9714", TestEnv.ConnStr));
            Assert.Equal(new[] { "2", "1", "0" }, Counts(main));
        }

        [Fact]
        public void TheOwnerDemotesAndRemovesAndARefusedSaveChangesNothing()
        {
            Main main = OpenMain();
            using (new DialogWatcher(Pick("9712", "btnSetManager")))
            {
                LinkClick(Team(main, 0), "llManager");
            }
            Assert.Equal("|9711@1|", AppList("9712", TestEnv.CenterDb));
            Assert.Equal(new[] { "0", "2", "1" }, Counts(main));

            using (new DialogWatcher(Pick("9713", "btnDel")))
            {
                LinkClick(Team(main, 0), "llTotal");
            }
            Assert.Equal("", AppList("9713", TestEnv.CenterDb));
            Assert.Equal("", AppList("9713", TestEnv.ConnStr));
            Assert.Equal(new[] { "0", "1", "1" }, Counts(main));

            StaticUtil.lhproject.serverForPower = "127.0.0.1:1";
            try
            {
                using (DialogWatcher watcher = new DialogWatcher(Pick("9714", "btnDel")))
                {
                    LinkClick(Team(main, 0), "llCheck");
                    Assert.Contains("提交服务器失败，请重试或联系系统管理员！", watcher.Messages);
                }
            }
            finally
            {
                TestEnv.UseTestDatabase();
            }
            Assert.Equal("|9711@0||9721@1|", AppList("9714", TestEnv.CenterDb));
            Assert.Null(LHSql.GetSingleValue("select appList from lhgpspower where gpsId='9714'"));
        }

        [Fact]
        public void OnlyTheOwnerChangesManagersAManagerRemovesMembersAndReviewsRequestsAMemberDoesNeither()
        {
            Func<string[]> rights = () =>
            {
                var forms = new Form[] { new ManagerPerson(new List<GpsInfoAndPower>(), "9711"), new TeamPerson(new List<GpsInfoAndPower>(), "9711"),
                    new RequestPerson(new List<GpsInfoAndPower>(), "9711") };
                opened.AddRange(forms);
                foreach (Form f in forms)
                {
                    f.Show();
                }
                return new[] { Find<Panel>(forms[0], "panelBtns").Visible, Find<Button>(forms[1], "btnSetManager").Visible, Find<Button>(forms[1], "btnDel").Visible,
                    Find<Button>(forms[2], "btnSetManager").Visible, Find<Button>(forms[2], "btnDel").Visible }.Select(v => v ? "1" : "0").ToArray();
            };
            Assert.Equal(new[] { "1", "1", "1", "1", "1" }, rights());
            LHSql.ExecuteNoneResult("update lhgroup set pmid='9799' where groupId='9711'");
            LHSql.ExecuteNoneResult("update lhgpspower set appList='|9711@2|' where gpsId='9001'");
            Assert.Equal(new[] { "0", "0", "1", "1", "1" }, rights());
            LHSql.ExecuteNoneResult("update lhgpspower set appList='|9711@1|' where gpsId='9001'");
            Assert.Equal(new[] { "0", "0", "0", "0", "0" }, rights());
        }

        [Fact]
        public void AProjectCreatedInATeamIsSavedOnTheCenterAndLocallyAndAppearsUnderTheTeam()
        {
            Main main = OpenMain();
            using (DialogWatcher watcher = new DialogWatcher((f, t) =>
            {
                if (!(f is Solvoria.Module.ProjectAdd))
                {
                    return false;
                }
                opened.Add(f);
                f.BeginInvoke((Action)(() =>
                {
                    Button save = All(f).OfType<Button>().First(b => b.Text == "保存");
                    save.PerformClick();
                    All(f).OfType<TextBox>().First().Text = "新建测试项目";
                    save.PerformClick();
                    if (f.Visible)
                    {
                        f.Close();
                    }
                }));
                return true;
            }))
            {
                LinkClick(Team(main, 0), "llCreteProject");
                Assert.Equal(new[] { "创建项目", "请输入项目名称！", "创建项目成功！" }, watcher.Messages);
            }
            string id = LHSql.GetSingleValue("select projectId from lhproject where createUnit='9711' and projectName='新建测试项目'", TestEnv.CenterDb).ToString();
            Assert.Equal("9001", LHSql.GetSingleValue("select createPersonId from lhproject where projectId='" + id + "'").ToString());
            Assert.Equal(new[] { "团队项目", "新建测试项目" }, All(main).OfType<SoftIcon>().Select(s => Find<Label>(s, "labName").Text).OrderBy(n => n.Length));
        }

        [Fact]
        public void AProjectsSoftwareAndDatabaseAreDownloadedFromTheCenterWithAProgressRowEach()
        {
            OpenMain();
            LHProject demo = (LHProject)StaticUtil.instanceObjFromRow(new LHProject(), LHSql.GetDataTable("select * from lhproject where projectId='demo'", TestEnv.CenterDb).Rows[0]);
            demo.serverForInstall = StaticUtil.lhproject.serverForInstall;
            object[] args = { new List<DownloadObj>(), demo };
            Call("getNeedBusinessSystem", args);
            Call("getNeedDB", args[0], demo, StaticUtil.ADCD);
            // 下载很快，下载窗口在计时器看到之前就可能关了：从它的窗口消息里记下它
            WindowCatcher catcher = new WindowCatcher();
            Application.AddMessageFilter(catcher);
            using (new DialogWatcher((f, t) => f is DownloadPlugin))
            {
                Assert.True((bool)Call("downloadPluginList", args[0], demo));
            }
            Application.RemoveMessageFilter(catcher);
            DownloadPlugin shown = catcher.Form;
            opened.Add(shown);
            Assert.Equal(new[] { "示例业务系统", "数据库" }, All(shown).OfType<DownloadProgress>().Select(r => Find<Label>(r, "titleLab").Text));
            Assert.Equal(new[] { 100, 100 }, All(shown).OfType<DownloadProgress>().Select(r => Find<ProgressBar>(r, "progressBar1").Value));
            Assert.True(File.Exists(Path.Combine(Application.StartupPath, "demo", "demo.zip")));
            Assert.True(File.Exists(Path.Combine(Application.StartupPath, "demo-data.zip")));
            Assert.Equal("通用", LHSql.GetSingleValue("select name from databaselist where mainID='demo' and dbname='demo'").ToString());
        }

        [Fact]
        public void AProjectWithoutSoftwareOnTheCenterFailsItsDownloadAndLeavesNoFolder()
        {
            OpenMain();
            LHProject project = (LHProject)StaticUtil.instanceObjFromRow(new LHProject(), LHSql.GetDataTable("select * from lhproject where projectId='pt9711'", TestEnv.CenterDb).Rows[0]);
            object[] args = { new List<DownloadObj>(), project };
            Call("getNeedBusinessSystem", args);
            using (DialogWatcher watcher = new DialogWatcher((f, t) =>
            {
                if (!(f is DownloadPlugin))
                {
                    return false;
                }
                opened.Add(f);
                var close = new System.Windows.Forms.Timer { Interval = 100 };
                close.Tick += (s, e) =>
                {
                    Button btn = All(f).OfType<Button>().Single();
                    if (btn.Enabled)
                    {
                        close.Stop();
                        btn.PerformClick();
                    }
                };
                close.Start();
                return true;
            }))
            {
                Assert.False((bool)Call("downloadPluginList", args[0], project));
                Assert.Equal("文件不存在或下载错误，请重试或联系系统管理员！文件名：http://" + project.serverForInstall + "/SolvoriaCenter/", watcher.Messages[1]);
            }
            Assert.False(Directory.Exists(Path.Combine(Application.StartupPath, "pt9711")));
        }

        [Fact]
        public void ApplyingForAProjectIsRefusedByTheLicenceServerAndSoIsItsDownload()
        {
            Main main = OpenMain();
            SoftIcon icon = All(main).OfType<SoftIcon>().Single();
            using (DialogWatcher watcher = new DialogWatcher((f, t) =>
            {
                f.DialogResult = t.StartsWith("确定要申请授权吗") ? DialogResult.Yes : DialogResult.OK;
                return true;
            }))
            {
                Find<Button>(icon, "installBtn").PerformClick();
                Assert.Equal(new[] { "确定要申请授权吗？申请后，系统管理员将审核你的信息。", "提交服务器失败，请重试或联系系统管理员！" }, watcher.Messages);
            }
            Assert.Null(LHSql.GetSingleValue("select powerStatus from lhgpspower where gpsId='9001' and projectId='pt9711'", TestEnv.CenterDb));
            Assert.Null(LHSql.GetSingleValue("select powerStatus from lhgpspower where gpsId='9001' and projectId='pt9711'"));

            // 本地有授权行（测试自己写入）也要中心的授权状态
            LHSql.ExecuteNoneResult("insert lhgpspower (gpsId,projectId,gpsType,adcd,powerStatus) values ('9001','pt9711','1','" + StaticUtil.ADCD + "','1')");
            using (DialogWatcher watcher = new DialogWatcher())
            {
                Assert.False(StaticMethod.downloadSolvoriaSoft(main.totalProjectList.Single()));
                Assert.Equal(new[] { "设备没有被授权下载此软件，请联系系统管理员进行授权！" }, watcher.Messages);
            }
        }
    }
}
