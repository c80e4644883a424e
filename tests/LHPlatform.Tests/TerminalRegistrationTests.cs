using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MisaFen;
using Solvoria.Module;
using Solvoria.Module.ChineseSet;
using Solvoria.Module.License;
using Xunit;

namespace LHPlatform.Tests
{
    /// <summary>
    /// 终端登记（GPSAdd）、字段显示设置和授权管理；席位与授权检查保持有效：中心替代品总是拒绝
    /// </summary>
    public class TerminalRegistrationTests : IDisposable
    {

        public TerminalRegistrationTests()
        {
            // 登录（本机授权后的本地帐号）后终端的保存先提交中心
            UnitManagerTests.LogIn();
        }

        private readonly List<Form> forms = new List<Form>();

        /// <summary>
        /// 对话框监视器，并记下出现过的窗体：测试结束时先子后父释放（Mono里未释放的窗体在终结时会出错）
        /// </summary>
        private DialogWatcher Watch(Func<Form, string, bool> handler = null)
        {
            return new DialogWatcher((f, t) =>
            {
                forms.Add(f);
                return handler != null && handler(f, t);
            });
        }

        public void Dispose()
        {
            forms.Reverse();
            forms.ForEach(f => f.Dispose());
            foreach (string db in new[] { TestEnv.ConnStr, TestEnv.CenterDb })
            {
                LHSql.ExecuteNoneResult("delete from lhgpslink where gpsId in (select gpsId from lhgpsinfo where imei like 'T-%')", db);
                LHSql.ExecuteNoneResult("delete from lhgpspower where gpsId in (select gpsId from lhgpsinfo where imei like 'T-%')", db);
                LHSql.ExecuteNoneResult("delete from lhgpsinfo where imei like 'T-%'", db);
            }
            StaticUtil.lhgpsInfo = null;
            TestEnv.RemoveAuthorization();
            LHSql.ExecuteNoneResult("delete from lhuser where userID='tester'");
        }

        /// <summary>
        /// 应答函数在监视器的计时器里运行，Mono不重入同一个计时器：会弹出模态框的操作放到另一个计时器里做。
        /// 出错时关闭对话框，错误留给ThrowIfFailed
        /// </summary>
        internal static bool Later(Action act, int delay = 100)
        {
            Timer timer = new Timer { Interval = delay };
            timer.Tick += delegate
            {
                timer.Stop();
                timer.Dispose();
                try
                {
                    act();
                }
                catch (Exception e)
                {
                    failure = failure ?? e;
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        form.Close();
                    }
                }
            };
            timer.Start();
            return true;
        }

        private static Exception failure;

        internal static void ThrowIfFailed()
        {
            Exception e = failure;
            failure = null;
            if (e != null)
            {
                throw new Exception("对话框里的操作出错", e);
            }
        }

