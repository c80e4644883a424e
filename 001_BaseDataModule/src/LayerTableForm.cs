/*
 * Shows one database table's rows in a paged, read-only grid, with filters by name and pmid, a
 * button that flies the globe to the selected row's geometry, and export of the current grid to an
 * .xls file. On load, findTableCnName collects the column pairs, createColumnHead turns them into
 * grid columns and the shared DataTable headColumn, addAllDatas counts the matching rows and loads
 * page 1, and fillHeadColumn widens the last column. Query and paging buttons change
 * currentPageNumber and pageCount, then refill headColumn in place through addSinglePageData. The
 * same region filter from MapUtil.adcdAdcd is applied to both the count and the page queries, so
 * the totals match the rows shown.
 */
using MisaFen.Json;
using ObdaTor;
using ObdaTor.LayerTree;
using LhEarthLib.GIS.Behind;
using LhEarthLib.GIS.Behind.Enums;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;


namespace BaseDataModule
{
    public partial class LayerTableForm : LhParentForm
    {
        /// <summary>
        /// Pairs of { column name, display name } in query order; createColumnHead follows this
        /// order when it builds the grid columns.
        /// </summary>
        private List<String[]> columnNames = new List<string[]>();
        /// <summary>
        /// Display names of the shown columns, in grid order, used as export headings; entries are
        /// only appended, so createColumnHead must run once per form.
        /// </summary>
        private List<String> columnCnNames = new List<string>();
        private String TableName = null;
        private String TableCnName = null;
        /// <summary>
        /// Page size: rows per page, used as the LIMIT and as the step for the OFFSET.
        /// </summary>
        private int pageNumber = 10;
        /// <summary>
        /// One-based; page 1 maps to OFFSET 0.
        /// </summary>
        private int currentPageNumber = 1;
        /// <summary>
        /// Kept at 1 or more so the next-page guard works when nothing matches.
        /// </summary>
        private int pageCount = 1;
        /// <summary>
        /// One string column per shown grid column; after the first page load this same object is
        /// the grid's DataSource and is cleared and refilled for every page.
        /// </summary>
        private DataTable headColumn;
        public LayerTableForm()
        {
            InitializeComponent();
        }
        /// <summary>
        /// TableName and TableCnName must be set before Load fires, because every query and the
        /// title depend on them; the parameterless constructor leaves them null.
        /// </summary>
        public LayerTableForm(String tableName, String tableCnName)
        {
            this.TableName = tableName;
            this.TableCnName = tableCnName;
            InitializeComponent();
        }

        /// <summary>
        /// The order matters: columns must exist before headColumn is built, data must be loaded
        /// before fillHeadColumn reads the AllCells auto-sized widths.
        /// </summary>
        private void LayerTableForm_Load(object sender, EventArgs e)
        {
            this.lb_title.Text = TableCnName + "数据统计";
            this.setTitle("图表化显示选定的图层要素属性");
            this.findTableCnName(TableName);
            this.headColumn = createColumnHead();
            addAllDatas();
            fillHeadColumn();
        }

        /// <summary>
        /// Copies only the columns that headColumn defines from each source row, formatted by
        /// CommonUtils.formatZeroNumber, then binds and deselects like addSinglePageData; the count
        /// label uses the rows passed in, not a database count.
        /// </summary>
        private void addDatas(DataTable headColumn, DataTable datas)
        {
            if (headColumn != null && headColumn.Columns.Count > 0) {
                if (datas != null && datas.Rows.Count > 0)
                {
                    for (int i = 0; i < datas.Rows.Count; i++)
                    {
                        DataRow queryrow = datas.Rows[i];
                        DataRow showRow = headColumn.NewRow();
                        for (int j = 0; j < headColumn.Columns.Count; j++)
                        {
                            // Columns are matched by name, so datas must contain every headColumn
                            // column or the DataRow indexer throws.
                            showRow[headColumn.Columns[j].ColumnName] = CommonUtils.formatZeroNumber(datas.Rows[i][headColumn.Columns[j].ColumnName]);
                        }
                        headColumn.Rows.Add(showRow);
                    }

                }
            }
            this.dv_task.DataSource = headColumn;
            // Clearing the selection and CurrentCell leaves CurrentRow null, so the locate button
            // asks for a row until the user clicks one.
            this.dv_task.ClearSelection();
            if (this.dv_task.Rows.Count > 0)
            {
                this.dv_task.Rows[0].Selected = false;
                this.dv_task.CurrentCell = null;
            }
            if (datas != null && datas.Rows.Count > 0) {
                this.lb_number.Text = "共查询到" + datas.Rows.Count + "条数据";
            }
            else
            {
                this.lb_number.Text = "共查询到0条数据";
            }
           
        }

