extern alias showvideo;
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MisaFen;
using Xunit;
using VideoBrowser = showvideo::LHModule.Nvideo.VideoBrowser;

namespace LHPlatform.Tests
{
    /// <summary>
    /// 实时视频（ShowVideo.exe：FrmNvideo，视频连接来自中心服务的lhgpslink）
    /// </summary>
    public class VideoTests : IDisposable
    {

        public VideoTests()
        {
            TestEnv.UseTestDatabase();
            LHSql.ExecuteNoneResult("replace lhgpslink (linkId,gpsId,type,remoteIp,channel,port,userid,password) values "
                + "('9701','9701','可见光','10.0.0.1','','554','admin','pw'),('9702','9701','热成像','10.0.0.2','2','8000','admin','pw')", TestEnv.CenterDb);
        }

        public void Dispose()
        {
            LHSql.ExecuteNoneResult("delete from lhgpslink where gpsId='9701'", TestEnv.CenterDb);
        }

        /// <summary>
        /// 按调用方的方式运行ShowVideo的Main；视频窗口出现后由drive操作，然后关闭。返回出现过的窗口和提示
        /// </summary>
        private static System.Collections.Generic.List<string> RunShowVideo(Action<Form> drive, params string[] args)
        {
            Exception failure = null;
            MethodInfo main = typeof(VideoBrowser).Assembly.GetType("ShowVideo.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
            using (DialogWatcher watcher = new DialogWatcher((f, t) =>
            {
                if (f.Name != "FrmNvideo")
                {
                    return false;
                }
                Timer later = new Timer { Interval = 300 };
                later.Tick += (s, e) =>
                {
                    later.Stop();
                    try { drive(f); }
                    catch (Exception ex) { failure = ex; }
                    finally { f.Close(); }
                };
                later.Start();
                return true;
            }))
            {
                main.Invoke(null, new object[] { args });
                if (failure != null)
                {
                    throw failure;
                }
                return watcher.Messages;
            }
        }

        private static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true)[0];
        }

        private static RadioButton[] Choices(Form f)
        {
            // 右到左排列，集合顺序是从右往左：反过来即从左往右读的顺序
            return Find<FlowLayoutPanel>(f, "buttonBox").Controls.Cast<RadioButton>().Reverse().ToArray();
        }

        /// <summary>
        /// 点一个连接，等页面加载完成，返回页面当前播放的内容（页面标题）
        /// </summary>
        private static VideoBrowser Play(Form f, RadioButton choice)
        {
            choice.PerformClick();
            VideoBrowser browser = Find<Panel>(f, "browserBox").Controls.OfType<VideoBrowser>().Single();
            for (int i = 0; i < 50 && browser.DocumentTitle == ""; i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return browser;
        }

        [Fact]
        public void BalloonRunOpensOneChoicePerLinkSwitchingPlaysThatLinkAndClosingStopsIt()
        {
            VideoBrowser thermal = null, visible = null;
            string[] texts = null;
            Panel box = null;
            var messages = RunShowVideo(f =>
            {
                texts = Choices(f).Select(c => c.Text).ToArray();
                Assert.True(Choices(f)[0].Checked);
                thermal = Play(f, Choices(f)[1]);
                Assert.Equal("10.0.0.2:2:8000（热成像）", thermal.DocumentTitle);
                visible = Play(f, Choices(f)[0]);
                Assert.Equal("10.0.0.1:554", visible.DocumentTitle);
                Assert.Equal("", thermal.DocumentTitle);
                box = Find<Panel>(f, "browserBox");
            }, "9701", "一号摄像头", StaticUtil.lhproject.serverForPower, "newVideo");
            Assert.Equal(new[] { "实时视频监控" }, messages);
            Assert.Equal(new[] { "可见光", "热成像" }, texts);
            Assert.Equal("", visible.DocumentTitle);
            Assert.Empty(box.Controls);
        }

        [Fact]
        public void WithoutNewVideoTheCentersVideoLinksGiveTheSameChoicesAndAddresses()
        {
            string[] titles = null;
            RunShowVideo(f =>
            {
                Assert.Equal("一号摄像头", Find<Label>(f, "addressLab").Text);
                titles = Choices(f).Select(c => Play(f, c).DocumentTitle).ToArray();
            }, "9701", "一号摄像头", StaticUtil.lhproject.serverForPower);
            Assert.Equal(new[] { "10.0.0.1:554", "10.0.0.2:2:8000（热成像）" }, titles);
        }

        [Fact]
        public void ATerminalWithoutLinksGetsAnEmptyWindowAndAnUnreachableCenterIsReported()
        {
            int choices = -1;
            var messages = RunShowVideo(f => choices = Choices(f).Length, "9799", "无连接", StaticUtil.lhproject.serverForPower, "newVideo");
            Assert.Equal(new[] { "实时视频监控" }, messages);
            Assert.Equal(0, choices);

            Assert.Equal(new[] { "获取视频连接信息失败，请检查网络。" }, RunShowVideo(f => { }, "9701", "一号摄像头", "127.0.0.1:1", "newVideo"));
        }
    }
}
