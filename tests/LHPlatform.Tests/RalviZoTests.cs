using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MisaFen;
using Npgsql;
using ObdaTor;
using RalviZo;
using Xunit;

namespace LHPlatform.Tests
{
    /// <summary>
    /// 与中心的数据交换（RalviZo）：GPS数据下载、基础数据表结构同步与下载、图层数据和配置上传。
    /// 用测试自己的PostGIS库（hzz330198，由程序新建、测试结束删除）；中心的数据：MariaDB solvoriacenter（GPS）和PostGIS库datacenterhzz（基础数据）。
    /// </summary>
    public class RalviZoTests : IDisposable
    {
        private const string DataAdcd = "330198000000000";
        private const string Area = "330198001000000";
        private readonly string programDataAdcd;
        private readonly DialogWatcher watcher = new DialogWatcher();

        public RalviZoTests()
        {
            programDataAdcd = TestEnv.UsePostGisDatabase(DataAdcd);
            ServiceUtil.initPostGis();
        }

        public void Dispose()
        {
            watcher.Dispose();
            foreach (Type type in new[] { typeof(DataDownloadThread), typeof(BaseDataUpDownloadThread), typeof(BaseDataDownloadThread) })
            {
                FieldInfo timer = type.GetField("t1", BindingFlags.NonPublic | BindingFlags.Static);
                ((IDisposable)timer.GetValue(null))?.Dispose();
                timer.SetValue(null, null);
            }
            BaseDataCommon.dataTaskList = null;
            TestEnv.LeavePostGisDatabase(programDataAdcd);
        }

        private static bool Until(Func<bool> ok, int milliseconds = 20000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!ok() && watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            return ok();
        }

