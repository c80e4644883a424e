using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using BaseDataModule;
using LhEarthLib;
using LhEarthLib.Events;
using LhEarthLib.GIS.Behind;
using LhEarthLib.GIS.Layers;
using MisaFen;
using Npgsql;
using ObdaTor;
using RalviZo;
using Xunit;

namespace LHPlatform.Tests
{
    /// <summary>
    /// 基础数据管理（BaseDataModule）：模块与图层树、建图层表（手工、shape文件）、属性表、汉化与排序、分级缩放、
    /// 系统参数、期数、地图上新增要素、区划筛选、上传到中心。
    /// 用测试自己的PostGIS库（hzz330197，由程序新建、测试结束删除）；中心的基础数据库为datacenterhzz。
    /// </summary>
    public class BaseDataTests : IDisposable
    {
        private const string DataAdcd = "330197000000000";
        private readonly string programDataAdcd;
        private readonly string dir = Path.Combine(Path.GetTempPath(), "bdtest" + Process.GetCurrentProcess().Id);
        private readonly LhEarthMap map = new LhEarthMap();

        public BaseDataTests()
        {
            programDataAdcd = TestEnv.UsePostGisDatabase(DataAdcd);
            // 主界面的顺序：地图交给LHGis，启动PostGIS（建库）
            LHGis.lhEarthMap = map;
            LHGis.StartPostGIS();
            MapUtil.adcdAdcd = DataAdcd;
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            MapUtil.clearMapLayer();
            MapUtil.hideAdcdFilterUC();
            MapUtil.treeview1 = null;
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.GetType().Namespace == "BaseDataModule").ToList())
            {
                form.Hide();
            }
            map.Dispose();
            BaseDataCommon.dataTaskList = null;
            TestEnv.LeavePostGisDatabase(programDataAdcd);
            MapUtil.adcdAdcd = programDataAdcd;
            Directory.Delete(dir, true);
        }

        private static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true)[0];
        }

        private static void Click(Control control)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        }

        private void Raise(string eventName, EventArgs e)
        {
            ((Delegate)typeof(LhEarthMap).GetField(eventName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(map)).DynamicInvoke(map, e);
        }

        private int Features(string table)
        {
            LhRenderableLayer layer = map.Layers.GetLayerByName("basedata" + table) as LhRenderableLayer;
            return layer == null ? -1 : layer.GetFeaturesList().Count;
        }

        /// <summary>
        /// shape文件：.shp（每个要素为若干部分，每部分为x,y交替的坐标）和同名.dbf（字段“名称:类型:长度:小数位”）
        /// </summary>
        private string Shape(string name, int shapeType, double[][][] features, string[] fields, params string[][] records)
        {
            string path = Path.Combine(dir, name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (BinaryWriter w = new BinaryWriter(File.Create(path + ".shp")))
            {
                w.Write(BigEndian(9994));
                w.Write(new byte[20]);
                w.Write(BigEndian(0));
                w.Write(1000);
                w.Write(shapeType);
                w.Write(new byte[64]);
                for (int i = 0; i < features.Length; i++)
                {
                    double[] points = features[i].SelectMany(p => p).ToArray();
                    w.Write(BigEndian(i + 1));
                    w.Write(BigEndian(0));
                    w.Write(shapeType);
                    if (shapeType != 1)
                    {
                        w.Write(new byte[32]);
                        w.Write(features[i].Length);
                        w.Write(points.Length / 2);
                        int start = 0;
                        foreach (double[] part in features[i])
                        {
                            w.Write(start);
                            start += part.Length / 2;
                        }
                    }
                    foreach (double v in points)
                    {
                        w.Write(v);
                    }
                }
            }
            string[][] f = fields.Select(x => x.Split(':')).ToArray();
            using (BinaryWriter w = new BinaryWriter(File.Create(path + ".dbf")))
            {
                w.Write((byte)3);
                w.Write(new byte[] { 124, 1, 1 });
                w.Write(records.Length);
                w.Write((short)(32 + 32 * f.Length + 1));
                w.Write((short)(1 + f.Sum(x => int.Parse(x[2]))));
                w.Write(new byte[20]);
                foreach (string[] x in f)
                {
                    byte[] n = new byte[11];
                    Encoding.ASCII.GetBytes(x[0]).CopyTo(n, 0);
                    w.Write(n);
                    w.Write((byte)x[1][0]);
                    w.Write(new byte[4]);
                    w.Write((byte)int.Parse(x[2]));
                    w.Write((byte)int.Parse(x[3]));
                    w.Write(new byte[14]);
                }
                w.Write((byte)0x0D);
                foreach (string[] r in records)
                {
                    w.Write((byte)' ');
                    for (int j = 0; j < f.Length; j++)
                    {
                        byte[] cell = Enumerable.Repeat((byte)' ', int.Parse(f[j][2])).ToArray();
                        Encoding.UTF8.GetBytes(r[j]).CopyTo(cell, 0);
                        w.Write(cell);
                    }
                }
                w.Write((byte)0x1A);
            }
            return path + ".shp";
        }

        private static byte[] BigEndian(int value)
        {
            return Enumerable.Reverse(BitConverter.GetBytes(value)).ToArray();
        }

        /// <summary>
        /// 监测点图层：由shape文件导入，count个点（名称“点1”起，编码code）
        /// </summary>
        private string PointLayer(string table, int count)
        {
            double[][][] points = Enumerable.Range(1, count).Select(i => new[] { new[] { 120 + i / 100.0, 30 + i / 100.0 } }).ToArray();
            string[][] rows = Enumerable.Range(1, count).Select(i => new[] { "点" + i, "" + (100 + i) }).ToArray();
            using (new DialogWatcher())
            {
                Assert.Equal(new[] { 0, 0 }, ImportShapeUtil.importShapeFiles(new List<string> { Shape(table, 1, points, new[] { "name:C:30:0", "code:N:5:0" }, rows) }));
            }
            return table;
        }

        /// <summary>
        /// 图层的默认样式（样式方案“######”，按name标注）
        /// </summary>
        private static void Style(string table)
        {
            TestEnv.Pg(null, "insert into table_style (topicid,tablename,stylefield,stylefieldvalue,lablefield,linecolor,linewidth,flag,writetm) values ('######',@p0,'######','######','name','FF00FF00',2,0,now())", table);
        }

        private static LHModule Module(string moduleId)
        {
            return (LHModule)StaticUtil.instanceObjFromRow(new LHModule(), LHSql.GetDataTable("select * from lhmodule where moduleId='" + moduleId + "'").Rows[0]);
        }

        [Fact]
        public void ModuleRowLoadsTheLayerTreeAndCheckingALayerDrawsItOnTheGlobe()
        {
            TestEnv.Pg(null, "insert into layerfolder (folderid,foldername,level,orderid,flag) values ('f1','水利设施',0,1,0)");
            PointLayer("bdpoint", 3);
            Style("bdpoint");
            TestEnv.Pg(null, "update tableinfos set folderid='f1',tablecnname='监测点' where tablename='bdpoint'");

            // 模块由程序按文件载入（Assembly.LoadFile），与测试引用的BaseDataModule是两份：只按Control/ILHmodule使用
            Control module = (Control)SoldeTec.loadModule(Module("200"));
            Assert.Equal("BaseDataModule.BaseDataManager", module.GetType().FullName);
            try
            {
                ((ILHmodule)module).activeFunction();
                TreeView tree = Find<TreeView>(module, "treeview1");
                TreeNode node = tree.Nodes["f1"].Nodes["bdpoint"];
                Assert.Equal(new[] { "水利设施", "监测点" }, new[] { tree.Nodes[0].Text, node.Text });
                Assert.Equal("point", ((LayerTableDTO)node.Tag).geoType);

                node.Checked = true;
                Assert.Equal(3, TestEnv.Until(() => Features("bdpoint"), n => n == 3));
                Assert.True(map.Layers.GetLayerByName("basedatabdpoint").Visible);
                node.Checked = false;
                Assert.False(map.Layers.GetLayerByName("basedatabdpoint").Visible);
            }
            finally
            {
                ((ILHmodule)module).inactiveFunction();
            }
            Assert.Null(map.Layers.GetLayerByName("basedatabdpoint"));
        }

        [Fact]
        public void ImportingShapefilesMakesOneLayerPerFileWithItsDbfRowsAndSkipsExistingTables()
        {
            string[] fields = { "name:C:30:0", "code:N:5:0", "depth:N:6:2" };
            string first = Shape("bdwell", 1, new[] { new[] { new[] { 120.5, 30.25 } }, new[] { new[] { 120.75, 30.5 } } }, fields,
                new[] { "一号井", "7", "1.50" }, new[] { "二号井", "8", "" });
            string again = Shape("again/bdwell", 1, new[] { new[] { new[] { 121.0, 31.0 } } }, fields, new[] { "三号井", "9", "2" });
            string mismatch = Shape("bdbad", 1, new[] { new[] { new[] { 121.0, 31.0 } } }, fields);
            CreateLayerTableForm form = new CreateLayerTableForm();
            form.Show();
            ListBox files = Find<ListBox>(form, "listBox1");
            files.Items.AddRange(new object[] { first, again, mismatch });
            using (DialogWatcher watcher = new DialogWatcher())
            {
                Find<Button>(form, "btn_dr").PerformClick();
                Assert.Equal(new[] { "导入文件完毕！共3个，忽略1个，失败1个，成功1个" }, watcher.Messages);
            }
            Assert.Equal("一号井|7|1.50|POINT(120.5 30.25)|" + DataAdcd + "|hzz", TestEnv.Pg(null, "select name||'|'||code||'|'||depth||'|'||ST_AsText(geom)||'|'||adcd||'|'||projectid from bdwell where name='一号井'"));
            // dbf中空的数值按0读入
            Assert.Equal("二号井|0.00|POINT(120.75 30.5)", TestEnv.Pg(null, "select name||'|'||depth||'|'||ST_AsText(geom1) from bdwell where code=8"));
            Assert.StartsWith(DataAdcd + "|bdwell|0|", (string)TestEnv.Pg(null, "select min(pmid) from bdwell"));
            Assert.Equal("bdwell|1|点", TestEnv.Pg(null, "select tablecnname||'|'||shapetype||'|'||shapetypename from tableinfos where tablename='bdwell'"));
            Assert.Equal("depth", TestEnv.Pg(null, "select columncnname from columninfos where tablename='bdwell' and columnname='depth'"));
            Assert.False(ObdaTor.PgsqlHelper.checkTableIsExist("bdbad"));
        }

        [Fact]
        public void DbfFieldsAreReadOnceEachSoAGeneralFieldDoesNotShiftLaterRecordsAndLinePartsAreSplit()
        {
            string path = Shape("bdriver", 3, new[] { new[] { new[] { 120.0, 30.0, 120.1, 30.1 }, new[] { 120.2, 30.2, 120.3, 30.3, 120.4, 30.4 } } },
                new[] { "name:C:10:0", "ole:G:4:0", "code:N:4:0" }, new[] { "甲河", "ab", "12" }, new[] { "乙河", "cd", "34" });
            DbfDataTable data = ParseShapeUtils.parseShapeFile(path);
            Assert.Equal("bdriver", data.TableName);
            Assert.Equal(3, data.ShapeType);
            Assert.Equal(new[] { "name", "ole", "code" }, data.Columns.Select(c => c.ColumnName));
            Assert.Equal(new object[] { "甲河", "ab  ", "12" }, data.Rows[0]);
            Assert.Equal(new object[] { "乙河", "cd  ", "34" }, data.Rows[1]);
            // 每部分为[纬度,经度]
            Assert.Equal(new[] { 2, 3 }, data.Geoms[0].Select(p => p.Count));
            Assert.Equal(new[] { 30.2, 120.2 }, data.Geoms[0][1][0]);
            // 读完即关闭dbf文件，可独占打开
            using (new FileStream(Path.ChangeExtension(path, ".dbf"), FileMode.Open, FileAccess.ReadWrite, FileShare.None))
            {
            }
        }

        [Fact]
        public void CreatingALayerByHandMakesTheTableWithTheFormsColumnsAndRegistersIt()
        {
            CreateLayerTableForm form = new CreateLayerTableForm();
            form.Show();
            Find<TabControl>(form, "tabControl1").SelectedIndex = 1;
            Find<TextBox>(form, "tb_bmc").Text = "bdmanual";
            Find<TextBox>(form, "tb_bzwmc").Text = "手工图层";
            Find<ComboBox>(form, "cb_lx").SelectedIndex = 2;
            Find<Button>(form, "btn_xz").PerformClick();
            DataGridViewRow row = Find<DataGridView>(form, "dv_task").Rows[10];
            row.Cells["Column1"].Value = "depth";
            row.Cells["Column2"].Value = "水深";
            row.Cells["Column3"].Value = "1";
            row.Cells["Column4"].Value = "8";
            row.Cells["Column5"].Value = "2";
            using (DialogWatcher watcher = new DialogWatcher())
            {
                Find<Button>(form, "btn_bc").PerformClick();
                Assert.Equal(new[] { "创建表[bdmanual]成功！" }, watcher.Messages);
            }
            Assert.Equal("POLYGON", TestEnv.Pg(null, "select type from geometry_columns where f_table_name='bdmanual' and f_geometry_column='geom'"));
            Assert.Equal("numeric(8,2)", TestEnv.Pg(null, "select format_type(atttypid,atttypmod) from pg_attribute where attrelid='bdmanual'::regclass and attname='depth'"));
            Assert.Equal("手工图层|5|2", TestEnv.Pg(null, "select tablecnname||'|'||shapetype||'|'||editflag from tableinfos where tablename='bdmanual'"));
            Assert.Equal("水深", TestEnv.Pg(null, "select columncnname from columninfos where tablename='bdmanual' and columnname='depth'"));
        }

        [Fact]
        public void CreateLayerFormRefusesAnEmptyNameARepeatedColumnAnExistingTableAndAnEmptyFileList()
        {
            PointLayer("bdpoint", 1);
            CreateLayerTableForm form = new CreateLayerTableForm();
            form.Show();
            TabControl pages = Find<TabControl>(form, "tabControl1");
            pages.SelectedIndex = 1;
            using (DialogWatcher watcher = new DialogWatcher())
            {
                Find<Button>(form, "btn_bc").PerformClick();
                Find<TextBox>(form, "tb_bmc").Text = "bdpoint";
                Find<TextBox>(form, "tb_bzwmc").Text = "重名";
                Find<Button>(form, "btn_bc").PerformClick();
                Find<Button>(form, "btn_xz").PerformClick();
                Find<DataGridView>(form, "dv_task").Rows[10].Cells["Column1"].Value = "name";
                Find<DataGridView>(form, "dv_task").Rows[10].Cells["Column2"].Value = "名称2";
                Find<Button>(form, "btn_bc").PerformClick();
                pages.SelectedIndex = 0;
                Find<Button>(form, "btn_dr").PerformClick();
                Assert.Equal(new[] { "表名称不能为空！", "创建表[bdpoint]失败！", "列名称重复！", "请先添加文件！" }, watcher.Messages);
            }
            Assert.Equal(1L, TestEnv.Pg(null, "select count(*) from tableinfos"));
        }

        [Fact]
        public void AttributeTableShowsTenRowsAPageAndSearchesByNameAndPmid()
        {
            PointLayer("bdpoint", 12);
            TestEnv.Pg(null, "update columninfos set showflag=0 where tablename='bdpoint' and columnname='code'");
            LayerTableForm form = new LayerTableForm("bdpoint", "监测点");
            form.Show();
            DataGridView grid = Find<DataGridView>(form, "dv_task");
            Assert.Equal("共查询到12条数据|第1页，共2页|10", Find<Label>(form, "lb_number").Text + "|" + Find<Label>(form, "lb_ys").Text + "|" + grid.Rows.Count);
            Assert.Contains("pmid", grid.Columns.Cast<DataGridViewColumn>().Select(c => c.Name));
            Assert.DoesNotContain("code", grid.Columns.Cast<DataGridViewColumn>().Select(c => c.Name));

            Find<Button>(form, "btn_xyy").PerformClick();
            Assert.Equal("第2页，共2页|点11,点12", Find<Label>(form, "lb_ys").Text + "|" + string.Join(",", grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["name"].Value)));

            Find<TextBox>(form, "tb_mc").Text = "点1";
            Find<Button>(form, "btn_cx").PerformClick();
            Assert.Equal("共查询到4条数据|第1页，共1页|4", Find<Label>(form, "lb_number").Text + "|" + Find<Label>(form, "lb_ys").Text + "|" + grid.Rows.Count);

            // 定位：在1000米高度飞到所选要素（点1）
            map.FlyTo(new LhCoordinate(0, 0, 1000), LhEarthLib.GIS.Behind.Enums.LhLocationType.LhLocationTypPoint);
            grid.CurrentCell = grid.Rows[0].Cells["name"];
            Find<Button>(form, "btn_dw").PerformClick();
            LhSector view = map.GetEarthViewExtent();
            Assert.Equal(120.01, (view.LeftBottomCoord.Lon + view.RightTopCoord.Lon) / 2, 6);
            form.Close();
        }

        [Fact]
        public void ColumnAndLayerChineseNamesAndOrderAreSavedAndARemovedLayerIsDropped()
        {
            PointLayer("bdpoint", 1);
            PointLayer("bdwell", 1);
            ColumnChineForm columns = new ColumnChineForm("bdpoint", "监测点");
            columns.Show();
            DataGridView columnGrid = Find<DataGridView>(columns, "dv_task");
            DataTable rows = (DataTable)columnGrid.DataSource;
            Assert.DoesNotContain("pmid", rows.Rows.Cast<DataRow>().Select(r => r["columnname"]));
            rows.Rows.Cast<DataRow>().Single(r => "code".Equals(r["columnname"]))["columncnname"] = "测点编码";
            // 末行移至最前
            string last = (string)rows.Rows[rows.Rows.Count - 1]["columnname"];
            columnGrid.CurrentCell = columnGrid.Rows[rows.Rows.Count - 1].Cells[1];
            Find<Button>(columns, "btn_yzzq").PerformClick();
            using (DialogWatcher watcher = new DialogWatcher())
            {
                Find<Button>(columns, "btn_bc").PerformClick();
                Assert.Equal(new[] { "保存成功！" }, watcher.Messages);
            }
            Assert.Equal("测点编码", TestEnv.Pg(null, "select columncnname from columninfos where tablename='bdpoint' and columnname='code' and flag=0"));
            Assert.Equal(last, TestEnv.Pg(null, "select columnname from columninfos where tablename='bdpoint' and flag=0 and columnname<>all(@p0) order by orderid limit 1", (object)PublicConstants.notShowColumns.ToArray()));

            TableChineForm tables = new TableChineForm();
            tables.Show();
            DataGridView grid = Find<DataGridView>(tables, "dv_task");
            ((DataTable)grid.DataSource).Rows[1]["tablecnname"] = "水井";
            grid.CurrentCell = grid.Rows[1].Cells[0];
            Find<Button>(tables, "btn_qy").PerformClick();
            grid.CurrentCell = grid.Rows[1].Cells[0];
            Find<Button>(tables, "btn_sc").PerformClick();
            using (new DialogWatcher())
            {
                Find<Button>(tables, "btn_bc").PerformClick();
            }
            Assert.Equal("bdwell|水井|1", TestEnv.Pg(null, "select string_agg(tablename||'|'||tablecnname||'|'||orderid, ',') from tableinfos where flag=0"));
            Assert.False(ObdaTor.PgsqlHelper.checkTableIsExist("bdpoint"));
        }

        [Fact]
        public void ZoomLevelFormSavesALevelWithTheCheckedLayers()
        {
            PointLayer("bdpoint", 1);
            PointLayer("bdwell", 1);
            MapViewLevelForm form = new MapViewLevelForm();
            form.Show();
            CheckedListBox layers = Find<CheckedListBox>(form, "checkedListBox1");
            Assert.Equal(new[] { "bdpoint", "bdwell" }, layers.Items.Cast<string>());
            layers.SetItemChecked(0, true);
            layers.SetItemChecked(1, true);
            Find<ComboBox>(form, "cb_gc").SelectedValue = "50000";
            Find<TextBox>(form, "tb_bz").Text = "近景";
            using (DialogWatcher watcher = new DialogWatcher())
            {
                Find<Button>(form, "btn_tj").PerformClick();
                Find<ComboBox>(form, "cb_gc").SelectedValue = "50000";
                layers.SetItemChecked(0, true);
                Find<Button>(form, "btn_tj").PerformClick();
                // 添加后列表重载、没有选中行，删除不动任何一行
                Find<Button>(form, "btn_sc").PerformClick();
                Assert.Equal(new[] { "添加成功", "相同高程值的数据已经存在，不能重复添加", "请先选择要删除的项！" }, watcher.Messages);
            }
            Assert.Equal("######|50000|bdpoint&bdwell|近景", TestEnv.Pg(null, "select string_agg(topicname||'|'||elevation||'|'||layerlist||'|'||remark, ',') from mapviewlevel where flag=0"));
            Assert.Equal(1, Find<DataGridView>(form, "dv_task").Rows.Count);
            form.Close();
        }

        [Fact]
        public void SystemParametersAreReadAndSavedAsOneOrZero()
        {
            TestEnv.Pg(null, "update systemparams set paramvalue='1' where paramkey='isShowPeriods'");
            SystemParamSetForm form = new SystemParamSetForm();
            form.Show();
            Assert.Equal(new[] { 0, 1 }, new[] { Find<ComboBox>(form, "cb_sfxszt").SelectedIndex, Find<ComboBox>(form, "cb_sfxsqs").SelectedIndex });
            Find<ComboBox>(form, "cb_sfxszt").SelectedIndex = 1;
            using (DialogWatcher watcher = new DialogWatcher())
            {
                Find<Button>(form, "btn_bc").PerformClick();
                Assert.Equal(new[] { "保存成功！" }, watcher.Messages);
            }
            Assert.Equal("isShowMapViewLevel=0,isShowPeriods=1,isShowTopic=1", TestEnv.Pg(null, "select string_agg(paramkey||'='||paramvalue, ',' order by paramkey) from systemparams where paramkey like 'isShow%'"));
            Assert.Equal("1", PostgisSqlUtil.getParamValue("isShowTopic"));
            Assert.Null(PostgisSqlUtil.getParamValue("noSuchParam"));
        }

        [Fact]
        public void AddingAPeriodCopiesEveryLayerAsTheSnapshotOfThePreviousPeriod()
        {
            PointLayer("bdpoint", 2);
            PeriodsSetForm form = new PeriodsSetForm();
            form.Show();
            using (DialogWatcher watcher = new DialogWatcher())
            {
                Find<Button>(form, "btn_xz").PerformClick();
                Find<TextBox>(form, "tb_qsmc").Text = "2024年";
                Find<Button>(form, "btn_bc").PerformClick();
                Find<Button>(form, "btn_xz").PerformClick();
                Find<TextBox>(form, "tb_qsmc").Text = "";
                Find<Button>(form, "btn_bc").PerformClick();
                Assert.Equal(new[] { "保存成功！", "期数名称不能为空！" }, watcher.Messages);
            }
            Assert.Equal("1|2024年", TestEnv.Pg(null, "select periodsnumber||'|'||periodsname from periods where flag=0"));
            Assert.Equal(2L, TestEnv.Pg(null, "select count(*) from bdpoint_periods0"));
            Assert.True(ObdaTor.PgsqlHelper.checkTableIsExist("featuremedia_periods0"));
        }

        [Fact]
        public void RightClickOnTheMapAddsAPointToTheSelectedEditableLayerAndQueuesItForUpload()
        {
            PointLayer("bdpoint", 1);
            BaseDataManager module = new BaseDataManager();
            module.activeFunction();
            try
            {
                TreeView tree = Find<TreeView>(module, "treeview1");
                tree.Nodes["bdpoint"].Checked = true;
                tree.SelectedNode = tree.Nodes["bdpoint"];
                TestEnv.Until(() => Features("bdpoint"), n => n == 1);
                using (DialogWatcher watcher = new DialogWatcher())
                {
                    Raise("MapRightClick", new LhMapMouseEventArgs(new LhCoordinate(30.5, 120.5), new System.Drawing.Point(5, 5)));
                    Form menu = Application.OpenForms.OfType<LocationStopEditForm>().Single(f => f.Visible);
                    Assert.Equal("增加", Find<Label>(menu, "lb_stopmove").Text);
                    Click(Find<Label>(menu, "lb_stopmove"));
                    Raise("PointTrackEnd", new LhCoordsMapTrackEventArgs(new[] { new LhCoordinate(30.5, 120.25) }));
                    Assert.Equal(new[] { "添加点要素成功！" }, watcher.Messages);
                }
            }
            finally
            {
                module.inactiveFunction();
            }
            Assert.Equal("新建点要素|POINT(120.25 30.5)", TestEnv.Pg(null, "select name||'|'||ST_AsText(geom) from bdpoint where name='新建点要素'"));
            Assert.StartsWith(DataAdcd + "|bdpoint|0|", (string)TestEnv.Pg(null, "select pmid from bdpoint where name='新建点要素'"));
            Assert.Equal("bdpoint|新建点要素|0", TestEnv.Pg(null, "select tablecnname||'|'||pmname||'|'||uploadflag from baselayerupload"));
        }

        [Fact]
        public void RightClickOnAFeatureEditsItsAttributesInTableInfoEditFormAndQueuesItForUpload()
        {
            PointLayer("bdpoint", 1);
            Style("bdpoint");
            TestEnv.Pg(null, "update tableinfos set tablecnname='监测点'");
            BaseDataManager module = new BaseDataManager();
            module.activeFunction();
            BaseDataPointDTO point;
            try
            {
                Find<TreeView>(module, "treeview1").Nodes["bdpoint"].Checked = true;
                TestEnv.Until(() => Features("bdpoint"), n => n == 1);
                point = (BaseDataPointDTO)((LhRenderableLayer)map.Layers.GetLayerByName("basedatabdpoint")).GetFeaturesList()[0];
                using (DialogWatcher watcher = new DialogWatcher((f, t) =>
                {
                    if (!(f is TableInfoEditForm))
                    {
                        return false;
                    }
                    DataTable values = (DataTable)Find<DataGridView>(f, "dv_task").DataSource;
                    values.Rows.Cast<DataRow>().Single(r => "name".Equals(r["columnname"]))["value"] = "一号监测点";
                    f.BeginInvoke((MethodInvoker)(() => Find<Button>(f, "btn_bc").PerformClick()));
                    return true;
                }))
                {
                    Raise("FeatureRightClick", new LhFeatureMouseEventArgs(point, point.Coord, new System.Drawing.Point(5, 5)));
                    Form menu = Application.OpenForms.OfType<LocationEditForm>().Single(f => f.Visible);
                    Assert.True(Find<Label>(menu, "lb_move").Visible);
                    Click(Find<Label>(menu, "lb_bjsx"));
                    Assert.Contains("保存成功！", watcher.Messages);
                }
            }
            finally
            {
                module.inactiveFunction();
            }
            Assert.Equal("一号监测点", point.LabelText);
            Assert.Equal("一号监测点|101", TestEnv.Pg(null, "select name||'|'||code from bdpoint"));
            Assert.Equal("监测点|一号监测点|0", TestEnv.Pg(null, "select tablecnname||'|'||pmname||'|'||uploadflag from baselayerupload"));
        }

        /// <summary>
        /// 勾选图层，在地图上右击它唯一的要素，点菜单项；返回该要素
        /// </summary>
        private T RightClickMenu<T>(BaseDataManager module, string table, string label) where T : LhEarthLib.GIS.Features.LhFeature
        {
            Find<TreeView>(module, "treeview1").Nodes[table].Checked = true;
            TestEnv.Until(() => Features(table), n => n == 1);
            T feature = (T)((LhRenderableLayer)map.Layers.GetLayerByName("basedata" + table)).GetFeaturesList()[0];
            Raise("FeatureRightClick", new LhFeatureMouseEventArgs(feature, new LhCoordinate(0, 0), new System.Drawing.Point(5, 5)));
            Label item = Find<Label>(Application.OpenForms.OfType<LocationEditForm>().Single(f => f.Visible), label);
            Assert.True(item.Visible);
            Click(item);
            return feature;
        }

        private static bool Answer(Form dialog, bool asked, DialogResult answer)
        {
            if (asked)
            {
                dialog.DialogResult = answer;
            }
            return asked;
        }

        /// <summary>
        /// 地图右击弹出的结束菜单，回答“是否保存？”
        /// </summary>
        private string[] EndOnTheMap(string menuText, DialogResult save)
        {
            using (DialogWatcher watcher = new DialogWatcher((f, t) => Answer(f, t == "是否保存？", save)))
            {
                Raise("MapRightClick", new LhMapMouseEventArgs(new LhCoordinate(0, 0), new System.Drawing.Point(5, 5)));
                Label menu = Find<Label>(Application.OpenForms.OfType<LocationStopEditForm>().Single(f => f.Visible), "lb_stopmove");
                Assert.Equal(menuText, menu.Text);
                Click(menu);
                return watcher.Messages.ToArray();
            }
        }

        [Fact]
        public void AMovedFeatureIsSavedWhereItWasDroppedOnlyWhenTheUserSaysSo()
        {
            PointLayer("bdpoint", 1);
            BaseDataManager module = new BaseDataManager();
            module.activeFunction();
            try
            {
                BaseDataPointDTO point = RightClickMenu<BaseDataPointDTO>(module, "bdpoint", "lb_move");
                // 地球上拖动之后的位置
                point.Coord = new LhCoordinate(30.5, 120.75);
                Assert.Equal(new[] { "是否保存？" }, EndOnTheMap("结束移动", DialogResult.No));
                Assert.Equal("POINT(120.01 30.01)", TestEnv.Pg(null, "select ST_AsText(geom) from bdpoint"));
                Assert.Equal(0L, TestEnv.Pg(null, "select count(*) from baselayerupload"));

                RightClickMenu<BaseDataPointDTO>(module, "bdpoint", "lb_move").Coord = new LhCoordinate(30.5, 120.75);
                Assert.Equal(new[] { "是否保存？", "移动节点成功！" }, EndOnTheMap("结束移动", DialogResult.Yes));
            }
            finally
            {
                module.inactiveFunction();
            }
            Assert.Equal("POINT(120.75 30.5)", TestEnv.Pg(null, "select ST_AsText(geom) from bdpoint"));
            Assert.Equal("bdpoint|点1|0", TestEnv.Pg(null, "select tablecnname||'|'||pmname||'|'||uploadflag from baselayerupload"));
        }

        [Fact]
        public void AnEditedVertexOfALineIsSaved()
        {
            using (new DialogWatcher())
            {
                ImportShapeUtil.importShapeFiles(new List<string> { Shape("bdriver", 3, new[] { new[] { new[] { 120.0, 30.0, 120.1, 30.1, 120.2, 30.0 } } }, new[] { "name:C:10:0" }, new[] { "甲河" }) });
            }
            BaseDataManager module = new BaseDataManager();
            module.activeFunction();
            try
            {
                BaseDataLineDTO line = RightClickMenu<BaseDataLineDTO>(module, "bdriver", "lb_bjjd");
                line.ListCoord[1] = new LhCoordinate(30.25, 120.1);
                Assert.Equal(new[] { "是否保存？", "编辑节点成功！" }, EndOnTheMap("结束节点编辑", DialogResult.Yes));
            }
            finally
            {
                module.inactiveFunction();
            }
            Assert.Equal("LINESTRING(120 30,120.1 30.25,120.2 30)", TestEnv.Pg(null, "select ST_AsText(ST_LineMerge(geom)) from bdriver"));
        }

        [Fact]
        public void ADeletedFeatureLeavesTheMapAndItsRowIsFlaggedAndQueuedForUpload()
        {
            PointLayer("bdpoint", 1);
            BaseDataManager module = new BaseDataManager();
            module.activeFunction();
            try
            {
                using (DialogWatcher watcher = new DialogWatcher((f, t) => Answer(f, t.StartsWith("确定要删除吗"), DialogResult.Yes)))
                {
                    RightClickMenu<BaseDataPointDTO>(module, "bdpoint", "lb_sc");
                    Assert.Equal(new[] { "确定要删除吗？删除后将无法恢复！" }, watcher.Messages);
                }
                Assert.Equal(0, Features("bdpoint"));
            }
            finally
            {
                module.inactiveFunction();
            }
            Assert.Equal(1L, TestEnv.Pg(null, "select count(*) from bdpoint where flag=1"));
            Assert.Equal("bdpoint|点1|0", TestEnv.Pg(null, "select tablecnname||'|'||pmname||'|'||uploadflag from baselayerupload"));
        }

        [Fact]
        public void RegionFilterRedrawsTheLayerWithOnlyTheChosenSubRegion()
        {
            PointLayer("bdpoint", 3);
            Style("bdpoint");
            TestEnv.Pg(null, "update bdpoint set adcd=case when name='点1' then '330197001000000' else '330197002000000' end");
            LhRenderableLayer layer = MapUtil.getMapLayer("bdpoint");
            LayerTableDTO dto = new LayerTableDTO { tablename = "bdpoint", tablecnname = "监测点", styletype = "0" };
            MapUtil.drawLayerByJsonList("bdpoint", dto, layer);
            Assert.Equal(3, TestEnv.Until(() => Features("bdpoint"), n => n == 3));

            MapUtil.showAdcdFilterUC("bdpoint", dto, layer);
            AdcdFilterUC filter = map.Controls.OfType<AdcdFilterUC>().Single();
            ComboBox regions = Find<ComboBox>(filter, "cb_adcd");
            Assert.Equal(new[] { DataAdcd, "330197001000000", "330197002000000" }, regions.Items.Cast<DataRowView>().Select(r => r["adcd"]));
            Assert.Equal("全部", regions.GetItemText(regions.Items[0]));
            regions.SelectedIndex = 2;
            Find<Button>(filter, "btn_cx").PerformClick();
            Assert.Equal(2, TestEnv.Until(() => Features("bdpoint"), n => n == 2));
            Assert.Equal("330197002000000", MapUtil.adcdAdcd);
        }

        [Fact]
        public void UploadSendsTheTickedEditedFeatureToTheCenterAndMarksItUploaded()
        {
            PointLayer("bdup", 2);
            TestEnv.Pg(null, "insert into baselayerupload (pmid,tablename,tablecnname,pmname,editperson,editdt,uploadflag) select pmid,'bdup','上传图层',name,'测试员',now(),0 from bdup");
            try
            {
                UploadForm form = new UploadForm();
                form.Show();
                DataGridView grid = Find<DataGridView>(form, "dv_task");
                Assert.Equal(2, grid.Rows.Count);
                DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().Single(r => "点2".Equals(((DataRowView)r.DataBoundItem)["pmname"]));
                row.Cells[0].Value = true;
                using (DialogWatcher watcher = new DialogWatcher())
                {
                    Find<Button>(form, "btn_scsj").PerformClick();
                    Assert.Equal(new[] { "上传成功！" }, watcher.Messages.Where(m => m != "ProgressForm"));
                }
                Assert.Equal("点2|hzz", TestEnv.Pg(TestEnv.CenterPg, "select string_agg(name||'|'||projectid, ',') from bdup"));
                Assert.Equal("点1|0,点2|2", TestEnv.Pg(null, "select string_agg(pmname||'|'||uploadflag, ',' order by pmname) from baselayerupload"));
                Assert.NotNull(TestEnv.Pg(null, "select uploaddt from baselayerupload where pmname='点2'"));
                Assert.Equal(1, grid.Rows.Count);
                form.Close();
            }
            finally
            {
                TestEnv.Pg(TestEnv.CenterPg, "drop table if exists bdup");
            }
        }

        [Fact]
        public void InstallPackageIsDumpedFromTheMapDatabaseAndKeptByTheCenter()
        {
            PointLayer("bdpoint", 1);
            // 初始安装包名为softID加数据行政区划的过滤码
            string kept = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "centerfiles", "slfhissue", "hzz", "postgis", "hzz330197.tar");
            if (File.Exists(kept))
            {
                File.Delete(kept);
            }
            UploadForm form = new UploadForm();
            form.Show();
            using (DialogWatcher watcher = new DialogWatcher((f, t) => t.StartsWith("即将生成初始安装包") && UnitManagerTests.Yes(f)))
            {
                Find<Button>(form, "btn_scazb").PerformClick();
                Assert.Equal(new[] { "即将生成初始安装包并上传到数据中心，服务上的同名初始安装包将会被覆盖，是否继续？", "ProgressForm" }, watcher.Messages);
            }
            Assert.True(TestEnv.Until(() => File.Exists(kept) ? new FileInfo(kept).Length : 0, n => n > 0) > 0);
            form.Close();
        }

        [Fact]
        public void UploadLayerFormSendsEveryRowOfTheTickedLayer()
        {
            PointLayer("bdup", 3);
            try
            {
                UploadLayerForm form = new UploadLayerForm();
                form.Show();
                Find<DataGridView>(form, "dv_task").Rows[0].Cells[0].Value = true;
                using (DialogWatcher watcher = new DialogWatcher())
                {
                    Find<Button>(form, "btn_sc").PerformClick();
                    Assert.Equal(new[] { "上传成功！" }, watcher.Messages.Where(m => m != "ProgressForm"));
                }
                Assert.Equal("点1,点2,点3", TestEnv.Pg(TestEnv.CenterPg, "select string_agg(name, ',' order by name) from bdup"));
                form.Close();
            }
            finally
            {
                TestEnv.Pg(TestEnv.CenterPg, "drop table if exists bdup");
            }
        }

        [Fact]
        public void MobileLayerSettingsUploadTheTickedColumnsOfTheTickedLayers()
        {
            PointLayer("bdpoint", 1);
            try
            {
                MobileLayerSetForm form = new MobileLayerSetForm();
                form.Show();
                DataGridView grid = Find<DataGridView>(form, "dv_task");
                grid.Rows[0].Cells[0].Value = true;
                using (DialogWatcher watcher = new DialogWatcher())
                {
                    Find<Button>(form, "btn_sc").PerformClick();
                    Assert.Equal(new[] { "上传成功！" }, watcher.Messages);
                }
                Assert.Equal("code|0|code,name|0|name", TestEnv.Pg(TestEnv.CenterPg, "select string_agg(columnname||'|'||flag||'|'||columncnname, ',' order by columnname) from mobilecolumnset where tablename='bdpoint' and columnname in ('name','code')"));
                form.Close();
            }
            finally
            {
                TestEnv.Pg(TestEnv.CenterPg, "delete from mobilecolumnset where tablename='bdpoint'");
            }
        }
    }
}
