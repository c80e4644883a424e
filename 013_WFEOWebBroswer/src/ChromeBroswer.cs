using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using EO.WebBrowser;
using EO.WinForm;
using MisaFen;
using ObdaTor;
using System.Linq;
using System.Collections;
using LhEarthLib.Behind;
using LhEarthLib.Events;
using LhEarthLib.GIS.Features;
using LhEarthLib.GIS.Features.Icon;
using LhEarthLib.GIS.Behind;
using LhEarthLib.GIS.Features.Renderable;
using Newtonsoft.Json.Linq;

namespace WFEOWebBroswer {
    public class ChromeBroswer : WebControl, ILHmodule, ITorneVik {
        private const int KEYEVENTF_KEYUP = 2;
        private const int MOUSEEVENTF_MOVE = 1;
        private const int MOUSEEVENTF_LEFTDOWN = 2;
        private const int MOUSEEVENTF_LEFTUP = 4;
        private const int MOUSEEVENTF_RIGHTDOWN = 8;
        private const int MOUSEEVENTF_RIGHTUP = 16;
        private const int MOUSEEVENTF_MIDDLEDOWN = 32;
        private const int MOUSEEVENTF_MIDDLEUP = 64;
        private const int MOUSEEVENTF_ABSOLUTE = 32768;


        private DefaultWBObjectForScripting defaultObjectForScripting;

        bool bActive;

        LHSingleLoginObj singleLoginObj;

        string baseUserId;

        string basePassword;

        Timer timer;

        int loadCount;

        Hashtable scriptHashtable = new Hashtable();

        List<string> haveSingleLoginList = null;
        private bool initFlg = true;
        private LHModule currentOptModule;


        public ChromeBroswer() {
            this.ParentChanged += ChromeBroswer_ParentChanged;


            EO.WebBrowser.Runtime.AddLicense("YOUR_EO_LICENSE_KEY");
            EO.Base.Runtime.Exception += your_exception_event_handler;
        }


        void your_exception_event_handler(object sender, EO.Base.ExceptionEventArgs e) {
            reloadWebView();
        }

        public void loadGESuccess() {
        }

        public void activeFunction() {
            if (initFlg) {
                return;
            }
            if (bActive) {
                return;
            }
            bActive = true;
            try {
                if (!string.IsNullOrWhiteSpace(singleLoadUrl)) {
                    this.WebView.ObjectForScripting = defaultObjectForScripting;
                    WebViewLoadUrl(singleLoadUrl);
                    return;
                }
                if (StaticUtil.currentModule != null && StaticUtil.currentModule.urlType.Equals("1")) {
                    currentOptModule = StaticUtil.currentModule;
                }
                if (currentOptModule == null) {
                    return;
                }
                WebView.LoadCompleted -= webView1_LoadCompleted;
                if (currentOptModule.clickType.Equals("0") && !currentOptModule.moduleLayout.Equals("2")) {
                    if (LHGis.lhEarthMap == null) {
                        return;
                    }
                    addLhEarthMapEvent();
                    (this.WebView.ObjectForScripting as DefaultWBObjectForScripting).showMapAllLayer();
                    InvokeJSFunction("lhgis_activeFunction", new string[0]);

                }
                loadUrl();
            } catch {
            }
        }

        public void inactiveFunction() {
            if (!bActive) {
                return;
            }
            bActive = false;
            try {
                if (initFlg) {
                    return;
                }
                if (currentOptModule.clickType.Equals("0") && !currentOptModule.moduleLayout.Equals("2")) {
                    if (LHGis.lhEarthMap == null) {
                        return;
                    }
                    removeLhEarthMapEvent();
                    (this.WebView.ObjectForScripting as DefaultWBObjectForScripting).hideMapAllLayer();
                    InvokeJSFunction("lhgis_inactiveFunction", new string[0]);

                }

            } catch {
            }
        }

        public void leftPanelClose() {

            InvokeJSFunction("lhgis_leftPanelClose", new string[0]);

        }

        public void leftPanelOpen() {
            InvokeJSFunction("lhgis_leftPanelOpen", new string[0]);
        }

        public void enterOutPicMode() {
        }