        /// <summary>
        /// Returns null when no columns were found; addSinglePageData then skips filling and binds
        /// null, leaving an empty grid.
        /// </summary>
        private DataTable createColumnHead()
        {
            if (columnNames != null && columnNames.Count > 0)
            {
                DataTable dt = new DataTable();
                foreach (String[] columnName in columnNames)
                {
                    // Hidden columns are skipped, but pmid is always kept because btn_dw_Click
                    // reads the "pmid" cell of the current row.
                    if (ObdaTor.PublicConstants.notShowColumns.Contains(columnName[0])&&!columnName[0].Equals("pmid"))
                    {
                        continue;
                    }
                    DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
                    col.SortMode = DataGridViewColumnSortMode.NotSortable; //设置排序模式，不支持排序

                    col.HeaderText = columnName[1];
                    // DataPropertyName ties this grid column to the DataTable column of the same
                    // name when headColumn is bound.
                    col.DataPropertyName = columnName[0];
                    col.Name = columnName[0];
                    col.ReadOnly = true;
                    this.dv_task.Columns.Add(col);
                    dt.Columns.Add(columnName[0], typeof(System.String));

                    columnCnNames.Add(columnName[1]);
                }
                return dt;
            }
            return null;//表头没有数据
        }

        /// <summary>
        /// Collects columns rather than a table name: a column is kept only if the first field of
        /// its row also appears in the list from findColumnListFromSystemTable.
        /// </summary>
        private void findTableCnName(String tableName)
        {
            DataTable columnsDt = PostgisSqlUtil.findAllShowColumnByTableName(tableName, 1);
            if (columnsDt != null && columnsDt.Rows.Count > 0)
            {
                List<String> columnsTickeLine = PostgisSqlUtil.findColumnListFromSystemTable(tableName);
                foreach (DataRow r in columnsDt.Rows)
                {
                    if (columnsTickeLine.Contains(r[0].ToString()))
                    {
                        this.columnNames.Add(new String[] { r["columnname"].ToString(), r["columncnname"].ToString() });

                    }
                }
            }
        }
        private DataTable findTableData(String tableName)
        {
            String adcdInfos = MisaFen.StaticUtil.getFilterAdcd(MapUtil.adcdAdcd);
            DataTable datas = PostgisSqlUtil.findTableData(tableName, adcdInfos, 100);
            return datas;
        }

        /// <summary>
        /// With AllCells sizing the columns may not fill the panel; the measured widths are saved,
        /// sizing is switched to None, the widths are reapplied, and the leftover space goes to the
        /// last column. Example: panel 894, columns totalling 600, so the last column gains 894 -
        /// 600 - 8 = 286.
        /// </summary>
        private void fillHeadColumn()
        {
            if (this.dv_task.Columns != null && this.dv_task.Columns.Count > 0)
            {
                List<int> widths = new List<int>();
                int totoalWidth = 0;
                int columnNumber = this.dv_task.Columns.Count;
                for (int i = 0; i < columnNumber; i++)
                {
                    widths.Add(this.dv_task.Columns[i].Width);
                    totoalWidth += this.dv_task.Columns[i].Width;
                }
                if (panel_dv.Width > totoalWidth)
                {
                    int currentdvWidth = dv_task.Width;
                    int lastWidth = panel_dv.Width - totoalWidth - 8;
                    dv_task.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
                    for (int i = 0; i < columnNumber; i++)
                    {
                        this.dv_task.Columns[i].Width = widths[i];
                    }
                    this.dv_task.Columns[columnNumber - 1].Width += lastWidth;
                    // Once the columns fit the panel, only vertical scrolling is needed.
                    dv_task.ScrollBars = ScrollBars.Vertical;

                }
            }
        }

