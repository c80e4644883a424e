using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LhEarthLib;
using LhEarthLib.Events;
using LhEarthLib.GIS.Behind;
using LhEarthLib.GIS.Behind.Enums;
using LhEarthLib.GIS.Features;
using LhEarthLib.GIS.Features.Annotation;
using LhEarthLib.GIS.Features.Renderable;
using LhEarthLib.GIS.Layers;
using MisaFen;
using MySql.Data.MySqlClient;
using ObdaTor;
using Xunit;

namespace LHPlatform.Tests
{
    /// <summary>
    /// 终端地图模块（006 LHModuleControl1，lhmodule行210）：终端树与地球上的点位、定位、气泡、右键菜单、历史轨迹、二维码
    /// </summary>
    public class TerminalMapTests : IDisposable
    {
        // 模块的图层是静态的，只加到第一次载入时的地球上：本类的测试共用一个地球
        private static readonly LhEarthMap map = new LhEarthMap();
        private readonly Form host = new Form();
        // 模块由SoldeTec.loadModule从程序目录另行载入，按名称找它的控件和窗体
        private readonly Control module;

        public TerminalMapTests()
        {
            TestEnv.UseTestDatabase();
            StaticUtil.serverPowerIP = null;
            LHGis.lhEarthMap = map;
            Cleanup();
            // 视频监控角色如中心所设（同步下来的示例摄像头不在本类的终端之列）
            LHSql.ExecuteNoneResult("replace lhrole (roleId,projectId,roleName,roleType,sort,delFlg) values (14,'hzz','视频监控','3','3','0')");
            LHSql.ExecuteNoneResult("delete from lhgpspower where gpsId='900101'");
            LHSql.ExecuteNoneResult("delete from lhgpsinfo where gpsId=900101");
            LHSql.ExecuteNoneResult("insert lhgpsinfo (gpsId,imei,gpsType,owner,ownerPhone,unit,adcd,lat,lon,height,status) values "
                + "(92101,'cam-01','3','东门监控','13800000001','示例市河长办','330100000000000','30.2500','120.1600','12','1'),"
                + "(92102,'cam-02','3','西湖监控','13800000002','示例市河长办','330100000000000','30.2400','120.1400','8','1'),"
                + "(92103,'cam-03','3','北门监控','13800000003','示例市河长办','330100000000000','','','','1')");
            LHSql.ExecuteNoneResult("insert lhgpspower (gpsId,projectId,gpsType,adcd,roleList,groupList,powerStatus) values "
                + "('92101','hzz','3','330100000000000','|14|','|330100000000000|','1'),('92102','hzz','3','330100000000000','|14|','|330100000000000|','1'),"
                + "('92103','hzz','3','330100000000000','|14|','|330100000000000|','1')");
            // 同主界面打开模块：按lhmodule行载入，放进界面，再激活
            host.Show();
            module = (Control)SoldeTec.loadModule((LHModule)StaticUtil.instanceObjFromRow(new LHModule(),
                LHSql.GetDataTable("select * from lhmodule where moduleId='210'").Rows[0]));
            host.Controls.Add(module);
            ((ILHmodule)module).activeFunction();
        }