        public void exitOutPicMode() {
        }
        string singleLoadUrl;
        public void loadUrl(string url, int fullFlg, int borderFlg, int width, int height) {
            if (fullFlg == 0) {
                this.Dock = DockStyle.Fill;
            }
            Tag = url;
            this.singleLoadUrl = url;
        }

        void ChromeBroswer_ParentChanged(object sender, EventArgs e) {
            if (Tag == null) {
                return;
            }
            this.ParentChanged -= ChromeBroswer_ParentChanged;

            if (initFlg) {
                defaultObjectForScripting = new DefaultWBObjectForScripting(this);
                loadUrlDateTime = DateTime.Now;
                currentOptModule = Tag as LHModule;
                haveSingleLoginList = new List<string>();
                initFlg = false;
                createWebView();
                activeFunction();
            }
        }

        private void createWebView() {
            if (this.WebView != null) {
                this.WebView.BeforeContextMenu -= WebView1_BeforeContextMenu;
                this.WebView.LoadFailed -= webView1_LoadFailed;
                this.WebView.CertificateError -= webView1_CertificateError;
                this.WebView.NewWindow -= WebView1_NewWindow;
                WebView.Close(true);
                WebView.Destroy();
                WebView = null;
            }
            EO.WebBrowser.WebView webView = new WebView();
            this.WebView = webView;
            this.WebView.ObjectForScripting = defaultObjectForScripting;
            WebView.Reload(true);
            this.WebView.BeforeContextMenu += WebView1_BeforeContextMenu;
            this.WebView.LoadFailed += webView1_LoadFailed;
            this.WebView.CertificateError += webView1_CertificateError;
            this.WebView.NewWindow += WebView1_NewWindow;
        }

        void webView1_CertificateError(object sender, CertificateErrorEventArgs e) {
        }

        void webView1_LoadFailed(object sender, LoadFailedEventArgs e) {
            e.ErrorMessage = "载入失败，请点击右键进行“刷新”或联系系统管理员。";
        }

        void WebView1_BeforeContextMenu(object sender, BeforeContextMenuEventArgs e) {
            e.Menu.Items.Clear();

            e.Menu.Items.Insert(0, new EO.WebBrowser.MenuItem("刷新", 103));
        }


        DateTime loadUrlDateTime;

        private void loadUrl() {
            long tick = System.DateTime.Now.Ticks - loadUrlDateTime.Ticks;
            if (tick / 10000000 > 600) {
                haveSingleLoginList = new List<string>();
            }
            loadUrlDateTime = System.DateTime.Now;

            singleLoginObj = StaticUtil.getSingleLoginObjFromModule(currentOptModule);
            if (string.IsNullOrWhiteSpace(singleLoginObj.finalUrl)) {
                MessageBox.Show("暂时没有该系统，不能载入！");
                return;
            }

            var vControl = this;

            #region web脚本操作对象关联
            DefaultWBObjectForScripting scriptObj;

            if (scriptHashtable.Contains(singleLoginObj.finalUrl)) {
                var vObj = scriptHashtable[singleLoginObj.finalUrl] as DefaultWBObjectForScripting;
                scriptObj = vObj;
            } else {
                if (currentOptModule.className != null && currentOptModule.className.IndexOf("@") > 0) {
                    string[] classStrArr = currentOptModule.className.Split('@');
                    if (classStrArr.Length > 1 && classStrArr[1].IndexOf("|") > 0) {
                        string[] classStrArrs = classStrArr[1].Split('|');
                        if (classStrArrs.Length > 1) {
                            var vObj = SoldeTec.getInstanceByDllName(classStrArrs[0], classStrArrs[1]);
                            if (vObj == null) {
                                scriptObj = defaultObjectForScripting;
                            } else {
                                scriptObj = vObj as DefaultWBObjectForScripting;
                            }

                        } else {
                            scriptObj = defaultObjectForScripting;
                        }
                    } else {
                        scriptObj = defaultObjectForScripting;
                    }
                } else {
                    scriptObj = defaultObjectForScripting;
                }
                scriptHashtable.Add(singleLoginObj.finalUrl, scriptObj);
            }
            vControl.WebView.ObjectForScripting = scriptObj;
            #endregion


            #region 处理URL
            if (singleLoginObj.finalUrl.IndexOf("?") > 0) {
                singleLoginObj.finalUrl += ("&systemflashtm=" + System.DateTime.Now.Ticks);
            } else {
                singleLoginObj.finalUrl += ("?systemflashtm=" + System.DateTime.Now.Ticks);
            }


            baseUserId = singleLoginObj.userId;
            basePassword = singleLoginObj.password;
            singleLoginObj.userId = StaticUtil.urlUtf8Encode(singleLoginObj.userId);
            singleLoginObj.password = StaticUtil.urlUtf8Encode(singleLoginObj.password);

            #endregion

            if (string.IsNullOrWhiteSpace(singleLoginObj.loginUrl)) {
                WebViewLoadUrl(singleLoginObj.finalUrl);
                return;
            }
            singleLoginControl(singleLoginObj);

        }