        /// <summary>
        /// The pmid from the current row selects the geometry; an empty or null result leaves the
        /// map unchanged.
        /// </summary>
        private void btn_dw_Click(object sender, EventArgs e)
        {
            if (this.dv_task.CurrentRow != null)
            {
                String pmid = this.dv_task.CurrentRow.Cells["pmid"].Value.ToString();
                String latlonJson = findLatlonJson(TableName, pmid);
                if (!String.IsNullOrWhiteSpace(latlonJson))
                {
                    //解析出来，并向该位置飞行
                    parseJsonAndFlyToView(latlonJson);
                }
            }
            else {
                MessageBox.Show("请选择一条数据！");
            }

        }
        /// <summary>
        /// Dispatches on the lowercased GeoJSON "type": a point flies straight to its coordinate,
        /// the other five types fly to the bounding box of their coordinates. Any other type does
        /// nothing, and every parse or fly exception is swallowed, so bad input fails silently.
        /// </summary>
        private void parseJsonAndFlyToView(String json) {
            try
            {
                JToken jo = JToken.Parse(json);
                String jsonType = jo["type"].ToString();
                jsonType = jsonType.ToLower();
                if ("point".Equals(jsonType))
                {
                    LhCoordinate latlon = DrawMapUtil.parsePoint(jo["coordinates"].ToString());
                    LHGis.lhEarthMap.FlyTo(latlon, LhLocationType.LhLocationTypPoint);
                }
                else if ("linestring".Equals(jsonType))
                {
                    List<LhCoordinate> polyline = DrawMapUtil.parseLine(jo["coordinates"].ToString());
                    double[] latlons = getMaxMinLatLon(polyline);
                    goToViewExtent(latlons);
                }
                else if ("polygon".Equals(jsonType))
                {
                    List<List<LhCoordinate>> polygon = DrawMapUtil.parsePolygon(jo["coordinates"].ToString());
                    double[] latlons = getMaxMinLatLon2(polygon);
                    goToViewExtent(latlons);
                }
                else if ("multipoint".Equals(jsonType))
                {
                    List<LhCoordinate> polyline = DrawMapUtil.parseMultiPoint(jo["coordinates"].ToString());
                    double[] latlons = getMaxMinLatLon(polyline);
                    goToViewExtent(latlons);
                }
                else if ("multilinestring".Equals(jsonType))
                {
                    List<List<LhCoordinate>> polygon = DrawMapUtil.parseMultiLine(jo["coordinates"].ToString());
                    double[] latlons = getMaxMinLatLon2(polygon);
                    goToViewExtent(latlons);
                }
                else if ("multipolygon".Equals(jsonType))
                {
                    List<List<LhCoordinate>> polygon = DrawMapUtil.parseMultiPolygon(jo["coordinates"].ToString());
                    double[] latlons = getMaxMinLatLon2(polygon);
                    goToViewExtent(latlons);
                }
            }
            catch (Exception)
            {
               
            }



        }
        /**
         * 获取边界值
         * **/
        private double[] getMaxMinLatLon(List<LhCoordinate> list)
        {
            // Starting values are max 0 and min 1000; an empty list returns { 0, 1000, 0, 1000 }.
            double maxlon = 0;
            double minlon = 1000;
            double maxlat = 0;
            double minlat = 1000;
            foreach (LhCoordinate loc in list)
            {
                maxlat = loc.Lat > maxlat ? loc.Lat : maxlat;
                maxlon = loc.Lon > maxlon ? loc.Lon : maxlon;
                minlat = loc.Lat < minlat ? loc.Lat : minlat;
                minlon = loc.Lon < minlon ? loc.Lon : minlon;

            }
            // Order is { maxlon, minlon, maxlat, minlat }; getMaxMinLatLon2 and goToViewExtent
            // index by it. Example: (lon 116, lat 39) and (117, 40) give { 117, 116, 40, 39 }.
            return new double[] { maxlon, minlon, maxlat, minlat };
        }
        /// <summary>
        /// Merges the box of each part by taking the largest maxima and smallest minima, keeping
        /// the same index order.
        /// </summary>
        private double[] getMaxMinLatLon2(List<List<LhCoordinate>> list)
        {
            double maxlon = 0;
            double minlon = 1000;
            double maxlat = 0;
            double minlat = 1000;
            foreach (List<LhCoordinate> loclist in list)
            {
                double[] values = getMaxMinLatLon(loclist);
                maxlat = values[2] > maxlat ? values[2] : maxlat;
                maxlon = values[0] > maxlon ? values[0] : maxlon;
                minlat = values[3] < minlat ? values[3] : minlat;
                minlon = values[1] < minlon ? values[1] : minlon;

            }
            return new double[] { maxlon, minlon, maxlat, minlat };
        }
        /**
         *飞行到指定范围
         * **/
        private void goToViewExtent(double[] values)
        {
            // Passes minlat, minlon, maxlat, maxlon, in that order, from the { maxlon, minlon,
            // maxlat, minlat } array.
            LhSector xianyesector = new LhSector(values[3], values[1], values[2], values[0]);
            LHGis.lhEarthMap.FlyToViewExtent(xianyesector);
        }

