using System;
using System.Net;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using MisaFen;
using Newtonsoft.Json.Linq;
using LhEarthLib.GIS;
using LhEarthLib.GIS.Behind;
using LhEarthLib.GIS.Layers;
using LhEarthLib.GIS.Features;
using LhEarthLib.Events;
using LhEarthLib.GIS.Features.Renderable;
using System.Drawing;
using Newtonsoft.Json;
using System.Collections.Generic;
using LhEarthLib.GIS.Behind.Enums;
using LhEarthLib.GIS.Features.Icon;
using System.Security.Permissions;
using System.Runtime.InteropServices;
using System.Data;
using Solvoria.tools;
using LhEarthUnifiedFramework.security;
using System.Reflection.Emit;
using System.Text.RegularExpressions;
using WFEOWebBroswer;

namespace DALRADEX
{
    [ComVisible(true)]
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")] 
    public partial class DALRADEX : WebBrowser, MisaFen.ILHmodule
    {
        private const int KEYEVENTF_KEYUP = 2;
        private const int MOUSEEVENTF_MOVE = 1;
        private const int MOUSEEVENTF_LEFTDOWN = 2;
        private const int MOUSEEVENTF_LEFTUP = 4;
        private const int MOUSEEVENTF_RIGHTDOWN = 8;
        private const int MOUSEEVENTF_RIGHTUP = 16;
        private const int MOUSEEVENTF_MIDDLEDOWN = 32;
        private const int MOUSEEVENTF_MIDDLEUP = 64;
        private const int MOUSEEVENTF_ABSOLUTE = 32768;

        [DllImport("gdi32.dll", EntryPoint = "BitBlt")]
        private static extern bool BitBlt(IntPtr hdcDest, int nXDest, int nYDest, int nWidth, int nHeight, IntPtr hdcSrc, int nXSrc, int nYSrc, int dwRop);
        [DllImport("user32.dll", EntryPoint = "GetDC")]
        private static extern IntPtr GetDC(IntPtr hwnd);
        [DllImport("gdi32.dll", EntryPoint = "GetPixel")]
        private static extern int GetPixel(IntPtr hdc, Point p);
        [DllImport("user32.dll", EntryPoint = "mouse_event")]
        private static extern int mouse_event(int dwFlags, int dx, int dy, int cButtons, int dwExtraInfo);
        [DllImport("user32.dll", EntryPoint = "keybd_event")]
        public static extern void keybd_event(byte bVk, byte bScan, int dwFlags, int dwExtraInfo);

        public static string CurBinDebugPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;  
        // GIS数据存储键,在分层图层上存储的GIS一些相关数据键
        public static readonly String _gislparamkey = "fwkgis_lparam";
        public static readonly String _gisrparamkey = "fwkgis_rparam";
        public static readonly String _gisremarkparamkey = "fwkgis_remark";

        private static WebUC formWebUC = new WebUC();
        private static HoverWebUC hoverWebUC = new HoverWebUC();

        public static DALRADEX mainDALRADEX;
        private bool bActive;
        private LHSingleLoginObj singleLoginObj;
        private int nChildWindowCnt;
        private string baseUserId;
        private string basePassword;
        private Dictionary<int, NewWindow> listWindow = new Dictionary<int, NewWindow>();

        public DALRADEX()
        {
            InitializeComponent();
            _bzSpecifyiever.SpecifyVer();
            this.Dock = DockStyle.Fill;
            this.ObjectForScripting = this;//允许操作宿主
            this.ParentChanged += new EventHandler(TorneVik_ParentChanged);
        }
        private void TorneVik_ParentChanged(object sender, EventArgs e)
        {
            this.ParentChanged -= new EventHandler(TorneVik_ParentChanged);

            //参数为LHSingleLoginObj或LHModule对象
            if (this.Tag == null) return;
            singleLoginObj = this.Tag as LHSingleLoginObj;
            if (singleLoginObj == null)
            {
                LHModule lhmodule = this.Tag as LHModule;
                if (lhmodule != null)
                {
                    singleLoginObj = StaticUtil.getSingleLoginObjFromModule(lhmodule);
                }
                else
                {
                    return;
                }
            }
            if (singleLoginObj == null) return;
            this.baseUserId = singleLoginObj.userId;
            this.basePassword = singleLoginObj.password;
            singleLoginObj.userId = StaticUtil.urlUtf8Encode(singleLoginObj.userId);
            singleLoginObj.password = StaticUtil.urlUtf8Encode(singleLoginObj.password);
            if (string.IsNullOrWhiteSpace(singleLoginObj.finalUrl))
            {
                MessageBox.Show("暂时没有该系统，不能载入！");
                return;
            }
            else
            {
                if (string.IsNullOrWhiteSpace(singleLoginObj.loginUrl))
                {
                    this.Url = new Uri(singleLoginObj.finalUrl);
                }
                else
                {
                    singleLoginControl(singleLoginObj);
                }
            }
            this.activeFunction();
        }

        public DALRADEX(IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }      

        // 单点处理  start


        private void singleLoginControl(LHSingleLoginObj singleLoginObj) {
            if (string.IsNullOrWhiteSpace(singleLoginObj.userId) || string.IsNullOrWhiteSpace(singleLoginObj.password)) {
                this.Url = new Uri(singleLoginObj.finalUrl);
                return;
            }
            if (singleLoginObj.loginType.Equals("0"))
            {
                if (!singleLoginObj.loginUrl.StartsWith(singleLoginObj.finalUrl) && string.IsNullOrWhiteSpace(singleLoginObj.key))
                {
                    this.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(this.webBrowser1_DocumentCompleted);
                }
                if (!string.IsNullOrWhiteSpace(singleLoginObj.key) && singleLoginObj.key.Length > 0)
                {
                    loginByKey();
                    return;
                }
                string postData = "userid=" + singleLoginObj.userId + "&username=" + singleLoginObj.userId + "&password=" + singleLoginObj.password + "&j_username=" + singleLoginObj.userId + "&j_password=" + singleLoginObj.password;
                string headerString = "Content-Type" + ": " + "application/x-www-form-urlencoded" + "\r\n";
                ASCIIEncoding encoding = new ASCIIEncoding();
                byte[] bytePostData = encoding.GetBytes(postData);
                string getUrl = singleLoginObj.loginUrl + "?userid=" + singleLoginObj.userId + "&username=" + singleLoginObj.userId + "&password=" + singleLoginObj.password;
                if (string.IsNullOrWhiteSpace(singleLoginObj.requestMethod))
                {
                    this.Navigate(getUrl, null, bytePostData, headerString);
                }
                else
                {
                    if (singleLoginObj.requestMethod.Equals("0"))
                    {
                        this.Navigate(singleLoginObj.loginUrl, null, bytePostData, headerString);
                    }
                    else if (singleLoginObj.requestMethod.Equals("1"))
                    {
                        this.Url = new Uri(getUrl);
                    }
                }
            }
            else if (singleLoginObj.loginType.Equals("1"))
            {
                loginByKey();
            }
            else if (singleLoginObj.loginType.Equals("2"))
            {
                loginByKey();
            }
            else if (singleLoginObj.loginType.Equals("3"))
            {
                string postData = "userid=" + singleLoginObj.userId + "&username=" + singleLoginObj.userId + "&password=" + singleLoginObj.password;
                String takenUrl = StaticUtil.requestServlet(singleLoginObj.loginUrl, postData, false);
                string singleLoginUrl = singleLoginObj.finalUrl + "?taken=" + takenUrl;
                this.Navigate(singleLoginUrl);
            }
        }
        private void loginByKey() {
            this.Navigate(this.singleLoginObj.loginUrl);
            loadCount = 0;
            this.timer = new System.Windows.Forms.Timer();
            this.timer.Interval = 1000;
            this.timer.Tick += new EventHandler(getkeyimer_Tick);
            this.timer.Start();
        }
        System.Windows.Forms.Timer timer;