        void WebViewLoadUrl(string url) {
            try {
                this.WebView.Url = url;
            } catch (Exception e) {
            }
        }
        void reloadWebView() {
            LHLog.WriteLine("浏览器发生异常，重新创建实例对象。");
            createWebView();
            haveSingleLoginList = new List<string>();
            bActive = false;
            activeFunction();
        }


        void WebView1_NewWindow(object sender, EO.WebBrowser.NewWindowEventArgs e) {
            string targetUrl = e.TargetUrl;

            WFWebBroswer log = new WFWebBroswer(targetUrl, this.WebView.ObjectForScripting as DefaultWBObjectForScripting);
            log.Show();
        }

        #region 执行特定JavaScript

        public void InvokeJSFunction(string functionName, object[] args) {
            try {
                JSObject window = this.WebView.GetDOMWindow();
                JSFunction fun = window[functionName] as JSFunction;
                fun.Invoke(window, args);
            } catch {
            }
        }
        #endregion

        #region 地图事件

        public void addLhEarthMapEvent() {
            LHGis.lhEarthMap.FeatureLeftClick += lhEarth_FeatureLeftClick;
            LHGis.lhEarthMap.FeatureMouseHoverIn += lhEarthMap_FeatureMouseHoverIn;
            LHGis.lhEarthMap.FeatureMouseHoverOut += lhEarthMap_FeatureMouseHoverOut;
            LHGis.lhEarthMap.FeatureRightClick += lhEarthMap_FeatureRightClick;
            LHGis.lhEarthMap.MapRightClick += lhEarthMap_MapRightClick;
            LHGis.lhEarthMap.GlobeBalloonButtonClick += lhEarthMap_GlobeBalloonButtonClick;


        }

        public void removeLhEarthMapEvent() {
            LHGis.lhEarthMap.FeatureLeftClick -= lhEarth_FeatureLeftClick;
            LHGis.lhEarthMap.FeatureMouseHoverIn -= lhEarthMap_FeatureMouseHoverIn;
            LHGis.lhEarthMap.FeatureMouseHoverOut -= lhEarthMap_FeatureMouseHoverOut;
            LHGis.lhEarthMap.FeatureRightClick -= lhEarthMap_FeatureRightClick;
            LHGis.lhEarthMap.MapRightClick -= lhEarthMap_MapRightClick;
            LHGis.lhEarthMap.GlobeBalloonButtonClick -= lhEarthMap_GlobeBalloonButtonClick;
        }

        void lhEarth_FeatureLeftClick(object sender, LhFeatureMouseEventArgs e) {
            JObject obj = getlhEarthFeatureLeftClickArgs(e, "featureleftclick");
            if (obj == null) {
                return;
            }
            InvokeJSFunction("lhgis_event", new string[] { obj.ToString() });
        }

