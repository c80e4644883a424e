using LhEarthLib.GIS.Behind;
using LhEarthLib.GIS.Behind.Enums;
using LhEarthLib.GIS.Features;
using LhEarthLib.GIS.Features.Annotation;
using LhEarthLib.GIS.Layers;
using LhEarthLib.GIS.Symbols;
using Newtonsoft.Json.Linq;
using Npgsql;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace ObdaTor
{
    /// <summary>
    /// Every member is static, so the class acts as one global drawing controller shared by the UI
    /// event handlers and the thread-pool workers it queues.
    /// </summary>
    public class MapLevelUtil
    {

        //定义从地图加载成功开始，每隔多少时间查看地图的视口高度（经纬度）
        private static int excuteViewHeightAction =500;
        //记录当前地图视口的左下角坐标纬度，用来判断停在某个视口的时间
        private static Double currentLeftBottomCoordLat = 0;
        //记录一个视口中个图层的屏幕空间几何图形数量阈值
        private const int screenMaxFeatureNumber = 10000;
        //记录图层视图下图层笼罩的最大空间几何图形数量阈值
        private const int moreScreenMaxFeatureNumber = 1200;
        //记录绘制要素的多线程数量
        private static int multiThreadThreadNumber = 0;


        #region 针对视图分级的相关方法

        //视图分级专题ID
        private static String mapviewLevelTopicID;
        //视图分级的地市编码
        private static String mapviewLevelAdcd;
        //记录上一次视口绘制每个图层的图形的类型（任意一个几何图形）
        private static Dictionary<String, String> lastGeomNameDic = new Dictionary<string, string>();
        //当当前视图中包含的要素多于屏幕屏幕绘制限制，则需要开启该多线：线程的Key为图层名称，线程的value是当时线程运行时的图层名称
        private volatile static Dictionary<String, Queue<List<String[]>>> tableQueueDic = new Dictionary<string, Queue<List<string[]>>>();

        //记录视图图层中要素查找情况，如果查找到最后一个边界，则为true，不同线程绘制要素结束的时候回去查看该值，如果为true，并且队列为空，则结束
        private volatile static Dictionary<String, Boolean> tableQueueIsEndDic = new Dictionary<string, bool>();


        /// <summary>
        /// 初始化按地图视口级别显示图形的相关功能（初始化加载当前集群下电子地图表对应的所有图层和图层信息、添加相关的空间图层）
        /// </summary>
        public static void initPostGis()
        {
            // Each start-up step runs inside one try block, so a failure stops all later steps: if
            // the service set-up throws, the load-end handler is never attached and level drawing
            // never starts, and only the message is logged.
            try
            {
                ServiceUtil.initPostGis();
                //使用统一的GIS表结构
                LHGis.lhEarthMap.EarthLoadEnd += LhEarthMap_EarthLoadEnd;
                // Makes the shared hover-name form owned by the main form before any hover can
                // show it.
                initFormOwner();
                // Starts with the "######" topic and the configured data ADCD, which also seeds
                // the per-table dictionaries from tableinfos so the first view pass finds a key
                // for every configured table.
                setTopicInfo("######", MisaFen.StaticUtil.dataADCD);

                // The river-chief and alias caches are filled once here; the balloon builder later
                // reads pmidHzDic without querying again.
                initAllRiverHZ();
                initAllAdcdAndNames();
            }
            catch (Exception ex)
            {
                CommonUtils.writeLogToFile(ex.Message);
            }
        }

        /// <summary>
        /// Creates the level layers first, then hooks view and mouse events, and raises the
        /// load-end flag last, so a view change that arrives during set-up is ignored rather than
        /// drawn against missing layers.
        /// </summary>
        private static void LhEarthMap_EarthLoadEnd(object sender, LhEarthLib.Events.LhEarthLoadEndEventArgs e)
        {
            initAllLayer();
            LHGis.lhEarthMap.ViewChanged += LhEarthMap_ViewChanged;
            LHGis.lhEarthMap.FeatureLeftClick += lhEarthMap_FeatureLeftClick;
            LHGis.lhEarthMap.GlobeBalloonButtonClick += lhEarthMap_GlobeBalloonButtonClick;
            LHGis.lhEarthMap.FeatureMouseHoverIn += lhEarthMap_FeatureMouseHoverIn;
            LHGis.lhEarthMap.FeatureMouseHoverOut += lhEarthMap_FeatureMouseHoverOut;
            // From here on startMapViewDraw queues a drawing pass for every view change.
            lhearthIsLoadEnd = true;
        }

        /// <summary>
        /// 初始化所有出要负责空间图层的分级图层（转专题的时候不需要去初始化，只有加载地图可用之后进行初始化）
        /// </summary>
        private static void initAllLayer()
        {
            // Returns the flag=0 tables in shapetype and orderid order, which becomes the order in
            // which their layers are added to the map.
            DataTable dt = getAllLayer();
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    // Each table is recorded three ways: its bare name in mapViewLevelLayer, a
                    // triple of name, display name and layer name in mapViewLevelAllLayer, and a
                    // hidden map layer called "mapLevel_" plus the name.
                    LHGis.mapViewLevelLayer.Add(dr["tablename"].ToString());
                    LHGis.mapViewLevelAllLayer.Add(new String[] { dr["tablename"].ToString(), dr["tablecnname"].ToString(), "mapLevel_" + dr["tablename"].ToString() });
                    // Layers start hidden; getOrCreateMapLayer makes one visible only when a pass
                    // actually draws that table.
                    addSingleLayer("mapLevel_" + dr["tablename"].ToString());
                }
            }
            // The relation layer is set up after the level layers, so it is added to the map after
            // all of them.
            initRelativeLayerInfo();

        }


        /// <summary>
        /// The caller supplies the full layer name, prefix included; the new layer is invisible
        /// until a draw pass shows it.
        /// </summary>
        private static void addSingleLayer(String name)
        {
            LhLayer layer = new LhRenderableLayer(name);
            layer.Visible = false;
            LHGis.lhEarthMap.Layers.AddLayer(layer);
        }

        /// <summary>
        /// Sets the owner so the hover-name form is tied to the main window rather than floating as
        /// a separate top-level window.
        /// </summary>
        private static void initFormOwner()
        {
            locationNameForm.Owner = MisaFen.StaticUtil.mainForm;
        }

        /// <summary>
        /// A single form instance is created when the class is first used and is reused for every
        /// hover.
        /// </summary>
        private static LocationNameForm locationNameForm = new LocationNameForm();


        /// <summary>
        /// 当视图程序中关联的专题ID发生变化时，需要重置一些专题和图层信息（在视图程序关联的故事树的节点变化时调用该方法传入新的专题ID和对应的单位adcd和视图进程的切换
        /// </summary>
        /// <param name="topicID"></param>
        /// <param name="adcd"></param>
        public static void setTopicInfo(String topicID,String adcd)
        {
            // Called whenever the linked topic changes; the topic ID and ADCD set here are read by
            // every later query in a drawing pass.
            mapviewLevelTopicID = topicID;
            mapviewLevelAdcd = adcd;
            // The three dictionaries are replaced with new ones rather than cleared; the loop
            // below reseeds them with one entry per configured table.
            lastGeomNameDic = new Dictionary<string, string>();
            tableQueueDic = new Dictionary<string, Queue<List<string[]>>>();
            tableQueueIsEndDic = new Dictionary<string, bool>();

            DataTable dt = getAllLayer();
            if (dt != null && dt.Rows.Count > 0)
            {
                String tableName;
                foreach (DataRow dr in dt.Rows)
                {
                    // Column 0 is tablename, matching the select order in getAllLayer.
                    tableName = dr[0].ToString();
                    // An empty geometry name means the first draw of each table always counts as a
                    // change of geometry column, so it clears the layer before drawing.
                    lastGeomNameDic.Add(tableName, "");
                    // Each table gets an empty queue for the split-viewport producer and consumer.
                    tableQueueDic.Add(tableName, new Queue<List<string[]>>());
                    // True means no producer is running for that table, so a consumer that finds
                    // the queue empty stops.
                    tableQueueIsEndDic.Add(tableName, true);
                }
            }

            // Any pending fly-to highlight and any saved original styles belong to the old topic,
            // so both are dropped.
            flyToHilightStylePmid = null;
            lastFlyToHilightStyle = new Dictionary<string, CommonStyleDTO>();
        }

        /// <summary>
        /// 查找所有出于视图分级负责的数据库图层（加载分级地图和化专题是调用
        /// </summary>
        /// <returns></returns>
        private static DataTable getAllLayer()
        {
            // Only rows with flag=0 are used, ordered by shapetype and then orderid, both
            // descending; setTopicInfo reads the table name by column index 0, so tablename must
            // stay first in the select.
            String sql = "select tablename,tablecnname from tableinfos where flag=0 order by shapetype desc,orderid desc ";
            DataTable dt = PgsqlHelper.GetDataTable(sql, null);
            return dt;
        }


        /// <summary>
        /// 地图关闭无专题视图的时候，复原以上一些值，一遍下次加载专题的时候做对比，重启绘制图层
        /// </summary>
        public static void restoreTopicInfo()
        {
            // Moves the cancellation token first, so running passes stop before the shared state
            // is reset.
            stopDrawFeature();
            // With the "######" topic and an ADCD of fifteen zeros, and with lastGeomNameDic left
            // empty below, drawLayerThread finds no entry for any table and removes the level
            // layers instead of drawing them, until setTopicInfo reseeds the dictionaries.
            mapviewLevelTopicID = "######";
            mapviewLevelAdcd = "000000000000000";

            lastGeomNameDic = new Dictionary<string, string>();
            tableQueueDic = new Dictionary<string, Queue<List<string[]>>>();
            // Replacing this dictionary with an empty one also ends any running split-viewport
            // consumer, because its loop stops when the dictionary has no entries.
            tableQueueIsEndDic = new Dictionary<string, bool>();

            // The relation layer is only hidden, so its features are kept for the next topic.
            if (relativeLayer != null)
            {
                relativeLayer.Visible = false;
            }
            // Special styles belong to the topic, so they are cleared along with it.
            specialStyleList = new Dictionary<string, SpecialStyleDTO>();
            flyToHilightStylePmid = null;
            lastFlyToHilightStyle = new Dictionary<string, CommonStyleDTO>();
        }

        /// <summary>
        /// Created once by initRelativeLayerInfo and reused afterwards; it holds the related
        /// features drawn by drawRelativeRiverInfo.
        /// </summary>
        private static LhRenderableLayer relativeLayer = null;
        //关联要素的pmid列表，主要是用于在普通要素绘制的时候进行过滤，防止同一个要素被绘制两次
        private static List<String> relativeLayerPmid = new List<string>();
        /// <summary>
        /// Creates the relation layer on first use and makes it visible on every call.
        /// </summary>
        private static void initRelativeLayerInfo()
        {
            if (relativeLayer == null)
            {
                relativeLayer = new LhRenderableLayer(LHGis.relativefeaturelayer);
                LHGis.lhEarthMap.Layers.AddLayer(relativeLayer);
            }
            relativeLayer.Visible = true;
        }
        //当前专题中的专题区域内必须是特殊样式要素，key为用@符号分割的pmid，value为样式列，可为Null
        private static Dictionary<String, SpecialStyleDTO> specialStyleList = new Dictionary<string, SpecialStyleDTO> ();
        /// <summary>
        /// 初始化当前专题必须展示的特殊样式信息（需要把他们加粗、加注名等）
        /// </summary>
        /// <param name="dic"></param>
        public static void initSpecialStyleList(Dictionary<String, SpecialStyleDTO> dic)
        {
            // Each key may list several pmids separated by commas, and every pmid in it maps to
            // the same style; for example {"a,b": S1, "b,c": S2} gives a→S1, b→S1 and c→S2,
            // because the first pmid seen keeps its style.
            if (dic != null && dic.Count > 0)
            {
                String[] strs;
                foreach (KeyValuePair<String, SpecialStyleDTO> dr in dic)
                {
                    strs = dr.Key.Split(',');
                    foreach (String str in strs)
                    {
                        // Entries build up across calls; only null or empty input clears the whole
                        // dictionary, in the else branch.
                        if (!(specialStyleList.ContainsKey(str)))
                       {
                           specialStyleList.Add(str, dr.Value);
                        }
                    }
                }
            }
            else
            {
                specialStyleList = new Dictionary<string, SpecialStyleDTO>();
            }
        }

        /// <summary>
        /// Clicks are ignored while feature info queries are turned off.
        /// </summary>
        private static void lhEarthMap_FeatureLeftClick(object sender, LhEarthLib.Events.LhFeatureMouseEventArgs e)
        {
            if (!LHGis.EnableFeatureInfoQuery)
                return;
            showFeatureInfoByFeature(e.Feature, e.CursorCoord);
        }

        /// <summary>
        /// Only the four feature DTO types show a balloon; any other feature type does nothing. For
        /// every type the balloon is placed at the cursor position, not at the feature.
        /// </summary>
        public static void showFeatureInfoByFeature(LhFeature feature,LhCoordinate cursorCoord)
        {
            if (feature is BaseDataPointDTO)
            {
                BaseDataPointDTO point = feature as BaseDataPointDTO;
                showFeatureInfo(point.TableName, point.Pmid, point.CNName, cursorCoord);
            }
            else if (feature is BaseDataLineDTO)
            {
                BaseDataLineDTO line = feature as BaseDataLineDTO;
                showFeatureInfo(line.TableName, line.Pmid, line.CNName, cursorCoord);
            }
            else if (feature is BaseDataPolygonDTO)
            {
                BaseDataPolygonDTO polygon = feature as BaseDataPolygonDTO;
                LhCoordinate c = polygon.GetCentroid();

                showFeatureInfo(polygon.TableName, polygon.Pmid, polygon.CNName, cursorCoord);
            }
            else if (feature is BaseDataMultiPolygonDTO)
            {
                BaseDataMultiPolygonDTO multipolygon = feature as BaseDataMultiPolygonDTO;
                showFeatureInfo(multipolygon.TableName, multipolygon.Pmid, multipolygon.CNName, cursorCoord);
            }
        }


        /// <summary>
        /// 当视图发生变化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void LhEarthMap_ViewChanged(object sender, LhEarthLib.Events.LhViewChangedEventArgs e)
        {
            // Every view change queues its own pass; the settle test in viewChanged decides which
            // of them actually draws.
            startMapViewDraw();
        }

        /// <summary>
        /// 电子地图加载完毕后，构建一个线程按当前视口绘制分级图层
        /// </summary>
        public static void startMapViewDraw()
        {
            // Before load end the level layers and dictionaries are not ready, so the request is
            // dropped rather than queued.
            if (lhearthIsLoadEnd)
            {
                // Runs on the thread pool so that the wait and the database queries in viewChanged
                // do not block the UI thread that raised the event.
                ThreadPool.QueueUserWorkItem(new WaitCallback(viewChanged), null);
            }
        }

        /// <summary>
        /// Only buttons whose ID starts with "mapLevel" are handled; that prefix is written into
        /// the media links built by addMediaHtmlForLocal and addMediaHtmlForServer.
        /// </summary>
        private static void lhEarthMap_GlobeBalloonButtonClick(object sender, LhEarthLib.Events.LhBalloonButtonClickEventArgs e)
        {
            if (!LHGis.EnableFeatureInfoQuery)
                return;
            if (e.ButtonId != null && e.ButtonId.StartsWith("mapLevel"))
            {
                // The parameter is five values joined by '&' in the order name, path, newname,
                // pmid and orderindex, matching the onclick text of the media links; fewer than
                // five parts throws when indexed.
                String[] str=e.ButtonParameter.Split('&');
                MediaForm form = new MediaForm(str[0], str[1], str[2], str[3], str[4]);
                form.WindowState = FormWindowState.Maximized;
                form.Show();
                // TopMost is set after Show, so the media viewer stays in front of the globe
                // window.
                form.TopMost = true;
            }
        }

        /// <summary>
        /// 结束视图分级中所有要素的绘制（专题变化的时候用到）
        /// </summary>
        public static void stopDrawFeature()
        {
            // Adding 1 makes the recorded latitude differ from the one every running loop
            // captured, so each loop stops at its next check; the next settled viewChanged stores
            // the real latitude again.
            currentLeftBottomCoordLat += 1;
        }

        /// <summary>
        /// 视口变化后，等待视口稳定，再按当前视口高度隐藏不需要的图层并绘制需要的图层
        /// </summary>
        /// <param name="obj"></param>
        public static void viewChanged(Object obj)
        {
            // When level switching is off, view changes leave all layers as they are.
            if (!LHGis.EnableZoomByLevel)
                return;
            try
            {
                // The map or its extent can be missing while the map is closing, so the pass ends
                // early.
                if (LHGis.lhEarthMap == null || LHGis.lhEarthMap.GetEarthViewExtent() == null)
                {
                    return;
                }
                // Settle test: read the bottom-left latitude, sleep for excuteViewHeightAction
                // milliseconds (500), read it again, and treat the view as settled only if both
                // readings are equal. Only latitude is compared, so a purely east-west pan that
                // keeps the bottom edge counts as settled.
                Double beforeLat = LHGis.lhEarthMap.GetEarthViewExtent().LeftBottomCoord.Lat;
                Thread.Sleep(excuteViewHeightAction);
                Double afterLat = LHGis.lhEarthMap.GetEarthViewExtent().LeftBottomCoord.Lat;
                //视口仍在移动，不绘制
                if (beforeLat != afterLat)
                {
                    return;
                }
                // This latitude becomes the cancellation token for every worker started by this
                // pass; any later settled pass or stopDrawFeature changes it.
                currentLeftBottomCoordLat = afterLat;
                // Returns an empty list when no level matches, in which case every level layer is
                // hidden below and nothing is drawn.
                List<String> listLayer = getLayersByCurrentZoom();
                LhLayer layer;
                foreach (String s in LHGis.mapViewLevelLayer)
                {
                    // Layers outside this zoom band are only hidden, not cleared, so their
                    // features are still there when the band includes them again.
                    if (!listLayer.Contains(s))
                    {
                        layer = LHGis.lhEarthMap.Layers.GetLayerByName("mapLevel_" + s);
                        if (layer != null)
                        {
                            layer.Visible = false;
                        }
                    }
                }
                // Hidden layers are handled before drawing starts, so a layer that leaves the band
                // disappears at once even if drawing takes time.
                drawLayerThread(listLayer);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 根据当前专题和视口高度查找需要显示的图层
        /// </summary>
        /// <returns></returns>
        private static List<String> getLayersByCurrentZoom()
        {
            // An empty list is returned on no match and on any error.
            List<String> result = new List<string>();
            try
            {
                // Rows are sorted by rising elevation so that the loop below can stop at the first
                // elevation above the current zoom.
                String sql = "select * from mapviewlevel where topicname='{0}' and flag=0 order by elevation ";
                // The topic ID is placed inside a quoted SQL literal, so escapeSqlValue doubles
                // any single quote in it.
                sql = String.Format(sql, escapeSqlValue(mapviewLevelTopicID));
                DataTable dt = PgsqlHelper.GetDataTable(sql, null);
                if (dt != null && dt.Rows.Count > 0)
                {
                    LhEarthViewPoint viewPoint = LHGis.lhEarthMap.GetEarthViewParameter();
                    Int32 elevation;
                    foreach (DataRow dr in dt.Rows)
                    {
                        elevation = CommonUtils.objectToInt(dr["elevation"], 0);
                        // The first level whose elevation is above the zoom wins. For levels 1000,
                        // 50000 and 10000000 and a zoom of 30000, the 50000 row is chosen, and its
                        // layerlist "a&b" becomes ["a","b"]; a zoom above every elevation leaves
                        // the list empty.
                        if (elevation > viewPoint.Zoom)
                        {
                            result = dr["layerlist"].ToString().Split('&').ToList();
                            break;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return result;
        }

        private static void drawLayerThread(List<String> listLayer)
        {
            // The counter is reset at the start of every pass; workers decrement it when they
            // finish drawing.
            multiThreadThreadNumber = 0;
            LhRenderableLayer layer;
            foreach (String s in listLayer)
            {
                // Throttle: once more than five draws have been started, each further table waits
                // one second before it is queued. This only delays the queueing; it does not wait
                // for the count to fall, and the seventh and later tables in one list each pay the
                // delay.
                if (multiThreadThreadNumber > 5)
                {
                    Thread.Sleep(1000);
                }
                // Only tables seeded by setTopicInfo or getOrCreateMapLayer are drawn; any other
                // listed table has its level layer removed from the map entirely.
                if (lastGeomNameDic.ContainsKey(s))
                {
                    multiThreadThreadNumber++;
                    ThreadPool.QueueUserWorkItem(new WaitCallback(drawSingleLayer), s);
                }
                else
                {
                    layer = (LhRenderableLayer)LHGis.lhEarthMap.Layers.GetLayerByName("mapLevel_" + s);
                    if (layer != null)
                    {
                        LHGis.lhEarthMap.Layers.RemoveLayer(layer);
                    }
                }
            }
        }

/// <summary>
/// Worker for one table. It builds the viewport polygon, picks the geometry column for the height,
/// loads the table's styles, counts the features in view, and either draws them directly or, above
/// 10000, passes the table to the strip-splitting producer.
/// </summary>
private static void drawSingleLayer(Object obj)
        {
            try
            {
                if (LHGis.lhEarthMap == null || LHGis.lhEarthMap.GetEarthViewParameter() == null || LHGis.lhEarthMap.GetEarthViewExtent() == null)
                {
                    return;
                }

                // The queued state object is the bare table name, without the layer prefix.
                String strTableName = obj.ToString();

                //获取当前地图视口
                LhSector sec = LHGis.lhEarthMap.GetEarthViewExtent();
                // The viewport corners are listed in ring order (bottom-left, bottom-right,
                // top-right, top-left); getGeoField closes the ring and has the database build the
                // geometry, whose text form is placed into every later query as a geometry
                // literal.
                List<LhCoordinate> screenLanLots = new List<LhCoordinate>();
                screenLanLots.Add(sec.LeftBottomCoord);
                screenLanLots.Add(new LhCoordinate(sec.LeftBottomCoord.Lat, sec.RightTopCoord.Lon, 0));
                screenLanLots.Add(sec.RightTopCoord);
                screenLanLots.Add(new LhCoordinate(sec.RightTopCoord.Lat, sec.LeftBottomCoord.Lon, 0));
                String strPolyScrn = getGeoField("polygon", screenLanLots.ToArray());

                // The view's zoom value is used as the height when choosing the detail column.
                Double Zoom = LHGis.lhEarthMap.GetEarthViewParameter().Zoom;
                String geomField = getGeomFieldByViewHeight(Zoom);


                List<CommonStyleDTO> commonStyleDTOList = null;
                // For the "######" topic the table's own style type from tableinfos chooses the
                // styles; for any other topic they are looked up by topic ID with no style type.
                if (mapviewLevelTopicID.Equals("######"))
                {
                    LayerTableDTO layerTableDTO = getLayerTableDTO(strTableName);
                    commonStyleDTOList = DrawMapUtil.findCommonStyle(mapviewLevelTopicID, strTableName, layerTableDTO.styletype);
                }
                else
                {
                    commonStyleDTOList = DrawMapUtil.findCommonStyle(mapviewLevelTopicID, strTableName, null);
                }

                // The style list must hold at least one entry, because its first element supplies
                // the style and label field names for both paths below.
                List<String[]> jsonList = new List<string[]>();
                Int32 featureCount = findFeatureCount(strTableName, mapviewLevelAdcd, strPolyScrn);
                // Above 10000 matching features the viewport is split into strips so the features
                // can be queried and drawn in parts.
                if (featureCount > screenMaxFeatureNumber)
                {
                    parseAndDrawFeatureThreadMoreScreen(strTableName, mapviewLevelTopicID,
                        commonStyleDTOList, "mapviewlevelfeature", mapviewLevelAdcd,
                        commonStyleDTOList[0].lablefield, sec, geomField);
                }
                else
                {
                    // A single query returning up to 10000 rows, each holding [GeoJSON, label,
                    // pmid, style value] in the order that parseAndDrawFeature indexes.
                    jsonList = findLayerJson(strTableName, mapviewLevelAdcd, commonStyleDTOList[0].stylefield, commonStyleDTOList[0].lablefield, strPolyScrn, geomField);
                    // The query may take a while, so the map is checked again before its results
                    // are used.
                    if (LHGis.lhEarthMap == null || LHGis.lhEarthMap.GetEarthViewExtent() == null)
                    {
                        return;
                    }
                    // Holds the bottom-left latitude as the token for this draw; if a newer pass
                    // or stopDrawFeature has changed currentLeftBottomCoordLat in the meantime,
                    // the results are dropped.
                    Double LeftBottomCoordLon = LHGis.lhEarthMap.GetEarthViewExtent().LeftBottomCoord.Lat;
                    if (currentLeftBottomCoordLat != LeftBottomCoordLon) //如果停止绘制了，就不在绘制该要素的图形
                    {
                        return;
                    }
                    // Creates or shows the layer only once it is clear that drawing will go ahead.
                    LhRenderableLayer layer = getOrCreateMapLayer(strTableName);
                    // Same geometry column as last time: features that already exist are kept, and
                    // those missing from this result are removed on another thread while new ones
                    // are drawn. The new results are in that pmid list, so the removal never
                    // deletes them.
                    if (lastGeomNameDic[strTableName].Equals(geomField))
                    {
                        //如果地图视口类型没有发生变化，就在对比关系后，移除掉在当前视口中不存在的要素，减少图层要素个数
                        ThreadPool.QueueUserWorkItem(new WaitCallback(removeNotScrFeatureThread), new object[] { jsonList, layer, LeftBottomCoordLon });
                    }
                    else//如果地图视口类型发生变化，就把原来的图层中的要素全部移除
                    {
                        // A different column means every existing shape came from another detail
                        // level, so all are cleared and will be redrawn from this result.
                        layer.RemoveAllFeatures();
                        lastGeomNameDic[strTableName] = geomField;
                    }

                    // Rows whose pmid is already on the layer are not redrawn by
                    // parseAndDrawFeature; only their highlight state is updated.
                    if (jsonList.Count > 0)
                    {
                        parseAndDrawFeature(LeftBottomCoordLon, strTableName, jsonList, layer, mapviewLevelTopicID, commonStyleDTOList, "mapviewlevelfeature");
                    }

                }


            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Looks the layer up under the "mapLevel_" prefix. If drawLayerThread has removed it or it
        /// was never made, the table is registered in the two LHGis lists when absent and a new
        /// layer is added. Either way the layer is made visible before it is returned.
        /// </summary>
        private static LhRenderableLayer getOrCreateMapLayer(String tableName)
        {
            LhRenderableLayer layer = (LhRenderableLayer)LHGis.lhEarthMap.Layers.GetLayerByName("mapLevel_" + tableName);
            if (layer == null)
            {
                if (!LHGis.mapViewLevelLayer.Contains(tableName))
                {
                    LHGis.mapViewLevelLayer.Add(tableName);
                    LHGis.mapViewLevelAllLayer.Add(new String[] { tableName, getTableCnnameByTableName(tableName), "mapLevel_" + tableName });
                }
                addSingleLayer("mapLevel_" + tableName);
                layer = (LhRenderableLayer)LHGis.lhEarthMap.Layers.GetLayerByName("mapLevel_" + tableName);
                // An empty geometry name forces the next comparison to clear and redraw the new
                // layer.
                if (!lastGeomNameDic.ContainsKey(tableName))
                {
                    lastGeomNameDic.Add(tableName, "");
                }
            }
            layer.Visible = true;
            return layer;
        }

        /// <summary>
        /// Returns an empty string when the table has no tableinfos row.
        /// </summary>
        private static String getTableCnnameByTableName(String tableName)
        {
            String sql = "select tablecnname from tableinfos where tablename='{0}'";
            sql = String.Format(sql, escapeSqlValue(tableName));
            Object obj = PgsqlHelper.GetSingleValue(sql, null);
            return obj == null ? "" : obj.ToString();
        }

        /// <summary>
        /// 根据查询的空间要素json绘制要素图形；已存在的要素只处理飞行定位高亮样式的设置和还原
        /// </summary>
        private static void parseAndDrawFeature(Double LeftBottomCoordLat, String tableName, List<String[]> jsonList, LhRenderableLayer layer, String topicID,List<CommonStyleDTO> commonStyleList,String uniqueString)
        {
            // Looked up once per batch rather than once per feature.
            LayerTableDTO layerTableDTO = getLayerTableDTO(tableName);

            // Fallback style for rows whose style value matches no entry in the common style list.
            CommonStyleDTO defaultCommonStyleDTO = DrawMapUtil.findDefaultCommonStyle(tableName, "0");
            CommonStyleDTO commonStyleDTOTemp;
            CommonStyleDTO realCommonStyleDTO;
            LhFeature feature;
            foreach (String[] json in jsonList)
            {
                // Checked before every row, so a cancelled pass stops partway through a batch and
                // leaves the features already drawn in place.
                if (currentLeftBottomCoordLat != LeftBottomCoordLat) //如果停止绘制了，就不在绘制该要素的图形
                {
                    break;
                }
                // The feature ID is the pmid in json[2]; a feature already on the layer is never
                // redrawn, and only its highlight state may change in the else branch.
                if (layer.GetFeature(json[2]) == null)
                {
                    // Features already drawn on the relation layer are skipped so that the same
                    // pmid does not appear twice.
                    if (!(relativeLayerPmid.Contains(json[2])))
                    {
                        commonStyleDTOTemp = DrawMapUtil.getCommonStyleDTOByFieldValue(commonStyleList, json[3], defaultCommonStyleDTO);
                        // Precedence for a new feature: a special style with a non-null
                        // CommonStyle, then the fly-to highlight, then the style matched by field
                        // value. A special-styled feature therefore never takes the fly-to branch
                        // on its first draw.
                        if (specialStyleList.ContainsKey(json[2]) && specialStyleList[json[2]].CommonStyle != null)
                        {
                            commonStyleDTOTemp = specialStyleList[json[2]].CommonStyle;
                        }
                        else if (!string.IsNullOrWhiteSpace(flyToHilightStylePmid) && flyToHilightStylePmid.Equals(json[2]))
                        {
                            // Saves the normal style so that the next pass that finds this feature
                            // drawn puts it back. For example, a pass draws pmid P highlighted and
                            // clears the pending pmid; the following pass finds P on the layer,
                            // restores the saved style and removes the entry.
                            if (!lastFlyToHilightStyle.ContainsKey(json[2]))
                            {
                                lastFlyToHilightStyle.Add(json[2], commonStyleDTOTemp);
                            }
                            // A cloned copy is changed, so the shared style object used by other
                            // features keeps its own icon and width.
                            realCommonStyleDTO = setFlytoHilightStyle(commonStyleDTOTemp);
                            //要素只绘制，下次绘制时还原原来的样式
                            drawSingleFeature(tableName, json, layer, layerTableDTO, realCommonStyleDTO, uniqueString);
                            // The highlight is used once, then the pending pmid is cleared.
                            flyToHilightStylePmid = null;
                            continue;
                        }
                        drawSingleFeature(tableName, json, layer, layerTableDTO, commonStyleDTOTemp, uniqueString);
                    }
                }
                else
                {
                    // Restores any saved style first, so a feature highlighted in an earlier pass
                    // goes back to normal before a new highlight is considered.
                    if (lastFlyToHilightStyle.ContainsKey(json[2]) && lastFlyToHilightStyle[json[2]] != null)
                    {
                        feature = layer.GetFeature(json[2]);
                        updateFlytoHilightStyle(feature, lastFlyToHilightStyle[json[2]]);
                        lastFlyToHilightStyle.Remove(json[2]);
                    }
                    // A feature that is already drawn and is the fly-to target has its normal
                    // style saved, then is switched to highlight in place.
                    if (!string.IsNullOrWhiteSpace(flyToHilightStylePmid) && flyToHilightStylePmid.Equals(json[2]))
                    {
                        commonStyleDTOTemp = DrawMapUtil.getCommonStyleDTOByFieldValue(commonStyleList, json[3], defaultCommonStyleDTO);
                        if (!lastFlyToHilightStyle.ContainsKey(json[2]))
                        {
                            lastFlyToHilightStyle.Add(json[2], commonStyleDTOTemp);
                        }
                        feature = layer.GetFeature(json[2]);
                        updateFlytoHilightStyle(feature, null);
                        flyToHilightStylePmid = null;
                    }
                }

            }
            // Paired with the increment in drawLayerThread; parseAndDrawFeatureThread calls this
            // method once per strip and decrements again when it exits.
            multiThreadThreadNumber--;
        }

        /// <summary>
        /// 移除图层中不在当前视口查询结果中的要素（线程方法）
        /// </summary>
        /// <param name="obj"></param>
        private static void removeNotScrFeatureThread(Object obj)
        {
            // The state array holds [result rows, layer, token latitude], in the order queued by
            // drawSingleLayer and parseAndDrawFeatureThreadMoreScreen.
            object[] objArr = (object[])obj;
            List<String[]> jsonList = (List<String[]>)objArr[0];
            LhRenderableLayer layer = (LhRenderableLayer)objArr[1];
            Double LeftBottomCoordLat = (Double)objArr[2];
            List<String> pmids = new List<string>();
            foreach (String[] json in jsonList)
            {
                // Only the pmid column matters: it is compared with the feature IDs on the layer.
                pmids.Add(json[2]);
            }
            removeNotScrFeature(layer, pmids, LeftBottomCoordLat);
        }

        /// <summary>
        /// Removes every feature whose ID is not in the pmid list, stopping as soon as the token
        /// changes. The list lookup is linear, so the cost grows with features times results.
        /// </summary>
        private static void removeNotScrFeature(LhRenderableLayer layer, List<String> pmids, Double LeftBottomCoordLat)
        {
            List<LhFeature> features = layer.GetFeaturesList();
            if (features != null && features.Count > 0)
            {
                // Walks from the end, which keeps the indexes still to be visited valid if a
                // removal shortens the same list.
                for (int i = features.Count - 1; i >= 0; i--)
                {
                    if (currentLeftBottomCoordLat != LeftBottomCoordLat) //如果停止绘制了，就不在移除
                    {
                        break;
                    }
                    // An error on one feature is swallowed so that the remaining features are
                    // still checked.
                    try
                    {
                        LhFeature feature = features[i];
                        if (!pmids.Contains(feature.Id))
                        {
                            layer.RemoveFeature(feature);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// 复制一份样式，并设置为飞行定位时的高亮样式
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        private static CommonStyleDTO setFlytoHilightStyle(CommonStyleDTO dto)
        {
            // Clones first so that cached style objects are not changed, then sets the highlight
            // icon and a line width of 7 that every highlight in this class uses.
            CommonStyleDTO style = (CommonStyleDTO)CommonUtils.objectClone<CommonStyleDTO>(dto);
            style.iconurl = DrawMapUtil.iconRootPath + "layerIcon/hilight.png";
            style.linewidth = 7;
            return style;
        }

        /// <summary>
        /// 更新已绘制要素的高亮样式，dto为空时设置为高亮样式，否则还原为dto中的样式
        /// </summary>
        /// <param name="feature"></param>
        /// <param name="dto"></param>
        private static void updateFlytoHilightStyle(LhFeature feature, CommonStyleDTO dto)
        {
            // With a null dto the feature is highlighted (point icon, or width 7 for lines and
            // polygons); with a dto the same properties are copied back from it. The two branches
            // must touch the same properties, otherwise restoring would leave part of the
            // highlight behind.
            try
            {
                if (dto == null)
                {
                    if (feature is BaseDataPointDTO)
                    {
                        ((BaseDataPointDTO)feature).ImagePath = DrawMapUtil.iconRootPath + "layerIcon/hilight.png";
                    }
                    else if (feature is BaseDataLineDTO)
                    {
                        ((BaseDataLineDTO)feature).LineWidth = 7;
                    }
                    else if (feature is BaseDataPolygonDTO)
                    {
                        ((BaseDataPolygonDTO)feature).LineWidth = 7;
                    }
                    else if (feature is BaseDataMultiPolygonDTO)
                    {
                        ((BaseDataMultiPolygonDTO)feature).LineWidth = 7;
                    }
                    // Changes to the DTO properties are applied to the feature through Update.
                    feature.Update();
                }
                else
                {
                    if (feature is BaseDataPointDTO)
                    {
                        ((BaseDataPointDTO)feature).ImagePath = dto.iconurl;
                    }
                    else if (feature is BaseDataLineDTO)
                    {
                        ((BaseDataLineDTO)feature).LineWidth = dto.linewidth;
                    }
                    else if (feature is BaseDataPolygonDTO)
                    {
                        ((BaseDataPolygonDTO)feature).LineWidth = dto.linewidth;
                    }
                    else if (feature is BaseDataMultiPolygonDTO)
                    {
                        ((BaseDataMultiPolygonDTO)feature).LineWidth = dto.linewidth;
                    }
                    feature.Update();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 根据绘制的要素信息，按几何类型绘制单个要素
        /// </summary>
        /// <param name="json"></param>
        public static void drawSingleFeature(String tableName, String[] json, LhRenderableLayer layer, LayerTableDTO layerTableDTO, CommonStyleDTO commonStyleDTO, String uniqueString)
        {
            try
            {
                // json[0] is the GeoJSON text from ST_AsGeoJson; the type is lower-cased so that
                // "MultiPolygon" matches "multipolygon".
                JToken jo = JToken.Parse(json[0]);
                // Unknown geometry types fall through every branch and draw nothing; parse and
                // draw errors are swallowed by the catch.
                String type = jo["type"].ToString().ToLower();
                //点要素解析，绘制方法
                if ("point".Equals(type))
                {
                    parseAndDrawPointForLevel(tableName, json, layer, layerTableDTO, commonStyleDTO, uniqueString);
                }
                //线要素解析，绘制方法
                else if ("linestring".Equals(type))
                {
                    parseAndDrawLineForLevel(tableName, json, layer, layerTableDTO, commonStyleDTO, uniqueString);
                }
                //多边形要素解析，绘制方法
                else if ("polygon".Equals(type))
                {
                    parseAndDrawPolygonForLevel(tableName, json, layer, layerTableDTO, commonStyleDTO, uniqueString);
                }
                //多个点要素解析，绘制方法
                else if ("multipoint".Equals(type))
                {
                    parseAndDrawMultiPointForLevel(tableName, json, layer, layerTableDTO, commonStyleDTO, uniqueString);
                }
                //多条线要素解析，绘制方法
                else if ("multilinestring".Equals(type))
                {
                    parseAndDrawMultiLineForLevel(tableName, json, layer, layerTableDTO, commonStyleDTO, uniqueString);
                }
                //多个多边形要素解析，绘制方法
                else if ("multipolygon".Equals(type))
                {
                    parseAndDrawMultiPolygonForLevel(tableName, json, layer, layerTableDTO, commonStyleDTO, uniqueString);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 去数据库图层配置表中查找对应图层名称的图层专业配置对象
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
       public static LayerTableDTO getLayerTableDTO(String tableName)
        {
            // Never returns null: when no row exists an empty DTO comes back, so callers can read
            // its fields without checking.
            String sql = "select * from tableinfos where tablename ='" + escapeSqlValue(tableName) + "'";
            DataTable dt = PgsqlHelper.GetDataTable(sql, null);
            if (dt != null && dt.Rows.Count > 0)
            {
                return combineLayerTableDTO(dt.Rows[0]);
            }
            else return new LayerTableDTO();
        }


        /// <summary>
        /// Only four columns are copied; other tableinfos columns are ignored.
        /// </summary>
        private static LayerTableDTO combineLayerTableDTO(DataRow row)
        {
            LayerTableDTO layerTableDTO = new LayerTableDTO
            {
                editflag = CommonUtils.objectToString(row["editflag"])
                ,
                tablecnname = CommonUtils.objectToString(row["tablecnname"])
                ,
                tablename = CommonUtils.objectToString(row["tablename"])
                ,
                styletype = CommonUtils.objectToString(row["styletype"])
            };
            return layerTableDTO;
        }

        /// <summary>
        /// 解析点图形json，绘制点要素
        /// </summary>
        private static void parseAndDrawPointForLevel(String tableName, String[] json, LhRenderableLayer layer, LayerTableDTO layerTableDTO, CommonStyleDTO commonStyleDTO, String uniqueString)
        {
            JToken jo = JToken.Parse(json[0]);
            LhCoordinate coord = DrawMapUtil.parsePoint(jo["coordinates"].ToString());
            // json[2] (the pmid) becomes the feature ID that GetFeature later looks up, and
            // json[1] the label text.
            DrawMapUtil.drawPoint(tableName, json[2], json[1], coord, layer, commonStyleDTO, layerTableDTO, uniqueString);
        }

        /// <summary>
        /// 解析线图形json，绘制线要素
        /// </summary>
        private static void parseAndDrawLineForLevel(String tableName, String[] json, LhRenderableLayer layer, LayerTableDTO layerTableDTO, CommonStyleDTO commonStyleDTO, String uniqueString)
        {
            JToken jo = JToken.Parse(json[0]);
            List<LhCoordinate> coords = DrawMapUtil.parseLine(jo["coordinates"].ToString());
            DrawMapUtil.drawLine(tableName, json[2], json[1], coords, layer, commonStyleDTO, layerTableDTO, uniqueString, "");
        }

        /// <summary>
        /// 解析多边形图形json，绘制多边形要素
        /// </summary>
        private static void parseAndDrawPolygonForLevel(String tableName, String[] json, LhRenderableLayer layer, LayerTableDTO layerTableDTO, CommonStyleDTO commonStyleDTO, String uniqueString)
        {
            JToken jo = JToken.Parse(json[0]);
            List<List<LhCoordinate>> coords = DrawMapUtil.parsePolygon(jo["coordinates"].ToString());
            // A polygon with several rings is drawn through drawMultiPolygon with its ring count;
            // a single ring goes to drawPolygon with a count of 1.
            if (coords.Count > 1)
            {
                DrawMapUtil.drawMultiPolygon(tableName, json[2], json[1], coords, layer, commonStyleDTO, layerTableDTO, coords.Count, uniqueString);
            }
            else
            {
                DrawMapUtil.drawPolygon(tableName, json[2], json[1], coords[0], layer, commonStyleDTO, layerTableDTO, coords.Count, uniqueString);
            }
        }

        /// <summary>
        /// 解析多点图形json，以第一个点绘制点要素
        /// </summary>
        private static void parseAndDrawMultiPointForLevel(String tableName, String[] json, LhRenderableLayer layer, LayerTableDTO layerTableDTO, CommonStyleDTO commonStyleDTO, String uniqueString)
        {
            JToken jo = JToken.Parse(json[0]);
            List<LhCoordinate> coords = DrawMapUtil.parseMultiPoint(jo["coordinates"].ToString());
            // Only the first point is drawn, so the feature shows as a single point; an empty
            // multipoint throws here and drawSingleFeature swallows it.
            DrawMapUtil.drawPoint(tableName, json[2], json[1], coords[0], layer, commonStyleDTO, layerTableDTO, uniqueString);
        }

        /// <summary>
        /// 解析多线图形json，以第一条线绘制线要素
        /// </summary>
        private static void parseAndDrawMultiLineForLevel(String tableName, String[] json, LhRenderableLayer layer, LayerTableDTO layerTableDTO, CommonStyleDTO commonStyleDTO, String uniqueString)
        {
            JToken jo = JToken.Parse(json[0]);
            List<List<LhCoordinate>> coords = DrawMapUtil.parseMultiLine(jo["coordinates"].ToString());
            // Only the first line is drawn; the remaining parts of the multiline are not shown.
            DrawMapUtil.drawLine(tableName, json[2], json[1], coords[0], layer, commonStyleDTO, layerTableDTO, uniqueString, "");
        }

        /// <summary>
        /// 解析多个多边形图形json，绘制多边形要素
        /// </summary>
        private static void parseAndDrawMultiPolygonForLevel(String tableName, String[] json, LhRenderableLayer layer, LayerTableDTO layerTableDTO, CommonStyleDTO commonStyleDTO, String uniqueString)
        {
            JToken jo = JToken.Parse(json[0]);
            List<List<LhCoordinate>> coords = DrawMapUtil.parseMultiPolygon(jo["coordinates"].ToString());
            // Several parts go through drawMultiPolygon with the part count; one part goes through
            // drawPolygon, exactly as for a plain polygon.
            if (coords.Count > 1)
            {
                DrawMapUtil.drawMultiPolygon(tableName, json[2], json[1], coords, layer, commonStyleDTO, layerTableDTO, coords.Count, uniqueString);
            }
            else
            {
                DrawMapUtil.drawPolygon(tableName, json[2], json[1], coords[0], layer, commonStyleDTO, layerTableDTO, coords.Count, uniqueString);
            }
        }

        /// <summary>
        /// 根据pmid和tablename，以及当前地理位置的经纬度，弹出要素属性框,本方法主要用来根据本地数据库中的要素属性信息构建要素信息气泡
        /// </summary>
        public static void showFeatureInfo(String tableName, String pmid, String tableCnname, LhCoordinate coord)
        {
            
            // A special-style entry with IsShowGlobeBrowserBalloon set to false blocks the balloon
            // for that pmid; pmids with no entry always get one.
            if (specialStyleList != null && specialStyleList.Count > 0 && specialStyleList.ContainsKey(pmid))
            {
                if (!specialStyleList[pmid].IsShowGlobeBrowserBalloon)
                {
                    return;
                }
            }
            // When the table has no displayable columns or no matching row, the HTML is empty and
            // an empty balloon is still shown.
            String html = getHmtl(tableName, pmid, tableCnname);
            LHGis.lhEarthMap.ShowGlobeBrowserBalloon2(html, coord);
        }

        /// <summary>
        /// Builds the balloon in a fixed order: header, attribute grid, river-chief section, media
        /// section. Only the media step writes the closing div and body tags, so it must run last.
        /// </summary>
        private static String getHmtl(String tableName, String pmid, String tableCnname)
        {
            String htmlString = "";
            List<String[]> columnNames = findTableCnName(tableName);
            if (columnNames.Count > 0)
            {
                // Only the configured columns are selected, so "name" must be among them for the
                // title lookup below; otherwise reading that column throws.
                DataTable datas = findDataByPmid(tableName, pmid, columnNames);
                if (datas != null && datas.Rows.Count > 0)
                {


                    List<String[]> valuesList = combineAllColumnInfoForLocal(columnNames, datas);
                    String name = CommonUtils.objectToString(datas.Rows[0]["name"]);
                    // A non-blank feature name replaces the table's display name as the balloon
                    // title.
                    if (!string.IsNullOrWhiteSpace(name))
                    {
                        tableCnname = name;
                    }

                    htmlString = getColumnHeaderHtmlForLocal(tableCnname);
                    htmlString = getColumnHtmlForLocal(htmlString, valuesList);
                    htmlString = addOtherInfoForLocal(htmlString, pmid);
                    htmlString = addMediaHtmlForLocal(htmlString, pmid);
                }
            }
            return htmlString;
        }

        /// <summary>
        /// 来自数据库的列名称及列配置的查询结果和该要素所对应的对象，遍历数据库中的信息，向列名称及列配置列表中添加列对应的值
        /// </summary>
        /// <param name="columnNames"></param>
        /// <param name="datas"></param>
        /// <returns></returns>
        private static List<String[]> combineAllColumnInfoForLocal(List<String[]> columnNames, DataTable datas)
        {
            // Each configured column becomes [display name, value from the first row], in the
            // order of the configuration.
            List<String[]> results = new List<string[]>();
            foreach (String[] arr in columnNames)
            {
                // Columns listed in PublicConstants.notShowColumns are left out of the balloon.
                if (PublicConstants.notShowColumns.Contains(arr[0]))
                {
                    continue;
                }
                results.Add(new string[] { arr[1], datas.Rows[0][arr[0]].ToString() });
            }
            return results;
        }


        /// <summary>
        /// 根据数据库中所有列的值和表名称（为了避免数据库表中存在数据库表配置信息中不存在的列）查找对应要素的值
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="pmid"></param>
        /// <param name="columnNames"></param>
        /// <returns></returns>
        private static DataTable findDataByPmid(String tableName, String pmid, List<String[]> columnNames)
        {
            // Column and table names go in as double-quoted identifiers; only the pmid literal is
            // quote-escaped.
            String columns = combinColumn(columnNames);
            String sql = "select {0} from \"{1}\" where pmid='{2}' ";
            sql = String.Format(sql, columns, tableName, escapeSqlValue(pmid));
            DataTable dt = PgsqlHelper.GetDataTable(sql, null);
            return dt;
        }

        /// <summary>
        /// 根据数据库相关的所有列的值列表构建sql最后一段的参数
        /// </summary>
        /// <param name="columnNames"></param>
        /// <returns></returns>
        private static String combinColumn(List<String[]> columnNames)
        {
            // Builds a list such as ,"a","b" and drops the leading comma to give "a","b"; an empty
            // list gives an empty string, which callers avoid by checking the count first.
            StringBuilder columns = new StringBuilder();
            foreach (String[] arr in columnNames)
            {
                columns.Append(",").Append("\"").Append(arr[0]).Append("\"");
            }
            if (columns.ToString().Length > 0)
                return columns.ToString().Substring(1);
            else
                return "";
        }

        /// <summary>
        /// 根据传入的表名称，在数据库中进行查询该图层数据的列的英文名称和中文名称
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        private static List<String[]> findTableCnName(String tableName)
        {
            // Only columns marked showflag=1 and flag=0 are used, in orderid order.
            List<String[]> result = new List<string[]>();
            String sql = "SELECT columnname,columncnname FROM columninfos where tablename='" + escapeSqlValue(tableName) + "' and showflag=1 and flag=0  order by orderid";
            DataTable dt = PgsqlHelper.GetDataTable(sql, null);
            if (dt != null && dt.Rows.Count > 0)
            {
                // Configured columns are checked against the real table, so a configured column
                // the table lacks is dropped instead of breaking the select.
                List<String> columnsList = getRealColumnList(tableName);
                foreach (DataRow dr in dt.Rows)
                {
                    if (columnsList.Contains(dr[0].ToString()))
                    {
                        result.Add(new String[] { dr[0].ToString(), dr[1].ToString() });
                    }
                }
            }
            return result;
        }

        //查询数据库某个图层实际表存在的列
        private static List<String> getRealColumnList(String tableName)
        {
            // The lookup matches on table_name alone, with no schema filter.
            List<String> result = new List<string>();
            String sql = "SELECT column_name FROM information_schema.columns WHERE table_name='" + escapeSqlValue(tableName) + "'";
            DataTable dt = PgsqlHelper.GetDataTable(sql, null);
            if (dt == null || dt.Rows.Count == 0)
            {
                return result;
            }
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                result.Add(dt.Rows[i][0].ToString());
            }
            return result;
        }

        //查找多媒体表的相关值
        private static DataTable findMedia(String pmid)
        {
            // Active attachments for the pmid, ordered by orderindex, which also becomes part of
            // each link ID.
            String sql = "select * from featuremedia where pmid='{0}' and flag=0 order by orderindex";
            sql = String.Format(sql, escapeSqlValue(pmid));
            DataTable dt = PgsqlHelper.GetDataTable(sql, null);
            return dt;
        }

        private static String getColumnHeaderHtmlForLocal(String tableCnname)
        {
            // Opens the document, scroll div and outer table, and leaves them open for the
            // sections appended later; the title is HTML-encoded.
            String htmlString = "<!DOCTYPE html><head><meta charset='utf-8' /><title></title></head>"
                + "<body><div style='min-height: 200px; max-height: 400px; width: 622px;overflow: auto;'><table width='600' style='font-size: 14px;' cellpadding='2' cellspacing='0'><tr><td>"
                + "<table bgcolor='gray' width='600' cellspacing='1'><tr><th height='25px' colspan=\"2\" bgcolor=\"#0000FF\" scope=\"col\"><font color=\"#FFFFFF\" size='3'>"
                + encodeHtml(tableCnname) + "</font></th></tr></table></td></tr>";
            return htmlString;
        }

        private static String getColumnHtmlForLocal(string htmlString, List<String[]> list)
        {

            // Removes the two specially named columns from the list in place, so the grid below
            // holds only the other columns and these follow as full-width rows.
            List<string[]> specailList = getSpecailColumnForLocal(list);

            htmlString += "<tr><td><table  bgcolor='#797975'  width='600' cellspacing='1'><tr><td colspan='4' height='25px' bgcolor='#C5CBCD' scope='col' align='left'><font color='black' size='3'>基本信息</font></td></tr>";
            htmlString = addDataForHtmlForLocal(htmlString, list);
            if (specailList.Count > 0)
            {
                for (int i = 0; i < specailList.Count; i++)
                {
                    String[] arr = specailList[i];
                    htmlString += "<tr bgcolor='white' height='25px' style='color: #414141;'>";
                    htmlString += ("<td width='150px' bgcolor='#E9EDEF' style='word-break: break-all;'>");
                    htmlString += (encodeHtml(arr[0]));
                    htmlString += ("</td ><td colspan='3' bgcolor='#FFFFFF' style='word-break: break-all;'>");
                    htmlString += (encodeHtml(CommonUtils.formatZeroNumber(arr[1])));
                    htmlString += ("</td>");
                    htmlString += ("</tr>");
                }
            }
            htmlString += "</table></td></tr>";
            return htmlString;
        }
        /// <summary>
        /// Lays out two name and value pairs per row: rowCount is list.Count / 2 rounded up. For 5
        /// items that is 3 rows, and in the last row index 5 equals Count, so the second pair is
        /// left blank.
        /// </summary>
        private static String addDataForHtmlForLocal(string htmlString, List<String[]> list)
        {
            //将列名称和属性保保存在列表中，写入
            int rowCount = list.Count / 2;
            if (list.Count % 2 != 0)
            {
                rowCount++;
            }

            for (int i = 0; i < rowCount; i++)
            {
                String[] arr = list[i * 2];
                htmlString += "<tr bgcolor='white' height='25px' style='color: #414141;'>";
                htmlString += ("<td width='150px' bgcolor='#E9EDEF' style='word-break: break-all;'>");
                htmlString += (encodeHtml(arr[0]));
                htmlString += ("</td ><td width='150px' bgcolor='#FFFFFF' style='word-break: break-all;'>");
                htmlString += (encodeHtml(CommonUtils.formatZeroNumber(arr[1])));
                htmlString += ("</td>");
                int index = i * 2 + 1;
                if (index == list.Count)
                {
                    arr = new String[] { "", "" };
                }
                else
                {
                    arr = list[i * 2 + 1];
                }
                htmlString += ("<td width='150px' bgcolor='#E9EDEF' style='word-break: break-all;'>");
                htmlString += (encodeHtml(arr[0]));
                htmlString += ("</td ><td bgcolor='#FFFFFF' style='word-break: break-all;'>");
                htmlString += (encodeHtml(CommonUtils.formatZeroNumber(arr[1])));
                htmlString += ("</td>");
                htmlString += ("</tr>");
            }
            return htmlString;
        }

        /// <summary>
        /// Moves matching entries to the result and removes them from the caller's list. The index
        /// steps back after each removal so the element that moved into its place is not skipped;
        /// for [x, s1, s2, y], both s1 and s2 are collected and [x, y] remains.
        /// </summary>
        private static List<String[]> getSpecailColumnForLocal(List<String[]> list)
        {
            List<String[]> results = new List<string[]>();
            for (int i = 0; i < list.Count; i++)
            {
                String[] arr = list[i];
                if ("存在问题".Equals(arr[0]) || "措施对策".Equals(arr[0]))
                {
                    results.Add(new String[] { arr[0], arr[1] });
                    list.RemoveAt(i);
                    i--;
                }
            }
            return results;
        }

        /// <summary>
        /// Only pmids that have an entry in pmidHzDic get this section.
        /// </summary>
        private static String addOtherInfoForLocal(string htmlString, String pmid)
        {
            if (pmidHzDic.ContainsKey(pmid))
            {
                // Array layout: [chief names, phones, positions, liaison names, department names],
                // each comma-joined when several people share a pmid; the rows below display
                // indexes 0, 2, 3, 4 and 1 in that order.
                String[] hz = pmidHzDic[pmid];
                List<String[]> hzInfo = new List<string[]>();
                hzInfo.Add(new String[] { "河长姓名", hz[0] });
                hzInfo.Add(new String[] { "职务", hz[2] });
                hzInfo.Add(new String[] { "联络员姓名", hz[3] });
                hzInfo.Add(new String[] { "联络部门", hz[4] });
                hzInfo.Add(new String[] { "联系电话", hz[1] });


                htmlString += "<tr><td><table  bgcolor='#797975'  width='600' cellspacing='1'><tr><td colspan='4' height='25px' bgcolor='#C5CBCD' scope='col' align='left'><font color='black' size='3'>河长信息</font></td></tr>";
                htmlString = addDataForHtmlForLocal(htmlString, hzInfo);
                htmlString += "</table></td></tr>";
            }
            return htmlString;
        }

        /// <summary>
        /// Appends one link per attachment and then always closes the table, div and body that the
        /// header opened.
        /// </summary>
        private static string addMediaHtmlForLocal(string htmlString, String pmid)
        {
            //获取数据库附件服务的相关信息
            DataTable media = findMedia(pmid);
            if (media != null && media.Rows.Count > 0)
            {
                htmlString += "<tr><td><table  bgcolor='#797975'  width='600' cellspacing='1'><tr><td colspan='2' height='25px' bgcolor='#C5CBCD' scope='col' align='left'><font color='#414141' size='3'>多媒体附件</font></td></tr>";
                foreach (DataRow dr in media.Rows)
                {
                    // The link ID starts with "mapLevel" and the onclick text holds the five
                    // '&'-joined values; this is the button ID and parameter format that
                    // lhEarthMap_GlobeBalloonButtonClick checks and splits.
                    htmlString += "<tr bgcolor='white' height='25px' ><td><a href='#' id='mapLevel" + encodeHtml(dr["orderindex"].ToString()) + "' onclick='" + encodeHtml(dr["name"].ToString()) + "&" + encodeHtml(dr["path"].ToString()) + "&" + encodeHtml(dr["newname"].ToString()) + "&" + encodeHtml(dr["pmid"].ToString()) + "&" + encodeHtml(dr["orderindex"].ToString()) + "' value='Run'>" + encodeHtml(dr["name"].ToString()) + "</a></td></tr>";
                }

                htmlString += "</table></td></tr>";
            }
            htmlString += "</table></div></body>";
            return htmlString;
        }


        


        //针对分视图中要素样式的查找结果等的数据库操作
        /// <summary>
        /// 根据传入的参数到数据库中去查找对应图层中空间几何图形与请求空间几何图形相交的几个图形
        /// </summary>
        /// <param name="tableName">查找图层的名称</param>
        /// <param name="adcd"></param>
        /// <param name="strPolyScrn"></param>
        /// <param name="geomField"></param>
        /// <returns></returns>
        private static List<String[]> findLayerJson(String tableName, String adcd, String styleFiledName, String labelFieldName, String strPolyScrn, String geomField = "geom", int limitNumber= screenMaxFeatureNumber)
        {
            // The ADCD is reduced to its filter prefix and matched with LIKE prefix%, so an empty
            // prefix matches every row.
            adcd = escapeSqlValue(MisaFen.StaticUtil.getFilterAdcd(adcd));
            List<String[]> result = new List<string[]>();
            String sql = "";
            // "######" as the style field means the table has no style column: the style value is
            // then selected as a literal. A blank label field likewise selects the literal
            // '######' as the label, which the hover handler treats as having no name.
            if (styleFiledName.Equals("######"))
            {
                 if (String.IsNullOrWhiteSpace(labelFieldName))
                {
                    // Every variant returns four columns in the same order (geometry, label, pmid,
                    // style value). The spatial test always uses the full geom column, so which
                    // features qualify does not depend on the detail level; only the returned
                    // shape does.
                    sql = "SELECT ST_AsGeoJson({0}) AS geom,'######' as labelfieldname,pmid,'{1}' as stylefieldvalue  FROM \"{2}\" where flag=0 and adcd like '{3}%' and ST_Intersects('{4}'::geometry,geom::geometry) order by pointnumber desc limit {5}";
                    // The limit keeps the features with the highest pointnumber when more match
                    // than the limit allows.
                    sql = String.Format(sql, geomField,styleFiledName, tableName, adcd, strPolyScrn,limitNumber);
                }
                else
                {
                    sql = "SELECT ST_AsGeoJson({0}) AS geom,\"{1}\",pmid,'{2}' as stylefieldvalue  FROM \"{3}\" where flag=0 and adcd like '{4}%' and ST_Intersects('{5}'::geometry,geom::geometry) order by pointnumber desc limit {6}";
                sql = String.Format(sql, geomField, labelFieldName, styleFiledName,tableName, adcd, strPolyScrn, limitNumber);
                }
            }
            else
            {
                if (String.IsNullOrWhiteSpace(labelFieldName))
                {
                    sql = "SELECT ST_AsGeoJson({0}) AS geom,'######' as labelfieldname,pmid,\"{1}\" FROM \"{2}\" where flag=0 and adcd like '{3}%' and ST_Intersects('{4}'::geometry,geom::geometry) order by pointnumber desc limit {5}";
                    sql = String.Format(sql, geomField, styleFiledName, tableName, adcd, strPolyScrn, limitNumber);
                }
                else
                {
                    sql = "SELECT ST_AsGeoJson({0}) AS geom,\"{1}\",pmid,\"{2}\" FROM \"{3}\" where flag=0 and adcd like '{4}%' and ST_Intersects('{5}'::geometry,geom::geometry) order by pointnumber desc limit {6}";
                    sql = String.Format(sql, geomField, labelFieldName, styleFiledName, tableName, adcd, strPolyScrn, limitNumber);
                }
            }

            DataTable dt = PgsqlHelper.GetDataTable(sql, null);
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    // Each row becomes four strings, indexed as json[0] to json[3] by the drawing
                    // code.
                    result.Add(new String[] { dr[0].ToString(),dr[1].ToString(),dr[2].ToString(),dr[3].ToString()});
                }
            }
            return result;
        }


        /// <summary>
        /// Uses the same filters as findLayerJson but no limit; a null result counts as 0.
        /// </summary>
        private static Int32 findFeatureCount(String tableName, String adcd, String strPolyScrn)
        {
            adcd = escapeSqlValue(MisaFen.StaticUtil.getFilterAdcd(adcd));
            String sql = "SELECT count(pmid)  FROM \"{0}\" where flag=0 and adcd like '{1}%' and ST_Intersects('{2}'::geometry,geom::geometry)";
            sql = String.Format(sql, tableName, adcd, strPolyScrn);
            Object obj = PgsqlHelper.GetSingleValue(sql, null);
            Int32 r = CommonUtils.objectToInt(obj, 0);
            return r;
        }

        /// <summary>
        /// 当视口内的要素数量超过屏幕限制的时候，要把整个屏幕切分成若干个矩形，并构建多线程来进行针对不同矩形的专题要素查找和绘制工作
        /// </summary>
        /// <param name="strTableName"></param>
        /// <param name="mapviewLevelAdcd"></param>
        /// <param name="strPolyScrn"></param>
        /// <param name="commonStyleDTO"></param>
        /// <param name="geomField"></param>
        private static void parseAndDrawFeatureThreadMoreScreen(String tableName, String topicID, List<CommonStyleDTO> commonStyleDTOList, String uniqueString, String adcd, String labelFieldName, LhSector sec, String geomField = "geom")
        {

            // A fresh queue and a false end flag are set before any consumer starts; the consumer
            // stops only once the flag is true and the queue is empty.
            tableQueueDic[tableName] = new Queue<List<string[]>>();
            tableQueueIsEndDic[tableName] = false;
            List<String[]> allJson = new List<string[]>();

            LhRenderableLayer layer = getOrCreateMapLayer(tableName);
            // Clears the layer when the geometry column has changed, for the same reason as in
            // drawSingleLayer.
            if (!lastGeomNameDic[tableName].Equals(geomField))
            {
                layer.RemoveAllFeatures();
                lastGeomNameDic[tableName] = geomField;
            }

            // Ten vertical strips across the viewport, each queried separately with a limit of
            // 1200, so at most 12000 rows in total.
            List<String> strPolyScrnList = getMoreScreenPolygon(sec);//获取屏幕切分后的各个矩形几何图形

            for (Int32 i = 0; i < strPolyScrnList.Count; i++)
            {
                String strPolyScrn = strPolyScrnList[i];
                // A feature crossing a strip edge comes back in both strips; parseAndDrawFeature
                // skips the second copy because the layer already has that ID.
                List<String[]> jsonList = findLayerJson(tableName, mapviewLevelAdcd, commonStyleDTOList[0].stylefield, labelFieldName, strPolyScrn, geomField, moreScreenMaxFeatureNumber);

                // Checked after every strip query, so panning during a long split draw stops the
                // producer. The end flag stays false, but the consumer checks the same token and
                // stops as well.
                if (LHGis.lhEarthMap == null || LHGis.lhEarthMap.GetEarthViewExtent() == null)
                {
                    return;

                }
                Double LeftBottomCoordLat = LHGis.lhEarthMap.GetEarthViewExtent().LeftBottomCoord.Lat;
                if (currentLeftBottomCoordLat != LeftBottomCoordLat) //如果停止绘制了，就不在绘制该要素的图形
                {
                    return;
                }
                Queue<List<String[]>> queue = tableQueueDic[tableName];
                // Enqueue and dequeue both lock the queue object itself, because the producer and
                // the consumer run on different threads.
                lock (queue)
                {
                    queue.Enqueue(jsonList);
                }
                // One consumer is started, after the first strip is queued, so it has work as soon
                // as it runs; later strips are picked up by the same consumer.
                if (i == 0)
                {
                    object obj = new object[] { LeftBottomCoordLat, tableName, layer, topicID, commonStyleDTOList, uniqueString };
                    ThreadPool.QueueUserWorkItem(new WaitCallback(parseAndDrawFeatureThread), obj);

                }

                // Collects every strip's rows so the removal pass sees the whole viewport rather
                // than one strip.
                allJson.AddRange(jsonList);
            }
            // Set only after the last strip is queued, so the consumer drains everything before it
            // stops.
            tableQueueIsEndDic[tableName] = true;
            Double LeftBottomCoordLat2 = LHGis.lhEarthMap.GetEarthViewExtent().LeftBottomCoord.Lat;
            if (currentLeftBottomCoordLat != LeftBottomCoordLat2) //如果停止绘制了，就不在绘制该要素的图形
            {
                return;
            }
            //在地图不发生视口移动的时候，就移除视口外部的多余要素
            if (lastGeomNameDic[tableName].Equals(geomField))
            {
                // Removes features that were not in any strip result, using the token read just
                // above.
                ThreadPool.QueueUserWorkItem(new WaitCallback(removeNotScrFeatureThread), new object[] { allJson, layer, LeftBottomCoordLat2 });
            }
        }

        
        /// <summary>
        /// 解析并绘制要素多线程
        /// </summary>
        private static void parseAndDrawFeatureThread(Object obj)
        {
            // Consumer for parseAndDrawFeatureThreadMoreScreen. It takes strip results from the
            // table's queue and draws them until the producer has finished and the queue is empty,
            // the token changes, or the dictionaries are emptied.
            try
            {
                object[] objArr = (object[])obj;
                Double LeftBottomCoordLat = (Double)objArr[0];
                String tableName = objArr[1].ToString();
                LhRenderableLayer layer =(LhRenderableLayer) objArr[2];


                string topicID = objArr[3].ToString();
                List <CommonStyleDTO>commonStyleList = (List<CommonStyleDTO>)objArr[4];
                string uniqueString = objArr[5].ToString();

                while (true)
                {
                    // restoreTopicInfo replaces the end-flag dictionary with an empty one, which
                    // ends the loop here; a table missing from a reseeded dictionary throws, and
                    // the catch ends the thread.
                    if (tableQueueIsEndDic.Count == 0)
                        break;
                    Queue<List<String[]>> queue = tableQueueDic[tableName];
                    // The exit check runs under the lock before the dequeue, so a strip queued
                    // just before the end flag was set is still drawn.
                    if (tableQueueIsEndDic[tableName])
                    {
                        lock (queue)
                        {
                            if (queue.Count == 0)
                                break;
                        }
                    }
                    if (currentLeftBottomCoordLat != LeftBottomCoordLat) //如果停止绘制了，就不在绘制该要素的图形
                    {
                        break;
                    }
                    // When the queue is empty but the producer is still running, the loop polls
                    // again at once without sleeping.
                    List<String[]> jsonList = null;
                    lock (queue)
                    {
                        if (queue.Count > 0)
                        {
                            jsonList = queue.Dequeue();
                        }
                    }
                    if (jsonList != null)
                    {
                        parseAndDrawFeature(LeftBottomCoordLat, tableName, jsonList, layer, mapviewLevelTopicID, commonStyleList, "mapviewlevelfeature");
                    }
                }
            }
            catch (Exception e)
            {
            }
            // Matches the increment made when drawSingleLayer was queued.
            multiThreadThreadNumber--;
        }


        /// <summary>
        /// Splits the viewport into ten strips of equal longitude width covering the full latitude
        /// range. For longitudes 100 to 110 each strip is 1 wide: [100,101], [101,102] and so on,
        /// up to [109,110].
        /// </summary>
        private static List<String> getMoreScreenPolygon(LhSector sec)
        {
            List<String> list = new List<string>();
            Int32 countX = 10;
            Double searchXLen = (sec.RightTopCoord.Lon - sec.LeftBottomCoord.Lon) / countX;
            for (Int32 x = 0; x < countX; x++)
            {
                Double searchXLenA = 0.0;
                Double searchXLenB = 0.0;
                searchXLenA = sec.LeftBottomCoord.Lon + x * searchXLen;
                // The last strip ends exactly at the right edge, so rounding in the division
                // cannot leave a gap.
                if (x == countX - 1)
                {
                    searchXLenB = sec.RightTopCoord.Lon;
                }
                else
                {
                    searchXLenB = sec.LeftBottomCoord.Lon + (x + 1) * searchXLen;
                }
                List<LhCoordinate> lonlats = new List<LhCoordinate>();
                lonlats.Add(new LhCoordinate(sec.LeftBottomCoord.Lat, searchXLenA, 0));
                lonlats.Add(new LhCoordinate(sec.LeftBottomCoord.Lat, searchXLenB, 0));
                lonlats.Add(new LhCoordinate(sec.RightTopCoord.Lat, searchXLenB, 0));
                lonlats.Add(new LhCoordinate(sec.RightTopCoord.Lat, searchXLenA, 0));
                string strPolyScrn = getGeoField("polygon", lonlats.ToArray());
                list.Add(strPolyScrn);
            }
            return list;
        }

        /// <summary>
        /// 根据要素几何类型去数据库构建对应的空间几何图形对象
        /// </summary>
        /// <param name="geoType"></param>
        /// <param name="coords"></param>
        /// <returns></returns>
        public static String getGeoField(String geoType, LhCoordinate[] coords)
        {
            // Builds a statement of the form SELECT ST_GeomFromText(WKT, 4326) and runs it,
            // returning the database's text form of the geometry, or an empty string if nothing
            // comes back. WKT puts longitude first, so every vertex is written as "Lon Lat".
            String strEndGeom = "";
            if (geoType == "point")
            {
                strEndGeom = "SELECT ST_GeomFromText('POINT(" + coords[0].Lon + " " + coords[0].Lat + ")',4326)";
            }
            else if (geoType == "multipoint")
            {
                // Only the first coordinate is used, so the multipoint holds a single point.
                strEndGeom = "SELECT ST_GeomFromText('MULTIPOINT(" + coords[0].Lon + " " + coords[0].Lat + ")',4326)";
            }
            else if (geoType == "linestring")
            {
                strEndGeom = "SELECT ST_GeomFromText('LINESTRING(";
                foreach (LhCoordinate endCoord in coords)
                {
                    strEndGeom += endCoord.Lon + " " + endCoord.Lat + ",";
                }
                // The trailing comma after the last vertex is cut off before the closing
                // parenthesis.
                strEndGeom = strEndGeom.Remove(strEndGeom.LastIndexOf(",")) + ")',4326)";
            }
            else if (geoType == "multilinestring")
            {
                strEndGeom = "SELECT ST_GeomFromText('MULTILINESTRING((";
                foreach (LhCoordinate endCoord in coords)
                {
                    strEndGeom += endCoord.Lon + " " + endCoord.Lat + ",";
                }
                strEndGeom = strEndGeom.Remove(strEndGeom.LastIndexOf(",")) + "))',4326)";
            }
            else if (geoType == "polygon")
            {
                strEndGeom = "SELECT ST_GeomFromText('POLYGON((";
                foreach (LhCoordinate endCoord in coords)
                {
                    strEndGeom += endCoord.Lon + " " + endCoord.Lat + ",";
                }
                // Repeating the first vertex closes the ring, as WKT polygons require; callers
                // pass only the open corners.
                strEndGeom += coords[0].Lon + " " + coords[0].Lat + "))',4326)";
            }
            else if (geoType == "multipolygon")
            {
                strEndGeom = "SELECT ST_GeomFromText('MULTIPOLYGON(((";
                foreach (LhCoordinate endCoord in coords)
                {
                    strEndGeom += endCoord.Lon + " " + endCoord.Lat + ",";
                }
                strEndGeom += coords[0].Lon + " " + coords[0].Lat + ")))',4326)";
            }
            Object obj = PgsqlHelper.GetSingleValue(strEndGeom, null);

            return obj == null ? "" : obj.ToString();
        }


        /// <summary>
        /// 根据视口高度来判断选取不同的几何图形（高度越高，减缩级别的几何图形）
        /// </summary>
        /// <param name="height"></param>
        /// <returns></returns>
        private static String getGeomFieldByViewHeight(Double height)
        {
            // Maps view height to a geometry column, with the coarsest column at the greatest
            // height. For example, 300000 is below 800000 but at least 200000, so it returns
            // "geom4", while anything under 2000 returns the full "geom" column. The bands must
            // stay in falling order because the first match returns.
            if (height >= 8000000)
            {
                return "geom1";
            }
            else if (height >= 2000000)
            {
                return "geom2";
            }
            else if (height >= 800000)
            {
                return "geom3";
            }
            else if (height >= 200000)
            {
                return "geom4";
            }
            else if (height >= 50000)
            {
                return "geom5";
            }
            else if (height >= 10000)
            {
                return "geom6";
            }
            else if (height >= 8000)
            {
                return "geom7";
            }
            else if (height >= 6000)
            {
                return "geom8";
            }
            else if (height >= 2000)
            {
                return "geom9";
            }
            else
            {
                return "geom";
            }
        }
        /// <summary>
        /// Shows a label only for features drawn by this class (unique string
        /// "mapviewlevelfeature") whose style has labelshowtype 1 and whose name is not the
        /// '######' placeholder that findLayerJson selects when no label field is set.
        /// </summary>
        private static void lhEarthMap_FeatureMouseHoverIn(object sender, LhEarthLib.Events.LhFeatureMouseEventArgs e)
        {
            if (!LHGis.EnableFeatureHoverQuery)
                return;
            if (e.Feature is BaseDataPointDTO)
            {
                BaseDataPointDTO point = e.Feature as BaseDataPointDTO;
                if ("mapviewlevelfeature".Equals(point.UniqueString) && point.CommonStyle.labelshowtype == 1 && !"######".Equals(point.CNName))
                {
                    showLhGlobeAnnotation(point.CNName, point.CommonStyle, e.CursorCoord);
                }
            }
            else if (e.Feature is BaseDataLineDTO)
            {
                BaseDataLineDTO line = e.Feature as BaseDataLineDTO;
                if ("mapviewlevelfeature".Equals(line.UniqueString) && line.CommonStyle.labelshowtype == 1 && !"######".Equals(line.CNName))
                {
                    showLhGlobeAnnotation(line.CNName, line.CommonStyle, e.CursorCoord);
                }
            }
            else if (e.Feature is BaseDataPolygonDTO)
            {
                BaseDataPolygonDTO polygon = e.Feature as BaseDataPolygonDTO;
                if ("mapviewlevelfeature".Equals(polygon.UniqueString) && polygon.CommonStyle.labelshowtype == 1 && !"######".Equals(polygon.CNName))
                {
                    showLhGlobeAnnotation(polygon.CNName, polygon.CommonStyle, e.CursorCoord);
                }

            }
            else if (e.Feature is BaseDataMultiPolygonDTO)
            {
                BaseDataMultiPolygonDTO multipolygon = e.Feature as BaseDataMultiPolygonDTO;
                if ("mapviewlevelfeature".Equals(multipolygon.UniqueString) && multipolygon.CommonStyle.labelshowtype == 1 && !"######".Equals(multipolygon.CNName))
                {
                    showLhGlobeAnnotation(multipolygon.CNName, multipolygon.CommonStyle, e.CursorCoord);

                }
            }
        }


        //欲显示要素注记的样式
        private static void showLocationNameForm(String name, CommonStyleDTO style)
        {
            // Places the shared form just right of and above the cursor, in screen coordinates.
            locationNameForm.Location = new Point(Control.MousePosition.X + 15, Control.MousePosition.Y - 5);
            locationNameForm.showForm(name, style);
            locationNameForm.Show();
        }

        //面图形中心点注记要素
        private static LhAnnotationLayer LhGlobeAnnotationLayer;
        /// <summary>
        /// The annotation layer is created once under a fixed ID. Every call adds a new annotation,
        /// also under the fixed ID "lhGlobeAnnotation", which hideLhGlobeAnnotation uses to find
        /// it.
        /// </summary>
        public static void showLhGlobeAnnotation(String name, CommonStyleDTO style, LhCoordinate coord)
        {
            try
            {
                if (LhGlobeAnnotationLayer == null)
                {
                    LhGlobeAnnotationLayer = new LhAnnotationLayer("lhGlobeAnnotationLayer");
                    LhGlobeAnnotationLayer.Id = "lhGlobeAnnotationLayer";
                    LHGis.lhEarthMap.Layers.AddAnnotationLayer(LhGlobeAnnotationLayer);
                }
                LhGlobeAnnotationLayer.Visible = true;

                lhGlobeAnnotation = new LhGlobeAnnotation(coord);
                lhGlobeAnnotation.Id = "lhGlobeAnnotation";
                lhGlobeAnnotation.Text = name;
                //文本颜色
                if (!string.IsNullOrWhiteSpace(style.labelcolor)&&style.labelcolor.Length==8)
                {
                    lhGlobeAnnotation.TextColor = ColorTranslator.FromHtml("#" + style.labelcolor.Substring(2));
                }
                //字体
                String fontFamilly = "宋体";
                // The default font family named above is used unless the style names a different
                // one.
                if (!string.IsNullOrWhiteSpace(style.labelfont))
                {
                    fontFamilly = style.labelfont;
                }
                //字号
                if (style.labelfontsize > 2)
                {
                    lhGlobeAnnotation.TextFont = new Font(fontFamilly, style.labelfontsize, FontStyle.Regular);
                }

                
                lhGlobeAnnotation.BackgroundColor = Color.White;
                lhGlobeAnnotation.BorderColor = Color.Gray;
                LhGlobeAnnotationLayer.AddGlobeAnnotation(lhGlobeAnnotation);
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// 要素注记方法（用于在图形要素鼠标移出的时候，显示的注记气泡取走）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void lhEarthMap_FeatureMouseHoverOut(object sender, LhEarthLib.Events.LhFeatureMouseEventArgs e)
        {
            // Leaving any feature removes the hover label.
            hideLhGlobeAnnotation();
        }

        private static LhGlobeAnnotation lhGlobeAnnotation;
        /// <summary>
        /// Removes the current annotation by its fixed ID, but only while the layer is visible, and
        /// then hides the layer.
        /// </summary>
        public static void hideLhGlobeAnnotation()
        {
            if (LhGlobeAnnotationLayer != null)
            {
                if (LhGlobeAnnotationLayer.Visible)
                {
                    LhGlobeAnnotation annotation = (LhGlobeAnnotation)LhGlobeAnnotationLayer.GetFeature("lhGlobeAnnotation");
                    if (annotation != null)
                    {
                        LhGlobeAnnotationLayer.RemoveFeature(annotation);
                    }
                }

                LhGlobeAnnotationLayer.Visible = false;
            }
        }


        /// <summary>
        /// 绘制涉河空间相关的空间图形（在关联要素图层中构建空间图形要素，以及注记信息，主要是为了后面查询时大矢量要素找不到小矢量要素的相关信息）
        /// </summary>
        public static void drawRelativeRiverInfo()
        {
            // Brings the relation layer to the top so related features are drawn above the level
            // layers, then draws the local relations before the role-based ones.
            if (relativeLayer == null)
            {
                initRelativeLayerInfo();
            }
            relativeLayer.Visible = true;
            LHGis.lhEarthMap.Layers.MoveLayerToTop(relativeLayer);
            //以下为本地涉河关系数据的绘制
            drawRelativeInfoLocal();
            // Returns at once if the local step has already put features on the relation layer.
            drawRalativeDataByRole();
        }


        /// <summary>
        /// Draws the features linked to the user's groups from the local database onto the relation
        /// layer. Their pmids are recorded first, so the level layers skip those features.
        /// </summary>
        private static void drawRelativeInfoLocal()
        {
            // The pmid list is rebuilt on every call; features already on the relation layer are
            // not removed here.
            relativeLayerPmid = new List<string>();
            DataTable dt = getAllLayer();
            if (dt == null || dt.Rows.Count == 0)
            {
                return;
            }
            List<MisaFen.LHGroup> list = MisaFen.StaticUtil.lhgrouplist;
            if (list != null && list.Count > 0)
            {
                String code;
                String tableName;

                String[] pmids;
                String[] objStr;
                LayerTableDTO layerTableDTO;
                CommonStyleDTO commonStyleDTO;
                foreach (MisaFen.LHGroup group in list)
                {
                    code = group.unitCode;
                    if (string.IsNullOrWhiteSpace(code))
                    {
                        continue;
                    }
                    // Only group types 3 and 4 can give pmids here, because getPmidByCode returns
                    // null for any other type.
                    if ("3".Equals(group.type) || "4".Equals(group.type) || "5".Equals(group.type) || "6".Equals(group.type))
                    {
                        String pmids_unstr = getPmidByCode( MisaFen.StaticUtil.ADCD, code, group.type, group.s1, out tableName);
                        if (pmids_unstr != null)
                        {
                            // getPmidByCode returns a comma-joined list, so one group can give
                            // several features.
                            pmids = pmids_unstr.Split(',');
                            foreach (String str in pmids)
                            {
                                objStr = findLayerJsonByPmid(tableName, str);
                                if (objStr != null)
                                {
                                    try
                                    {
                                        // Recorded before drawing, so even a feature that fails to
                                        // draw is still skipped by parseAndDrawFeature.
                                        relativeLayerPmid.Add(objStr[2]);
                                        layerTableDTO = getLayerTableDTO(tableName);
                                        commonStyleDTO = getHilightStyle();
                                        drawSingleFeature(tableName, objStr, relativeLayer, layerTableDTO, commonStyleDTO, "mapviewlevelfeature");
                                        // A label is added only if the feature actually ended up
                                        // on the layer.
                                        if (relativeLayer.GetFeature(objStr[2]) != null)
                                        {
                                            DrawMapUtil.drawLHTextForPolygon(objStr[1], relativeLayer, commonStyleDTO, relativeLayer.GetFeature(objStr[2]));
                                        }

                                    }
                                    catch (Exception ex)
                                    {

                                    }
                                }
                            }

                        }

                    }
                }
            }
        }




        /// <summary>
        /// Returns [GeoJSON, name, pmid], the first three slots that drawSingleFeature reads; when
        /// several rows match, the last one is kept. Returns null when none match.
        /// </summary>
        private static String[] findLayerJsonByPmid(string tableName,string pmid)
        {
            String[] rs = null;
            String sql = "SELECT ST_AsGeoJson(geom) AS geom,name,pmid  FROM \"{0}\" where pmid='{1}' and flag=0";
            sql = String.Format(sql, tableName, escapeSqlValue(pmid));
            System.Data.DataTable dt = PgsqlHelper.GetDataTable(sql, null);
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (System.Data.DataRow dr in dt.Rows)
                {
                    rs = new String[3];
                    rs[0] = dr[0].ToString();
                    rs[1] = dr[1].ToString();
                    rs[2] = dr[2].ToString();
                }
            }
            return rs;
        }


        /// <summary>
        /// Builds a new style object on every call, so changes to one feature's style never reach
        /// another. Its labelshowtype of 0 means the hover handler never labels relation features.
        /// </summary>
        private static CommonStyleDTO getHilightStyle()
        {
            CommonStyleDTO commonStyleDTO = new CommonStyleDTO
            {
                fillcolor = "FF80FFFF",
                fillcolorhilight = "FF80FFFF",
                fillopacity = 125,
                fillopacityhilight = 173,
                iconscale = 1,
                iconurl = DrawMapUtil.iconRootPath + "layerIcon/hilight.png",
                labelcolor = "FFFFFFFF",
                labelfont = "宋体",
                labelfontsize = 14,
                lablefield = "name",
                linecolor = "FF0000FF",
                linecolorhilight = "FFFFFFFF",
                lineopacity = 255,
                lineopacityhilight = 255,
                linetype = 0,
                linewidth = 7,
                linewidthhilight = 7,
                stylefield = "",
                stylefieldvalue = "",
                labelshowtype = 0
                ,
                linebordercolor = null
                ,
                lineborderwidth = 1
            };
            return commonStyleDTO;
        }


        /// <summary>
        /// Picks a table from the group type, the child type and the length of the filtered ADCD,
        /// then looks up pmids by unit code. For example, type "3" with child "0" and a 6-character
        /// filter queries countyriver. Any combination not listed returns null with a null table
        /// name.
        /// </summary>
        public static String getPmidByCode(String adcd, String code, String type, String childType, out String tablename)
        {
            if (String.IsNullOrWhiteSpace(code))
            {
                tablename = null;
                return null;
            }

            // Only the length of the filter prefix chooses the table; the full ADCD is still
            // passed to the query.
            String dataADCDFilter = MisaFen.StaticUtil.getFilterAdcd(adcd);
            if ("3".Equals(type))
            {

                if ("0".Equals(childType))//河道
                {
                    if (dataADCDFilter.Length == 0 || dataADCDFilter.Length == 2)
                    {
                        tablename = "provinceriver";
                        return findPmidByUnitCode("provinceriver", code, adcd);
                    }
                    else if (dataADCDFilter.Length == 4)
                    {
                        tablename = "cityriver";
                        return findPmidByUnitCode("cityriver", code, adcd);
                    }
                    else if (dataADCDFilter.Length == 6)
                    {
                        tablename = "countyriver";
                        return findPmidByUnitCode("countyriver", code, adcd);
                    }
                    else if (dataADCDFilter.Length == 9)
                    {
                        tablename = "townriver";
                        return findPmidByUnitCode("townriver", code, adcd);
                    }
                    else if (dataADCDFilter.Length == 12)
                    {
                        tablename = "countryriver";
                        return findPmidByUnitCode("countryriver", code, adcd);
                    }
                }
                else if ("1".Equals(childType))//渠道
                {
                    tablename = "countychannel";
                    return findPmidByUnitCode("countychannel", code, adcd);
                }
                else if ("2".Equals(childType))//岸线
                {

                    if (dataADCDFilter.Length < 9)
                    {
                        tablename = "countyshorelines";
                        return findPmidByUnitCode("countyshorelines", code, adcd);
                    }
                    else if (dataADCDFilter.Length == 9)
                    {
                        tablename = "townshorelines";
                        return findPmidByUnitCode("townshorelines", code, adcd);
                    }
                    else if (dataADCDFilter.Length == 15)
                    {
                        tablename = "countryshorelines";
                        return findPmidByUnitCode("countryshorelines", code, adcd);
                    }
                }

            }
            else if ("4".Equals(type))
            {
                if ("0".Equals(childType))//湖泊
                {
                    if (dataADCDFilter.Length == 0 || dataADCDFilter.Length == 2)
                    {
                        tablename = "provincelake";
                        return findPmidByUnitCode("provincelake", code, adcd);
                    }
                    else if (dataADCDFilter.Length == 4)
                    {
                        tablename = "citylake";
                        return findPmidByUnitCode("citylake", code, adcd);
                    }
                    else if (dataADCDFilter.Length == 6)
                    {
                        tablename = "countylake";
                        return findPmidByUnitCode("countylake", code, adcd);
                    }
                }
                else if ("1".Equals(childType))//水库
                {
                    //大型水库
                    String pmid = findPmidByUnitCode("largereservior", code, adcd);
                    // Reservoirs are tried in a fixed order of four tables, and the first table
                    // with a match supplies both the pmids and the table name.
                    if (pmid != null)
                    {
                        tablename = "largereservior";
                        return pmid;
                    }
                    //中型水库
                    pmid = findPmidByUnitCode("middlereservior", code, adcd);
                    if (pmid != null)
                    {
                        tablename = "middlereservior";
                        return pmid;
                    }
                    //小（一）水库
                    pmid = findPmidByUnitCode("smallareservior", code, adcd);
                    if (pmid != null)
                    {
                        tablename = "smallareservior";
                        return pmid;
                    }
                    //小（二）水库
                    pmid = findPmidByUnitCode("smalltworeservior", code, adcd);
                    if (pmid != null)
                    {
                        tablename = "smalltworeservior";
                        return pmid;
                    }

                }
                else if ("2".Equals(childType))//坝塘
                {
                    tablename = "batang";
                    return findPmidByUnitCode("batang", code, adcd);
                }
            }
            tablename = null;
            return null;
        }

        /// <summary>
        /// Returns the pmids of all active rows with exactly this code and ADCD joined by commas,
        /// for example "p1,p2", or null when none match.
        /// </summary>
        private static String findPmidByUnitCode(String tableName, String unitcode, String adcd)
        {
            String sql = "SELECT pmid  FROM \"{0}\" where code='{1}' and adcd='{2}' and flag=0";
            sql = String.Format(sql, tableName, escapeSqlValue(unitcode), escapeSqlValue(adcd));
            System.Data.DataTable dt = PgsqlHelper.GetDataTable(sql, null);
            String pmid = null;
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (System.Data.DataRow dr in dt.Rows)
                {
                    if (String.IsNullOrWhiteSpace(pmid))
                    {
                        pmid = dr[0].ToString();
                    }
                    else
                    {
                        pmid += "," + dr[0].ToString();
                    }

                }
            }
            return pmid;
        }


        /// <summary>
        /// Draws related features fetched from the remote download service, for the river-chief
        /// role only.
        /// </summary>
        public static void drawRalativeDataByRole()
        {
            // Skipped when the relation layer already has features, so local data takes precedence
            // over the remote download.
            if (relativeLayer != null && relativeLayer.GetFeaturesCount() > 0)
            {
                return;
            }
            // Only the first role is checked, so the role list must not be empty.
            MisaFen.LHRole role = MisaFen.StaticUtil.lhrolelist[0];

            if ("ROLE_HZ".Equals(role.roleCode))
            {
                String pmids;
                String[] pmidsArr;
                String[] pmidAndLayer;
                String layer;
                String[] jsonArr;
                foreach (MisaFen.LHGroup group in MisaFen.StaticUtil.lhgrouplist)
                {
                    if ("3".Equals(group.type) || "4".Equals(group.type))
                    {
                        pmids = group.pmid;
                        if (!string.IsNullOrWhiteSpace(pmids))
                        {
                            // Group pmid text is a comma-separated list of entries with
                            // '|'-separated parts; part 1, lower-cased, is the table name, and
                            // entries with fewer than three parts are skipped.
                            pmidsArr = pmids.Split(',');
                            foreach (String str in pmidsArr)
                            {
                                pmidAndLayer = str.Split('|');
                                if (pmidAndLayer.Length > 2)
                                {
                                    layer = pmidAndLayer[1].ToLower();
                                    // The whole entry, separators included, is sent as the pmid
                                    // value.
                                    jsonArr = downloadRelativeInfo(layer, str);
                                    if (jsonArr != null)
                                    {
                                        try
                                        {
                                            // Recorded before drawing, as in
                                            // drawRelativeInfoLocal, so the level layers skip this
                                            // feature.
                                            relativeLayerPmid.Add(jsonArr[2]);
                                            LayerTableDTO layerTableDTO = getLayerTableDTO(layer);
                                            CommonStyleDTO commonStyleDTO = getHilightStyle();
                                            drawSingleFeature(layer, jsonArr, relativeLayer, layerTableDTO, commonStyleDTO, "mapviewlevelfeature");
                                            if (relativeLayer.GetFeature(jsonArr[2]) != null)
                                            {
                                                DrawMapUtil.drawLHTextForPolygon(jsonArr[1], relativeLayer, commonStyleDTO, relativeLayer.GetFeature(jsonArr[2]));
                                            }

                                        }
                                        catch (Exception ex)
                                        {

                                        }
                                    }
                                }
                            }

                        }

                    }
                }
            }
        }


        /// <summary>
        /// Posts the request JSON as the "data" form field to the download service on the
        /// configured upload server. The response must have "code", "info" and "data" fields, and
        /// only code "1" is parsed; a null response returns null.
        /// </summary>
        private static String[] downloadRelativeInfo(String tableName, String pmid)
        {
            String url = "http://" + MisaFen.StaticUtil.lhproject.serverForGisupload + "/datasynweb/download";
            String sql = combineFindSql(tableName, pmid);
            Dictionary<string, string> map = new Dictionary<string, string>();
            map.Add("data", sql);
            String result= HttpUtil.HttpPost(url, map);
            if (result == null)
            {
                return null;
            }
            JToken jo = JToken.Parse(result);
            String code = jo["code"].ToString();
            String info = jo["info"].ToString();
            info = info.Replace("'", "");
            if ("1".Equals(code))
            {
                return parseDataJsonForRelativeInfo(jo["data"].ToString());
            }
            return null;
        }

        /// <summary>
        /// Reads the first table's "record" array and keeps the last record as [GeoJSON, name,
        /// pmid]; any parse error or empty result returns null.
        /// </summary>
        private static String[] parseDataJsonForRelativeInfo(String json)
        {
            String[] rs = null;
            try
            {
                JToken jo = JToken.Parse(json);
                String tables = jo["tables"].ToString();
                JArray ja = JArray.Parse(tables);
                if (ja.Count > 0)
                {
                    JArray recordList = JArray.Parse(ja[0]["record"].ToString());
                    foreach (JToken dr in recordList)
                    {
                        rs = new String[3];
                        // The geometry arrives as an escaped JSON string and is unescaped before
                        // drawSingleFeature parses it.
                        rs[0] = replaceJsonSpecailCharacterForDown(dr["geom"].ToString());
                        rs[1] = dr["name"].ToString();
                        rs[2] = dr["pmid"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {

            }
            return rs;
        }

        /// <summary>
        /// Builds the request JSON by concatenation: the database name is "datacenter" plus the
        /// software ID, and a single table entry carries a query limited to active rows of this
        /// project.
        /// </summary>
        private static String combineFindSql(String tableName, String pmid)
        {
            String datacenterid = "datacenter" + MisaFen.StaticUtil.softID;
            StringBuilder strBuilder = new StringBuilder();
            strBuilder.Append("{\"database\": \"");
            strBuilder.Append(datacenterid);
            strBuilder.Append("\",\"tables\":[{");
            strBuilder.Append("\"tablename\":\"");
            strBuilder.Append(tableName);
            strBuilder.Append("\",\"sql\":\"");
            String vsql = "SELECT ST_AsGeoJson(geom) as geom,name,pmid  FROM " + tableName + " where pmid='" + escapeSqlValue(pmid) + "' and flag=0 and projectid='" + MisaFen.StaticUtil.softID + "'";
            strBuilder.Append(vsql);
            strBuilder.Append("\"}]}");
            return strBuilder.ToString();

        }




        /// <summary>
        /// 替换Json特殊字符（下载的时候用）
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static String replaceJsonSpecailCharacterForDown(String value)
        {
            // Turns escaped backslashes, quotes and slashes back into plain characters, in that
            // order; null passes through.
            if (value == null)
            {
                return null;
            }
            value = value.Replace("\\\\", "\\");
            value = value.Replace("\\\"", "\"");
            value = value.Replace("\\/", "/");
            return value;
        }

        //转义拼接到sql字符串常量中的单引号
        private static String escapeSqlValue(String value)
        {
            // Doubles single quotes so a value stays inside its quoted SQL literal, for example
            // it's becomes it''s; null stays null, and String.Format renders it as empty.
            return value == null ? null : value.Replace("'", "''");
        }

        //对拼接到html中的文本内容进行编码
        private static String encodeHtml(Object value)
        {
            // Convert.ToString turns null into an empty string, so a null value encodes to nothing
            // rather than throwing.
            return WebUtility.HtmlEncode(Convert.ToString(value));
        }

        /// <summary>
        /// pmid mapped to the normal style saved before a fly-to highlight; parseAndDrawFeature
        /// restores and removes an entry when it next meets that pmid on the layer.
        /// </summary>
        private static Dictionary<String, CommonStyleDTO> lastFlyToHilightStyle = new Dictionary<string, CommonStyleDTO>();

        //定义地图加载是否完成的变量
        public static bool lhearthIsLoadEnd = false;

        /// <summary>
        /// Builds the balloon from the remote attribute service instead of the local tables. The
        /// service result list holds, in order, attribute pairs, lists of river-chief pairs and
        /// media dictionaries, and a non-blank "secName" replaces the title.
        /// </summary>
        private static String getHmtlFromServer(String tableName, String pmid, String tableCnname)
        {
            String htmlString = "";
            String code = findUnitCodeByPmid(tableName, pmid);
            String titleName = "";
            List<object> result = parseRelativeInfo(tableName, pmid, code, out titleName);

            if (result != null && result.Count > 0)
            {
                if (!String.IsNullOrWhiteSpace(titleName))
                    tableCnname = titleName;
                htmlString = getColumnHeaderHtmlForServer(tableCnname);
                htmlString = getColumnHtmlForServer(htmlString, (List<String[]>)result[0]);
                htmlString = addOtherInfoForServer(htmlString, (List<List<String[]>>)result[1]);
                htmlString = addMediaHtmlForServer(htmlString, (List<Dictionary<String, String>>)result[2]);
            }
            return htmlString;
        }

        /// <summary>
        /// Returns the unit code of the active row, or null when none exists; the code is then sent
        /// to the service.
        /// </summary>
        private static String findUnitCodeByPmid(String tableName, String pmid)
        {

            String sql = "SELECT code  FROM \"{0}\" where pmid='{1}' and flag=0";
            sql = String.Format(sql, tableName, escapeSqlValue(pmid));
            Object obj = PgsqlHelper.GetSingleValue(sql, null);
            return obj == null ? null : obj.ToString();
        }

        /// <summary>
        /// Same opening markup as the local header; the closing tags are added by
        /// addMediaHtmlForServer.
        /// </summary>
        private static String getColumnHeaderHtmlForServer(String tableCnname)
        {
            String htmlString = "<!DOCTYPE html><head><meta charset='utf-8' /><title></title></head>"
                + "<body><div style='min-height: 200px; max-height: 400px; width: 622px;overflow: auto;'><table width='600' style='font-size: 14px;' cellpadding='2' cellspacing='0'><tr><td>"
                + "<table bgcolor='gray' width='600' cellspacing='1'><tr><th height='25px' colspan=\"2\" bgcolor=\"#0000FF\" scope=\"col\"><font color=\"#FFFFFF\" size='3'>"
                + encodeHtml(tableCnname) + "</font></th></tr></table></td></tr>";
            return htmlString;
        }

        private static String getColumnHtmlForServer(string htmlString, List<String[]> list)
        {

            // Removes hidden and specially named columns from the list in place before the grid is
            // built.
            List<string[]> specailList = getSpecailColumn(list);

            htmlString += "<tr><td><table  bgcolor='white'  width='600' cellspacing='1'><tr><td colspan='4' height='25px' bgcolor='#C5CBCD' scope='col' align='left'><font color='black' size='3'>属性信息</font></td></tr>";
            htmlString = addDataForHtml(list, htmlString);
            if (specailList.Count > 0)
            {
                // The full-width rows continue the colour alternation after the grid: with 5
                // remaining columns the grid has 3 rows, so the first special row uses index 3 and
                // is white.
                int t = list.Count / 2;
                if (list.Count % 2 != 0)
                {
                    t++;
                }

                for (int i = 0; i < specailList.Count; i++)
                {
                    String rowBg = getColumnBgColor(t + i);
                    String[] arr = specailList[i];
                    htmlString += "<tr bgcolor='white' height='25px' style='color: #414141;'>";
                    htmlString += ("<td width='150px' bgcolor='" + rowBg + "'>");
                    htmlString += (encodeHtml(arr[0]));
                    htmlString += ("</td ><td colspan='3' bgcolor='" + rowBg + "'>");
                    htmlString += (encodeHtml(CommonUtils.formatZeroNumber(arr[1])));
                    htmlString += ("</td>");
                    htmlString += ("</tr>");
                }
            }
            htmlString += "</table></td></tr>";
            return htmlString;
        }
        /// <summary>
        /// Same two-pairs-per-row layout as addDataForHtmlForLocal, but with alternating row
        /// colours and a non-breaking space before each cell's text.
        /// </summary>
        private static String addDataForHtml(List<String[]> list, string htmlString)
        {
            //将列名称和属性保保存在列表中，写入
            int rowCount = list.Count / 2;
            if (list.Count % 2 != 0)
            {
                rowCount++;
            }

            for (int i = 0; i < rowCount; i++)
            {
                String rowBg = getColumnBgColor(i);
                String[] arr = list[i * 2];
                htmlString += "<tr bgcolor='white' height='25px' style='color: #414141;'>";
                htmlString += ("<td width='150px' bgcolor='" + rowBg + "'>&nbsp;");
                htmlString += (encodeHtml(arr[0]));
                htmlString += ("</td ><td width='150px' bgcolor='" + rowBg + "'>&nbsp;");
                htmlString += (encodeHtml(CommonUtils.formatZeroNumber(arr[1])));
                htmlString += ("</td>");
                int index = i * 2 + 1;
                if (index == list.Count)
                {
                    arr = new String[] { "", "" };
                }
                else
                {
                    arr = list[i * 2 + 1];
                }
                htmlString += ("<td width='150px' bgcolor='" + rowBg + "'>&nbsp;");
                htmlString += (encodeHtml(arr[0]));
                htmlString += ("</td ><td bgcolor='" + rowBg + "'>&nbsp;");
                htmlString += (encodeHtml(CommonUtils.formatZeroNumber(arr[1])));
                htmlString += ("</td>");
                htmlString += ("</tr>");
            }
            return htmlString;
        }

        /// <summary>
        /// Even rows are grey and odd rows white, counting from 0.
        /// </summary>
        private static String getColumnBgColor(int index)
        {
            String bgColor = "";
            if (index % 2 == 0)
            {
                bgColor = "#E9EDEF";
            }
            else
            {
                bgColor = "#FFFFFF";
            }
            return bgColor;
        }

        /// <summary>
        /// Drops hidden columns and moves the two specially named columns into the result, stepping
        /// the index back after each removal so no element is skipped.
        /// </summary>
        private static List<String[]> getSpecailColumn(List<String[]> list)
        {
            List<String[]> results = new List<string[]>();
            for (int i = 0; i < list.Count; i++)
            {
                String[] arr = list[i];
                if (PublicConstants.notShowColumns.Contains(arr[0]))
                {
                    list.RemoveAt(i);
                    i--;
                }
                if ("存在问题".Equals(arr[0]) || "措施对策".Equals(arr[0]))
                {
                    results.Add(arr);
                    list.RemoveAt(i);
                    i--;
                }

            }
            return results;
        }

        /// <summary>
        /// Flattens every non-empty river-chief list into one grid and adds nothing when all are
        /// empty.
        /// </summary>
        private static String addOtherInfoForServer(String htmlString, List<List<String[]>> list)
        {
            List<String[]> results = new List<string[]>();
            foreach (List<String[]> arr in list)
            {
                if (arr != null && arr.Count > 0)
                {
                    results.AddRange(arr);
                }
            }
            if (results != null && results.Count > 0)
            {
                htmlString += "<tr><td><table  bgcolor='white'  width='600' cellspacing='1'><tr><td colspan='4' height='25px' bgcolor='#C5CBCD' scope='col' align='left'><font color='black' size='3'>河长基本信息</font></td></tr>";
                htmlString = addDataForHtml(results, htmlString);
                htmlString += "</table></td></tr>";
            }
            return htmlString;
        }
        /// <summary>
        /// Each dictionary must have the keys orderindex, name, path, newname and pmid; the links
        /// use the same ID and onclick format as the local media section.
        /// </summary>
        private static string addMediaHtmlForServer(string htmlString, List<Dictionary<string, string>> list)
        {
            if (list != null && list.Count > 0)
            {
                htmlString += "<tr><td><table  bgcolor='gray'  width='600' cellspacing='1'><tr><td colspan='2' height='25px' bgcolor='#C5CBCD' scope='col' align='left'><font color='#414141' size='3'>多媒体附件</font></td></tr>";
                foreach (Dictionary<String, String> dic in list)
                {
                    htmlString += "<tr bgcolor='white' height='25px' ><td><a href='#' id='mapLevel" + encodeHtml(dic["orderindex"].ToString()) + "' onclick='" + encodeHtml(dic["name"].ToString()) + "&" + encodeHtml(dic["path"].ToString()) + "&" + encodeHtml(dic["newname"].ToString()) + "&" + encodeHtml(dic["pmid"].ToString()) + "&" + encodeHtml(dic["orderindex"].ToString()) + "' value='Run'>" + encodeHtml(dic["name"].ToString()) + "</a></td></tr>";
                }

                htmlString += "</table></td></tr>";
            }
            htmlString += "</table></div></body>";
            return htmlString;
        }

        /// <summary>
        /// Sends the software ID, ADCD, table, pmid and unit code as form fields "1" to "5"; a null
        /// response gives null.
        /// </summary>
        private static List<object> parseRelativeInfo(string tableName, string pmid, string code, out string titleName)
        {
            titleName = null;
            Dictionary<String, String> dic = new Dictionary<string, string>();
            dic.Add("1", MisaFen.StaticUtil.softID);
            dic.Add("2", MisaFen.StaticUtil.ADCD);
            dic.Add("3", tableName);
            dic.Add("4", pmid);
            dic.Add("5", code);
            String result = HttpUtil.HttpPost(relativeInfoAddress, dic);
            if (result != null)
            {
                List<Object> returnResult = parseDataJson(result, out titleName);
                return returnResult;
            }
            return null;
        }

        /// <summary>
        /// Fixed address of the attribute service used by parseRelativeInfo.
        /// </summary>
        private static String relativeInfoAddress = "http://srv.example/firemvc/all/lhSearchData/SerachfindData/FindDataSec";

        /// <summary>
        /// Splits the response into three lists that are added together at the end, so on any error
        /// the result is empty rather than partly filled, and getHmtlFromServer's count check then
        /// skips the balloon.
        /// </summary>
        private static List<Object> parseDataJson(String json, out String titleName)
        {
            titleName = null;
            List<Object> list = new List<object>();
            try
            {
                List<String[]> list1 = new List<string[]>();
                JToken jo = JToken.Parse(json);
                List<List<String[]>> list2 = new List<List<string[]>>();

                JToken otherListInfo = JToken.Parse(jo["otherListInfo"].ToString());
                // Only the "nowlevel" object inside otherListInfo is used, and it becomes the
                // single river-chief list.
                List<String[]> hList = parseHzList(otherListInfo["nowlevel"]);
                list2.Add(hList);
                List<Dictionary<String, String>> list3 = new List<Dictionary<string, string>>();
                JArray ja = JArray.Parse(jo["fileListInfo"].ToString());
                if (ja.Count > 0)
                {
                    foreach (JToken arr3 in ja)
                    {
                        Dictionary<String, String> dic = new Dictionary<string, string>();
                        foreach (JProperty arr1 in arr3)
                        {
                            dic.Add(arr1.Name, arr1.Value.ToString());
                        }
                        list3.Add(dic);
                    }
                }
                // Every other top-level property becomes an attribute pair in response order,
                // except "secName", which becomes the title.
                foreach (JProperty dr in jo)
                {
                    if ("fileListInfo".Equals(dr.Name) || "otherListInfo".Equals(dr.Name))
                    {
                        continue;
                    }
                    if ("secName".Equals(dr.Name))
                    {
                        titleName = dr.Value.ToString();
                    }
                    else
                    {
                        list1.Add(new String[] { dr.Name, dr.Value.ToString() });
                    }
                }
                list.Add(list1);
                list.Add(list2);
                list.Add(list3);
            }
            catch (Exception ex)
            {
            }
            return list;
        }




        /// <summary>
        /// Expects a JSON token (as passed from the caller); null or empty text gives an empty
        /// list, and otherwise every property becomes a name and value pair.
        /// </summary>
        private static List<String[]> parseHzList(object json)
        {

            List<String[]> list = new List<string[]>();
            if (json != null && json.ToString().Length > 0)
            {
                JToken jo1 = JToken.Parse(json.ToString());
                foreach (JProperty dr in jo1)
                {
                    list.Add(new String[] { dr.Name, dr.Value.ToString() });
                }
            }



            return list;
        }






        /// <summary>
        /// Flies to the feature at its table's level elevation; only point, line and polygon
        /// geometries lead to a flight.
        /// </summary>
        public static void flyToFeature(String tableName, String pmid)
        {
            Int32 elevation = getElevationByTableName(tableName);
            String[] str = findLatlonJson(tableName, pmid);
            if (str != null && !String.IsNullOrWhiteSpace(str[0]))
            {
                parseJsonAndFlyToView(str[0], elevation);
            }
        }


        public static void flyToFeatureAndShowFeatureInfo(String tableName, String pmid)
        {
            // Set before flying; the view change caused by the flight starts a pass whose
            // parseAndDrawFeature highlights this pmid when it appears in the results and then
            // clears it.
            flyToHilightStylePmid = pmid;
            Int32 elevation = getElevationByTableName(tableName);
            
            String[]str = findLatlonJson(tableName, pmid);
            if (str != null && !String.IsNullOrWhiteSpace(str[0]))
            {
                LhCoordinate c = parseJsonAndFlyToView(str[0], elevation);
            }
        }

/// <summary>
/// Looks up the elevation for the current topic first, then for the "######" topic, and falls back
/// to 5000, then subtracts 2. With levels at 10000 and 50000 and the table listed only at 50000,
/// the lookup gives 10000+3 and this gives 10001. The first level above 10001 is 50000, so flying
/// to that altitude lands inside the band that shows the table.
/// </summary>
private static Int32 getElevationByTableName(String tableName)
        {

            Int32 result = getElevationByTopicIDAndTableName(mapviewLevelTopicID, tableName);

            // 0 means no level lists this table for the topic.
            if (result == 0)
                result = getElevationByTopicIDAndTableName("######", tableName);
            if (result == 0)
                result = 5000;
            result = result - 2;
            return result;
        }

        private static Int32 getElevationByTopicIDAndTableName(String topicID, String tableName)
        {
            // LIKE '%name%' is only a prefilter; the loop below checks for an exact entry, because
            // LIKE also matches longer table names that contain this one.
            String sql = "select layerlist,elevation from mapviewlevel where topicname='{0}' and flag=0 and layerlist like '%{1}%' order by elevation";
            sql = String.Format(sql, escapeSqlValue(topicID), escapeSqlValue(tableName));
            DataTable dt = PgsqlHelper.GetDataTable(sql, null);
            if (dt != null && dt.Rows.Count > 0)
            {
                String[] str;
                Int32 elevation;
                Object result;
                Int32 temp;
                foreach (DataRow dr in dt.Rows)
                {
                    str = dr["layerlist"].ToString().Split('&');
                    foreach (String s in str)
                    {
                        if (tableName.Equals(s))
                        {
                            elevation = CommonUtils.objectToInt(dr["elevation"], 0);
                            sql = "select max(elevation) from mapviewlevel where topicname='{0}' and flag=0 and elevation<{1}";
                            sql = String.Format(sql, escapeSqlValue(topicID), elevation);
                            result = PgsqlHelper.GetSingleValue(sql, null);
                            temp = CommonUtils.objectToInt(result, 0);
                            // With no lower level the table's own elevation is returned, and the
                            // later minus 2 still keeps the altitude just under it.
                            if (temp == 0)
                            {
                                return elevation;
                            }
                            else
                            {
                                return temp + 3;
                            }
                        }
                    }
                }
            }
            return 0;
        }



        /// <summary>
        /// Sets the altitude on a vertex of the geometry and flies there. A point is used as it is,
        /// a line uses its middle vertex (index Count/2, so 2 of 5), and a polygon uses the middle
        /// vertex of its first ring rather than its centroid. Multi-geometries fly nowhere and
        /// return null.
        /// </summary>
        private static LhCoordinate parseJsonAndFlyToView(String json,Int32 elevation)
        {
            LhCoordinate coord = null;
            try
            {
                JToken jo = JToken.Parse(json);
                String type = jo["type"].ToString().ToLower();
                //点要素解析，飞行定位
                if ("point".Equals(type))
                {
                    coord = DrawMapUtil.parsePoint(jo["coordinates"].ToString());
                    coord.Alt = elevation;
                    LHGis.lhEarthMap.FlyTo(coord, LhLocationType.mvKeepEarthTargetPoint);
                }
                //线要素解析，飞行定位
                else if ("linestring".Equals(type))
                {
                    List<LhCoordinate> coords = DrawMapUtil.parseLine(jo["coordinates"].ToString());
                    coord = coords[coords.Count / 2];
                    coord.Alt = elevation;
                    LHGis.lhEarthMap.FlyTo(coord, LhLocationType.mvKeepEarthTargetPoint);
                }
                //多边形要素解析，飞行定位
                else if ("polygon".Equals(type))
                {
                    List<List<LhCoordinate>> coords = DrawMapUtil.parsePolygon(jo["coordinates"].ToString());
                    coord = coords[0][coords[0].Count / 2];
                    coord.Alt = elevation;
                    LHGis.lhEarthMap.FlyTo(coord, LhLocationType.mvKeepEarthTargetPoint);
                }
            }
            catch (Exception ex)
            {

            }
            return coord;

        }

        /// <summary>
        /// Returns [GeoJSON, name] from the first row whatever its flag, or null when the pmid is
        /// not found.
        /// </summary>
        private static String[] findLatlonJson(String tableName, String pmid)
        {
            String sql = "SELECT ST_AsGeoJson(geom),name AS geom FROM \"" + tableName + "\" where pmid='" + escapeSqlValue(pmid) + "'";
            DataTable dt = PgsqlHelper.GetDataTable(sql, null);
            if (dt != null && dt.Rows.Count > 0)
            {
                return new String[] { dt.Rows[0][0].ToString(), dt.Rows[0][1].ToString() };
            }
            return null;
        }

        /// <summary>
        /// Set by flyToFeatureAndShowFeatureInfo and cleared by parseAndDrawFeature once the
        /// highlight has been applied; setTopicInfo and restoreTopicInfo also clear it.
        /// </summary>
        private static String flyToHilightStylePmid = null;

        #endregion



        #region  初始化，最新面图形的相关分区信息

        /// <summary>
        /// pmid mapped to [chief names, phones, positions, liaison names, department names], as
        /// read by addOtherInfoForLocal.
        /// </summary>
        public static Dictionary<String, String[]> pmidHzDic = new Dictionary<string, string[]>();
        /// <summary>
        /// ADCD mapped to its alias, filled once by initAllAdcdAndNames.
        /// </summary>
        public static Dictionary<String, String> adcdAndNameDic = new Dictionary<string, String>();


        /// <summary>
        /// Loads the role IDs, the people by gpsid, the groups for each pmid, and the people
        /// holding each of the three roles, then joins them into pmidHzDic.
        /// </summary>
        private static void initAllRiverHZ()
        {
            List<String> roleIDList = findAllRoleID();
            pmidHzDic = new Dictionary<string, string[]>();
            Dictionary<String, String[]> allGpsidAndName = findAllGpsidAndName();


            List<String[]> allPmidAndGroupID = findAllPmidAndGroupID();
            // Role lists are '|'-delimited, so the pattern "%|id|%" matches the whole ID only; a
            // missing role leaves an empty ID and the pattern "%||%".
            List<String[]> allHzList = findAllgroupidAndGroupList("%|" + roleIDList[0] + "|%");
            List<String[]> allLlyList = findAllgroupidAndGroupList("%|" + roleIDList[1] + "|%");
            List<String[]> allLdbmList = findAllgroupidAndGroupList("%|" + roleIDList[2] + "|%");
            combineAllHZForPmid(allGpsidAndName, allPmidAndGroupID, allHzList, allLlyList, allLdbmList);
        }

        /// <summary>
        /// Each row links its smallest group ID to a comma-separated pmid text, and every pmid in
        /// that text receives the chief, liaison and department details of that group.
        /// </summary>
        private static void combineAllHZForPmid(Dictionary<String, String[]> gpsids, List<String[]> groupids, List<String[]> hzList, List<String[]> llyList,
             List<String[]> ldbmList)
        {
            foreach (String[] groupidPmid in groupids)
            {
                String[] tempStr = groupidPmid[1].Split(',');
                foreach (String tempPmidStr in tempStr)
                {
                    String[] groupidPmid2 = new String[2] { groupidPmid[0], tempPmidStr };
                   
                         // The skip test uses the row's whole pmid text, so for a one-pmid row a
                         // pmid that already has details is not processed again.
                         if (!pmidHzDic.ContainsKey(groupidPmid[1]))
                        {
                            iterateAllHzInfo(groupidPmid2, gpsids, hzList);
                            iterateAllLlyInfo(groupidPmid2, gpsids, llyList);
                            iterateAllLdbmInfo(groupidPmid2, gpsids, ldbmList);
                        }
                    
                }
            }
        }

        /// <summary>
        /// Finds chiefs whose group list contains "|groupid|" and appends each one's name, phone
        /// and position to slots 0 to 2, so two chiefs A and B give "A,B". A pmid seen for the
        /// first time gets a new array with empty liaison and department slots.
        /// </summary>
        private static void iterateAllHzInfo(String[] groupidPmid, Dictionary<String, String[]> gpsids, List<String[]> hzList)
        {
            String owner, phone, position;
            String[] temparr;
            foreach (String[] onearr in hzList)
            {
                if (onearr[1].Contains("|" + groupidPmid[0] + "|"))
                {
                    if (gpsids.ContainsKey(onearr[0]))
                    {
                        owner = gpsids[onearr[0]][0];
                        phone = gpsids[onearr[0]][1];
                        position = gpsids[onearr[0]][2];
                        // The stored array is changed in place, so the other two passes add to the
                        // same five slots.
                        if (pmidHzDic.ContainsKey(groupidPmid[1]))
                        {
                            temparr = pmidHzDic[groupidPmid[1]];
                            if (!String.IsNullOrWhiteSpace(temparr[0]))
                            {

                                temparr[0] = temparr[0] + "," + owner;

                            }
                            else
                            {
                                temparr[0] = owner;
                            }

                            if (!String.IsNullOrWhiteSpace(temparr[1]))
                            {

                                temparr[1] = temparr[1] + "," + phone;

                            }
                            else
                            {
                                temparr[1] = phone;
                            }

                            if (!String.IsNullOrWhiteSpace(temparr[2]))
                            {

                                temparr[2] = temparr[2] + "," + position;

                            }
                            else
                            {
                                temparr[2] = position;
                            }
                            pmidHzDic[groupidPmid[1]] = temparr;

                        }
                        else
                        {
                            temparr = new String[] { owner, phone, position, "", "" };
                            pmidHzDic.Add(groupidPmid[1], temparr);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same matching as iterateAllHzInfo, but appends only the person's name to slot 3.
        /// </summary>
        private static void iterateAllLlyInfo(String[] groupidPmid, Dictionary<String, String[]> gpsids, List<String[]> llyList)
        {
            String owner;
            String[] temparr;
            foreach (String[] onearr in llyList)
            {
                if (onearr[1].Contains("|" + groupidPmid[0] + "|"))
                {
                    if (gpsids.ContainsKey(onearr[0]))
                    {
                        owner = gpsids[onearr[0]][0];
                        if (pmidHzDic.ContainsKey(groupidPmid[1]))
                        {


                            temparr = pmidHzDic[groupidPmid[1]];
                            if (!String.IsNullOrWhiteSpace(temparr[3]))
                            {
                                temparr[3] = temparr[3] + "," + owner;

                            }
                            else
                            {
                                temparr[3] = owner;
                            }
                            pmidHzDic[groupidPmid[1]] = temparr;

                        }
                        else
                        {
                            temparr = new String[] { "", "", "", owner, "" };
                            pmidHzDic.Add(groupidPmid[1], temparr);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same matching again, appending the person's owner name to slot 4.
        /// </summary>
        private static void iterateAllLdbmInfo(String[] groupidPmid, Dictionary<String, String[]> gpsids, List<String[]> ldbmList)
        {
            String owner;
            String[] temparr;
            foreach (String[] onearr in ldbmList)
            {
                if (onearr[1].Contains("|" + groupidPmid[0] + "|"))
                {
                    if (gpsids.ContainsKey(onearr[0]))
                    {
                        owner = gpsids[onearr[0]][0];

                        if (pmidHzDic.ContainsKey(groupidPmid[1]))
                        {

                            temparr = pmidHzDic[groupidPmid[1]];
                            if (!String.IsNullOrWhiteSpace(temparr[4]))
                            {
                                temparr[4] = temparr[4] + "," + owner;

                            }
                            else
                            {
                                temparr[4] = owner;
                            }
                            pmidHzDic[groupidPmid[1]] = temparr;

                        }
                        else
                        {
                            temparr = new String[] { "", "", "", "", owner };
                            pmidHzDic.Add(groupidPmid[1], temparr);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Only gpstype=2 rows are loaded, as gpsid mapped to [owner, ownerphone, position]; a
        /// repeated gpsid makes Add throw.
        /// </summary>
        private static Dictionary<String, String[]> findAllGpsidAndName()
        {
            Dictionary<String, String[]> result = new Dictionary<string, string[]>();
            String sql = "select gpsid,owner,ownerphone,position from lhgpsinfo where gpstype=2";
            DataTable dt = MisaFen.LHSql.GetDataTable(sql);
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    result.Add(dr["gpsid"].ToString(), new String[] { dr["owner"].ToString(), dr["ownerphone"].ToString(), dr["position"].ToString() });
                }
            }
            return result;
        }

        private static List<String[]> findAllPmidAndGroupID()
        {
            List<String[]> result = new List<string[]>();
            // One row per distinct non-empty pmid text, paired with the smallest group ID that
            // uses it.
            String sql = "select min(groupid) as groupid,pmid from lhgroup where pmid is not null and pmid<>''  GROUP BY pmid";
            DataTable dt = MisaFen.LHSql.GetDataTable(sql);
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    result.Add(new String[] { dr["groupid"].ToString(), dr["pmid"].ToString() });
                }
            }
            return result;
        }

        private static List<String[]> findAllgroupidAndGroupList(String roleList)
        {
            List<String[]> result = new List<string[]>();
            // Only active (powerstatus=1) gps type 2 holdings are returned; the LIKE pattern is
            // quote-escaped before it goes into the literal.
            String sql = "select gpsid,groupList from lhgpspower where gpsType=2 and powerstatus=1 and roleList like '{0}'";
            sql = String.Format(sql, escapeSqlValue(roleList));
            DataTable dt = MisaFen.LHSql.GetDataTable(sql);
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    result.Add(new String[] { dr["gpsid"].ToString(), dr["groupList"].ToString() });
                }
            }
            return result;
        }

        /// <summary>
        /// Always returns three slots in the order HZ, LLY, LDBM, so callers can index them
        /// directly; a role that is not found leaves its slot empty.
        /// </summary>
        private static List<String> findAllRoleID()
        {
            List<String> result = new List<string>();
            result.Add("");
            result.Add("");
            result.Add("");
            String sql = "select roleid,roleName,roleCode from lhrole where roleCode='ROLE_HZ' or roleCode='ROLE_LLY' or roleCode='ROLE_LDBM'";
            DataTable dt = MisaFen.LHSql.GetDataTable(sql);
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    if ("ROLE_HZ".Equals(dr["roleCode"].ToString()))
                    {
                        result[0] = dr["roleid"].ToString();
                    }
                    else if ("ROLE_LLY".Equals(dr["roleCode"].ToString()))
                    {
                        result[1] = dr["roleid"].ToString();
                    }
                    else if ("ROLE_LDBM".Equals(dr["roleCode"].ToString()))
                    {
                        result[2] = dr["roleid"].ToString();
                    }
                }
            }
            return result;
        }
        #endregion

        #region 行政区划改名字需要的额追加代码

        /// <summary>
        /// Loads aliases for every ADCD starting with the user's filter prefix; a repeated adcd
        /// makes Add throw, and initPostGis's catch logs it.
        /// </summary>
        private static void initAllAdcdAndNames()
        {
            adcdAndNameDic = new Dictionary<string, string>();
            String sql = "select adcd,alias from lhalias where adcd like '{0}%'";
            String adcd = MisaFen.StaticUtil.getFilterAdcd(MisaFen.StaticUtil.ADCD);
            sql = String.Format(sql, escapeSqlValue(adcd));
            DataTable dt = MisaFen.LHSql.GetDataTable(sql);
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    adcdAndNameDic.Add(dr[0].ToString(), dr[1].ToString());
                }
            }
        }



        #endregion
    }
}