        private static T Static<T>(Type type, string name)
        {
            return (T)type.GetField(name, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        }

        /// <summary>
        /// 按程序的建表方法建本地图层表并登记到tableinfos
        /// </summary>
        private static void Layer(string table, string cnName)
        {
            Assert.True(DataMigUtil.createTable(new CreateTableDTO { tableName = table, geomType = "POINT", columnList = new List<CreateColumnDTO>() }));
            TestEnv.Pg(null, "insert into tableinfos (tablename,tablecnname,editflag,orderid,shapetype,styletype,flag,writetm) values (@p0,@p1,1,1,1,1,0,now())", table, cnName);
        }

        private static string Point(string table)
        {
            return LHSql.GetSingleValue("select value from datasynpoint where tableName='" + table + "'")?.ToString();
        }

        private static void DeleteGps()
        {
            foreach (string table in new[] { "gpsreal", "gpswarn", "gpsmedia" })
            {
                LHSql.ExecuteNoneResult("delete from " + table + " where gpsID like 'rz%'", TestEnv.CenterDb);
                LHSql.ExecuteNoneResult("delete from " + table + " where gpsID like 'rz%'");
            }
            LHSql.ExecuteNoneResult("delete from gpsmuti where gpsID like 'rz%'");
            LHSql.ExecuteNoneResult("delete from datasynpoint");
        }

        [Fact]
        public void GpsDownloadBringsNewCenterRowsIntoTheLocalTablesAndMovesTheResumePoint()
        {
            string tm1 = DateTime.Now.AddMinutes(-30).ToString("yyyy-MM-dd HH:mm:ss"), tm2 = DateTime.Now.AddMinutes(-20).ToString("yyyy-MM-dd HH:mm:ss");
            DeleteGps();
            string cols = " (gpsID,tm,latitude,longitude,multiType,filePath,adcd,sysID,writetm) values ";
            LHSql.ExecuteNoneResult("insert gpsreal" + cols + "('rz01','" + tm1 + "','30.1','120.1','1','[{\"id\":\"m/a.jpg\",\"type\":\"1\"},{\"id\":\"m/b.mp4\",\"type\":\"2\"}]','" + Area + "','hzz','" + tm1 + "')", TestEnv.CenterDb);
            LHSql.ExecuteNoneResult("insert gpswarn" + cols + "('rz01','" + tm1 + "','30.1','120.1',null,null,'" + Area + "','hzz','" + tm1 + "'),"
                + "('rz01','" + tm2 + "','30.2','120.2',null,null,'" + Area + "','hzz','" + tm2 + "'),('rz02','" + tm2 + "','30.3','120.3',null,null,'" + Area + "','other','" + tm2 + "')", TestEnv.CenterDb);
            LHSql.ExecuteNoneResult("insert gpsmedia" + cols + "('rz01','" + tm2 + "','30.2','120.2',null,null,'330299001000000','hzz','" + tm2 + "')", TestEnv.CenterDb);
            try
            {
                // 登录后SoldeTec按DLL名启动下载线程（GPS数据和基础数据）
                typeof(SoldeTec).GetMethod("startDownLoadDataThread", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
                Assert.True(Until(() => Point("gpsreal") == tm1 && Point("gpswarn") == tm2
                    && Static<Dictionary<string, bool>>(typeof(DataDownloadThread), "taskDic").Values.All(idle => idle)));

                Assert.Equal("30.1", LHSql.GetSingleValue("select latitude from gpsreal where gpsID='rz01'"));
                Assert.Equal(DBNull.Value, LHSql.GetSingleValue("select filePath from gpsreal where gpsID='rz01'"));
                Assert.Equal("0:m/a.jpg:1,1:m/b.mp4:2", LHSql.GetSingleValue("select group_concat(concat_ws(':',mediaIndex,filePath,multiType) order by mediaIndex) from gpsmuti where gpsID='rz01'"));
                Assert.Equal(2, LHSql.GetDataTable("select * from gpswarn where gpsID='rz01'").Rows.Count);
                Assert.Null(LHSql.GetSingleValue("select tm from gpswarn where gpsID='rz02'"));
                Assert.Null(LHSql.GetSingleValue("select tm from gpsmedia where gpsID='rz01'"));
                Assert.Equal(2, LHSql.GetSingleValue("select downNumber from datasynpoint where tableName='gpswarn'"));

                // 下一轮：中心没有同步点之后的新数据
                TablesDTO warn = Static<List<TablesDTO>>(typeof(DataDownloadThread), "downloadDataTaskList").First(t => t.tableName == "gpswarn");
                Assert.Equal(0, typeof(DataDownloadThread).GetMethod("handleTaskForCommon", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(new DataDownloadThread(), new object[] { warn }));
                Assert.Equal(tm2, Point("gpswarn"));
            }
            finally
            {
                DeleteGps();
            }
        }

        [Fact]
        public void GpsDownloadWithTheCenterDownKeepsTheResumePoint()
        {
            string tm = DateTime.Now.AddHours(-1).ToString("yyyy-MM-dd HH:mm:ss.fff");
            DeleteGps();
            LHSql.ExecuteNoneResult("insert datasynpoint (tableName,value,downNumber,writetm) values ('gpswarn','" + tm + "',5,now())");
            LHSql.ExecuteNoneResult("insert gpswarn (gpsID,tm,adcd,sysID,writetm) values ('rz01','" + tm + "','" + Area + "','hzz','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')", TestEnv.CenterDb);
            string server = StaticUtil.lhproject.serverForGpsupload;
            StaticUtil.lhproject.serverForGpsupload = "127.0.0.1:1";
            try
            {
                new DataDownloadThread().startDownLoadDataThread();
                // 每张表一轮：请求失败后等待sleeptime（1秒）再结束
                Until(() => Static<Dictionary<string, bool>>(typeof(DataDownloadThread), "taskDic")?.Values.Any(idle => !idle) == true, 5000);
                Assert.True(Until(() => Static<Dictionary<string, bool>>(typeof(DataDownloadThread), "taskDic").Values.All(idle => idle)));
                Assert.Equal(tm, Point("gpswarn"));
                Assert.Equal(5, LHSql.GetSingleValue("select downNumber from datasynpoint where tableName='gpswarn'"));
                Assert.Null(LHSql.GetSingleValue("select tm from gpswarn where gpsID='rz01'"));
            }
            finally
            {
                StaticUtil.lhproject.serverForGpsupload = server;
                DeleteGps();
            }
        }

        [Fact]
        public void BaseDataSyncCreatesMissingTablesOnBothSidesAndDownloadsTheCenterRows()
        {
            Layer("rz_local", "本地图层");
            TestEnv.Pg(null, "update systemparams set paramvalue='1' where paramkey='isExcuteMigration'");
            Assert.True(BaseDataUploadUtil.uploadConfigData(new Dictionary<string, List<Dictionary<string, string>>> { { "tableinfos", new List<Dictionary<string, string>> {
                new Dictionary<string, string> { { "adcd", DataAdcd }, { "projectid", "hzz" }, { "tablename", "rz_center" }, { "tablecnname", "中心图层" }, { "shapetype", "1" }, { "writetm", "" } } } } },
                new Dictionary<string, string> { { "tableinfos", "adcd,projectid,tablename" } }));
            TestEnv.Pg(TestEnv.CenterPg, "drop table if exists rz_center; drop table if exists rz_local; create table rz_center (pmid varchar(100) primary key, name varchar(500), adcd varchar(15), projectid varchar(100), flag int, writetm timestamp, geom geometry(Point,4326))");
            TestEnv.Pg(TestEnv.CenterPg, "insert into rz_center values ('rz-c1','中心要素',@p0,'hzz',0,'2024-05-01 10:00:00.5',ST_GeomFromText('POINT(120.1 30.2)',4326)),"
                + "('rz-c2','别的项目',@p0,'other',0,'2024-05-01 10:00:01',null),('rz-c3','别的地区','330299001000000','hzz',0,'2024-05-01 10:00:02',null)", Area);
            try
            {
                new BaseDataUpDownloadThread().startBaseDataSynThread();
                // 首次检查在启动15秒后
                Assert.True(Until(() => PgsqlHelper.checkTableIsExist("rz_center") && TestEnv.Pg(null, "select count(*) from rz_center").ToString() == "1"
                    && TestEnv.Pg(null, "select downtm from basedatasynpoint where tablename='rz_center'") != null, 40000));
                Assert.Equal("中心要素|POINT(120.1 30.2)", TestEnv.Pg(null, "select name||'|'||ST_AsText(geom) from rz_center where pmid='rz-c1'"));
                Assert.Equal("中心图层", TestEnv.Pg(null, "select tablecnname from tableinfos where tablename='rz_center'"));
                Assert.Equal("2024-05-01 10:00:00.5", TestEnv.Pg(null, "select downtm from basedatasynpoint where tablename='rz_center'"));
                Assert.Equal("geometry(Point,4326)", TestEnv.Pg(TestEnv.CenterPg, "select format_type(atttypid,atttypmod) from pg_attribute where attrelid='rz_local'::regclass and attname='geom'"));
                Assert.Equal(new[] { "rz_local", "rz_center" }, BaseDataCommon.dataTaskList.Select(t => t.tableName).Where(t => t.StartsWith("rz_")));
            }
            finally
            {
                TestEnv.Pg(TestEnv.CenterPg, "drop table if exists rz_center; drop table if exists rz_local; delete from tableinfos where tablename like 'rz_%'");
            }
        }

        [Fact]
        public void BaseDataSyncWithTheCenterDownLeavesTheTaskListEmpty()
        {
            Layer("rz_local", "本地图层");
            string server = StaticUtil.lhproject.serverForGisupload;
            StaticUtil.lhproject.serverForGisupload = "127.0.0.1:1";
            try
            {
                BaseDataCommon.createLocalTable();
                Assert.Null(BaseDataCommon.dataTaskList);
            }
            finally
            {
                StaticUtil.lhproject.serverForGisupload = server;
            }
        }

        [Fact]
        public void UploadSendsTheMarkedRowAndItsMediaFileToTheCenter()
        {
            Layer("rz_up", "上传图层");
            TestEnv.Pg(null, "insert into rz_up (pmid,name,adcd,projectid,flag,geom) values ('rz-u1','上传要素',@p0,'hzz',0,ST_GeomFromText('POINT(120.5 30.5)',4326))", Area);
            TestEnv.Pg(null, "insert into baselayerupload (pmid,tablename,tablecnname,pmname,uploadflag) values ('rz-u1','rz_up','上传图层','上传要素',1)");
            TestEnv.Pg(null, "insert into featuremedia (pmid,orderindex,name,tablename,path,flag) values ('rz-u1',1,'照片.jpg','rz_up','baseMedia/rz_up/rz-u1.jpg',0)");
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "baseMedia", "rz_up", "rz-u1.jpg");
            string stored = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "datasynfiles", "datacenterhzz", "baseMedia", "rz_up", "rz-u1.jpg");
            byte[] bytes = { 0xFF, 0xD8, 0x00, 0x0D, 0x0A, 0x2D, 0x2D, 0xFF, 0xD9 };
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllBytes(file, bytes);
            try
            {
                // 上传前须已同步表结构（中心建表）
                BaseDataCommon.createLocalTable();
                Assert.DoesNotContain("rz_up", BaseDataUploadLayer.uploadData());
                Assert.Equal("上传要素|POINT(120.5 30.5)|hzz", TestEnv.Pg(TestEnv.CenterPg, "select name||'|'||ST_AsText(geom)||'|'||projectid from rz_up where pmid='rz-u1'"));
                Assert.Equal("照片.jpg", TestEnv.Pg(TestEnv.CenterPg, "select name from featuremedia where pmid='rz-u1' and orderindex='1'"));
                Assert.Equal(bytes, File.ReadAllBytes(stored));
            }
            finally
            {
                TestEnv.Pg(TestEnv.CenterPg, "drop table if exists rz_up; delete from featuremedia where pmid='rz-u1'");
                Directory.Delete(Path.GetDirectoryName(file), true);
                Directory.Delete(Path.GetDirectoryName(stored), true);
            }
        }

        [Fact]
        public void ConfigUploadOverwritesTheCenterRowWithTheSameKeyAndFailsForARowWithoutIt()
        {
            Func<string, string, bool> upload = (table, cnName) => BaseDataUploadUtil.uploadConfigData(
                new Dictionary<string, List<Dictionary<string, string>>> { { "synconfig", new List<Dictionary<string, string>> {
                    new Dictionary<string, string> { { "adcd", DataAdcd }, { "projectid", "hzz" }, { "tablename", table }, { "tablecnname", cnName }, { "writetm", "" } } } } },
                new Dictionary<string, string> { { "synconfig", "adcd,projectid,tablename" } });
            try
            {
                Assert.True(upload("rz_cfg", "配置图层"));
                Assert.True(upload("rz_cfg", "配置图层改名"));
                Assert.Equal("1|配置图层改名", TestEnv.Pg(TestEnv.CenterPg, "select count(*)||'|'||max(tablecnname) from synconfig where tablename='rz_cfg'"));
                Assert.NotNull(TestEnv.Pg(TestEnv.CenterPg, "select writetm from synconfig where tablename='rz_cfg'"));

                Assert.False(upload("", "无表名"));
                Assert.Equal(0L, TestEnv.Pg(TestEnv.CenterPg, "select count(*) from synconfig where tablecnname='无表名'"));
            }
            finally
            {
                TestEnv.Pg(TestEnv.CenterPg, "delete from synconfig where tablename like 'rz_%'");
            }
        }
    }
}