        // 计数器 定时查找登录页面并自动登录
        int loadCount = 0;
        private void getkeyimer_Tick(object sender, EventArgs e)
        {
            try
            {
                loadCount++;
                if (loadCount > 20)
                {
                    timer.Stop();
                    return;
                }
                timer.Stop();
                if (findLoginByKey(singleLoginObj.key))
                {
                    timer.Stop();
                }
                else
                {
                    timer.Interval = 1000;
                    timer.Start();
                }
            }
            catch (Exception ex)
            {
            }
        }
        private bool findLoginByKey(string key)
        {
            string colorString = key;
            string[] cArray = colorString.Split('@');
            string[] cs = cArray[0].Split('|');
            List<ColorSearchObject> listColor = new List<ColorSearchObject>();
            foreach (string _cs in cs)
            {
                string[] css = _cs.Split(',');
                Color tempColor = Color.FromArgb(Convert.ToInt32(css[0]));
                int step = Convert.ToInt32(css[1]);
                listColor.Add(new ColorSearchObject(tempColor, step));
            }

            Bitmap _bitmap = printSingleScreen(this);
            Point ponit = getResultColor(_bitmap, listColor);
            _bitmap.Dispose();

            if (ponit.X == 0)
            {
                return false;
            }
            if (cArray.Length < 4)
            {
                string[] tryCsUserPass = cArray[1].Split(',');
                int tabCountUser = stringToInt(tryCsUserPass[0]);
                for (int index = 0; index < tabCountUser; index++)
                {
                    System.Windows.Forms.SendKeys.SendWait("{TAB}");
                    eventSleep(200);
                }
                System.Windows.Forms.Clipboard.SetDataObject(baseUserId);
                System.Windows.Forms.SendKeys.SendWait("^v");
                eventSleep(200);
                int tabCountPass = stringToInt(tryCsUserPass[1]);
                for (int index = 0; index < tabCountPass; index++)
                {
                    System.Windows.Forms.SendKeys.SendWait("{TAB}");
                    eventSleep(200);
                }
                System.Windows.Forms.Clipboard.SetDataObject(basePassword);
                System.Windows.Forms.SendKeys.SendWait("^v");
                eventSleep(200);
                int tabCountLogin = stringToInt(tryCsUserPass[2]);
                for (int index = 0; index < tabCountLogin; index++)
                {
                    System.Windows.Forms.SendKeys.SendWait("{TAB}");
                    eventSleep(200);
                }
                System.Windows.Forms.SendKeys.SendWait("{Enter}");
                System.Windows.Forms.Clipboard.SetDataObject("");
                if (!singleLoginObj.loginUrl.StartsWith(singleLoginObj.finalUrl))
                {
                    eventSleep(1000);
                    this.Navigate(singleLoginObj.finalUrl);
                }
                return true;
            }
            //相对坐标转换为绝对坐标
            Point absolutePoint = this.PointToScreen(new Point(0, 0));
            ponit.X += absolutePoint.X;
            ponit.Y += absolutePoint.Y + 5;
            _bitmap.Dispose();

            int xOffset = ponit.X;
            int yOffset = ponit.Y;

            //定位用户名
            string[] usernameCs = cArray[1].Split(',');
            int userX = Convert.ToInt32(usernameCs[0]) + xOffset;
            int userY = Convert.ToInt32(usernameCs[1]) + yOffset;

            //模拟鼠标左键单击事件
            int Xx = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width;
            int Yy = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height;
            mouse_event(MOUSEEVENTF_ABSOLUTE | MOUSEEVENTF_MOVE, userX * 65535 / Xx, userY * 65535 / Yy, 0, 0);
            mouse_event(MOUSEEVENTF_LEFTDOWN, 0, 0, 0, 0);
            mouse_event(MOUSEEVENTF_LEFTUP, 0, 0, 0, 0);
            mouse_event(MOUSEEVENTF_LEFTDOWN, 0, 0, 0, 0);
            mouse_event(MOUSEEVENTF_LEFTUP, 0, 0, 0, 0);
            eventSleep(200);
            System.Windows.Forms.Clipboard.SetDataObject(baseUserId);
            System.Windows.Forms.SendKeys.SendWait("^v");
            eventSleep(200);

            //定位密码
            string[] passwordCs = cArray[2].Split(',');
            int passX = Convert.ToInt32(passwordCs[0]) + xOffset;
            int passY = Convert.ToInt32(passwordCs[1]) + yOffset;
            mouse_event(MOUSEEVENTF_ABSOLUTE | MOUSEEVENTF_MOVE, passX * 65535 / Xx, passY * 65535 / Yy, 0, 0);
            mouse_event(MOUSEEVENTF_LEFTDOWN, 0, 0, 0, 0);
            mouse_event(MOUSEEVENTF_LEFTUP, 0, 0, 0, 0);
            mouse_event(MOUSEEVENTF_LEFTDOWN, 0, 0, 0, 0);
            mouse_event(MOUSEEVENTF_LEFTUP, 0, 0, 0, 0);
            eventSleep(200);
            System.Windows.Forms.Clipboard.SetDataObject(basePassword);
            System.Windows.Forms.SendKeys.SendWait("^v");
            eventSleep(200);

            //定位登录按钮
            string[] loginCs = cArray[3].Split(',');
            int loginX = Convert.ToInt32(loginCs[0]) + xOffset;
            int loginY = Convert.ToInt32(loginCs[1]) + yOffset;
            mouse_event(MOUSEEVENTF_ABSOLUTE | MOUSEEVENTF_MOVE, loginX * 65535 / Xx, loginY * 65535 / Yy, 0, 0);
            mouse_event(MOUSEEVENTF_LEFTDOWN, 0, 0, 0, 0);
            mouse_event(MOUSEEVENTF_LEFTUP, 0, 0, 0, 0);
            mouse_event(MOUSEEVENTF_LEFTDOWN, 0, 0, 0, 0);
            mouse_event(MOUSEEVENTF_LEFTUP, 0, 0, 0, 0);
            mouse_event(MOUSEEVENTF_LEFTDOWN, 0, 0, 0, 0);
            mouse_event(MOUSEEVENTF_LEFTUP, 0, 0, 0, 0);
            System.Windows.Forms.Clipboard.SetDataObject("");

            if (!singleLoginObj.loginUrl.StartsWith(singleLoginObj.finalUrl))
            {
                eventSleep(1000);
                this.Navigate(singleLoginObj.finalUrl);
            }
            return true;
        }
        private static void eventSleep(int hm)
        {
            DateTime t = DateTime.Now.AddMilliseconds(hm);
            while (DateTime.Now < t)
            {
                Application.DoEvents();
            }
        }
        private Bitmap printSingleScreen(Control control)
        {
            //通过Graphics对象截屏，并在内存中生成Bitmap(位图)对象             
            Graphics srcGraphics = control.CreateGraphics();
            Bitmap printImage = new Bitmap(control.Width, control.Height, srcGraphics);
            Graphics destGraphics = Graphics.FromImage(printImage);
            IntPtr srcDC = srcGraphics.GetHdc();
            IntPtr destDC = destGraphics.GetHdc();
            DALRADEX.BitBlt(destDC, 0, 0, control.Width, control.Height, srcDC, 0, 0, 13369376);
            srcGraphics.ReleaseHdc(srcDC);
            destGraphics.ReleaseHdc(destDC);
            srcGraphics.Dispose();
            destGraphics.Dispose();
            return printImage;
        }
        private Point getResultColor(Bitmap _bitmap, List<ColorSearchObject> listColor)
        {
            Color lastColor = listColor[listColor.Count - 1].color;
            for (int i = 0; i < _bitmap.Width; i++)
            {
                for (int j = 0; j < _bitmap.Height; j++)
                {
                    Color _c = _bitmap.GetPixel(i, j);
                    if (_c == lastColor)
                    {
                        int x = yzDetail(_bitmap, i, j, listColor);
                        if (x > 0)
                        {
                            return new Point(x, j);
                        }
                    }
                }
            }
            return new Point(0, 0);
        }
        private int yzDetail(Bitmap _bitmap, int x, int y, List<ColorSearchObject> listColor)
        {
            for (int i = listColor.Count - 1; i > 0; i--)
            {
                ColorSearchObject cso = listColor[i];
                Color _c = _bitmap.GetPixel(x, y);
                if (_c != cso.color)
                {
                    return 0;
                }
                int stepCount = cso.step;
                x += stepCount;
            }
            return x;
        }
        private int stringToInt(string baseString)
        {
            try
            {
                return Convert.ToInt32(baseString);
            }
            catch
            {
                return 0;
            }
        }
        private void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            this.DocumentCompleted -= new WebBrowserDocumentCompletedEventHandler(this.webBrowser1_DocumentCompleted);
            this.Navigate(singleLoginObj.finalUrl);
        }

        // 单点处理  end




        /******************** wbApi 接口 start ************************/
        #region 功能接口列表
        public void loadGESuccess()
        {
        }
        public void activeFunction()
        {
            if (bActive)
            {
                return;
            }
            bActive = true;
            if (ObdaTor.LHGis.lhEarthMap == null)
            {
                return;
            }
            try
            {
                addLhEarthMapEvent();
                showMapAllLayer();

                Document.InvokeScript("lhgis_activeFunction", new string[] { });
            }
            catch {
            }
        }
        public void inactiveFunction()
        {
            if (!bActive)
            {
                return;
            }
            bActive = false;
            if (ObdaTor.LHGis.lhEarthMap == null)
            {
                return;
            }
            try
            {
                removeLhEarthMapEvent();
                hideMapAllLayer();
                this.Document.InvokeScript("lhgis_inactiveFunction", new string[] { });
            }
            catch {
            }
        }
        public void leftPanelClose()
        {
            this.Document.InvokeScript("lhgis_leftPanelClose", new string[] { });
        }
        public void leftPanelOpen()
        {
            this.Document.InvokeScript("lhgis_leftPanelOpen", new string[] { });
        }
        public void enterOutPicMode()
        {
        }
        public void exitOutPicMode()
        {
        }
        public void showLhearth()
        {
        }

