using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using EO.WebBrowser;
using LhEarthLib;
using LhEarthLib.GIS;
using LhEarthLib.GIS.Features.Icon;
using LhEarthLib.GIS.Features.Renderable;
using LhEarthLib.GIS.Layers;
using MisaFen;
using Newtonsoft.Json.Linq;
using ObdaTor;
using WFEOWebBroswer;
using WFEOWebBroswer.HZZ;
using Xunit;

namespace LHPlatform.Tests
{
    /// <summary>
    /// 网页模块（WFEOWebBroswer.ChromeBroswer、TorneVik.dll的DALRADEX）、单点登录和页面调用的脚本接口，在许可检查之后
    /// </summary>
    public class WebModuleTests : IDisposable
    {
        private const string Site = "http://127.0.0.1:18791/";
        private readonly Form host = new Form();

        public WebModuleTests()
        {
            TestEnv.UseTestDatabase();
            TestEnv.AuthorizeThisMachine();
            Assert.True(SoldeTec.judgeMachinePowerForNet());
            StaticUtil.lhgpsInfo = StaticUtil.lhmachine;
            LHGis.lhEarthMap = new LhEarthMap();
            StaticUtil.lhloginlist = null;
            StaticUtil.lhloginuserlist = null;
        }

        public void Dispose()
        {
            if (StaticUtil.mainForm == host)
            {
                StaticUtil.mainForm = null;
            }
            host.Dispose();
            TestEnv.RemoveAuthorization();
            StaticUtil.lhloginlist = null;
            StaticUtil.lhloginuserlist = null;
        }

        private static LHModule Module(string moduleId)
        {
            return (LHModule)StaticUtil.instanceObjFromRow(new LHModule(), LHSql.GetDataTable("select * from lhmodule where moduleId='" + moduleId + "'").Rows[0]);
        }

        private static LHModule WebModule(string className, string url, string singleLoginPid)
        {
            return new LHModule { moduleId = "9701", moduleName = "测试网页", urlType = "1", clickType = "0", moduleLayout = "", className = className, dllName = url, singleLoginPid = singleLoginPid };
        }

        /// <summary>
        /// 如主界面打开网页模块：载入模块、放进窗口（无当前模块时每次新建浏览器）
        /// </summary>
        private Control Open(LHModule module)
        {
            StaticUtil.currentModule = null;
            Control ctl = (Control)SoldeTec.loadModule(module);
            host.Controls.Add(ctl);
            return ctl;
        }

        /// <summary>
        /// 页面的调用window.external.方法(参数)。模块由SoldeTec按文件载入，其类型只能按名称使用
        /// </summary>
        private static object Page(Control web, string call)
        {
            return ((EO.WinForm.WebControl)web).WebView.EvalScript("window.external." + call);
        }

        private static object Call(object page, string method, params object[] args)
        {
            return page.GetType().GetMethod(method).Invoke(page, args);
        }

        private static string TypeName(object o)
        {
            return o.GetType().FullName;
        }