        private String findLatlonJson(String tableName, String pmid)
        {
            // Doubling single quotes keeps the pmid inside its quoted SQL literal.
            String safePmid = pmid == null ? null : pmid.Replace("'", "''");
            // ST_AsGeoJson returns the text with "type" and "coordinates" that
            // parseJsonAndFlyToView reads; the table name is quoted as an identifier.
            String sql = "SELECT ST_AsGeoJson(geom) AS geom FROM \"" + tableName + "\" where pmid='" + safePmid + "'";
            object value = PgsqlHelper.GetSingleValue(sql);
            return value == null ? null : value.ToString();
        }

        /// <summary>
        /// Exports what is bound to the grid, which is headColumn and so only the rows of the
        /// current page, with columnCnNames as headings; any failure, including cancelled paths or
        /// write errors, shows one message.
        /// </summary>
        private void btn_dc_Click(object sender, EventArgs e)
        {
            try
            {
                //点击导出按钮进行导出
                SaveFileDialog msgDialog = new SaveFileDialog();
                msgDialog.Filter = "*.xls|*.xls";
                //需要导出的文件
                msgDialog.FileName = TableCnName.ToString();
                if (msgDialog.ShowDialog() == DialogResult.OK)
                {
                    String htmlString = CommonUtils.dataTableToHtmlString((DataTable)this.dv_task.DataSource, columnCnNames);
                    // The .xls extension is appended only when the chosen name lacks it.
                    if (!msgDialog.FileName.EndsWith(".xls"))
                    {
                        msgDialog.FileName = msgDialog.FileName + ".xls";
                    }
                    CommonUtils.exportExcelByHtml(msgDialog.FileName, htmlString);
                }
            }
            catch
            {
                MessageBox.Show("导出失败！请稍后再试!");
            }
        }

        /// <summary>
        /// Clearing the bound table first empties the grid, which matters when the new filter
        /// matches nothing, because addAllDatas then loads no page.
        /// </summary>
        private void btn_cx_Click(object sender, EventArgs e)
        {
            DataTable datas=(DataTable)this.dv_task.DataSource;
            if (datas != null) {
                datas.Clear();
            }
            currentPageNumber = 1;
            pageCount = 1;
            addAllDatas();
        }