        public void Dispose()
        {
            ((ILHmodule)module).inactiveFunction();
            foreach (Control c in map.Controls.Cast<Control>().ToList())
            {
                c.Hide();
            }
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f != host).ToList())
            {
                form.Hide();
            }
            host.Close();
            StaticUtil.serverPowerIP = null;
            Cleanup();
        }

        private static void Cleanup()
        {
            LHSql.ExecuteNoneResult("delete from lhgpspower where gpsId in ('92101','92102','92103')");
            LHSql.ExecuteNoneResult("delete from lhgpsinfo where gpsId in (92101,92102,92103)");
            LHSql.ExecuteNoneResult("delete from gpspath where gpsID in ('92101','92102')");
            LHSql.ExecuteNoneResult("delete from lhmessage where receiveId='92101'");
            Center("delete from gpspath where gpsID='92101'");
            Center("delete from lhgpsinfo where gpsId=92101");
        }

        private static object Center(string sql)
        {
            using (MySqlConnection c = new MySqlConnection(TestEnv.CenterDb))
            {
                c.Open();
                return new MySqlCommand(sql, c).ExecuteScalar();
            }
        }

        private static LhFeatureMouseEventArgs At(LhFeature feature)
        {
            return new LhFeatureMouseEventArgs(feature, new LhCoordinate(30.25, 120.16), Point.Empty);
        }

        /// <summary>
        /// 地球上的鼠标操作：替代品的事件只能由它自己触发
        /// </summary>
        private static void Raise(string eventName, EventArgs e)
        {
            ((Delegate)typeof(LhEarthMap).GetField(eventName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(map)).DynamicInvoke(map, e);
        }

        private static void Click(Control control)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// 对话框里点按钮（其后的提示框要由DialogWatcher关闭，不能在它的应答函数里点），然后关闭对话框
        /// </summary>
        private static void Later(Form dialog, Button button)
        {
            dialog.BeginInvoke((MethodInvoker)delegate
            {
                button.PerformClick();
                dialog.Close();
            });
        }

        /// <summary>
        /// 读/proc下的文件，线程或进程已结束时为空
        /// </summary>
        private static string Read(string file)
        {
            try
            {
                return File.ReadAllText(file);
            }
            catch (IOException)
            {
                return "";
            }
        }

        private static LhFeature Terminal(string gpsid)
        {
            return ((LhRenderableLayer)map.Layers.GetLayerById("iconLayer")).GetFeature(gpsid);
        }

        /// <summary>
        /// 对话框的文字，不含没有标题的窗体（承载模块的窗体、右键菜单）
        /// </summary>
        private static string[] Said(DialogWatcher watcher)
        {
            return watcher.Messages.Where(m => m != "").ToArray();
        }

        private static Form Shown(string typeName)
        {
            return Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == typeName);
        }

        /// <summary>
        /// 右键点位，在弹出的菜单里点一项
        /// </summary>
        private static void Menu(string gpsid, string item)
        {
            Raise("FeatureRightClick", At(Terminal(gpsid)));
            Form menu = Shown("LocationEditForm");
            Click(menu.Controls.Find(item, true)[0]);
        }

        /// <summary>
        /// 轨迹逐点定时绘制：等到标注数不再变化，返回各标注的文字
        /// </summary>
        private static List<string> TrackTexts()
        {
            LhLayer points = map.Layers.GetLayerByName("historytrackpointlayer");
            int count = -1;
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < 10000 && (count != points.GetFeaturesCount() || watch.ElapsedMilliseconds < 2000))
            {
                count = points.GetFeaturesCount();
                Stopwatch step = Stopwatch.StartNew();
                while (step.ElapsedMilliseconds < 1000)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(20);
                }
            }
            return ((List<LhFeature>)typeof(LhLayer).GetMethod("Snapshot", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(points, null))
                .Select(f => ((LhGlobeAnnotation)f).Text).ToList();
        }

        /// <summary>
        /// 历史轨迹菜单打开查询面板，按起止时间查询
        /// </summary>
        private static List<string> QueryHistory(string gpsid, DateTime begin, DateTime end)
        {
            Menu(gpsid, "lb_history");
            Control panel = map.Controls.Cast<Control>().Single(c => c.GetType().Name == "QueryHistoryUC");
            Assert.True(panel.Visible);
            ((DateTimePicker)panel.Controls.Find("dtp_begin", true)[0]).Value = begin;
            ((DateTimePicker)panel.Controls.Find("dtp_end", true)[0]).Value = end;
            ((Button)panel.Controls.Find("bt_query", true)[0]).PerformClick();
            return TrackTexts();
        }

        private static void Track(string table, params string[] rows)
        {
            foreach (string row in rows)
            {
                string[] v = row.Split(',');
                string sql = "insert into gpspath (gpsID,tm,latitude,longitude,multiType,sysID) values ('" + v[0] + "','" + v[1] + "','" + v[2] + "','" + v[3] + "','0','hzz')";
                if (table == "center")
                {
                    Center(sql);
                }
                else
                {
                    LHSql.ExecuteNoneResult(sql);
                }
            }
        }

        [Fact]
        public void TerminalsAreListedInTheTreeAndThoseWithCoordinatesDrawnOnTheGlobe()
        {
            TreeView tree = (TreeView)module.Controls.Find("treeView1", true)[0];
            TreeNode root = tree.Nodes[0];
            Assert.Equal("示例市[3个]", root.Text);
            Assert.Equal(new[] { "东门监控", "西湖监控", "北门监控" }.OrderBy(t => t), root.Nodes.Cast<TreeNode>().Select(n => n.Text).OrderBy(t => t));

            LhRenderableLayer layer = (LhRenderableLayer)map.Layers.GetLayerById("iconLayer");
            Assert.True(layer.Visible);
            Assert.Equal(new[] { "92101", "92102" }, layer.GetFeaturesList().Select(f => f.Id).OrderBy(id => id));
            LhPointPlacemark east = (LhPointPlacemark)Terminal("92101");
            Assert.Equal(30.25, east.Coord.Lat);
            Assert.Equal(120.16, east.Coord.Lon);
            Assert.EndsWith("camera.png", east.ImagePath);

            ((ILHmodule)module).inactiveFunction();
            Assert.False(layer.Visible);
            ((ILHmodule)module).activeFunction();
        }

        [Fact]
        public void DoubleClickingATerminalFliesToItOrSaysItHasNoCoordinates()
        {
            map.FlyTo(new LhCoordinate(0, 0, 10000), LhLocationType.FlyByRange);
            TreeView tree = (TreeView)module.Controls.Find("treeView1", true)[0];
            MethodInfo doubleClick = typeof(TreeView).GetMethod("OnMouseDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance);
            using (DialogWatcher watcher = new DialogWatcher())
            {
                tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().First(n => n.Text == "东门监控");
                doubleClick.Invoke(tree, new object[] { new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0) });
                LhSector view = map.GetEarthViewExtent();
                Assert.Equal(30.25, (view.LeftBottomCoord.Lat + view.RightTopCoord.Lat) / 2, 6);
                Assert.Equal(120.16, (view.LeftBottomCoord.Lon + view.RightTopCoord.Lon) / 2, 6);

                tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().First(n => n.Text == "北门监控");
                doubleClick.Invoke(tree, new object[] { new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0) });
                Assert.Equal(new[] { "没有经纬度信息，无法定位" }, Said(watcher));
            }
        }

        [Fact]
        public void BalloonOfAVideoTerminalRunsShowVideoWithItsNameAndTheServer()
        {
            Raise("FeatureLeftClick", At(Terminal("92101")));
            string html = (string)typeof(LhEarthMap).GetField("balloonHtml", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(map);
            Assert.Contains("<td width='300' bgcolor='white'>cam-01</td>", html);
            Assert.Contains("id='showVedio' value='查看实时视频' onclick='92101&amp;", html);

            // 测试运行器的程序目录不以“/”结尾，子进程由“目录\ShowVideo.exe”推不出程序目录：用MONO_PATH告诉它
            Environment.SetEnvironmentVariable("MONO_PATH", AppDomain.CurrentDomain.BaseDirectory);
            Raise("GlobeBalloonButtonClick", new LhBalloonButtonClickEventArgs("showVedio", "92101&东门监控"));
            Environment.SetEnvironmentVariable("MONO_PATH", null);
            // ShowVideo.exe是本进程的子进程：读它的命令行，然后结束它
            string args = null;
            Stopwatch watch = Stopwatch.StartNew();
            while (args == null && watch.ElapsedMilliseconds < 5000)
            {
                foreach (string task in Directory.GetDirectories("/proc/self/task"))
                {
                    foreach (string child in Read(task + "/children").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        string line = Read("/proc/" + child + "/cmdline");
                        if (line.Contains("ShowVideo.exe\0"))
                        {
                            args = string.Join(" ", line.Split('\0').SkipWhile(a => !a.EndsWith("ShowVideo.exe")).Skip(1)).Trim();
                            try { Process.GetProcessById(int.Parse(child)).Kill(); } catch (InvalidOperationException) { } catch (ArgumentException) { }
                        }
                    }
                }
            }
            Assert.Equal("92101 东门监控 127.0.0.1:18739 newVideo", args);
        }

        [Fact]
        public void MessageButtonOpensTheSendFormWhichSendsTheTextToTheTerminal()
        {
            LHGpsPower power = StaticUtil.lhgpsPowner;
            LHGpsInfo user = StaticUtil.lhgpsInfo;
            StaticUtil.lhproject.msgKey = "key";
            StaticUtil.lhgpsPowner = new LHGpsPower { msgAccid = "hzz@9001", msgToken = "token" };
            StaticUtil.lhgpsInfo = new LHGpsInfo { gpsId = "9001", owner = "测试电脑" };
            try
            {
                using (DialogWatcher watcher = new DialogWatcher((f, t) =>
                {
                    if (f.GetType().Name != "SendVoiceForm")
                    {
                        return false;
                    }
                    f.Controls.Find("tb_message", true)[0].Text = "请注意汛情";
                    Later(f, (Button)f.Controls.Find("bt_send", true)[0]);
                    return true;
                }))
                {
                    Raise("GlobeBalloonButtonClick", new LhBalloonButtonClickEventArgs("sendMessage", "92101"));
                    Assert.Equal(new[] { "发送信息", "消息发送成功！" }, Said(watcher));
                }
                Assert.Equal("请注意汛情", LHSql.GetSingleValue("select messageContent from lhmessage where receiveId='92101' and sendId='9001'"));
            }
            finally
            {
                StaticUtil.lhgpsPowner = power;
                StaticUtil.lhgpsInfo = user;
            }
        }

        [Fact]
        public void MoveFromTheMenuLastsUntilStopIsChosenOnTheMap()
        {
            LhMapMouseEventArgs rightClick = new LhMapMouseEventArgs(new LhCoordinate(30.3, 120.2), Point.Empty);
            Raise("MapRightClick", rightClick);
            Assert.Null(Shown("LocationStopEditForm"));

            Menu("92101", "lb_move");
            Assert.Null(Shown("LocationEditForm"));
            Raise("MapRightClick", rightClick);
            Form stop = Shown("LocationStopEditForm");
            Assert.NotNull(stop);

            Click(stop.Controls.Find("lb_stopmove", true)[0]);
            Assert.False(stop.Visible);
            Raise("MapRightClick", rightClick);
            Assert.Null(Shown("LocationStopEditForm"));
        }

        [Fact]
        public void EditFromTheMenuSavesThePeopleInfoToTheCenterAndLocally()
        {
            string shownOwner = null;
            using (DialogWatcher watcher = new DialogWatcher((f, t) =>
            {
                if (f.GetType().Name != "PeopleInfoForm")
                {
                    return false;
                }
                shownOwner = f.Controls.Find("tb_owner", true)[0].Text;
                f.Controls.Find("tb_ownerPhone", true)[0].Text = "13900000009";
                Later(f, (Button)f.Controls.Find("bt_save", true)[0]);
                return true;
            }))
            {
                Menu("92101", "lb_edit");
                Assert.Equal(new[] { "编辑人员信息", "保存成功！" }, Said(watcher));
            }
            Assert.Equal("东门监控", shownOwner);
            Assert.Equal("13900000009", LHSql.GetSingleValue("select ownerPhone from lhgpsinfo where gpsId=92101"));
            Assert.Equal("13900000009", Center("select ownerPhone from lhgpsinfo where gpsId=92101"));
        }

        [Fact]
        public void HistoryIsDownloadedFromTheCenterIntoGpspathAndDrawnMerged()
        {
            Track("center", "92101,2024-05-01 08:00:00,30.2500,120.1600", "92101,2024-05-01 08:10:00,30.2600,120.1600",
                "92101,2024-05-01 08:20:00,30.2601,120.1601", "92101,2024-05-01 08:55:00,30.2602,120.1600",
                "92101,2024-05-01 09:05:00,30.2700,120.1700", "92101,2024-05-01 09:20:00,30.2800,120.1800",
                "92101,2024-05-02 07:00:00,30.3000,120.2000");

            List<string> texts = QueryHistory("92101", new DateTime(2024, 5, 1), new DateTime(2024, 5, 1, 23, 59, 59));

            Assert.Equal(new[] { "起", "08:00", "!", "滞留45分钟", "3", "09:05", "终", "09:20" }, texts);
            Assert.Equal(3, map.Layers.GetLayerByName("historytracklayer").GetFeaturesCount());
            Assert.Equal(6L, LHSql.GetSingleValue("select count(*) from gpspath where gpsID='92101' and sysID='hzz'"));

            Control panel = map.Controls.Cast<Control>().Single(c => c.GetType().Name == "QueryHistoryUC");
            ((Button)panel.Controls.Find("bt_close", true)[0]).PerformClick();
            Assert.False(panel.Visible);
            Assert.Equal(0, map.Layers.GetLayerByName("historytrackpointlayer").GetFeaturesCount());
            Assert.Equal(0, map.Layers.GetLayerByName("historytracklayer").GetFeaturesCount());
        }

        /// <summary>
        /// 离线时读本地gpspath（按时间排序）；相距不到200米的点并入前一个保留点，停留30分钟及以上的点标“滞留”
        /// </summary>
        [Fact]
        public void OfflineTrackComesFromLocalGpspathInTimeOrderAndFollowsTheMergeRules()
        {
            StaticUtil.serverPowerIP = "offline.invalid";
            // 纬度每0.00135度约150米，0.0027度约300米
            Track("local", "92101,2024-05-01 11:00:00,30.0200,120.0000", "92101,2024-05-01 08:10:00,30.00135,120.0000",
                "92101,2024-05-01 08:00:00,30.0000,120.0000", "92101,2024-05-01 08:49:00,30.00315,120.0000",
                "92101,2024-05-01 08:20:00,30.0027,120.0000", "92101,2024-05-01 10:35:00,30.01045,120.0000",
                "92101,2024-05-01 09:00:00,30.0100,120.0000");

            List<string> texts = QueryHistory("92101", new DateTime(2024, 5, 1), new DateTime(2024, 5, 1, 23, 59, 59));

            Assert.Equal(new[] { "起", "08:00", "2", "08:20", "!", "滞留1小时35分钟", "终", "11:00" }, texts);
        }

        [Fact]
        public void EmptyOrStationaryHistoryDrawsNoTrackAndClearsThePreviousOne()
        {
            StaticUtil.serverPowerIP = "offline.invalid";
            Track("local", "92101,2024-05-01 08:00:00,30.0000,120.0000", "92101,2024-05-01 09:00:00,30.0100,120.0000",
                "92101,2024-05-02 08:00:00,30.0000,120.0000", "92101,2024-05-02 09:00:00,30.0005,120.0000");
            Assert.Equal(4, QueryHistory("92101", new DateTime(2024, 5, 1), new DateTime(2024, 5, 1, 23, 59, 59)).Count);

            Assert.Empty(QueryHistory("92101", new DateTime(2024, 6, 1), new DateTime(2024, 6, 1, 23, 59, 59)));
            Assert.Empty(QueryHistory("92101", new DateTime(2024, 5, 2), new DateTime(2024, 5, 2, 23, 59, 59)));
            Assert.Equal(0, map.Layers.GetLayerByName("historytracklayer").GetFeaturesCount());
        }

        [Fact]
        public void InstallLinkShowsTheQrCodeOfTheAppDownloadAddress()
        {
            string title = null;
            Bitmap code = null;
            using (DialogWatcher watcher = new DialogWatcher((f, t) =>
            {
                if (f.GetType().Name == "QrCodeForm")
                {
                    title = f.Controls.Find("lb_title", true)[0].Text;
                    code = (Bitmap)((PictureBox)f.Controls.Find("pb_code", true)[0]).Image;
                }
                return false;
            }))
            {
                LinkLabel link = (LinkLabel)module.Controls.Find("lk_az", true)[0];
                typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
                Assert.Equal(new[] { "二维码" }, Said(watcher));
            }
            Assert.Equal("请扫描二维码进行安装", title);
            QRCoder.QRCodeData data = new QRCoder.QRCodeGenerator().CreateQrCode(LHModule1.GlobalConstant.AppDownloadAddress, QRCoder.QRCodeGenerator.ECCLevel.H, true);
            Bitmap expected = new QRCoder.QRCode(data).GetGraphic(4);
            Assert.Equal(expected.Size, code.Size);
            for (int x = 0; x < code.Width; x += 4)
            {
                for (int y = 0; y < code.Height; y += 4)
                {
                    Assert.Equal(expected.GetPixel(x, y).ToArgb(), code.GetPixel(x, y).ToArgb());
                }
            }
        }
    }
}