        private JObject getlhEarthFeatureLeftClickArgs(LhFeatureMouseEventArgs e, string eventtype) {
            if (e.Feature is LhUserIcon) {
                LhUserIcon lhIcon = (LhUserIcon)e.Feature;
                if (string.IsNullOrWhiteSpace(lhIcon.Layer.Name)) {
                    return null;
                }
                if (!lhIcon.Layer.Name.StartsWith("wb_20170116_")) {
                    return null;
                }
                string layerId = lhIcon.Layer.Name.Substring(16);
                JObject obj = new JObject();
                obj.Add("eventtype", eventtype);
                obj.Add("featuretype", "LhIcon");
                obj.Add("featureid", lhIcon.Id);
                obj.Add("layerid", layerId);
                obj.Add("layername", layerId);
                obj.Add("eventlat", lhIcon.Coord.Lat);
                obj.Add("eventlon", lhIcon.Coord.Lon);
                obj.Add("lparam", lhIcon.GetValue(DefaultWBObjectForScripting._gislparamkey) == null ? "" : lhIcon.GetValue(DefaultWBObjectForScripting._gislparamkey) + "");
                obj.Add("rparam", lhIcon.GetValue(DefaultWBObjectForScripting._gisrparamkey) == null ? "" : lhIcon.GetValue(DefaultWBObjectForScripting._gisrparamkey) + "");
                obj.Add("remark", lhIcon.GetValue(DefaultWBObjectForScripting._gisremarkparamkey) == null ? "" : lhIcon.GetValue(DefaultWBObjectForScripting._gisremarkparamkey) + "");
                obj.Add("labeltext", lhIcon.ToolTipText);
                obj.Add("pointx", e.CursorPoint.X);
                obj.Add("pointy", e.CursorPoint.Y);

                return obj;

            } else if (e.Feature is LhPointPlacemark) {
                LhPointPlacemark lhIcon = (LhPointPlacemark)e.Feature;
                if (string.IsNullOrWhiteSpace(lhIcon.Layer.Name)) {
                    return null;
                }
                if (!lhIcon.Layer.Name.StartsWith("wb_20170116_")) {
                    return null;
                }
                string layerId = lhIcon.Layer.Name.Substring(16);
                JObject obj = new JObject();
                obj.Add("eventtype", eventtype);
                obj.Add("featuretype", "LhPoint");
                obj.Add("featureid", lhIcon.Id);
                obj.Add("layerid", layerId);
                obj.Add("layername", layerId);
                obj.Add("eventlat", lhIcon.Coord.Lat);
                obj.Add("eventlon", lhIcon.Coord.Lon);
                obj.Add("lparam", lhIcon.GetValue(DefaultWBObjectForScripting._gislparamkey) == null ? "" : lhIcon.GetValue(DefaultWBObjectForScripting._gislparamkey) + "");
                obj.Add("rparam", lhIcon.GetValue(DefaultWBObjectForScripting._gisrparamkey) == null ? "" : lhIcon.GetValue(DefaultWBObjectForScripting._gisrparamkey) + "");
                obj.Add("remark", lhIcon.GetValue(DefaultWBObjectForScripting._gisremarkparamkey) == null ? "" : lhIcon.GetValue(DefaultWBObjectForScripting._gisremarkparamkey) + "");
                obj.Add("labeltext", lhIcon.LabelText);
                obj.Add("pointx", e.CursorPoint.X);
                obj.Add("pointy", e.CursorPoint.Y);

                return obj;

            } else if (e.Feature is LhPolyline) {
                LhPolyline lhIcon = (LhPolyline)e.Feature;
                if (string.IsNullOrWhiteSpace(lhIcon.Layer.Name)) {
                    return null;
                }
                if (!lhIcon.Layer.Name.StartsWith("wb_20170116_")) {
                    return null;
                }
                string layerId = lhIcon.Layer.Name.Substring(16);
                JObject obj = new JObject();
                obj.Add("eventtype", eventtype);
                obj.Add("featuretype", "LhLine");
                obj.Add("featureid", lhIcon.Id);
                obj.Add("layerid", layerId);
                obj.Add("layername", layerId);
                obj.Add("eventlat", e.CursorCoord.Lat);
                obj.Add("eventlon", e.CursorCoord.Lon);
                obj.Add("lparam", lhIcon.GetValue(DefaultWBObjectForScripting._gislparamkey) == null ? "" : lhIcon.GetValue(DefaultWBObjectForScripting._gislparamkey) + "");
                obj.Add("rparam", lhIcon.GetValue(DefaultWBObjectForScripting._gisrparamkey) == null ? "" : lhIcon.GetValue(DefaultWBObjectForScripting._gisrparamkey) + "");
                obj.Add("remark", lhIcon.GetValue(DefaultWBObjectForScripting._gisremarkparamkey) == null ? "" : lhIcon.GetValue(DefaultWBObjectForScripting._gisremarkparamkey) + "");
                obj.Add("labeltext", "");
                obj.Add("pointx", e.CursorPoint.X);
                obj.Add("pointy", e.CursorPoint.Y);

                return obj;

            } else if (e.Feature is LhPolygon) {
                LhPolygon lhIcon = (LhPolygon)e.Feature;
                if (string.IsNullOrWhiteSpace(lhIcon.Layer.Name)) {
                    return null;
                }
                if (!lhIcon.Layer.Name.StartsWith("wb_20170116_")) {
                    return null;
                }
                string layerId = lhIcon.Layer.Name.Substring(16);
                JObject obj = new JObject();
                obj.Add("eventtype", eventtype);
                obj.Add("featuretype", "LhPolygon");
                obj.Add("featureid", lhIcon.Id);
                obj.Add("layerid", layerId);
                obj.Add("layername", layerId);
                obj.Add("eventlat", e.CursorCoord.Lat);
                obj.Add("eventlon", e.CursorCoord.Lon);
                obj.Add("lparam", lhIcon.GetValue(DefaultWBObjectForScripting._gislparamkey) == null ? "" : lhIcon.GetValue(DefaultWBObjectForScripting._gislparamkey) + "");
                obj.Add("rparam", lhIcon.GetValue(DefaultWBObjectForScripting._gisrparamkey) == null ? "" : lhIcon.GetValue(DefaultWBObjectForScripting._gisrparamkey) + "");
                obj.Add("remark", lhIcon.GetValue(DefaultWBObjectForScripting._gisremarkparamkey) == null ? "" : lhIcon.GetValue(DefaultWBObjectForScripting._gisremarkparamkey) + "");
                obj.Add("labeltext", "");
                obj.Add("pointx", e.CursorPoint.X);
                obj.Add("pointy", e.CursorPoint.Y);

                return obj;

            }
            return null;
        }


