using System;
using System.Linq;
using System.Windows.Forms;
using MisaFen;
using Xunit;

namespace LHPlatform.Tests
{
    /// <summary>
    /// 我的设备（ZenvoTix.MyTerminalManager）：登录者关联的终端列表，关联手机、电脑或网络帐号，取消关联
    /// </summary>
    public class TerminalManagerTests : IDisposable
    {
        // 登录、载入模块、对话框应答与清理都用单位管理测试的做法
        private readonly UnitManagerTests session = new UnitManagerTests();

        public TerminalManagerTests()
        {
            // 本机的授权在中心也有（中心不许终端给自己授权）
            UnitManagerTests.Exec("replace lhgpspower (gpsId,projectId,gpsType,adcd,roleList,groupList,powerStatus) values "
                + "('9001','hzz','1','330100000000000','|13|','|330100000000000|','1')", TestEnv.CenterDb);
        }

        public void Dispose()
        {
            StaticUtil.lhproject.msgKey = "";
            session.Dispose();
            UnitManagerTests.Exec("delete from lhmessage where receiveId='9101'");
            UnitManagerTests.Exec("delete from lhgpspower where gpsId='900001'");
            UnitManagerTests.Exec("delete from lhgpsinfo where gpsId='900001'");
            UnitManagerTests.Exec("update lhgpspower set terminalList='' where gpsId='900001'", TestEnv.CenterDb);
        }

        private static string Terminals(string gpsId, string db = null)
        {
            return UnitManagerTests.Value("select terminalList from lhgpspower where gpsId='" + gpsId + "' and projectId='hzz'", db);
        }

        private static string[] Listed(Control module)
        {
            return UnitManagerTests.Find<DataGridView>(module, "dataGridView1").Rows.Cast<DataGridViewRow>()
                .Select(r => ((LHGpsInfo)r.DataBoundItem).gpsId).ToArray();
        }

        private static void SelectRow(Control module, string gpsId)
        {
            DataGridView grid = UnitManagerTests.Find<DataGridView>(module, "dataGridView1");
            grid.Rows.Cast<DataGridViewRow>().First(r => ((LHGpsInfo)r.DataBoundItem).gpsId == gpsId).Selected = true;
        }

        [Fact]
        public void NetAccountIsLinkedOnlyWithTheCentersConsentAndCanBeUnlinkedButNotTheLoggedInTerminal()
        {
            // 中心的网络帐号center01已同步到本地（如启动时的同步那样）
            UnitManagerTests.Exec("replace lhgpsinfo (gpsId,imei,mac,gpsType,name,owner,adcd,status) values ('900001','center01','','2','帐号','中心网络帐号','330100000000000','1')");
            UnitManagerTests.Exec("replace lhgpspower (gpsId,projectId,gpsType,adcd,roleList,groupList,powerStatus) values ('900001','hzz','2','330100000000000','|15|','|330100000000000|','1')");
            Control module = session.Open("107");
            Assert.Equal("关联网络帐号", UnitManagerTests.Find<Button>(module, "btnLink").Text);
            using (DialogWatcher watcher = session.Watch((f, t) => t == "请输入帐号密码进行验证" && UnitManagerTests.Later(f, () =>
            {
                TextBox[] inputs = f.Controls.OfType<TextBox>().ToArray();
                inputs[0].Text = "center01";
                inputs[1].Text = "wrong";
                UnitManagerTests.ClickText(f, "确定");
                inputs[1].Text = "center01pw";
                UnitManagerTests.ClickText(f, "确定");
            })))
            {
                UnitManagerTests.Click(module, "btnLink");
                Assert.Equal(new[] { "请输入帐号密码进行验证", "帐号密码验证错误！", "保存成功！" }, watcher.Messages);
            }
            Assert.Equal(new[] { "9001", "900001" }, Listed(module));
            Assert.Equal("|9001||900001|", Terminals("900001", TestEnv.CenterDb));
            Assert.Equal("|9001||900001|", Terminals("9001"));

            using (DialogWatcher watcher = session.Watch((f, t) => t == "确定要取消关联吗？" && UnitManagerTests.Yes(f)))
            {
                SelectRow(module, "9001");
                UnitManagerTests.Click(module, "btnCancelLink");
                SelectRow(module, "900001");
                UnitManagerTests.Click(module, "btnCancelLink");
                Assert.Equal(new[] { "取消关联失败！不允许对当前登录帐号取消关联。", "确定要取消关联吗？", "取消关联成功。" }, watcher.Messages);
            }
            Assert.Equal(new[] { "9001" }, Listed(module));
            Assert.Equal("", Terminals("900001", TestEnv.CenterDb));
            Assert.Equal("|9001|", Terminals("9001", TestEnv.CenterDb));
        }