        private static void Click(Control control)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        }

        private static void LinkClick(LinkLabel link)
        {
            typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
        }

        private static List<TextBox> Fields(GPSAdd add)
        {
            return LoginTests.All(LoginTests.Find<Control>(add, "gpsInfoControl1")).OfType<TextBox>().ToList();
        }

        /// <summary>
        /// 授权中心（softID lhpower，没有当前项目，本地库即中心库，未登录终端）里执行
        /// </summary>
        private static void AsPowerCenter(Action act)
        {
            string softID = StaticUtil.softID;
            LHProject project = StaticUtil.lhproject;
            LHGpsInfo terminal = StaticUtil.lhgpsInfo;
            LHSql.ConnectionString = TestEnv.CenterDb;
            StaticUtil.softID = "lhpower";
            StaticUtil.lhproject = null;
            StaticUtil.lhgpsInfo = null;
            try
            {
                act();
            }
            finally
            {
                LHSql.ConnectionString = TestEnv.ConnStr;
                StaticUtil.softID = softID;
                StaticUtil.lhproject = project;
                StaticUtil.lhgpsInfo = terminal;
            }
        }

        [Fact]
        public void AComputerIsRegisteredWithItsFieldsAndOtherInfoOnTheCenterButItsRoleGrantIsRefusedForWantOfSeats()
        {
            GPSAdd add = new GPSAdd(1, null);
            int saved = 0;
            add.saveSuccessEvent += (s, e) => saved++;
            List<string> labels = null;
            using (DialogWatcher watcher = Watch((f, t) =>
            {
                if (f is GPSOtherInfo)
                {
                    LoginTests.Find<TextBox>(f, "iptkey1").Text = "品牌";
                    LoginTests.Find<TextBox>(f, "iptvalue1").Text = "联想";
                    LoginTests.Find<Button>(f, "btnConfirm").PerformClick();
                    Assert.False(f.Visible);
                    return true;
                }
                if (f != add)
                {
                    return false;
                }
                return Later(() =>
                {
                    labels = LoginTests.All(LoginTests.Find<Control>(add, "gpsInfoControl1")).Where(l => l.GetType() == typeof(Label)).Select(l => l.Text).ToList();
                    Button save = LoginTests.Find<Button>(add, "btnSaveBase");
                    save.PerformClick();
                    Fields(add)[0].Text = "T-PC-0001";
                    Fields(add)[1].Text = "登记电脑";
                    Click(LoginTests.All(add).OfType<LinkLabel>().Single(l => l.Text == "填写其他自定义扩展信息"));
                    save.PerformClick();
                    LoginTests.Find<Button>(add, "btnAddPower").PerformClick();
                    // 登记后再改字段：同一条记录
                    Fields(add)[1].Text = "值班室电脑";
                    save.PerformClick();
                    add.Close();
                });
            }))
            {
                add.ShowDialog();
                ThrowIfFailed();
                Assert.Equal(new[] { "添加电脑", "机器码不允许为空，请输入！", "自定义扩展信息", "保存成功", "已经达到授权数量，授权数量是：0,已授权:0", "保存成功" }, watcher.Messages);
            }
            Assert.Equal(new[] { "机器码", "*", "电脑名称", "*", "所属单位", "联系电话", "备注" }, labels);
            Assert.Equal(2, saved);

            DataRow local = LHSql.GetDataTable("select * from lhgpsinfo where imei='T-PC-0001'").Rows.Cast<DataRow>().Single();
            string gpsId = local["gpsId"].ToString();
            Assert.Equal("值班室电脑", local["owner"]);
            Assert.Equal("[{\"key\":\"品牌\",\"value\":\"联想\"}]", local["tag"]);
            Assert.Equal("9001", local["modifyUserId"]);
            // 编号由中心给出，中心也有同样的记录；授权被拒绝，哪里都没有授权行
            Assert.Equal(gpsId + "值班室电脑", Value("select concat(gpsId,owner) from lhgpsinfo where imei='T-PC-0001'"));
            Assert.Equal("0", LHSql.GetSingleValue("select count(*) from lhgpspower where gpsId='" + gpsId + "'").ToString());
            Assert.Equal("0", LHSql.GetSingleValue("select count(*) from lhgpspower where gpsId='" + gpsId + "'", TestEnv.CenterDb).ToString());
        }

        [Fact]
        public void ATerminalWhoseImeiIsAlreadyRegisteredIsRefusedWithTheExistingRecord()
        {
            GPSAdd add = new GPSAdd(1, null);
            using (DialogWatcher watcher = Watch((f, t) =>
            {
                if (f != add)
                {
                    return false;
                }
                return Later(() =>
                {
                    Fields(add)[0].Text = StaticUtil.regcode;
                    Fields(add)[1].Text = "重复电脑";
                    LoginTests.Find<Button>(add, "btnSaveBase").PerformClick();
                    add.Close();
                });
            }))
            {
                add.ShowDialog();
                ThrowIfFailed();
                Assert.StartsWith("记录已经存在，存在的记录编号为：9001，名称：测试电脑，授权行政区划：示例市", watcher.Messages[1]);
                Assert.EndsWith("重复数据：" + StaticUtil.regcode, watcher.Messages[1]);
                Assert.Equal(2, watcher.Messages.Count);
            }
            Assert.Equal("1", LHSql.GetSingleValue("select count(*) from lhgpsinfo where imei='" + StaticUtil.regcode + "'").ToString());
        }

        [Fact]
        public void AVideoTerminalGetsItsConnectionLinksOnceItIsSaved()
        {
            GPSAdd add = new GPSAdd(3, null);
            add.saveSuccessEvent += delegate { };
            using (DialogWatcher watcher = Watch((f, t) =>
            {
                if (f is GPSLinkInfo)
                {
                    return Later(() =>
                    {
                        LoginTests.Find<TextBox>(f, "type").Text = "可见光";
                        LoginTests.Find<TextBox>(f, "remoteIp").Text = "192.168.1.64";
                        LoginTests.Find<TextBox>(f, "port").Text = "五五四";
                        Button save = LoginTests.All(f).OfType<Button>().Single(b => b.Text == "保存");
                        save.PerformClick();
                        LoginTests.Find<TextBox>(f, "port").Text = "554";
                        LoginTests.Find<TextBox>(f, "channel").Text = "1";
                        save.PerformClick();
                        f.Close();
                    });
                }
                if (f != add)
                {
                    return false;
                }
                return Later(() =>
                {
                    LinkLabel link = LoginTests.Find<LinkLabel>(add, "labLinkNet");
                    LinkClick(link);
                    Fields(add)[0].Text = "T-CAM-0001";
                    Fields(add)[1].Text = "河口摄像头";
                    LoginTests.Find<Button>(add, "btnSaveBase").PerformClick();
                    LinkClick(link);
                    add.Close();
                });
            }))
            {
                add.ShowDialog();
                ThrowIfFailed();
                Assert.Equal(new[] { "添加视频监控", "此设备尚未保存，请保存后再填写设备连接信息", "保存成功", "设备连接信息",
                    "保存失败！端口不是数字。", "保存成功！" }, watcher.Messages);
            }
            string gpsId = LHSql.GetSingleValue("select gpsId from lhgpsinfo where imei='T-CAM-0001'").ToString();
            DataRow link1 = LHSql.GetDataTable("select * from lhgpslink where gpsId='" + gpsId + "'").Rows.Cast<DataRow>().Single();
            Assert.Equal("192.168.1.64", link1["remoteIp"]);
            Assert.Equal("554", link1["port"]);
            Assert.Equal("192.168.1.64", LHSql.GetSingleValue("select remoteIp from lhgpslink where linkId='" + link1["linkId"] + "' and gpsId='" + gpsId + "'", TestEnv.CenterDb));
        }

        [Fact]
        public void BulkRegistrationIsRefusedWhenTheRolesSeatsCannotTakeTheWholeList()
        {
            LHSql.ExecuteNoneResult("insert lhrole (roleId,projectId,roleName,roleType,sort,delFlg) values (9701,'hzz','护林员','0','9','0')");
            try
            {
                List<LHGpsInfo> list = new List<LHGpsInfo> { new LHGpsInfo { imei = "T-PH-0001", owner = "甲" }, new LHGpsInfo { imei = "T-PH-0002", owner = "乙" } };
                UploadGpsList upload = new UploadGpsList(list, "hzz");
                using (DialogWatcher watcher = Watch((f, t) =>
                {
                    if (f != upload)
                    {
                        return false;
                    }
                    return Later(() =>
                    {
                        LoginTests.Find<Button>(upload, "btnConfirm").PerformClick();
                        upload.Close();
                    });
                }))
                {
                    upload.ShowDialog();
                    ThrowIfFailed();
                    Assert.Equal(new[] { "选择导入角色", "本区域【330100000000000】护林员授权数量为：0，已有数量为：0，不可再导入2个护林员" }, watcher.Messages);
                }
                Assert.Equal("0", LHSql.GetSingleValue("select count(*) from lhgpsinfo where imei like 'T-PH-%'", TestEnv.CenterDb).ToString());
            }
            finally
            {
                LHSql.ExecuteNoneResult("delete from lhrole where roleId=9701");
            }
        }

        [Fact]
        public void AFieldsChineseNameAndMandatoryFlagSetInTheFieldSettingsAreWhatTheRegistrationFormShowsAndChecks()
        {
            DataRow row = LHSql.GetDataTable("select * from lhchinese where projectId='all' and tablesName='lhgpsinfo' and fieldsName='unit' and datasType='1'").Rows[0];
            LHChinese unit = (LHChinese)StaticUtil.instanceObjFromRow(new LHChinese(), row);
            unit.id = (LhchineseId)StaticUtil.instanceObjFromRow(new LhchineseId(), row);
            try
            {
                // 设置控件由其调用方交给一个字段：改中文名、设为必填，再交回
                LHChinese edited;
                using (FieldChineseSet set = new FieldChineseSet())
                {
                    set.setLhchinese(unit);
                    LoginTests.Find<TextBox>(set, "iptChinese").Text = "管理单位";
                    LoginTests.Find<CheckBox>(set, "cbMustValues").Checked = true;
                    edited = set.getLhchinese();
                }
                Assert.NotNull(edited);
                Assert.Equal("1", edited.showFlg);
                Assert.Equal("1", edited.mustValues);
                Assert.Equal("9001", edited.modifyUserId);
                LHSql.SaveInstanceToDB(edited, "lhchinese", "projectId", "tablesName", "fieldsName", "datasType");

                GPSAdd add = new GPSAdd(1, null);
                List<string> labels = null;
                using (DialogWatcher watcher = Watch((f, t) =>
                {
                    if (f != add)
                    {
                        return false;
                    }
                    return Later(() =>
                    {
                        labels = LoginTests.All(LoginTests.Find<Control>(add, "gpsInfoControl1")).Where(l => l.GetType() == typeof(Label)).Select(l => l.Text).ToList();
                        Fields(add)[0].Text = "T-PC-0002";
                        Fields(add)[1].Text = "无单位电脑";
                        LoginTests.Find<Button>(add, "btnSaveBase").PerformClick();
                        add.Close();
                    });
                }))
                {
                    add.ShowDialog();
                    ThrowIfFailed();
                    Assert.Equal("管理单位不允许为空，请输入！", watcher.Messages[1]);
                }
                Assert.Equal(new[] { "机器码", "*", "电脑名称", "*", "管理单位", "*", "联系电话", "备注" }, labels);
            }
            finally
            {
                LHSql.ExecuteNoneResult("update lhchinese set chineseName='所属单位',mustValues='0',modifyUserId='-1',modifyUserName='服务器',modifytm='2016-01-01 00:00:00.000'"
                    + " where projectId='all' and tablesName='lhgpsinfo' and fieldsName='unit' and datasType='1'");
            }
        }

        [Fact]
        public void TheLicenceManagerRefusesToOpenInAProjectsOwnSystem()
        {
            LHModule module = (LHModule)StaticUtil.instanceObjFromRow(new LHModule(), LHSql.GetDataTable("select * from lhmodule where moduleId='157'").Rows[0]);
            // 客户端的授权模块一建立就与中心同步全部表：同步序号先推到将来，这个测试不把中心的行带进共用的测试库
            DataTable index = LHSql.GetDataTable("select tableName,modifytm from lhsyncindex");
            object showGPSFlg = LHSql.GetSingleValue("select showGPSFlg from lhsystemset");
            LHSql.ExecuteNoneResult("update lhsyncindex set modifytm='2999-01-01 00:00:00.000'");
            try
            {
                Control manager = (Control)SoldeTec.loadModule(module);
                using (DialogWatcher watcher = Watch())
                using (Form host = new Form())
                {
                    host.Controls.Add(manager);
                    host.Show();
                    Assert.Equal(new[] { "此系统不允许使用License模块！" }, watcher.Messages.Where(m => m != ""));
                }
            }
            finally
            {
                foreach (DataRow row in index.Rows)
                {
                    LHSql.ExecuteNoneResult("update lhsyncindex set modifytm='" + row["modifytm"] + "' where tableName='" + row["tableName"] + "'");
                }
                LHSql.ExecuteNoneResult("update lhsystemset set showGPSFlg='" + showGPSFlg + "'");
            }
        }

        [Fact]
        public void ThePowerCentersLicenceManagerCountsUsedSeatsUnderSubLevelsOnlyWhenTheQuotaIncludesThemAndSavesAnEditedQuota()
        {
            LHSql.ExecuteNoneResult("insert lhrole (roleId,projectId,roleName,roleType,sort,delFlg,modifytm) values (9702,'hzz','席位角色','1','9','0','2001-01-01 00:00:00.000')", TestEnv.CenterDb);
            LHSql.ExecuteNoneResult("insert lhgpspower (gpsId,projectId,gpsType,adcd,roleList,powerStatus,modifytm) values "
                + "('9801','hzz','1','330100000000000','|9702|','1','2001-01-01 00:00:00.000'),('9802','hzz','1','330102000000000','|9702|','1','2001-01-01 00:00:00.000'),"
                + "('9803','hzz','1','330102000000000','|9702|','0','2001-01-01 00:00:00.000'),('9804','hzz','1','330200000000000','|9702|','1','2001-01-01 00:00:00.000')", TestEnv.CenterDb);
            LHSql.ExecuteNoneResult("insert lhlicense (projectId,adcd,roleOrLicense,licenseType,count,used,subFlg,validaty,remark,contractNo,contractName,contractCount,powerBeginTime,powerEndTime,modifytm) "
                + "values ('hzz','330100000000000','9702','0','5','','1','0','','','','','2024-01-01','2099-12-31','2024-01-01 00:00:00.000')", TestEnv.CenterDb);
            try
            {
                AsPowerCenter(() =>
                {
                    LicenseManager manager = new LicenseManager();
                    using (DialogWatcher watcher = Watch((f, t) =>
                    {
                        if (!(f is UserCountPowerAdd))
                        {
                            return false;
                        }
                        return Later(() =>
                        {
                            LoginTests.Find<TextBox>(f, "iptCount").Text = "1";
                            LoginTests.Find<CheckBox>(f, "cbSubFlg").Checked = false;
                            LoginTests.Find<Button>(f, "btnSave").PerformClick();
                            Assert.False(f.Visible);
                        });
                    }))
                    using (Form host = new Form { Width = 1200, Height = 800 })
                    {
                        host.Controls.Add(manager);
                        host.Show();
                        UserCountPower quotas = LoginTests.Find<UserCountPower>(manager, "userCountPower1");
                        LoginTests.Find<ComboBox>(quotas, "cbshen").SelectedIndex = 1;
                        LoginTests.Find<CheckBox>(quotas, "cbSub").Checked = true;
                        LoginTests.Find<Button>(quotas, "btnSearch").PerformClick();
                        DataGridView grid = LoginTests.Find<DataGridView>(quotas, "dataGridView1");
                        LHLicense quota = quotas.licenseList.Single(l => l.id.roleOrLicense == "9702");
                        // 包含下级：本区划和下级区划中启用的授权都占用席位，未启用的和别处的不算
                        Assert.Equal(new[] { "5", "2" }, new[] { quota.count, quota.used });

                        grid.Rows[quotas.licenseList.IndexOf(quota)].Selected = true;
                        LoginTests.Find<Button>(quotas, "editBtn").PerformClick();
                        ThrowIfFailed();
                        Assert.Equal(new[] { "", "角色数量授权", "保存成功！" }, watcher.Messages);
                        quota = quotas.licenseList.Single(l => l.id.roleOrLicense == "9702");
                        Assert.Equal(new[] { "1", "1" }, new[] { quota.count, quota.used });
                    }
                });
                Assert.Equal("0", LHSql.GetSingleValue("select subFlg from lhlicense where projectId='hzz' and roleOrLicense='9702'", TestEnv.CenterDb));
            }
            finally
            {
                LHSql.ExecuteNoneResult("delete from lhlicense where roleOrLicense='9702'", TestEnv.CenterDb);
                LHSql.ExecuteNoneResult("delete from lhgpspower where gpsId in ('9801','9802','9803','9804')", TestEnv.CenterDb);
                LHSql.ExecuteNoneResult("delete from lhrole where roleId=9702", TestEnv.CenterDb);
            }
        }

        [Fact]
        public void ThePowerCentersLicenceAndGlobeLicenceTabsListTheRowsTheirDialogsAdd()
        {
            // 区划选择从全国开始：项目在全国这一级的别名
            LHSql.ExecuteNoneResult("insert lhalias (adcd,groupId,projectId,alias,roleId,sort,type,level,delFlg,modifytm) values "
                + "('000000000000000','0','hzz','全国','0','0','9','0','0','2001-01-01 00:00:00.000')", TestEnv.CenterDb);
            try
            {
                AsPowerCenter(() =>
                {
                    LicenseManager manager = new LicenseManager();
                    using (DialogWatcher watcher = Watch((f, t) =>
                    {
                        if (f is LicensePowerAdd)
                        {
                            return Later(() =>
                            {
                                LoginTests.Find<TextBox>(f, "iptLicense").Text = "T-LIC-0001";
                                LoginTests.Find<TextBox>(f, "iptCount2").Text = "3";
                                LoginTests.Find<Button>(f, "btnSave2").PerformClick();
                                Assert.False(f.Visible);
                            });
                        }
                        if (f.Text == "框架内地球正式版授权设置")
                        {
                            return Later(() =>
                            {
                                LoginTests.All(f).OfType<Button>().Single(b => b.Text == "选择").PerformClick();
                                LoginTests.All(f).OfType<TextBox>().ElementAt(2).Text = "地球合同";
                                LoginTests.All(f).OfType<Button>().Single(b => b.Text == "保存").PerformClick();
                                Assert.False(f.Visible);
                            });
                        }
                        if (f is AdcdSelected)
                        {
                            return Later(() =>
                            {
                                TreeView tree = LoginTests.Find<TreeView>(f, "treeView1");
                                tree.SelectedNode = tree.Nodes.Find("000000000000000", true).Single();
                                LoginTests.Find<Button>(f, "button1").PerformClick();
                            });
                        }
                        return false;
                    }))
                    using (Form host = new Form { Width = 1200, Height = 800 })
                    {
                        host.Controls.Add(manager);
                        host.Show();
                        LicensePower licences = LoginTests.All(manager).OfType<LicensePower>().Single(l => !(l is EarthPower));
                        EarthPower globe = LoginTests.All(manager).OfType<EarthPower>().Single();
                        TabControl tabs = LoginTests.Find<TabControl>(manager, "tabControl1");
                        tabs.SelectedIndex = 1;
                        LoginTests.All(licences).OfType<Button>().Single(b => b.Text == "添加").PerformClick();
                        ThrowIfFailed();
                        tabs.SelectedIndex = 2;
                        LoginTests.All(globe).OfType<Button>().Single(b => b.Text == "添加").PerformClick();
                        ThrowIfFailed();
                        Assert.Equal(new[] { "", "框架外地球License授权设置", "保存成功！", "框架内地球正式版授权设置", "软件行政区划结构", "保存成功！" }, watcher.Messages);
                        DataGridView rows = LoginTests.All(licences).OfType<DataGridView>().Single();
                        Assert.Equal(new[] { "T-LIC-0001", "3", "", "12个月" }, rows.Rows[0].Cells.Cast<DataGridViewCell>().Take(4).Select(c => c.Value.ToString()));
                        rows = LoginTests.All(globe).OfType<DataGridView>().Single();
                        Assert.Equal(new[] { "000000000000000", "全国", "地球合同" }, rows.Rows[0].Cells.Cast<DataGridViewCell>().Take(3).Select(c => c.Value.ToString()));
                    }
                });
                Assert.Equal("1:3:12", Value("select concat(licenseType,':',count,':',validaty) from lhlicense where projectId='hzz' and adcd='0' and roleOrLicense='T-LIC-0001'"));
                Assert.Equal("2:地球合同", Value("select concat(licenseType,':',contractName) from lhlicense where projectId='hzz' and adcd='000000000000000' and roleOrLicense='earth'"));
            }
            finally
            {
                LHSql.ExecuteNoneResult("delete from lhlicense where roleOrLicense in ('T-LIC-0001','earth')", TestEnv.CenterDb);
                LHSql.ExecuteNoneResult("delete from lhalias where adcd='000000000000000' and projectId='hzz' and alias='全国'", TestEnv.CenterDb);
            }
        }

        private static string Value(string sql)
        {
            object value = LHSql.GetSingleValue(sql, TestEnv.CenterDb);
            return value == null ? null : value.ToString();
        }

        [Fact]
        public void ThePowerCenterRefusesAGrantOnceTheQuotasSeatsAreAllUsed()
        {
            LHSql.ExecuteNoneResult("insert lhgpsinfo (gpsId,imei,gpsType,owner,adcd,status,modifytm) values (9811,'T-PC-9811','1','席位电脑','330100000000000','1','2001-01-01 00:00:00.000')", TestEnv.CenterDb);
            LHSql.ExecuteNoneResult("insert lhlicense (projectId,adcd,roleOrLicense,licenseType,count,used,subFlg,modifytm) values ('hzz','000000000000000','13','0','2','2','0','2024-01-01 00:00:00.000')", TestEnv.CenterDb);
            try
            {
                AsPowerCenter(() =>
                {
                    LHGpsInfo info = (LHGpsInfo)StaticUtil.instanceObjFromRow(new LHGpsInfo(), LHSql.GetDataTable("select * from lhgpsinfo where gpsId=9811").Rows[0]);
                    GPSAdd add = new GPSAdd(1, info);
                    using (DialogWatcher watcher = Watch((f, t) =>
                    {
                        if (f != add)
                        {
                            return false;
                        }
                        return Later(() =>
                        {
                            LoginTests.Find<Button>(add, "btnAddPower").PerformClick();
                            add.Close();
                        });
                    }))
                    {
                        add.ShowDialog();
                        ThrowIfFailed();
                        Assert.Equal(new[] { "修改电脑", "已经达到授权数量，授权数量是：2,已授权:2" }, watcher.Messages);
                    }
                });
                Assert.Equal("0", LHSql.GetSingleValue("select count(*) from lhgpspower where gpsId='9811'", TestEnv.CenterDb).ToString());
            }
            finally
            {
                LHSql.ExecuteNoneResult("delete from lhlicense where roleOrLicense='13' and adcd='000000000000000'", TestEnv.CenterDb);
            }
        }
    }
}