        void lhEarthMap_FeatureMouseHoverIn(object sender, LhFeatureMouseEventArgs e) {
            JObject obj = getlhEarthFeatureLeftClickArgs(e, "featureMouseHoverIn");
            if (obj == null) {
                return;
            }
            InvokeJSFunction("lhgis_event", new string[] { obj.ToString() });
        }

        void lhEarthMap_FeatureMouseHoverOut(object sender, LhFeatureMouseEventArgs e) {
            JObject obj = getlhEarthFeatureLeftClickArgs(e, "featureMouseHoverOut");
            if (obj == null) {
                return;
            }
            InvokeJSFunction("lhgis_event", new string[] { obj.ToString() });
        }
        void lhEarthMap_FeatureRightClick(object sender, LhFeatureMouseEventArgs e) {
            JObject obj = getlhEarthFeatureLeftClickArgs(e, "featureRightClick");
            if (obj == null) {
                return;
            }
            InvokeJSFunction("lhgis_event", new string[] { obj.ToString() });
        }
        void lhEarthMap_MapRightClick(object sender, LhMapMouseEventArgs e) {
            JObject obj = new JObject();
            obj.Add("eventlat", e.CursorCoord.Lat);
            obj.Add("eventlon", e.CursorCoord.Lon);
            obj.Add("featureIsMoving", DefaultWBObjectForScripting.featureIsMoving);
            obj.Add("pointx", e.CursorPoint.X);
            obj.Add("pointy", e.CursorPoint.Y);
            InvokeJSFunction("lhgis_mapRightClickevent", new string[] { obj.ToString() });
        }
        void lhEarthMap_GlobeBalloonButtonClick(object sender, LhBalloonButtonClickEventArgs e) {

            JObject obj = new JObject();
            obj.Add("buttonId", e.ButtonId);
            obj.Add("buttonParameter", e.ButtonParameter);
            InvokeJSFunction("lhgis_htmlButtonEvent", new string[] { obj.ToString() });
        }
        #endregion