        [Fact]
        public void PhoneIsLinkedWithTheCodeSentToItAndOneWithoutMessagingIsRefused()
        {
            UnitManagerTests.Person("9101", "单测手机", "|330100000000000|", "acc9101");
            UnitManagerTests.Person("9102", "单测旧手机");
            // 本机已登录云消息，验证码以云消息发给手机
            StaticUtil.lhproject.msgKey = "testkey";
            StaticUtil.lhgpsPowner.msgAccid = "hzz@9001";
            StaticUtil.lhgpsPowner.msgToken = "token9001";
            Control module = session.Open("107");
            string code = null;
            using (DialogWatcher watcher = session.Watch((f, t) =>
            {
                if (t == "请选择需要关联的手机")
                {
                    return UnitManagerTests.Later(f, () =>
                    {
                        TreeView tree = f.Controls.OfType<TreeView>().First();
                        UnitManagerTests.Select(tree, "示例市", "单测旧手机");
                        UnitManagerTests.ClickText(f, "确定");
                        UnitManagerTests.Select(tree, "示例市", "单测手机");
                        UnitManagerTests.ClickText(f, "确定");
                    });
                }
                if (t.StartsWith("验证码已经发送到手机"))
                {
                    code = UnitManagerTests.Value("select messageContent from lhmessage where receiveId='9101'").Replace("关联验证码：", "");
                    return false;
                }
                return t == "输入验证码" && UnitManagerTests.Later(f, () =>
                {
                    f.Controls.OfType<TextBox>().Single().Text = code;
                    UnitManagerTests.ClickText(f, "确定");
                });
            }))
            {
                UnitManagerTests.Click(module, "btnLinkPhone");
                Assert.Equal(new[] { "请选择需要关联的手机", "此手机没有注册云消息服务，不能接收验证码，请联系系统管理员。", "消息发送成功！",
                    "验证码已经发送到手机，请用手机打开程序查看验证码并输入。", "输入验证码", "保存成功！" }, watcher.Messages);
            }
            Assert.Equal(new[] { "9001", "9101" }, Listed(module));
            Assert.Equal("|9001||9101|", Terminals("9101", TestEnv.CenterDb));
            Assert.Equal("|9001||9101|", Terminals("9001"));
        }

        [Fact]
        public void NetAccountBindsTheComputerItIsLoggedInOn()
        {
            StaticUtil.lhproject.loginType = "1";
            Assert.True(SoldeTec.loginMethod("center01", "center01pw"));
            Control module = session.Open("107");
            Assert.Equal("关联电脑", UnitManagerTests.Find<Button>(module, "btnLink").Text);
            using (DialogWatcher watcher = session.Watch((f, t) => t == "是否将当前电脑绑定登录的网络帐号？" && UnitManagerTests.Yes(f)))
            {
                UnitManagerTests.Click(module, "btnLink");
                Assert.Equal(new[] { "是否将当前电脑绑定登录的网络帐号？", "绑定当前电脑成功。" }, watcher.Messages);
            }
            Assert.Equal(new[] { "900001", "9001" }, Listed(module));
            Assert.Equal("|900001||9001|", Terminals("9001", TestEnv.CenterDb));
        }
    }
}
