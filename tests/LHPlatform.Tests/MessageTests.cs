using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MisaFen;
using MisaFen.Module;
using Xunit;

namespace LHPlatform.Tests
{
    /// <summary>
    /// 云消息：注册并登录、发送文字和文件、收到消息弹出提示并打开会话
    /// </summary>
    public class MessageTests : IDisposable
    {
        private readonly Form mainForm = new Form();

        public MessageTests()
        {
            TestEnv.UseTestDatabase();
            TestEnv.AuthorizeThisMachine();
            Assert.True(SoldeTec.judgeMachinePowerForNet());
            StaticUtil.lhproject.loginType = "3";
            Assert.True(SoldeTec.loginMethod("-", "-"));
            LHSql.ExecuteNoneResult("replace lhgpsinfo (gpsid,gpsType,owner,status) values ('9002','0','张三','1'),('9003','0','李四','1')");
            // 本机终端在中心也有授权，注册云消息帐号后才能把帐号保存到中心
            LHSql.ExecuteNoneResult("replace lhgpspower (gpsId,projectId,gpsType,roleList,powerStatus) values ('9001','hzz','1','|13|','1')", TestEnv.CenterDb);
            StaticUtil.lhproject.msgKey = "testkey";
            mainForm.Show();
            StaticUtil.mainForm = mainForm;
            using (new DialogWatcher())
            {
                StaticUtil.loginNetEaseMessage();
            }
        }

        public void Dispose()
        {
            if (ChatWindow.isChatWindowExists())
            {
                ChatWindow.getInstance().Close();
            }
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f is NeteaseMessagePanel).ToList())
            {
                // 提前关闭的提示框的计时器不随窗体停止，之后主窗体为空时会出错
                ((Timer)typeof(NeteaseMessagePanel).GetField("autotimer", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).Dispose();
                form.Close();
            }
            mainForm.Close();
            StaticUtil.lhproject.msgKey = "";
            TestEnv.RemoveAuthorization();
            LHSql.ExecuteNoneResult("delete from lhgpsinfo where gpsid in ('9002','9003')");
            LHSql.ExecuteNoneResult("delete from lhmessage where sendId in ('9001','9002')");
            LHSql.ExecuteNoneResult("delete from lhgpspower where gpsid='9001'", TestEnv.CenterDb);
        }

        [Fact]
        public void RegistersTheTerminalOnTheCenterAndLogsIn()
        {
            Assert.Equal("hzz@9001", StaticUtil.lhgpsPowner.msgAccid);
            string token = LHSql.GetSingleValue("select msgToken from lhgpspower where gpsid='9001' and projectId='hzz'").ToString();
            Assert.Equal(32, token.Length);

            // 已注册的终端再次注册时取回原有的帐号和令牌
            LHGpsPower again;
            using (new DialogWatcher())
            {
                again = NetEaseMethod.registNetEaseMessageId("9001", "测试电脑");
            }
            Assert.Equal(token, again.msgToken);
        }

        [Fact]
        public void TextAndFileSentToATerminalAreRecorded()
        {
            string file = Path.Combine(Path.GetTempPath(), "巡河记录.txt");
            File.WriteAllText(file, "巡河");
            using (DialogWatcher watcher = new DialogWatcher())
            {
                NetEaseMethod.sendNetEaseTextMessage("9003", "你好", "sys");
                NetEaseMethod.sendNetEaseFileMessage("9003", file);
                Assert.Equal(new[] { "消息发送成功！", "消息发送成功！" }, watcher.Messages);
            }
            var rows = LHSql.GetDataTable("select * from lhmessage where sendId='9001' and receiveId='9003' order by contentType").Rows;
            Assert.Equal(2, rows.Count);
            Assert.Equal("你好", rows[0]["messageContent"]);
            Assert.Equal("李四", rows[0]["receiveName"]);
            Assert.Equal("6", rows[1]["contentType"]);
        }

        [Fact]
        public void AReceivedMessageIsRecordedAndItsPanelOpensTheChat()
        {
            NeteaseMessagePanel panel = null;
            using (new DialogWatcher((f, t) => (panel = panel ?? f as NeteaseMessagePanel) != null))
            {
                // 另一终端（张三）在消息中继登录并发来消息，然后本机帐号重新登录
                NIM.ClientAPI.Login("testkey", "hzz@9002", "token9002", null);
                NIM.TalkAPI.SendMessage(new NIM.NIMTextMessage { ReceiverID = "hzz@9001", TextContent = "收到请回复" }, null);
                NIM.ClientAPI.Login("testkey", "hzz@9001", StaticUtil.lhgpsPowner.msgToken, null);
                for (int i = 0; i < 50 && panel == null; i++)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(100);
                }
            }
            Assert.NotNull(panel);
            Assert.Equal("张三", LHSql.GetSingleValue("select sendName from lhmessage where sendId='9002' and receiveId='9001' and messageContent='收到请回复'"));

            Control content = panel.Controls.Find("labContent", true)[0];
            Assert.Equal("收到请回复", content.Text);
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(content, new object[] { EventArgs.Empty });
            Assert.True(ChatWindow.isChatWindowExists());
            TabPage page = ChatWindow.getInstance().getTab().SelectedTab;
            Assert.Contains("收到请回复", LoginTests.All(page).OfType<TextBox>().First().Text);
        }
    }
}