        private void singleLoginControl(LHSingleLoginObj singleLoginObj) {
            if (string.IsNullOrWhiteSpace(singleLoginObj.loginUrl)) {
                WebViewLoadUrl(singleLoginObj.finalUrl);
                return;
            }
            if (string.IsNullOrWhiteSpace(singleLoginObj.userId) || string.IsNullOrWhiteSpace(singleLoginObj.password)) {
                WebViewLoadUrl(singleLoginObj.finalUrl);
                return;
            }

            if (haveSingleLoginList.Contains(singleLoginObj.loginUrl)) {
                WebViewLoadUrl(singleLoginObj.finalUrl);
                return;
            }
            haveSingleLoginList.Add(singleLoginObj.loginUrl);

            if (singleLoginObj.loginType.Equals("0")) {
                if (!singleLoginObj.loginUrl.StartsWith(singleLoginObj.finalUrl)) {
                    WebView.LoadCompleted += webView1_LoadCompleted;
                }
                if (!string.IsNullOrWhiteSpace(singleLoginObj.key) && singleLoginObj.key.Length > 0) {
                    loginByKey();
                    return;
                }
                string singleLoginUrl = singleLoginObj.loginUrl
                    + "?userid=" + singleLoginObj.userId + "&username=" + singleLoginObj.userId
                    + "&password=" + singleLoginObj.password + "&j_username=" + singleLoginObj.userId
                    + "&j_password=" + singleLoginObj.password;


                if (string.IsNullOrWhiteSpace(singleLoginObj.requestMethod)) {
                    var webRequest = new Request(singleLoginUrl);
                    webRequest.Method = "POST";
                    WebView.LoadRequest(webRequest);
                    return;
                } else if (singleLoginObj.requestMethod.Equals("0")) {

                    var webRequest = new Request(singleLoginUrl);
                    webRequest.Method = "POST";
                    WebView.LoadRequest(webRequest);
                    LHLog.WriteLine("单点登录地址：" + singleLoginObj.loginUrl);
                } else if (singleLoginObj.requestMethod.Equals("1")) {

                    WebViewLoadUrl(singleLoginUrl);
                }

            } else if (singleLoginObj.loginType.Equals("1")) {

                loginByKey();

            } else if (singleLoginObj.loginType.Equals("2")) {

                loginByKey();

            } else if (singleLoginObj.loginType.Equals("3")) {
                string queryStringUserName = "userid=" + singleLoginObj.userId + "&username=" + singleLoginObj.userId
                    + "&password=" + singleLoginObj.password;
                string taken = StaticUtil.requestServlet(singleLoginObj.loginUrl, queryStringUserName, false);
                string getkeyUrl = singleLoginObj.finalUrl + "&taken=" + taken;
                WebViewLoadUrl(getkeyUrl);
            } else if (singleLoginObj.loginType.Equals("4")) {

            }


        }

        void webView1_LoadCompleted(object sender, LoadCompletedEventArgs e) {
            WebView.LoadCompleted -= webView1_LoadCompleted;
            WebViewLoadUrl(singleLoginObj.finalUrl);
        }

        private void loginByKey() {
            WebViewLoadUrl(singleLoginObj.loginUrl);
            loadCount = 0;


            timer = new Timer();
            timer.Interval = 1000;
            timer.Tick += getkeyimer_Tick;
            timer.Start();
        }

        private void getkeyimer_Tick(object sender, EventArgs e) {
            try {

                loadCount++;
                if (loadCount > 20) {
                    timer.Stop();
                    return;
                }
                timer.Stop();
                if (findLoginByKey(singleLoginObj.key)) {
                    timer.Stop();
                } else {
                    timer.Interval = 1000;
                    timer.Start();
                }
            } catch (Exception e1) {
            }
        }

