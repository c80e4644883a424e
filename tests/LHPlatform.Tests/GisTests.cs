using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using LhEarthLib;
using LhEarthLib.Events;
using LhEarthLib.GIS.Behind;
using LhEarthLib.GIS.Features;
using LhEarthLib.GIS.Layers;
using MisaFen;
using Newtonsoft.Json.Linq;
using Npgsql;
using ObdaTor;
using Xunit;

namespace LHPlatform.Tests
{
    /// <summary>
    /// GIS（ObdaTor）：PostGIS图层按视口高度分级绘制到地球控件、要素气泡、多媒体、整层绘制、pmid、备份还原。
    /// 用测试自己的PostGIS库：程序按softID+过滤后的数据行政区划命名（hzz330199），每个测试由程序新建、测试结束删除。
    /// </summary>
    public class GisTests : IDisposable
    {
        private const string DataAdcd = "330199000000000";
        private readonly string programDataAdcd;
        private readonly LhEarthMap programMap = LHGis.lhEarthMap;
        private readonly LhEarthMap map = new LhEarthMap();
        private readonly DialogWatcher watcher = new DialogWatcher();

        public GisTests()
        {
            programDataAdcd = TestEnv.UsePostGisDatabase(DataAdcd);
            // 主界面的顺序：建地图、交给LHGis、启动PostGIS（建库），之后地图句柄创建时加载完成
            LHGis.lhEarthMap = map;
            LHGis.StartPostGIS();
        }

        public void Dispose()
        {
            LHGis.stopMapViewLevel();
            foreach (Form form in Application.OpenForms.OfType<MediaForm>().ToList())
            {
                form.Close();
            }
            map.Dispose();
            LHGis.lhEarthMap = programMap;
            watcher.Dispose();
            TestEnv.LeavePostGisDatabase(programDataAdcd);
        }

        /// <summary>
        /// 按程序的建表方法建图层表（含geom1~geom9与标准字段、columninfos），并登记到tableinfos
        /// </summary>
        private static void Layer(string table, string cnName, string geomType, int styleType, params string[] columns)
        {
            Assert.True(DataMigUtil.createTable(new CreateTableDTO
            {
                tableName = table,
                geomType = geomType,
                columnList = columns.Select(c => c.Split(':')).Select(c => new CreateColumnDTO { columnName = c[0], columnCNName = c[1], columnType = c[2] }).ToList()
            }));
            TestEnv.Pg(null, "insert into tableinfos (tablename,tablecnname,editflag,orderid,shapetype,styletype,flag,writetm) values (@p0,@p1,1,1,1,@p2,0,now())", table, cnName, styleType);
        }

        /// <summary>
        /// 要素：各级缩放几何与原几何相同
        /// </summary>
        private static string Feature(string table, string name, string wkt)
        {
            string pmid = DataAdcd + "|" + table + "|0|" + name.GetHashCode();
            TestEnv.Pg(null, "insert into \"" + table + "\" (pmid,name,adcd,projectid,flag,geom) values (@p0,@p1,@p2,'hzz',0,ST_GeomFromText(@p3,4326))", pmid, name, DataAdcd, wkt);
            TestEnv.Pg(null, "update \"" + table + "\" set pointnumber=ST_NPoints(geom),geom1=geom,geom2=geom,geom3=geom,geom4=geom,geom5=geom,geom6=geom,geom7=geom,geom8=geom,geom9=geom where pmid=@p0", pmid);
            return pmid;
        }

        private static void Style(string table, string styleField, string value, string lineColor, int lineWidth, string labelColor, int labelShowType)
        {
            TestEnv.Pg(null, "insert into table_style (topicid,tablename,stylefield,stylefieldvalue,linetype,linewidth,linecolor,lineopacity,lablefield,labelfontsize,labelcolor,labelshowtype,iconscale,flag,writetm) "
                + "values ('######',@p0,@p1,@p2,0,@p3,@p4,200,'name',12,@p5,@p6,1.5,0,now())", table, styleField, value, lineWidth, lineColor, labelColor, labelShowType);
        }

