using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MisaFen;
using Xunit;

namespace LHPlatform.Tests
{
    /// <summary>
    /// 登录样式（ForestFire.Login）与主界面样式（Solvoria.Main），在许可检查之后
    /// </summary>
    public class LoginTests : IDisposable
    {
        public LoginTests()
        {
            TestEnv.UseTestDatabase();
            TestEnv.AuthorizeThisMachine();
            Assert.True(SoldeTec.judgeMachinePowerForNet());
            StaticUtil.lhgpsInfo = null;
            StaticUtil.lhproject.loginType = "0";
            LHSql.ExecuteNoneResult("replace lhuser (userID,passWord,userName,type) values ('tester','"
                + Evbeza.Usually.Encode("pw123") + "','测试员','1')");
            File.Delete(Path.Combine(Application.StartupPath, "loginConfig.lhf"));
        }

        public void Dispose()
        {
            TestEnv.RemoveAuthorization();
            LHSql.ExecuteNoneResult("delete from lhuser where userID='tester'");
            File.Delete(Path.Combine(Application.StartupPath, "loginConfig.lhf"));
        }

        internal static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true)[0];
        }

        internal static IEnumerable<Control> All(Control root)
        {
            return root.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        private static object CallSoldeTec(string method)
        {
            return typeof(SoldeTec).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
        }

        /// <summary>
        /// 登录界面出现时填入帐号密码（可选记住）并点登录
        /// </summary>
        internal static bool FillLogin(Form form, string user, string password, bool remember)
        {
            if (form.GetType().FullName != "ForestFire.Login")
            {
                return false;
            }
            Find<ComboBox>(form, "iptuserId").Text = user;
            Find<TextBox>(form, "iptpassword").Text = password;
            Find<CheckBox>(form, "chkRememberPassword").Checked = remember;
            Find<Button>(form, "bt_Login").PerformClick();
            return true;
        }

        [Fact]
        public void LocalAccountLogsInThroughTheLoginStyleAndTheMainStyleOpensAModuleDocked()
        {
            LHSql.ExecuteNoneResult("replace lhmodule (moduleId,parentId,projectId,moduleName,sort,clickType,urlType,dllName,className,delFlg) values "
                + "('9601','1','hzz','测试模块','9','0','0','Solvoria.dll','Solvoria.UsuallyTools.Vline','0')");
            try
            {
                using (new DialogWatcher((f, t) => FillLogin(f, "tester", "pw123", false)))
                {
                    Assert.True((bool)CallSoldeTec("openLoginScreen"));
                }
                Assert.Equal("tester", StaticUtil.currentUserID);
                Assert.Equal("9001", StaticUtil.lhgpsInfo.gpsId);

                List<string> nodes = new List<string>();
                Control docked = null;
                using (DialogWatcher watcher = new DialogWatcher((f, t) =>
                {
                    if (f.GetType().FullName != "Solvoria.Main")
                    {
                        return false;
                    }
                    // 主界面显示时的项目面板请求里有DoEvents：等它做完再操作和关闭
                    Timer later = new Timer { Interval = 1500 };
                    later.Tick += (s, e) =>
                    {
                    later.Stop();
                    try
                    {
                        TreeView tree = f.Controls.OfType<TreeView>().First();
                        nodes.AddRange(tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
                        LHModule module = tree.Nodes.Cast<TreeNode>().Select(n => (LHModule)n.Tag).First(m => m.moduleId == "9601");
                        f.GetType().GetMethod("openModule").Invoke(f, new object[] { module });
                        docked = All(f).FirstOrDefault(c => c.GetType().Name == "Vline");
                    }
                    finally
                    {
                        f.Close();
                    }
                    };
                    later.Start();
                    return true;
                }))
                {
                    CallSoldeTec("loadMainForm");
                    Assert.Equal(new[] { "河长制综合管理平台 V" + StaticUtil.currentVersion }, watcher.Messages);
                }
                Assert.Contains("测试模块", nodes);
                Assert.NotNull(docked);
                Assert.Equal(DockStyle.Fill, docked.Dock);
                Assert.Equal("9601", StaticUtil.currentModule.moduleId);
                Assert.Equal("Solvoria.Main", StaticUtil.mainForm.GetType().FullName);
            }
            finally
            {
                LHSql.ExecuteNoneResult("delete from lhmodule where moduleId='9601'");
            }
        }

        [Fact]
        public void WrongOrEmptyUserIdOrPasswordIsRefusedWithTheCodesMessages()
        {
            using (DialogWatcher watcher = new DialogWatcher())
            {
                Assert.False(SoldeTec.loginMethod("", "pw123"));
                Assert.False(SoldeTec.loginMethod("tester", " "));
                Assert.False(SoldeTec.loginMethod("tester", "bad"));
                Assert.False(SoldeTec.loginMethod("tester' or '1'='1", "x"));
                Assert.Equal(new[] { "没有输入用户ID，请输入。", "没有输入密码，请输入。", "用户ID或密码错误，请重新输入。", "密码错误，请输入。" },
                    watcher.Messages);
            }
        }

        [Fact]
        public void RememberedUserAndPasswordAreOfferedNextTimeAndCanBeCleared()
        {
            using (new DialogWatcher((f, t) => FillLogin(f, "tester", "pw123", true)))
            {
                Assert.True((bool)CallSoldeTec("openLoginScreen"));
            }
            Assert.True(File.Exists(Path.Combine(Application.StartupPath, "loginConfig.lhf")));

            Form login = (Form)SoldeTec.getInstanceByDllName("ForestFire.dll", "ForestFire.Login");
            Assert.Equal("tester", Find<ComboBox>(login, "iptuserId").Text);
            Assert.Equal("pw123", Find<TextBox>(login, "iptpassword").Text);
            Assert.True(Find<CheckBox>(login, "chkRememberPassword").Checked);

            Find<Label>(login, "btnClearRemember").GetType().GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Find<Label>(login, "btnClearRemember"), new object[] { EventArgs.Empty });
            Assert.Equal("", Find<TextBox>(login, "iptpassword").Text);
            Assert.False(File.Exists(Path.Combine(Application.StartupPath, "loginConfig.lhf")));
        }

        [Fact]
        public void SeveralDataSourcesOnTheCommandLineAreOfferedForChoiceInTheLoginWindow()
        {
            string config = File.ReadAllText(Path.Combine(Application.StartupPath, "config.cfg"));
            string template = TestEnv.ConnStr.Replace("Database=" + TestEnv.DbName, "Database={0}");
            string[] args = { "-1", "", "", Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(template)), "测试库|" + TestEnv.DbName + "@程序库|lhsoft" };
            try
            {
                Assert.True((bool)typeof(SoldeTec).GetMethod("mysqlServerCheck", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { args }));
                Assert.Equal(TestEnv.ConnStr, LHSql.ConnectionString);
                Assert.Equal(new[] { TestEnv.DbName, "lhsoft" }, StaticUtil.databaseList.Select(d => d.ID));

                Form login = (Form)SoldeTec.getInstanceByDllName("ForestFire.dll", "ForestFire.Login");
                ComboBox sources = Find<ComboBox>(login, "selectAdcdCB");
                Assert.Equal(new[] { "测试库", "程序库" }, sources.Items.Cast<ListObject>().Select(d => d.name));

                Assert.Equal(0, sources.SelectedIndex);
                Assert.True(Find<Button>(login, "bt_Login").Enabled);
            }
            finally
            {
                StaticUtil.databaseList = null;
                StaticUtil.startArgs = null;
                File.WriteAllText(Path.Combine(Application.StartupPath, "config.cfg"), config);
            }
        }
    }
}
