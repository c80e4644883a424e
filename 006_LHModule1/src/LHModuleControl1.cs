/*
 * Implements a map module as a WinForms user control. On Load it creates the map layers once per
 * process, fills the tree, and draws device icons from lhgpsinfo onto a shared locationlayer.
 * activeFunction and inactiveFunction show or hide that layer and attach or detach the map and
 * popup handlers. Hovering, clicking and right-clicking an icon open a detail card, an HTML
 * balloon or a menu; the menu can move the point, edit its record or query its history track. A
 * history query loads rows from the network (upserting them locally) or from gpspath, merges close
 * points into dwell markers, labels them and draws one point per 500 ms timer tick. Layers, popups
 * and the moving-point state are static, so every instance of the control shares them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using MisaFen;
using ObdaTor;
using LhEarthLib.Events;
using LhEarthLib.GIS.Behind;
using LhEarthLib.GIS.Behind.Enums;
using LhEarthLib.GIS.Features;
using LhEarthLib.GIS.Features.Annotation;
using LhEarthLib.GIS.Features.Renderable;
using LhEarthLib.GIS.Layers;
using LHVideoModule;
using Newtonsoft.Json;
namespace LHModule1
{
    public partial class LHModuleControl1 : UserControl, ILHmodule
    {
        /// <summary>
        /// Device type filter read by drawNotPhonePoint and drawPhonePoint. A value of -1 draws
        /// nothing, 0 means phones, 100 means every type, and any other value selects that single
        /// gpstype. Only this initializer sets it in the class. With 3, the rows drawn are gpstype
        /// 3, which drawSinglePoint renders with the camera icon and the left-click handler treats
        /// as video.
        /// </summary>
        int gpstype = 3;//用来保存展示视频监控结构体的下拉
        public LHModuleControl1()
        {
            // Builds the controls and wires their events. Map layers and points are set up later,
            // in Load.
            InitializeComponent();
        }

        #region 重写接口函数
        /// <summary>
        /// 当渲染引擎载入成功后，再执行某些操作（如下载图层信息，等）
        /// </summary>
        public void loadGESuccess()
        {
        }
        /// <summary>
        /// 当模块激活时被调用
        /// </summary>
        public void activeFunction()
        {
            // Requires the layers built by the first Load. Each add call here is paired with a
            // remove call in inactiveFunction. Calling activeFunction twice without
            // inactiveFunction in between attaches every handler twice, so each event would run
            // its handler twice.
            showMapLayer();
            addLhEarthMapEvent();
            addLocationEditFormEvent();
            addQueryHistoryUCEvent();
            addLocationStopEditFormEvent();
        }
        /// <summary>
        /// 当模块关闭时被调用
        /// </summary>
        public void inactiveFunction()
        {
            // Hides only locationlayer; history track layers keep what they show. The remove calls
            // build new delegates for the same instance and method, and these compare equal to the
            // ones added, so the handlers this control attached are detached.
            hideMapLayer();
            removeLhEarthMapEvent();
            removeLocationEditFormEvent();
            removeQueryHistoryUCEvent();
            removeLocationStopEditFormEvent();
        }
        /// <summary>
        /// 当左侧面板关闭时调用
        /// </summary>
        public void leftPanelClose()
        {
        }

        /// <summary>
        /// 当左侧面板打开时调用
        /// </summary>
        public void leftPanelOpen()
        {
        }
        public void enterOutPicMode()
        {
        }
        public void exitOutPicMode()
        {
            // Performs the same teardown as inactiveFunction: hides locationlayer and detaches the
            // map, edit menu, history panel and stop-move handlers.
            removeGlobalVariable();
        }

        #endregion

        #region 界面方法

        private void LHModuleControl1_Load(object sender, EventArgs e)
        {
            // firstInitMapFlag is static, so only the first control loaded in the process
            // initializes GlobalConstant. This must run before initGlobalVariable, because
            // initMapLayer reads the layer altitude limits from GlobalConstant.
            if (firstInitMapFlag)
            {
                GlobalConstant.initGlobalConstant();
            }
            // On first load this creates the layers; on later loads it only shows locationlayer.
            // It then clears firstInitMapFlag.
            initGlobalVariable();

            //初始化树
            cblevel.SelectedIndex = 6;

            // The level box was just set to index 6, its last item. loadGps then fills the tree
            // and draws the points, which needs the locationlayer created above.
            loadGps();
        }

        private void searchBtn_Click(object sender, EventArgs e)
        {
            // Rebuilds the tree and redraws every icon. loadGps passes fixed arguments, so the
            // result does not depend on the dropdown selections.
            loadGps();
        }



        /// <summary>
        /// 加载树数据
        /// </summary>
        private void loadGps()
        {
            // Fills treeView1 through StaticUtil with fixed arguments; the double-click handler
            // later relies on nodes whose Tag is an LHGpsInfo. drawAllPoint then clears
            // locationlayer and redraws the icons, so repeated calls do not stack duplicate
            // features.
            StaticUtil.setLhAdcdTreeData(treeView1, "1110001", "111000", "0001", null, null, 7, true, "个", true);
            drawAllPoint();
        }

        private void DBopt()
        {
            string sql = "select * from lhadcd where level=1";
            DataTable dt = LHSql.GetDataTable(sql);

            string sql2 = "select count(*) from lhadcd where level=1";
            string countStr = LHSql.GetSingleValue(sql2).ToString();

            string sql3 = "update lhadcd set adcd='000000000000000' where adcd='000000000000000'";
            LHSql.ExecuteNoneResult(sql3);
        }

        private void llBtn_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the solution file in the LHModule1 folder one level above the startup
            // directory, through StaticUtil.runEXE.
            StaticUtil.runEXE(Application.StartupPath + "\\..\\LHModule1\\LHModule1.sln");
        }



        /// <summary>
        /// 双击打开文件，相当于定位到某个点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeView1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            TreeNode selectedTreeNode = treeView1.SelectedNode;
            // Double-clicks that select nothing, or a node without a Tag, do nothing.
            if (selectedTreeNode == null || selectedTreeNode.Tag == null)
            {
                return;
            }
            // Only nodes carrying an LHGpsInfo locate a point; other Tag types are ignored.
            if (selectedTreeNode.Tag is LHGpsInfo)
            {
                LHGpsInfo gpsInfo = selectedTreeNode.Tag as LHGpsInfo;
                flyToCurrnetPoint(gpsInfo);
            }
        }
        /// <summary>
        /// 飞至当前点
        /// </summary>
        private void flyToCurrnetPoint(LHGpsInfo lhgpsinfo)
        {
            // drawSinglePoint sets each feature's Id to its gpsid, so this lookup finds the icon
            // by the same key. Devices whose row had blank or zero coordinates were never added,
            // so they give null and the message below.
            string gpsId = lhgpsinfo.gpsId;
            LhFeature feature = locationlayer.GetFeature(gpsId);
            if (feature != null)
            {
                LocationDTO dto = (LocationDTO)feature;
                // The cast holds because drawSinglePoint is the only place that adds features to
                // locationlayer, and it adds LocationDTO instances.
                LHGis.lhEarthMap.FlyTo(dto.Coord, LhLocationType.FlyByRange);
            }
            else
            {
                MessageBox.Show("没有经纬度信息，无法定位");
            }
        }

        #endregion


        #region 定义变量和方法

        #region 在地图上显示点
        /// <summary>
        /// Static, so every instance shares it. It stays true until the first Load finishes, and
        /// decides whether GlobalConstant is initialized and the layers are created, or the layers
        /// are only shown.
        /// </summary>
        private static bool firstInitMapFlag = true;
        /// <summary>
        /// Holds one LocationDTO icon per device with usable coordinates, keyed by gpsid. Created
        /// once in initMapLayer and cleared by drawAllPoint.
        /// </summary>
        private static LhRenderableLayer locationlayer;

        #region 行政边界变量
        /// <summary>
        /// Icon folder under the application base directory. drawSinglePoint and drawGovernment
        /// append file names to it.
        /// </summary>
        private static string IconPath = AppDomain.CurrentDomain.BaseDirectory + "Image\\solvoria\\icons\\";
        /// <summary>
        /// Boundary and government-point layers filled by drawAllAdcdBoundAndPoint.
        /// </summary>
        private static LhRenderableLayer ynsboundlayer;
        private static LhRenderableLayer cityboundlayer;
        private static LhRenderableLayer citypointlayer;
        private static LhRenderableLayer countyboundlayer;
        private static LhRenderableLayer countypointlayer;
        #endregion

        #region 历史轨迹变量
        /// <summary>
        /// Receives the colored two-point segments between consecutive history points.
        /// </summary>
        private static LhRenderableLayer historytracklayer;
        /// <summary>
        /// Drives the step-by-step track drawing. Each new query replaces it, and it is disposed
        /// and set to null after the last point.
        /// </summary>
        private Timer t1;
        /// <summary>
        /// Merged and labeled points of the track being animated, read by t_Tick on each tick.
        /// </summary>
        private List<HistoryTrackPointDTO> historyTrackPointList;
        /// <summary>
        /// Next point to draw. At 0 only the start marker is drawn; each later value also draws the
        /// segment from the previous point.
        /// </summary>
        private int historyTrackPointListIndex;
        /// <summary>
        /// Receives the label boxes and time tips of each history point. A left click on one of its
        /// HistoryTrackAnnotationDTO items shows the path balloon.
        /// </summary>
        private static LhAnnotationLayer historytrackpointlayer;
        /// <summary>
        /// Set when the move menu item is chosen and read when the move is stopped, so both steps
        /// act on the same feature.
        /// </summary>
        private static LocationDTO currentLocationFeature;  //当前选中的定位点
        /// <summary>
        /// Color step per segment, 255/(count-1). Set together with lineWidthNum before the timer
        /// starts.
        /// </summary>
        private double colorNum;
        /// <summary>
        /// Width step per segment, 7/(count-1), before getLineWidth clamps it.
        /// </summary>
        private double lineWidthNum;
        #endregion

        #region 在线人数变量
        private static LhRenderableLayer cityonlinepeoplelayer;
        private static LhRenderableLayer countyonlinepeoplelayer;
        private static LhRenderableLayer townonlinepeoplelayer;
        #endregion

        /// <summary>
        /// The popups are static and created once, so every control instance shares them. Their
        /// event handlers are attached in activeFunction and detached in inactiveFunction.
        /// </summary>
        private static LocationEditForm locationEditForm = new LocationEditForm();
        private static QueryHistoryUC queryHistoryUC = new QueryHistoryUC();
        /// <summary>
        /// True between choosing move and choosing stop. While it is set, a right click on empty
        /// map shows the stop menu.
        /// </summary>
        private static bool locationIsMoving = false;
        private static LocationStopEditForm locationStopEditForm = new LocationStopEditForm();
        /// <summary>
        /// Hover card showing details of the device under the cursor.
        /// </summary>
        private static PeopleLocationUC peopleLocationUC = new PeopleLocationUC();
        #region 初始化函数
        private void initGlobalVariable()
        {
            // Must come before clearing the flag, because initMapLayer branches on
            // firstInitMapFlag.
            initMapLayer();
            firstInitMapFlag = false;
        }
        /// <summary>
        /// Attaches only the map handlers; the popup handlers are attached by activeFunction.
        /// </summary>
        private void addAllEvent()
        {
            #region 地图上事件
            addLhEarthMapEvent();
            #endregion
        }

        private void removeGlobalVariable()
        {
            // Same sequence as inactiveFunction.
            hideMapLayer();
            removeLhEarthMapEvent();
            removeLocationEditFormEvent();
            removeQueryHistoryUCEvent();
            removeLocationStopEditFormEvent();
        }
        #endregion
        #region 地图鼠标事件
        /// <summary>
        /// 鼠标指到Feature上，则显示点位的详细信息
        /// </summary>
        void lhEarthMap_FeatureMouseHoverIn(object sender, LhFeatureMouseEventArgs e)
        {
            // Only device icons get a hover card; history annotations and other features are
            // ignored.
            if (e.Feature is LocationDTO)
            {
                LocationDTO dto = (LocationDTO)e.Feature;
                // Centers the card horizontally on the cursor and puts its bottom edge 20 pixels
                // above it. For example, a 200×100 card with the cursor at (500, 400) goes to
                // (400, 280).
                peopleLocationUC.Location = new Point(Control.MousePosition.X - peopleLocationUC.Width / 2, Control.MousePosition.Y - peopleLocationUC.Height - 20);
                // The card is parented to the map on every hover. setUCInfo fills it from the
                // gpsid before it is shown.
                peopleLocationUC.Parent = LHGis.lhEarthMap;
                peopleLocationUC.setUCInfo(dto.Gpsid);
                peopleLocationUC.Show();
            }
            
        } 
        /// <summary>
        /// 鼠标移出Feature，则隐藏点位的详细信息
        /// </summary>
        void lhEarthMap_FeatureMouseHoverOut(object sender, LhFeatureMouseEventArgs e)
        {
            // Hides the card when the cursor leaves any feature, not only device icons.
            peopleLocationUC.Hide();
        }
        /// <summary>
        /// 鼠标右键事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void lhEarthMap_FeatureRightClick(object sender, LhFeatureMouseEventArgs e)
        {
            // Right-clicking a device icon opens the menu at the cursor with the device's gpsid
            // and gpstype. Its three choices come back through the handlers below.
            if (e.Feature is LocationDTO)
            {
                LocationDTO dto = (LocationDTO)e.Feature;
                LhCoordinate coord = e.CursorCoord;
                locationEditForm.Location = Control.MousePosition;
                locationEditForm.gpsid = dto.Gpsid;
                locationEditForm.gpstype = dto.Gpstype;
                locationEditForm.Show();
            }
        }
        #region locationEditForm事件处理(位置移动，编辑人员信息，历史轨迹)
        /// <summary>
        /// Each menu choice raises its own event, and each handler reads the device from e.gpsid.
        /// Paired with removeLocationEditFormEvent.
        /// </summary>
        private void addLocationEditFormEvent()
        {
            locationEditForm.labelMoveClickEvent += new LocationEditForm.LabelMoveClickEvent(locationEditForm_labelMoveClickEvent);
            locationEditForm.labelEditClickEvent += new LocationEditForm.LabelEditClickEvent(locationEditForm_labelEditClickEvent);
            locationEditForm.labelHistoryClickEvent += new LocationEditForm.LabelHistoryClickEvent(locationEditForm_labelHistoryClickEvent);
        }
        private void removeLocationEditFormEvent()
        {
            locationEditForm.labelMoveClickEvent -= new LocationEditForm.LabelMoveClickEvent(locationEditForm_labelMoveClickEvent);
            locationEditForm.labelEditClickEvent -= new LocationEditForm.LabelEditClickEvent(locationEditForm_labelEditClickEvent);
            locationEditForm.labelHistoryClickEvent -= new LocationEditForm.LabelHistoryClickEvent(locationEditForm_labelHistoryClickEvent);
        }

        void locationEditForm_labelMoveClickEvent(object sender, LocationEditFormEventArgs e)
        {
            // Both popups are hidden so they do not cover the icon while it is moved.
            locationEditForm.Hide();
            peopleLocationUC.Hide();
            // Fetches the feature again by gpsid. The cast assumes the menu was opened for an icon
            // that is still on locationlayer.
            currentLocationFeature = (LocationDTO)locationlayer.GetFeature(e.gpsid);
            // The flag is set before StartMove, so the next right click on empty map offers the
            // stop menu.
            locationIsMoving = true;
            currentLocationFeature.StartMove();
        }

        void locationEditForm_labelEditClickEvent(object sender, LocationEditFormEventArgs e)
        {
            locationEditForm.Hide();
            peopleLocationUC.Hide();
            // Opens a modal editor for the device; the call blocks until the editor closes.
            PeopleInfoForm framePeopleInfo = new PeopleInfoForm(e.gpsid);
            framePeopleInfo.StartPosition = FormStartPosition.CenterScreen;
            framePeopleInfo.ShowDialog();
        }

        void locationEditForm_labelHistoryClickEvent(object sender, LocationEditFormEventArgs e)
        {
            locationEditForm.Hide();
            peopleLocationUC.Hide();
            // The panel keeps the gpsid. Its query event later delivers a comma-joined gpsid,
            // start time and end time, which queryHistoryUC_buttonQueryHistoryClickEvent splits.
            queryHistoryUC.gpsid = e.gpsid;
            // Parented to the map and brought to front so it is drawn above the map's other child
            // controls.
            queryHistoryUC.Parent = LHGis.lhEarthMap;
            queryHistoryUC.BringToFront();
            queryHistoryUC.Show();
        }
        #endregion

        #region 地球上右击事件，用来结束点位移动

        void lhEarthMap_MapRightClick(object sender, LhMapMouseEventArgs e)
        {
            // Right clicks on empty map do nothing unless a point is being moved.
            if (locationIsMoving)
            {
                locationStopEditForm.Location = Control.MousePosition;
                locationStopEditForm.Show();
            }
        }
        private void addLocationStopEditFormEvent()
        {
            // The single stop event ends the move started in locationEditForm_labelMoveClickEvent.
            locationStopEditForm.labelStopMoveClickEvent += new LocationStopEditForm.LabelStopMoveClickEvent(locationStopEditForm_labelStopMoveClickEvent);
        }
        private void removeLocationStopEditFormEvent()
        {
            locationStopEditForm.labelStopMoveClickEvent -= new LocationStopEditForm.LabelStopMoveClickEvent(locationStopEditForm_labelStopMoveClickEvent);
        }

        void locationStopEditForm_labelStopMoveClickEvent(object sender, LocationEditFormEventArgs e)
        {
            // Clears the flag first, so later right clicks stop offering the menu. StopMove(true)
            // then ends the move on the feature saved when the move started.
            locationIsMoving = false;
            locationStopEditForm.Hide();
            currentLocationFeature.StopMove(true);
        }
        #endregion

        #region 气泡按钮相关事件
        void lhEarthMap_GlobeBalloonButtonClick(object sender, LhBalloonButtonClickEventArgs e)
        {
            // ButtonId tells which balloon button was pressed; ButtonParameter holds that button's
            // argument string.
            if ("showVedio".Equals(e.ButtonId))
            {
                //解决服务器上Rstp转发缓存的情况
                string vedioPara= e.ButtonParameter.Replace("&", " ");
                // Ampersands become spaces, so each field reaches ShowVideo.exe as a separate
                // command line argument. The project's serverForPower value and the literal
                // newVideo are appended after them.
                vedioPara += " " + StaticUtil.lhproject.serverForPower + " newVideo";
                //播放视频监控
                StaticUtil.runEXE(AppDomain.CurrentDomain.BaseDirectory + "\\ShowVideo.exe", vedioPara);
            }
            else if ("sendMessage".Equals(e.ButtonId) || "sendVoice".Equals(e.ButtonId))
            {
                // One form serves both buttons. Only the window title differs, and the parameter
                // is passed unchanged.
                SendVoiceForm sendVoice = new SendVoiceForm(e.ButtonParameter);
                sendVoice.StartPosition = FormStartPosition.CenterScreen;
                if ("sendMessage".Equals(e.ButtonId))
                {
                    sendVoice.Text = "发送信息";
                }
                else if ("sendVoice".Equals(e.ButtonId))
                {
                    sendVoice.Text = "发送语音";
                }
                // Modal, so the module waits until the form closes.
                sendVoice.ShowDialog();
            }
        }
        #endregion
        #endregion



        #region 点击点位事件
        /// <summary>
        /// 左击弹出气泡事件，如果是视频点位，则用HTML显示包括点位信息的气泡，否则用默认方式
        /// </summary>
        private void lhEarth_FeatureLeftClick(object sender,LhFeatureMouseEventArgs e)
        {
            // Device icons get HTML balloons. Video devices (gpstype 3) use VedioHTML; other types
            // use LocationHTML, which also receives the type.
            if (e.Feature is LocationDTO)
            {
                LocationDTO dto = (LocationDTO)e.Feature;
                LhCoordinate coord = dto.Coord;
                string  htmlStr = "";
                if (dto.Gpstype == 3)
                {
                    htmlStr = VedioHTML.getVedioHtml(dto.Gpsid);
                }
                else
                {
                    htmlStr = LocationHTML.getLocationHtmlCode(dto.Gpsid, dto.Gpstype);
                }

                // The balloon is anchored at the icon's stored coordinate, not at the click point.
                LHGis.lhEarthMap.ShowGlobeBrowserBalloon2(htmlStr, coord);

            }
            else if (e.Feature is HistoryTrackAnnotationDTO)
            {
                // History labels carry their gpsid and time, so the balloon describes that
                // particular track point.
                HistoryTrackAnnotationDTO dto = (HistoryTrackAnnotationDTO)e.Feature;
                LhCoordinate coord = dto.Coord;
                String htmlStr = LocationHTML.getLocationHtmlCodeForPath(dto.Gpsid, dto.Tm);
                LHGis.lhEarthMap.ShowGlobeBrowserBalloon2(htmlStr, coord);
            }
        }
        #endregion

        #region 历史轨迹

        #region 历史轨迹
        private void addQueryHistoryUCEvent()
        {
            // Query and close events of the shared history panel; paired with
            // removeQueryHistoryUCEvent.
            queryHistoryUC.buttonQueryHistoryClickEvent += new QueryHistoryUC.ButtonQueryHistoryClickEvent(queryHistoryUC_buttonQueryHistoryClickEvent);
            queryHistoryUC.buttonCloseHistoryClickEvent += new QueryHistoryUC.ButtonCloseHistoryClickEvent(queryHistoryUC_buttonCloseHistoryClickEvent);
        }
        private void removeQueryHistoryUCEvent()
        {
            queryHistoryUC.buttonQueryHistoryClickEvent -= new QueryHistoryUC.ButtonQueryHistoryClickEvent(queryHistoryUC_buttonQueryHistoryClickEvent);
            queryHistoryUC.buttonCloseHistoryClickEvent -= new QueryHistoryUC.ButtonCloseHistoryClickEvent(queryHistoryUC_buttonCloseHistoryClickEvent);
        }

        private void queryHistoryUC_buttonCloseHistoryClickEvent(object sender, EventArgs e)
        {
            // Closing clears both track layers, removing the lines, labels and time tips of the
            // last query.
            queryHistoryUC.Hide();
            historytracklayer.RemoveAllFeatures();
            historytrackpointlayer.RemoveAllFeatures();
        }

        private void queryHistoryUC_buttonQueryHistoryClickEvent(object sender, LocationEditFormEventArgs e)
        {
            // Earlier results are cleared before new data is loaded, so the new track starts on
            // empty layers.
            historytracklayer.RemoveAllFeatures();
            historytrackpointlayer.RemoveAllFeatures();
            // values needs three elements; drawHistoryTrackFromLocal indexes 0, 1 and 2.
            String[] values = e.gpsid.Split(',');//gpsId，startTime,endTime
            // StaticUtil.isNetwork picks the source. The network path also stores the rows
            // locally; the local path reads from gpspath.
            if (StaticUtil.isNetwork())
            {
                drawHistoryTrackFromNetwork(values);
            }
            else
            {
                drawHistoryTrackFromLocal(values);
            }

        }

        private void drawHistoryTrackFromNetwork(String[] values)
        {
            // Downloads the track rows for the gpsid and time range as string dictionaries. A null
            // or empty result draws nothing and stores nothing.
            List<Dictionary<String, String>> listDics = DownLoadData.downLoadDatas(values, GlobalConstant.HistoryTrackTableName);
            //保存到本地
            //保存到轨迹界面
            if (listDics != null && listDics.Count > 0)
            {
                List<HistoryTrackPointDTO> list = new List<HistoryTrackPointDTO>();
                for (int i = 0; i < listDics.Count; i++)
                {
                    Dictionary<String, String> dic = listDics[i];
                    // Rows with blank or zero latitude or longitude are left out of the drawing
                    // but are still saved below.
                    if (!String.IsNullOrWhiteSpace(dic["latitude"].ToString()) && !String.IsNullOrWhiteSpace(dic["longitude"].ToString()) && CommonUtils.objectToDouble(dic["latitude"], 0) != 0 && CommonUtils.objectToDouble(dic["longitude"], 0) != 0)
                    {
                        // A row that throws while being converted, for example one lacking the
                        // gpsid, multitype or tm key, is skipped; the remaining rows are still
                        // used.
                        try
                        {
                            HistoryTrackPointDTO dto = new HistoryTrackPointDTO();
                            dto.gpsid = dic["gpsid"].ToString();
                            dto.lat = CommonUtils.objectToDouble(dic["latitude"], 0);
                            dto.lon = CommonUtils.objectToDouble(dic["longitude"], 0);
                            // multitype 1 or 3 becomes a picture point and 2 or 4 a video point;
                            // anything else is a plain point (0). mergeHistoryTrackPoint always
                            // keeps types 1 and 2.
                            if ("1".Equals(dic["multitype"]) || "3".Equals(dic["multitype"]))
                            {
                                dto.mutiType = 1;   //图片
                            }
                            else if ("2".Equals(dic["multitype"]) || "4".Equals(dic["multitype"]))
                            {
                                dto.mutiType = 2;       //视频
                            }
                            else
                            {
                                dto.mutiType = 0;       //文字点
                            }

                            dto.tm = dic["tm"];

                            list.Add(dto);
                        }
                        catch (Exception)
                        {
                            
                        }
                    }


                }
                // Saves every downloaded row, including those without coordinates. This step
                // changes listDics in place.
                saveHistoryTrackToLocalDb(listDics);
                // The list keeps the download order, and the track is drawn in that order.
                drawHistoryTrackCommon(list);
            }
        }

        private void saveHistoryTrackToLocalDb(List<Dictionary<String, String>> listDics)
        {
            // Order matters. saveMulti first copies the rows, then strips mediaindex and filepath
            // from listDics itself and drops its gpsid/tm duplicates. Only those reduced rows are
            // upserted by the next line.
            saveMulti(listDics, GlobalConstant.HistoryTrackTableName);
            saveDataToDatabase(listDics, GlobalConstant.HistoryTrackTableName);
        }

        #region 保存数据到本地数据库
        private void saveDataToDatabase(List<Dictionary<string, string>> listDics, string tableName)
        {
            // Builds one statement per row and runs each separately. The UPDATE or INSERT choice
            // for every row is made while the list is built, before any statement runs.
            List<string> sqls = getSingleTableDataSql(listDics, tableName);
            if (sqls != null && sqls.Count > 0)
            {
                foreach (string sql in sqls)
                {
                    LHSql.ExecuteNoneResult(sql);
                }
            }
        }

        /// <summary>
        /// 根据主键判断记录是否存在，存在则生成update语句，否则生成insert语句
        /// </summary>
        private List<string> getSingleTableDataSql(List<Dictionary<string, string>> listDics, string tableName)
        {
            List<string> sqls = new List<string>();
            // Primary key columns are read once per table and lowercased. They are compared
            // case-sensitively with the dictionary keys, so row keys must be lowercase to be
            // recognized.
            List<string> pks = getPksByTableName(tableName);
            foreach (Dictionary<string, string> dic in listDics)
            {
                // Example: with pks [gpsid, tm], a stored row {gpsid:A, tm:t1, latitude:25.1}
                // produces an UPDATE setting latitude. A row not found, or one lacking a key
                // column, produces an INSERT of all its columns.
                bool isExist = isExistRecordByPK(dic, tableName, pks);
                if (isExist)
                {
                    string updateSql = getSingleRecordUpdateSql(dic, tableName, pks);
                    sqls.Add(updateSql);
                }
                else
                {
                    string insertSql = getSingleRecordInsertSql(dic, tableName);
                    sqls.Add(insertSql);
                }
            }
            return sqls;
        }

        private bool isExistRecordByPK(Dictionary<string, string> dic, string tableName, List<string> pks)
        {
            // Backticks quote identifiers in the MySQL dialect, which SHOW COLUMNS also belongs
            // to.
            string leftQuote = "`";
            string rightQuote = "`";
            StringBuilder where = new StringBuilder();
            if (pks != null && pks.Count > 0)
            {
                // Every primary key column must appear in the row. The first missing one makes the
                // row count as new.
                foreach (string pk in pks)
                {
                    bool found = false;
                    foreach (KeyValuePair<string, string> pair in dic)
                    {
                        if (pk.Equals(pair.Key))
                        {
                            found = true;
                            if (where.Length > 0)
                            {
                                where.Append(" and ");
                            }
                            where.Append(leftQuote).Append(pk).Append(rightQuote).Append("='").Append(escapeSqlValue(pair.Value)).Append("'");
                        }
                    }
                    if (!found)
                    {
                        return false;
                    }
                }
            }
            // Example: pks [gpsid, tm] give where `gpsid`='A' and `tm`='t1'. The row exists when
            // the query returns any value.
            string sql = "select * from " + leftQuote + tableName + rightQuote + " where " + where.ToString();
            // A null result from GetSingleValue is read as no match.
            object result = LHSql.GetSingleValue(sql);
            if (result == null)
            {
                return false;
            }
            return true;
        }

        private string getSingleRecordUpdateSql(Dictionary<string, string> dic, string tableName, List<string> pks)
        {
            StringBuilder setPart = new StringBuilder();
            StringBuilder where = new StringBuilder();
            string leftQuote = "`";
            string rightQuote = "`";
            // Each column goes to exactly one part. Key columns go into WHERE with the escaped raw
            // value; the rest go into SET through addSigleQuote, which also turns empty values
            // into SQL null.
            foreach (KeyValuePair<string, string> pair in dic)
            {
                bool isPk = false;
                foreach (string pk in pks)
                {
                    if (pk.Equals(pair.Key))
                    {
                        isPk = true;
                        if (where.Length > 0)
                        {
                            where.Append(" and ");
                        }
                        where.Append(leftQuote).Append(pk).Append(rightQuote).Append("='").Append(escapeSqlValue(pair.Value)).Append("'");
                        // Stops at the first matching key, so a column is placed in WHERE only
                        // once.
                        break;
                    }
                }
                if (!isPk)
                {
                    if (setPart.Length > 0)
                    {
                        setPart.Append(",");
                    }
                    setPart.Append(leftQuote).Append(escapeSqlIdentifier(pair.Key)).Append(rightQuote).Append("=").Append(addSigleQuote(pair.Value));
                }
            }
            // Example: {gpsid:A, tm:t1, latitude:25.1, remark:''} with pks [gpsid, tm] on table T
            // gives update `T` set `latitude`='25.1',`remark`=null where `gpsid`='A' and
            // `tm`='t1'.
            return "update " + leftQuote + tableName + rightQuote + " set " + setPart.ToString() + " where " + where.ToString();
        }

        private string getSingleRecordInsertSql(Dictionary<string, string> dic, string tableName)
        {
            StringBuilder sql = new StringBuilder("INSERT INTO ");
            StringBuilder columns = new StringBuilder();
            StringBuilder values = new StringBuilder();
            string leftQuote = "`";
            string rightQuote = "`";
            foreach (KeyValuePair<string, string> pair in dic)
            {
                // Each part starts with a comma, and Substring(1) below removes the first one. The
                // row therefore needs at least one entry, because Substring(1) on an empty string
                // throws.
                columns.Append(",").Append(leftQuote).Append(escapeSqlIdentifier(pair.Key)).Append(rightQuote);
                values.Append(",").Append(addSigleQuote(pair.Value));
            }
            // Example: {gpsid:A, tm:t1} on table T gives INSERT INTO `T` (`gpsid`,`tm`)
            // VALUES('A','t1').
            sql.Append(leftQuote).Append(tableName).Append(rightQuote).Append(" (").Append(columns.ToString().Substring(1)).Append(") VALUES(").Append(values.ToString().Substring(1)).Append(")");
            return sql.ToString();
        }

        private string addSigleQuote(string value)
        {
            // Null and empty strings become the unquoted keyword null, so empty downloaded fields
            // are stored as NULL rather than ''.
            if (value == null || "".Equals(value))
            {
                return "null";
            }
            // JSON escapes are undone before SQL escaping. For example, a\"b's becomes a"b's, then
            // a"b''s, and is returned as 'a"b''s'.
            return "'" + escapeSqlValue(replaceJsonSpecailCharacterForDown(value)) + "'";
        }

        /// <summary>
        /// 转义SQL字符串中的反斜杠和单引号
        /// </summary>
        private string escapeSqlValue(string value)
        {
            if (value == null)
            {
                return null;
            }
            // Doubles backslashes, which MySQL string literals treat as escapes, and single
            // quotes. For example, C:\a becomes C:\\a and it's becomes it''s.
            return value.Replace("\\", "\\\\").Replace("'", "''");
        }

        /// <summary>
        /// 转义反引号包围的列名中的反引号
        /// </summary>
        private string escapeSqlIdentifier(string name)
        {
            if (name == null)
            {
                return null;
            }
            // A backtick inside a name is doubled so it stays inside the quoted identifier: a`b
            // becomes a``b.
            return name.Replace("`", "``");
        }

        /// <summary>
        /// 还原下载数据中的Json转义字符
        /// </summary>
        private string replaceJsonSpecailCharacterForDown(string value)
        {
            if (value == null)
            {
                return null;
            }
            // Undoes three JSON escapes in this order: \\ to \, then \" to ", then \/ to /. For
            // example, x\/y\"z becomes x/y"z.
            value = value.Replace("\\\\", "\\");
            value = value.Replace("\\\"", "\"");
            value = value.Replace("\\/", "/");
            return value;
        }

        /// <summary>
        /// 获取表的主键列（小写）
        /// </summary>
        private List<string> getPksByTableName(string targerTabelName)
        {
            List<string> pks = new List<string>();
            // MySQL SHOW COLUMNS returns one row per column. Key is PRI for primary key columns,
            // and Field holds the column name.
            string sql = " SHOW COLUMNS FROM `" + targerTabelName + "`";
            DataTable dt = LHSql.GetDataTable(sql);
            if (dt == null || dt.Rows.Count == 0)
            {
                // Returns an empty list when the table reports no columns.
                return pks;
            }
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow dr = dt.Rows[i];
                if ("PRI".Equals(dr["Key"].ToString()))
                {
                    pks.Add(dr["Field"].ToString().ToLower());
                }
            }
            return pks;
        }
        #endregion

        #region 保存多媒体表数据
        private void saveMulti(List<Dictionary<string, string>> listDics, string tableName)
        {
            // The JSON round trip builds new dictionaries, so removals on listDics below do not
            // affect list, and the reverse.
            List<Dictionary<string, string>> list = this.listClone<Dictionary<string, string>>(listDics);
            // Removes the media columns from the caller's rows; saveHistoryTrackToLocalDb passes
            // these changed rows on to saveDataToDatabase.
            for (int i = 0; i < listDics.Count; i++)
            {

                listDics[i].Remove("mediaindex");
                listDics[i].Remove("filepath");
            }
            // Then drops later rows that repeat a gpsid and tm pair.
            removeWaringMediaRepeatData(listDics);
            // The copy keeps only rows with a media index. Each row must contain the mediaindex
            // key, or the indexer throws.
            removeEmptyValueForMuti(list);
            if (list != null && list.Count > 0)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    // roleid is dropped from the media rows before they are upserted into the same
                    // table name.
                    list[i].Remove("roleid");

                }
                saveDataToDatabase(list, tableName);
            }
        }

        private void removeEmptyValueForMuti(List<Dictionary<string, string>> list)
        {
            for (int i = 0; i < list.Count; i++)
            {
                // Removing at i and stepping back re-checks the element that moved into slot i:
                // rows [x, '', '', y] end as [x, y].
                if (string.IsNullOrWhiteSpace(list[i]["mediaindex"]))
                {
                    list.RemoveAt(i);
                    --i;
                }
            }
        }

        private void removeWaringMediaRepeatData(List<Dictionary<string, string>> list)
        {
            // Keeps the first row of each gpsid and tm pair: (A,10:00),(A,10:00),(B,10:00) keeps
            // the first and third. Every row needs both keys.
            for (int i = 0; i < list.Count; i++)
            {
                string gpsid1 = list[i]["gpsid"];  //gpsid
                string gpsid2 = list[i]["tm"];  //tm
                for (int j = i + 1; j < list.Count; j++)
                {
                    if (gpsid1.Equals(list[j]["gpsid"]) && gpsid2.Equals(list[j]["tm"]))
                    {
                        // Decrementing j makes the next pass test the row that moved into slot j.
                        list.RemoveAt(j);
                        --j;
                    }
                }
            }

        }
        #endregion



        private List<T> listClone<T>(Object List)
        {
            // Deep copy through Json.NET serialization; T must survive a JSON round trip, as
            // string dictionaries do.
            string json = JsonConvert.SerializeObject(List);
            return JsonConvert.DeserializeObject<List<T>>(json);
        }

        private void drawHistoryTrackFromLocal(String[] values)
        {
            // Selects an inclusive time range for one gpsid in the current project, sorted by tm
            // because the track is drawn in list order. The three inputs are escaped before being
            // put inside quotes.
            string sql = "select gpsid,tm,latitude,longitude,multiType from gpspath where gpsid='" + escapeSqlValue(values[0])
                            + "' and sysid='" + GlobalConstant.ProjectID + "' and tm>='" + escapeSqlValue(values[1])
                            + "' and tm<='" + escapeSqlValue(values[2]) + "' order by tm";
            DataTable dt = LHSql.GetDataTable(sql);
            if (dt != null && dt.Rows.Count > 0)
            {
                List<HistoryTrackPointDTO> list = new List<HistoryTrackPointDTO>();
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DataRow dr = dt.Rows[i];
                    // Applies the same coordinate filter and type mapping as the network path,
                    // reading the multiType column.
                    if (!String.IsNullOrWhiteSpace(dr["latitude"].ToString()) && !String.IsNullOrWhiteSpace(dr["longitude"].ToString()) && CommonUtils.objectToDouble(dr["latitude"], 0) != 0 && CommonUtils.objectToDouble(dr["longitude"], 0) != 0)
                    {
                        HistoryTrackPointDTO dto = new HistoryTrackPointDTO();
                        dto.gpsid = dr["gpsid"].ToString();
                        dto.lat = CommonUtils.objectToDouble(dr["latitude"], 0);
                        dto.lon = CommonUtils.objectToDouble(dr["longitude"], 0);
                        if ("1".Equals(dr["multiType"].ToString()) || "3".Equals(dr["multiType"].ToString()))
                        {
                            dto.mutiType = 1;   //图片
                        }
                        else if ("2".Equals(dr["multiType"].ToString()) || "4".Equals(dr["multiType"].ToString()))
                        {
                            dto.mutiType = 2;       //视频
                        }
                        else
                        {
                            dto.mutiType = 0;       //文字点
                        }
                        dto.tm = dr["tm"].ToString();
                        list.Add(dto);
                    }
                }
                drawHistoryTrackCommon(list);
            }
        }

        private void drawHistoryTrackCommon(List<HistoryTrackPointDTO> list)
        {
            // A track needs two points for a segment. With fewer, nothing is drawn and the cleared
            // layers stay empty.
            if (list.Count < 2)
            {
                return;
            }
            //合并list所有点位，筛选条件是距离小于GlobalConstant.historyTrackPointDistance米
            List<HistoryTrackPointDTO> newList = mergeHistoryTrackPoint(list);
            //判断要画轨迹的点位个数了
            if (newList.Count < 2)
            {
                // Merging can shrink the list; a device that never moved leaves only its start
                // point, so the check is repeated.
                return;
            }

            //添加序号标识
            addHistoryTrackText(newList);
            //设置视角范围
            LHGis.lhEarthMap.FlyToViewExtent(calcMaxMinLonLat(newList));
            //推进渲染线和点位
            drawHistoryTrackLineAndPointTimer(newList);
        }

        /// <summary>
        /// 用定时器逐个添加轨迹线（2个点的线）和轨迹点位（每次只显示第i个点位）
        /// </summary>
        /// <param name="list"></param>
        private void drawHistoryTrackLineAndPointTimer(List<HistoryTrackPointDTO> list)
        {
            // The list, steps and index are fields because t_Tick reads them between ticks. The
            // caller only gets here with at least 2 points, so the divisions below do not divide
            // by zero.
            this.historyTrackPointList = list;
            //每条线的颜色相差值
            this.colorNum = 255d / (historyTrackPointList.Count - 1);
            //每条线的宽度加粗值
            this.lineWidthNum = 7d / (historyTrackPointList.Count - 1);
            // Example with 6 points: colorNum is 51 and lineWidthNum 1.4. Segments 1 to 5 get
            // widths 2, 2, 4, 5 and 6 after clamping, and colors from (204,204,255) to (0,0,255).
            this.historyTrackPointListIndex = 0;
            // A timer left from an earlier query is stopped and disposed, so two animations do not
            // draw into the layers at the same time.
            if (t1 != null)
            {
                t1.Stop();
                t1.Dispose();
            }
            t1 = new Timer();
            t1.Tick += new EventHandler(t_Tick);
            t1.Enabled = true;
            // One point per 500 ms, so a 6-point track takes about 3 seconds to finish.
            t1.Interval = 500;//这里时间定义线程执行的时间间隔，以毫秒为单位
            t1.Start();
        }

        void t_Tick(object sender, EventArgs e)
        {
            // Stopped at the start of each tick and restarted at the end, so the interval counts
            // from the end of the drawing work.
            t1.Stop();
            // Index 0 has no previous point, so only the start label and its time tip are drawn.
            if (historyTrackPointListIndex == 0)
            {
                drawSingleGlobeAnnotation(historyTrackPointList[historyTrackPointListIndex], historytrackpointlayer);
                drawSingleGlobeAnnotationTip(historyTrackPointList[historyTrackPointListIndex], historytrackpointlayer);
            }
            else
            {
                // Later indexes draw the segment from the previous point, then that point's label
                // and tip.
                drawSingleHistoryTrackLine(historyTrackPointList, historyTrackPointListIndex, lineWidthNum, colorNum);
                drawSingleGlobeAnnotation(historyTrackPointList[historyTrackPointListIndex], historytrackpointlayer);
                drawSingleGlobeAnnotationTip(historyTrackPointList[historyTrackPointListIndex], historytrackpointlayer);
            }
            historyTrackPointListIndex++;
            // After the last point the timer is disposed and cleared. A null t1 then tells the
            // next query that there is nothing to stop.
            if (historyTrackPointListIndex >= historyTrackPointList.Count)
            {
                t1.Dispose();
                t1 = null;
                return;

            }
            t1.Start();
        }


        private void drawSingleHistoryTrackLine(List<HistoryTrackPointDTO> list, int i, double lineWidthNum, double colorNum)
        {
            List<LhCoordinate> points = new List<LhCoordinate>();
            points.Add(new LhCoordinate(list[i - 1].lat, list[i - 1].lon, 0));
            points.Add(new LhCoordinate(list[i].lat, list[i].lon, 0));
            // Width grows with i within 2 to 6, and red and green fall from near 255 toward 0, so
            // segments shade from pale toward pure blue along the track.
            int linewidth = getLineWidth((int)(i * lineWidthNum));
            Color lineColor = Color.FromArgb(255 - (int)(i * colorNum), 255 - (int)(i * colorNum), 255);
            drawSingleHistoryTrackLine(historytracklayer, points, linewidth, lineColor);
        }

        /// <summary>
        /// 绘制历史轨迹线，是一段段有颜色有宽度的线
        /// </summary>
        /// <param name="list"></param>
        private void drawHistoryTrackLine(List<HistoryTrackPointDTO> list)
        {
            //每条线的颜色相差值
            double colorNum = 255d / (list.Count - 1);
            //每条线的宽度加粗值
            double lineWidthNum = 7d / (list.Count - 1);

            // Draws all segments at once, with the same width and color steps as the timer path;
            // segment i joins points i-1 and i.
            for (int i = 1; i < list.Count; i++)
            {
                List<LhCoordinate> points = new List<LhCoordinate>();
                points.Add(new LhCoordinate(list[i - 1].lat, list[i - 1].lon, 0));
                points.Add(new LhCoordinate(list[i].lat, list[i].lon, 0));
                int linewidth = getLineWidth((int)(i * lineWidthNum));
                Color lineColor = Color.FromArgb(255 - (int)(i * colorNum), 255 - (int)(i * colorNum), 255);
                drawSingleHistoryTrackLine(historytracklayer, points, linewidth, lineColor);
            }
        }

        /// <summary>
        /// 获取线宽参数，太细和太宽要加以限定
        /// </summary>
        private int getLineWidth(int width)
        {
            // Example: 1 becomes 2, 4 stays 4, and 7 becomes 6.
            if (width < 2)
            {
                return 2;
            }
            else if (width > 6)
            {
                return 6;
            }
            else
            {
                return width;
            }
        }

        /// <summary>
        /// 绘制历史路径的各个线（至少两个点）
        /// </summary>
        /// <param name="list"></param>
        private void drawSingleHistoryTrackLine(LhRenderableLayer layer, List<LhCoordinate> list, int linewidth, Color lineColor)
        {
            // A two-point polyline that follows the terrain, with the same width whether
            // highlighted or not.
            LhPolylineOptimized line = new LhPolylineOptimized(list);
            line.LineWidth = linewidth;
            line.LineWidthHilight = linewidth;
            line.LineColor = lineColor;
            line.LineStyle = LhLineStyle.Solid;
            line.FollowTerrain = true;
            layer.AddFeature(line);
        }

        /// <summary>
        /// 绘制历史轨迹点（红点）以及提示文字
        /// </summary>
        private void drawHistoryTrackPoint(List<HistoryTrackPointDTO> list)
        {
            // Draws every label and tip at once, without the timer.
            for (int i = 0; i < list.Count; i++)
            {
                drawSingleGlobeAnnotation(list[i], historytrackpointlayer);
                drawSingleGlobeAnnotationTip(list[i], historytrackpointlayer);
            }
        }


        private void drawSingleGlobeAnnotation(HistoryTrackPointDTO dto, LhAnnotationLayer layer)
        {
            LhCoordinate coord = new LhCoordinate(dto.lat, dto.lon, 0);
            // HistoryTrackAnnotationDTO carries gpsid and tm, so a left click can show the balloon
            // for this point.
            HistoryTrackAnnotationDTO otherLhAnnotation = new HistoryTrackAnnotationDTO(coord, dto.gpsid, dto.tm);
            otherLhAnnotation.AlwaysOnTop = true;
            otherLhAnnotation.ShowLeader = false;
            otherLhAnnotation.BorderColor = Color.White;    //边框颜色
            otherLhAnnotation.TextFont = new Font("宋体", 12, FontStyle.Bold);  //标注中的文本字体
            otherLhAnnotation.Insets = 3;
            otherLhAnnotation.FrameShape = LhFrameShape.Cloud;//标注框形状  //不支持DropShadow…，可以用Rectangle代替。Balloon不支持
            otherLhAnnotation.Text = dto.text;      //1,2,3,4,5,6
            otherLhAnnotation.TextColor = Color.White;  //标注中的文本字体颜色
            otherLhAnnotation.DrawOffsetX = -3;        //绘制位置相对坐标偏移量 X为负左移，X为正右移,Y为负下移，Y为正上移
            otherLhAnnotation.DrawOffsetY = -10;          //绘制位置相对坐标偏移量  X为负左移，X为正右移,Y为负下移，Y为正上移

            // The background follows the type set by mergeHistoryTrackPoint and
            // addHistoryTrackText. It is black for plain, picture and video points, green for the
            // start (3), red for the end (4) and orange for a dwell (5).
            if (dto.mutiType == 0 || dto.mutiType == 1 || dto.mutiType == 2)
            {
                otherLhAnnotation.BackgroundColor = Color.Black;
            }
            else if (dto.mutiType == 3) //起
            {
                otherLhAnnotation.BackgroundColor = Color.Green;
            }
            else if (dto.mutiType == 4) //终
            {
                otherLhAnnotation.BackgroundColor = Color.Red;
            }
            else if (dto.mutiType == 5) //滞留
            {
                otherLhAnnotation.BackgroundColor = Color.FromArgb(255, 153, 102);
            }

            layer.AddGlobeAnnotation(otherLhAnnotation);
        }

        private void drawSingleGlobeAnnotationTip(HistoryTrackPointDTO dto, LhAnnotationLayer layer)
        {
            LhCoordinate coord = new LhCoordinate(dto.lat, dto.lon, 0);
            // Frameless text showing tipTm, which is the HH:mm time or, for dwell points, the
            // dwell text. It is offset 10 up while the label is offset 10 down, keeping the two 20
            // apart.
            LhGlobeAnnotation LhAnnotation = new LhGlobeAnnotation(coord);
            LhAnnotation.AlwaysOnTop = true;
            LhAnnotation.ShowLeader = false;
            LhAnnotation.Insets = 3;
            LhAnnotation.FrameShape = LhFrameShape.None;//标注框形状  //不支持DropShadow…，可以用Rectangle代替。Balloon不支持
            LhAnnotation.Text = dto.tipTm;
            LhAnnotation.DrawOffsetX = -3;        //绘制位置相对坐标偏移量 X为负左移，X为正右移,Y为负下移，Y为正上移
            LhAnnotation.DrawOffsetY = 10;          //绘制位置相对坐标偏移量  X为负左移，X为正右移,Y为负下移，Y为正上移
            // Dwell tips use larger yellow text so they stand out from the green time tips.
            if (dto.mutiType == 5)  //滞留
            {
                LhAnnotation.TextColor = Color.Yellow;        //标注中的文本字体颜色
                LhAnnotation.TextFont = new Font("宋体", 14, FontStyle.Bold);  //标注中的文本字体
            }
            else
            {
                LhAnnotation.TextColor = Color.FromArgb(0, 250, 0);        //标注中的文本字体颜色
                LhAnnotation.TextFont = new Font("宋体", 11, FontStyle.Bold);  //标注中的文本字体
            }
            layer.AddGlobeAnnotation(LhAnnotation);
        }

        /// <summary>
        /// 然后合并list所有点位，筛选条件是距离小于GlobalConstant.historyTrackPointDistance米
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        private List<HistoryTrackPointDTO> mergeHistoryTrackPoint(List<HistoryTrackPointDTO> list)
        {
            List<HistoryTrackPointDTO> newList = new List<HistoryTrackPointDTO>();
            if (list.Count < 2)
            {
                return newList;
            }
            // The first point becomes the start (3) and the reference for distances. The input
            // DTOs themselves are changed and reused in the result.
            HistoryTrackPointDTO lastDTO = list[0];
            lastDTO.mutiType = 3;       //开始点
            newList.Add(list[0]);
            double dictance = 0;
            for (int i = 1; i < list.Count; i++)
            {
                // Picture and video points are always kept and never become the distance
                // reference.
                if (list[i].mutiType == 1 || list[i].mutiType == 2)     //视频和图片类型点要显示
                {
                    newList.Add(list[i]);
                    continue;
                }
                //然后拿其余点位和以前的点比较距离
                dictance = CalcLonLat.CalcTwoPointDistance(lastDTO.lat, lastDTO.lon, list[i].lat, list[i].lon);
                //若距离小于某个值则相当于点位滞留，需显示滞留
                if (dictance < GlobalConstant.historyTrackPointDistance)//点位离的太近了
                {
                    // A point close to the reference is dropped. If the last kept point is plain
                    // or already a dwell, and at least 30 minutes have passed since its time, it
                    // becomes a dwell with the duration text.
                    if (newList[newList.Count - 1].mutiType == 0 || newList[newList.Count - 1].mutiType == 5)//距离和上一个距离太近了
                    {
                        // The duration runs from the last kept point's time to this dropped
                        // point's time, so later close points lengthen it. Kept at 10:00, close
                        // points at 10:20 and 10:45 give nothing, then 滞留45分钟.
                        String tipMessage = getTipTime(newList[newList.Count - 1].tm, list[i].tm);
                        if (tipMessage != null)
                        {
                            newList[newList.Count - 1].mutiType = 5;       //滞留点
                            newList[newList.Count - 1].tipTm = tipMessage;
                        }
                    }
                }
                else
                {
                    // A point at least the threshold away is kept and becomes the new reference.
                    newList.Add(list[i]);
                    lastDTO = list[i];
                }
            }
            return newList;
        }

        //计算出滞留时间(两个时间值相差超过半个小时需显示滞留)
        private String getTipTime(String tm1, String tm2)
        {
            DateTime time1 = CommonUtils.dateStringToDate(tm1);
            DateTime time2 = CommonUtils.dateStringToDate(tm2);
            String tip = "";
            long ticks1 = time1.Ticks;
            long ticks2 = time2.Ticks;
            // Ticks are 100-nanosecond units, so dividing by 10000, 1000 and 60 gives whole
            // minutes. Reversed times give a negative count and therefore null.
            long tm = ticks2 - ticks1;

            long minute = tm / 60 / 1000 / 10000;
            // Gaps under 30 minutes are not dwells.
            if (minute < 30)
            {
                return null;
            }
            // Example: 45 gives 45分钟, 90 gives 1小时30分钟, 120 gives 2小时, and 3000 (at least 1440)
            // gives 超过2天.
            if (minute < 60)
            {
                tip = minute + "分钟";
            }
            else if (minute < 1440)
            {
                tip = (minute / 60) + "小时";
                if (minute % 60 > 0)
                {
                    tip += (minute % 60) + "分钟";
                }
            }
            else
            {
                tip = "超过" + (minute / 1440) + "天";
            }

            return "滞留" + tip;
        }

        /// <summary>
        /// 添加顺序排列的文字
        /// </summary>
        private void addHistoryTrackText(List<HistoryTrackPointDTO> list)
        {
            for (int i = 0; i < list.Count; i++)
            {
                // The first and last points are always start and end, overriding any picture,
                // video or dwell type. Other points get 图, 动, ! or their 1-based position in the
                // merged list; a plain point at index 3 is labeled 4.
                if (i == 0)
                {
                    list[i].text = "起";
                    list[i].mutiType = 3;       //开始点
                }
                else if (i == (list.Count - 1))
                {
                    list[i].text = "终";
                    list[i].mutiType = 4;       //结束点
                }
                else if (list[i].mutiType == 1)
                {
                    list[i].text = "图";
                }
                else if (list[i].mutiType == 2)
                {
                    list[i].text = "动";
                }
                else if (list[i].mutiType == 5)
                {
                    list[i].text = "!";
                }
                else
                {
                    list[i].text = (i + 1) + "";
                }
                // Dwell points keep the duration text from mergeHistoryTrackPoint; all others show
                // their time as HH:mm.
                if (list[i].mutiType != 5)
                {
                    list[i].tipTm = CommonUtils.dateStringToString(list[i].tm,"HH:mm");
                }
            }
        }

        #endregion
        #region 绘制历史轨迹辅助函数

        /// <summary>
        /// 计算历史路径的视角范围
        /// </summary>
        /// <param name="newList"></param>
        /// <returns></returns>
        private LhSector calcMaxMinLonLat(List<HistoryTrackPointDTO> newList)
        {
            // Minima start at 9999 and maxima at 0, so the box covers the points when latitude and
            // longitude are positive. For example, (25.0,102.7) and (25.2,102.5) give 25.0 to 25.2
            // by 102.5 to 102.7.
            double minLat = 9999;
            double minLon = 9999;
            double maxLat = 0;
            double maxLon = 0;
            for (int i = 0; i < newList.Count; i++)
            {
                if (newList[i].lat < minLat)
                {
                    minLat = newList[i].lat;
                }
                if (newList[i].lat > maxLat)
                {
                    maxLat = newList[i].lat;
                }
                if (newList[i].lon < minLon)
                {
                    minLon = newList[i].lon;
                }
                if (newList[i].lon > maxLon)
                {
                    maxLon = newList[i].lon;
                }
            }
            // The argument order is min latitude, min longitude, max latitude, max longitude.
            return new LhSector(minLat, minLon, maxLat, maxLon);
        }
        #endregion

        #endregion


        #region 界面加载，下载服务器数据

        #region 绘制点位

        private void drawAllPoint()
        {
            // Clearing first makes every reload start from an empty layer. Only drawNotPhonePoint
            // runs here, reading lhgpsinfo.
            locationlayer.RemoveAllFeatures();
            drawNotPhonePoint();//先绘制手机外的点位
        }

        private void drawPhonePoint()
        {
             // Phones are drawn only for gpstype 0 or 100, from live positions in gpsreal joined
             // to lhgpsinfo and limited to the current project.
             if (gpstype == -1)
            {
                return;
            }
           else
             {
                 if (gpstype == 0 || gpstype == 100)
                 {
                     string sql = "select re.gpsid as gpsid,ginfo.gpstype as gpstype,re.latitude,re.longitude "
                         + " from gpsreal re,lhgpsinfo ginfo where re.gpsid=ginfo.gpsid and ginfo.gpstype=0 and re.sysID='"
                         + GlobalConstant.ProjectID + "'";
                     double[] lonlat = null;
                     DataTable dta = LHSql.GetDataTable(sql);
                     if (dta != null && dta.Rows.Count > 0)
                     {
                         for (int i = 0; i < dta.Rows.Count; i++)
                         {
                             DataRow dr = dta.Rows[i];
                             lonlat = getLonLat(dr, "latitude", "longitude");
                             drawSinglePoint(dr["gpsid"].ToString(), CommonUtils.objectToInt(dr["gpstype"], 0),  lonlat);
                         }
                     }
                    
                }

            }
        }

        //这是所有的其他点位（客户端，电脑终端都有）
        private void drawNotPhonePoint()
        {
            string sql = "";
            // -1 and 0 draw nothing here, because phones are drawn by drawPhonePoint. 100 selects
            // every non-phone type; any other value selects that one type, using lhgpsinfo's
            // stored lat and lon.
            if (gpstype == -1 || gpstype == 0)
            {
                return;
            }
            else if (gpstype == 100)
            {
                sql = "select gpsid,gpstype,lat,lon from lhgpsinfo where gpstype<>0";
            }
            else
            {
                sql = "select gpsid,gpstype,lat,lon from lhgpsinfo where gpstype=" + gpstype;
            }
            
            double[] lonlat = null;
            DataTable dt = LHSql.GetDataTable(sql);
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DataRow dr = dt.Rows[i];
                    // Rows without usable coordinates yield null and are skipped by
                    // drawSinglePoint.
                    lonlat = getLonLat(dr, "lat", "lon");
                    drawSinglePoint(dr["gpsid"].ToString(), CommonUtils.objectToInt(dr["gpstype"], 0), lonlat);
                }
            }

        }
        private void drawSinglePoint(string gpsid, int gpstype, double[] lonlat)
        {
            // lonlat is [latitude, longitude] as returned by getLonLat, which matches the
            // latitude-first LhCoordinate order also used for KML parsing below.
            if (lonlat != null)
            {
                LhCoordinate coord = new LhCoordinate(lonlat[0], lonlat[1], 0);
                LocationDTO otherLhAnnotation = new LocationDTO(coord, gpsid, gpstype);
                string path = "";
                // Type 3 uses the camera icon with a 20,20 image offset; every other type uses the
                // location icon with 10,10.
                if (gpstype==3)
                {
                    path = IconPath + "\\camera.png";
                    otherLhAnnotation.ImageOffset = new Point(20, 20);
                }
                else
                {
                    path = IconPath + "\\location.png";
                    otherLhAnnotation.ImageOffset = new Point(10, 10);
                }
                otherLhAnnotation.ImagePath = path;
                // flyToCurrnetPoint and the move handler find this feature through Id = gpsid.
                otherLhAnnotation.Id = gpsid;
                locationlayer.AddFeature(otherLhAnnotation);
            }
        }

        /// <summary>
        /// 获取数据行中的经纬度，返回[纬度,经度]，无效则返回null
        /// </summary>
        private double[] getLonLat(DataRow row, string latName, string lonName)
        {
            // Both fields must be non-blank and convert to a non-zero number; otherwise the row
            // yields null.
            if (!String.IsNullOrWhiteSpace(row[latName].ToString()) && !String.IsNullOrWhiteSpace(row[lonName].ToString()) && CommonUtils.objectToDouble(row[latName], 0) != 0 && CommonUtils.objectToDouble(row[lonName], 0) != 0)
            {
                double[] lonlat = new double[2];
                lonlat[0] = CommonUtils.objectToDouble(row[latName], 0);
                lonlat[1] = CommonUtils.objectToDouble(row[lonName], 0);
                return lonlat;
            }
            return null;
        }

        /// <summary>
        /// 加载locationlayer图层
        /// </summary>
        public void initMapLayer()
        {
            // The creation branch runs only before the first Load completes, since the layers are
            // static and added to the shared map once.
            if (firstInitMapFlag)
            {
                #region 加载labellocationlayer图层以及其处理方法

                locationlayer = new LhRenderableLayer("locationlayer");
                locationlayer.Id = "iconLayer";
                locationlayer.MinActiveAltitude = GlobalConstant.locationlayerMinActiveAltitude;
                locationlayer.MaxActiveAltitude = GlobalConstant.locationlayerMaxActiveAltitude;
                // Only locationlayer has PickEnabled set here. The feature mouse handlers cast
                // features from it to LocationDTO.
                locationlayer.PickEnabled = true;
                ObdaTor.LHGis.lhEarthMap.Layers.AddRenderableLayer(locationlayer);
                historytracklayer = new LhRenderableLayer("historytracklayer");
                historytracklayer.MinActiveAltitude = GlobalConstant.historytracklayerMinActiveAltitude;
                historytracklayer.MaxActiveAltitude = GlobalConstant.historytracklayerMaxActiveAltitude;
                ObdaTor.LHGis.lhEarthMap.Layers.AddRenderableLayer(historytracklayer);
                // An annotation layer, added with AddAnnotationLayer rather than
                // AddRenderableLayer.
                historytrackpointlayer = new LhAnnotationLayer("historytrackpointlayer");
                historytrackpointlayer.MinActiveAltitude = GlobalConstant.historytrackpointlayerMinActiveAltitude;
                historytrackpointlayer.MaxActiveAltitude = GlobalConstant.historytrackpointlayerMaxActiveAltitude;
                ObdaTor.LHGis.lhEarthMap.Layers.AddAnnotationLayer(historytrackpointlayer);

                #endregion
            }
            else
            {
                // Later loads reuse the static layers and only make locationlayer visible.
                showMapLayer();
            }
        }



        #endregion

        #endregion

        #region 控制地球上图层显示的方法
        /// <summary>
        /// 隐藏在地球上的图层
        /// </summary>
        private void hideMapLayer()
        {
            // Only locationlayer is toggled; the track and boundary layers are left as they are.
            locationlayer.Visible = false;
        }

        /// <summary>
        /// 显示在地球上的图层
        /// </summary>
        private void showMapLayer()
        {
            locationlayer.Visible = true;
        }
        #endregion

        #region 地图界面上的事件
        private void addLhEarthMapEvent()
        {
            // Six handlers on the shared map. removeLhEarthMapEvent must detach the same six, or
            // they keep firing after the module is closed.
            LHGis.lhEarthMap.FeatureLeftClick += new EventHandler<LhFeatureMouseEventArgs>(lhEarth_FeatureLeftClick);//绘制气泡

            LHGis.lhEarthMap.FeatureRightClick += new EventHandler<LhFeatureMouseEventArgs>(lhEarthMap_FeatureRightClick);
            LHGis.lhEarthMap.MapRightClick += new EventHandler<LhMapMouseEventArgs>(lhEarthMap_MapRightClick);
            LHGis.lhEarthMap.FeatureMouseHoverIn += new EventHandler<LhFeatureMouseEventArgs>(lhEarthMap_FeatureMouseHoverIn);
            LHGis.lhEarthMap.FeatureMouseHoverOut += new EventHandler<LhFeatureMouseEventArgs>(lhEarthMap_FeatureMouseHoverOut);
            LHGis.lhEarthMap.GlobeBalloonButtonClick += new EventHandler<LhBalloonButtonClickEventArgs>(lhEarthMap_GlobeBalloonButtonClick);
        }
        private void removeLhEarthMapEvent()
        {
            LHGis.lhEarthMap.FeatureLeftClick -= new EventHandler<LhFeatureMouseEventArgs>(lhEarth_FeatureLeftClick);//绘制气泡

            LHGis.lhEarthMap.FeatureRightClick -= new EventHandler<LhFeatureMouseEventArgs>(lhEarthMap_FeatureRightClick);
            LHGis.lhEarthMap.MapRightClick -= new EventHandler<LhMapMouseEventArgs>(lhEarthMap_MapRightClick);
            LHGis.lhEarthMap.FeatureMouseHoverIn -= new EventHandler<LhFeatureMouseEventArgs>(lhEarthMap_FeatureMouseHoverIn);
            LHGis.lhEarthMap.FeatureMouseHoverOut -= new EventHandler<LhFeatureMouseEventArgs>(lhEarthMap_FeatureMouseHoverOut);
            LHGis.lhEarthMap.GlobeBalloonButtonClick -= new EventHandler<LhBalloonButtonClickEventArgs>(lhEarthMap_GlobeBalloonButtonClick);
        }
        #endregion



        #endregion


        #endregion

        #region 行政面和中心点方法

        private void drawAllAdcdBoundAndPoint()
        {
            // All three levels use ADCD prefix 53. Province boundaries and government points share
            // ynsboundlayer; the other levels keep their points in separate layers.
            drawBound("provincebound", "53", ynsboundlayer);
            drawGovernment("provincegovernpoint", "53", ynsboundlayer, "sh.png");

            drawBound("citybound", "53", cityboundlayer);
            drawGovernment("citygovernpoint", "53", citypointlayer, "zszd.png");

            drawBound("countybound", "53", countyboundlayer);
            drawGovernment("countygovernpoint", "53", countypointlayer, "xqzd.png");
        }

        private void drawGovernment(string layerID, string adcd, LhRenderableLayer layer, string iconName)
        {
            // Selects placemarks of one layerID whose ADCD starts with the given prefix. Each
            // KMLValue holds one coordinate, and PlacemarkName becomes the white label.
            string sql = "select PlacemarkName,KMLValue from baselayer where layerID = '" + layerID + "' and ADCD like '" + adcd + "%'";
            DataTable dt = LHSql.GetDataTable(sql);
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    LhCoordinate coordinate = kmlValueToLhCoordinate(dt.Rows[i]["KMLValue"].ToString());
                    LhPointPlacemark point = new LhPointPlacemark(coordinate);
                    point.ImagePath = IconPath + iconName;
                    point.LabelText = dt.Rows[i]["PlacemarkName"].ToString();
                    point.LabelColor = Color.White;
                    point.LabelFont = new Font("宋体", 16, FontStyle.Bold);

                    layer.AddFeature(point);
                }
            }
        }



        private void drawBound(string layerID, string adcd, LhRenderableLayer layer)
        {
            // Each KMLValue row becomes one dashed yellow polyline, white when highlighted, built
            // from every second vertex.
            string sql = "select KMLValue from baselayer where layerID = '" + layerID + "' and ADCD like '" + adcd + "%'";
            DataTable dt = LHSql.GetDataTable(sql);
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    List<LhCoordinate> fourCoordinateList = kmlValueToList(dt.Rows[i]["KMLValue"].ToString(), 2);
                    LhPolyline line2 = new LhPolyline(fourCoordinateList);
                    line2.LineWidth = 2;
                    line2.LineWidthHilight = 3;
                    line2.LineColor = Color.Yellow;
                    line2.LineColorHilight = Color.White;
                    line2.LineStyle = LhLineStyle.Dash;
                    layer.AddFeature(line2);
                }
            }

        }

        private LhCoordinate kmlValueToLhCoordinate(string kmlValue)
        {
            // 13 is the length of "<coordinates>", so the substring starts just after the opening
            // tag and ends before the closing one.
            int firstPosition = kmlValue.IndexOf("<coordinates>") + 13;
            int lastPosition = kmlValue.IndexOf("</coordinates>");
            string numString = kmlValue.Substring(firstPosition, lastPosition - firstPosition).Trim();
            string[] numString2 = numString.Split(',');
            // KML writes longitude,latitude[,altitude], so index 1 is passed first as latitude and
            // index 0 second as longitude.
            LhCoordinate coordinate = new LhCoordinate(CommonUtils.objectToDouble(numString2[1], 0), CommonUtils.objectToDouble(numString2[0], 0), 0);
            return coordinate;
        }

        private List<LhCoordinate> kmlValueToList(string kmlValue, int num)
        {
            List<LhCoordinate> list = new List<LhCoordinate>();
            int firstPosition = kmlValue.IndexOf("<coordinates>") + 13;
            int lastPosition = kmlValue.IndexOf("</coordinates>");
            string numString = kmlValue.Substring(firstPosition, lastPosition - firstPosition).Trim();
            // Tuples are separated by single spaces, and each tuple is lon,lat[,alt].
            string[] numString2 = numString.Split(' ');
            // Takes tuples 0, num, 2·num and so on, then always appends the last tuple so the line
            // reaches the end. With 5 tuples and num 2 it uses 0, 2, 4 and 4 again; with 6 it uses
            // 0, 2, 4 and 5.
            for (int i = 0; i < numString2.Length; i += num)
            {
                string string1 = numString2[i];
                string[] string1Num = string1.Split(',');
                LhCoordinate coordinate = new LhCoordinate(CommonUtils.objectToDouble(string1Num[1], 0), CommonUtils.objectToDouble(string1Num[0], 0), 0);
                list.Add(coordinate);
            }
            string string2 = numString2[numString2.Length - 1];
            string[] string2Num = string2.Split(',');
            LhCoordinate coordinate2 = new LhCoordinate(CommonUtils.objectToDouble(string2Num[1], 0), CommonUtils.objectToDouble(string2Num[0], 0), 0);
            list.Add(coordinate2);
            return list;
        }
        #endregion



        private void lk_az_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The installer QR code encodes the download address with a 50×50 logo and is shown in
            // a modal dialog.
            Image codeImage = generateXzQrcode();
            QrCodeForm codeForm = new QrCodeForm("请扫描二维码进行安装", codeImage);
            codeForm.ShowDialog();
        }

        private void lk_xz_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Asks where to save the APK, then downloads it in a progress dialog.
            downLoadFile("http://203.0.113.10:8740/GetWeatherInfo/apks/FeedbackManager.apk");
        }

        private void lk_sq_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Image codeImage = generateZcQrcode();
            QrCodeForm codeForm = new QrCodeForm("请用手机端APP注册界面扫描下面的二维码进行快速授权", codeImage);
            codeForm.ShowDialog();
        }

        private void lk_ym_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Uses the same address as lk_xz.
            downLoadFile("http://203.0.113.10:8740/GetWeatherInfo/apks/FeedbackManager.apk");
        }

        /// <summary>
        /// 生成包含logo的二维码
        /// </summary>
        /// <returns></returns>
        private Image generateXzQrcode()
        {
            // 4 pixels per module; the logo is then pasted over the centre.
            Bitmap codeImage = createImgCode("http://203.0.113.10:8740/GetWeatherInfo/apks/FeedbackManager.apk", 4);
            //插入logo
            Image QRcode = combinImage(codeImage, 50, 50);
            return QRcode;
        }

        private Image generateZcQrcode()
        {
            // Encodes GlobalConstant.Adcd for the app's registration screen, with a smaller 30×30
            // logo.
            string content = GlobalConstant.Adcd;
            Bitmap codeImage = createImgCode(content, 4);
            //插入logo
            Image QRcode = combinImage(codeImage, 30, 30);
            return QRcode;
        }

        /// <summary> 
        /// 方法一：生成二维码 
        /// </summary> 
        /// <param name="codeNumber">二维码内容</param> 
        /// <param name="size">二维码尺寸(3-7)</param> 
        private Bitmap createImgCode(string codeNumber, int size)
        {
            QRCoder.QRCodeGenerator qrCodeEncoder = new QRCoder.QRCodeGenerator();

            // The encoder picks the smallest version that fits the content.
            // Level H tolerates the most damage, which the logo pasted over the centre relies on.
            // Byte mode with UTF-8 lets non-ASCII content encode.
            QRCoder.QRCodeData qrCodeData = qrCodeEncoder.CreateQrCode(codeNumber, QRCoder.QRCodeGenerator.ECCLevel.H, true);
            // GetGraphic's argument is pixels per module, so the bitmap size grows with the
            // version the encoder chose.
            Bitmap image = new QRCoder.QRCode(qrCodeData).GetGraphic(size);

            return image;
        }

        /// <summary>
        /// 在图片中间插入logo
        /// </summary>
        /// <param name="imgBack"></param>
        /// <param name="width"></param>
        /// <param name="heigh"></param>
        private Image combinImage(Image imgBack, int width, int heigh)
        {
            Image img = LHVideoModule.Properties.Resources.lhco;
            // The logo resource is scaled to the requested size and drawn centred on imgBack,
            // which is changed in place and returned. For a 132-pixel code and a 50-pixel logo,
            // the logo lands at 41,41.
            Bitmap bmp = new Bitmap(img, width, heigh);
            Graphics g = Graphics.FromImage(imgBack);
            g.DrawImage(bmp, imgBack.Width / 2 - bmp.Width / 2, imgBack.Width / 2 - bmp.Width / 2, bmp.Width, bmp.Height);
            return imgBack;
        }

        private void downLoadFile(String downLoadUrl)
        {
            // The default file name is the last path segment of the address.
            string toFilename = downLoadUrl.Substring(downLoadUrl.LastIndexOf('/') + 1);

            string filePath = getSelectedFilePath(toFilename);
            // A cancelled dialog yields null, and nothing is downloaded.
            if (!String.IsNullOrEmpty(filePath))
            {
                ProgressForm progressForm = new ProgressForm(downLoadUrl, filePath);
                progressForm.ShowDialog();
            }
        }

        private String getSelectedFilePath(String fileName)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.InitialDirectory = @"C:\";   //指定默认路径
            dialog.FileName = fileName;
            dialog.Filter = "所有文件(*.*)|*.*"; //设置文件筛选项

            dialog.RestoreDirectory = true; //若为true , Dialog将会记住上次选定的路径，否则使用InitialDirectory设置的路径
            // Returns the chosen full path, or null when the dialog is cancelled.
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                return dialog.FileName;
            }
            else
                return null;
        }

        #region bak
        private void button1_Click(object sender, EventArgs e)
        {
            // Refresh rebuilds the tree and redraws the icons. drawAllPoint clears the layer
            // first, so each device ends up with one icon.
            loadGps();
            drawAllPoint();
        }
        #endregion



    }
}