        /************* GIS专用接口 wbgis 接口 ********************/
        public void lhgis_closeballoon()
        {
            try
            {
                ObdaTor.LHGis.lhEarthMap.CloseGlobeBrowserBalloon();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }
        public void lhgis_showflashballoon(string pParam)
        {
            if (this.jsIsBlank(pParam))
            {
                return;
            }
            try
            {
                JObject jObject = JObject.Parse(pParam);
                if (jObject == null) return;

                double lat = this.jsonDefaultDouble(jObject, "lat", -999);
                if (lat < -90 || lat > 90) {
                    return;
                }
                double lon = this.jsonDefaultDouble(jObject, "lon", -999);
                if (lon < -180 || lon > 180) {
                    return;
                }

                string html = this.jsonDefaultString(jObject, "html", "");
                if (string.IsNullOrWhiteSpace(html))
                {
                    html = this.jsonDefaultString(jObject, "title", "");
                    if (string.IsNullOrWhiteSpace(html))
                    {
                        return;
                    }
                }

                ObdaTor.LHGis.lhEarthMap.ShowGlobeBrowserBalloon(html, new LhCoordinate(lat, lon, 0));
            }
            catch (Exception)
            {
            }
        }
        public void lhgisClearAllfeature(string pLayerid)
        {
            LhLayer pLayerRmove = ObdaTor.LHGis.lhEarthMap.Layers.GetLayerById(pLayerid);
            if (pLayerRmove == null) return;
            pLayerRmove.RemoveAllFeatures();
        }
        public void lhgisDrawpoint(string pParam)
        {
            try
            {
                Pmentgispoint inputentity = JsonConvert.DeserializeObject<Pmentgispoint>(pParam);
                if (inputentity == null)
                {
                    return;
                }
                LhLayer pLayer = lhgisCreateLayer(inputentity.layerid, inputentity.layerviewmaxheight.ToString(), inputentity.layerviewminheight.ToString());
                LhCoordinate coord = new LhCoordinate(inputentity.lat, inputentity.lon, inputentity.alt);
                LhPointPlacemark _placemarkFeature = new LhPointPlacemark(coord);
                _placemarkFeature.Id = inputentity.pointid;
                _placemarkFeature.LabelText = inputentity.title;
                if (!String.IsNullOrEmpty(inputentity.imimgpath))
                {
                    _placemarkFeature.ImagePath = CurBinDebugPath + inputentity.imimgpath.Replace("/", @"\");
                }
                _placemarkFeature.SetValue(_gislparamkey, inputentity.lparam);
                _placemarkFeature.SetValue(_gisrparamkey, inputentity.rparam);
                if (!String.IsNullOrEmpty(inputentity.titlecolor))
                {
                    _placemarkFeature.LabelColor = ColorTranslator.FromHtml(inputentity.titlecolor);
                }
                if (!String.IsNullOrEmpty(inputentity.fontfamily) && !String.IsNullOrEmpty(inputentity.fontsize))
                {
                    if (!String.IsNullOrEmpty(inputentity.isbold))
                    {
                        _placemarkFeature.LabelFont = new Font(inputentity.fontfamily, float.Parse(inputentity.fontsize), FontStyle.Bold);
                    }
                    else
                    {
                        _placemarkFeature.LabelFont = new Font(inputentity.fontfamily, float.Parse(inputentity.fontsize));
                    }
                }
                pLayer.AddFeature(_placemarkFeature);
                pLayer.UpdateFeature(_placemarkFeature);
            }
            catch (Exception)
            {
            }
        }
        public void lhgisUpdatepoint(string pParam)
        {
            if (this.jsIsBlank(pParam))
            {
                return;
            }
            try
            {
                JObject jObject = JObject.Parse(pParam);
                if (jObject == null) return;
                string layerid = this.jsonDefaultString(jObject, "layerid", "");
                if (string.IsNullOrWhiteSpace(layerid))
                {
                    return;
                }
                LhLayer layer = ObdaTor.LHGis.lhEarthMap.Layers.GetLayerById("wb_20170116_pnt_" + layerid);
                if (layer == null)
                {
                    return;
                }
                string pointid = this.jsonDefaultString(jObject, "pointid", "");
                if (string.IsNullOrWhiteSpace(pointid))
                {
                    return;
                }
                LhFeature feature = layer.GetFeature(pointid);
                if (feature == null || !(feature is LhPointPlacemark))
                {
                    return;
                }
                LhPointPlacemark _placemarkFeature = (LhPointPlacemark)feature;

                bool updateCoord = false;
                double lat = this.jsonDefaultDouble(jObject, "lat", -999);
                if (lat >= -90 && lat <= 90)
                {
                    updateCoord = true;
                }
                else
                {
                    lat = _placemarkFeature.Coord.Lat;
                }
                double lon = this.jsonDefaultDouble(jObject, "lon", -999);
                if (lon >= -180 && lon <= 180)
                {
                    updateCoord = true;
                }
                else
                {
                    lon = _placemarkFeature.Coord.Lon;
                }
                double alt = this.jsonDefaultDouble(jObject, "alt", -999);
                if (alt >= 0 && alt != _placemarkFeature.Coord.Alt)
                {
                    updateCoord = true;
                }
                else
                {
                    alt = _placemarkFeature.Coord.Alt;
                }
                if (updateCoord)
                {
                    _placemarkFeature.Coord = new LhCoordinate(lat, lon, alt);
                }

                string text = this.jsonDefaultString(jObject, "title", "");
                if (!text.Equals(_placemarkFeature.LabelText))
                {
                    _placemarkFeature.LabelText = text;
                }

                string text2 = this.jsonDefaultString(jObject, "imimgpath", "");
                if (!string.IsNullOrWhiteSpace(text2))
                {
                    text2 = CurBinDebugPath + text2.Replace("/", @"\");
                    if (!text2.Equals(_placemarkFeature.ImagePath))
                    {
                        _placemarkFeature.ImagePath = text2;
                    }
                }
                _placemarkFeature.SetValue(_gislparamkey, this.jsonDefaultString(jObject, "lparam", ""));
                _placemarkFeature.SetValue(_gisrparamkey, this.jsonDefaultString(jObject, "rparam", ""));

                text2 = this.jsonDefaultString(jObject, "titlecolor", "");
                if (!string.IsNullOrEmpty(text2))
                {
                    _placemarkFeature.LabelColor = ColorTranslator.FromHtml(text2);
                }

                string fontfamily = this.jsonDefaultString(jObject, "fontfamily", "");
                string fontsize = this.jsonDefaultString(jObject, "fontsize", "");
                if (!string.IsNullOrEmpty(fontfamily) && !string.IsNullOrEmpty(fontsize))
                {
                    int isbold = this.jsonDefaultInt(jObject, "isbold", -1);
                    if (isbold == 1)
                    {
                        _placemarkFeature.LabelFont = new Font(fontfamily, float.Parse(fontsize), FontStyle.Bold);
                    }
                    else
                    {
                        _placemarkFeature.LabelFont = new Font(fontfamily, float.Parse(fontsize));
                    }
                }

                _placemarkFeature.Update();
            }
            catch (Exception)
            {
            }
        }
        public void lhgisDrawicon(string pParam)
        {
            if (this.jsIsBlank(pParam))
            {
                return;
            }
            try
            {
                JObject jObject = JObject.Parse(pParam);
                if (jObject == null) return;
                LhLayer pLayer = lhgisCreateIconLayer(jObject["layerid"].ToString(), jObject["layerviewmaxheight"].ToString(), jObject["layerviewminheight"].ToString());
                LhCoordinate coord = new LhCoordinate(double.Parse(jObject["lat"].ToString()),
                    double.Parse(jObject["lon"].ToString()), double.Parse(jObject["alt"].ToString()));
                LhUserIcon userIconFeature = new LhUserIcon(coord);
                userIconFeature.Id = jObject["id"].ToString();
                String imimgpath = jObject["imimgpath"].ToString();
                if (!string.IsNullOrEmpty(imimgpath))
                {
                    userIconFeature.IconPath = CurBinDebugPath + imimgpath.Replace("/", @"\");
                }
                userIconFeature.SetValue(_gislparamkey, jObject["lparam"].ToString());
                userIconFeature.SetValue(_gisrparamkey, jObject["rparam"].ToString());
                string textStr = jObject["title"].ToString();
                if (string.IsNullOrWhiteSpace(textStr))
                {
                    userIconFeature.ShowToolTip = false;
                }
                else
                {
                    userIconFeature.ShowToolTip = true;
                    userIconFeature.ToolTipText = textStr;
                    string titleColorStr = jObject["titlecolor"].ToString();
                    if (!string.IsNullOrEmpty(titleColorStr))
                    {
                        userIconFeature.ToolTipColor = ColorTranslator.FromHtml(titleColorStr);
                    }
                    titleColorStr = jObject["fontfamily"].ToString();
                    string fontFamily = "宋体";
                    float fontSize = 14f;
                    FontStyle fontStyle = FontStyle.Bold;
                    if (!string.IsNullOrEmpty(titleColorStr))
                    {
                        fontFamily = titleColorStr;
                    }
                    titleColorStr = jObject["fontsize"].ToString();
                    if (!string.IsNullOrWhiteSpace(titleColorStr))
                    {
                        fontSize = float.Parse(titleColorStr);
                        if (fontSize <= 0) fontSize = 14f;
                    }
                    titleColorStr = jObject["isbold"].ToString();
                    if (!string.IsNullOrWhiteSpace(titleColorStr))
                    {
                        if ("1".Equals(titleColorStr))
                        {
                            fontStyle = FontStyle.Bold;
                        }
                        else
                        {
                            fontStyle = FontStyle.Regular;
                        }
                    }
                    userIconFeature.ToolTipFont = new Font(fontFamily, fontSize, fontStyle);
                }
                pLayer.AddFeature(userIconFeature);
                pLayer.UpdateFeature(userIconFeature);
            }
            catch (Exception)
            {
            }
        }
        public void lhgisUpdateicon(string pParam)
        {
            if (this.jsIsBlank(pParam))
            {
                return;
            }
            try
            {
                JObject jObject = JObject.Parse(pParam);
                if (jObject == null) return;
                string layerid = this.jsonDefaultString(jObject, "layerid", "");
                if (string.IsNullOrWhiteSpace(layerid))
                {
                    return;
                }
                LhLayer layer = ObdaTor.LHGis.lhEarthMap.Layers.GetLayerById("wb_20170116_icn_" + layerid);
                if (layer == null)
                {
                    return;
                }
                string id = this.jsonDefaultString(jObject, "id", "");
                if (string.IsNullOrWhiteSpace(id))
                {
                    return;
                }
                LhFeature feature = layer.GetFeature(id);
                if (feature == null || !(feature is LhUserIcon))
                {
                    return;
                }
                LhUserIcon _placemarkFeature = (LhUserIcon)feature;

                bool updateCoord = false;
                double lat = this.jsonDefaultDouble(jObject, "lat", -999);
                if (lat >= -90 && lat <= 90)
                {
                    updateCoord = true;
                }
                else
                {
                    lat = _placemarkFeature.Coord.Lat;
                }
                double lon = this.jsonDefaultDouble(jObject, "lon", -999);
                if (lon >= -180 && lon <= 180)
                {
                    updateCoord = true;
                }
                else
                {
                    lon = _placemarkFeature.Coord.Lon;
                }
                double alt = this.jsonDefaultDouble(jObject, "alt", -999);
                if (alt >= 0 && alt != _placemarkFeature.Coord.Alt)
                {
                    updateCoord = true;
                }
                else
                {
                    alt = _placemarkFeature.Coord.Alt;
                }
                if (updateCoord)
                {
                    _placemarkFeature.Coord = new LhCoordinate(lat, lon, alt);
                }
                string text = this.jsonDefaultString(jObject, "title", "");
                if (!text.Equals(_placemarkFeature.ToolTipText))
                {
                    _placemarkFeature.ToolTipText = text;
                }
                string text2 = this.jsonDefaultString(jObject, "imimgpath", "");
                if (!string.IsNullOrWhiteSpace(text2))
                {
                    text2 = CurBinDebugPath + text2.Replace("/", @"\");
                    if (!text2.Equals(_placemarkFeature.IconPath))
                    {
                        _placemarkFeature.IconPath = text2;
                    }
                }
                _placemarkFeature.SetValue(_gislparamkey, this.jsonDefaultString(jObject, "lparam", ""));
                _placemarkFeature.SetValue(_gisrparamkey, this.jsonDefaultString(jObject, "rparam", ""));

                if (string.IsNullOrWhiteSpace(text))
                {
                    _placemarkFeature.ShowToolTip = false;
                }
                else
                {
                    _placemarkFeature.ShowToolTip = true;
                    text2 = this.jsonDefaultString(jObject, "titlecolor", "");
                    if (!string.IsNullOrEmpty(text2))
                    {
                        _placemarkFeature.ToolTipColor = ColorTranslator.FromHtml(text2);
                    }
                    string fontfamily = this.jsonDefaultString(jObject, "fontfamily", "");
                    string fontsize = this.jsonDefaultString(jObject, "fontsize", "");
                    if (!string.IsNullOrEmpty(fontfamily) && !string.IsNullOrEmpty(fontsize))
                    {
                        int isbold = this.jsonDefaultInt(jObject, "isbold", -1);
                        if (isbold == 1)
                        {
                            _placemarkFeature.ToolTipFont = new Font(fontfamily, float.Parse(fontsize), FontStyle.Bold);
                        }
                        else
                        {
                            _placemarkFeature.ToolTipFont = new Font(fontfamily, float.Parse(fontsize));
                        }
                    }
                }

                _placemarkFeature.Update();
            }
            catch (Exception)
            {
            }
        }
        public void lhgisDrawline(string pParam)
        {
            if (this.jsIsBlank(pParam))
            {
                return;
            }
            try
            {
                JObject jObject = JObject.Parse(pParam);
                if (jObject == null) return;
                string layerid = this.jsonDefaultString(jObject, "layerid", "");
                if (string.IsNullOrWhiteSpace(layerid))
                {
                    return;
                }
                LhLayer lhLayer = lhgisCreateLayer(layerid, jsonDefaultString(jObject, "layerviewmaxheight", "-1"), jsonDefaultString(jObject, "layerviewminheight", "-1"));
                if (lhLayer == null)
                {
                    return;
                }
                List<LhCoordinate> list = convCoordinates(jsonDefaultString(jObject, "coords", ""));
                if (list == null)
                {
                    return;
                }
                string id = this.jsonDefaultString(jObject, "id", "");
                if (string.IsNullOrWhiteSpace(id))
                {
                    return;
                }
                int lineWidth = this.jsonDefaultInt(jObject, "linewidth", 1);

                string lineTypeString = this.jsonDefaultString(jObject, "linetype", "SOLID").ToUpper();
                LhLineStyle linetype;
                if ("SOLID".Equals(lineTypeString))
                {
                    linetype = LhLineStyle.Solid;
                }
                else if ("DASH".Equals(lineTypeString))
                {
                    linetype = LhLineStyle.Dash;
                }
                else if ("DASHDOT".Equals(lineTypeString))
                {
                    linetype = LhLineStyle.DashDot;
                }
                else
                {
                    linetype = LhLineStyle.Solid;
                }

                lineTypeString = this.jsonDefaultString(jObject, "linecolor", "#fff");
                Color color = ColorTranslator.FromHtml(lineTypeString);

                int opacity = this.jsonDefaultInt(jObject, "lineOpacity", 255);
                if (opacity < 0) opacity = 0;
                if (opacity > 255) opacity = 255;

                int lineWidthHilight = this.jsonDefaultInt(jObject, "linehighlightwidth", 1);
                lineTypeString = this.jsonDefaultString(jObject, "linehighlightcolor", "#fff");
                Color colorHilight = ColorTranslator.FromHtml(lineTypeString);

                int opacityHilight = this.jsonDefaultInt(jObject, "lineOpacityHilight", 255);
                if (opacityHilight < 0) opacityHilight = 0;
                if (opacityHilight > 255) opacityHilight = 255;

                LhPolyline userline = new LhPolyline(list, lineWidth, linetype, color, opacity, lineWidthHilight, colorHilight, opacityHilight);
                userline.Id = id;
                lhLayer.AddFeature(userline);
                lhLayer.UpdateFeature(userline);
            }
            catch (Exception)
            {
            }
        }
        public void lhgisDrawPolygon(string pParam)
        {
            if (this.jsIsBlank(pParam))
            {
                return;
            }
            try
            {
                JObject jObject = JObject.Parse(pParam);
                if (jObject == null) return;
                string layerid = this.jsonDefaultString(jObject, "layerid", "");
                if (string.IsNullOrWhiteSpace(layerid))
                {
                    return;
                }
                LhLayer lhLayer = lhgisCreateLayer(layerid, jsonDefaultString(jObject, "layerviewmaxheight", "-1"), jsonDefaultString(jObject, "layerviewminheight", "-1"));
                if (lhLayer == null)
                {
                    return;
                }
                List<LhCoordinate>list = convCoordinates(jsonDefaultString(jObject, "coords", ""));
                if (list == null)
                {
                    return;
                }
                string id = this.jsonDefaultString(jObject, "id", "");
                if (string.IsNullOrWhiteSpace(id))
                {
                    return;
                }

                int lineWidth = this.jsonDefaultInt(jObject, "lineWidth", 1);
                string lineTypeString = this.jsonDefaultString(jObject, "lineColor", "#fff");
                Color lineColor = ColorTranslator.FromHtml(lineTypeString);
                int lineOpacity = this.jsonDefaultInt(jObject, "lineOpacity", 255);
                if (lineOpacity < 0) lineOpacity = 0;
                if (lineOpacity > 255) lineOpacity = 255;

                int lineWidthHilight = this.jsonDefaultInt(jObject, "lineWidthHilight", 1);
                lineTypeString = this.jsonDefaultString(jObject, "lineColorHilight", "#fff");
                Color lineColorHilight = ColorTranslator.FromHtml(lineTypeString);

                int lineOpacityHilight = this.jsonDefaultInt(jObject, "lineOpacityHilight", 255);
                if (lineOpacityHilight < 0) lineOpacityHilight = 0;
                if (lineOpacityHilight > 255) lineOpacityHilight = 255;

                lineTypeString = this.jsonDefaultString(jObject, "fillColor", "#fff");
                Color fillColor = ColorTranslator.FromHtml(lineTypeString);
                int fillOpacity = this.jsonDefaultInt(jObject, "fillOpacity", 255);

                lineTypeString = this.jsonDefaultString(jObject, "fillColorHilight", "#fff");
                Color fillColorHilight = ColorTranslator.FromHtml(lineTypeString);
                int fillOpacityHilight = this.jsonDefaultInt(jObject, "fillOpacityHilight", 255);
                

                LhPolygon _polyline = new LhPolygon(list, lineWidth, lineColor, lineOpacity, 
                    lineWidthHilight, lineColorHilight, lineOpacityHilight,
                    fillColor, fillOpacity, fillColorHilight, fillOpacityHilight);
                _polyline.Id = id;
                lhLayer.AddFeature(_polyline);
                lhLayer.UpdateFeature(_polyline);
            }
            catch (Exception)
            {
            }
        }
        public LhLayer lhgisCreateLayer(string pLayerId, string pViewmaxheight, string pViewminheight)
        {
            String layerId = "wb_20170116_pnt_" + pLayerId;
            LhLayer pLayerGroup = ObdaTor.LHGis.lhEarthMap.Layers.GetLayerById(layerId);
            if (pLayerGroup != null)
            {
                return pLayerGroup;
            }
            LhRenderableLayer pLayer = new LhRenderableLayer(layerId);
            if (!string.IsNullOrEmpty(pViewmaxheight) && !string.IsNullOrEmpty(pViewminheight) && double.Parse(pViewmaxheight) > double.Parse(pViewminheight))
            {
                if (double.Parse(pViewmaxheight) > 0)
                {
                    pLayer.MaxActiveAltitude = double.Parse(pViewmaxheight);
                }
                if (double.Parse(pViewminheight) >= 0)
                {
                    pLayer.MinActiveAltitude = double.Parse(pViewminheight);
                }
            }
            pLayer.PickEnabled = true;
            pLayer.Id = layerId;
            ObdaTor.LHGis.lhEarthMap.Layers.AddRenderableLayer(pLayer);
            return pLayer;
        }
        public LhLayer lhgisCreateIconLayer(string pLayerId, string pViewmaxheight, string pViewminheight)
        {
            String layerId = "wb_20170116_icn_" + pLayerId;
            LhLayer pLayerGroup = ObdaTor.LHGis.lhEarthMap.Layers.GetLayerById(layerId);
            if (pLayerGroup != null)
            {
                return pLayerGroup;
            }
            LhIconLayer pLayer = new LhIconLayer(layerId);
            if (!string.IsNullOrEmpty(pViewmaxheight) && !string.IsNullOrEmpty(pViewminheight) && double.Parse(pViewmaxheight) > double.Parse(pViewminheight))
            {
                if (double.Parse(pViewmaxheight) > 0)
                {
                    pLayer.MaxActiveAltitude = double.Parse(pViewmaxheight);
                }
                if (double.Parse(pViewminheight) >= 0)
                {
                    pLayer.MinActiveAltitude = double.Parse(pViewminheight);
                }
            }
            pLayer.PickEnabled = true;
            pLayer.Id = layerId;
            ObdaTor.LHGis.lhEarthMap.Layers.AddIconLayer(pLayer);
            return pLayer;
        }
        public void lhgisRemoveLayer(string pLayerId)
        {
            String layerId = "wb_20170116_pnt_" + pLayerId;
            LhLayer pLayerGroup = ObdaTor.LHGis.lhEarthMap.Layers.GetLayerById(layerId);
            if (pLayerGroup != null)
            {
                ObdaTor.LHGis.lhEarthMap.Layers.RemoveLayer(pLayerGroup);
            }
            layerId = "wb_20170116_icn_" + pLayerId;
            pLayerGroup = ObdaTor.LHGis.lhEarthMap.Layers.GetLayerById(layerId);
            if (pLayerGroup != null)
            {
                ObdaTor.LHGis.lhEarthMap.Layers.RemoveLayer(pLayerGroup);
            }
        }
        public void lhgisFlyto(object pParam)
        {
            if (pParam.ToString().IndexOf("NaN,")>-1 || pParam.ToString().IndexOf("undefined") > -1)
            {
                return;
            }
            string[] arr_coord = pParam.ToString().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            LhCoordinate coord = new LhCoordinate(double.Parse(arr_coord[0]),
                                                      double.Parse(arr_coord[1]), double.Parse(arr_coord[2]));
            ObdaTor.LHGis.lhEarthMap.SetFlySpeed(2000);
            ObdaTor.LHGis.lhEarthMap.FlyTo(coord, LhLocationType.Eye);
        }
        public string lhgis_newWindow(object pParam)
        {
            if (this.jsIsBlank(pParam)) {
                return "";
            }
            JObject jObj = null;
            try
            {
                jObj = JObject.Parse(pParam.ToString());
            }
            catch(Exception ex)
            {
                Console.WriteLine(ex.Message);
                MessageBox.Show("参数格式不对");
                return "";
            }
            if (jObj == null)
            {
                return "";
            }
            string url = this.jsonDefaultString(jObj, "url", "");
            if (string.IsNullOrWhiteSpace(url))
            {
                return "";
            }
            int modal = this.jsonDefaultInt(jObj, "modal", -1);
            NewWindow nw = new NewWindow(url);
            if (StaticUtil.mainForm != null)
            {
                nw.Owner = StaticUtil.mainForm;
            }
            string title = this.jsonDefaultString(jObj, "title", "");
            if (!string.IsNullOrWhiteSpace(title))
            {
                nw.Text = title;
            }
            int resizable = this.jsonDefaultInt(jObj, "resizable", -1);
            if (resizable == 0)
            {
                nw.FormBorderStyle = FormBorderStyle.FixedDialog;
                nw.MaximizeBox = false;
                nw.MinimizeBox = false;
            }
            int topmost = this.jsonDefaultInt(jObj, "topmost", -1);
            if (topmost == 1)
            {
                nw.TopMost = true;
            }
            int border = this.jsonDefaultInt(jObj, "border", -1);
            if (border == 0)
            {
                nw.FormBorderStyle = FormBorderStyle.None;
            }
            int showintaskbar = this.jsonDefaultInt(jObj, "showintaskbar", -1);
            if (showintaskbar == 0 || modal == 1)
            {
                nw.ShowInTaskbar = false;
            }

            int fullScreen = this.jsonDefaultInt(jObj, "fullscreen", -1);
            if (fullScreen == 1)
            {
                nw.WindowState = FormWindowState.Maximized;
            }
            else
            {
                int width = this.jsonDefaultInt(jObj, "width", -1);
                if (width > 0)
                {
                    nw.Width = width;
                }
                int height = this.jsonDefaultInt(jObj, "height", -1);
                if (height > 0)
                {
                    nw.Height = height;
                }
                fullScreen = this.jsonDefaultInt(jObj, "centerscreen", -1);
                if (fullScreen == 1)
                {
                    nw.StartPosition = FormStartPosition.CenterScreen;
                }
                else
                {
                    int left = this.jsonDefaultInt(jObj, "left", -1);
                    int top = this.jsonDefaultInt(jObj, "top", -1);
                    if (left >= 0 || top >= 0)
                    {
                        if (left < 0)
                        {
                            left = 0;
                        }
                        if (top < 0)
                        {
                            top = 0;
                        }
                        nw.StartPosition = FormStartPosition.Manual;
                        nw.Location = new System.Drawing.Point(left, top);
                    }
                }
            }
            listWindow.Add(nChildWindowCnt, nw);
            string id = nChildWindowCnt.ToString();
            nChildWindowCnt++;
            if (modal == 1)
            {
                nw.ShowDialog();
            }
            else
            {
                nw.Show();
            }
            return id;
        }
        public void lhgis_closeWindow()
        {
        }
        public void lhgis_closeSubWindow(object id)
        {
            if (this.jsIsBlank(id))
            {
                return;
            }
            if (!IsInt(id.ToString()))
            {
                return;
            }
            int tabId = int.Parse(id.ToString());
            if (tabId == -1)
            {
                return;
            }
            if (!listWindow.Keys.Contains(tabId))
            {
                return ;
            }
            NewWindow nw = listWindow[tabId];
            if (nw == null)
            {
                return;
            }
            nw.Close();
            listWindow.Remove(tabId);
            nw.Dispose();
        }
        public string getProjectInfo()
        {
            if (StaticUtil.lhproject == null)
            {
                return "";
            }
            return JsonConvert.SerializeObject(StaticUtil.lhproject);
        }
        public string getUserInfo()
        {
            if (StaticUtil.lhgpsInfo == null)
            {
                return "";
            }
            return JsonConvert.SerializeObject(StaticUtil.lhgpsInfo);
        }
        public string getUserPower()
        {
            if (StaticUtil.lhgpsPowner == null)
            {
                return "";
            }
            return JsonConvert.SerializeObject(StaticUtil.lhgpsPowner);
        }
        public string getUserRoleList()
        {
            if (StaticUtil.lhrolelist == null)
            {
                return "";
            }
            return JsonConvert.SerializeObject(StaticUtil.lhrolelist);
        }
        public string getUserGroupList()
        {
            if (StaticUtil.lhgrouplist == null)
            {
                return "";
            }
            return JsonConvert.SerializeObject(StaticUtil.lhgrouplist);
        }
        public string getTerminalList(string adcd, int gpstype, int subFlg)
        {
            List<MisaFen.entobj.LHGpsInfoAndPower> list = StaticUtil.getGpsListByAdcd(adcd, gpstype, subFlg);
            if (list == null)
            {
                return "";
            }
            return JsonConvert.SerializeObject(list);
        }
        public string getLhTerminalList(int gpstype,string roleIdList, int subFlg)
        {
            List<MisaFen.entobj.LHGpsInfoAndPower> list = StaticUtil.getGpsListByAdcd(StaticUtil.ADCD, gpstype, roleIdList, subFlg);
            if (list == null)
            {
                return "";
            }
            return JsonConvert.SerializeObject(list);
        }
        public string addLhUser(string lhgpsinfoJson, string roleId, string groupId)
        {
            return saveOrUpdateLhUser(lhgpsinfoJson, roleId, groupId, true);
        }
        public string updateLhUser(string lhgpsinfoJson, string roleId, string groupId)
        {
            return saveOrUpdateLhUser(lhgpsinfoJson, roleId, groupId, false);
        }
        private string saveOrUpdateLhUser(string lhgpsinfoJson, string roleId, string groupId, bool addFlg)
        {
            try
            {
                LHGpsInfo lhgpsinfo = JsonConvert.DeserializeObject<LHGpsInfo>(lhgpsinfoJson);
                if (lhgpsinfo == null)
                {
                    MessageBox.Show("保存人员信息失败，保存的对象不是LHGpsInfo的Json对象。");
                    return "-1";
                }
                if (string.IsNullOrWhiteSpace(lhgpsinfo.imei))
                {
                    MessageBox.Show("保存人员信息失败，帐号不能为空。");
                    return "-1";
                }
                if (string.IsNullOrWhiteSpace(lhgpsinfo.mac))
                {
                    MessageBox.Show("保存人员信息失败，密码不能为空。");
                    return "-1";
                }
                if (addFlg && string.IsNullOrWhiteSpace(roleId))
                {
                    MessageBox.Show("新增失败，角色ID不能为空。");
                    return "-1";
                }
                if (addFlg && !string.IsNullOrWhiteSpace(lhgpsinfo.gpsId))
                {
                    MessageBox.Show("新增失败，请保持gpsId为空。");
                    return "-1";
                }
                if (!addFlg && string.IsNullOrWhiteSpace(lhgpsinfo.gpsId))
                {
                    MessageBox.Show("更新失败，gpsId为空，不是现有对象，不能更新。");
                    return "-1";
                }
                lhgpsinfo.gpsType = "2";
                if (string.IsNullOrWhiteSpace(lhgpsinfo.owner))
                {
                    MessageBox.Show("保存人员信息失败，名称不能为空。");
                    return "-1";
                }
                if (string.IsNullOrWhiteSpace(lhgpsinfo.adcd))
                {
                    MessageBox.Show("保存人员信息失败，所属行政区划不能为空。");
                    return "-1";
                }
                if (lhgpsinfo.adcd.Length != 15)
                {
                    MessageBox.Show("保存人员信息失败，所属行政区划必须是15位。");
                    return "-1";
                }
                lhgpsinfo.status = "1";
                lhgpsinfo.regtm = StaticUtil.getCurrentDate2();
                lhgpsinfo.modifyUserId = StaticUtil.lhgpsInfo.gpsId;
                lhgpsinfo.modifyUserName = StaticUtil.lhgpsInfo.owner;
                lhgpsinfo.modifytm = StaticUtil.getCurrentDate2();
                string saveReturn = SoldeTec.saveOrUpdateInstanceToServer(lhgpsinfo, "lhgpsinfo");
                if (string.IsNullOrWhiteSpace(saveReturn))
                {
                    MessageBox.Show("服务器保存失败，请检查网络或联系系统管理员。");
                    return "-1";
                }
                try
                {
                    Convert.ToInt32(saveReturn);
                    lhgpsinfo.gpsId = saveReturn;
                    LHSql.SaveInstanceToDB(lhgpsinfo, "lhgpsinfo", new string[] { "gpsId" });
                    LHGpsPower lhgpspower = new LHGpsPower();
                    lhgpspower.id = new LhgpspowerId();
                    lhgpspower.id.gpsId = saveReturn;
                    lhgpspower.id.projectId = StaticUtil.softID;
                    string sql = "select * from lhgpspower where gpsid='" + saveReturn + "' and projectId='" + StaticUtil.softID + "'";
                    DataTable lhgpspowerTable = LHSql.GetDataTable(sql);
                    if (lhgpspowerTable != null && lhgpspowerTable.Rows.Count > 0)
                    {
                        StaticUtil.instanceObjFromRow(lhgpspower, lhgpspowerTable.Rows[0]);
                    }
                    lhgpspower.gpsType = "2";
                    lhgpspower.powerStatus = "1";
                    if (string.IsNullOrWhiteSpace(lhgpspower.adcd))
                    {
                        lhgpspower.adcd = lhgpsinfo.adcd;
                    }
                    if (string.IsNullOrWhiteSpace(lhgpspower.roleList))
                    {
                        lhgpspower.roleList = "";
                    }
                    if (!string.IsNullOrWhiteSpace(roleId) && lhgpspower.roleList.IndexOf("|" + roleId + "|") < 0)
                    {
                        lhgpspower.roleList = lhgpspower.roleList + "|" + roleId + "|";
                    }
                    if (string.IsNullOrWhiteSpace(lhgpspower.groupList))
                    {
                        lhgpspower.groupList = "";
                    }
                    if (!string.IsNullOrWhiteSpace(groupId) && lhgpspower.groupList.IndexOf("|" + groupId + "|") < 0)
                    {
                        lhgpspower.groupList = lhgpspower.groupList + "|" + groupId + "|";
                    }
                    lhgpspower.modifytm = StaticUtil.getCurrentDate2();
                    lhgpspower.modifyUserId = StaticUtil.lhgpsInfo.gpsId;
                    lhgpspower.modifyUserName = StaticUtil.lhgpsInfo.owner;
                    string retpowserString = SoldeTec.saveOrUpdateInstanceToServer(lhgpspower, "lhgpspower");
                    if (retpowserString == null || retpowserString.Length == 0)
                    {
                       MessageBox.Show("提交授权表失败，请重试或联系系统管理员！");
                        return "-1";
                    }
                    LHSql.SaveInstanceToDB(lhgpspower, "lhgpspower", new string[] { "gpsId", "projectId" });
                    return saveReturn;
                }
                catch
                {
                    MessageBox.Show("服务器保存失败，请检查网络或联系系统管理员。");
                    return "-1";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("保存人员失败，保存的对象不是LHGpsInfo的Json对象。错误信息：" + ex.Message);
                return "-1";
            }
        }
        public string addLhGroup(string lhgroupJson, string grouptype)
        {
            return saveOrUpdateLhGroup(lhgroupJson, grouptype, true);
        }
        public string updateLhGroup(string lhgroupJson, string grouptype)
        {
            return saveOrUpdateLhGroup(lhgroupJson, grouptype, false);
        }
        private string saveOrUpdateLhGroup(string lhgroupJson, string grouptype, bool addFlg)
        {
            try
            {
                LHGroup lhgroup = JsonConvert.DeserializeObject<LHGroup>(lhgroupJson);
                if (lhgroup == null)
                {
                    MessageBox.Show("保存单位、部门、分组、流域信息失败，保存的对象不是LHGroup的Json对象。");
                    return "-1";
                }
                if (string.IsNullOrWhiteSpace(grouptype))
                {
                    MessageBox.Show("保存单位、部门、分组、流域信息失败，参数：类型不能为空。");
                    return "-1";
                }
                if (addFlg && !string.IsNullOrWhiteSpace(lhgroup.groupId))
                {
                    MessageBox.Show("新增失败，请保持groupId为空。");
                    return "-1";
                }
                if (!addFlg && string.IsNullOrWhiteSpace(lhgroup.groupId))
                {
                    MessageBox.Show("更新失败，groupId为空，不是现有对象，不能更新。");
                    return "-1";
                }
                if (string.IsNullOrWhiteSpace(lhgroup.type))
                {
                    lhgroup.type = grouptype;
                }
                else if (!lhgroup.type.Equals(grouptype))
                {
                    MessageBox.Show("保存单位、部门、分组、流域信息失败，保存的对象类型跟传入参数的对象类型不一致。");
                    return "-1";
                }
                if (string.IsNullOrWhiteSpace(lhgroup.name))
                {
                    MessageBox.Show("保存单位、部门、分组、流域信息失败，名称不能为空。");
                    return "-1";
                }
                if (string.IsNullOrWhiteSpace(lhgroup.adcd))
                {
                    MessageBox.Show("保存单位、部门、分组、流域信息失败，所属行政区划不能为空。");
                    return "-1";
                }
                if (string.IsNullOrWhiteSpace(lhgroup.sort))
                {
                    lhgroup.sort = "0";
                }
                else
                {
                    try
                    {
                        Convert.ToInt32(lhgroup.sort);
                    }
                    catch
                    {
                        MessageBox.Show("保存单位、部门、分组、流域信息失败，排序序号不是数字。");
                        return "-1";
                    }
                }
                lhgroup.delFlg = "0";

                lhgroup.modifyUserId = StaticUtil.lhgpsInfo.gpsId;
                lhgroup.modifyUserName = StaticUtil.lhgpsInfo.owner;
                lhgroup.modifytm = StaticUtil.getCurrentDate2();
                string saveReturn = SoldeTec.saveOrUpdateInstanceToServer(lhgroup, "lhgroup");
                if (string.IsNullOrWhiteSpace(saveReturn))
                {
                    MessageBox.Show("服务器保存失败，请检查网络或联系系统管理员。");
                    return "-1";
                }
                try
                {
                    Convert.ToInt32(saveReturn);
                    lhgroup.groupId = saveReturn;
                    LHSql.SaveInstanceToDB(lhgroup, "lhgroup", new string[] { "groupId" });
                    LHAlias lhalias = new LHAlias();
                    LhaliasId id = new LhaliasId();
                    id.groupId = saveReturn;
                    id.adcd = "-1";
                    id.projectId = StaticUtil.softID;
                    lhalias.id = id;
                    lhalias.roleId = "0";    
                    lhalias.delFlg = "0";
                    lhalias.type = grouptype;
                    lhalias.level = StaticUtil.getLevelBydcd(lhgroup.adcd);
                    lhalias.sort = lhgroup.sort;
                    lhalias.roleId = "0";
                    lhalias.alias = lhgroup.name;
                    lhalias.modifytm = StaticUtil.getCurrentDate2();
                    lhalias.modifyUserId = StaticUtil.lhgpsInfo.gpsId;
                    lhalias.modifyUserName = StaticUtil.lhgpsInfo.owner;
                    string retpowserString = SoldeTec.saveOrUpdateInstanceToServer(lhalias, "lhalias");
                    if (retpowserString == null || retpowserString.Length == 0)
                    {
                        MessageBox.Show("提交别名表失败，请重试或联系系统管理员！");
                        return "-1";
                    }
                    LHSql.SaveInstanceToDB(lhalias, "lhalias", new string[] { "adcd", "groupId", "projectId" });
                    return saveReturn;
                }
                catch
                {
                    MessageBox.Show("服务器保存失败，请检查网络或联系系统管理员。");
                    return "-1";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("保存单位、部门、分组、流域信息失败，保存的对象不是LHGroup的Json对象。错误信息：" + ex.Message);
                return "-1";
            }
        }
        public string getLhAdcdTreeRoot(string adcdSubShowList, string groupSubShowList, string gpsShowList, string projectId=null, string adcd=null, int minLevel = 7, bool showCount=false,string countUnit="", bool showRoot=true)
        {
            TreeNode node = StaticUtil.setLhAdcdTreeData(null, adcdSubShowList, groupSubShowList, gpsShowList, projectId, adcd, minLevel, showCount, countUnit, showRoot);
            this.saveTreeImage();
            LHTreeObj treeObj = new LHTreeObj();
            treeObj.id=node.Name;
            treeObj.name=node.Text;
            treeObj.imgindex = node.ImageIndex.ToString();
            treeObj.tag = node.Tag;
            if (node.Tag is LHAdcd){
                treeObj.datatype = "0";
                treeObj.datatypename = "行政区划";
            }else if(node.Tag is LHGroup){
                LHGroup group = node.Tag as LHGroup;
                if (group.type.Equals("0"))
                {
                    treeObj.datatype = "1";
                    treeObj.datatypename = "单位";
                }
                else if (group.type.Equals("1"))
                {
                    treeObj.datatype = "2";
                    treeObj.datatypename = "部门";
                }
                else if (group.type.Equals("2"))
                {
                    treeObj.datatype = "3";
                    treeObj.datatypename = "分组";
                }
                else if (group.type.Equals("3"))
                {
                    treeObj.datatype = "4";
                    treeObj.datatypename = "河渠";
                }
                else if (group.type.Equals("4"))
                {
                    treeObj.datatype = "5";
                    treeObj.datatypename = "湖库";
                }
            }else{
                treeObj.datatype = "100";
                treeObj.datatypename = "设备";
            }
            if (node.Nodes != null && node.Nodes.Count>0)
            {
                treeObj.havechilds = "1";
            }
            else
            {
                treeObj.havechilds = "0";
            }
            return JsonConvert.SerializeObject(treeObj);
        }
        public string getLhAdcdTreeSub(string id, string adcdSubShowList, string groupSubShowList,  string gpsShowList,  string projectId = null, string adcd = null, int minLevel = 7, bool showCount=false,string countUnit="")
        {
            String projectId2 = StaticUtil.softID;
            TreeNode nodeRoot = new TreeNode();
            if (string.IsNullOrWhiteSpace(id))
            {
                MessageBox.Show("查询下级时，当前级别的ID参数不能为空。");
                return "";
            }
            else
            {
                if (id.Length == 15)
                {
                    string sqladcd = "select * from (select * from LHAlias where adcd='" + id.Replace("'", "''") + "' and projectId = '" + projectId2 + "' and type='9' and delFlg=0) alias left join lhadcd on lhadcd.adcd=alias.adcd";
                    DataTable adcdTable = LHSql.GetDataTable(sqladcd);
                    if (adcdTable == null || adcdTable.Rows.Count == 0)
                    {
                        return null;
                    }
                    DataRow adcdRow = adcdTable.Rows[0];
                    nodeRoot.Name = adcdRow["adcd"].ToString();
                    LHAdcd lhAdcdValue = new LHAdcd();
                    lhAdcdValue = StaticUtil.instanceObjFromRow(lhAdcdValue, adcdRow) as LHAdcd;
                    nodeRoot.Tag = lhAdcdValue;
                }
                else
                {
                    string strSqlGroup = "select * from (select * from LHAlias where groupID='" + id.Replace("'", "''") + "' and projectId = '" + projectId2 + "' and delFlg=0) adcd left join lhgroup on adcd.groupID=lhgroup.groupID";
                    DataTable groupTable = LHSql.GetDataTable(strSqlGroup);
                    if (groupTable == null || groupTable.Rows.Count == 0)
                    {
                        return null;
                    }
                    DataRow groupRow = groupTable.Rows[0];
                    nodeRoot.Name = groupRow["groupID"].ToString();

                    LHGroup lhgroup = new LHGroup();
                    lhgroup = StaticUtil.instanceObjFromRow(lhgroup, groupRow) as LHGroup;
                    lhgroup.adcd = StaticUtil.getDataRowValue(groupRow, "adcd1");

                    nodeRoot.Tag = lhgroup;
                }
            }
            StaticUtil.getLhTreeNodeSub(nodeRoot, adcdSubShowList, groupSubShowList, gpsShowList, projectId, adcd, minLevel, showCount, countUnit);
            if (nodeRoot.Nodes.Count == 0)
            {
                return "";
            }
            List<LHTreeObj> list = new List<LHTreeObj>();
            foreach (TreeNode node in nodeRoot.Nodes)
            {
                LHTreeObj treeObj = new LHTreeObj();
                treeObj.id = node.Name;
                treeObj.name = node.Text;
                treeObj.imgindex = node.ImageIndex.ToString();
                if (treeObj.imgindex.Equals("-1"))
                {
                    string imgKeyIndex = node.ImageKey;
                    if (!string.IsNullOrWhiteSpace(imgKeyIndex))
                    {
                        treeObj.imgindex = StaticUtil.treeImageList.Images.IndexOfKey(imgKeyIndex).ToString();
                    }
                }
                treeObj.tag = node.Tag;
                if (node.Tag is LHAdcd)
                {
                    treeObj.datatype = "0";
                    treeObj.datatypename = "行政区划";
                }
                else if (node.Tag is LHGroup)
                {
                    LHGroup group = node.Tag as LHGroup;
                    if (group.type.Equals("0"))
                    {
                        treeObj.datatype = "1";
                        treeObj.datatypename = "单位";
                    }
                    else if (group.type.Equals("1"))
                    {
                        treeObj.datatype = "2";
                        treeObj.datatypename = "部门";
                    }
                    else if (group.type.Equals("2"))
                    {
                        treeObj.datatype = "3";
                        treeObj.datatypename = "分组";
                    }
                    else if (group.type.Equals("3"))
                    {
                        treeObj.datatype = "4";
                        treeObj.datatypename = "河渠";
                    }
                    else if (group.type.Equals("4"))
                    {
                        treeObj.datatype = "5";
                        treeObj.datatypename = "湖库";
                    }
                    else if (group.type.Equals("5"))
                    {
                        treeObj.datatype = "6";
                        treeObj.datatypename = "流域";
                    }
                }
                else
                {
                    treeObj.datatype = "100";
                    treeObj.datatypename = "设备";
                }
                if (node.Nodes != null && node.Nodes.Count > 0)
                {
                    treeObj.havechilds = "1";
                }
                else
                {
                    treeObj.havechilds = "0";
                }
                list.Add(treeObj);
            }
            return JsonConvert.SerializeObject(list);
        }
        public string getAdcdTreeRoot(int gpstype, int minLevel, bool showCount = false, string countUnit = "")
        {
            string adcdSubShowList = "1111111";
            string groupSubShowList = "111111";
            string gpsShowList = "11111111";
            if (gpstype == 100)//端全部
            {
                adcdSubShowList = "1110001";
                groupSubShowList = "111000";
                gpsShowList = "11111111";
            }
            else if (gpstype == -2)//显示流域
            {
                adcdSubShowList = "0000001";
                groupSubShowList = "000000";
                gpsShowList = "00000000";
            }
            else if (gpstype == -1) //不显示端
            {
                adcdSubShowList = "1110001";
                groupSubShowList = "111000";
                gpsShowList = "00000000";
            }
            else
            {
                adcdSubShowList = "1110001";
                groupSubShowList = "111000";
                if (gpstype == 0)
                {
                    gpsShowList = "10000000";
                }
                else if (gpstype == 1)
                {
                    gpsShowList = "01000000";
                }
                else if (gpstype == 2)
                {
                    gpsShowList = "00100000";
                }
                else if (gpstype == 3)
                {
                    gpsShowList = "00010000";
                }
                else if (gpstype == 4)
                {
                    gpsShowList = "00001000";
                }
                else if (gpstype == 5)
                {
                    gpsShowList = "00000100";
                }
                else if (gpstype == 6)
                {
                    gpsShowList = "00000010";
                }
                else if (gpstype == 7)
                {
                    gpsShowList = "00000001";
                }
            }
            return getLhAdcdTreeRoot(adcdSubShowList, groupSubShowList, gpsShowList, StaticUtil.softID, StaticUtil.ADCD, minLevel, showCount, countUnit);
        }
        public string getAdcdTreeSub(string id,int gpstype, int minLevel, bool showCount = false, string countUnit = "")
        {
            string adcdSubShowList = "1111111";
            string groupSubShowList = "111111";
            string gpsShowList = "11111111";
            if (gpstype == 100)//端全部
            {
                adcdSubShowList = "1110001";
                groupSubShowList = "111000";
                gpsShowList = "11111111";
            }
            else if (gpstype == -2)//显示流域
            {
                adcdSubShowList = "0000001";
                groupSubShowList = "000000";
                gpsShowList = "00000000";
            }
            else if (gpstype == -1) //不显示端
            {
                adcdSubShowList = "1110001";
                groupSubShowList = "111000";
                gpsShowList = "00000000";
            }
            else
            {
                adcdSubShowList = "1110001";
                groupSubShowList = "111000";
                if (gpstype == 0)
                {
                    gpsShowList = "10000000";
                }
                else if (gpstype == 1)
                {
                    gpsShowList = "01000000";
                }
                else if (gpstype == 2)
                {
                    gpsShowList = "00100000";
                }
                else if (gpstype == 3)
                {
                    gpsShowList = "00010000";
                }
                else if (gpstype == 4)
                {
                    gpsShowList = "00001000";
                }
                else if (gpstype == 5)
                {
                    gpsShowList = "00000100";
                }
                else if (gpstype == 6)
                {
                    gpsShowList = "00000010";
                }
                else if (gpstype == 7)
                {
                    gpsShowList = "00000001";
                }
            }
            return getLhAdcdTreeSub(id, adcdSubShowList, groupSubShowList, gpsShowList, StaticUtil.softID, StaticUtil.ADCD, minLevel, showCount, countUnit);
        }
        private void saveTreeImage()
        {
            try
            {
                int imgindex = 0;
                foreach (Image _addimg in StaticUtil.treeImageList.Images)
                {
                    String fileName = "solvoriajs\\nodeimg\\" + imgindex + ".png";
                    FileInfo f = new FileInfo(fileName);
                    if (!f.Directory.Exists)
                    {
                        f.Directory.Create();
                    }
                    _addimg.Save(fileName);
                    imgindex++;
                }
            }
            catch (Exception)
            {
            }
        }
        public void runEXE(string fullName, string args)
        {
            StaticUtil.runEXEInAppFolder(fullName, args);
        }
        private bool jsIsBlank(Object str) {
            if (str == null) {
                return true;
            }
            string value = str.ToString();
            if (string.IsNullOrWhiteSpace(value))
            {
                return true;
            }
            if (value.Equals("NaN,") || value.Equals("undefined"))
            {
                return true;
            }
            return false;
        }
        private string jsonDefaultString(JObject json, string sKey, string defaultValue="") {
            if (json == null || string.IsNullOrWhiteSpace(sKey)) {
                return defaultValue;
            }
            if (json.Property(sKey) == null) {
                return defaultValue;
            }
            return json[sKey].ToString();
        }

        private int jsonDefaultInt(JObject json, string sKey, int defaultValue = -1)
        {
            if (json == null || string.IsNullOrWhiteSpace(sKey))
            {
                return defaultValue;
            }
            if (json.Property(sKey) == null)
            {
                return defaultValue;
            }
            if (json[sKey] == null) {
                return defaultValue;
            }
            string value = json[sKey].ToString();
            if (string.IsNullOrWhiteSpace(value))
            {
                return defaultValue;
            }
            if (!IsInt(value))
            {
                return defaultValue;
            }
            return int.Parse(value);
        }
        private double jsonDefaultDouble(JObject json, string sKey, double defaultValue = -1)
        {
            if (json == null || string.IsNullOrWhiteSpace(sKey))
            {
                return defaultValue;
            }
            if (json.Property(sKey) == null)
            {
                return defaultValue;
            }
            if (json[sKey] == null)
            {
                return defaultValue;
            }
            string value = json[sKey].ToString();
            if (string.IsNullOrWhiteSpace(value))
            {
                return defaultValue;
            }
            if (!IsNumeric(value))
            {
                return defaultValue;
            }
            return double.Parse(value);
        }

        private bool IsInt(string value)
        {
            return Regex.IsMatch(value, @"^[+-]?\d*$");
        }
        private bool IsNumeric(string value)
        {
            return Regex.IsMatch(value, @"^[+-]?\d*[.]?\d*$");
        }

        #endregion

        private LhCoordinate convCoordinate(string pos)
        {
            if (string.IsNullOrEmpty(pos)) {
                return null;
            }
            string[] heightctl = pos.Split(',');
            if (heightctl.Length < 2) {
                return null;
            }
            double lat = double.Parse(heightctl[1]);
            double lon = double.Parse(heightctl[0]);
            LhCoordinate coord = new LhCoordinate(lat, lon, 0);
            return coord;
        }
        private List<LhCoordinate> convCoordinates(string pos)
        {
            if (string.IsNullOrEmpty(pos))
            {
                return null;
            }
            List<LhCoordinate> list = new List<LhCoordinate>();
            string[] points = pos.Split(' ');
            foreach (string point in points) {
                string[] heightctl = point.Split(',');
                if (heightctl.Length >= 2) {
                    double lat = double.Parse(heightctl[1]);
                    double lon = double.Parse(heightctl[0]);
                    LhCoordinate coord = new LhCoordinate(lat, lon, 0);
                    list.Add(coord);
                }
            }
            if (list.Count <= 0) {
                return null;
            }
            return list;
        }

        private void DALRADEX_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            String strUrl = e.Url.ToString();
            //获取文件名
            int pos = strUrl.LastIndexOf('/');
            if (pos >= 0)
            {
                strUrl = strUrl.Substring(pos + 1);
            }
            String strUrl2 = strUrl.ToLower();
            if (strUrl2.EndsWith(".doc") || strUrl2.EndsWith(".docx") || strUrl2.EndsWith(".xls") || strUrl2.EndsWith(".xlsx"))
            {
                e.Cancel = true;
                dlgFile.FileName = strUrl;
                if (dlgFile.ShowDialog() == DialogResult.OK)
                {
                    WebClient downClient = new WebClient();
                    downClient.DownloadFileCompleted += new AsyncCompletedEventHandler(downClient_Completed);
                    downClient.DownloadFileAsync(e.Url, dlgFile.FileName);
                }
            }
        }

        void downClient_Completed(object sender, AsyncCompletedEventArgs e)
        {
            MessageBox.Show(null, "文件下载成功", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        public void showFormOnLhEarth(string url, string type, string width, string height) {
            if (!string.IsNullOrWhiteSpace(url))
            {
                formWebUC.showWebUc(url, type, width, height);
            }
        }

        private void addLhEarthMapEvent()
        {
            ObdaTor.LHGis.lhEarthMap.FeatureLeftClick += new EventHandler<LhFeatureMouseEventArgs>(lhEarth_FeatureLeftClick);
            ObdaTor.LHGis.lhEarthMap.FeatureMouseHoverIn += new EventHandler<LhFeatureMouseEventArgs>(lhEarthMap_FeatureMouseHoverIn);
            ObdaTor.LHGis.lhEarthMap.FeatureMouseHoverOut += new EventHandler<LhFeatureMouseEventArgs>(lhEarthMap_FeatureMouseHoverOut); 
            ObdaTor.LHGis.lhEarthMap.FeatureRightClick += new EventHandler<LhFeatureMouseEventArgs>(lhEarthMap_FeatureRightClick);
            ObdaTor.LHGis.lhEarthMap.MapRightClick += new EventHandler<LhMapMouseEventArgs>(lhEarthMap_MapRightClick); 
            ObdaTor.LHGis.lhEarthMap.GlobeBalloonButtonClick += new EventHandler<LhBalloonButtonClickEventArgs>(lhEarthMap_GlobeBalloonButtonClick);
            
        }
        private void removeLhEarthMapEvent()
        {
            ObdaTor.LHGis.lhEarthMap.FeatureLeftClick -= new EventHandler<LhFeatureMouseEventArgs>(lhEarth_FeatureLeftClick);
            ObdaTor.LHGis.lhEarthMap.FeatureMouseHoverIn -= new EventHandler<LhFeatureMouseEventArgs>(lhEarthMap_FeatureMouseHoverIn);
            ObdaTor.LHGis.lhEarthMap.FeatureMouseHoverOut -= new EventHandler<LhFeatureMouseEventArgs>(lhEarthMap_FeatureMouseHoverOut);
            ObdaTor.LHGis.lhEarthMap.FeatureRightClick -= new EventHandler<LhFeatureMouseEventArgs>(lhEarthMap_FeatureRightClick);
            ObdaTor.LHGis.lhEarthMap.MapRightClick -= new EventHandler<LhMapMouseEventArgs>(lhEarthMap_MapRightClick);
            ObdaTor.LHGis.lhEarthMap.GlobeBalloonButtonClick -= new EventHandler<LhBalloonButtonClickEventArgs>(lhEarthMap_GlobeBalloonButtonClick);
        }

        //隐藏分层图层
        public void hideMapAllLayer()
        {
            foreach (LhLayer _layer in ObdaTor.LHGis.lhEarthMap.Layers.ListLayer)
            {
                if (_layer.Id.StartsWith("wb_20170116"))
                {
                    _layer.Visible = false;
                }
            }
        }
        //显示分层图层
        public void showMapAllLayer()
        {
            foreach (LhLayer _layer in ObdaTor.LHGis.lhEarthMap.Layers.ListLayer)
            {
                if (_layer.Id.StartsWith("wb_20170116"))
                {
                    _layer.Visible = true;
                }
            }
        }
        private void lhEarth_FeatureLeftClick(object sender, LhEarthLib.Events.LhFeatureMouseEventArgs e)
        {
            JObject args = getlhEarthFeatureLeftClickArgs(e,"featureleftclick");
            if (args == null) return;
            Document.InvokeScript("lhgis_event", new string[] { args.ToString() }); 
        }       
        private JObject getlhEarthFeatureLeftClickArgs(LhEarthLib.Events.LhFeatureMouseEventArgs e, string eventtype)
        {
            if (e.Feature is LhUserIcon)
            {
                LhUserIcon pFeature = (LhUserIcon)e.Feature;
                //不是本模块的图层，则不处理
                if (string.IsNullOrWhiteSpace(pFeature.Layer.Name))
                {
                    return null;
                }
                if (!pFeature.Layer.Name.StartsWith("wb_20170116_"))
                {
                    return null;
                }
                String layerid = pFeature.Layer.Name.Substring(16);
                JObject result = new JObject();
                result.Add("eventtype", eventtype);
                result.Add("featuretype", "LhIcon");
                result.Add("featureid", pFeature.Id);
                result.Add("layerid", layerid);
                result.Add("layername", layerid);
                result.Add("eventlat", pFeature.Coord.Lat);
                result.Add("eventlon", pFeature.Coord.Lon);
                result.Add("lparam", pFeature.GetValue(_gislparamkey) != null ? pFeature.GetValue(_gislparamkey).ToString() : "");
                result.Add("rparam", pFeature.GetValue(_gisrparamkey) != null ? pFeature.GetValue(_gisrparamkey).ToString() : "");
                result.Add("remark", pFeature.GetValue(_gisremarkparamkey) != null ? pFeature.GetValue(_gisremarkparamkey).ToString() : "");
                result.Add("labeltext", pFeature.ToolTipText);
                result.Add("pointx", e.CursorPoint.X);
                result.Add("pointy", e.CursorPoint.Y);
                return result;
            }

            else if (e.Feature is LhPointPlacemark)
            {
                LhPointPlacemark pFeature = (LhPointPlacemark)e.Feature;
                //不是本模块的图层，则不处理
                if (string.IsNullOrWhiteSpace(pFeature.Layer.Name))
                {
                    return null;
                }
                if (!pFeature.Layer.Name.StartsWith("wb_20170116_"))
                {
                    return null;
                }
                String layerid = pFeature.Layer.Name.Substring(16);
                JObject result = new JObject();
                result.Add("eventtype", eventtype);
                result.Add("featuretype", "LhPoint");
                result.Add("featureid", pFeature.Id);
                result.Add("layerid", layerid);
                result.Add("layername", layerid);
                result.Add("eventlat", pFeature.Coord.Lat);
                result.Add("eventlon", pFeature.Coord.Lon);
                result.Add("lparam", pFeature.GetValue(_gislparamkey) != null ? pFeature.GetValue(_gislparamkey).ToString() : "");
                result.Add("rparam", pFeature.GetValue(_gisrparamkey) != null ? pFeature.GetValue(_gisrparamkey).ToString() : "");
                result.Add("remark", pFeature.GetValue(_gisremarkparamkey) != null ? pFeature.GetValue(_gisremarkparamkey).ToString() : "");
                result.Add("labeltext", pFeature.LabelText);
                result.Add("pointx", e.CursorPoint.X);
                result.Add("pointy", e.CursorPoint.Y);
                return result;
            }
            else if (e.Feature is LhPolyline)
            {
                LhPolyline pFeature = (LhPolyline)e.Feature;
                //不是本模块的图层，则不处理
                if (string.IsNullOrWhiteSpace(pFeature.Layer.Name))
                {
                    return null;
                }
                if (!pFeature.Layer.Name.StartsWith("wb_20170116_"))
                {
                    return null;
                }
                String layerid = pFeature.Layer.Name.Substring(16);
                JObject result = new JObject();
                result.Add("eventtype", eventtype);
                result.Add("featuretype", "LhLine");
                result.Add("featureid", pFeature.Id);
                result.Add("layerid", layerid);
                result.Add("layername", layerid);
                result.Add("eventlat", e.CursorCoord.Lat);
                result.Add("eventlon", e.CursorCoord.Lon);
                result.Add("lparam", pFeature.GetValue(_gislparamkey) != null ? pFeature.GetValue(_gislparamkey).ToString() : "");
                result.Add("rparam", pFeature.GetValue(_gisrparamkey) != null ? pFeature.GetValue(_gisrparamkey).ToString() : "");
                result.Add("remark", pFeature.GetValue(_gisremarkparamkey) != null ? pFeature.GetValue(_gisremarkparamkey).ToString() : "");
                result.Add("labeltext","");
                result.Add("pointx", e.CursorPoint.X);
                result.Add("pointy", e.CursorPoint.Y);
                return result;
            }
            else if (e.Feature is LhPolygon)
            {
                LhPolygon pFeature = (LhPolygon)e.Feature;
                //不是本模块的图层，则不处理
                if (string.IsNullOrWhiteSpace(pFeature.Layer.Name))
                {
                    return null;
                }
                if (!pFeature.Layer.Name.StartsWith("wb_20170116_"))
                {
                    return null;
                }
                String layerid = pFeature.Layer.Name.Substring(16);
                JObject result = new JObject();
                result.Add("eventtype", eventtype);
                result.Add("featuretype", "LhPolygon");
                result.Add("featureid", pFeature.Id);
                result.Add("layerid", layerid);
                result.Add("layername", layerid);
                result.Add("eventlat", e.CursorCoord.Lat);
                result.Add("eventlon", e.CursorCoord.Lon);
                result.Add("lparam", pFeature.GetValue(_gislparamkey) != null ? pFeature.GetValue(_gislparamkey).ToString() : "");
                result.Add("rparam", pFeature.GetValue(_gisrparamkey) != null ? pFeature.GetValue(_gisrparamkey).ToString() : "");
                result.Add("remark", pFeature.GetValue(_gisremarkparamkey) != null ? pFeature.GetValue(_gisremarkparamkey).ToString() : "");
                result.Add("labeltext", "");
                result.Add("pointx", e.CursorPoint.X);
                result.Add("pointy", e.CursorPoint.Y);
                return result;
            }
            return null;
        }
        // 图层要素鼠标悬浮 事件
        private void lhEarthMap_FeatureMouseHoverIn(object sender, LhEarthLib.Events.LhFeatureMouseEventArgs e)
        {
            JObject args = getlhEarthFeatureLeftClickArgs(e, "featureMouseHoverIn");
            if (args == null) return;
            Document.InvokeScript("lhgis_event", new string[] { args.ToString() });   
        }
        private void lhEarthMap_FeatureMouseHoverOut(object sender, LhEarthLib.Events.LhFeatureMouseEventArgs e)
        {
            JObject args = getlhEarthFeatureLeftClickArgs(e, "featureMouseHoverOut");
            if (args == null) return;
            Document.InvokeScript("lhgis_event", new string[] { args.ToString() });      
        }
        /* 地图要素悬浮框结合事件 */
        public void showHoverFormOnLhEarth(string pointX, string pointY, string html, string type, string width, string height)
        {
            if (!string.IsNullOrWhiteSpace(html))
            {
                hoverWebUC.showWebUc(pointX,pointY,html, type, width, height);
                
            }
        }
        public void hideHoverFormOnLhEarth() {
            hoverWebUC.hideHoverFormOnLhEarth();
        }
        /* 添加html气球提示框 showHtmlBalloon */
        public void showHtmlBalloon(string lat, string lon, string html) {
            if (this.jsIsBlank(html)) {
                return; 
            }
            try
            { 
                double dlat = stringToDouble(lat, 0);
                if (dlat < -90 || dlat > 90)
                {
                    return;
                }
                double dlon = stringToDouble(lon, 0);
                if (dlon < -180 || dlon > 180)
                {
                    return;
                } 
                if (string.IsNullOrWhiteSpace(html))
                {
                    return;
                } 
                ObdaTor.LHGis.lhEarthMap.ShowGlobeBrowserBalloon2(html, new LhCoordinate(dlat, dlon, 0)); 
            }
            catch (Exception)
            {
            }
        }
        private double stringToDouble(string value, double defaultValue) {
            if (string.IsNullOrWhiteSpace(value)) {
                return defaultValue;
            }
            try
            {
                return double.Parse(value);
            }
            catch (Exception) {
                return defaultValue;
            }
        }

        private void lhEarthMap_GlobeBalloonButtonClick(object sender, LhBalloonButtonClickEventArgs e)
        {
            JObject args = new JObject();
            args.Add("buttonId", e.ButtonId);
            args.Add("buttonParameter", e.ButtonParameter);
            Document.InvokeScript("lhgis_htmlButtonEvent", new string[] { args.ToString() }); 
        }
        private void lhEarthMap_FeatureRightClick(object sender, LhEarthLib.Events.LhFeatureMouseEventArgs e)
        {
            JObject args = getlhEarthFeatureLeftClickArgs(e, "featureRightClick");
            if (args == null) return;
            Document.InvokeScript("lhgis_event", new string[] { args.ToString() });          
        }

        private void lhEarthMap_MapRightClick(object sender, LhEarthLib.Events.LhMapMouseEventArgs e)
        {
            JObject args = new JObject();
            args.Add("eventlat", e.CursorCoord.Lat);
            args.Add("eventlon", e.CursorCoord.Lon);
            args.Add("featureIsMoving", featureIsMoving); 
            args.Add("pointx", e.CursorPoint.X);
            args.Add("pointy", e.CursorPoint.Y);
            Document.InvokeScript("lhgis_mapRightClickevent", new string[] { args.ToString() });
            
        }
        private static bool featureIsMoving = false;
        //开始移动物标
        public void startMoveLhEarthFeature(string layerId, string featureId)
        {
            String layerId2 = "wb_20170116_pnt_" + layerId;
            LhLayer pLayer = ObdaTor.LHGis.lhEarthMap.Layers.GetLayerById(layerId2);
            if (pLayer != null)
            {
                LhFeature featureUserIcon = pLayer.GetFeature(featureId);
                if (featureUserIcon != null && (featureUserIcon is LhPointPlacemark))
                {
                    LhPointPlacemark lhUseri = featureUserIcon as LhPointPlacemark;
                    currentLhPointPlacemark = lhUseri;
                    featureIsMoving = true; 
                    lhUseri.StartMove();
                }
            }
            else {
                layerId2 = "wb_20170116_icn_" + layerId;
                pLayer = ObdaTor.LHGis.lhEarthMap.Layers.GetLayerById(layerId2);
                if (pLayer != null)
                {
                    LhFeature featureUserIcon = pLayer.GetFeature(featureId);
                    if (featureUserIcon != null && (featureUserIcon is LhUserIcon))
                    {
                        LhUserIcon lhUseri = featureUserIcon as LhUserIcon;
                        currentLhUserIcon = lhUseri;
                        featureIsMoving = true;
                        lhUseri.StartMove();
                    }
                }
            }
        }
        private static LhPointPlacemark currentLhPointPlacemark = null;
        private static LhUserIcon currentLhUserIcon = null;
        //停止拖动物标
        public void stopMoveLhEarthFeature()
        {
            if (featureIsMoving)
            {
                featureIsMoving = false;
                if (currentLhPointPlacemark != null)
                {
                    currentLhPointPlacemark.StopMove(true); 
                }
                else if (currentLhUserIcon != null)
                {
                    currentLhUserIcon.StopMove(true);
                }
                currentLhPointPlacemark = null;
                currentLhUserIcon = null;
            }
        }
        public void removeFeatureByLayerId(string layerId)
        {
            String layerId2 = "wb_20170116_pnt_" + layerId;
            LhLayer pLayer = ObdaTor.LHGis.lhEarthMap.Layers.GetLayerById(layerId2);
            if (pLayer != null)
            {
                pLayer.RemoveAllFeatures();
            }
            else
            {
                layerId2 = "wb_20170116_icn_" + layerId;
                pLayer = ObdaTor.LHGis.lhEarthMap.Layers.GetLayerById(layerId2);
                if (pLayer != null)
                {
                    pLayer.RemoveAllFeatures();
                }
            }
        }
        //获取全部终端要素 结果为json格式
        public string findAllTerminalPoint(string gpstype,string minlevel)
        {
            int iGpstype = -1;
            int iMinlevel = 7;
            try
            {
                iGpstype = Convert.ToInt32(gpstype);
                iMinlevel = Convert.ToInt32(minlevel);
                List<GpsLocationDTO> list = new List<GpsLocationDTO>();
                findPhonePoint(iGpstype, iMinlevel, list);
                findNotPhonePoint(iGpstype, iMinlevel, list);
                return JsonConvert.SerializeObject(list);
            }
            catch (Exception ex)
            { 
            }
            return "";
        }
        private void findPhonePoint(int gpstype, int minlevel, List<GpsLocationDTO> list) {
            if (gpstype == -1)
            {
                return;
            }
            if (gpstype == 100 || gpstype == 0)
            {
                string adcd = getAdcdByType(minlevel);
                string sql = " select ginfo.* as " +
                    " g,re.latitude as latitude,re.longitude as longitude,re.tm as tm,re.outBorderFlg as outBorderFlg,gpower.roleList as roleList " +
                    " from gpsreal re,lhgpsinfo ginfo,lhgpspower gpower where re.gpsid=ginfo.gpsid and ginfo.gpsid=gpower.gpsid and ginfo.gpstype=0 and re.sysID='" + StaticUtil.softID + "' and gpower.projectid='" + StaticUtil.softID+ "' and ginfo.adcd like '" + adcd + "%'";
                DataTable table = LHSql.GetDataTable(sql);
                if (table != null && table.Rows.Count > 0)
                {
                    for (int i = 0; i < table.Rows.Count; i++)
                    {
                        addSingleGpsinfoDtoToList(table.Rows[i], list, 0);
                    }
                }
            }
               
        }
        private void findNotPhonePoint(int gpstype,int minlevel, List<GpsLocationDTO> list) {
            String sql = "";
            if (gpstype == -1 || gpstype == 0)
            {
                return;
            }
            else if (gpstype == 100)
            {
                string adcd = getAdcdByType(minlevel);
                sql = " select t1.* as g,t2.roleList as roleList from lhgpsinfo t1,lhgpspower t2 where t1.gpsid=t2.gpsid and t2.projectid='" + 
                    StaticUtil.softID + "' and t1.gpstype<>0 and t1.adcd like '" + adcd + "%'";
            }
            else
            {
                string adcd = getAdcdByType(minlevel);
                sql = "select t1.* as g, t2.roleList as roleList from lhgpsinfo t1,lhgpspower t2 where t1.gpsid=t2.gpsid and t2.projectid='" + StaticUtil.softID +
                    "' and t1.gpstype=" + gpstype + " and t1.adcd like '" + adcd + "%'";
            }
            DataTable table = LHSql.GetDataTable(sql);
            if (table != null && table.Rows.Count > 0)
            {
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    addSingleGpsinfoDtoToList(table.Rows[i], list, 1);
                }
            }
        }
        private void addSingleGpsinfoDtoToList(DataRow row, List<GpsLocationDTO> list, int gpstype) {
            try
            {
                string roleId = SoldeTec.getRoleIdFromRoleList(row["roleList"].ToString());
                string sourceId = getSourceIdByRoleId(roleId);
                LHGpsInfo info = new LHGpsInfo();
                GpsLocationDTO infoDto = new GpsLocationDTO();
                StaticUtil.instanceObjFromRow(info, row);
                infoDto.lhGpsInfo = info;
                infoDto.sourceId = sourceId;
                if (gpstype == 0)
                {                    
                    info.lat = row["latitude"].ToString();
                    info.lon = row["longitude"].ToString();
                    infoDto.outBorderFlg = row["outBorderFlg"].ToString();
                    infoDto.tm = row["tm"].ToString();
                }
                else {
                    infoDto.outBorderFlg = "";
                    infoDto.tm = "";
                }
                list.Add(infoDto);
            }
            catch (Exception ex)
            { 
            }
        }
        private string getSourceIdByRoleId(string roleid)
        {
            string sql = "select sourceid from lhrole where roleid='" + (roleid ?? "").Replace("'", "''") + "'";
            object objSource = LHSql.GetSingleValue(sql);
            if (objSource != null)
            {
                return objSource.ToString();
            }
            else
            {
                return "0";
            }
        }
        //私有方法  获取adcd like 语句 
        private string getAdcdByType(int minlevel)
        { 
            if (minlevel == 0)
            {
                return "000000000000000";
            }
            else if (minlevel == 1)
            {
                if (StaticUtil.ADCD.StartsWith("00"))
                {
                    return "__0000000000000";
                }
                else
                {
                    return StaticUtil.ADCD.Substring(0, 2) + "0000000000000";
                }
            }
            else if (minlevel == 2)
            {
                if (StaticUtil.ADCD.StartsWith("00"))
                {
                    return "____00000000000";
                }
                else
                {
                    return StaticUtil.ADCD.Substring(0, 2) + "__00000000000";
                }
            }
            else if (minlevel == 3)
            {
                if (StaticUtil.ADCD.StartsWith("00"))
                {
                    return "______000000000";
                }
                else
                {
                    return StaticUtil.ADCD.Substring(0, 2) + "____000000000";
                }
            }
            else if (minlevel == 4)
            {
                if (StaticUtil.ADCD.StartsWith("00"))
                {
                    return "_________000000";
                }
                else
                {
                    return StaticUtil.ADCD.Substring(0, 2) + "_______000000";
                }
            }
            else if (minlevel == 5)
            {
                if (StaticUtil.ADCD.StartsWith("00"))
                {
                    return "____________000";
                }
                else
                {
                    return StaticUtil.ADCD.Substring(0, 2) + "__________000";
                }
            }
            else if (minlevel == 6)
            {
                if (StaticUtil.ADCD.StartsWith("00"))
                {
                    return "";
                }
                else
                {
                    return StaticUtil.ADCD.Substring(0, 2);
                }
            }
            else
            {
                return "";
            }
        }
         /**
         * 视角移动到前端物标所在的位置
         * 参数 layerId-图层编码 featureId-物标编码 viewHeight-视角高度
         * */
        public void flyToCurrnetPoint(string layerId, string featureId, string viewHeight)
        {
            string layerId2 = "wb_20170116_pnt_" + layerId;
            LhLayer pLayer = ObdaTor.LHGis.lhEarthMap.Layers.GetLayerById(layerId2);
            if (pLayer != null)
            {
                LhPointPlacemark p = (LhPointPlacemark)pLayer.GetFeature(featureId);
                if (p != null)
                {
                    string pParam = p.Coord.Lat + "," + p.Coord.Lon + "," + viewHeight;
                    this.lhgisFlyto(pParam);
                }
                else
                {
                    MessageBox.Show("没有经纬度信息，无法定位");
                }
            }
            else
            {
                layerId2 = "wb_20170116_icn_" + layerId;
                pLayer = ObdaTor.LHGis.lhEarthMap.Layers.GetLayerById(layerId2);
                if (pLayer != null)
                {
                   
                    LhUserIcon p = (LhUserIcon)pLayer.GetFeature(featureId);
                    if (p != null)
                    {
                        string pParam = p.Coord.Lat + "," + p.Coord.Lon + "," + viewHeight;
                        this.lhgisFlyto(pParam);
                    }
                    else
                    {
                        MessageBox.Show("没有经纬度信息，无法定位");
                    }
                }
            }
        }
        /***
         *  打开视频监控
         *  参数 gpsid String  终端编码
        *       name  String  终端名称   
         * ***/
        public void showVedio(string gpsid, string name)
        {
            string args = gpsid + " " + name + " "+StaticUtil.lhproject.serverForPower;
            StaticUtil.runEXE(AppDomain.CurrentDomain.BaseDirectory + "\\ShowVideo.exe", args);
        }
    }
}
