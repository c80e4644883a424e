/*
 * Reads the geometries of a PostgreSQL table as GeoJSON through PostGIS ST_AsGeoJson, one page at
 * a time. It adds them as styled point, line and polygon features to an LhRenderableLayer, with
 * styles read from the table_style table. drawLayerFeature clears the layer, counts the matching
 * rows and starts a dispatcher thread. The dispatcher splits the rows into pages of
 * multiThreadDrawFeatureNumber and queues each page on the thread pool once one of the
 * multiThreadDrawFeatureThreadNumber slots in multiThreadLayersDic is free. Each worker queries
 * its page, picks a parser from the first row's geometry type, resolves a style per row and draws
 * it, while static flags let callers poll for completion or request a stop.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using LhEarthLib.GIS.Behind;
using System.Drawing;
using LhEarthLib.GIS.Layers;
using LhEarthLib.GIS.Features.Renderable;
using LhEarthLib.GIS.Behind.Enums;
using System.Windows.Forms;
using System.Threading;
using MisaFen;

namespace ObdaTor
{
    /// <summary>
    /// Holds only static members, so the flags, the slot dictionary and the paging settings are
    /// shared by every caller and every layer; a new dispatcher run replaces multiThreadLayersDic
    /// and resets the end flag for everyone.
    /// </summary>
    public class DrawMapUtil
    {
        /// <summary>
        /// 图标路径
        /// </summary>
        public static string iconRootPath = AppDomain.CurrentDomain.BaseDirectory + "Image\\solvoria\\";
        /// <summary>
        /// 多线程画图批次是否完毕
        /// </summary>
        public static bool multiThreadDrawFeatureIsEnd = true;
        /// <summary>
        /// 绘制图层的多线程线程总数
        /// </summary>
        public static int multiThreadDrawFeatureThreadNumber =10;
        /// <summary>
        /// 绘制图层的多线程 每个线程负责的数据条数
        /// </summary>
        public static int multiThreadDrawFeatureNumber=100;

        /// <summary>
        /// Maps each worker slot index, from 0 to multiThreadDrawFeatureThreadNumber - 1, to true
        /// while the slot is free and false while a queued page is running in it. The dispatcher
        /// rebuilds it with every slot free, marks a slot false just before queueing a page, and
        /// the worker sets it back to true in its finally block.
        /// </summary>
        public static Dictionary<int, bool> multiThreadLayersDic;
        /// <summary>
        /// 是否刷新图层
        /// </summary>
        public static bool isRefreshLayer = false;

        /// <summary>
        /// 检测当前批次的画图线程是否已经全部停止后台多线程画图的操作
        /// </summary>
        /// <returns></returns>
        public static bool checkMultiThreadDrawFeatureIsEnd()
        {
            // Completion needs both the end flag and every slot to be free: the flag alone can
            // read true while pages queued earlier are still drawing, because each worker also
            // sets it when it finishes.
            if (multiThreadDrawFeatureIsEnd)
            {
                return checkAllThreadIsEnd();
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 检测线程是否全部已经退出
        /// </summary>
        /// <returns></returns>
        public static bool checkAllThreadIsEnd()
        {
            // A null or empty dictionary, the state before any run has started, counts as
            // finished. Otherwise the loop reads a key for every index below
            // multiThreadDrawFeatureThreadNumber, so the dictionary must hold exactly those keys,
            // as the dispatcher builds it; the thread count must not change between that build and
            // this check.
            if (multiThreadLayersDic != null && multiThreadLayersDic.Count > 0)
            {
                for (int i = 0; i < multiThreadDrawFeatureThreadNumber; i++)
                {
                    if (!multiThreadLayersDic[i])
                    {
                        // Returns at the first busy slot found; slots are not counted.
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 停止绘制线程
        /// </summary>
        public static void stopDrawFeatureMultiThread()
        {
            // Runs the stop sequence on a new thread so the caller returns at once; the request is
            // seen by the dispatcher only between pages, and pages already queued still run to the
            // end.
            ThreadStart start = new ThreadStart(stopDrawFeatureMultiThreadThread);
            Thread thread = new Thread(start);
            thread.Start();
        }

        private static void stopDrawFeatureMultiThreadThread()
        {
            // While this is true the dispatcher leaves its page loop at the start of its next
            // page. It stays true only for the time needed to show and close the form, so a
            // dispatcher that does not reach its check within that span keeps queueing.
            isRefreshLayer = true;
            StopThreadBoxForm stf = new StopThreadBoxForm();
            stf.Show();
            stf.Close();
            // Marks the run as ended right away; checkMultiThreadDrawFeatureIsEnd still reports
            // false until every slot has been freed by its worker.
            multiThreadDrawFeatureIsEnd = true;
            // Cleared again so that the next run's dispatcher is not stopped at its first page.
            isRefreshLayer = false;
        }

        /// <summary>
        /// 绘制图层要素
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="layer"></param>
        /// <param name="layerTableDTO"></param>
        /// <param name="adcd"></param>
        /// <param name="topicID"></param>
        /// <param name="uniqueString"></param>
        public static void drawLayerFeature(string tableName, LhRenderableLayer layer,LayerTableDTO layerTableDTO=null, string adcd = "000000000000000", string topicID = "######", string uniqueString = "")
        {
            if (layerTableDTO == null)//如果未设置图层表DTO，则直接从MapLevelUtil内存中取
            {
                layerTableDTO = MapLevelUtil.getLayerTableDTO(tableName);
            }
            // The first style row that findCommonStyle returns for the '######' topic and the
            // layer's styletype supplies the column used to choose a style per feature
            // (stylefield) and the column shown as label (lablefield). findCommonStyle always
            // returns at least one entry, so commonStyle is not null here.
            CommonStyleDTO commonStyle = findDefaultCommonStyle(tableName, layerTableDTO.styletype);
            drawLayerFeature(tableName,layerTableDTO, layer, adcd, topicID, commonStyle.stylefield, commonStyle.lablefield, uniqueString);
        }

        /// <summary>
        /// Clears the layer on the caller's thread, then counts rows and hands off to a background
        /// dispatcher, so the layer is empty when this returns and features appear later as pages
        /// complete; an exception while clearing, counting or starting the thread is caught and
        /// leaves the layer cleared.
        /// </summary>
        private static void drawLayerFeature(string tableName, LayerTableDTO layerTableDTO, LhRenderableLayer layer, string adcd = "000000000000000", string topicID = "######", string styleFiledName = "######", string labelFieldName = "name", string uniqueString = "")
        {
            try
            {
                layer.RemoveAllFeatures();
                // The count decides how many pages of multiThreadDrawFeatureNumber rows the
                // dispatcher will queue.
                int recordNumber = getRecordNumber(tableName, adcd);
                drawLayerByJsonListForMore(tableName, layerTableDTO, layer, recordNumber, adcd, topicID, styleFiledName, labelFieldName, uniqueString);
            }
            catch (Exception ee)
            {
            }
        }

        /// <summary>
        /// 转义SQL字符串常量中的单引号
        /// </summary>
        private static string escapeSqlLiteral(string value)
        {
            // Doubles each single quote so the value can sit inside '...' in SQL text, e.g. ab'c
            // becomes ab''c; a null value is returned unchanged.
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// 转义SQL标识符中的双引号
        /// </summary>
        private static string escapeSqlIdentifier(string value)
        {
            // Doubles each double quote so a name can sit inside double quotes as a quoted
            // identifier, e.g. a"b becomes a""b; a null value is returned unchanged.
            return value == null ? value : value.Replace("\"", "\"\"");
        }

        /// <summary>
        /// 获取记录条数
        /// </summary>
        /// <returns></returns>
        private static int getRecordNumber(string tableName, string adcd)
        {
            string sql = "";
            // With an area code the count covers only rows whose adcd starts with the filtered
            // code; with null the whole table is counted.
            if (adcd != null)
            {
                // StaticUtil.getFilterAdcd turns the code into the prefix used with LIKE;
                // findLayerJsonByLimit applies the same call, so the count and the pages use one
                // prefix.
                adcd=StaticUtil.getFilterAdcd(adcd);
                sql = "select count(*) from \"{0}\" where adcd like '{1}%'";
                sql = string.Format(sql, escapeSqlIdentifier(tableName), escapeSqlLiteral(adcd));
            }
            else
            {
                sql = "select count(*) from \"{0}\"";
                sql = string.Format(sql, escapeSqlIdentifier(tableName));
            }
            // The scalar is converted with 0 given as the fallback; a count of 0 leads to no pages
            // being queued and an empty but visible layer.
            object obj = PgsqlHelper.GetSingleValue(sql, null);
            return CommonUtils.objectToInt(obj, 0);
        }

        /// <summary>
        /// Packs the arguments into one object array because ParameterizedThreadStart takes a
        /// single object; drawLayerByJsonListForThreadPool unpacks them by position, so the order
        /// here and the indexes there must change together.
        /// </summary>
        private static void drawLayerByJsonListForMore(string tableName, LayerTableDTO layerTableDTO, LhRenderableLayer layer, int recordNumber, string adcd, string topicID, string styleFiledName, string labelFieldName, string uniqueString)
        {
            try
            {
                object obj = new object[] { tableName, layerTableDTO, layer, recordNumber, adcd, topicID, styleFiledName, labelFieldName, uniqueString };
                ParameterizedThreadStart pts = new ParameterizedThreadStart(drawLayerByJsonListForThreadPool);
                // The dispatcher may loop for a long time while waiting for free slots; it does so
                // on this dedicated thread, not on the caller's.
                Thread thread = new Thread(pts);
                thread.Start(obj);
            }
            catch (Exception ee)
            {
            }
        }

        /// <summary>
        /// 线程池方法，执行画图组织线程
        /// </summary>
        /// <param name="obj"></param>
        private static void drawLayerByJsonListForThreadPool(object obj)
        {
            try
            {
                // Set to false before anything else so pollers see the run as busy; the finally
                // block sets it back when queueing ends, and each worker also sets it when its
                // page is done.
                multiThreadDrawFeatureIsEnd = false;
                object[] parmList = (object[])obj;
                string tableName = parmList[0].ToString();
                LayerTableDTO layerTableDTO = (LayerTableDTO)parmList[1];
                LhRenderableLayer layer = (LhRenderableLayer)parmList[2];
                int recordNumber = (int)parmList[3];
                string adcd = parmList[4].ToString();
                string topicID = parmList[5].ToString();
                string styleFiledName = parmList[6].ToString();
                string labelFieldName = parmList[7].ToString();
                string uniqueString = parmList[8].ToString();
                // Rebuilt on every run with all multiThreadDrawFeatureThreadNumber slots marked
                // free (true), keyed 0 upward.
                multiThreadLayersDic = new Dictionary<int, bool> { };
                for (int i = 0; i < multiThreadDrawFeatureThreadNumber; i++)
                {
                    multiThreadLayersDic.Add(i, true);
                }
                // The layer is made visible before any page is queued, so features show up as each
                // page adds them.
                layer.Visible = true;
                // Ceiling division of rows by page size: 250 rows with 100 per page give 250 / 100
                // = 2, and 250 % 100 = 50 > 0 adds one, so 3 pages at offsets 0, 100 and 200;
                // exactly 200 rows give 2 pages, and 0 rows give none.
                int batchNumber = recordNumber / multiThreadDrawFeatureNumber;
                batchNumber = recordNumber % multiThreadDrawFeatureNumber > 0 ? batchNumber + 1 : batchNumber;
                bool isFind = false;
                for (int i = 0; i < batchNumber; i++)//循环批次
                {
                    // A stop request is honoured only here, before the next page is queued; pages
                    // already handed to the pool run to the end.
                    if (isRefreshLayer)
                    {
                        break;
                    }
                    isFind = false;
                    // Scans slots from 0 and takes the first free one, so with 10 slots at most 10
                    // pages are drawing at the same time.
                    for (int j = 0; j < multiThreadDrawFeatureThreadNumber; j++)//选择空闲的可用线程序号
                    {
                        if (multiThreadLayersDic[j])
                        {
                            // Offset is page index times page size, e.g. page 2 with 100 per page
                            // starts at row 200 of the pmid-ordered result.
                            int offset = multiThreadDrawFeatureNumber * i;
                            // Worker arguments by position: table, DTO, layer, limit, offset, slot
                            // index, topic, style field, label field, adcd, unique string; the
                            // order differs from the dispatcher's own array and must match the
                            // indexes in drawLayerByJsonListForThread.
                            object obj0 = new object[] { tableName, layerTableDTO, layer, multiThreadDrawFeatureNumber, offset, j, topicID, styleFiledName, labelFieldName, adcd, uniqueString };
                            // The slot is marked busy before queueing, so the next scan cannot
                            // give the same slot to another page before this worker has started.
                            multiThreadLayersDic[j] = false;
                            ThreadPool.QueueUserWorkItem(new WaitCallback(drawLayerByJsonListForThread), obj0);
                            isFind = true;
                            break;
                        }
                    }
                    // With every slot busy, i is stepped back so the same page is tried again on
                    // the next pass; the loop rescans without pausing until a worker frees a slot
                    // or a stop request arrives.
                    if (!isFind)
                    {
                        i--;
                    }
                }
            }
            catch (Exception ee)
            {

            }
            finally
            {
                // Set even when queueing stops early or throws, so the flag does not stay false
                // after the dispatcher exits; it does not wait for queued pages to finish.
                multiThreadDrawFeatureIsEnd = true;
            }
        }

        /// <summary>
        /// 线程池方法，执行画图线程
        /// </summary>
        /// <param name="obj"></param>
        private static void drawLayerByJsonListForThread(object obj)
        {
            // Defaults to 0 so the finally block has an index to free even if unpacking the
            // arguments fails.
            int multiThreadLayersDicI = 0;
            try
            {
                object[] parmList = (object[])obj;
                string tableName = parmList[0].ToString();
                LayerTableDTO layerTableDTO = (LayerTableDTO)parmList[1];
                LhRenderableLayer layer = (LhRenderableLayer)parmList[2];
                int limit = (int)parmList[3];
                int offset = (int)parmList[4];
                multiThreadLayersDicI = (int)parmList[5];
                string topicID = parmList[6].ToString();
                string styleFiledName = parmList[7].ToString();
                string labelFieldName = parmList[8].ToString();
                string adcd = parmList[9].ToString();
                string uniqueString = parmList[10].ToString();

                // Each returned row is {GeoJSON geometry, label text, pmid, style field value};
                // every jsonListTo* converter depends on these positions.
                List<string[]> jsonList = findLayerJsonByLimit(tableName, limit, offset, adcd,styleFiledName, labelFieldName);
                if (jsonList.Count > 0)
                {
                    // Only the first row's type is read, and every row of the page is parsed with
                    // the matching parser, so a table is expected to hold one geometry type. The
                    // type is compared in lower case, e.g. "MultiPolygon" becomes "multipolygon";
                    // any other type draws nothing for the page.
                    JToken json0 = JToken.Parse(jsonList[0][0]);//根据json判断数据类型并分别处理
                    string type = json0["type"].ToString().ToLower();
                    if ("point".Equals(type))
                    {
                        parseAndDrawPoint(tableName, layerTableDTO, jsonList, layer,  topicID, styleFiledName, uniqueString);
                    }
                    else if ("linestring".Equals(type))
                    {
                        parseAndDrawLine(tableName, layerTableDTO, jsonList, layer,  topicID, styleFiledName, uniqueString);
                    }
                    else if ("polygon".Equals(type))
                    {
                        parseAndDrawPolygon(tableName, layerTableDTO, jsonList, layer,  topicID, styleFiledName, uniqueString);
                    }
                    else if ("multipoint".Equals(type))
                    {
                        parseAndDrawMultiPoint(tableName, layerTableDTO, jsonList, layer,  topicID, styleFiledName, uniqueString);
                    }
                    else if ("multilinestring".Equals(type))
                    {
                        parseAndDrawMultiLine(tableName, layerTableDTO, jsonList, layer,  topicID, styleFiledName, uniqueString);
                    }
                    else if ("multipolygon".Equals(type))
                    {
                        parseAndDrawMultiPolygon(tableName, layerTableDTO, jsonList, layer, topicID, styleFiledName, uniqueString);
                    }
                }
            }
            catch (Exception e)
            {
            }
            finally
            {
                // Frees the slot and sets the end flag whether the page drew or threw, so the
                // dispatcher can reuse the slot; a failure while parsing only loses the rest of
                // this page.
                multiThreadLayersDic[multiThreadLayersDicI] = true;
                multiThreadDrawFeatureIsEnd = true;
            }
        }

        /// <summary>
        /// 查找表数据的geojson
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="number"></param>
        /// <param name="offset"></param>
        /// <param name="adcd"></param>
        /// <param name="styleFiledName"></param>
        /// <param name="labelFieldName"></param>
        /// <returns></returns>
        private static List<string[]> findLayerJsonByLimit(string tableName, int number, int offset, string adcd, string styleFiledName, string labelFieldName)
        {
            // Same area-code conversion as getRecordNumber, so the counted rows and the paged rows
            // share one prefix.
            adcd = StaticUtil.getFilterAdcd(adcd);
            List<string[]> list = new List<string[]> { };
            string sql = "";
            // Each of the four query shapes returns four columns in a fixed order: GeoJSON of
            // geom, a label column or the literal '######', pmid, and the style column or the
            // style field name as a constant. Without a style field every row carries the same
            // style value, so getCommonStyleDTOByFieldValue picks one style for the whole page.
            if (styleFiledName.Equals("######") || string.IsNullOrWhiteSpace(styleFiledName))
            {
                if (string.IsNullOrWhiteSpace(labelFieldName))
                {
                    sql = "SELECT ST_AsGeoJson(geom) AS geom,'######' as labelfieldname,pmid,'" + styleFiledName + "' as stylefieldvalue  FROM \"{0}\" where flag=0 and adcd like '{3}%' order by pmid limit {1} OFFSET {2}";
                }
                else
                {
                    sql = "SELECT ST_AsGeoJson(geom) AS geom,\"" + escapeSqlIdentifier(labelFieldName) + "\",pmid,'" + styleFiledName + "' as stylefieldvalue  FROM \"{0}\" where flag=0 and adcd like '{3}%' order by pmid limit {1} OFFSET {2}";
                }
            }
            else
            {
                if (string.IsNullOrWhiteSpace(labelFieldName))
                {
                    sql = "SELECT ST_AsGeoJson(geom) AS geom,'######' as labelfieldname,pmid,\"" + escapeSqlIdentifier(styleFiledName) + "\" FROM \"{0}\" where flag=0 and adcd like '{3}%' order by pmid limit {1} OFFSET {2}";
                }
                else
                {
                    sql = "SELECT ST_AsGeoJson(geom) AS geom,\"" + escapeSqlIdentifier(labelFieldName) + "\",pmid,\"" + escapeSqlIdentifier(styleFiledName) + "\" FROM \"{0}\" where flag=0 and adcd like '{3}%' order by pmid limit {1} OFFSET {2}";
                }
            }
            // Placeholders: {0} quoted table name, {1} page size for LIMIT, {2} OFFSET, {3}
            // escaped area prefix. Only rows with flag=0 are read, ordered by pmid so each OFFSET
            // continues where the previous page ended.
            sql = string.Format(sql, escapeSqlIdentifier(tableName), number, offset, escapeSqlLiteral(adcd));
            DataTable dt = PgsqlHelper.GetDataTable(sql, null);
            // A null table or no rows yields an empty list, which the worker treats as nothing to
            // draw.
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    // Every column is turned into text; a NULL label or style value becomes an
                    // empty string, since DBNull converts to one.
                    string[] str = new string[4];
                    str[0] = dr[0].ToString();
                    str[1] = dr[1].ToString();
                    str[2] = dr[2].ToString();
                    str[3] = dr[3].ToString();
                    list.Add(str);
                }
            }
            return list;
        }

        /// <summary>
        /// 解析json格式的点数据并绘图
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="layerTableDTO"></param>
        /// <param name="jsonList"></param>
        /// <param name="layer"></param>
        /// <param name="topicID"></param>
        /// <param name="styleFiledName"></param>
        /// <param name="uniqueString"></param>
        private static void parseAndDrawPoint(string tableName, LayerTableDTO layerTableDTO,List<string[]> jsonList, LhRenderableLayer layer,  string topicID = "######", string styleFiledName = "######", string uniqueString = "")
        {
            // Records the geometry type on the DTO, which is passed on into every feature this
            // page creates.
            layerTableDTO.geoType = "point";
            List<List<object[]>> lists = jsonListToPointCoord(jsonList);
            drawPointAndMulitPoint(tableName, layerTableDTO, lists, layer, topicID, styleFiledName, uniqueString);
        }

        /// <summary>
        /// Shared by point and multipoint pages: reads the style list once per page, then for each
        /// row takes its only entry {pmid, label, coordinate, 1, style value} and draws one point.
        /// </summary>
        private static void drawPointAndMulitPoint(string tableName, LayerTableDTO layerTableDTO, List<List<object[]>> lists, LhRenderableLayer layer,  string topicID = "######", string styleFiledName = "######", string uniqueString = "")
        {
            // The fallback style is the table's default-scheme style, used when a row's style
            // value matches none of the listed styles.
            List<CommonStyleDTO> commonStyleDTOList = findCommonStyle(topicID, tableName, layerTableDTO.styletype);//根据图层配置的条件筛选要素进行装饰符号
            CommonStyleDTO defaultCommonStyleDTO = findDefaultCommonStyle(tableName, "0");
            foreach (List<object[]> olist in lists)
            {
                object[] objs = olist[0];
                CommonStyleDTO commonStyleDTO = getCommonStyleDTOByFieldValue(commonStyleDTOList, objs[4].ToString(), defaultCommonStyleDTO);
                // A null coordinate, from a position with a zero, blank or wrong-length value, is
                // skipped inside drawPoint.
                drawPoint(tableName, objs[0].ToString(), objs[1].ToString(), (LhCoordinate)objs[2], layer, commonStyleDTO, layerTableDTO, uniqueString);
            }
        }

        /// <summary>
        /// 字段，样式分类值
        /// </summary>
        /// <param name="commonStyleList"></param>
        /// <param name="value"></param>
        /// <param name="defaultCommonStyle"></param>
        /// <returns></returns>
        public static CommonStyleDTO getCommonStyleDTOByFieldValue(List<CommonStyleDTO> commonStyleList, string value, CommonStyleDTO defaultCommonStyle)
        {
            // Matching is exact and case-sensitive, and the first match in list order wins. A
            // blank value matches the first style with a blank stylefieldvalue; any other value
            // matches the first style with equal text. E.g. value "2" with styles for "1" and "2"
            // returns the "2" style, while "3" falls back to defaultCommonStyle.
            if (string.IsNullOrWhiteSpace(value))
            {
                foreach (CommonStyleDTO dto in commonStyleList)
                {
                    if (string.IsNullOrWhiteSpace(dto.stylefieldvalue))
                    {
                        return dto;
                    }
                }
            }
            else
            {
                foreach (CommonStyleDTO dto in commonStyleList)
                {
                    if (value.Equals(dto.stylefieldvalue))
                    {
                        return dto;
                    }
                }
            }
            return defaultCommonStyle;
        }

        /// <summary>
        /// Builds one single-entry list per row, laid out as {pmid, label, coordinate, feature
        /// count 1, style value}, so the shared draw loops can index every geometry type the same
        /// way.
        /// </summary>
        private static List<List<object[]>> jsonListToPointCoord(List<string[]> jsonList)
        {
            List<List<object[]>> lists = new List<List<object[]>>();
            foreach (string[] strs in jsonList)
            {
                List<object[]> olist = new List<object[]> { };
                JToken json = JToken.Parse(strs[0]);
                // A position that is not exactly two numbers, or holds a zero, gives a null
                // coordinate here.
                LhCoordinate coord = parsePoint(json["coordinates"].ToString());
                object[] objs = { strs[2], strs[1], coord, 1, strs[3] };
                olist.Add(objs);
                lists.Add(olist);
            }
            return lists;
        }

        /// <summary>
        /// The default style of a table is the first row for the '######' topic under the given
        /// styleType; findCommonStyle returns at least one entry, so [0] does not fail on an empty
        /// query result.
        /// </summary>
        public static CommonStyleDTO findDefaultCommonStyle(string tableName, string styleType)
        {
            return findCommonStyle("######", tableName, styleType)[0];
        }

        /// <summary>
        ///查找样式列表
        /// </summary>
        /// <param name="topicID"></param>
        /// <param name="tableName"></param>
        /// <param name="styleType"></param>
        /// <returns></returns>
        public static List<CommonStyleDTO> findCommonStyle(string topicID, string tableName, string styleType = null)
        {
            List<CommonStyleDTO> list = new List<CommonStyleDTO> { };
            string sql = "";
            if (styleType == null)//为null时查全部符合条件样式
            {
                // All rows for this topic and table with flag=0, whatever their stylefield.
                sql = "select * from table_style where topicid='{0}' and tablename='{1}' and flag=0";
                sql = string.Format(sql, escapeSqlLiteral(topicID), escapeSqlLiteral(tableName));
            }
            else//非null时，分为默认标注方案和非默认标注方案
            {
                // Style type "0" reads the default-scheme rows, those whose stylefield is
                // '######', with no flag filter; any other type reads rows that have a real style
                // field and flag=0. The '######' value is supplied as {2}.
                if ("0".Equals(styleType))
                {
                    sql = "select * from table_style where topicid='{0}' and tablename='{1}' and stylefield='{2}'";
                }
                else
                {
                    sql = "select * from table_style where topicid='{0}' and tablename='{1}' and stylefield<>'{2}' and flag=0";
                }
                sql = string.Format(sql, escapeSqlLiteral(topicID), escapeSqlLiteral(tableName), "######");
            }

            DataTable dt = PgsqlHelper.GetDataTable(sql, null);
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    // Text columns are copied only when non-blank, so blank columns keep
                    // CommonStyleDTO's own initial values. Numeric columns take the second
                    // argument as their fallback, e.g. a NULL labelfontsize becomes 14,
                    // lineopacity 255, linewidth 3 and linewidthhilight 5.
                    CommonStyleDTO dto = new CommonStyleDTO();
                    string fillcolor = CommonUtils.objectToString(dr["fillcolor"]);
                    if (!string.IsNullOrWhiteSpace(fillcolor))
                    {
                        dto.fillcolor = fillcolor;
                    }
                    string fillcolorhilight = CommonUtils.objectToString(dr["fillcolorhilight"]);
                    if (!string.IsNullOrWhiteSpace(fillcolorhilight))
                    {
                        dto.fillcolorhilight = fillcolorhilight;
                    }
                    dto.fillopacity = CommonUtils.objectToInt(dr["fillopacity"], 0);
                    dto.fillopacityhilight = CommonUtils.objectToInt(dr["fillopacityhilight"], 0);
                    dto.iconscale = CommonUtils.objectToDouble(dr["iconscale"], 1);

                    string iconurl = CommonUtils.objectToString(dr["iconurl"]);
                    if (!string.IsNullOrWhiteSpace(iconurl))
                    {
                        // Relative icon paths are joined to iconRootPath here, so drawPoint's
                        // File.Exists check sees the full path.
                        dto.iconurl = iconRootPath + iconurl;
                    }
                    string labelcolor = CommonUtils.objectToString(dr["labelcolor"]);
                    if (!string.IsNullOrWhiteSpace(labelcolor))
                    {
                        dto.labelcolor = labelcolor;
                    }
                    string labelfont = CommonUtils.objectToString(dr["labelfont"]);
                    if (!string.IsNullOrWhiteSpace(labelfont))
                    {
                        dto.labelfont = labelfont;
                    }
                    dto.labelfontsize = CommonUtils.objectToInt(dr["labelfontsize"], 14);
                    string lablefield = CommonUtils.objectToString(dr["lablefield"]);
                    if (!string.IsNullOrWhiteSpace(lablefield))
                    {
                        dto.lablefield = lablefield;
                    }
                    string linecolor = CommonUtils.objectToString(dr["linecolor"]);
                    if (!string.IsNullOrWhiteSpace(linecolor))
                    {
                        dto.linecolor = linecolor;
                    }
                    string linecolorhilight = CommonUtils.objectToString(dr["linecolorhilight"]);
                    if (!string.IsNullOrWhiteSpace(linecolorhilight))
                    {
                        dto.linecolorhilight = linecolorhilight;
                    }
                    dto.lineopacity = CommonUtils.objectToInt(dr["lineopacity"], 255);
                    dto.lineopacityhilight = CommonUtils.objectToInt(dr["lineopacityhilight"], 255);
                    dto.linetype = CommonUtils.objectToInt(dr["linetype"], 0);
                    dto.linewidth = CommonUtils.objectToInt(dr["linewidth"], 3);
                    dto.linewidthhilight = CommonUtils.objectToInt(dr["linewidthhilight"], 5);
                    dto.stylefield = CommonUtils.objectToString(dr["stylefield"]);

                    string stylefieldvalue = CommonUtils.objectToString(dr["stylefieldvalue"]);
                    if (!string.IsNullOrWhiteSpace(stylefieldvalue))
                    {
                        dto.stylefieldvalue = stylefieldvalue;
                    }

                    dto.labelshowtype = CommonUtils.objectToInt(dr["labelshowtype"], 0);//默认为全部显示
                    dto.lineborderwidth = CommonUtils.objectToInt(dr["lineborderwidth"], 0);
                    string linebordercolor = CommonUtils.objectToString(dr["linebordercolor"]);
                    if (!string.IsNullOrWhiteSpace(linebordercolor))
                    {
                        dto.linebordercolor = linebordercolor;
                    }
                    dto.linebordercolor = linebordercolor;

                    dto.lineendpoint = CommonUtils.objectToInt(dr["lineendpoint"], 0);
                    dto.lineendpointwidth = CommonUtils.objectToInt(dr["lineendpointwidth"], 3);
                    // The end-marker length falls back to the line width read a few lines above,
                    // so this must stay after linewidth; with neither column set, both are 3.
                    dto.lineendpointlength = CommonUtils.objectToInt(dr["lineendpointlength"], dto.linewidth);
                    // Given "FFFFFFFF" as its fallback, an eight-digit value that drawLine's
                    // Substring(2) turns into a six-digit HTML color.
                    dto.lineendpointcolor = CommonUtils.objectToString2(dr["lineendpointcolor"], "FFFFFFFF");
                    dto.lineendborderwidth = CommonUtils.objectToInt(dr["lineendborderwidth"], 0);
                    dto.lineendbordercolor = CommonUtils.objectToString2(dr["lineendbordercolor"], null);

                    list.Add(dto);
                }
                return list;
            }
            else
            {
                // No rows: a default-scheme request gets the built-in style, and any other request
                // gets the table's default-scheme style for topic '######', which itself ends at
                // the built-in style. The recursion is at most one level deep and the list always
                // holds one entry.
                if ("0".Equals(styleType))
                {
                    list.Add(getDefaultStyleForNull());
                }
                else
                {
                    list.Add(findDefaultCommonStyle(tableName, "0"));
                }
                return list;
            }
        }

        /// <summary>
        /// Built-in style for tables without a default-scheme row: white fill and label, outline
        /// width 3, the greendot icon under iconRootPath, labels from the name column, and no
        /// per-value styling since stylefield is '######'.
        /// </summary>
        private static CommonStyleDTO getDefaultStyleForNull()
        {
            return new CommonStyleDTO
            {
                fillcolor = "FFFFFFFF",//面填充颜色
                fillcolorhilight = "FFFFFFFF",//高亮填充颜色
                fillopacity = 1,//面填充透明度 > 0 
                fillopacityhilight = 1,//高亮填充透明度 > 0 
                iconscale = 1,//图标缩放比
                iconurl = iconRootPath + "layerIcon/greendot.png",//图标路径
                labelcolor = "FFFFFFFF",//标注颜色
                labelfont = "宋体",//标注字体
                labelfontsize = 14,//标注字体大小
                lablefield = "name",//通过哪个字段确定标注名
                linecolor = "FF00FFFF",//面 线 圆点 的轮廓线颜色 8位透明度+6位颜色
                linecolorhilight = "FFFFFFFF",//高亮轮廓线颜色
                lineopacity = 255,//轮廓线透明度 255表示不透明
                lineopacityhilight = 255,//高亮轮廓线透明度 255表示不透明
                linetype = 0,//轮廓线线型
                linewidth = 3,//轮廓线宽度 
                linewidthhilight = 4,//轮廓线宽度
                stylefield = "######",//风格化字段名
                stylefieldvalue = "",//风格化字段值
                labelshowtype = 0,//标注显示方式 0：全部显示
                linebordercolor = null,//线条边框线颜色 
                lineborderwidth = 1//线条边框线线宽
            };
        }

        /// <summary>
        /// 坐标拼接函数
        /// </summary>
        /// <param name="json"></param>
        /// <returns></returns>
        public static LhCoordinate parsePoint(string json)
        {
            // Expects a two-element GeoJSON position [lon, lat]. A blank string, a position of
            // another length, such as one with a height, or a zero value returns null. E.g.
            // "[102.5, 25.0]" gives a coordinate built as (25.0, 102.5, 0).
            if (json != null && json.Length > 0)
            {
                JArray groups = JArray.Parse(json);
                if (groups.Count == 2)
                {
                    return combineLatLon(groups[0].ToString(), groups[1].ToString());
                }
            }
            return null;
        }

        /// <summary>
        /// 坐标拼接函数
        /// </summary>
        /// <param name="json"></param>
        /// <returns></returns>
        public static double[] parsePointForDouble(string json)
        {
            // Same rules as parsePoint, but returns {lat, lon} as doubles, e.g. "[102.5, 25.0]"
            // gives {25.0, 102.5}.
            if (json != null && json.Length > 0)
            {
                JArray groups = JArray.Parse(json);
                if (groups.Count == 2)
                {
                    return combineLatLonForDouble(groups[0].ToString(), groups[1].ToString());
                }
            }
            return null;
        }

        /// <summary>
        /// 坐标拼接函数
        /// </summary>
        /// <param name="lon"></param>
        /// <param name="lat"></param>
        /// <returns></returns>
        private static LhCoordinate combineLatLon(string lon, string lat)
        {
            // GeoJSON gives longitude first; the coordinate is built latitude first with height 0.
            // Either value being blank or converting to 0 returns null, so a position exactly on
            // latitude 0 or longitude 0 is dropped as well.
            if (!string.IsNullOrWhiteSpace(lon) && !string.IsNullOrWhiteSpace(lat) && CommonUtils.objectToDouble(lon, 0) != 0 && CommonUtils.objectToDouble(lat, 0) != 0)
            {
                LhCoordinate coord = new LhCoordinate(CommonUtils.objectToDouble(lat, 0), CommonUtils.objectToDouble(lon, 0), 0);
                return coord;
            }
            return null;
        }
        private static double[] combineLatLonForDouble(string lon, string lat)
        {
            // Same checks as combineLatLon, returning {lat, lon} instead of a coordinate object.
            if (!string.IsNullOrWhiteSpace(lon) && !string.IsNullOrWhiteSpace(lat) && CommonUtils.objectToDouble(lon, 0) != 0 && CommonUtils.objectToDouble(lat, 0) != 0)
            {
                return new double[] { CommonUtils.objectToDouble(lat, 0), CommonUtils.objectToDouble(lon, 0) };
            }
            return null;
        }


        /// <summary>
        /// 绘图function-绘点
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="pmid"></param>
        /// <param name="cnnName"></param>
        /// <param name="coord"></param>
        /// <param name="layer"></param>
        /// <param name="commonStyleDTO"></param>
        /// <param name="layerTableDTO"></param>
        /// <param name="uniqueString"></param>
        public static void drawPoint(string tableName, string pmid, string cnnName, LhCoordinate coord, LhRenderableLayer layer, CommonStyleDTO commonStyleDTO, LayerTableDTO layerTableDTO, string uniqueString)
        {
            try
            {
                // Rows without a usable coordinate draw nothing; the whole body is inside try so a
                // bad color string or font skips only this point, not the page.
                if (coord != null)
                {
                    BaseDataPointDTO point = new BaseDataPointDTO(coord, pmid, tableName, cnnName, layerTableDTO, uniqueString, commonStyleDTO);

                    // The icon is used only if the joined path names an existing file; otherwise
                    // ImagePath is left as the constructor set it.
                    if (!string.IsNullOrWhiteSpace(commonStyleDTO.iconurl) && File.Exists(commonStyleDTO.iconurl))
                    {
                        point.ImagePath = commonStyleDTO.iconurl;
                    }
                    // Style colors are eight hex digits whose first two are dropped, e.g.
                    // "80123456" becomes "#123456"; any other length leaves the label color
                    // unchanged.
                    if (!string.IsNullOrWhiteSpace(commonStyleDTO.labelcolor) && commonStyleDTO.labelcolor.Length == 8)
                    {
                        point.LabelColor = System.Drawing.ColorTranslator.FromHtml("#" + commonStyleDTO.labelcolor.Substring(2));
                    }
                    string labelfont = "宋体";
                    if (!string.IsNullOrWhiteSpace(commonStyleDTO.labelfont))
                    {
                        labelfont = commonStyleDTO.labelfont;
                    }
                    // Points get a label only when the style names a label field, labelshowtype is
                    // 0 and the font size is positive; the text is the row's label column value,
                    // passed in as cnnName.
                    if (!"######".Equals(commonStyleDTO.lablefield) && !string.IsNullOrWhiteSpace(commonStyleDTO.lablefield) && commonStyleDTO.labelshowtype == 0)
                    {
                        if (commonStyleDTO.labelfontsize > 0)
                        {
                            point.LabelFont = new Font(labelfont, commonStyleDTO.labelfontsize, FontStyle.Bold);
                            point.LabelText = cnnName;
                        }
                    }
                    point.ImageScale = commonStyleDTO.iconscale;
                    if (commonStyleDTO.iconscale != 0)
                    {
                        point.ImageScale = commonStyleDTO.iconscale;
                    }
                    point.Id = pmid;
                    // Fixed pixel offsets for icon and label, set the same way for every point
                    // whatever the icon scale.
                    point.ImageOffset = new Point(15, 15);
                    point.LabelOffset = new Point(25, 10);
                    layer.AddFeature(point);
                    sleepTimeForSystem32();
                }
            }
            catch (Exception ee)
            {
            }
        }

        /// <summary>
        /// Records linestring on the DTO and draws one line per row.
        /// </summary>
        private static void parseAndDrawLine(string tableName, LayerTableDTO layerTableDTO, List<string[]> jsonList, LhRenderableLayer layer, string topicID = "######", string styleFiledName = "######", string uniqueString = "")
        {
            layerTableDTO.geoType = "linestring";
            List<List<object[]>> lists = jsonListToLineCoord(jsonList);
            drawPointAndMulitLine(tableName, layerTableDTO, lists, layer, topicID, styleFiledName, uniqueString);
        }

        /// <summary>
        /// Line version of drawPointAndMulitPoint, shared by linestring and multilinestring pages;
        /// objs[2] holds the row's coordinate list.
        /// </summary>
        private static void drawPointAndMulitLine(string tableName, LayerTableDTO layerTableDTO, List<List<object[]>> lists, LhRenderableLayer layer, string topicID = "######", string styleFiledName = "######", string uniqueString = "")
        {
            List<CommonStyleDTO> commonStyleDTOList = findCommonStyle(topicID, tableName, layerTableDTO.styletype);//根据图层配置的条件筛选要素进行装饰符号
            CommonStyleDTO defaultCommonStyleDTO = findDefaultCommonStyle(tableName, "0");
            foreach (List<object[]> olist in lists)
            {
                object[] objs = olist[0];
                CommonStyleDTO commonStyleDTO = getCommonStyleDTOByFieldValue(commonStyleDTOList, objs[4].ToString(), defaultCommonStyleDTO);
                drawLine(tableName, objs[0].ToString(), objs[1].ToString(), (List<LhCoordinate>)objs[2], layer, commonStyleDTO, layerTableDTO, uniqueString);
            }
        }

        private static List<List<object[]>> jsonListToLineCoord(List<string[]> jsonList)
        {
            List<List<object[]>> lists = new List<List<object[]>>();
            foreach (string[] strs in jsonList)
            {
                List<object[]> olist = new List<object[]> { };
                JToken json = JToken.Parse(strs[0]);
                // Positions with blank or zero values are left out of the list, so the line runs
                // through the remaining vertices only.
                List<LhCoordinate> coord = parseLine(json["coordinates"].ToString());
                object[] objs = { strs[2], strs[1], coord, 1, strs[3] };
                olist.Add(objs);
                lists.Add(olist);
            }
            return lists;
        }

        /// <summary>
        /// 坐标拼接函数
        /// </summary>
        /// <param name="json"></param>
        /// <returns></returns>
        public static List<LhCoordinate> parseLine(string json)
        {
            // Turns [[lon,lat],...] into coordinates, skipping invalid positions; a blank string
            // or empty array returns null, which drawLine treats as nothing to draw.
            if (json != null && json.Length > 0)
            {
                JArray groups = JArray.Parse(json);
                if (groups.Count > 0)
                {
                    List<LhCoordinate> coords = new List<LhCoordinate> { };
                    foreach (JToken group in groups)
                    {
                        // Each position is parsed again from its own JSON text; a position with
                        // fewer than two elements throws on g[1].
                        JArray g = JArray.Parse(group.ToString());
                        LhCoordinate coord = combineLatLon(g[0].ToString(), g[1].ToString());
                        if (coord != null)
                        {
                            coords.Add(coord);
                        }
                    }
                    return coords;
                }
            }
            return null;
        }

        /// <summary>
        /// 坐标拼接函数
        /// </summary>
        /// <param name="json"></param>
        /// <returns></returns>
        public static List<double[]> parseLineForDouble(string json)
        {
            // Double version of parseLine, each entry being {lat, lon}.
            if (json != null && json.Length > 0)
            {
                JArray groups = JArray.Parse(json);
                if (groups.Count > 0)
                {
                    List<double[]> coords = new List<double[]> { };
                    foreach (JToken group in groups)
                    {
                        JArray g = JArray.Parse(group.ToString());
                        double[] coord = combineLatLonForDouble(g[0].ToString(), g[1].ToString());
                        if (coord != null)
                        {
                            coords.Add(coord);
                        }
                    }
                    return coords;
                }
            }
            return null;
        }

        /// <summary>
        /// 绘图function-绘线
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="pmid"></param>
        /// <param name="cnnName"></param>
        /// <param name="coords"></param>
        /// <param name="layer"></param>
        /// <param name="commonStyleDTO"></param>
        /// <param name="layerTableDTO"></param>
        /// <param name="uniqueString"></param>
        /// <param name="num"></param>
        public static void drawLine(string tableName, string pmid, string cnnName, List<LhCoordinate> coords, LhRenderableLayer layer, CommonStyleDTO commonStyleDTO, LayerTableDTO layerTableDTO, string uniqueString, string num = "")
        {
            try
            {
                // Only a null list is skipped; a list left empty by all-invalid positions still
                // creates a feature.
                if (coords != null)
                {
                    BaseDataLineDTO line = new BaseDataLineDTO(coords, pmid, tableName, cnnName, layerTableDTO, uniqueString, commonStyleDTO);
                    // Outline and highlight colors follow the eight-digit rule with the first two
                    // digits discarded; transparency comes from lineopacity instead.
                    if (!string.IsNullOrWhiteSpace(commonStyleDTO.linecolor) && commonStyleDTO.linecolor.Length == 8)
                    {
                        //线颜色
                        line.LineColor = System.Drawing.ColorTranslator.FromHtml("#" + commonStyleDTO.linecolor.Substring(2));
                    }
                    if (!string.IsNullOrWhiteSpace(commonStyleDTO.linecolorhilight) && commonStyleDTO.linecolorhilight.Length == 8)
                    {
                        //线颜色高亮
                        line.LineColorHilight = System.Drawing.ColorTranslator.FromHtml("#" + commonStyleDTO.linecolorhilight.Substring(2));
                    }
                    // A zero in a numeric style field means unset, so the property is left
                    // untouched; this holds for opacity and width alike.
                    if (commonStyleDTO.lineopacity != 0)
                    {
                        //线透明度
                        line.LineOpacity = commonStyleDTO.lineopacity;
                    }
                    if (commonStyleDTO.lineopacityhilight != 0)
                    {
                        //线透明度高亮
                        line.LineOpacityHilight = commonStyleDTO.lineopacityhilight;
                    }
                    // linetype picks the library line style: 0 Line, 1 HilightPaint, 2 HilightUp,
                    // 3 HilightDown, 4 HilightOrlop, 5 HilightBound with its own border color and
                    // width; any other number draws a plain Line.
                    if (commonStyleDTO.linetype == 0)//1普通线l
                    {
                        line.LineStyle = LhLineStyle.Line;
                    }
                    else if (commonStyleDTO.linetype == 1)//2高亮底层线p
                    {
                        line.LineStyle = LhLineStyle.HilightPaint;
                    }
                    else if (commonStyleDTO.linetype == 2)//3白色底层线u
                    {
                        line.LineStyle = LhLineStyle.HilightUp;
                    }
                    else if (commonStyleDTO.linetype == 3)//4普通底层线d
                    {
                        line.LineStyle = LhLineStyle.HilightDown;
                    }
                    else if (commonStyleDTO.linetype == 4)//5高亮上层线t
                    {
                        line.LineStyle = LhLineStyle.HilightOrlop;
                    }
                    else if (commonStyleDTO.linetype == 5)//5边框实线b
                    {
                        line.LineStyle = LhLineStyle.HilightBound;
                        if (!string.IsNullOrWhiteSpace(commonStyleDTO.linebordercolor) && commonStyleDTO.linebordercolor.Length == 8)
                        {
                            //线边框线颜色
                            line.OutLineColor = System.Drawing.ColorTranslator.FromHtml("#" + commonStyleDTO.linebordercolor.Substring(2));
                        }
                        if (commonStyleDTO.lineborderwidth != 0)
                        {
                            //线边框线宽
                            line.OutLineWidth = commonStyleDTO.lineborderwidth;
                        }
                    }
                    else
                    {
                        line.LineStyle = LhLineStyle.Line;
                    }
                    if (commonStyleDTO.linewidth != 0)
                    {
                        //线宽
                        line.LineWidth = commonStyleDTO.linewidth;
                    }
                    if (commonStyleDTO.linewidthhilight != 0)
                    {
                        //线宽高亮
                        line.LineWidthHilight = commonStyleDTO.linewidthhilight;
                    }
                    // lineendpoint 1 adds an end marker built from width, color and length; the
                    // color string is cut with Substring(2) like the other eight-digit colors.
                    if (commonStyleDTO.lineendpoint == 1)
                    {
                        LhEndMarkline endMarkline = new LhEndMarkline(commonStyleDTO.lineendpointwidth
                            , System.Drawing.ColorTranslator.FromHtml("#" + commonStyleDTO.lineendpointcolor.Substring(2))
                            , commonStyleDTO.lineendpointlength);
                        // The marker's border is applied only with a positive width, and its color
                        // only when that column is non-blank.
                        if (commonStyleDTO.lineendborderwidth > 0)
                        {
                            endMarkline.OutLineWidth = commonStyleDTO.lineendborderwidth;
                            if (!string.IsNullOrWhiteSpace(commonStyleDTO.lineendbordercolor))
                            {
                                endMarkline.OutLineColor = System.Drawing.ColorTranslator.FromHtml("#" + commonStyleDTO.lineendbordercolor.Substring(2));
                            }
                        }
                        line.EndMarkline = endMarkline;
                    }

                    if (!string.IsNullOrWhiteSpace(commonStyleDTO.labelcolor) && commonStyleDTO.labelcolor.Length == 8)
                    {
                        //labelcolor
                        line.LabelColor = System.Drawing.ColorTranslator.FromHtml("#" + commonStyleDTO.labelcolor.Substring(2));
                    }
                    string labelfont = "宋体";
                    if (!string.IsNullOrWhiteSpace(commonStyleDTO.labelfont))
                    {
                        labelfont = commonStyleDTO.labelfont;
                    }
                    // Lines are labelled only when labelshowtype is 2, while points need 0, so one
                    // style row labels either its points or its lines.
                    if (!"######".Equals(commonStyleDTO.lablefield) && !string.IsNullOrWhiteSpace(commonStyleDTO.lablefield) && commonStyleDTO.labelshowtype == 2)
                    {
                        if (commonStyleDTO.labelfontsize > 0)
                        {
                            line.LabelFont = new Font(labelfont, commonStyleDTO.labelfontsize, FontStyle.Bold);

                            //通过pmid查找河长
                            if (MapLevelUtil.pmidHzDic.ContainsKey(pmid) && !string.IsNullOrWhiteSpace(MapLevelUtil.pmidHzDic[pmid][0]))
                            {
                                // Swaps the plain name for the HTML label from getHzLableHtml; the
                                // check above makes sure pmidHzDic holds a non-blank first entry
                                // for this pmid.
                                cnnName = getHzLableHtml(pmid, cnnName);
                            }
                            line.LabelText = cnnName;
                        }
                    }
                    // The Id is pmid followed by num, which is empty when called from
                    // drawPointAndMulitLine.
                    line.Id = pmid + num;
                    layer.AddFeature(line);
                    sleepTimeForSystem32();
                }
            }
            catch (Exception ee)
            {

            }
        }

        /// <summary>
        /// 获取河流河长标注html
        /// </summary>
        /// <param name="pmid"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        private static string getHzLableHtml(string pmid, string name)
        {
            // Builds an HTML label holding the name, an administrative level in color and the
            // value pmidHzDic[pmid][0]; the caller checks that this entry exists before calling.
            try
            {
                // Takes the text before the first '|' in pmid and right-pads it with '0' to 15
                // characters, e.g. "12|x" becomes "120000000000000"; longer codes are kept as they
                // are.
                string dcd = pmid.Split('|')[0];
                while (dcd.Length < 15)
                {
                    dcd = dcd + "0";
                }
                // Level "1" gives 省级 in red; "2" gives 州级 if the area name ends with 州, else 市级,
                // in blue; "3" gives 市级 if the name ends with 市, else 县级, in green; any other
                // level leaves the level text empty and the color as "#".
                string level = StaticUtil.getLevelBydcd(dcd);
                string levelName = "";
                string color = "#";
                if ("1".Equals(level))
                {
                    levelName = "省级";
                    color = "#FF0000";
                }
                else if ("2".Equals(level))
                {
                    if (MapLevelUtil.adcdAndNameDic.ContainsKey(dcd))
                    {
                        levelName = MapLevelUtil.adcdAndNameDic[dcd];
                        if (!string.IsNullOrWhiteSpace(levelName) && levelName.EndsWith("州"))
                        {
                            levelName = MapLevelUtil.adcdAndNameDic[dcd];
                            levelName = "州级";
                        }
                        else
                        {
                            levelName = "市级";
                        }
                    }
                    else
                    {
                        levelName = "市级";
                    }
                    color = "#0000FF";
                }
                else if ("3".Equals(level))
                {
                    if (MapLevelUtil.adcdAndNameDic.ContainsKey(dcd))
                    {
                        levelName = MapLevelUtil.adcdAndNameDic[dcd];
                        if (!string.IsNullOrWhiteSpace(levelName) && levelName.EndsWith("市"))
                        {
                            levelName = MapLevelUtil.adcdAndNameDic[dcd];
                            levelName = "市级";
                        }
                        else
                        {
                            levelName = "县级";
                        }
                    }
                    else
                    {
                        levelName = "县级";
                    }
                    color = "#008000";
                }
                // name and the 河长 value are placed into the markup as they are, without any HTML
                // encoding.
                string html= "<!DOCTYPE html><html><head><meta charset='UTF-8'><title></title></head><body><span>"
                    +name + "</span><br/><span><font color=\"" + color + "\">" + levelName + "</font></span><span>河长："
                    + MapLevelUtil.pmidHzDic[pmid][0] + "</span></body></html>";
                return html;
            }
            catch(Exception ee)
            {
                // If anything above throws, a plain two-line text is returned instead; it reads
                // pmidHzDic[pmid][0] again, so a missing entry throws out of this method into
                // drawLine's catch.
                return name + "\n河长:" + MapLevelUtil.pmidHzDic[pmid][0];
            }
        }


        /// <summary>
        /// Records polygon on the DTO; each row may hold several rings, which
        /// drawPolygonAndMulitPolygon groups again.
        /// </summary>
        private static void parseAndDrawPolygon(string tableName, LayerTableDTO layerTableDTO, List<string[]> jsonList, LhRenderableLayer layer, string topicID = "######", string styleFiledName = "######", string uniqueString = "")
        {
            layerTableDTO.geoType = "polygon";
            List<List<object[]>> lists = jsonListToPolygonCoord(jsonList);
            drawPolygonAndMulitPolygon(tableName, layerTableDTO, lists, layer, topicID, styleFiledName, uniqueString);
        }

        private static void drawPolygonAndMulitPolygon(string tableName, LayerTableDTO layerTableDTO, List<List<object[]>> lists, LhRenderableLayer layer, string topicID = "######", string styleFiledName = "######", string uniqueString = "")
        {
            List<CommonStyleDTO> commonStyleDTOList = findCommonStyle(topicID, tableName, layerTableDTO.styletype);//根据图层配置的条件筛选要素进行装饰符号
            CommonStyleDTO defaultCommonStyleDTO = findDefaultCommonStyle(tableName, "0");
            foreach (List<object[]> olist in lists)
            {
                object[] objs = olist[0];
                CommonStyleDTO commonStyleDTO = getCommonStyleDTOByFieldValue(commonStyleDTOList, objs[4].ToString(), defaultCommonStyleDTO);
                // objs[3] is the ring count set by the converter. One ring is drawn with
                // drawPolygon; a polygon with holes or a multipolygon with more than one ring goes
                // to drawMultiPolygon with all rings of the row. E.g. a multipolygon of two
                // single-ring parts gives 2 and one BaseDataMultiPolygonDTO.
                int featureNum = CommonUtils.objectToInt(objs[3], 0);
                if (featureNum > 1)
                {
                    List<List<LhCoordinate>> coords = new List<List<LhCoordinate>> { };
                    // Every entry of the row contributes its ring in order; pmid, label and style
                    // come from the first entry, which all entries of a row share.
                    foreach (object[] obj in olist)
                    {
                        coords.Add((List<LhCoordinate>)obj[2]);
                    }
                    drawMultiPolygon(tableName, objs[0].ToString(), objs[1].ToString(), coords, layer, commonStyleDTO, layerTableDTO, featureNum, uniqueString);
                }
                else
                {
                    drawPolygon(tableName, objs[0].ToString(), objs[1].ToString(), (List<LhCoordinate>)objs[2], layer, commonStyleDTO, layerTableDTO, featureNum, uniqueString);
                }
            }
        }

        /// <summary>
        /// Emits one object array per ring of a row, each carrying the row's total ring count, so
        /// the draw loop can tell single-ring rows from multi-ring rows.
        /// </summary>
        private static List<List<object[]>> jsonListToPolygonCoord(List<string[]> jsonList)
        {
            List<List<object[]>> lists = new List<List<object[]>>();
            foreach (string[] strs in jsonList)
            {
                JToken json = JToken.Parse(strs[0]);
                List<List<LhCoordinate>> coord = parsePolygon(json["coordinates"].ToString());
                List<object[]> olist = new List<object[]> { };
                foreach (List<LhCoordinate> coords in coord)
                {
                    object[] objs = { strs[2], strs[1], coords, coord.Count, strs[3] };
                    olist.Add(objs);
                }
                lists.Add(olist);
            }
            return lists;
        }

        /// <summary>
        /// 坐标拼接函数
        /// </summary>
        /// <param name="json"></param>
        /// <returns></returns>
        public static List<List<LhCoordinate>> parsePolygon(string json)
        {
            // Reads a Polygon's coordinates [[[lon,lat],...],...]: each non-empty ring becomes one
            // coordinate list, in the order GeoJSON lists them, outer ring first. Invalid
            // positions are skipped inside a ring, empty rings are dropped, and a blank or empty
            // input returns null.
            if (json != null && json.Length > 0)
            {
                JArray groups = JArray.Parse(json);
                if (groups.Count > 0)
                {
                    List<List<LhCoordinate>> coords = new List<List<LhCoordinate>> { };
                    foreach (JToken group in groups)
                    {
                        JArray g = JArray.Parse(group.ToString());
                        if (g.Count > 0)
                        {
                            List<LhCoordinate> level = new List<LhCoordinate> { };
                            foreach (JToken level1 in g)
                            {
                                JArray l = JArray.Parse(level1.ToString());
                                LhCoordinate coord = combineLatLon(l[0].ToString(), l[1].ToString());
                                if (coord != null)
                                {
                                    level.Add(coord);
                                }
                            }
                            coords.Add(level);
                        }
                    }
                    return coords;
                }
            }
            return null;
        }


        /// <summary>
        /// 坐标拼接函数
        /// </summary>
        /// <param name="json"></param>
        /// <returns></returns>
        public static List<List<double[]>> parsePolygonForDouble(string json)
        {
            // Double version of parsePolygon, each position being {lat, lon}.
            if (json != null && json.Length > 0)
            {
                JArray groups = JArray.Parse(json);
                if (groups.Count > 0)
                {
                    List<List<double[]>> coords = new List<List<double[]>> { };
                    foreach (JToken group in groups)
                    {
                        JArray g = JArray.Parse(group.ToString());
                        if (g.Count > 0)
                        {
                            List<double[]> level = new List<double[]> { };
                            foreach (JToken level1 in g)
                            {
                                JArray l = JArray.Parse(level1.ToString());
                                double[] coord = combineLatLonForDouble(l[0].ToString(), l[1].ToString());
                                if (coord != null)
                                {
                                    level.Add(coord);
                                }
                            }
                            coords.Add(level);
                        }
                    }
                    return coords;
                }
            }
            return null;
        }

        /// <summary>
        /// 绘图function-绘面
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="pmid"></param>
        /// <param name="cnnName"></param>
        /// <param name="coords"></param>
        /// <param name="layer"></param>
        /// <param name="commonStyleDTO"></param>
        /// <param name="layerTableDTO"></param>
        /// <param name="featureNum"></param>
        /// <param name="uniqueString"></param>
        public static void drawPolygon(string tableName, string pmid, string cnnName, List<LhCoordinate> coords, LhRenderableLayer layer, CommonStyleDTO commonStyleDTO, LayerTableDTO layerTableDTO, int featureNum, string uniqueString)
        {
            try
            {
                // Styles the outline as drawLine does but without the border and end-marker
                // options: linetype 5 and any unknown value draw a plain Line here.
                if (coords != null)
                {
                    BaseDataPolygonDTO line = new BaseDataPolygonDTO(coords, pmid, tableName, cnnName, layerTableDTO, uniqueString, commonStyleDTO);
                    if (!string.IsNullOrWhiteSpace(commonStyleDTO.linecolor) && commonStyleDTO.linecolor.Length == 8)
                    {
                        //线颜色
                        line.LineColor = System.Drawing.ColorTranslator.FromHtml("#" + commonStyleDTO.linecolor.Substring(2));
                    }
                    if (!string.IsNullOrWhiteSpace(commonStyleDTO.linecolorhilight) && commonStyleDTO.linecolorhilight.Length == 8)
                    {
                        //线颜色高亮
                        line.LineColorHilight = System.Drawing.ColorTranslator.FromHtml("#" + commonStyleDTO.linecolorhilight.Substring(2));
                    }
                    if (commonStyleDTO.lineopacity != 0)
                    {
                        //线透明度
                        line.LineOpacity = commonStyleDTO.lineopacity;
                    }
                    if (commonStyleDTO.lineopacityhilight != 0)
                    {
                        //线透明度高亮
                        line.LineOpacityHilight = commonStyleDTO.lineopacityhilight;
                    }
                    if (commonStyleDTO.linewidth != 0)
                    {
                        //线宽
                        line.LineWidth = commonStyleDTO.linewidth;
                    }
                    if (commonStyleDTO.linewidthhilight != 0)
                    {
                        //线宽高亮
                        line.LineWidthHilight = commonStyleDTO.linewidthhilight;
                    }
                    if (commonStyleDTO.linetype == 0)
                    {
                        line.LineStyle = LhLineStyle.Line;
                    }
                    else if (commonStyleDTO.linetype == 1)
                    {
                        line.LineStyle = LhLineStyle.HilightPaint;
                    }
                    else if (commonStyleDTO.linetype == 2)
                    {
                        line.LineStyle = LhLineStyle.HilightUp;
                    }
                    else if (commonStyleDTO.linetype == 3)
                    {
                        line.LineStyle = LhLineStyle.HilightDown;
                    }
                    else if (commonStyleDTO.linetype == 4)
                    {
                        line.LineStyle = LhLineStyle.HilightOrlop;
                    }
                    else
                    {
                        line.LineStyle = LhLineStyle.Line;
                    }
                    // Fill colors use the same eight-digit format, with fill transparency set
                    // separately below; zero opacity leaves the property unchanged.
                    if (!string.IsNullOrWhiteSpace(commonStyleDTO.fillcolor) && commonStyleDTO.fillcolor.Length == 8)
                    {
                        //面填充颜色
                        line.FillColor = System.Drawing.ColorTranslator.FromHtml("#" + commonStyleDTO.fillcolor.Substring(2));
                    }
                    if (!string.IsNullOrWhiteSpace(commonStyleDTO.fillcolorhilight) && commonStyleDTO.fillcolorhilight.Length == 8)
                    {
                        //面填充颜色高亮
                        line.FillColorHilight = System.Drawing.ColorTranslator.FromHtml("#" + commonStyleDTO.fillcolorhilight.Substring(2));
                    }
                    if (commonStyleDTO.fillopacity != 0)
                    {
                        //面填充透明度
                        line.FillOpacity = commonStyleDTO.fillopacity;
                    }
                    if (commonStyleDTO.fillopacityhilight != 0)
                    {
                        //面填充透明度高亮
                        line.FillOpacityHilight = commonStyleDTO.fillopacityhilight;
                    }
                    line.Id = pmid;
                    // FeatureNum carries the row's ring count, 1 on this path.
                    line.FeatureNum = featureNum;
                    layer.AddFeature(line);
                    sleepTimeForSystem32();
                }
            }
            catch (Exception ee)
            {

            }
        }

        /// <summary>
        /// Records multipoint and reuses the point drawing loop; jsonListToMultiPointCoord reduces
        /// each row to a single point.
        /// </summary>
        private static void parseAndDrawMultiPoint(string tableName, LayerTableDTO layerTableDTO, List<string[]> jsonList, LhRenderableLayer layer, string topicID = "######", string styleFiledName = "######", string uniqueString = "")
        {
            layerTableDTO.geoType = "multipoint";
            List<List<object[]>> lists = jsonListToMultiPointCoord(jsonList);
            drawPointAndMulitPoint(tableName, layerTableDTO, lists, layer, topicID, styleFiledName, uniqueString);
        }

        private static List<List<object[]>> jsonListToMultiPointCoord(List<string[]> jsonList)
        {
            List<List<object[]>> lists = new List<List<object[]>>();
            foreach (string[] strs in jsonList)
            {
                List<object[]> olist = new List<object[]> { };
                JToken json = JToken.Parse(strs[0]);
                // Only the first valid point of each MultiPoint row is kept and drawn.
                List<LhCoordinate> coord = parseMultiPoint(json["coordinates"].ToString());
                object[] objs = { strs[2], strs[1], coord[0], 1, strs[3] };
                olist.Add(objs);
                lists.Add(olist);
            }
            return lists;

        }

        /// <summary>
        /// 坐标拼接函数
        /// </summary>
        /// <param name="json"></param>
        /// <returns></returns>
        public static List<LhCoordinate> parseMultiPoint(string json)
        {
            // Turns [[lon,lat],...] into coordinates, skipping invalid positions; a blank string
            // or empty array returns null.
            if (json != null && json.Length > 0)
            {
                JArray groups = JArray.Parse(json);
                if (groups.Count > 0)
                {
                    List<LhCoordinate> coords = new List<LhCoordinate> { };
                    foreach (JToken group in groups)
                    {
                        JArray g = JArray.Parse(group.ToString());
                        LhCoordinate coord = combineLatLon(g[0].ToString(), g[1].ToString());
                        if (coord != null)
                        {
                            coords.Add(coord);
                        }
                    }
                    return coords;
                }
            }
            return null;
        }

        /// <summary>
        /// 坐标拼接函数
        /// </summary>
        /// <param name="json"></param>
        /// <returns></returns>
        public static List<double[]> parseMultiPointForDouble(string json)
        {
            // Double version of parseMultiPoint, each entry being {lat, lon}.
            if (json != null && json.Length > 0)
            {
                JArray groups = JArray.Parse(json);
                if (groups.Count > 0)
                {
                    List<double[]> coords = new List<double[]> { };
                    foreach (JToken group in groups)
                    {
                        JArray g = JArray.Parse(group.ToString());
                        double[] coord = combineLatLonForDouble(g[0].ToString(), g[1].ToString());
                        if (coord != null)
                        {
                            coords.Add(coord);
                        }
                    }
                    return coords;
                }
            }
            return null;
        }

        /// <summary>
        /// Records multilinestring and reuses the line drawing loop; each row is reduced to one
        /// line in jsonListToMultiLineCoord.
        /// </summary>
        private static void parseAndDrawMultiLine(string tableName, LayerTableDTO layerTableDTO, List<string[]> jsonList, LhRenderableLayer layer, string topicID = "######", string styleFiledName = "######", string uniqueString = "")
        {
            layerTableDTO.geoType = "multilinestring";
            List<List<object[]>> lists = jsonListToMultiLineCoord(jsonList);
            drawPointAndMulitLine(tableName, layerTableDTO, lists, layer, topicID, styleFiledName, uniqueString);
        }

        private static List<List<object[]>> jsonListToMultiLineCoord(List<string[]> jsonList)
        {
            List<List<object[]>> lists = new List<List<object[]>>();
            foreach (string[] strs in jsonList)
            {
                List<object[]> olist = new List<object[]> { };
                JToken json = JToken.Parse(strs[0]);
                List<List<LhCoordinate>> coord = parseMultiLine(json["coordinates"].ToString());
                // Only coord[0], the first non-empty line of the MultiLineString, is drawn.
                object[] objs = { strs[2], strs[1], coord[0], 1, strs[3] };
                olist.Add(objs);
                lists.Add(olist);
            }
            return lists;
        }

        /// <summary>
        /// 坐标拼接函数
        /// </summary>
        /// <param name="json"></param>
        /// <returns></returns>
        public static List<List<LhCoordinate>> parseMultiLine(string json)
        {
            // Each non-empty line becomes one coordinate list, following the same rules as
            // parsePolygon's rings.
            if (json != null && json.Length > 0)
            {
                JArray groups = JArray.Parse(json);
                if (groups.Count > 0)
                {
                    List<List<LhCoordinate>> coords = new List<List<LhCoordinate>> { };
                    foreach (JToken group in groups)
                    {
                        JArray g = JArray.Parse(group.ToString());
                        if (g.Count > 0)
                        {
                            List<LhCoordinate> level = new List<LhCoordinate> { };
                            foreach (JToken level1 in g)
                            {
                                JArray l = JArray.Parse(level1.ToString());
                                LhCoordinate coord = combineLatLon(l[0].ToString(), l[1].ToString());
                                if (coord != null)
                                {
                                    level.Add(coord);
                                }
                            }
                            coords.Add(level);
                        }
                    }
                    return coords;
                }
            }
            return null;
        }

        /// <summary>
        /// 坐标拼接函数
        /// </summary>
        /// <param name="json"></param>
        /// <returns></returns>
        public static List<List<double[]>> parseMultiLineForDouble(string json)
        {
            // Double version of parseMultiLine, each position being {lat, lon}.
            if (json != null && json.Length > 0)
            {
                JArray groups = JArray.Parse(json);
                if (groups.Count > 0)
                {
                    List<List<double[]>> coords = new List<List<double[]>> { };
                    foreach (JToken group in groups)
                    {
                        JArray g = JArray.Parse(group.ToString());
                        if (g.Count > 0)
                        {
                            List<double[]> level = new List<double[]> { };
                            foreach (JToken level1 in g)
                            {
                                JArray l = JArray.Parse(level1.ToString());
                                double[] coord = combineLatLonForDouble(l[0].ToString(), l[1].ToString());
                                if (coord != null)
                                {
                                    level.Add(coord);
                                }
                            }
                            coords.Add(level);
                        }
                    }
                    return coords;
                }
            }
            return null;
        }

        /// <summary>
        /// Records multipolygon and reuses the polygon loop; the rings of all parts arrive as one
        /// flat list.
        /// </summary>
        private static void parseAndDrawMultiPolygon(string tableName, LayerTableDTO layerTableDTO, List<string[]> jsonList, LhRenderableLayer layer, string topicID = "######", string styleFiledName = "######", string uniqueString = "")
        {
            layerTableDTO.geoType = "multipolygon";
            List<List<object[]>> lists = jsonListToMultiPolygonCoord(jsonList);
            drawPolygonAndMulitPolygon(tableName, layerTableDTO, lists, layer, topicID, styleFiledName, uniqueString);
        }

        private static List<List<object[]>> jsonListToMultiPolygonCoord(List<string[]> jsonList)
        {
            List<List<object[]>> lists = new List<List<object[]>>();
            foreach (string[] strs in jsonList)
            {
                List<object[]> olist = new List<object[]> { };
                JToken json = JToken.Parse(strs[0]);
                List<List<LhCoordinate>> coord = parseMultiPolygon(json["coordinates"].ToString());
                foreach (List<LhCoordinate> coords in coord)
                {
                    // coord.Count is the total ring count across all parts, e.g. parts with 2 and
                    // 1 rings give 3, so such a row takes the multi-ring path.
                    object[] objs = { strs[2], strs[1], coords, coord.Count, strs[3] };
                    olist.Add(objs);
                }
                lists.Add(olist);
            }
            return lists;
        }

        /// <summary>
        /// 坐标拼接函数
        /// </summary>
        /// <param name="json"></param>
        /// <returns></returns>
        public static List<List<LhCoordinate>> parseMultiPolygon(string json)
        {
            // Walks three levels, parts then rings then positions, and appends each non-empty ring
            // to one flat list, so the part a ring came from is not kept.
            if (json != null && json.Length > 0)
            {
                JArray groups = JArray.Parse(json);
                if (groups.Count > 0)
                {
                    List<List<LhCoordinate>> coords = new List<List<LhCoordinate>> { };
                    foreach (JToken level0 in groups)
                    {
                        JArray level1s = JArray.Parse(level0.ToString());
                        if (level1s.Count > 0)
                        {
                            foreach (JToken level1 in level1s)
                            {
                                JArray level2s = JArray.Parse(level1.ToString());
                                if (level2s.Count > 0)
                                {
                                    List<LhCoordinate> level = new List<LhCoordinate> { };
                                    foreach (JToken level2 in level2s)
                                    {
                                        JArray l = JArray.Parse(level2.ToString());
                                        LhCoordinate coord = combineLatLon(l[0].ToString(), l[1].ToString());
                                        if (coord != null)
                                        {
                                            level.Add(coord);
                                        }
                                    }
                                    coords.Add(level);
                                }
                            }
                        }
                    }
                    return coords;
                }
            }
            return null;
        }

        /// <summary>
        /// 坐标拼接函数
        /// </summary>
        /// <param name="json"></param>
        /// <returns></returns>
        public static List<List<double[]>> parseMultiPolygonForDouble(string json)
        {
            // Double version of parseMultiPolygon, each position being {lat, lon}.
            if (json != null && json.Length > 0)
            {
                JArray groups = JArray.Parse(json);
                if (groups.Count > 0)
                {
                    List<List<double[]>> coords = new List<List<double[]>> { };
                    foreach (JToken level0 in groups)
                    {
                        JArray level1s = JArray.Parse(level0.ToString());
                        if (level1s.Count > 0)
                        {
                            foreach (JToken level1 in level1s)
                            {
                                JArray level2s = JArray.Parse(level1.ToString());
                                if (level2s.Count > 0)
                                {
                                    List<double[]> level = new List<double[]> { };
                                    foreach (JToken level2 in level2s)
                                    {
                                        JArray l = JArray.Parse(level2.ToString());
                                        double[] coord = combineLatLonForDouble(l[0].ToString(), l[1].ToString());
                                        if (coord != null)
                                        {
                                            level.Add(coord);
                                        }
                                    }
                                    coords.Add(level);
                                }
                            }

                        }
                    }
                    return coords;
                }
            }
            return null;
        }

        /// <summary>
        /// 绘图function-绘面
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="pmid"></param>
        /// <param name="cnnName"></param>
        /// <param name="coords"></param>
        /// <param name="layer"></param>
        /// <param name="commonStyleDTO"></param>
        /// <param name="layerTableDTO"></param>
        /// <param name="featureNum"></param>
        /// <param name="uniqueString"></param>
        public static void drawMultiPolygon(string tableName, string pmid, string cnnName, List<List<LhCoordinate>> coords, LhRenderableLayer layer, CommonStyleDTO commonStyleDTO, LayerTableDTO layerTableDTO, int featureNum, string uniqueString)
        {
            try
            {
                // Draws all rings of one row as a single feature; colors follow the eight-digit
                // rule and zero widths leave the property unchanged.
                if (coords != null)
                {
                    BaseDataMultiPolygonDTO mline = new BaseDataMultiPolygonDTO(coords, pmid, tableName, cnnName, layerTableDTO, uniqueString, commonStyleDTO);
                    if (!string.IsNullOrWhiteSpace(commonStyleDTO.linecolor) && commonStyleDTO.linecolor.Length == 8)
                    {
                        //线颜色
                        mline.LineColor = System.Drawing.ColorTranslator.FromHtml("#" + commonStyleDTO.linecolor.Substring(2));

                    }
                    if (!string.IsNullOrWhiteSpace(commonStyleDTO.linecolorhilight) && commonStyleDTO.linecolorhilight.Length == 8)
                    {
                        //线颜色高亮
                        mline.LineColorHilight = System.Drawing.ColorTranslator.FromHtml("#" + commonStyleDTO.linecolorhilight.Substring(2));
                    }
                    // Unlike drawPolygon, line opacity is applied as read, including 0.
                    mline.LineOpacity = commonStyleDTO.lineopacity;
                    mline.LineOpacityHilight = commonStyleDTO.lineopacityhilight;
                    if (commonStyleDTO.linewidth != 0)
                    {
                        //线宽
                        mline.LineWidth = commonStyleDTO.linewidth;
                    }
                    if (commonStyleDTO.linewidthhilight != 0)
                    {
                        //线宽高亮
                        mline.LineWidthHilight = commonStyleDTO.linewidthhilight;
                    }
                    if (!string.IsNullOrWhiteSpace(commonStyleDTO.fillcolor) && commonStyleDTO.fillcolor.Length == 8)
                    {
                        //面填充颜色
                        mline.FillColor = System.Drawing.ColorTranslator.FromHtml("#" + commonStyleDTO.fillcolor.Substring(2));
                    }
                    if (!string.IsNullOrWhiteSpace(commonStyleDTO.fillcolorhilight) && commonStyleDTO.fillcolorhilight.Length == 8)
                    {
                        //面填充颜色高亮
                        mline.FillColorHilight = System.Drawing.ColorTranslator.FromHtml("#" + commonStyleDTO.fillcolorhilight.Substring(2));
                    }
                    // Fill opacity below 1 is raised to 1, e.g. the column's fallback 0 becomes 1.
                    mline.FillOpacity = commonStyleDTO.fillopacity > 0 ? commonStyleDTO.fillopacity : 1;
                    mline.FillOpacityHilight = commonStyleDTO.fillopacityhilight > 0 ? commonStyleDTO.fillopacityhilight : 1;
                    mline.Id = pmid;
                    // FeatureNum is the ring count, which chose this path by being above 1.
                    mline.FeatureNum = featureNum;
                    layer.AddFeature(mline);
                    sleepTimeForSystem32();
                }
            }
            catch (Exception ee)
            {

            }
        }

        /// <summary>
        /// 在要素中心（面取中心点，线取中间节点，点取自身坐标）添加一个文字标注，Id为要素Id加"_text"
        /// </summary>
        public static void drawLHTextForPolygon(string text, LhLayer layer, CommonStyleDTO commonStyleDTO, LhEarthLib.GIS.Features.LhFeature feature)
        {
            LhCoordinate coord = null;
            if (feature is LhPolygon)
            {
                coord = ((LhPolygon)feature).GetCentroid();
            }
            else if (feature is LhPolyline && ((LhPolyline)feature).ListCoord.Count > 0)
            {
                // Middle vertex by index Count / 2, e.g. five vertices give index 2 and four
                // vertices also give index 2.
                coord = ((LhPolyline)feature).ListCoord[((LhPolyline)feature).ListCoord.Count / 2];
            }
            else if (feature is LhPointPlacemark)
            {
                coord = ((LhPointPlacemark)feature).Coord;
            }
            // Returns without adding anything when no anchor was found, such as for another
            // feature type or an empty polyline, when the layer is null, or when the text is
            // blank.
            if (coord == null || layer == null || string.IsNullOrWhiteSpace(text))
            {
                return;
            }
            Color color = Color.White;
            // Label color follows the same eight-digit rule as the other styles, else white; the
            // font falls back to 宋体 and the size to 14 when unset or not positive.
            if (!string.IsNullOrWhiteSpace(commonStyleDTO.labelcolor) && commonStyleDTO.labelcolor.Length == 8)
            {
                color = System.Drawing.ColorTranslator.FromHtml("#" + commonStyleDTO.labelcolor.Substring(2));
            }
            string labelfont = string.IsNullOrWhiteSpace(commonStyleDTO.labelfont) ? "宋体" : commonStyleDTO.labelfont;
            int fontsize = commonStyleDTO.labelfontsize > 0 ? commonStyleDTO.labelfontsize : 14;
            LhPointPlacemark label = new LhPointPlacemark(coord, text, new Font(labelfont, fontsize, FontStyle.Bold), color, null);
            // The "_text" suffix keeps the label's Id apart from the Id of the feature it labels.
            label.Id = feature.Id + "_text";
            layer.AddFeature(label);
        }

        private static void sleepTimeForSystem32()
        {
        }
    }
}