        private static void Level(int elevation, string layers)
        {
            TestEnv.Pg(null, "insert into mapviewlevel (topicname,elevation,layerlist,flag,writetm) values ('######',@p0,@p1,0,now())", elevation, layers);
        }

        /// <summary>
        /// 创建地图句柄，等地图加载完成（程序在EarthLoadEnd中建分级图层、挂地图事件）
        /// </summary>
        private void Load()
        {
            bool loaded = false;
            map.EarthLoadEnd += (s, e) => loaded = true;
            IntPtr handle = map.Handle;
            TestEnv.Until(() => loaded, ok => ok);
        }

        private List<LhFeature> Features(string layerName)
        {
            LhRenderableLayer layer = map.Layers.GetLayerByName(layerName) as LhRenderableLayer;
            return layer == null ? new List<LhFeature>() : layer.GetFeaturesList();
        }

        private List<LhFeature> WaitFeatures(string layerName, int count)
        {
            return TestEnv.Until(() => Features(layerName), f => f.Count == count);
        }

        /// <summary>
        /// 地球引擎对用户操作发出的事件
        /// </summary>
        private void Raise(string eventName, EventArgs e)
        {
            Delegate handlers = (Delegate)typeof(LhEarthMap).GetField(eventName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(map);
            handlers.DynamicInvoke(map, e);
        }

        private string Balloon()
        {
            return (string)typeof(LhEarthMap).GetField("balloonHtml", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(map);
        }

        private static int Argb(int r, int g, int b)
        {
            return Color.FromArgb(r, g, b).ToArgb();
        }

        /// <summary>
        /// 河道图层（两条线）按分级缩放显示，样式取自table_style
        /// </summary>
        private void SeedRivers()
        {
            Layer("gisriver", "河道", "LINESTRING", 0, "code:河道编码:varchar(50)", "length:长度:numeric(10,2)", "manager:管理单位:varchar(50)");
            TestEnv.Pg(null, "update columninfos set showflag=0 where tablename='gisriver' and columnname='manager'");
            string first = Feature("gisriver", "一号河", "LINESTRING(120.10 30.20,120.20 30.30)");
            Feature("gisriver", "二号河", "LINESTRING(120.30 30.20,120.40 30.25)");
            TestEnv.Pg(null, "update gisriver set code='HD001',length=12.50,manager='水利局' where pmid=@p0", first);
            Style("gisriver", "######", "######", "FF00FF00", 6, "FFFF0000", 2);
            Level(30000000, "gisriver");
        }

        [Fact]
        public void ZoomLevelDrawingDrawsTheLayersListedForTheViewHeightStyledFromTableStyle()
        {
            SeedRivers();
            Load();
            LHGis.startMapViewLevel();

            List<LhFeature> features = WaitFeatures("mapLevel_gisriver", 2);
            Assert.Equal(2, features.Count);
            Assert.True(map.Layers.GetLayerByName("mapLevel_gisriver").Visible);
            BaseDataLineDTO line = features.OfType<BaseDataLineDTO>().Single(f => f.CNName == "一号河");
            Assert.Equal(line.Pmid, line.Id);
            Assert.Equal("gisriver", line.TableName);
            Assert.Equal("mapviewlevelfeature", line.UniqueString);
            Assert.Equal(new[] { 30.20, 30.30 }, line.ListCoord.Select(c => c.Lat));
            Assert.Equal(new[] { 120.10, 120.20 }, line.ListCoord.Select(c => c.Lon));
            Assert.Equal(Argb(0, 255, 0), line.LineColor.ToArgb());
            Assert.Equal(6, line.LineWidth);
            Assert.Equal(200, line.LineOpacity);
            Assert.Equal("一号河", line.LabelText);
            Assert.Equal(Argb(255, 0, 0), line.LabelColor.ToArgb());
        }

        [Fact]
        public void HeightPicksTheLevelRowAndTheSimplifiedGeometryAndHidesLayersNotListed()
        {
            SeedRivers();
            TestEnv.Pg(null, "update gisriver set geom1=ST_GeomFromText('LINESTRING(120.10 30.20,120.20 30.30)',4326) where name='一号河'");
            TestEnv.Pg(null, "update gisriver set geom=ST_GeomFromText('LINESTRING(120.10 30.20,120.15 30.26,120.20 30.30)',4326) where name='一号河'");
            Layer("gispoint", "监测点", "POINT", 0);
            Feature("gispoint", "一号点", "POINT(120.151 30.261)");
            Style("gispoint", "######", "######", "FF00FF00", 6, "FFFF0000", 0);
            Level(5000, "gispoint&gisriver");
            Load();

            // 2万公里：第一条高于视口的分级（3千万米）只列河道，用geom1
            LHGis.startMapViewLevel();
            Assert.Equal(2, WaitFeatures("mapLevel_gisriver", 2).Count);
            Assert.Equal(2, Features("mapLevel_gisriver").OfType<BaseDataLineDTO>().Single(f => f.CNName == "一号河").ListCoord.Count);
            Assert.False(map.Layers.GetLayerByName("mapLevel_gispoint").Visible);

            // 1500米：5千米分级列出两层，用原几何；视口只含一号河和一号点
            map.FlyTo(new LhCoordinate(30.26, 120.15, 1500), LhEarthLib.GIS.Behind.Enums.LhLocationType.mvKeepEarthTargetPoint);
            BaseDataPointDTO point = (BaseDataPointDTO)WaitFeatures("mapLevel_gispoint", 1).Single();
            Assert.Equal("一号点", point.CNName);
            Assert.Equal(3, ((BaseDataLineDTO)TestEnv.Until(() => Features("mapLevel_gisriver"), f => f.Count == 1 && ((BaseDataLineDTO)f[0]).ListCoord.Count == 3).Single()).ListCoord.Count);
            Assert.True(map.Layers.GetLayerByName("mapLevel_gispoint").Visible);

            // 4万公里：没有高于视口的分级，全部隐藏
            map.FlyTo(new LhCoordinate(30.26, 120.15, 40000000), LhEarthLib.GIS.Behind.Enums.LhLocationType.mvKeepEarthTargetPoint);
            Assert.False(TestEnv.Until(() => map.Layers.GetLayerByName("mapLevel_gisriver").Visible || map.Layers.GetLayerByName("mapLevel_gispoint").Visible, v => !v));
        }

        [Fact]
        public void ClickOnAFeatureShowsItsBalloonFromColumninfosAndFeaturemedia()
        {
            SeedRivers();
            Load();
            LHGis.startMapViewLevel();
            BaseDataLineDTO line = WaitFeatures("mapLevel_gisriver", 2).OfType<BaseDataLineDTO>().Single(f => f.CNName == "一号河");
            TestEnv.Pg(null, "insert into featuremedia (pmid,orderindex,name,newname,tablename,path,flag,writetm) values (@p0,1,'现场照片.png','gistest_photo.png','gisriver','gistest/photo.png',0,now())", line.Pmid);

            LhCoordinate at = new LhCoordinate(30.25, 120.15);
            Raise("FeatureLeftClick", new LhFeatureMouseEventArgs(line, at, new Point(10, 10)));

            string html = WebUtility.HtmlDecode(Balloon());
            Assert.Contains("<font color=\"#FFFFFF\" size='3'>一号河</font>", html);
            Assert.Matches(">河道编码</td ><td[^>]*>HD001</td>", html);
            Assert.Matches(">长度</td ><td[^>]*>12.5</td>", html);
            Assert.DoesNotContain("管理单位", html);
            Assert.DoesNotContain("坐标点个数", html);
            Assert.Contains("多媒体附件", html);
            Assert.Contains("id='mapLevel1' onclick='现场照片.png&gistest/photo.png&gistest_photo.png&" + line.Pmid + "&1' value='Run'>现场照片.png</a>", html);
        }

        [Fact]
        public void MediaLinkInTheBalloonOpensMediaFormWithTheFileFetchedFromTheCenter()
        {
            string oss = Path.Combine(Application.StartupPath, "oss");
            bool ownOss = !Directory.Exists(oss);
            string stored = Path.Combine(oss, "gistest", "photo.png");
            string cached = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "baseMedia", "gistest_photo.png");
            Directory.CreateDirectory(Path.GetDirectoryName(stored));
            using (Bitmap image = new Bitmap(40, 30))
            {
                image.Save(stored, System.Drawing.Imaging.ImageFormat.Png);
            }
            File.Delete(cached);
            try
            {
                SeedRivers();
                Load();
                LHGis.startMapViewLevel();
                BaseDataLineDTO line = WaitFeatures("mapLevel_gisriver", 2).OfType<BaseDataLineDTO>().Single(f => f.CNName == "一号河");
                TestEnv.Pg(null, "insert into featuremedia (pmid,orderindex,name,newname,tablename,path,flag,writetm) values (@p0,1,'现场照片.png','gistest_photo.png','gisriver','gistest/photo.png',0,now())", line.Pmid);
                TestEnv.Pg(null, "insert into featuremedia (pmid,orderindex,name,newname,tablename,path,flag,writetm) values (@p0,2,'丢失.png','gistest_lost.png','gisriver','gistest/lost.png',0,now())", line.Pmid);
                Raise("FeatureLeftClick", new LhFeatureMouseEventArgs(line, new LhCoordinate(30.25, 120.15), new Point(10, 10)));
                string html = WebUtility.HtmlDecode(Balloon());
                Match link = Regex.Match(html, "id='(mapLevel1)' onclick='([^']*)'");

                Raise("GlobeBalloonButtonClick", new LhBalloonButtonClickEventArgs(link.Groups[1].Value, link.Groups[2].Value));
                MediaForm form = Application.OpenForms.OfType<MediaForm>().Single();
                Assert.Equal("现场照片.png", form.Controls.Find("label_title", true)[0].Text);
                Assert.Equal(new Size(40, 30), ((PictureBox)form.Controls.Find("pictureBox1", true)[0]).Image.Size);
                Assert.True(File.Exists(cached));
                Assert.Equal("baseMedia/gistest_photo.png", TestEnv.Pg(null, "select path from featuremedia where pmid=@p0 and orderindex=1", line.Pmid));
                form.Close();

                // 中心没有的文件：提示获取失败并关闭窗体
                watcher.Messages.Clear();
                Match lost = Regex.Match(html, "id='(mapLevel2)' onclick='([^']*)'");
                Raise("GlobeBalloonButtonClick", new LhBalloonButtonClickEventArgs(lost.Groups[1].Value, lost.Groups[2].Value));
                Assert.Empty(TestEnv.Until(() => Application.OpenForms.OfType<MediaForm>().ToList(), f => f.Count == 0));
                Assert.Equal(new[] { "获取文件失败" }, watcher.Messages.Where(m => m != "LayerTableForm"));
            }
            finally
            {
                File.Delete(cached);
                Directory.Delete(ownOss ? oss : Path.Combine(oss, "gistest"), true);
            }
        }

        [Fact]
        public void DrawLayerFeatureDrawsAWholeLayerInBatchesWithItsDefaultStyle()
        {
            Layer("gispoint", "监测点", "POINT", 0);
            TestEnv.Pg(null, "insert into gispoint (pmid,name,adcd,flag,geom) select @p0 || n, '点' || n, @p1, 0, ST_SetSRID(ST_MakePoint(120 + n / 1000.0, 30 + n / 1000.0), 4326) from generate_series(1,250) n",
                DataAdcd + "|gispoint|0|", DataAdcd);
            Style("gispoint", "######", "######", "FF00FF00", 6, "FF0000FF", 0);
            LhRenderableLayer layer = new LhRenderableLayer("gispoint");
            layer.Visible = false;

            DrawMapUtil.drawLayerFeature("gispoint", layer);

            List<BaseDataPointDTO> points = TestEnv.Until(() => layer.GetFeaturesList(), f => f.Count == 250).OfType<BaseDataPointDTO>().ToList();
            Assert.Equal(250, points.Select(p => p.Id).Distinct().Count());
            Assert.True(layer.Visible);
            BaseDataPointDTO point = points.Single(p => p.CNName == "点7");
            Assert.Equal(DataAdcd + "|gispoint|0|7", point.Pmid);
            Assert.Equal(30.007, point.Coord.Lat, 9);
            Assert.Equal(120.007, point.Coord.Lon, 9);
            Assert.Equal("点7", point.LabelText);
            Assert.Equal(Argb(0, 0, 255), point.LabelColor.ToArgb());
            Assert.Equal(12, point.LabelFont.Size);
            Assert.Equal(1.5, point.ImageScale);
            Assert.Equal("", point.UniqueString);
        }

        [Fact]
        public void StyleIsLookedUpByTheStyleFieldValueAndFallsBackToTheDefaultScheme()
        {
            Layer("gisgrade", "分级河道", "LINESTRING", 1, "grade:等级:varchar(10)");
            foreach (string grade in new[] { "A", "B", "C", "" })
            {
                string pmid = Feature("gisgrade", "河" + grade, "LINESTRING(120.1 30.2,120.2 30.3)");
                TestEnv.Pg(null, "update gisgrade set grade=@p0 where pmid=@p1", grade, pmid);
            }
            Style("gisgrade", "grade", "A", "FFFF0000", 2, "FFFFFFFF", 0);
            Style("gisgrade", "grade", "B", "FF0000FF", 3, "FFFFFFFF", 0);
            Style("gisgrade", "######", "######", "FF00FF00", 4, "FFFFFFFF", 0);
            LhRenderableLayer layer = new LhRenderableLayer("gisgrade");

            DrawMapUtil.drawLayerFeature("gisgrade", layer);

            Dictionary<string, BaseDataLineDTO> lines = TestEnv.Until(() => layer.GetFeaturesList(), f => f.Count == 4).OfType<BaseDataLineDTO>().ToDictionary(l => l.CNName);
            Assert.Equal(new[] { Argb(255, 0, 0), Argb(0, 0, 255), Argb(0, 255, 0), Argb(0, 255, 0) },
                new[] { "河A", "河B", "河C", "河" }.Select(n => lines[n].LineColor.ToArgb()));
            Assert.Equal(new[] { 2, 3, 4, 4 }, new[] { "河A", "河B", "河C", "河" }.Select(n => lines[n].LineWidth));
        }

        [Fact]
        public void GeoJsonCoordinatesAreReadLongitudeFirstAndUnusableOnesAreDropped()
        {
            LhCoordinate point = DrawMapUtil.parsePoint("[120.5,30.25]");
            Assert.Equal(new[] { 30.25, 120.5 }, new[] { point.Lat, point.Lon });
            Assert.Null(DrawMapUtil.parsePoint("[120.5,30.25,8]"));
            Assert.Null(DrawMapUtil.parsePoint("[0,30.25]"));

            Assert.Equal(new[] { 30.0, 31.0 }, DrawMapUtil.parseLine("[[120,30],[0,0],[121,31]]").Select(c => c.Lat));

            List<List<LhCoordinate>> rings = DrawMapUtil.parsePolygon("[[[120,30],[121,30],[121,31],[120,30]],[[120.2,30.2],[120.4,30.2],[120.4,30.4],[120.2,30.2]]]");
            Assert.Equal(new[] { 4, 4 }, rings.Select(r => r.Count));
            Assert.Equal(2, DrawMapUtil.parseMultiPolygon("[[[[120,30],[121,30],[121,31],[120,30]]],[[[122,30],[123,30],[123,31],[122,30]]]]").Count);

            // 带洞的面画成多面要素，按环数计数
            LhRenderableLayer layer = new LhRenderableLayer("gispolygon");
            MapLevelUtil.drawSingleFeature("gispolygon",
                new[] { "{\"type\":\"Polygon\",\"coordinates\":[[[120,30],[121,30],[121,31],[120,30]],[[120.2,30.2],[120.4,30.2],[120.4,30.4],[120.2,30.2]]]}", "湖", "p1", "######" },
                layer, new LayerTableDTO(), DrawMapUtil.findDefaultCommonStyle("gispolygon", "0"), "");
            Assert.Equal(2, ((BaseDataMultiPolygonDTO)layer.GetFeature("p1")).FeatureNum);
        }

        [Fact]
        public void ALayerWithNoFeaturesIsShownEmptyAndADrawOfItEmptiesTheLayer()
        {
            Layer("gispoint", "监测点", "POINT", 0);
            Feature("gispoint", "一号点", "POINT(120.1 30.2)");
            Feature("gispoint", "二号点", "POINT(120.2 30.3)");
            Layer("gisempty", "空图层", "POINT", 0);
            Style("gispoint", "######", "######", "FF00FF00", 6, "FFFF0000", 0);
            Style("gisempty", "######", "######", "FF00FF00", 6, "FFFF0000", 0);
            Level(30000000, "gisempty&gispoint");
            Load();

            LHGis.startMapViewLevel();
            Assert.Equal(2, WaitFeatures("mapLevel_gispoint", 2).Count);
            LhLayer empty = TestEnv.Until(() => map.Layers.GetLayerByName("mapLevel_gisempty"), l => l.Visible);
            Assert.True(empty.Visible);
            Assert.Equal(0, empty.GetFeaturesCount());

            LhRenderableLayer points = (LhRenderableLayer)map.Layers.GetLayerByName("mapLevel_gispoint");
            DrawMapUtil.drawLayerFeature("gisempty", points);
            Assert.Empty(TestEnv.Until(() => points.GetFeaturesList(), f => f.Count == 0));
            Assert.True(points.Visible);
        }

        [Fact]
        public void PmidFoundForAnOrganisationReturnsItsFeatures()
        {
            Layer("cityriver", "市级河道", "LINESTRING", 0, "code:河道编码:varchar(50)");
            string upper = Feature("cityriver", "上游段", "LINESTRING(120.1 30.2,120.2 30.3)");
            string lower = Feature("cityriver", "下游段", "LINESTRING(120.2 30.3,120.3 30.4)");
            Feature("cityriver", "别的河", "LINESTRING(121.1 30.2,121.2 30.3)");
            TestEnv.Pg(null, "update cityriver set code='HD001',adcd='330100000000000' where pmid in (@p0,@p1)", upper, lower);
            LHGroup river = new LHGroup { type = "3", s1 = "0", unitCode = "HD001", adcd = "330100000000000" };

            string pmid = StaticUtil.ilhgisInterface.getPmid(river);

            Assert.Equal(new[] { lower, upper }, pmid.Split(',').OrderBy(p => p));
            List<Dictionary<string, object>> found = (List<Dictionary<string, object>>)StaticUtil.ilhgisInterface.getInstanceByPmid(pmid);
            Assert.Equal(new[] { "上游段", "下游段" }, found.Select(f => (string)f["name"]).OrderBy(n => n == "下游段"));
            Assert.Equal("cityriver", found[0]["tablename"]);
            Assert.Equal("LineString", (string)((JToken)found[0]["geom"])["type"]);
            Assert.Null(StaticUtil.ilhgisInterface.getPmid(new LHGroup { type = "3", s1 = "0", unitCode = "HD404", adcd = "330100000000000" }));
            Assert.Null(StaticUtil.ilhgisInterface.getInstanceByPmid(DataAdcd + "|cityriver|0|404"));
        }

        [Fact]
        public void BackupIsRestoredWhenTheProgramStartsWithoutItsDatabase()
        {
            Layer("gisriver", "河道", "LINESTRING", 0);
            Feature("gisriver", "一号河", "LINESTRING(120.1 30.2,120.2 30.3)");
            string db = PublicConstants.dataBaseName;
            string root = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory).Parent.Parent.FullName;
            bool ownRoot = !Directory.Exists(Path.Combine(root, "mysql"));
            string file = Path.Combine(root, "mysql", "data", db, db + ".tar");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            try
            {
                Assert.True(BackupRestoreUtil.backupPostgisDatabase(file));
                TestEnv.DropPostGisDatabase();

                LHGis.StartPostGIS();

                Assert.Equal("一号河", TestEnv.Pg(null, "select name from gisriver"));
                Assert.Equal("0", TestEnv.Pg(null, "select paramvalue from systemparams where paramkey='isShowMapViewLevel'"));
            }
            finally
            {
                Directory.Delete(ownRoot ? Path.Combine(root, "mysql") : Path.GetDirectoryName(file), true);
            }
        }
    }
}
