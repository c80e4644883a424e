/*
 * Connects a PostGIS database to an LhEarthMap globe. It prepares the database and its schema at
 * startup, keeps one render layer per data table on the map, and draws table rows as point, line
 * and polygon features. Rows are read as ST_AsGeoJson text, deserialized into the LhGeo* geometry
 * types and turned into LhCoordinate lists. They are then styled from the table's tablestyles row
 * and added to the layer named after the table. When zoom-by-level is on, ViewChanged picks a
 * layer list for the current zoom, hides layers that dropped out, and redraws the rest on
 * background threads, limited to rows that intersect the view. All state is static, and the
 * map-level entry points delegate to MapLevelUtil.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;

using System.Threading;
using System.Diagnostics;
using System.ServiceProcess;
using System.Windows.Forms;

using LhEarthLib;
using LhEarthLib.Events;
using LhEarthLib.Common.Enums;
using LhEarthLib.Common.Globals;
using LhEarthLib.GIS.Behind;
using LhEarthLib.GIS.Behind.Enums;
using LhEarthLib.GIS.Layers;
using LhEarthLib.GIS.Features;
using LhEarthLib.GIS.Features.Renderable;

using ObdaTor.Geometrys;
using ObdaTor.Features;

using Npgsql;
using NpgsqlTypes;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using LibComm;
using MisaFen;

namespace ObdaTor
{
    public class LHGis
    {
        public const string defaultTopicID = "######";
        public const string defaultStyleFieldName = "######";
        /// <summary>
        /// Column read for every feature label and Name value, and for the attachment link text in
        /// ShowFeatureInfo; the queries in RenderFeatures and RenderFeatures_ZoomByLevel select it,
        /// so tables drawn there need a name column.
        /// </summary>
        public const string defaultLabelFieldName = "name";
        public const string defaultEmptyLabelFieldName = "######";
        public const string defaultAdcd = "000000000000000";
        public const string defaultUniqueString = "mapviewlevelfeature";

        /// <summary>
        /// Map shared by every method here and dereferenced without null checks, so it must be
        /// assigned before startPostGIS2, the render methods or the view and click handlers run.
        /// </summary>
        public static LhEarthMap lhEarthMap = null;
        /// <summary>
        /// Set by the left-click handler to the clicked feature once the click passes its checks,
        /// even when that feature's type then gets no info balloon.
        /// </summary>
        public static LhFeature curFeature = null;
        /// <summary>
        /// While any of these three flags is true, the left-click handler returns before setting
        /// curFeature or showing info.
        /// </summary>
        public static bool bMove = false;
        public static bool bEditNode = false;
        public static bool bAdd = false;
        /// <summary>
        /// Holds the columninfos rows of the last table passed to GetColumns; every call overwrites
        /// it, also with null or empty results.
        /// </summary>
        public static DataTable dtColumns = null;
        /// <summary>
        /// Names whose layers, with the mapLevel_ prefix, hideAllLayer hides; this class only reads
        /// the list.
        /// </summary>
        public static List<string> mapViewLevelLayer = new List<string>();
        public static List<string[]> mapViewLevelAllLayer = new List<string[]>();

        private static bool enableFeatureHoverQuery = true;
        public static string relativefeaturelayer = "relativefeaturelayer";
        /// <summary>
        /// When false, ViewChanged returns at once and the level-driven layer list is not
        /// recomputed. startMapViewLevel and BasicDataInActive turn it on; stopMapViewLevel and
        /// BasicDataActive turn it off.
        /// </summary>
        public static bool EnableZoomByLevel
        {
            get
            {
                return enableZoomByLevel;
            }
            set
            {
                enableZoomByLevel = value;
            }
        }
        /// <summary>
        /// Read by the left-click handler; false stops any info balloon from opening.
        /// </summary>
        public static bool EnableFeatureInfoQuery
        {
            get
            {
                return enableFeatureInfoQuery;
            }
            set
            {
                enableFeatureInfoQuery = value;
            }
        }
        public static bool EnableFeatureHoverQuery
        {
            get
            {
                return enableFeatureHoverQuery;
            }
            set
            {
                enableFeatureHoverQuery = value;
            }
        }
        /// <summary>
        /// Exposes the layer list last computed by ViewChanged, which HideAllLayers and
        /// BasicDataInActive walk. ViewChanged replaces it with a new list object each time it runs
        /// with zoom-by-level on.
        /// </summary>
        public static List<string> ListStrLayer
        {
            get
            {
                return listStrLayer;
            }
            set
            {
                listStrLayer = value;
            }
        }
        /// <summary>
        /// Names added to every computed layer list in ViewChanged. The setter skips the assignment
        /// when the same list object is passed again.
        /// </summary>
        public static List<string> ListStrLayerForce
        {
            get
            {
                return listStrLayerForce;
            }
            set
            {
                if (value != listStrLayerForce)
                {
                    listStrLayerForce = value;
                }
            }
        }
        /// <summary>
        /// Names removed from the computed list after the forced names are added, so a name present
        /// in both lists ends up excluded.
        /// </summary>
        public static List<string> ListStrLayerForceNot
        {
            get
            {
                return listStrLayerForceNot;
            }
            set
            {
                if (value != listStrLayerForceNot)
                {
                    listStrLayerForceNot = value;
                }
            }
        }

        /// <summary>
        /// Folder two levels above the startup folder, ending in a backslash; the pgsql start and
        /// stop scripts, the creation program and the backup file are looked up under it.
        /// </summary>
        private static string path = null;
        /// <summary>
        /// Layer names requested by the previous ViewChanged, kept so the next call can hide the
        /// ones that dropped out of the list.
        /// </summary>
        private static List<string> listStrLayerOld = new List<string>();
        private static bool enableZoomByLevel = false;
        private static bool enableFeatureInfoQuery = true;
        private static List<string> listStrLayer = new List<string>();
        private static List<string> listStrLayerForce = new List<string>();
        private static List<string> listStrLayerForceNot = new List<string>();
        /// <summary>
        /// Serializes the render threads started by RendLayers, so only one
        /// RenderFeatures_ZoomByLevel runs at a time.
        /// </summary>
        private static readonly object renderLock = new object();
        /// <summary>
        /// Runs once before the class is first used. Example: a startup folder X\bin\Debug gives
        /// path X\. A startup folder with fewer than two parents makes Parent null, and the type
        /// initializer throws.
        /// </summary>
        static LHGis()
        {
            DirectoryInfo curdir = new DirectoryInfo(Application.StartupPath);
            path = curdir.Parent.Parent.FullName + "\\";
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            // Doubling each single quote keeps a value inside one quoted SQL literal: a'b becomes
            // a''b, and the query reads it back as a'b. Null stays null, and concatenating it into
            // a query adds nothing between the quotes.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 启动PostGis数据库引擎
        /// </summary>
        public static void StartPostGIS()
        {

            // Initializes MapLevelUtil's database side, then publishes a PmidInterfaceImp through
            // MisaFen.StaticUtil.ilhgisInterface and sets GlobalCommon.PopupInfoFormOff.
            MapLevelUtil.initPostGis();

            PmidInterfaceImp pmIntface = new PmidInterfaceImp();
            MisaFen.StaticUtil.ilhgisInterface = pmIntface;

            LhEarthLib.Common.Globals.GlobalCommon.PopupInfoFormOff = true;
        }

        public static void StopPostGIS()
        {
        }

        /// <summary>
        /// Same steps as startMapViewLevel, except that the special style list is handed to
        /// MapLevelUtil after the topic is set and before drawing starts; a null list is passed
        /// through unchanged.
        /// </summary>
        public static void startMapViewLevelForSpecail(Dictionary<string, SpecialStyleDTO> specialStyleList = null,string topicID = defaultTopicID, string adcd = defaultAdcd)
        {
            EnableZoomByLevel = true;
            MapLevelUtil.setTopicInfo(topicID, adcd);
            MapLevelUtil.initSpecialStyleList(specialStyleList);
            MapLevelUtil.startMapViewDraw();
        }

        /// <summary>
        /// Turns zoom-by-level on, and sets the topic and area code before drawing starts, so the
        /// draw uses them.
        /// </summary>
        public static void startMapViewLevel(string topicID = defaultTopicID, string adcd = defaultAdcd)
        {
            EnableZoomByLevel = true;
            MapLevelUtil.setTopicInfo(topicID, adcd);
            MapLevelUtil.startMapViewDraw();
        }

        public static void stopMapViewLevel()
        {
            // Reverses startMapViewLevel: zoom-by-level goes off, MapLevelUtil restores its topic,
            // and then the mapLevel_ layers are hidden.
            EnableZoomByLevel = false;
            MapLevelUtil.restoreTopicInfo();
            hideAllLayer();
        }

        public static void drawRalativeDataByRole()
        {
            MapLevelUtil.drawRelativeRiverInfo();
        }

        public static void hideRalativeDataByRole()
        {
            hideRelativeRiverLayer();
        }

        /// <summary>
        /// Shows the map levels of the topic with the fixed name below, for the default area code;
        /// when no topic with flag 0 has that name, nothing happens.
        /// </summary>
        public static void showHzzrfw()
        {
            string str = findTopicIDByAdcd("河长责任范围");
            if (str != null)
            {
               startMapViewLevel(str, defaultAdcd);
            }
        }

        /// <summary>
        /// Despite the name, the lookup is by topicname among rows with flag 0, not by area code.
        /// It returns the first topicid as text, or null when there is none.
        /// </summary>
        private static string findTopicIDByAdcd(string topicname)
        {
            string sql = "select topicid from topic where topicname='{0}' and flag=0";
            sql = string.Format(sql, EscapeSqlText(topicname));
            object obj = PgsqlHelper.GetSingleValue(sql, null);
            return obj == null ? null : obj.ToString();
        }

        private static void hideAllLayer()
        {
            // Before the globe reports its load end there are no layers to hide, so the call
            // returns early. Otherwise drawing is stopped first, and names with no matching layer
            // are skipped.
            if (!MapLevelUtil.lhearthIsLoadEnd)
            {
                return;
            }
            MapLevelUtil.stopDrawFeature();
            LhLayer layer = null;
            foreach (var str in mapViewLevelLayer)
            {
                layer = lhEarthMap.Layers.GetLayerByName("mapLevel_" + str);
                if (layer != null)
                {
                    layer.Visible = false;
                }
            }
        }

        private static void hideRelativeRiverLayer()
        {
            if (!MapLevelUtil.lhearthIsLoadEnd)
            {
                return;
            }
            // Only hides the layer; its features stay on it and reappear when it is made visible
            // again.
            LhLayer layer = lhEarthMap.Layers.GetLayerByName(relativefeaturelayer);
            if (layer != null)
            {
                layer.Visible = false;
            }
        }

        public static string getPmidByCode(LHGroup group)
        {
            string pmid = null;
            // MapLevelUtil's out value is discarded and only its return value is passed on; group
            // must not be null.
            return MapLevelUtil.getPmidByCode(group.adcd,group.unitCode,group.type,group.s1,out pmid);
        }

        public static void flyToFeatureAndShowFeatureInfo(string tableName, string pmid)
        {
            MapLevelUtil.flyToFeatureAndShowFeatureInfo(tableName,pmid);
        }

        /// <summary>
        /// 启动PostGis数据库引擎
        /// </summary>
        public static void startPostGIS2()
        {
            // Each step depends on the ones before it. Any exception stops the sequence and is
            // only logged, which can leave PostgreHelper.Database unset and the EarthLoadEnd
            // handler unsubscribed.
            try
            {
                //启动PostGis数据库引擎
                LibComm.FileOperation.Run(path + "pgsql\\start.bat", "", true);

                //等待数据库启动完成
                LibComm.Others.Delay(4);

                // 确定数据库名称
                string databaseName = MisaFen.StaticUtil.getFilterAdcd(MisaFen.StaticUtil.dataADCD);

                // An empty filtered area code becomes 0, and the result is prefixed with softID.
                // Example: a filtered code of 4201 gives softID followed by 4201.
                if (databaseName == "")
                {
                    // 未设定行政区划
                    databaseName = "0";
                }

                //加上前缀
                databaseName = MisaFen.StaticUtil.softID + databaseName;
                // Checked before the database tests. When neither the target database nor the
                // plain softID database exists, this flag decides between running the creation
                // program and restoring the backup.
                bool isBackupFileExist = System.IO.File.Exists(path + "mysql\\data\\" + databaseName + "\\" + databaseName + ".tar");
                //首先，判断PostGIS数据库是否存在
                if (!PostgreHelper.ExistDatabase(databaseName))
                {
                    // An existing plain softID database is renamed to the target name rather than
                    // building a new one.
                    if (!PostgreHelper.ExistDatabase(MisaFen.StaticUtil.softID))
                    {
                        //if：没有sjk库,检查是否有备份文件
                        if (!isBackupFileExist)
                        {
                            //启动数据库初始化程序
                            MisaFen.StaticUtil.runEXE(path + "pgsql\\LHBasicDataCreateBD.exe", databaseName);
                            //等待数据库初始化完成
                            while (LibComm.FileOperation.IsRunning("LHBasicDataCreateBD"))
                                LibComm.Others.Delay(4);
                        }
                        else
                        {
                            // The other branch polls with Delay(4) until no LHBasicDataCreateBD
                            // process is running; this branch restores from the backup file
                            // instead.
                            ObdaTor.BackupRestore.MainUtil.restorePostgresql();
                        }
                    }
                    else
                    {
                        //else ：改名
                        PostgreHelper.RenameDatabase(MisaFen.StaticUtil.softID, databaseName);
                    }

                    
                }

                //设置数据库
                PostgreHelper.Database = databaseName;
                // 检查baselayerupload表及其字段
                string sql = "";
                // PostgreHelper.Database is set just above, so these schema checks run against the
                // chosen database. A new baselayerupload table gets the full column set and pmid
                // as primary key; an existing one only gets adcd, uploadFlag and editDT added when
                // they are missing.
                if (!PostgreHelper.ExistTable("baselayerupload"))
                {
                    sql = "CREATE TABLE [public].[baselayerupload] ([pmid] varchar(255) COLLATE [default] NOT NULL, [layerName] varchar(255) COLLATE [default] NOT NULL, [adcd] varchar(255) COLLATE [default] DEFAULT 0 NOT NULL, [pmName] varchar(255) COLLATE [default], [editPerson] varchar(255) COLLATE [default], [editDT] timestamp(6), [uploadDT] timestamp(6), [uploadFlag] int4, [dataOperateAddFlg] int4, [dataOperateModifyFlg] int4, [dataOperateMoveFlg] int4, [dataOperateDelFlg] int4) WITH (OIDS=FALSE); ALTER TABLE [public].[baselayerupload] ADD PRIMARY KEY ([pmid]);";
                    PostgreHelper.ExecuteNonQuery(sql);
                }
                else
                {
                    if (!PostgreHelper.ExistColumn("baselayerupload", "adcd"))
                    {
                        // The default lets the NOT NULL column be added to a table that already
                        // has rows, matching the default used when the table is created.
                        sql = "ALTER TABLE [baselayerupload] ADD COLUMN [adcd] varchar(255) DEFAULT 0 NOT NULL";
                        PostgreHelper.ExecuteNonQuery(sql);
                    }
                    if (!PostgreHelper.ExistColumn("baselayerupload", "uploadFlag"))
                    {
                        sql = "ALTER TABLE [baselayerupload] ADD COLUMN [uploadFlag] int4";
                        PostgreHelper.ExecuteNonQuery(sql);
                    }
                    if (!PostgreHelper.ExistColumn("baselayerupload", "editDT"))
                    {
                        sql = "ALTER TABLE [baselayerupload] ADD COLUMN [editDT] timestamp(6)";
                        PostgreHelper.ExecuteNonQuery(sql);
                    }
                    
                }
                // Holds attachment files keyed by pmid and table; ShowFeatureInfo reads its
                // newName and name columns.
                if(!PostgreHelper.ExistTable("accessories"))
                {
                    sql = "CREATE TABLE [public].[accessories] ([pmid] varchar(255) COLLATE [default] DEFAULT 0 NOT NULL, [table] varchar(255) COLLATE [default] NOT NULL, [name] varchar(255) COLLATE [default] NOT NULL, [newName] varchar(255) COLLATE [default] NOT NULL, [content] bytea NOT NULL, [time] timestamp(0)) WITH (OIDS=FALSE);";
                    PostgreHelper.ExecuteNonQuery(sql);
                }

                //检查数据库是否存在flag字段，用该字段判断habor表是删除数据，如果不存在添加flag字段
                sql = "SELECT [tableName] FROM [tableinfos]";
                DataTable dt = PostgreHelper.GetDataTable(sql);
                // Every table listed in tableinfos gets a flag column. Its default of 0 fills
                // existing rows, so they pass the flag = 0 filters in the feature queries.
                if (dt != null && 0 != dt.Rows.Count)
                {
                    string tableName;
                    foreach (DataRow dr in dt.Rows)
                    {
                        tableName = dr[0].ToString();
                        if (!PostgreHelper.ExistColumn(tableName, "flag"))
                        {
                            sql = "ALTER TABLE [" + tableName + "] ADD COLUMN [flag] int2 DEFAULT 0 NOT NULL";
                            PostgreHelper.ExecuteNonQuery(sql);
                        }
                    }
                }
                
                // Subscribed last, after the database is chosen, because the handler queries
                // tableinfos through PostgreHelper when the globe finishes loading.
                lhEarthMap.EarthLoadEnd += new EventHandler<LhEarthLoadEndEventArgs>(LhEarthMap_EarthLoadEnd);
            }
            catch (Exception ex)
            {
                Log.AddLog(ex.Message);
            }
        }

        /// <summary>
        /// Creates one hidden LhRenderableLayer per tableinfos row, named after the table, so later
        /// lookups by table name find a layer. With no rows it returns before subscribing the
        /// left-click handler, and click info stays off.
        /// </summary>
        private static void LhEarthMap_EarthLoadEnd(object sender,LhEarthLoadEndEventArgs e)
        {
            // 读取数据库表的基础数据
            string sql = "SELECT [tableName] FROM [tableinfos]";
            DataTable dt = PostgreHelper.GetDataTable(sql);
            if (dt == null || 0 == dt.Rows.Count)
                return;
            //装置Layer,并添加至lhEarthMap.
            LhLayer layer = null;
            foreach (DataRow dr in dt.Rows)
            {
                layer = new LhRenderableLayer(dr["tableName"].ToString());
                layer.Visible = false;
                lhEarthMap.Layers.AddLayer(layer);
            }

            // 点击 查询
            lhEarthMap.FeatureLeftClick += lhEarthMap_FeatureLeftClick;
        }

        /// <summary>
        /// 关闭PostGis数据库引擎
        /// </summary>
        public static void StopPostGIS2()
        {
            // Runs stop.bat under path; a failure is only logged.
            try
            {
                LibComm.FileOperation.Run(path + "pgsql\\stop.bat", "", true);
            }
            catch (Exception e)
            {
                Log.AddLog(e.Message);
            }
        }

        /// <summary>
        /// 加载地图可视层及数据
        /// </summary>
        public static void LoadGIS()
        {

        }

        /// <summary>
        /// 基础数据模块激活状态
        /// </summary>
        public static void BasicDataActive()
        {
            // Zoom-by-level is turned off first, so a later ViewChanged cannot recompute and
            // redraw layers; then the current list's layers are hidden and emptied.
            EnableZoomByLevel = false;
            HideAllLayers();
        }

        #region List<string> Method
        /// <summary>
        /// 隐藏所有图层
        /// </summary>
        public static void HideAllLayers()
        {
            // Every name in listStrLayer must have a layer, because the lookup result is used
            // without a check. Removing the features means a later RenderFeatures on the same
            // table finds none and queries the database again.
            LhLayer layer = null;
            foreach (string table in listStrLayer)
            {
                layer = lhEarthMap.Layers.GetLayerByName(table);
                layer.Visible = false;
                layer.RemoveAllFeatures();
            }
        }
        #endregion

        /// <summary>
        /// 基础数据模块非激活状态
        /// </summary>
        public static void BasicDataInActive()
        {
            // Unlike HideAllLayers, this keeps the features, so showing the layers again needs no
            // new query. Zoom-by-level is turned back on for the next ViewChanged.
            EnableZoomByLevel = true;
            foreach (string table in listStrLayer)
                lhEarthMap.Layers.GetLayerByName(table).Visible = false;
        }

        /// <summary>
        /// 通过经纬度构造地理坐标
        /// </summary>
        /// <param name="ld">经纬度集合，首项为经度，次项为纬度</param>
        /// <returns></returns>
        public static LhCoordinate GetCoordinate(List<double> ld)
        {
            // GeoJSON positions are [lon, lat], so index 1 is passed as latitude. Example: [114.3,
            // 30.6] gives latitude 30.6 and longitude 114.3. A list with fewer than two items
            // throws.
            return GetCoordinate(ld[1], ld[0]);
        }

        /// <summary>
        /// 获取GIS层的显示参数
        /// </summary>
        /// <param name="table">图层对应的数据表名，对应表TABLESTYLES的tableName</param>
        /// <param name="labelColor">标签的颜色</param>
        /// <param name="iconUrl">图标路径</param>
        /// <param name="iconScale">图标比例</param>
        /// <param name="lineWidth">线宽</param>
        /// <param name="lineColor">线的颜色</param>
        /// <param name="lineOpacity">线的不透明度</param>
        /// <param name="fillColor">填充区颜色</param>
        /// <param name="fillOpacity">填充区不透明度</param>
        public static void GetFeatureParams(string table, out Color labelColor, out string iconUrl, out double iconScale, out int lineWidth, out Color lineColor, out int lineOpacity, out Color fillColor, out int fillOpacity)
        {
            // Icon paths stored in tablestyles are relative to Image\solvoria under the startup
            // folder.
            string icon = Application.StartupPath + "\\Image\\solvoria\\";

            string sql = "SELECT * FROM [tablestyles] WHERE [tableName] = '" + EscapeSqlText(table) + "'";
            DataTable dt = PostgreHelper.GetDataTable(sql);
            // With no style row, every value falls back to a fixed default. fire.png is taken from
            // the Image folder when that file exists, else from Resources\Icons\BasicData. The
            // default fill opacity of 1 is the low end of the clamp used below.
            if (dt == null || dt.Rows.Count == 0)
            {
                labelColor = Color.White;
                icon = icon + "layerIcon/fire.png";
                if (!System.IO.File.Exists(icon))
                    icon = Application.StartupPath + "/Resources/Icons/BasicData/fire.png";
                iconUrl = icon;
                iconScale = 1.0;
                lineWidth = 2;
                lineColor = Color.Black;
                lineOpacity = 255;
                fillColor = Color.Green;
                fillOpacity = 1;
            }
            else
            {
                int oapcity;
                labelColor = GetColorFromString(dt.Rows[0]["labelColor"].ToString(), out oapcity);
                iconUrl = icon + dt.Rows[0]["iconUrl"].ToString();
                // An unparsable or zero iconScale becomes 1.0, so a zero scale is not passed on to
                // the point features.
                if (!double.TryParse(dt.Rows[0]["iconScale"].ToString(), out iconScale))
                    iconScale = 1.0;
                if (iconScale == 0.0)
                    iconScale = 1.0;
                if (!int.TryParse(dt.Rows[0]["lineWidth"].ToString(), out lineWidth))
                    lineWidth = 2;
                // Each opacity comes from the first two hex digits of its colour string and is
                // clamped to 1..255, so 0 becomes 1. The label colour's opacity is read into a
                // local and not returned.
                lineColor = GetColorFromString(dt.Rows[0]["lineColor"].ToString(), out lineOpacity);
                if (!(0 < lineOpacity))
                    lineOpacity = 1;
                else if (255 < lineOpacity)
                    lineOpacity = 255;
                fillColor = GetColorFromString(dt.Rows[0]["polygonColor"].ToString(), out fillOpacity);
                if (!(0 < fillOpacity))
                    fillOpacity = 1;
                else if (255 < fillOpacity)
                    fillOpacity = 255;
            }
        }

        /// <summary>
        /// 通过符合格式（AABBGGRR）的字符串获取Color,AA代表opacity，BB代表蓝，GG代表绿，RR代表红
        /// </summary>
        /// <param name="strColor">颜色字符串</param>
        /// <param name="oapcity">不透明度</param>
        /// <returns>相应的Color数据</returns>
        public static Color GetColorFromString(string strColor, out int oapcity)
        {
            oapcity = 255;
            int blue = 0, green = 0, red = 0;
            try
            {
                // Convert.ToInt32 with base 16 accepts the 0x prefix, so each two-digit slice
                // parses as 0 to 255. Null, short or non-hex input throws into the catch, which
                // returns black with the opacity as far as it was read, or 255 if nothing was
                // read.
                oapcity = Convert.ToInt32("0x" + strColor.Substring(0, 2), 16);
                red = Convert.ToInt32("0x" + strColor.Substring(2, 2), 16);
                green = Convert.ToInt32("0x" + strColor.Substring(4, 2), 16);
                blue = Convert.ToInt32("0x" + strColor.Substring(6, 2), 16);
            }
            catch (System.Exception)
            {
                return Color.Black;
            }
            // The value named blue goes to FromArgb's red parameter and red goes to its blue
            // parameter. So digits 3–4 become the blue channel and digits 7–8 the red one, as in
            // the AABBGGRR layout. Example: FF0000FF gives alpha 255, red 255, green 0, blue 0, an
            // opaque red.
            return Color.FromArgb(oapcity, blue, green, red);
        }

        /// <summary>
        /// 获取GIS图层中feature对象的非空字段的属性值
        /// </summary>
        /// <param name="feature">GIS图层中单个对象</param>
        /// <param name="dicColumns">返回非空字段的{columnName,columnCNName}的字典集合引用</param>
        /// <returns>属性数据只包含一行，第一行为空时返回null. pmid为首列；paramA为首列之后</returns>
        public static DataTable GetFeatureAttrs(LhFeature feature,out Dictionary<string,string> dicColumns)
        {
            //图层中Feature非空字段的第一行属性
            dicColumns = GetColumns(feature.Layer.Name);

            // No columninfos rows for the layer's table means there are no columns to select, so
            // null is returned and ShowFeatureInfo shows nothing.
            if (null == dicColumns)
                return null;

            string sql = "SELECT [";

            foreach (string key in dicColumns.Keys)
            {
                sql += key;
                sql += "],[";
            }
            // Each key is followed by ],[ so removing the last two characters drops the trailing
            // ,[ . Example: keys pmid and name give SELECT [pmid],[name]. Column order follows the
            // dictionary's key order, which ShowFeatureInfo relies on when it walks the values.
            sql = sql.Remove(sql.Length - 2);

            // Only the row whose pmid equals the feature Id is wanted, so callers read Rows[0].
            sql += " FROM [" + feature.Layer.Name + "] WHERE [pmid]='" + EscapeSqlText(feature.Id) + "'";

            return PostgreHelper.GetDataTable(sql); ;
        }

        /// <summary>
        /// 获取GIS层非空的属性列名
        /// </summary>
        /// <param name="table">图层名，对应COLUMNINFO的tableName——TABLEINFO的tableName</param>
        /// <returns>属性列名{columnName,columnCNName}，第一行为空时返回null. pmid(列）为首列；paramA为首列之后</returns>
        public static Dictionary<string,string> GetColumns(string table)
        {

            // Also stores the raw result in the static dtColumns as a side effect, before the
            // empty check.
            string sql = "SELECT [columnName],[columnCNName],[dataType] FROM [columninfos] WHERE [tableName] = '" + EscapeSqlText(table) + "'";
            dtColumns= PostgreHelper.GetDataTable(sql);
            if (dtColumns == null || dtColumns.Rows.Count == 0)
                return null;
            Dictionary<string, string> dicColumns = new Dictionary<string, string>();

            string gis_field = "";
            string gis_content;
            foreach (DataRow dr in dtColumns.Rows)
            {
                // Keys are lower-cased column names, so two rows that differ only in case share
                // one key and the later row wins.
                gis_field = dr["columnName"].ToString().ToLower();
                gis_content = dr["columnCNName"].ToString().ToLower(); 
                // pmid maps to itself, and ShowFeatureInfo uses that value to skip it. geom is
                // left out of the select list.
                if(gis_field.Equals("pmid"))
                {
                    dicColumns[gis_field] = gis_field;
                    continue;
                }
                if (gis_field.Equals("geom"))
                {
                    continue;
                }
                // An empty display name falls back to the column's own spelling. A display name
                // that passes LibComm.Others.IsNumOrEn drops the column entirely. Otherwise the
                // display name is used; example: row (Name, 名称) gives key name and value 名称.
                if (gis_content == "")
                {
                    dicColumns[gis_field] = dr["columnName"].ToString();
                    continue;
                }
                if (LibComm.Others.IsNumOrEn(gis_content)) continue;
                dicColumns[gis_field] = dr["columnCNName"].ToString();
            }
            return dicColumns;
        }

        /// <summary>
        /// 获取GIS要素类型
        /// </summary>
        /// <param name="table">要素类名</param>
        /// <returns>要素类型</returns>
        public static string GetFeatureType(string table)
        {
            // Reads the geometry type from PostGIS's geometry_columns, such as POINT or
            // MULTIPOLYGON; the switch statements below branch on these upper-case strings.
            string sql = "SELECT [type] FROM [geometry_columns] WHERE [f_table_name]='" + EscapeSqlText(table) + "'";
            return PostgreHelper.ExecuteScalar(sql);
        }

        /// <summary>
        /// 获取指定表中的GIS要素对象
        /// </summary>
        /// <param name="table">GIS要素类</param>
        /// <param name="adcd">行政地区码</param>
        /// <returns>整个GIS要素类集合</returns>
        public static List<LhRenderableFeature> GetFeaturesFromTable(string table, string adcd)
        {
            // Unlike RenderFeatures, rows are limited to one area code, and the features get no
            // Id, label or style. They are returned to the caller, not added to a layer.
            List<LhRenderableFeature> listFeature = new List<LhRenderableFeature>();

            string gis_type = GetFeatureType(table);

            //数据内容
            string sql = "SELECT [pmid], ST_AsGeoJson(geom) AS geometry";
            if ("POINT" == gis_type || "MULTIPOINT" == gis_type) sql += ", [name]";
            sql += " FROM [" + table + "] WHERE [adcd]='" + EscapeSqlText(adcd) + "' and flag=0 ORDER BY [pmid]";
            DataTable dt = PostgreHelper.GetDataTable(sql);
            // No rows gives null, not an empty list. An unrecognized or null geometry type also
            // gives null, while GEOMETRYCOLLECTION gives an empty list.
            if (dt == null || 0 == dt.Rows.Count)
                return null;

            LhGeometry geometry = null;
            LhCoordinate coord = null;
            List<LhCoordinate> coords = null;
            List<List<LhCoordinate>> coordss = null;
            List<List<List<LhCoordinate>>> coordsss = null;
            LhFeature feature = null;

            switch (gis_type)
            {
                case "POINT":
                    foreach (DataRow dr in dt.Rows)
                    {
                        // A row whose coordinate is out of range is skipped after GetCoordinate
                        // shows its error. Construction failures are swallowed, so the list can
                        // hold fewer features than there are rows.
                        geometry = JsonConvert.DeserializeObject<LhGeoPoint>(dr["geometry"].ToString());
                        coord = GetCoordinate((geometry as LhGeoPoint).Coordinates);
                        if (null == coord) continue;

                        try
                        {
                            feature = new PointPlacemark_(coord);
                            listFeature.Add((LhRenderableFeature)feature);
                        }
                        catch (Exception) { }
                    }
                    break;

                // Multi geometries are reduced to their first member here: the first point or the
                // first line, and for MULTIPOLYGON below, the outer ring of the first polygon.
                case "MULTIPOINT":
                    foreach (DataRow dr in dt.Rows)
                    {
                        geometry = JsonConvert.DeserializeObject<LhGeoMultiPoint>(dr["geometry"].ToString());
                        coords = GetCoordinates((geometry as LhGeoMultiPoint).Coordinates);
                        if (null == coords) continue;

                        try
                        {
                            feature = new PointPlacemark_(coords[0]);
                            listFeature.Add((LhRenderableFeature)feature);
                        }
                        catch (Exception) { }
                    }
                    break;

                case "LINESTRING":
                    foreach (DataRow dr in dt.Rows)
                    {
                        geometry = JsonConvert.DeserializeObject<LhGeoLine>(dr["geometry"].ToString());
                        coords = GetCoordinates((geometry as LhGeoLine).Coordinates);
                        if (null == coords) continue;

                        try
                        {
                            feature = new Polyline_(coords);
                            listFeature.Add((LhRenderableFeature)feature);
                        }
                        catch (Exception) { }
                    }
                    break;

                case "MULTILINESTRING":
                    foreach (DataRow dr in dt.Rows)
                    {
                        geometry = JsonConvert.DeserializeObject<LhGeoMultiLine>(dr["geometry"].ToString());
                        coordss = GetCoordinates((geometry as LhGeoMultiLine).Coordinates);
                        if (null == coordss) continue;

                        try
                        {
                            feature = new Polyline_(coordss[0]);
                            listFeature.Add((LhRenderableFeature)feature);
                        }
                        catch (Exception) { }
                    }
                    break;

                case "POLYGON":
                    foreach (DataRow dr in dt.Rows)
                    {
                        geometry = JsonConvert.DeserializeObject<LhGeoPolygon>(dr["geometry"].ToString());
                        coordss = GetCoordinates((geometry as LhGeoPolygon).Coordinates);
                        if (null == coordss) continue;

                        try
                        {
                            // Only the outer ring at index 0 becomes the polygon; inner rings are
                            // dropped.
                            feature = new Polygon_(coordss[0]);
                            listFeature.Add((LhRenderableFeature)feature);
                        }
                        catch (Exception) { }
                    }
                    break;

                case "MULTIPOLYGON":

                    PrintMsg("Parsing MULTIPOLYGON Begin");
                    foreach (DataRow dr in dt.Rows)
                    {
                        geometry = JsonConvert.DeserializeObject<LhGeoMultiPolygon>(dr["geometry"].ToString());
                        coordsss = GetCoordinates((geometry as LhGeoMultiPolygon).Coordinates);
                        if (null == coordsss) continue;

                        try
                        {
                            feature = new Polygon_(coordsss[0][0]);
                            listFeature.Add((LhRenderableFeature)feature);
                        }
                        catch (Exception) { }
                    }
                    break;
                case "GEOMETRYCOLLECTION":
                    break;
                default:
                    return null;
            }
            return listFeature;
        }

        /// <summary>
        /// 显示GIS要素属性
        /// </summary>
        /// <param name="feature">要素对象</param>
        /// <param name="coord">地理坐标</param>
        public static void ShowFeatureInfo(LhFeature feature, LhCoordinate coord)
        {
            Dictionary<string, string> dic;
            DataTable dt = GetFeatureAttrs(feature, out dic);
            if (dt == null || dt.Rows.Count == 0)
                return;

            // The header cell shows the feature's Name value, which AddPoint, AddPolyline and
            // AddPolygon set from the name column.
            string htmlText = "<body><table width=\"608\" border=\"0\"><tr><td><table width=\"600\" border=\"1\"><tr><th colspan=\"2\" bgcolor=\"#0000FF\" scope=\"col\"><font color=\"#FFFFFF\">";
            htmlText += feature.GetValue("Name");
            htmlText += "</font></th></tr>";
            int index = 0;
            // dic.Values and the selected columns share the dictionary's order, so index tracks
            // the column of each value. pmid is left out of the table but still advances index.
            // Example: values pmid, A, B print rows for columns 1 and 2.
            foreach (string str in dic.Values)
            {
                if ("pmid" == str)
                {
                    index++;
                    continue;
                }
                htmlText += "<tr><td>&nbsp;";
                htmlText += str;
                htmlText += "</td><td>&nbsp;";
                htmlText += dt.Rows[0][index++];
                htmlText += "</td></tr>";
            }
            htmlText += "</table></td></tr>";
            // Attachment files are looked up two levels above the current working directory, not
            // under the startup-based path.
            DirectoryInfo curdir = new DirectoryInfo(Directory.GetCurrentDirectory());
            string accPath = curdir.Parent.Parent.FullName + "\\pgsql\\data\\accessories\\";

            string sql = "SELECT * FROM [accessories] WHERE [pmid]='" + EscapeSqlText(feature.Id) + "' AND [table]='" + EscapeSqlText(feature.Layer.Name) + "'";
            DataTable dtFile = PostgreHelper.GetDataTable(sql);
            if (dtFile != null && dtFile.Rows.Count > 0)
            {
                htmlText += "<tr><td><table width = \"600\" border=\"1\"><tr><th bgcolor=\"#0000FF\" scope=\"col\"><font color=\"#FFFFFF\">多媒体附件</font></th></tr>";
                // A single attachment is shown inline as a 590-pixel-wide image; several are
                // listed as links labeled with their name column.
                if (dtFile.Rows.Count == 1)
                {
                    htmlText += "<tr><th><img src=\"" + accPath + dtFile.Rows[0]["newName"].ToString() + "\" width=\"590\"/></th></tr>";
                }
                else
                {
                    foreach (DataRow drFile in dtFile.Rows)
                    {
                        htmlText += "<tr><td><a href=\"" + accPath + drFile["newName"].ToString() + "\">" + drFile[defaultLabelFieldName].ToString() + "</a></td></tr>";
                    }
                }
                htmlText += "</table>";
            }
            htmlText += "</td></tr></table></body>";
            // The finished HTML opens in a balloon at the given coordinate, which the click
            // handler passes as the cursor position.
            lhEarthMap.ShowGlobeBrowserBalloon(htmlText, coord);
        }

        /// <summary>
        /// 显示指定要素类中的所有要素对象
        /// </summary>
        /// <param name="table">要素类名</param>
        public static void RenderFeatures(string table,bool bReFetchData = false,DataTable dt = null)
        {
            // The layer must already exist under the table name, because GetFeaturesCount is
            // called on it without a null check.
            LhLayer layer = lhEarthMap.Layers.GetLayerByName(table);

            // Without bReFetchData, a layer that already holds features is only made visible and
            // no query runs.
            if (!bReFetchData && layer.GetFeaturesCount() > 0)
            {
                ShowHideLayer(table, true);
                return;
            }

            // A caller-supplied dt skips GetFeatureType, so it is drawn as POINT rows and must
            // carry pmid, GeoJSON geometry and name columns.
            string gis_type = "POINT";
            string sql = "";
            if (dt == null)
            {
                gis_type = GetFeatureType(table);
                sql = "SELECT [pmid], ST_AsGeoJson(geom) AS geometry, [name] FROM [" + table + "] WHERE [flag] = 0 ORDER BY [pmid]";
                dt = PostgreHelper.GetDataTable(sql);
                if (dt == null || 0 == dt.Rows.Count)
                    return;
            }

            if (dt == null)
                return;

            string geoField = "";
            if (bReFetchData)
            {
                // The view extent becomes a ring of left-bottom, right-bottom, right-top and
                // left-top corners, and GetGeoField repeats the first corner to close it. Example:
                // corners (30, 110) and (31, 111) as (lat, lon) give POLYGON((110 30,111 30,111
                // 31,110 31,110 30)).
                LhSector extent = lhEarthMap.GetEarthViewExtent();
                List<LhCoordinate> coords = new List<LhCoordinate>();
                coords.Add(extent.LeftBottomCoord);
                coords.Add(new LhCoordinate(extent.LeftBottomCoord.Lat, extent.RightTopCoord.Lon));
                coords.Add(extent.RightTopCoord);
                coords.Add(new LhCoordinate(extent.RightTopCoord.Lat, extent.LeftBottomCoord.Lon));
                geoField = GetGeoField("POLYGON", coords.ToArray());
            }
            
            LhCoordinate coord = null;
            LhGeometry geometry = null;

            ///设置点线面的外观
            Color labelColor;
            string iconUrl;
            double iconScale;
            int lineWidth;
            Color lineColor;
            int lineOpacity;
            Color fillColor;
            int fillOpacity;
            // Style is read once per call and shared by every feature drawn in this pass.
            GetFeatureParams(table, out labelColor, out iconUrl, out iconScale, out lineWidth, out lineColor, out lineOpacity, out fillColor, out fillOpacity);

            //设置图层中文名称
            sql = "SELECT [tableCNName] FROM [tableinfos] WHERE [tableName]='" + EscapeSqlText(table) + "'";
            // The tableinfos display name is stored on the layer as its CNName value.
            DataTable dtCNName = PostgreHelper.GetDataTable(sql);
            if (dtCNName != null && 0 != dtCNName.Rows.Count)
                layer.SetValue("CNName", dtCNName.Rows[0][0].ToString());

            switch (gis_type)
            {
                case "POINT":
                    foreach (DataRow dr in dt.Rows)
                    {
                        // A row whose pmid is already on the layer is skipped before the
                        // three-query intersection test, so repeated calls only add new rows. With
                        // bReFetchData, rows outside the view are also skipped.
                        if (null != layer.GetFeature(dr["pmid"].ToString()))
                            continue;

                        //根据视野范围来加载对象
                        if (bReFetchData && !Intersects(table, dr, geoField))
                            continue;

                        geometry = JsonConvert.DeserializeObject<LhGeoPoint>(dr["geometry"].ToString());
                        coord = GetCoordinate((geometry as LhGeoPoint).Coordinates);

                        // A failed add, such as a null coordinate from the range check, just moves
                        // on to the next row.
                        if (!AddPoint(layer, dr, coord, labelColor, iconUrl, iconScale))
                            continue;
                    }
                    break;

                case "MULTIPOINT":
                    foreach (DataRow dr in dt.Rows)
                    {
                        if (null != layer.GetFeature(dr["pmid"].ToString()))
                            continue;

                        //根据视野范围来加载对象
                        if (bReFetchData && !Intersects(table, dr, geoField))
                            continue;

                        geometry = JsonConvert.DeserializeObject<LhGeoMultiPoint>(dr["geometry"].ToString());
                        // Every point of a row is tried with the same pmid. After the first is
                        // added, AddPoint's duplicate check rejects the rest. Example: a
                        // three-point row shows only its first point.
                        List<LhCoordinate> coordss = GetCoordinates((geometry as LhGeoMultiPoint).Coordinates);
                        foreach(LhCoordinate cc in coordss)
                        {
                            coord = cc;
                            if (!AddPoint(layer, dr, coord, labelColor, iconUrl, iconScale))
                                continue;
                        }
                    }
                    break;

                case "LINESTRING":
                    foreach (DataRow dr in dt.Rows)
                    {
                        if (null != layer.GetFeature(dr["pmid"].ToString()))
                            continue;

                        //根据视野范围来加载对象
                        if (bReFetchData && !Intersects(table, dr, geoField))
                            continue;

                        geometry = JsonConvert.DeserializeObject<LhGeoLine>(dr["geometry"].ToString());
                        List<LhCoordinate> coords = GetCoordinates((geometry as LhGeoLine).Coordinates);

                        if (!AddPolyline(layer, dr, coords, lineWidth, lineColor, lineOpacity))
                            continue;
                    }
                    break;

                case "MULTILINESTRING":
                    foreach (DataRow dr in dt.Rows)
                    {
                        if (null != layer.GetFeature(dr["pmid"].ToString()))
                            continue;

                        //根据视野范围来加载对象
                        if (bReFetchData && !Intersects(table, dr, geoField))
                            continue;

                        geometry = JsonConvert.DeserializeObject<LhGeoMultiLine>(dr["geometry"].ToString());
                        List<List<LhCoordinate>> coordss = GetCoordinates((geometry as LhGeoMultiLine).Coordinates);
                        List<LhCoordinate> coords;
                        // As with MULTIPOINT, every line of a row shares its pmid, so only the
                        // first line is added.
                        foreach (List<LhCoordinate> coords_ in coordss)
                        {
                            coords = coords_;
                            if (!AddPolyline(layer, dr, coords, lineWidth, lineColor, lineOpacity))
                                continue;
                        }
                    }
                    break;

                case "POLYGON":
                    foreach (DataRow dr in dt.Rows)
                    {
                        if (null != layer.GetFeature(dr["pmid"].ToString()))
                            continue;

                        //根据视野范围来加载对象
                        if (bReFetchData && !Intersects(table, dr, geoField))
                            continue;

                        geometry = JsonConvert.DeserializeObject<LhGeoPolygon>(dr["geometry"].ToString());
                        List<List<LhCoordinate>> coords = GetCoordinates((geometry as LhGeoPolygon).Coordinates);
                        if (!AddPolygon(layer, dr, coords, lineWidth, lineColor, lineOpacity, fillColor, fillOpacity))
                            continue;
                    }
                    break;

                case "MULTIPOLYGON":
                    foreach (DataRow dr in dt.Rows)
                    {
                        if (null != layer.GetFeature(dr["pmid"].ToString()))
                            continue;

                        //根据视野范围来加载对象
                        if (bReFetchData && !Intersects(table, dr, geoField))
                            continue;

                        geometry = JsonConvert.DeserializeObject<LhGeoMultiPolygon>(dr["geometry"].ToString());
                        List<List<List<LhCoordinate>>> coordss = GetCoordinates((geometry as LhGeoMultiPolygon).Coordinates);
                        List<List<LhCoordinate>> coords;
                        // Each polygon of the row shares its pmid, so only the first polygon, with
                        // all its rings, is added.
                        foreach (List<List<LhCoordinate>> coords_ in coordss)
                        {
                            coords = coords_;
                            if (!AddPolygon(layer, dr, coords, lineWidth, lineColor, lineOpacity, fillColor, fillOpacity))
                                continue;
                        }
                    }
                    break;

                case "GEOMETRYCOLLECTION":
                    break;
                default:
                    return;
            }

            // A layer not yet in the map collection is added; one already there is made visible.
            if (!lhEarthMap.Layers.HasLayer(layer.Name))
                lhEarthMap.Layers.AddLayer(layer);
            else
                layer.Visible = true;
        }
        /// <summary>
        /// Runs on a render thread under renderLock. It always queries the table and filters by the
        /// view extent as it is when the thread runs. It only sets Visible at the end, so the layer
        /// must already be in the map collection, as LhEarthMap_EarthLoadEnd arranges.
        /// </summary>
        public static void RenderFeatures_ZoomByLevel(string table)
        {
            string gis_type = GetFeatureType(table);
            string sql = "SELECT [pmid], ST_AsGeoJson(geom) AS geometry, [name] FROM [" + table + "] WHERE [flag] = 0 ORDER BY [pmid]";
            DataTable dt = PostgreHelper.GetDataTable(sql);
            if (dt == null || 0 == dt.Rows.Count)
                return;

            LhSector extent = lhEarthMap.GetEarthViewExtent();
            List<LhCoordinate> coords_1 = new List<LhCoordinate>();
            coords_1.Add(extent.LeftBottomCoord);
            coords_1.Add(new LhCoordinate(extent.LeftBottomCoord.Lat, extent.RightTopCoord.Lon));
            coords_1.Add(extent.RightTopCoord);
            coords_1.Add(new LhCoordinate(extent.RightTopCoord.Lat, extent.LeftBottomCoord.Lon));
            string geoField = GetGeoField("POLYGON", coords_1.ToArray());

            LhCoordinate coord = null;
            LhGeometry geometry = null;

            ///设置点线面的外观
            Color labelColor;
            string iconUrl;
            double iconScale;
            int lineWidth;
            Color lineColor;
            int lineOpacity;
            Color fillColor;
            int fillOpacity;
            GetFeatureParams(table, out labelColor, out iconUrl, out iconScale, out lineWidth, out lineColor, out lineOpacity, out fillColor, out fillOpacity);

            //设置图层中文名称
            sql = "SELECT [tableCNName] FROM [tableinfos] WHERE [tableName]='" + EscapeSqlText(table) + "'";
            DataTable dtCNName = PostgreHelper.GetDataTable(sql);
            LhLayer layer = lhEarthMap.Layers.GetLayerByName(table);
            if (dtCNName != null && 0 != dtCNName.Rows.Count)
                layer.SetValue("CNName", dtCNName.Rows[0][0].ToString());

            switch (gis_type)
            {
                case "POINT":
                    foreach (DataRow dr in dt.Rows)
                    {
                        if (null != layer.GetFeature(dr["pmid"].ToString()))
                            continue;

                        //根据视野范围来加载对象
                        if (!Intersects(table, dr, geoField))
                            continue;

                        geometry = JsonConvert.DeserializeObject<LhGeoPoint>(dr["geometry"].ToString());
                        coord = GetCoordinate((geometry as LhGeoPoint).Coordinates);

                        if (!AddPoint(layer, dr, coord, labelColor, iconUrl, iconScale))
                            continue;
                    }
                    break;

                case "MULTIPOINT":
                    foreach (DataRow dr in dt.Rows)
                    {
                        if (null != layer.GetFeature(dr["pmid"].ToString()))
                            continue;

                        //根据视野范围来加载对象
                        if (!Intersects(table, dr, geoField))
                            continue;

                        geometry = JsonConvert.DeserializeObject<LhGeoMultiPoint>(dr["geometry"].ToString());
                        List<LhCoordinate> coordss = GetCoordinates((geometry as LhGeoMultiPoint).Coordinates);
                        foreach (LhCoordinate cc in coordss)
                        {
                            coord = cc;
                            if (!AddPoint(layer, dr, coord, labelColor, iconUrl, iconScale))
                                continue;
                        }
                    }
                    break;

                case "LINESTRING":
                    foreach (DataRow dr in dt.Rows)
                    {
                        if (null != layer.GetFeature(dr["pmid"].ToString()))
                            continue;

                        //根据视野范围来加载对象
                        if (!Intersects(table, dr, geoField))
                            continue;

                        geometry = JsonConvert.DeserializeObject<LhGeoLine>(dr["geometry"].ToString());
                        List<LhCoordinate> coords = GetCoordinates((geometry as LhGeoLine).Coordinates);
                        if (!AddPolyline(layer, dr, coords, lineWidth, lineColor, lineOpacity))
                            continue;
                    }
                    break;

                case "MULTILINESTRING":
                    foreach (DataRow dr in dt.Rows)
                    {
                        if (null != layer.GetFeature(dr["pmid"].ToString()))
                            continue;

                        //根据视野范围来加载对象
                        if (!Intersects(table, dr, geoField))
                            continue;

                        geometry = JsonConvert.DeserializeObject<LhGeoMultiLine>(dr["geometry"].ToString());
                        List<List<LhCoordinate>> coordss = GetCoordinates((geometry as LhGeoMultiLine).Coordinates);
                        List<LhCoordinate> coords;
                        foreach (List<LhCoordinate> coords_ in coordss)
                        {
                            coords = coords_;
                            if (!AddPolyline(layer, dr, coords, lineWidth, lineColor, lineOpacity))
                                continue;
                        }
                    }
                    break;

                case "POLYGON":
                    foreach (DataRow dr in dt.Rows)
                    {
                        if (null != layer.GetFeature(dr["pmid"].ToString()))
                            continue;

                        //根据视野范围来加载对象
                        if (!Intersects(table, dr, geoField))
                            continue;

                        geometry = JsonConvert.DeserializeObject<LhGeoPolygon>(dr["geometry"].ToString());
                        List<List<LhCoordinate>> coords = GetCoordinates((geometry as LhGeoPolygon).Coordinates);
                        if (!AddPolygon(layer, dr, coords, lineWidth, lineColor, lineOpacity, fillColor, fillOpacity))
                            continue;
                    }
                    break;

                case "MULTIPOLYGON":
                    foreach (DataRow dr in dt.Rows)
                    {
                        if (null != layer.GetFeature(dr["pmid"].ToString()))
                            continue;

                        //根据视野范围来加载对象
                        if (!Intersects(table, dr, geoField))
                            continue;

                        geometry = JsonConvert.DeserializeObject<LhGeoMultiPolygon>(dr["geometry"].ToString());
                        List<List<List<LhCoordinate>>> coordss = GetCoordinates((geometry as LhGeoMultiPolygon).Coordinates);
                        List<List<LhCoordinate>> coords;
                        foreach (List<List<LhCoordinate>> coords_ in coordss)
                        {
                            coords = coords_;
                            if (!AddPolygon(layer, dr, coords, lineWidth, lineColor, lineOpacity, fillColor, fillOpacity))
                                continue;
                        }
                    }
                    break;

                case "GEOMETRYCOLLECTION":
                    break;
                default:
                    return;
            }

            layer.Visible = true;
        }
        /// <summary>
        /// 使用Json测试数据
        /// </summary>
        public static void RenderFeatures_Test()
        {
            LhLayer layer = new LhRenderableLayer("test");

            string strGeom = "010600000001000000010300000001000000040000008FDA8A5D30AC5940BDB6B3D0E9213940BC80968416AC594057D0B2C3A11C3940C2EAB38030AD594017F2AAEB7E1E39408FDA8A5D30AC5940BDB6B3D0E9213940";

            LhGeometry geometry = JsonConvert.DeserializeObject<LhGeoMultiPolygon>(strGeom);
            List<List<List<LhCoordinate>>> coordss = GetCoordinates((geometry as LhGeoMultiPolygon).Coordinates);
            List<List<LhCoordinate>> coords;
            
            foreach (List<List<LhCoordinate>> coords_ in coordss)
            {
                coords = coords_;
                if (coords.Count == 1)
                {
                    Polygon_ p = new Polygon_(coords[0], 1, Color.Red, 255, 3, Color.AliceBlue, 255, Color.Beige, 255, Color.Black, 255);
                    p.Id = "aaaaa";
                    p.SetValue("Name", "aaaaaa");
                    layer.AddFeature(p);
                }
                else if (coords.Count > 1)
                {
                    try
                    {
                        MultiPolygon_ p = new MultiPolygon_(coords, 1, Color.Red, 255, 3, Color.AliceBlue, 255, Color.Beige, 255, Color.Black, 255);
                        p.Id = "aaaaa";
                        p.SetValue("Name", "aaaaaa");
                        layer.AddFeature(p);
                    }
                    catch (Exception) { }
                }
            }
        }

        /// <summary>
        /// flag defaults to false, so a one-argument call hides the layer; unknown names are
        /// ignored.
        /// </summary>
        public static void ShowHideLayer(string table, bool flag = false)
        {
            if (lhEarthMap.Layers.HasLayer(table))
                lhEarthMap.Layers.GetLayerByName(table).Visible = flag;
        }

        public static void RemoveLayer(string table)
        {
            if (lhEarthMap.Layers.HasLayer(table))
                lhEarthMap.Layers.RemoveLayer(table);
        }

        /// <summary>
        /// Builds WKT from lon lat pairs and lets PostGIS parse it, returning the scalar result as
        /// text. POINT and MULTIPOINT use only coords[0], and POLYGON and MULTIPOLYGON close the
        /// ring by repeating coords[0]. Numbers are formatted with the current culture's default
        /// ToString.
        /// </summary>
        public static string GetGeoField(string geoType, LhCoordinate[] coords)
        {
            string sql = "";
            if (geoType == "POINT")
            {
                sql = "SELECT ST_GeomFromText('POINT(" + coords[0].Lon + " " + coords[0].Lat + ")')";
            }
            else if (geoType == "MULTIPOINT")
            {
                sql = "SELECT ST_GeomFromText('MULTIPOINT(" + coords[0].Lon + " " + coords[0].Lat + ")')";
            }
            else if (geoType == "LINESTRING")
            {
                sql = "SELECT ST_GeomFromText('LINESTRING(";
                foreach (LhCoordinate coord in coords)
                {
                    sql += (coord.Lon + " " + coord.Lat + ",");
                }
                // LastIndexOf finds the comma after the last pair, so 110 30,111 31, becomes 110
                // 30,111 31 before the closing brackets are added.
                sql = sql.Remove(sql.LastIndexOf(","));
                sql += ")')";
            }
            else if (geoType == "MULTILINESTRING")
            {
                sql = "SELECT ST_GeomFromText('MULTILINESTRING((";
                foreach (LhCoordinate coord in coords)
                {
                    sql += (coord.Lon + " " + coord.Lat + ",");
                }
                sql = sql.Remove(sql.LastIndexOf(","));
                sql += "))')";
            }
            else if (geoType == "POLYGON")
            {
                sql = "SELECT ST_GeomFromText('POLYGON((";
                foreach (LhCoordinate coord in coords)
                {
                    sql += (coord.Lon + " " + coord.Lat + ",");
                }
                sql += (coords[0].Lon + " " + coords[0].Lat);
                sql += "))')";
            }
            else if (geoType == "MULTIPOLYGON")
            {
                sql = "SELECT ST_GeomFromText('MULTIPOLYGON(((";
                foreach (LhCoordinate coord in coords)
                {
                    sql += (coord.Lon + " " + coord.Lat + ",");
                }
                sql += (coords[0].Lon + " " + coords[0].Lat);
                sql += ")))')";
            }
            return PostgreHelper.ExecuteScalar(sql);
        }

        public static string GetPointADCD(string table, double lon, double lat)
        {
            // Returns the adcd of a row whose geometry contains the point; when several rows
            // match, the value is whichever row the scalar query reads first.
            string sql = "SELECT [adcd] FROM [" + table + "] WHERE ST_Contains(geom, ST_PointFromText('POINT(" + lon + " " + lat + ")'))";
            return PostgreHelper.ExecuteScalar(sql);
        }

        /// <summary>
        /// 通过经纬度构造地理坐标
        /// </summary>
        /// <param name="lat"></param>
        /// <param name="lon"></param>
        /// <returns></returns>
        private static LhCoordinate GetCoordinate(double lat, double lon)
        {
            try
            {
                // Latitude outside -90..90 or longitude outside -180..180 shows an error popup and
                // yields null, which callers treat as a point to skip.
                if (lat > 90 || lat < -90 || lon > 180 || lon < -180)
                {
                    string err = "坐标(" + lat + ", " + lon + ")不合法！";
                    GlobalCommon.PopupInfoForm(err, ErrorType.Error);
                    return null;
                }
            }
            catch (Exception e)
            {
                GlobalCommon.PopupInfoForm(e.Message, ErrorType.Error);
                return null;
            }
            return new LhCoordinate(lat, lon);
        }

        /// <summary>
        /// 把(Lon,Lat)形式的经纬度集合转换为地理坐标点集
        /// </summary>
        /// <param name="lld"></param>
        /// <returns></returns>
        private static List<LhCoordinate> GetCoordinates(List<List<double>> lld)
        {
            // Each position goes through the range check, so an invalid point becomes a null entry
            // while the list itself stays non-null. The callers' null checks test only the list.
            List<LhCoordinate> coords = new List<LhCoordinate>();
            foreach (List<double> ld in lld)
                coords.Add(GetCoordinate(ld));
            return coords;
        }

        /// <summary>
        /// The overloads follow GeoJSON nesting: a list of positions, a list of rings or lines, and
        /// a list of polygons made of rings.
        /// </summary>
        private static List<List<LhCoordinate>> GetCoordinates(List<List<List<double>>> llld)
        {
            List<List<LhCoordinate>> coordss = new List<List<LhCoordinate>>();
            foreach (List<List<double>> ld in llld)
                coordss.Add(GetCoordinates(ld));
            return coordss;
        }
        private static List<List<List<LhCoordinate>>> GetCoordinates(List<List<List<List<double>>>> lllld)
        {
            List<List<List<LhCoordinate>>> coordsss = new List<List<List<LhCoordinate>>>();
            foreach (List<List<List<double>>> ld in lllld)
                coordsss.Add(GetCoordinates(ld));
            return coordsss;
        }

        /// <summary>
        /// 往图层中添加一个点对象
        /// </summary>
        /// <param name="layer">要素类</param>
        /// <param name="dr">属性值</param>
        /// <param name="c">坐标值</param>
        /// <param name="labelColor">标签颜色</param>
        /// <param name="iconUrl">图标路径</param>
        /// <param name="iconScale">图标缩放比例</param>
        /// <returns>操作成功与否</returns>
        private static bool AddPoint(LhLayer layer, DataRow dr, LhCoordinate c, Color labelColor, string iconUrl, double iconScale)
        {
            // This pmid check repeats the one in the render loops, and it is what stops the later
            // points of a MULTIPOINT row from being added.
            if (null != layer.GetFeature(dr["pmid"].ToString()))
            {
                Log.AddLog("The sanme pmid is already exist!");
                return false;
            }

            if (null == c)
            {
                Log.AddLog("Invalid Coordinates!");
                return false;
            }
            
            try
            {
                // The label text and the Name value both come from the name column, and the
                // feature Id is the row's pmid, so later lookups by pmid find it. A missing icon
                // file or any other construction error shows a popup and returns false.
                PointPlacemark_ pp = new PointPlacemark_(c, dr[defaultLabelFieldName].ToString(), new Font("宋体", 14), labelColor, iconUrl, iconScale);
                pp.Id = dr["pmid"].ToString();
                pp.SetValue("Name", dr[defaultLabelFieldName].ToString());
                layer.AddFeature(pp);
            }
            catch (System.IO.FileNotFoundException e)
            {
                GlobalCommon.PopupInfoForm(e.Message, ErrorType.Error);
                return false;
            }
            catch (Exception e)
            {
                GlobalCommon.PopupInfoForm(e.Message, ErrorType.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns false on a duplicate pmid, a null coordinate list or a constructor error, which
        /// is shown in a popup; the Id and Name are set as in AddPoint.
        /// </summary>
        private static bool AddPolyline(LhLayer layer, DataRow dr, List<LhCoordinate> coords, int lineWdith, Color lineColor, int lineOpacity)
        {
            if (null != layer.GetFeature(dr["pmid"].ToString()))
            {
                Log.AddLog("The sanme pmid is already exist!");
                return false;
            }
            if (null == coords)
            {
                Log.AddLog("Invalid Coordinates!");
                return false;
            }

            try
            {
                Polyline_ p = new Polyline_(coords, lineWdith, LhLineStyle.SOLID, lineColor, lineOpacity, lineWdith, Color.White, lineOpacity);
                p.Id = dr["pmid"].ToString();
                p.SetValue("Name", dr[defaultLabelFieldName].ToString());
                layer.AddFeature(p);
            }
            catch (InvalidOperationException e)
            {
                GlobalCommon.PopupInfoForm(e.Message, ErrorType.Error);
                return false;
            }
            catch (Exception e)
            {
                GlobalCommon.PopupInfoForm(e.Message, ErrorType.Error);
                return false;
            }
            return true;
        }

        private static bool AddPolygon(LhLayer layer, DataRow dr, List<List<LhCoordinate>> coords, int lineWdith, Color lineColor, int lineOpacity, Color fillColor, int fillOpacity)
        {
            if (null != layer.GetFeature(dr["pmid"].ToString()))
            {
                Log.AddLog("The sanme pmid is already exist!");
                return false;
            }
            if (null == coords)
            {
                Log.AddLog("Invalid Coordinates!");
                return false;
            }

            try
            {
                // One ring becomes a Polygon_, and more than one passes the outer ring and its
                // inner rings together to MultiPolygon_. A failure in that second case is
                // swallowed and the method still returns true, as it does for an empty ring list.
                if (coords.Count == 1)
                {
                    Polygon_ p = new Polygon_(coords[0], lineWdith, lineColor, lineOpacity, lineWdith, lineColor, lineOpacity, fillColor, fillOpacity, fillColor, fillOpacity);
                    p.Id = dr["pmid"].ToString();
                    p.SetValue("Name", dr[defaultLabelFieldName].ToString());
                    layer.AddFeature(p);
                }
                else if (coords.Count > 1)
                {
                    try
                    {

                        MultiPolygon_ p = new MultiPolygon_(coords, lineWdith, lineColor, lineOpacity, lineWdith, lineColor, lineOpacity, fillColor, fillOpacity, fillColor, fillOpacity);
                        p.Id = dr["pmid"].ToString();
                        p.SetValue("Name", dr[defaultLabelFieldName].ToString());
                        layer.AddFeature(p);
                    }
                    catch (Exception) { }
                }
            }
            catch (InvalidOperationException e)
            {
                GlobalCommon.PopupInfoForm(e.Message, ErrorType.Error);
                return false;
            }
            catch (Exception e)
            {
                GlobalCommon.PopupInfoForm(e.Message, ErrorType.Error);
                return false;
            }
            return true;
        }

        private static List<string> GetListStrLayer()
        {
            List<string> list = new List<string>();
            // Picks the layerList of the first mapviewlevel row, in ascending elevation, whose
            // elevation is above the current zoom. Example: with elevations 1000, 5000 and 20000,
            // zoom 3000 gives the 5000 row and zoom 500 gives the 1000 row. Zoom 30000 matches
            // none and returns an empty list.
            string sql = "SELECT [elevation],[layerList] FROM [mapviewlevel] ORDER BY [elevation]";

            DataTable dt = PostgreHelper.GetDataTable(sql);

            int index = -1;
            if (dt != null && 0 != dt.Rows.Count)
            {
                try
                {
                    double eleTop, eleBottom;
                    LhEarthViewPoint evp = lhEarthMap.GetEarthViewParameter();
                    // Rows are compared in adjacent pairs, so fewer than two rows never select
                    // anything, and the last row is reached only through the i + 1 test. An
                    // unparsable elevation stops the scan with no selection.
                    for (int i = 0; i < dt.Rows.Count - 1; i++)
                    {
                        if (!double.TryParse(dt.Rows[i]["elevation"].ToString(), out eleTop) ||
                            !double.TryParse(dt.Rows[i + 1]["elevation"].ToString(), out eleBottom))
                        {
                            break;
                        }

                        if (evp.Zoom < eleTop)
                        {
                            index = i;
                            break;
                        }
                        if (evp.Zoom < eleBottom)
                        {
                            index = i + 1;
                            break;
                        }
                    }
                }
                catch (Exception e)
                {
                    Log.AddLog(e.Message);
                }
            }
            if (-1 != index)
            {
                // layerList holds names joined by &. Outer & characters are trimmed first, so
                // &a&b& gives a and b.
                list = dt.Rows[index]["layerList"].ToString().Trim('&').Split('&').ToList<string>();
            }
            return list;
        }

        /// <summary>
        /// Runs three queries per row: the row's geometry as WKT, the geo value as WKT, and
        /// ST_Intersects on both. Any empty result gives false, and only a first value reading t or
        /// true, in any letter case, gives true.
        /// </summary>
        private static bool Intersects(string table, DataRow dr, string geo)
        {
            bool re = false;

            //第一部分转换
            string sql= "SELECT ST_AsText(geom) AS geometry FROM [" + table + "] WHERE [pmid]='" + EscapeSqlText(dr["pmid"].ToString()) + "'";
            DataTable dt = PostgreHelper.GetDataTable(sql);
            if (dt == null || 0 == dt.Rows.Count)
                return re;
            //第二部分转换
            sql = "SELECT ST_AsText('" + EscapeSqlText(geo) + "')";
            DataTable dt2= PostgreHelper.GetDataTable(sql);
            if (dt2 == null || 0 == dt2.Rows.Count)
                return re;

            //st_intersects函数
            sql= "SELECT ST_Intersects('" + EscapeSqlText(dt.Rows[0][0].ToString())+ "'::geometry,'"+ EscapeSqlText(dt2.Rows[0][0].ToString())+ "'::geometry)";
            
            
            dt = PostgreHelper.GetDataTable(sql);
            if (dt == null || 0 == dt.Rows.Count)
                return re;

            string str = dt.Rows[0][0].ToString().ToLower();
            return str.Equals("t") || str.Equals("true");
        }

        private static void RendLayers(List<string> listLayer)
        {
            // Each foreach iteration has its own layer variable, so each lambda captures its own
            // table name.
            foreach (string layer in listLayer)
            {
                // One thread is started per layer and none is waited for. The threads draw one at
                // a time, and this call returns before they finish.
                Thread thread = new Thread(() =>
                {
                    lock (renderLock)
                    {
                        RenderFeatures_ZoomByLevel(layer);
                    }
                });
                thread.Start();
            }
        }

        private static void PrintMsg(string msg)
        {
            System.Diagnostics.Debug.WriteLine(DateTime.Now.ToString() + "\t" + msg);
        }

        private static void PrintList(string msg, List<string> listStr)
        {
            string re = "";
            foreach (string s in listStr)
                re += s + "  ";
            Debug.WriteLine(msg + ":\t" + re);
        }
        #region event method
        private static void lhEarthMap_FeatureLeftClick(object sender, LhFeatureMouseEventArgs e)
        {
            // Checks run in order: the info-query switch, the three flags, then whether a database
            // table carries the layer's name, which leaves out layers not backed by a table.
            if (!enableFeatureInfoQuery)
                return;

            if (bMove || bEditNode || bAdd)
                return;

            if (!PostgreHelper.ExistTable(e.Feature.Layer.Name))
                return;

            curFeature = e.Feature;
            
            // Only PointPlacemark_, Polyline_ and Polygon_ features, or types derived from them,
            // get a balloon, shown at the cursor coordinate.
            if(curFeature!=null && (curFeature is PointPlacemark_ || curFeature is Polyline_ || curFeature is Polygon_))
                ShowFeatureInfo(curFeature, e.CursorCoord);
        }

        private static void LhEarthMap_ViewChanged(object sender,LhViewChangedEventArgs e)
        {
            ViewChanged();
        }

        public static void ViewChanged()
        {
            // With zoom-by-level off, nothing changes, including listStrLayer and listStrLayerOld.
            if (!enableZoomByLevel)
                return;
            // The list is rebuilt from mapviewlevel on every call, then adjusted by the forced
            // include and exclude lists.
            listStrLayer = GetListStrLayer();

            string gis_table;

            foreach (string strLayer in listStrLayerForce)
            {
                gis_table = strLayer;
                if (!listStrLayer.Contains(gis_table))
                    listStrLayer.Add(gis_table);
            }
            foreach (string strLayer in listStrLayerForceNot)
            {
                gis_table = strLayer;
                if (listStrLayer.Contains(gis_table))
                    listStrLayer.Remove(gis_table);
            }

            //隐藏需要减去的图层
            for (int i = 0; i < listStrLayerOld.Count; ++i)
            {
                // Layers shown last time but absent now are hidden, not emptied. Every old name
                // must still have a layer, because the lookup result is used without a check.
                gis_table = listStrLayerOld[i];
                if (!listStrLayer.Contains(gis_table))
                    lhEarthMap.Layers.GetLayerByName(gis_table).Visible = false;
            }

            //加载需要读取文件的图层
            RendLayers(listStrLayer);
            
            // RendLayers returns before drawing ends, so the old list records what was requested
            // rather than what is drawn. It is copied element by element, so later changes made
            // through ListStrLayer do not alter it.
            listStrLayerOld.Clear();
            for (int i = 0; i < listStrLayer.Count; ++i)
            {
                gis_table = listStrLayer[i];
                listStrLayerOld.Add(gis_table);
            }
        }
        #endregion
    }
}