        /// <summary>
        /// Same filters as the paged query, with flag=0 and the region prefix; order by pmid keeps
        /// page contents stable. Example: page 3 with size 10 gives LIMIT 10 OFFSET 20.
        /// </summary>
        private DataTable findTableDataByCondtion(String tableName)
        {
            String adcdInfos = MisaFen.StaticUtil.getFilterAdcd(MapUtil.adcdAdcd);
            String sql = "SELECT * FROM \"{0}\" where name like '%{1}%' and pmid like '%{2}%' and flag=0 and adcd like '{3}%' order by pmid limit {4} offset {5}";
            sql = string.Format(sql, tableName, tb_mc.Text.Replace("'", "''"), tb_pmid.Text.Replace("'", "''"), adcdInfos, pageNumber, (currentPageNumber - 1) * pageNumber);
            DataTable datas = PgsqlHelper.GetDataTable(sql);
            return datas;
        }

        /// <summary>
        /// Callers must reset currentPageNumber to 1 first, because the label always says page 1
        /// and page 1 is what gets loaded.
        /// </summary>
        private void addAllDatas()
        {

            String adcdInfos = MisaFen.StaticUtil.getFilterAdcd(MapUtil.adcdAdcd);
            int count = PostgisSqlUtil.findTableDataNumber(TableName, adcdInfos, tb_mc.Text, tb_pmid.Text);
            this.lb_number.Text = "共查询到" + count + "条数据";

                if (count > 0)
            {
                // Ceiling division: 25 rows at 10 per page gives 2 with remainder 5, so 3 pages.
                int eachpagecount = count / pageNumber;
                if (count % pageNumber > 0) {
                    eachpagecount += 1;
                }
                pageCount = eachpagecount;
                lb_ys.Text = "第1页，共" + eachpagecount + "页";
                addSinglePageData();
            }
            else {
                // With no rows pageCount stays 1 and no page query runs.
                pageCount = 1;
                lb_ys.Text = "第1页，共1页";
            }

        }
        private void addSinglePageData()
        {

            // After the first load the DataSource is headColumn itself, so this clear stops pages
            // from piling up; before it, headColumn is still empty.
            if (this.dv_task.DataSource!= null) {
                DataTable dt=(DataTable)this.dv_task.DataSource;
                dt.Clear();
            }
            String adcdInfos = MisaFen.StaticUtil.getFilterAdcd(MapUtil.adcdAdcd);
            // Offset is (currentPageNumber - 1) * pageNumber, with the current filter box texts.
            DataTable datas = PostgisSqlUtil.findTableDataPage(TableName, adcdInfos, pageNumber, (currentPageNumber-1) * pageNumber,tb_mc.Text,tb_pmid.Text);
            if (this.headColumn!= null && this.headColumn.Columns.Count > 0)
            {
                if (datas != null && datas.Rows.Count > 0)
                {
                    for (int i = 0; i < datas.Rows.Count; i++)
                    {
                        DataRow queryrow = datas.Rows[i];
                        DataRow showRow = this.headColumn.NewRow();
                        for (int j = 0; j < this.headColumn.Columns.Count; j++)
                        {
                            showRow[this.headColumn.Columns[j].ColumnName] = CommonUtils.formatZeroNumber(datas.Rows[i][this.headColumn.Columns[j].ColumnName]);
                        }
                        this.headColumn.Rows.Add(showRow);
                    }

                }
            }
            this.dv_task.DataSource = this.headColumn;
            this.dv_task.ClearSelection();
            if (this.dv_task.Rows.Count > 0)
            {
                this.dv_task.Rows[0].Selected = false;
                this.dv_task.CurrentCell =null;
            }
           

        }

        private void btn_syy_Click(object sender, EventArgs e)
        {
            // Guard keeps the page at 1 or above; the label is updated before the page is fetched.
            if (currentPageNumber > 1) {
                currentPageNumber--;
                lb_ys.Text = "第"+currentPageNumber + "页，共"+pageCount+"页";
                addSinglePageData();
            }
            
        }

        private void btn_xyy_Click(object sender, EventArgs e)
        {
            // Guard keeps the page within pageCount, which addAllDatas set from the last count.
            if (currentPageNumber < pageCount) {
                currentPageNumber++;
                lb_ys.Text = "第" + currentPageNumber + "页，共" + pageCount + "页";
                addSinglePageData();
            }
        }
    }
}