        /// <summary>
        /// 找到匹配的截屏颜色列表
        /// </summary>
        /// <param name="key">需要查找的颜色列表及步长</param>
        /// <returns>找到需要的图像组返回true反之返回false</returns>
        private bool findLoginByKey(string key) {
            string[] addLeftCount = key.Split('@');
            string[] strArr = addLeftCount[0].Split('|');

            List<ColorSearchObject> listColor = new List<ColorSearchObject>();
            foreach (string str in strArr) {
                string[] strArr1 = str.Split(',');

                Color color = Color.FromArgb(System.Convert.ToInt32(strArr1[0]));
                int step = System.Convert.ToInt32(strArr1[1]);
                listColor.Add(new ColorSearchObject(color, step));
            }
            Bitmap _bitmap = (Bitmap)printSingleScreen(this);


            Point resultPoint = getResultColor(_bitmap, listColor);

            _bitmap.Dispose();

            if (resultPoint.X == 0) {
                return false;
            }



            if (addLeftCount.Length < 4) {
                string[] indexArr = addLeftCount[1].Split(',');

                int upcount = stringToInt(indexArr[0]);
                for (int i = 0; i < upcount; i++) {
                    SendKeys.SendWait("{TAB}");
                    eventSleep(200);
                }
                Clipboard.SetDataObject(baseUserId);
                SendKeys.SendWait("^v");

                eventSleep(200);

                int downcount = stringToInt(indexArr[1]);
                for (int i = 0; i < downcount; i++) {
                    SendKeys.SendWait("{TAB}");
                    eventSleep(200);
                }
                Clipboard.SetDataObject(basePassword);
                SendKeys.SendWait("^v");
                eventSleep(200);
                int enterCount = stringToInt(indexArr[2]);

                for (int i = 0; i < enterCount; i++) {
                    SendKeys.SendWait("{TAB}");
                    eventSleep(200);
                }

                SendKeys.SendWait("{Enter}");
                Clipboard.SetDataObject("");
            } else {
                Point screenpoint = this.PointToScreen(new Point(0, 0));

                resultPoint.X += screenpoint.X;
                resultPoint.Y += (screenpoint.Y + 5);
                _bitmap.Dispose();
                int currentX = resultPoint.X;//X是窗体左上角的位置
                int currentY = resultPoint.Y;//Y是窗体左上角的位置
                string[] indexArr = addLeftCount[1].Split(',');

                int UserNameX = System.Convert.ToInt32(indexArr[0]) + currentX;
                int UserNameY = System.Convert.ToInt32(indexArr[1]) + currentY;
                Rectangle bds = Screen.PrimaryScreen.Bounds;
                int nWidth1 = bds.Width;
                int nHeight1 = Screen.PrimaryScreen.Bounds.Height;

                mouse_event(MOUSEEVENTF_ABSOLUTE + MOUSEEVENTF_MOVE, UserNameX * 65535 / nWidth1, UserNameY * 65535 / nHeight1, 0, 0);
                mouse_event(MOUSEEVENTF_LEFTDOWN, 0, 0, 0, 0);
                mouse_event(MOUSEEVENTF_LEFTUP, 0, 0, 0, 0);
                mouse_event(MOUSEEVENTF_LEFTDOWN, 0, 0, 0, 0);
                mouse_event(MOUSEEVENTF_LEFTUP, 0, 0, 0, 0);

                eventSleep(200);
                Clipboard.SetDataObject(baseUserId);
                SendKeys.SendWait("^v");
                eventSleep(200);
                string[] indexArr1 = addLeftCount[2].Split(',');

                int PassWordX = System.Convert.ToInt32(indexArr1[0]) + currentX;
                int PassWordY = System.Convert.ToInt32(indexArr1[1]) + currentY;
                mouse_event(MOUSEEVENTF_ABSOLUTE + MOUSEEVENTF_MOVE, PassWordX * 65535 / nWidth1, PassWordY * 65535 / nHeight1, 0, 0);
                mouse_event(MOUSEEVENTF_LEFTDOWN, 0, 0, 0, 0);
                mouse_event(MOUSEEVENTF_LEFTUP, 0, 0, 0, 0);
                mouse_event(MOUSEEVENTF_LEFTDOWN, 0, 0, 0, 0);
                mouse_event(MOUSEEVENTF_LEFTUP, 0, 0, 0, 0);
                eventSleep(200);
                Clipboard.SetDataObject(basePassword);
                SendKeys.SendWait("^v");
                eventSleep(200);
                string[] indexArr3 = addLeftCount[3].Split(',');


                int ButtonX = System.Convert.ToInt32(indexArr3[0]) + currentX;
                int ButtonY = System.Convert.ToInt32(indexArr3[1]) + currentY;

                mouse_event(MOUSEEVENTF_ABSOLUTE + MOUSEEVENTF_MOVE, ButtonX * 65535 / nWidth1, ButtonY * 65535 / nHeight1, 0, 0);
                mouse_event(MOUSEEVENTF_LEFTDOWN, 0, 0, 0, 0);
                mouse_event(MOUSEEVENTF_LEFTUP, 0, 0, 0, 0);
                mouse_event(MOUSEEVENTF_LEFTDOWN, 0, 0, 0, 0);
                mouse_event(MOUSEEVENTF_LEFTUP, 0, 0, 0, 0);

                mouse_event(MOUSEEVENTF_LEFTDOWN, 0, 0, 0, 0);
                mouse_event(MOUSEEVENTF_LEFTUP, 0, 0, 0, 0);
                Clipboard.SetDataObject("");
            }
            if (!singleLoginObj.loginUrl.StartsWith(singleLoginObj.finalUrl)) {
                eventSleep(1000);
                WebViewLoadUrl(singleLoginObj.finalUrl);
            }

            return true;
        }