        private static void Pump(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// 被单点登录的网页系统：记录收到的请求（方法、地址、正文），/token答令牌
        /// </summary>
        private static List<string> Serve(HttpListener listener)
        {
            List<string> requests = new List<string>();
            listener.Prefixes.Add(Site);
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext ctx;
                    try { ctx = listener.GetContext(); } catch { return; }
                    string body = new StreamReader(ctx.Request.InputStream).ReadToEnd();
                    lock (requests) requests.Add((ctx.Request.HttpMethod + " " + ctx.Request.RawUrl + " " + body).Trim());
                    byte[] answer = System.Text.Encoding.UTF8.GetBytes(ctx.Request.RawUrl.StartsWith("/token") ? "tk123" : "<html></html>");
                    ctx.Response.OutputStream.Write(answer, 0, answer.Length);
                    ctx.Response.Close();
                }
            }) { IsBackground = true }.Start();
            return requests;
        }

        private static void AddSignOnSystem(string projectId, string loginUrl, string type)
        {
            LHSql.ExecuteNoneResult("replace lhlogin (projectId,projectLink,loginUrl,loginType,requestMethod) values ('" + projectId + "','" + Site + "home','" + loginUrl + "','0','0')", TestEnv.CenterDb);
            LHSql.ExecuteNoneResult("replace lhloginuser (gpsId,projectId,userId,password,type,loginkey) values ('9001','" + projectId + "','webuser','口令1','" + type + "','')", TestEnv.CenterDb);
        }

        private static void RemoveSignOnSystems()
        {
            LHSql.ExecuteNoneResult("delete from lhlogin where projectId like 'web_t%'", TestEnv.CenterDb);
            LHSql.ExecuteNoneResult("delete from lhloginuser where projectId like 'web_t%'", TestEnv.CenterDb);
        }

        [Fact]
        public void WebModuleRowsOpenTheirLocalPageWithTheScriptingObjectTheRowNames()
        {
            EO.WinForm.WebControl web = (EO.WinForm.WebControl)Open(Module("221"));
            Assert.Equal("WFEOWebBroswer.ChromeBroswer", TypeName(web));
            Assert.StartsWith(Application.StartupPath + "\\web\\lhweb.html?systemflashtm=", web.WebView.Url);
            Assert.Equal("WFEOWebBroswer.DefaultWBObjectForScripting", TypeName(web.WebView.ObjectForScripting));
            bool? loaded = null;
            web.WebView.LoadCompleted += (s, e) => loaded = true;
            web.WebView.LoadFailed += (s, e) => loaded = false;
            web.WebView.Reload(true);
            Pump(() => loaded != null);
            Assert.True(loaded);
            Assert.Equal("河长制综合管理平台", (string)JObject.Parse((string)Page(web, "getProjectInfo()"))["projectName"]);

            EO.WinForm.WebControl hzz = (EO.WinForm.WebControl)Open(Module("222"));
            Assert.StartsWith(Application.StartupPath + "\\web\\lhweb.html?hzz&systemflashtm=", hzz.WebView.Url);
            Assert.Equal("WFEOWebBroswer.HZZ.HzzScripting", TypeName(hzz.WebView.ObjectForScripting));

            WebBrowser ie = (WebBrowser)Open(Module("223"));
            Assert.Equal("DALRADEX.DALRADEX", TypeName(ie));
            Assert.Equal("223", ((LHModule)ie.Tag).moduleId);
            Assert.Same(ie, ie.ObjectForScripting);
        }

        [Fact]
        public void SignOnPostsTheAccountFromTheSignOnTablesAndThenOpensTheSystem()
        {
            AddSignOnSystem("web_t1", Site + "login", "0");
            using (HttpListener listener = new HttpListener())
            try
            {
                List<string> requests = Serve(listener);
                Open(WebModule("", Site + "home", "web_t1"));
                Pump(() => requests.Count >= 2);
                Assert.Equal("POST /login?userid=webuser&username=webuser&password=%E5%8F%A3%E4%BB%A41&j_username=webuser&j_password=%E5%8F%A3%E4%BB%A41", requests[0]);
                Assert.StartsWith("GET /home?systemflashtm=", requests[1]);
            }
            finally
            {
                RemoveSignOnSystems();
            }
        }

        [Fact]
        public void TokenSignOnAsksTheSystemForATokenAndOpensThePageWithIt()
        {
            AddSignOnSystem("web_t3", Site + "token", "3");
            using (HttpListener listener = new HttpListener())
            try
            {
                List<string> requests = Serve(listener);
                Open(WebModule("", Site + "home", "web_t3"));
                Pump(() => requests.Count >= 2);
                Assert.Equal("POST /token userid=webuser&username=webuser&password=%e5%8f%a3%e4%bb%a41", requests[0]);
                Assert.Matches("^GET /home\\?systemflashtm=\\d+&taken=tk123$", requests[1]);

                Open(WebModule("TorneVik.dll|DALRADEX.DALRADEX", Site + "home", "web_t3"));
                Assert.Equal(requests[0], requests[2]);
            }
            finally
            {
                RemoveSignOnSystems();
            }
        }

        [Fact]
        public void SignOnObjectTakesTheAccountFromTheTablesOrFallsBackToTheNetworkAccount()
        {
            AddSignOnSystem("web_t2", Site + "login", "0");
            string password = Evbeza.Usually.currentSuccess;
            try
            {
                LHSingleLoginObj plain = StaticUtil.getSingleLoginObjFromModule(WebModule("", "web\\a.html", ""));
                Assert.Equal(Application.StartupPath + "\\web\\a.html", plain.finalUrl);
                Assert.Null(plain.loginUrl);

                LHSingleLoginObj account = StaticUtil.getSingleLoginObjFromModule(WebModule("", Site + "home", "web_t2"));
                Assert.Equal(new[] { Site + "home", Site + "login", "0", "webuser", "口令1", "0" },
                    new[] { account.finalUrl, account.loginUrl, account.requestMethod, account.userId, account.password, account.loginType });

                LHSql.ExecuteNoneResult("delete from lhloginuser where projectId='web_t2'", TestEnv.CenterDb);
                StaticUtil.lhloginuserlist = null;
                Assert.Null(StaticUtil.getSingleLoginObjFromModule(WebModule("", Site + "home", "web_t2")).userId);
                StaticUtil.lhgpsInfo.gpsType = "2";
                StaticUtil.lhgpsInfo.imei = "netuser";
                Evbeza.Usually.currentSuccess = "netpw";
                LHSingleLoginObj network = StaticUtil.getSingleLoginObjFromModule(WebModule("", Site + "home", "web_t2"));
                Assert.Equal(new[] { "0", "netuser", "netpw" }, new[] { network.loginType, network.userId, network.password });
            }
            finally
            {
                Evbeza.Usually.currentSuccess = password;
                RemoveSignOnSystems();
            }
        }

        [Fact]
        public void PageGettersReturnTheSessionAsJsonAndBadJsonIsRefusedWithTheCodesMessage()
        {
            Control web = Open(Module("221"));
            StaticUtil.currentModule = Module("221");
            Assert.Equal("9001", (string)JObject.Parse((string)Page(web, "getUserInfo()"))["gpsId"]);
            JObject power = JObject.Parse((string)Page(web, "getSystemPower()"));
            Assert.Equal(new[] { "hzz", StaticUtil.ADCD }, new[] { (string)power["softID"], (string)power["ADCD"] });
            Assert.Equal("网页模块", (string)JObject.Parse((string)Page(web, "getCurrentModule()"))["moduleName"]);

            using (DialogWatcher watcher = new DialogWatcher())
            {
                Assert.Equal("-1", Page(web, "addLhUser('{\"imei\":', '13', '')"));
                Assert.Equal("", Page(web, "lhgis_newWindow('not json')"));
                Assert.StartsWith("保存人员失败，保存的对象不是LHGpsInfo的Json对象。错误信息：", watcher.Messages[0]);
                Assert.Equal("参数格式不对", watcher.Messages[1]);
            }
        }

        [Fact]
        public void PagesRunProgramsOnlyFromTheProgramFolder()
        {
            string marker = Path.Combine(Path.GetTempPath(), "runmark.txt");
            string[] scripts = { Path.Combine(Application.StartupPath, "runmark.sh"), Path.Combine(Path.GetTempPath(), "runmark.sh") };
            File.Delete(marker);
            foreach (string script in scripts)
            {
                File.WriteAllText(script, "#!/bin/sh\necho \"$1\" >> " + marker + "\n");
                Process.Start("chmod", "+x " + script).WaitForExit();
            }
            try
            {
                Control web = Open(Module("221"));
                Page(web, "runEXE('runmark.sh', 'page')");
                Page(web, "runEXE('" + scripts[1] + "', 'page-outside')");
                Control ie = Open(Module("223"));
                Call(ie, "runEXE", "runmark.sh", "ie");
                Call(ie, "runEXE", scripts[1], "ie-outside");
                Pump(() => File.Exists(marker) && File.ReadAllLines(marker).Length >= 2);
                Thread.Sleep(1000);
                Assert.Equal(new[] { "ie", "page" }, File.ReadAllLines(marker).OrderBy(l => l));
            }
            finally
            {
                File.Delete(marker);
                Array.ForEach(scripts, File.Delete);
            }
        }

        [Fact]
        public void PageAddsAndUpdatesAGroupAndAUserOnTheCenterAndInTheLocalTables()
        {
            Control web = Open(Module("221"));
            string groupId, gpsId;
            DialogWatcher watcher = new DialogWatcher();
            try
            {
                groupId = (string)Page(web, "addLhGroup('{\"name\":\"网页单位\",\"adcd\":\"330100000000000\"}', '0')");
                Assert.Empty(watcher.Messages);
                Assert.Equal("网页单位", LHSql.GetSingleValue("select name from lhgroup where groupId='" + groupId + "'", TestEnv.CenterDb));
                Assert.Equal("网页单位", LHSql.GetSingleValue("select name from lhgroup where groupId='" + groupId + "'"));
                Assert.Equal("网页单位", LHSql.GetSingleValue("select alias from lhalias where groupId='" + groupId + "' and adcd='-1' and projectId='hzz' and type='0'"));
                Assert.Equal(groupId, Page(web, "updateLhGroup('{\"groupId\":\"" + groupId + "\",\"name\":\"网页单位二\",\"adcd\":\"330100000000000\"}', '0')"));
                Assert.Equal("网页单位二", LHSql.GetSingleValue("select name from lhgroup where groupId='" + groupId + "'"));

                gpsId = (string)Page(web, "addLhUser('{\"imei\":\"webacc\",\"mac\":\"pw\",\"owner\":\"网页用户\",\"adcd\":\"330100000000000\"}', '13', '" + groupId + "')");
                Assert.Equal("网页用户", LHSql.GetSingleValue("select owner from lhgpsinfo where gpsId='" + gpsId + "'", TestEnv.CenterDb));
                DataRow power = LHSql.GetDataTable("select * from lhgpspower where gpsId='" + gpsId + "' and projectId='hzz'").Rows[0];
                Assert.Equal(new[] { "|13|", "|" + groupId + "|", "1" }, new[] { power["roleList"], power["groupList"], power["powerStatus"] }.Select(v => v.ToString()));
            }
            finally
            {
                watcher.Dispose();
                foreach (string db in new[] { TestEnv.CenterDb, TestEnv.ConnStr })
                {
                    LHSql.ExecuteNoneResult("delete from lhalias where groupId in (select groupId from lhgroup where name like '网页单位%')", db);
                    LHSql.ExecuteNoneResult("delete from lhgroup where name like '网页单位%'", db);
                    LHSql.ExecuteNoneResult("delete from lhgpspower where gpsId in (select gpsId from lhgpsinfo where imei='webacc')", db);
                    LHSql.ExecuteNoneResult("delete from lhgpsinfo where imei='webacc'", db);
                }
            }
        }

        [Fact]
        public void SavingAUserOrAGroupRefusesWhatItsRulesForbidWithTheCodesMessages()
        {
            DefaultWBObjectForScripting page = new DefaultWBObjectForScripting();
            using (DialogWatcher watcher = new DialogWatcher())
            {
                Assert.Equal("-1", page.addLhGroup("{\"groupId\":\"5\",\"name\":\"甲\",\"adcd\":\"330100000000000\"}", "0"));
                Assert.Equal("-1", page.updateLhGroup("{\"name\":\"甲\",\"adcd\":\"330100000000000\"}", "0"));
                Assert.Equal("-1", page.addLhGroup("{\"type\":\"1\",\"name\":\"甲\",\"adcd\":\"330100000000000\"}", "0"));
                Assert.Equal("-1", page.addLhGroup("{\"name\":\"甲\",\"adcd\":\"330100000000000\",\"sort\":\"一\"}", "0"));
                Assert.Equal("-1", page.addLhUser("{\"imei\":\"a\",\"mac\":\"b\",\"owner\":\"乙\",\"adcd\":\"3301\"}", "13", ""));
                Assert.Equal("-1", page.addLhUser("{\"imei\":\"a\",\"mac\":\"b\",\"owner\":\"乙\",\"adcd\":\"330100000000000\"}", "", ""));
                Assert.Equal(new[] { "新增失败，请保持groupId为空。", "更新失败，groupId为空，不是现有对象，不能更新。",
                    "保存单位、部门、分组、流域信息失败，保存的对象类型跟传入参数的对象类型不一致。", "保存单位、部门、分组、流域信息失败，排序序号不是数字。",
                    "保存人员信息失败，所属行政区划必须是15位。", "新增失败，角色ID不能为空。" }, watcher.Messages);
            }
        }

        [Fact]
        public void ThePagesTerminalMapListsTheProjectsTerminalsOfTheDivision()
        {
            using (new DialogWatcher())
            {
                JArray points = JArray.Parse(new DefaultWBObjectForScripting().findAllTerminalPoint("100", "2"));
                Assert.Contains(StaticUtil.lhgpsInfo.gpsId, points.Select(p => (string)p["lhGpsInfo"]["gpsId"]));
            }
        }

        [Fact]
        public void PageTreesStartAtTheProjectsDivisionAndListItsGroups()
        {
            Control web = Open(Module("221"));
            LHSql.ExecuteNoneResult("replace lhgroup (groupId,name,type,adcd,parentAdcd,sort,delFlg) values ('9702','树单位','0','" + StaticUtil.ADCD + "','" + StaticUtil.ADCD + "','1','0')");
            LHSql.ExecuteNoneResult("replace lhalias (adcd,groupId,projectId,alias,roleId,sort,type,level,delFlg) values ('-1','9702','hzz','树单位','0','1','0','2','0')");
            try
            {
                JObject root = JObject.Parse((string)Page(web, "getAdcdTreeRoot(-1, '6', '0', '')"));
                Assert.Equal(new[] { StaticUtil.ADCD, "0", "行政区划" }, new[] { (string)root["id"], (string)root["datatype"], (string)root["datatypename"] });
                JArray sub = JArray.Parse((string)Page(web, "getAdcdTreeSub('" + StaticUtil.ADCD + "', '-1', '6', '0', '')"));
                JToken unit = sub.SingleOrDefault(n => (string)n["id"] == "9702");
                Assert.True(unit != null, sub.ToString());
                Assert.Equal(new[] { "树单位", "1", "单位" }, new[] { (string)unit["name"], (string)unit["datatype"], (string)unit["datatypename"] });
            }
            finally
            {
                LHSql.ExecuteNoneResult("delete from lhgroup where groupId='9702'");
                LHSql.ExecuteNoneResult("delete from lhalias where groupId='9702'");
            }
        }

        [Fact]
        public void PageDrawsUpdatesAndClearsPointsIconsLinesAndPolygonsOnTheGlobeAndFliesToThem()
        {
            Control web = Open(Module("221"));
            LhLayerCollection layers = LHGis.lhEarthMap.Layers;
            Page(web, "lhgisDrawpoint('{\"layerid\":\"t1\",\"pointid\":\"p1\",\"lat\":30.2,\"lon\":120.1,\"alt\":0,\"title\":\"测点\"}')");
            Page(web, "lhgisUpdatepoint('{\"layerid\":\"t1\",\"pointid\":\"p1\",\"lat\":30.5,\"title\":\"测点二\"}')");
            LhPointPlacemark point = (LhPointPlacemark)layers.GetLayerById("wb_20170116_pnt_t1").GetFeature("p1");
            Assert.Equal(new object[] { 30.5, 120.1, "测点二" }, new object[] { point.Coord.Lat, point.Coord.Lon, point.LabelText });

            Page(web, "lhgisDrawicon('{\"layerid\":\"t2\",\"id\":\"i1\",\"lat\":\"30\",\"lon\":\"120\",\"alt\":\"0\",\"layerviewmaxheight\":\"\",\"layerviewminheight\":\"\",\"imimgpath\":\"\",\"lparam\":\"L\",\"rparam\":\"R\",\"title\":\"图标\",\"titlecolor\":\"\",\"fontfamily\":\"\",\"fontsize\":\"\",\"isbold\":\"\"}')");
            LhUserIcon icon = (LhUserIcon)layers.GetLayerById("wb_20170116_icn_t2").GetFeature("i1");
            Assert.Equal(new object[] { "图标", "L" }, new[] { icon.ToolTipText, icon.GetValue(DefaultWBObjectForScripting._gislparamkey) });

            Page(web, "lhgisDrawline('{\"layerid\":\"t1\",\"id\":\"l1\",\"coords\":\"120,30 121,31\",\"linetype\":\"dash\"}')");
            Page(web, "lhgisDrawPolygon('{\"layerid\":\"t1\",\"id\":\"g1\",\"coords\":\"120,30 121,30 121,31\",\"fillColor\":\"#ff0000\"}')");
            LhPolygon polygon = (LhPolygon)layers.GetLayerById("wb_20170116_pnt_t1").GetFeature("g1");
            Assert.Equal(new[] { 30.0, 120.0, 31.0, 121.0 }, new[] { polygon.ListCoord[0].Lat, polygon.ListCoord[0].Lon, polygon.ListCoord[2].Lat, polygon.ListCoord[2].Lon });
            Assert.Equal(LhEarthLib.GIS.Behind.Enums.LhLineStyle.DASH, ((LhPolyline)layers.GetLayerById("wb_20170116_pnt_t1").GetFeature("l1")).LineStyle);

            Page(web, "flyToCurrnetPoint('t1', 'p1', '5000')");
            Assert.Equal(5000, LHGis.lhEarthMap.GetEarthViewParameter().Zoom);
            Page(web, "lhgisDrawpoint('{\"layerid\":')");
            Page(web, "removeFeatureByLayerId('t1')");
            Assert.Equal(0, layers.GetLayerById("wb_20170116_pnt_t1").GetFeaturesCount());
        }

        [Fact]
        public void DalradexPageBridgeDrawsOnTheGlobeAndShowsPagesOverIt()
        {
            Control ie = Open(Module("223"));
            Call(ie, "lhgisDrawpoint", "{\"layerid\":\"d1\",\"pointid\":\"p1\",\"lat\":30.2,\"lon\":120.1,\"title\":\"测点\"}");
            Call(ie, "lhgisDrawPolygon", "{\"layerid\":\"d1\",\"id\":\"g1\",\"coords\":\"120,30 121,30 121,31\"}");
            LhRenderableLayer layer = (LhRenderableLayer)LHGis.lhEarthMap.Layers.GetLayerById("wb_20170116_pnt_d1");
            Assert.Equal(new[] { "p1", "g1" }, layer.GetFeaturesList().Select(f => f.Id));
            Assert.Equal(31.0, ((LhPolygon)layer.GetFeature("g1")).ListCoord[2].Lat);

            LHGis.lhEarthMap.Size = new System.Drawing.Size(800, 600);
            Call(ie, "showFormOnLhEarth", Site + "float", "floatwindow", "300", "200");
            Call(ie, "showHoverFormOnLhEarth", "50", "60", "<b>悬停</b>", "", "120", "80");
            Control[] shown = new[] { "WebUC", "HoverWebUC" }.Select(n => LHGis.lhEarthMap.Controls.Cast<Control>().Single(c => c.GetType().Name == n)).ToArray();
            Assert.Equal(new[] { new System.Drawing.Rectangle(490, 10, 300, 200), new System.Drawing.Rectangle(50, 60, 120, 80) }, shown.Select(c => c.Bounds));
            Call(ie, "hideHoverFormOnLhEarth");
            Assert.False(shown[1].Visible);
        }

        [Fact]
        public void PageOpensAndClosesSubWindows()
        {
            Control web = Open(Module("221"));
            StaticUtil.mainForm = host;
            Assert.Equal("0", Page(web, "lhgis_newWindow('{\"url\":\"" + Site + "sub\",\"title\":\"子窗口\",\"width\":400,\"height\":300,\"resizable\":0}')"));
            Form sub = Application.OpenForms.Cast<Form>().Single(f => f.GetType().Name == "WFWebBroswer");
            try
            {
                Assert.Equal(new object[] { "子窗口", 400, 300, FormBorderStyle.FixedDialog, host }, new object[] { sub.Text, sub.Width, sub.Height, sub.FormBorderStyle, sub.Owner });
                Assert.Equal(Site + "sub", sub.Controls.OfType<EO.WinForm.WebControl>().Single().WebView.Url);
                Page(web, "lhgis_closeSubWindow('0')");
                Assert.True(sub.IsDisposed);
            }
            finally
            {
                sub.Dispose();
            }
        }

        [Fact]
        public void RiverChiefListsTheChiefsWithTheirRiverSectionsAndContacts()
        {
            HzzScripting page = new HzzScripting();
            LHSql.ExecuteNoneResult("replace lhgroup (groupId,name,type,adcd,parentId,sort,delFlg) values ('9703','示例河','3','" + StaticUtil.ADCD + "','" + StaticUtil.ADCD + "','1','0')");
            LHSql.ExecuteNoneResult("replace lhgpsinfo (gpsId,imei,gpsType,owner,ownerPhone,unit,adcd,status) values ('9704','hz1','0','张河长','','','" + StaticUtil.ADCD + "','1'), ('9705','lx1','0','李联系','13800000000','河长办','" + StaticUtil.ADCD + "','1')");
            LHSql.ExecuteNoneResult("replace lhgpspower (gpsId,projectId,gpsType,adcd,roleList,groupList,powerStatus) values ('9704','hzz','0','" + StaticUtil.ADCD + "','|230|','|9703|','1'), ('9705','hzz','0','" + StaticUtil.ADCD + "','|253|','|9703|','1')");
            try
            {
                JToken chief = JArray.Parse(page.getHeZhangList("")).Single();
                Assert.Equal(new[] { "张河长", "示例河", "9703", "李联系", "13800000000", "河长办", "河长" },
                    new[] { "owner", "zerenHuku", "zerenHukuId", "linkman", "linkmanPhone", "linkDepart", "roleName" }.Select(k => (string)chief[k]));
            }
            finally
            {
                LHSql.ExecuteNoneResult("delete from lhgroup where groupId='9703'");
                LHSql.ExecuteNoneResult("delete from lhgpsinfo where gpsId in ('9704','9705')");
                LHSql.ExecuteNoneResult("delete from lhgpspower where gpsId in ('9704','9705')");
            }
        }
        private static void ClickAt(Control control, int x, int y)
        {
            typeof(Control).GetMethod("OnMouseClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
        }

        [Fact]
        public void KeyBuilderRecordsTheClickedLoginColoursAndTheFieldOffsetsAsTheSignOnKey()
        {
            LHSingleLoginObj system = new LHSingleLoginObj { name = "测试系统", loginUrl = Site + "login", loginType = "2", userId = "u", password = "p" };
            Solvoria.PowerSet set = new Solvoria.PowerSet();
            using (DialogWatcher watcher = new DialogWatcher())
            try
            {
                set.setData(system);
                set.Show();
                LoginTests.Find<Button>(set, "beginBtn").PerformClick();
                Panel image = LoginTests.Find<Panel>(set, "panelImg");
                ClickAt(image, 40, 30);
                ClickAt(image, 1, 5);
                ClickAt(image, 11, 25);
                ClickAt(image, 21, 35);
                ClickAt(image, 31, 45);
                LoginTests.Find<Button>(set, "checkBtn").PerformClick();
                LoginTests.Find<Button>(set, "yesBtn").PerformClick();
                Assert.Equal(new[] { "识别失败，请稍微换个位置进行点击。", "可执行文件不存在，请检查路径，文件路径：" + Application.StartupPath + "\\SolvoriaWebBroswer.exe" }, watcher.Messages.Skip(1));
                // 此处截不到网页，截图为黑色：识别的是点击处的黑色
                Assert.Equal(System.Drawing.Color.Black.ToArgb() + ",0@10,20@20,30@30,40@0,0,0", system.key);
                Assert.True(set.modifyFlg);
            }
            finally
            {
                set.Dispose();
            }
        }
    }
}