        private static void eventSleep(int hm) {
            DateTime _ShowTime = System.DateTime.Now.AddMilliseconds(hm);
            while (DateTime.Now < _ShowTime) {
                Application.DoEvents();
            }
        }
        [System.Runtime.InteropServices.DllImport("gdi32.dll")]
        private static extern bool BitBlt(IntPtr hdcDest, // 目标 DC的句柄 
                                                  int nXDest, // 目标 X 坐标 
                                                  int nYDest, // 目标 Y 坐标 
                                                  int nWidth, // 目标 宽度 
                                                  int nHeight, // 目标 高度 
                                                  IntPtr hdcSrc, // 源 DC 的句柄 
                                                  int nXSrc, // 源 X 坐标 
                                                  int nYSrc, // 源 Y 坐标 
                                                  System.Int32 dwRop // 光栅的处理数值 
                                                  );
        /// <summary>
        /// 得到指定窗体的 DC 主要功能是得到指定窗体或屏幕的显示参数。（显卡参数）
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern IntPtr GetDC(IntPtr hwnd);

        [System.Runtime.InteropServices.DllImport("gdi32.dll")]
        private static extern int GetPixel(IntPtr hdc, Point p);

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern int mouse_event(int dwFlags, int dx, int dy, int cButtons, int dwExtraInfo);

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern void keybd_event(
          Byte bVk, //虚拟键值
          Byte bScan,// 一般为0
          Int32 dwFlags, //这里是整数类型 0 为按下，2为释放
          Int32 dwExtraInfo //这里是整数类型 一般情况下设成为 0
          );
        /// <summary>
        /// 截出传入控件的图片
        /// </summary>
        /// <param name="control">控件</param>
        /// <returns>Bitmap图片</returns>
        private Bitmap printSingleScreen(Control control) {

            Graphics srcDC = control.CreateGraphics();
            Bitmap bitmap = new Bitmap(control.Width, control.Height, srcDC);
            Graphics memDC = Graphics.FromImage(bitmap);
            IntPtr dc1 = srcDC.GetHdc();
            IntPtr dc2 = memDC.GetHdc();
            BitBlt(dc2, 0, 0, control.Width, control.Height, dc1, 0, 0, 13369376);
            srcDC.ReleaseHdc(dc1);
            memDC.ReleaseHdc(dc2);
            srcDC.Dispose();
            memDC.Dispose();
            return bitmap;

        }

        private Point getResultColor(Bitmap _bitmap, List<ColorSearchObject> listColor) {

            Color pushColor = listColor[listColor.Count - 1].color;
            for (int x = 0; x < _bitmap.Width; x++) {

                for (int y = 0; y < _bitmap.Height; y++) {

                    Color ptColor = _bitmap.GetPixel(x, y);
                    if (ptColor == pushColor) {
                        int high = yzDetail(_bitmap, x, y, listColor);
                        if (high > 0) {
                            return new Point(high, y);
                        }
                    }

                }

            }
            return new Point(0, 0);

        }


        private int yzDetail(Bitmap _bitmap, int x, int y, List<ColorSearchObject> listColor) {

            for (int i = listColor.Count - 1; i > 0; i--) {

                ColorSearchObject csObj = listColor[i];
                Color ptColor = _bitmap.GetPixel(x, y);
                if (ptColor != csObj.color) {
                    return 0;
                }
                int step = csObj.step;
                x = x + step;

            }

            return x;
        }

        private int stringToInt(string baseString) {
            try {
                return Convert.ToInt32(baseString);
            } catch {
                return 0;
            }
        }


    }
}
