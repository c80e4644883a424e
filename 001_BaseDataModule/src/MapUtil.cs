/*
 * Manages the base-data map layers on the globe control. It creates and caches one renderable
 * layer per table, draws features into it, and responds to clicks, hovers and drawing on the map.
 * A left click on a feature queries PostgreSQL for that feature's displayable columns and media
 * rows, builds an HTML table from them and shows it in a balloon. A right click opens a small form
 * whose buttons move, reshape, delete or edit a feature; a later right click on the empty map
 * either finishes that move or edit or starts adding a new feature. Three static flags carry this
 * state between clicks, while currentFeature, currentLayer and the tree view's selected node name
 * the target. All handlers are static and attach to shared controls, so showLayerAndAddEvent must
 * be paired with hideLayerAndRemoveEvent.
 */
using MisaFen;
using ObdaTor;
using LhEarthLib.GIS;
using LhEarthLib.GIS.Behind;
using LhEarthLib.GIS.Events;
using LhEarthLib.GIS.Features;
using LhEarthLib.GIS.Features.Annotation;
using LhEarthLib.GIS.Features.Renderable;
using LhEarthLib.GIS.Layers;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace BaseDataModule
{
    /// <summary>
    /// Every member is static, so the layer cache, the selected feature, the interaction flags and
    /// the pop-up forms are shared by the whole application.
    /// </summary>
    public class MapUtil
    {
        /// <summary>
        /// 要素的唯一编码
        /// </summary>
        private const string basedataModuleUniqueString = "basedatamodulefeature";

        /// <summary>
        /// 图层所在的根目录
        /// </summary>
        private static string iconRootPath = AppDomain.CurrentDomain.BaseDirectory + "Image\\solvoria\\";

        /// <summary>
        /// 图层名，图层
        /// </summary>
        public static Dictionary<string, LhRenderableLayer> layerNameDic = new Dictionary<string, LhRenderableLayer>();

        /// <summary>
        /// Holds the layer that getMapLayer last created or re-showed. showMapLayer and
        /// hideMapLayer toggle it, and drawAndSaveFeature draws new features into it. It stays null
        /// until getMapLayer runs, and clearMapLayer sets it back to null.
        /// </summary>
        public static LhRenderableLayer currentLayer = null;

        /// <summary>
        /// Assigned from outside this class. The selected node's Tag must hold a LayerTableDTO; its
        /// editflag decides whether a feature can be added, and its geoType decides which drawing
        /// tool is used.
        /// </summary>
        public static TreeView treeview1;

        /// <summary>
        /// Created once when the class is first used and reused for every feature right click.
        /// initForm reloads it each time before it is shown.
        /// </summary>
        private static LocationEditForm locationEditForm = new LocationEditForm();

        /// <summary>
        /// A shared pop-up for the single follow-up action after a right click on the empty map.
        /// Its label text names which of the three pending actions its click will finish.
        /// </summary>
        private static LocationStopEditForm locationStopEditForm = new LocationStopEditForm();

        //应该是LhFeature，不应该是BaseDataPointDTO。要不然迁移源就是套要素了
        public static LhFeature currentFeature = null;

        /// <summary>
        /// Set by the move button and cleared by stopMove. While it is true, a map right click
        /// offers to end the move, and the stop form's click runs stopMove.
        /// </summary>
        private static bool featureIsMoving = false;

        /// <summary>
        /// Set only after StartEdit succeeds on a line or polygon, and cleared by stopEdit. It is
        /// checked after featureIsMoving, so a pending move takes precedence.
        /// </summary>
        private static bool featureIsEdit = false;

        /// <summary>
        /// Set by a map right click when the selected tree node's editflag is "2". addFeature
        /// clears it as soon as it starts the drawing tool.
        /// </summary>
        private static bool featureIsAdd = false;

        //地市过滤
        private static AdcdFilterUC adcdFilterUC;

        /// <summary>
        /// The area code used to filter which records are counted and drawn. It starts as
        /// StaticUtil.dataADCD and is replaced by whatever code the filter control's query returns.
        /// </summary>
        public static string adcdAdcd = MisaFen.StaticUtil.dataADCD;

        private static string preAdcdAdcd = MisaFen.StaticUtil.dataADCD;

        /// <summary>
        /// tableNameAdcd, layerTableDTOAdcd and layerAdcd hold the arguments of the last
        /// showAdcdFilterUC call, so the filter's query button can redraw that same layer.
        /// </summary>
        private static string tableNameAdcd = null;

        private static LayerTableDTO layerTableDTOAdcd = null;

        public static LhRenderableLayer layerAdcd = null;

        private static LhGlobeAnnotation lhGlobeAnnotation;

        private static LhAnnotationLayer LhGlobeAnnotationLayer;

        /// <summary>
        /// 显示图层，添加地图上的事件
        /// </summary>
        public static void showLayerAndAddEvent()
        {
            // The layer is made visible before the map and form handlers are attached.
            // initFormOwner then ties both pop-ups to the main form. Each call adds one more
            // subscription per handler, so calling this twice without hideLayerAndRemoveEvent in
            // between makes every map event run its handler twice.
            showMapLayer();

            addLhEarthMapEvent();

            addControlEvent();

            initFormOwner();
        }

        /// <summary>
        /// 隐藏图层，删除地图上的事件
        /// </summary>
        public static void hideLayerAndRemoveEvent()
        {
            // Reverses showLayerAndAddEvent. Removal works even with new delegate instances,
            // because delegates for the same static method compare equal. It also hides the area
            // filter control, which is shown separately through showAdcdFilterUC.
            hideMapLayer();

            removeLhEarthMapEvent();

            removeControlEvent();

            hideAdcdFilterUC();
        }

        /// <summary>
        /// 隐藏图层
        /// </summary>
        private static void hideMapLayer()
        {
            // Does nothing before the first getMapLayer call or after clearMapLayer, because
            // currentLayer is null in both cases.
            if (currentLayer != null)
            {
                currentLayer.Visible = false;
            }
        }

        /// <summary>
        /// 显示图层
        /// </summary>
        private static void showMapLayer()
        {
            // Re-shows only currentLayer; any other cached layers keep whatever visibility they
            // had.
            if (currentLayer != null)
            {
                currentLayer.Visible = true;
            }
        }

        /// <summary>
        /// 添加map上的事件，左键单击要素
        /// </summary>
        private static void addLhEarthMapEvent()
        {
            // Nine handlers are attached here and the same nine are removed in
            // removeLhEarthMapEvent. A handler added to only one of the two lists would stay
            // attached after the module is hidden.
            LHGis.lhEarthMap.FeatureLeftClick += new EventHandler<LhEarthLib.Events.LhFeatureMouseEventArgs>(lhEarth_FeatureLeftClick);
            LHGis.lhEarthMap.FeatureRightClick += new EventHandler<LhEarthLib.Events.LhFeatureMouseEventArgs>(lhEarthMap_FeatureRightClick);
            LHGis.lhEarthMap.MapRightClick += new EventHandler<LhEarthLib.Events.LhMapMouseEventArgs>(lhEarthMap_MapRightClick);
            LHGis.lhEarthMap.FeatureMouseHoverIn += new EventHandler<LhEarthLib.Events.LhFeatureMouseEventArgs>(lhEarthMap_FeatureMouseHoverIn);
            LHGis.lhEarthMap.FeatureMouseHoverOut += new EventHandler<LhEarthLib.Events.LhFeatureMouseEventArgs>(lhEarthMap_FeatureMouseHoverOut);
            LHGis.lhEarthMap.GlobeBalloonButtonClick += new EventHandler<LhEarthLib.Events.LhBalloonButtonClickEventArgs>(lhEarthMap_GlobeBalloonButtonClick);
            LHGis.lhEarthMap.PointTrackEnd += new EventHandler<LhEarthLib.Events.LhCoordsMapTrackEventArgs>(lhEarthMap_PointTrackEnd);
            LHGis.lhEarthMap.PolylineTrackEnd += new EventHandler<LhEarthLib.Events.LhCoordsMapTrackEventArgs>(lhEarthMap_PolylineTrackEnd);
            LHGis.lhEarthMap.PolygonTrackEnd += new EventHandler<LhEarthLib.Events.LhCoordsMapTrackEventArgs>(lhEarthMap_PolygonTrackEnd);
        }

        /// <summary>
        /// 地图上删除鼠标单击要素事件
        /// </summary>
        private static void removeLhEarthMapEvent()
        {
            // Each removal must name the same static method used in addLhEarthMapEvent. A removal
            // that matches no subscription is ignored.
            LHGis.lhEarthMap.FeatureLeftClick -= new EventHandler<LhEarthLib.Events.LhFeatureMouseEventArgs>(lhEarth_FeatureLeftClick);
            LHGis.lhEarthMap.FeatureRightClick -= new EventHandler<LhEarthLib.Events.LhFeatureMouseEventArgs>(lhEarthMap_FeatureRightClick);
            LHGis.lhEarthMap.MapRightClick -= new EventHandler<LhEarthLib.Events.LhMapMouseEventArgs>(lhEarthMap_MapRightClick);
            LHGis.lhEarthMap.FeatureMouseHoverIn -= new EventHandler<LhEarthLib.Events.LhFeatureMouseEventArgs>(lhEarthMap_FeatureMouseHoverIn);
            LHGis.lhEarthMap.FeatureMouseHoverOut -= new EventHandler<LhEarthLib.Events.LhFeatureMouseEventArgs>(lhEarthMap_FeatureMouseHoverOut);
            LHGis.lhEarthMap.GlobeBalloonButtonClick -= new EventHandler<LhEarthLib.Events.LhBalloonButtonClickEventArgs>(lhEarthMap_GlobeBalloonButtonClick);
            LHGis.lhEarthMap.PointTrackEnd -= new EventHandler<LhEarthLib.Events.LhCoordsMapTrackEventArgs>(lhEarthMap_PointTrackEnd);
            LHGis.lhEarthMap.PolylineTrackEnd -= new EventHandler<LhEarthLib.Events.LhCoordsMapTrackEventArgs>(lhEarthMap_PolylineTrackEnd);
            LHGis.lhEarthMap.PolygonTrackEnd -= new EventHandler<LhEarthLib.Events.LhCoordsMapTrackEventArgs>(lhEarthMap_PolygonTrackEnd);
        }

        /// <summary>
        /// 添加控件上的事件
        /// </summary>
        private static void addControlEvent()
        {
            // Both pop-up forms get their handlers together, so removeControlEvent can detach them
            // as the same pair.
            addLocationEditFormEvent();
            addLocationStopEditFormEvent();
        }

        /// <summary>
        /// 删除控件上的事件
        /// </summary>
        private static void removeControlEvent()
        {
            // Detaches the handlers of both shared forms. The form instances themselves stay alive
            // and are reused on the next show.
            removeLocationEditFormEvent();
            removeLocationStopEditFormEvent();
        }

        /// <summary>
        /// 清除所有子节点本地专题数据
        /// </summary>
        public static void clearMapLayer()
        {
            // Each cached layer is removed from the map by its dictionary key, which getMapLayer
            // also used as the layer's name.
            foreach (KeyValuePair<string, LhRenderableLayer> kv in layerNameDic)
            {
                string layerName = kv.Key;
                LHGis.lhEarthMap.Layers.RemoveLayer(layerName);
            }
            // A fresh dictionary means the next getMapLayer call for any table builds a new layer
            // instead of returning null for a layer that was removed.
            layerNameDic = new Dictionary<string, LhRenderableLayer>();
            // currentLayer was one of the cached layers, so it is already off the map. Emptying it
            // and setting it to null stops later show or draw calls from touching it.
            if (currentLayer != null)
            {
                currentLayer.RemoveAllFeatures();
                currentLayer.Visible = false;
                currentLayer = null;
            }
            
        }

        /// <summary>
        /// 设置popup窗口的owner
        /// </summary>
        private static void initFormOwner()
        {
            // The same two form instances get the owner again on every show. An owned form stays
            // in front of its owner.
            locationStopEditForm.Owner = MisaFen.StaticUtil.mainForm;
            locationEditForm.Owner = MisaFen.StaticUtil.mainForm;
        }

        /// <summary>
        /// 加载图层，如果已经加载，就返回null，否则返回图层，并把图层放到图层集合里
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public static LhRenderableLayer getMapLayer(string tableName)
        {
            // Layer names and ids are "basedata" followed by the table name; for example, table
            // rivers gives basedatarivers. Each table therefore maps to at most one cached layer.
            string layerName = "basedata" + tableName;
            // A null return tells the caller the layer already exists and needs no drawing. The
            // cached layer still becomes currentLayer and is made visible, but the previous
            // current layer is not hidden here.
            if (layerNameDic.ContainsKey(layerName))
            {
                currentLayer = layerNameDic[layerName];
                currentLayer.Visible = true;
                return null;
            } 

            LhRenderableLayer layer = new LhRenderableLayer(layerName);
            layer.Id = layerName;
            layer.MinActiveAltitude = 0;
            layer.MaxActiveAltitude = 99999999;
            // The layer is added to the map and to the cache before any features exist. Drawing
            // into the returned layer is left to the caller.
            LHGis.lhEarthMap.Layers.AddRenderableLayer(layer);
            
            layerNameDic.Add(layerName, layer);
            currentLayer = layer;

            return layer;
        }

        /// <summary>
        /// lhEarth的要素鼠标单击事件，会把单击事件的要素传过来
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void lhEarth_FeatureLeftClick(object sender, LhEarthLib.Events.LhFeatureMouseEventArgs e)
        {
            // Only the four base-data feature types open a balloon; a click on any other feature
            // leaves currentFeature unchanged. All four branches behave the same, each reading its
            // own type's TableName, Pmid and table display name.
            if (e.Feature is BaseDataPointDTO)
            {
                currentFeature = e.Feature;

                BaseDataPointDTO dto = e.Feature as BaseDataPointDTO;
                //气泡窗口显示数据库中的数据
                showFeatureInfo(dto.TableName, dto.Pmid, dto.LayertableDto.tablecnname, e.CursorCoord);
            }
            else if (e.Feature is BaseDataLineDTO)
            {
                currentFeature = e.Feature;

                BaseDataLineDTO dto = e.Feature as BaseDataLineDTO;
                showFeatureInfo(dto.TableName, dto.Pmid, dto.LayertableDto.tablecnname, e.CursorCoord);
            }
            else if (e.Feature is BaseDataPolygonDTO)
            {
                currentFeature = e.Feature;

                BaseDataPolygonDTO dto = e.Feature as BaseDataPolygonDTO;
                showFeatureInfo(dto.TableName, dto.Pmid, dto.LayertableDto.tablecnname, e.CursorCoord);
            }
            else if (e.Feature is BaseDataMultiPolygonDTO)
            {
                currentFeature = e.Feature;

                BaseDataMultiPolygonDTO dto = e.Feature as BaseDataMultiPolygonDTO;
                showFeatureInfo(dto.TableName, dto.Pmid, dto.LayertableDto.tablecnname, e.CursorCoord);
            }
        }

        /// <summary>
        /// 单击要素右键显示位置编辑窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void lhEarthMap_FeatureRightClick(object sender, LhEarthLib.Events.LhFeatureMouseEventArgs e)
        {
            //如果是历史图，则不能编辑
            if (PublicConstants.currentDataIsHistory)
            {
                // Returns before changing anything: for history data no form opens and
                // currentFeature stays as it was.
                return;
            }
            //右键后只能编辑位置，不能编辑EditFlag=2的属性，但是editflag=2的要素可以删除
            if (e.Feature is BaseDataPointDTO)
            {
                // The third argument to showLocationEditForm depends on type and editflag.
                // Editflag "1" always passes 1. Editflag "2" passes 2 for a point, 3 for a line,
                // and for a polygon or multipolygon 3 when FeatureNum is 1, otherwise 1. Any other
                // editflag opens nothing, although currentFeature has already been replaced.
                currentFeature = e.Feature;

                BaseDataPointDTO dto = e.Feature as BaseDataPointDTO;
                if ("1".Equals(dto.LayertableDto.editflag))
                {
                    showLocationEditForm(dto.Pmid, dto.TableName,1);
                }
                else if ("2".Equals(dto.LayertableDto.editflag))
                {
                    showLocationEditForm(dto.Pmid, dto.TableName, 2);
                }
            }
            else if (e.Feature is BaseDataLineDTO)
            {
                currentFeature = e.Feature;

                BaseDataLineDTO dto = e.Feature as BaseDataLineDTO;
                if ("1".Equals(dto.LayertableDto.editflag))
                {
                    showLocationEditForm(dto.Pmid, dto.TableName, 1);
                }
                else if ("2".Equals(dto.LayertableDto.editflag))
                {
                    showLocationEditForm(dto.Pmid, dto.TableName, 3);
                }
            }
            else if (e.Feature is BaseDataPolygonDTO)
            {
                currentFeature = e.Feature;

                BaseDataPolygonDTO dto = e.Feature as BaseDataPolygonDTO;
                if ("1".Equals(dto.LayertableDto.editflag))
                {
                    showLocationEditForm(dto.Pmid, dto.TableName, 1);
                }
                else if ("2".Equals(dto.LayertableDto.editflag))
                {
                    // Here FeatureNum chooses the form type: FeatureNum 1 gives type 3, and
                    // FeatureNum 2 or more gives type 1. The multipolygon branch below applies the
                    // same rule.
                    if (dto.FeatureNum == 1)
                    {
                        showLocationEditForm(dto.Pmid, dto.TableName, 3);
                    }
                    else
                    {
                        showLocationEditForm(dto.Pmid, dto.TableName, 1);
                    }
                }
            }
            else if (e.Feature is BaseDataMultiPolygonDTO)
            {
                currentFeature = e.Feature;

                BaseDataMultiPolygonDTO dto = e.Feature as BaseDataMultiPolygonDTO;
                if ("1".Equals(dto.LayertableDto.editflag))
                {
                    showLocationEditForm(dto.Pmid, dto.TableName, 1);
                }
                else if ("2".Equals(dto.LayertableDto.editflag))
                {
                    if (dto.FeatureNum == 1)
                    {
                        showLocationEditForm(dto.Pmid, dto.TableName, 3);
                    }
                    else
                    {
                        showLocationEditForm(dto.Pmid, dto.TableName, 1);
                    }
                }
            }
        }

        /// <summary>
        /// 右键位置可编辑Label显示
        /// </summary>
        /// <param name="pmid"></param>
        /// <param name="tableName"></param>
        /// <param name="type"></param>
        private static void showLocationEditForm(string pmid, string tableName, int type)
        {
            // The form appears at the screen cursor position. The pmid and table name given to
            // initForm come back as LocationEditFormEventArgs in the button handlers below, while
            // currentFeature still refers to the map feature itself.
            locationEditForm.Location = Control.MousePosition;
            locationEditForm.initForm(pmid, tableName, type);
            locationEditForm.Show();
        }

        /// <summary>
        /// LocationEditForm上移动按钮单击事件，会开始要素移动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void locationEditForm_labelMoveClickEvent(object sender, LocationEditFormEventArgs e)
        {
            // The form is hidden first so the user can work on the map. featureIsMoving is set
            // before the type check, so it becomes true whatever type currentFeature has.
            locationEditForm.Hide();
            featureIsMoving = true;

            //开始移动，移动结束后更新LayertableData
            if (currentFeature is BaseDataPointDTO)
            {
                BaseDataPointDTO dto = currentFeature as BaseDataPointDTO;
                // StartMove begins the interactive move. The new position reaches the database
                // only if stopMove later runs and the user answers Yes.
                dto.StartMove();
            }
            else if (currentFeature is BaseDataLineDTO)
            {
                BaseDataLineDTO dto = currentFeature as BaseDataLineDTO;
                dto.StartMove();
            }
            else if (currentFeature is BaseDataPolygonDTO)
            {
                BaseDataPolygonDTO dto = currentFeature as BaseDataPolygonDTO;
                dto.StartMove();
            }
        }

        /// <summary>
        /// LocationEditForm上删除按钮单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void locationEditForm_labelDeleteClickEvent(object sender, LocationEditFormEventArgs e)
        {
            // Hides the form before the confirmation box so only the question is in view.
            locationEditForm.Hide();
            // Nothing changes unless the user answers Yes. The warning states that the deletion
            // cannot be undone.
            bool confirm = DialogResult.Yes == MessageBox.Show("确定要删除吗？删除后将无法恢复！", "系统提示", MessageBoxButtons.YesNo);
            if (confirm)
            {
                // The feature is removed from its own layer first. Database rows are deleted only
                // when that removal reports success, so a failed map removal leaves the database
                // untouched.
                confirm = currentFeature.Layer.RemoveFeature(currentFeature);
                if (confirm)
                {
                    //删除LayertableData和更新Baselayerfileupload
                    string tableCnname = "";
                    // tableCnname stays an empty string if currentFeature is none of the four
                    // base-data types.
                    if (currentFeature is BaseDataPointDTO)
                    {
                        BaseDataPointDTO dto = currentFeature as BaseDataPointDTO;
                        tableCnname = dto.LayertableDto.tablecnname;
                    }
                    else if (currentFeature is BaseDataLineDTO)
                    {
                        BaseDataLineDTO dto = currentFeature as BaseDataLineDTO;
                        tableCnname = dto.LayertableDto.tablecnname;
                    }
                    else if (currentFeature is BaseDataPolygonDTO)
                    {
                        BaseDataPolygonDTO dto = currentFeature as BaseDataPolygonDTO;
                        tableCnname = dto.LayertableDto.tablecnname;
                    }
                    else if (currentFeature is BaseDataMultiPolygonDTO)
                    {
                        BaseDataMultiPolygonDTO dto = currentFeature as BaseDataMultiPolygonDTO;
                        tableCnname = dto.LayertableDto.tablecnname;
                    }
                    // Pmid and table name come from the event arguments, which initForm supplied,
                    // not from currentFeature. The upload record is updated after the row is
                    // deleted.
                    PostgisDataUtils.deleteDataByTableNamePmid(e.Pmid, e.TableName);
                    PostgisDataUtils.updateBaselayerUpload(e.Pmid, e.TableName, tableCnname);
                }
            }
        }

        /// <summary>
        /// LocationEditForm上修改属性按钮单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void locationEditForm_labelEditSxClickEvent(object sender, LocationEditFormEventArgs e)
        {
            locationEditForm.Hide();
            // The display name is looked up the same way as in the delete handler; it is an empty
            // string for any other feature type.
            string tableCnname = "";
            if (currentFeature is BaseDataPointDTO)
            {
                BaseDataPointDTO dto = currentFeature as BaseDataPointDTO;
                tableCnname = dto.LayertableDto.tablecnname;
            }
            else if (currentFeature is BaseDataLineDTO)
            {
                BaseDataLineDTO dto = currentFeature as BaseDataLineDTO;
                tableCnname = dto.LayertableDto.tablecnname;
            }
            else if (currentFeature is BaseDataPolygonDTO)
            {
                BaseDataPolygonDTO dto = currentFeature as BaseDataPolygonDTO;
                tableCnname = dto.LayertableDto.tablecnname;
            }
            else if (currentFeature is BaseDataMultiPolygonDTO)
            {
                BaseDataMultiPolygonDTO dto = currentFeature as BaseDataMultiPolygonDTO;
                tableCnname = dto.LayertableDto.tablecnname;
            }
            // ShowDialog blocks until the attribute editor closes, so the refresh below runs only
            // after the user has finished there.
            TableInfoEditForm tableInfoEditForm = new TableInfoEditForm(e.TableName, tableCnname, e.Pmid);
            tableInfoEditForm.ShowDialog();
            //完成属性修改后刷新
            if (currentFeature is BaseDataPointDTO)
            {
                // Only point features refresh their label, by reading the new name back from the
                // database. Other feature types keep their old label until they are redrawn.
                string newName = PostgisDataUtils.getPmName(e.Pmid, e.TableName);
                ((BaseDataPointDTO)currentFeature).LabelText = newName;
                currentFeature.Update();
            }
        }

        /// <summary>
        /// LocationEditForm上修改节点按钮单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void locationEditForm_labelEditJdClickEvent(object sender, LocationEditFormEventArgs e)
        {
            locationEditForm.Hide();
            //目前只有线和面要素能编辑节点
            if (currentFeature is BaseDataLineDTO)
            {
                // featureIsEdit is set only when StartEdit reports success, so a failed start
                // leaves map right clicks in their normal mode. Points and multipolygons start no
                // node editing here.
                BaseDataLineDTO dto = currentFeature as BaseDataLineDTO;
                if (dto.StartEdit())
                {
                    featureIsEdit = true;
                }
            }
            else if (currentFeature is BaseDataPolygonDTO)
            {
                BaseDataPolygonDTO dto = currentFeature as BaseDataPolygonDTO;
                if (dto.StartEdit())
                {
                    featureIsEdit = true;
                }
            }
        }

        /// <summary>
        /// LocationEditForm上的事件
        /// </summary>
        private static void addLocationEditFormEvent()
        {
            // Each of the form's four buttons maps to one handler. removeLocationEditFormEvent
            // must list the same four.
            locationEditForm.labelMoveClickEvent += new LocationEditForm.LabelMoveClickEvent(locationEditForm_labelMoveClickEvent);
            locationEditForm.labelDeleteClickEvent += new LocationEditForm.LabelDeleteClickEvent(locationEditForm_labelDeleteClickEvent);
            locationEditForm.labelEditJdClickEvent += new LocationEditForm.LabelEditJdClickEvent(locationEditForm_labelEditJdClickEvent);
            locationEditForm.labelEditSxClickEvent += new LocationEditForm.LabelEditSxClickEvent(locationEditForm_labelEditSxClickEvent);
        }

        private static void removeLocationEditFormEvent()
        {
            // Mirrors addLocationEditFormEvent exactly, so hiding the module leaves none of the
            // four button handlers attached.
            locationEditForm.labelMoveClickEvent -= new LocationEditForm.LabelMoveClickEvent(locationEditForm_labelMoveClickEvent);
            locationEditForm.labelDeleteClickEvent -= new LocationEditForm.LabelDeleteClickEvent(locationEditForm_labelDeleteClickEvent);
            locationEditForm.labelEditJdClickEvent -= new LocationEditForm.LabelEditJdClickEvent(locationEditForm_labelEditJdClickEvent);
            locationEditForm.labelEditSxClickEvent -= new LocationEditForm.LabelEditSxClickEvent(locationEditForm_labelEditSxClickEvent);
        }

        /// <summary>
        /// 地图右键菜单，会判断是保存移动节点，保存编辑节点，还是添加节点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void lhEarthMap_MapRightClick(object sender, LhEarthLib.Events.LhMapMouseEventArgs e)
        {
            // Pending actions are checked in priority order: moving first, then node editing, then
            // adding. Only one stop form is shown, and its label names the action its click will
            // finish.
            if (featureIsMoving)
            {
                locationStopEditForm.Location = Control.MousePosition;
                locationStopEditForm.setLabelText("结束移动");
                locationStopEditForm.Show();
            }
            else if (featureIsEdit)
            {
                locationStopEditForm.Location = Control.MousePosition;
                locationStopEditForm.setLabelText("结束节点编辑");
                locationStopEditForm.Show();
            }
            else
            {
                // Adding requires a selected tree node whose Tag is a LayerTableDTO; a Tag of any
                // other type makes the cast throw. Only editflag "2" arms adding; otherwise the
                // right click does nothing.
                if (treeview1 != null && treeview1.SelectedNode != null)
                {
                    TreeNode selectedNode = treeview1.SelectedNode;
                    //树节点编辑标识
                    string editflag = ((LayerTableDTO)selectedNode.Tag).editflag;
                    //只有editflag=2时，点击树节点，可以添加图形，并保存到数据库中
                    if ("2".Equals(editflag))
                    {
                        featureIsAdd = true;
                        locationStopEditForm.Location = Control.MousePosition;
                        locationStopEditForm.setLabelText("增加");
                        locationStopEditForm.Show();
                        // Only the add prompt is made topmost, keeping it above other windows
                        // while the user decides.
                        locationStopEditForm.TopMost = true;
                    }
                }
                
            }
        }

        private static void locationStopEditForm_labelStopMoveClickEvent(object sender, LocationEditFormEventArgs e)
        {
            // Checks the flags in the same order as lhEarthMap_MapRightClick, so the click
            // finishes the action the label named. Each called method clears its own flag.
            if (featureIsMoving)
            {
                stopMove();
            }
            else if (featureIsEdit)
            {
                stopEdit();
            }
            else if (featureIsAdd)
            {
                addFeature();
            }
        }

        /// <summary>
        /// 结束节点编辑，并保存图层节点数据
        /// </summary>
        private static void stopEdit()
        {
            // The flag is cleared before asking, so map right clicks return to normal mode
            // whichever answer is given.
            featureIsEdit = false;
            locationStopEditForm.Hide();

            string geoType = "";
            string pmid = "";
            string tableName = "";
            string tableCnname = "";
            //因为是"修改节点"操作，所以现在不用判断树节点editflag了
            bool confirm = DialogResult.Yes == MessageBox.Show("是否保存？", "系统提示", MessageBoxButtons.YesNo);
            //目前只有线和面能编辑节点
            if (currentFeature is BaseDataLineDTO)
            {
                BaseDataLineDTO dto = currentFeature as BaseDataLineDTO;
                // StopEdit is called for either answer, with confirm saying whether to keep the
                // new nodes. The database is written only on Yes.
                dto.StopEdit(confirm);
                geoType = dto.LayertableDto.geoType;
                pmid = dto.Pmid;
                tableName = dto.TableName;
                tableCnname = dto.LayertableDto.tablecnname;
            }
            else if (currentFeature is BaseDataPolygonDTO)
            {
                BaseDataPolygonDTO dto = currentFeature as BaseDataPolygonDTO;
                dto.StopEdit(confirm);
                geoType = dto.LayertableDto.geoType;
                pmid = dto.Pmid;
                tableName = dto.TableName;
                tableCnname = dto.LayertableDto.tablecnname;
            }
            if (confirm)
            {
                // Both writes run whatever the first one returns. The success message appears only
                // when both report true; a failure shows no message at all.
                bool confirm1 = PostgisDataUtils.updateLayerTableData(geoType, currentFeature);
                bool confirm2 = PostgisDataUtils.updateBaselayerUpload(pmid, tableName, tableCnname);
                if (confirm1 && confirm2)
                {
                    MessageBox.Show("编辑节点成功！", "系统提示", MessageBoxButtons.OK);
                }
            }
        }

        /// <summary>
        /// 结束移动， 并保存图层节点数据
        /// </summary>
        private static void stopMove()
        {
            // Follows the same sequence as stopEdit but covers points, lines and polygons.
            // geoType, pmid and both table names stay empty strings if currentFeature matches none
            // of the branches.
            featureIsMoving = false;
            locationStopEditForm.Hide();
            
            //停止移动，并移动结束后只能更新LayertableData中的geoData
            string geoType = "";
            string pmid = "";
            string tableName = "";
            string tableCnname = "";
            //因为是"修改位置"操作，所以现在不用判断树节点editflag了
            bool confirm = DialogResult.Yes == MessageBox.Show("是否保存？", "系统提示", MessageBoxButtons.YesNo);
            // Each branch passes the answer to StopMove before reading the values needed for the
            // database update.
            if (currentFeature is BaseDataPointDTO)
            {
                BaseDataPointDTO dto = currentFeature as BaseDataPointDTO;
                dto.StopMove(confirm);
                geoType = dto.LayertableDto.geoType;
                pmid = dto.Pmid;
                tableName = dto.TableName;
                tableCnname = dto.LayertableDto.tablecnname;
            }
            else if (currentFeature is BaseDataLineDTO)
            {
                BaseDataLineDTO dto = currentFeature as BaseDataLineDTO;
                dto.StopMove(confirm);
                geoType = dto.LayertableDto.geoType;
                pmid = dto.Pmid;
                tableName = dto.TableName;
                tableCnname = dto.LayertableDto.tablecnname;
            }
            else if (currentFeature is BaseDataPolygonDTO)
            {
                BaseDataPolygonDTO dto = currentFeature as BaseDataPolygonDTO;
                dto.StopMove(confirm);
                geoType = dto.LayertableDto.geoType;
                pmid = dto.Pmid;
                tableName = dto.TableName;
                tableCnname = dto.LayertableDto.tablecnname;
            }
            //修改LayertableData，修改更新时间
            if (confirm)
            {
                // updateLayerTableData receives currentFeature itself, after StopMove has applied
                // the user's choice to it. The pmid and names update the upload record.
                bool confirm1 = PostgisDataUtils.updateLayerTableData(geoType, currentFeature);
                bool confirm2 = PostgisDataUtils.updateBaselayerUpload(pmid, tableName, tableCnname);
                if (confirm1 && confirm2)
                {
                    MessageBox.Show("移动节点成功！", "系统提示", MessageBoxButtons.OK);
                }
            }
            
        }

        private static void addLocationStopEditFormEvent()
        {
            // The stop form has a single click event; its handler reads the flags to decide which
            // action to finish.
            locationStopEditForm.labelStopMoveClickEvent += new LocationStopEditForm.LabelStopMoveClickEvent(locationStopEditForm_labelStopMoveClickEvent);
        }

        private static void removeLocationStopEditFormEvent()
        {
            // Detaches the only stop-form handler, mirroring addLocationStopEditFormEvent.
            locationStopEditForm.labelStopMoveClickEvent -= new LocationStopEditForm.LabelStopMoveClickEvent(locationStopEditForm_labelStopMoveClickEvent);
        }

        /// <summary>
        /// 往树节点对应的图层添加多变形
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void lhEarthMap_PolygonTrackEnd(object sender, LhEarthLib.Events.LhCoordsMapTrackEventArgs e)
        {
            // All three track-end events lead to drawAndSaveFeature, which picks the shape from
            // the selected node's geoType rather than from which tool fired.
            drawAndSaveFeature(e.Coordinates);
        }

        /// <summary>
        /// 往树节点对应的图层添加线
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void lhEarthMap_PolylineTrackEnd(object sender, LhEarthLib.Events.LhCoordsMapTrackEventArgs e)
        {
            // Runs for every completed polyline track while the handlers are attached, whether or
            // not addFeature started it.
            drawAndSaveFeature(e.Coordinates);
        }

        /// <summary>
        /// 往树节点对应的图层添加点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void lhEarthMap_PointTrackEnd(object sender, LhEarthLib.Events.LhCoordsMapTrackEventArgs e)
        {
            // Point tracking delivers its coordinates the same way; drawAndSaveFeature uses only
            // the first one.
            drawAndSaveFeature(e.Coordinates);
        }

        /// <summary>
        /// 添加节点到图层中
        /// </summary>
        private static void addFeature()
        {
            // The flag and the form are cleared before tracking starts. The feature itself is
            // saved later by the track-end handlers, not here.
            featureIsAdd = false;
            locationStopEditForm.Hide();

            //只有editflag=2时，点击树节点后，才满足featureIsAdd=true，选中第节点后才能添加要素到对应的图层中
            TreeNode selectedNode = treeview1.SelectedNode;
            // treeview1 must still have a selected node. The selection is read again here, not
            // carried over from the right click.
            LayerTableDTO dto = (LayerTableDTO)selectedNode.Tag;
            //几何类型
            string geoType = dto.geoType;
            // Single and multi geometry types share one tool; for example, multilinestring starts
            // polyline tracking. String == compares values in C#.
            if ("point" == geoType
                    || "multipoint" == geoType)
            {
                LHGis.lhEarthMap.TrackPoint();
            }
            else if ("linestring" == geoType
                            || "multilinestring" == geoType)
            {
                LHGis.lhEarthMap.TrackPolyline();
            }
            else if ("polygon" == geoType
                            || "multipolygon" == geoType)
            {
                LHGis.lhEarthMap.TrackPolygon();
            }
            else
            {
                // Any other geoType only shows this message, and no tracking starts.
                MessageBox.Show("要素类型未知，无法添加要素！", "系统提示", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// 绘制要素，保存LayertableData和Baselayerfileupload数据
        /// </summary>
        /// <param name="coords"></param>
        private static void drawAndSaveFeature(LhCoordinate[] coords)
        {
            //因为是"增加"操作，所以现在不用判断树节点editflag了
            TreeNode selectedNode = treeview1.SelectedNode;
            // The tree node is read again when the track ends. If the selection changed since
            // addFeature, the new node's name, geometry type and text are used.
            string name = selectedNode.Name;
            LayerTableDTO dto = (LayerTableDTO)selectedNode.Tag;
            //几何类型
            string geoType = dto.geoType;
            //pmid
            string pmid = System.DateTime.Now.Ticks + "";
            // nameDetail joins the data area code, "|", the node name, "|0|" and the ticks. For
            // example, area code X, node rivers and ticks 123 give X|rivers|0|123. It is passed to
            // drawing and saved as the record's key.
            string[] pmids = new string[] { MisaFen.StaticUtil.dataADCD, "|", name, "|0|", pmid };
            string nameDetail = string.Concat(pmids);
            //数据库中要素的标识
            string yhyzfcm = "";
            //要素类型名称
            string featureType = "";
            // The default style is looked up by node name and "0", and is shared by all three
            // geometry branches.
            CommonStyleDTO commonStyleDTO = DrawMapUtil.findDefaultCommonStyle(name, "0");
            if ("point" == geoType
                     || "multipoint" == geoType)
            {
                yhyzfcm = "新建点要素";
                featureType = "点";
                // A point uses only the first tracked coordinate; any others are ignored.
                DrawMapUtil.drawPoint(name, nameDetail, yhyzfcm, coords[0], currentLayer, commonStyleDTO, dto, basedataModuleUniqueString);
            }
            else if ("linestring" == geoType
                            || "multilinestring" == geoType)
            {
                yhyzfcm = "新建线要素";
                featureType = "线";
                List<LhCoordinate> lineCoords = new List<LhCoordinate>();
                foreach (LhCoordinate coord in coords)
                {
                    // Lines and polygons copy the whole coordinate array into a list, because the
                    // drawing helpers take a List.
                    lineCoords.Add(coord);
                }
                DrawMapUtil.drawLine(name, nameDetail, yhyzfcm, lineCoords, currentLayer, commonStyleDTO, dto, basedataModuleUniqueString, "");
            }
            else if ("polygon" == geoType
                            || "multipolygon" == geoType)
            {
                yhyzfcm = "新建面要素";
                featureType = "面";
                List<LhCoordinate> polygonCoords = new List<LhCoordinate>();
                foreach (LhCoordinate coord in coords)
                {
                    polygonCoords.Add(coord);
                }
                //面的番号为1
                DrawMapUtil.drawPolygon(name, nameDetail, yhyzfcm, polygonCoords, currentLayer, commonStyleDTO, dto, 1, basedataModuleUniqueString);
            }
            else
            {
                MessageBox.Show("要素类型未知！", "系统提示", MessageBoxButtons.OK);
            }

            // The full coordinate array is stored. The upload record uses the node's display text
            // as the table's display name.
            bool confirm1 = PostgisDataUtils.addLayerTableData(nameDetail, name, yhyzfcm, geoType, coords);
            bool confirm2 = PostgisDataUtils.updateBaselayerUpload(nameDetail, name, selectedNode.Text);
            if (confirm1 && confirm2)
            {
                // featureType is "点", "线" or "面" here, matching the branch that drew the feature.
                MessageBox.Show("添加" + featureType + "要素成功！", "系统提示", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// 显示节点名称标注
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void lhEarthMap_FeatureMouseHoverIn(object sender, LhEarthLib.Events.LhFeatureMouseEventArgs e)
        {
            // A label appears only for features tagged with this module's unique string, whose
            // style has labelshowtype 1 and whose CNName is not "######". All four branches apply
            // the same test.
            if (e.Feature is BaseDataPointDTO)
            {
                BaseDataPointDTO point = e.Feature as BaseDataPointDTO;
                if (basedataModuleUniqueString.Equals(point.UniqueString) && point.CommonStyle.labelshowtype == 1 && !"######".Equals(point.CNName))
                {
                    showLhGlobeAnnotation(point.CNName, point.CommonStyle, e.CursorCoord);
                }
            }
            else if (e.Feature is BaseDataLineDTO)
            {
                BaseDataLineDTO line = e.Feature as BaseDataLineDTO;
                if (basedataModuleUniqueString.Equals(line.UniqueString) && line.CommonStyle.labelshowtype == 1 && !"######".Equals(line.CNName))
                {
                    showLhGlobeAnnotation(line.CNName, line.CommonStyle, e.CursorCoord);
                }
            }
            else if (e.Feature is BaseDataPolygonDTO)
            {
                BaseDataPolygonDTO polygon = e.Feature as BaseDataPolygonDTO;
                if (basedataModuleUniqueString.Equals(polygon.UniqueString) && polygon.CommonStyle.labelshowtype == 1 && !"######".Equals(polygon.CNName))
                {
                    showLhGlobeAnnotation(polygon.CNName, polygon.CommonStyle, e.CursorCoord);
                }
            }
            else if (e.Feature is BaseDataMultiPolygonDTO)
            {
                BaseDataMultiPolygonDTO multiPolygon = e.Feature as BaseDataMultiPolygonDTO;
                if (basedataModuleUniqueString.Equals(multiPolygon.UniqueString) && multiPolygon.CommonStyle.labelshowtype == 1 && !"######".Equals(multiPolygon.CNName))
                {
                    showLhGlobeAnnotation(multiPolygon.CNName, multiPolygon.CommonStyle, e.CursorCoord);
                }
            }
        }

        /// <summary>
        /// 显示节点名称标注
        /// </summary>
        /// <param name="name"></param>
        /// <param name="style"></param>
        /// <param name="coord"></param>
        private static void showLhGlobeAnnotation(string name,CommonStyleDTO style,LhCoordinate coord)
        {
            // Delegates to MapLevelUtil, which is also what hides the label on hover out.
            MapLevelUtil.showLhGlobeAnnotation(name,style,coord);
        }

        /// <summary>
        /// 隐藏节点名称标注
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void lhEarthMap_FeatureMouseHoverOut(object sender, LhEarthLib.Events.LhFeatureMouseEventArgs e)
        {
            // Hides the label on leaving any feature, including features that never showed one.
            MapLevelUtil.hideLhGlobeAnnotation();
        }

        /// <summary>
        /// 点击popUp窗口下滑的触发事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void lhEarthMap_GlobeBalloonButtonClick(object sender, LhEarthLib.Events.LhBalloonButtonClickEventArgs e)
        {
            // Only buttons whose id starts with "basedata" are handled; addMediaHtmlForLocal
            // writes such ids as basedata plus orderindex.
            if (e.ButtonId != null && e.ButtonId.StartsWith("basedata"))
            {
                // The parameter must split on '&' into five fields: name, path, new name, pmid and
                // order index. Fewer than five parts throw, and an '&' inside any field shifts
                // every later field.
                string[] strs = e.ButtonParameter.Split('&');//媒体名称&路径&新名称&pmid&序号
                MediaForm mediaForm = new MediaForm(strs[0], strs[1], strs[2], strs[3], strs[4]);
                // The media viewer opens maximized and is made topmost after Show. It is not
                // modal, so several can be open at once.
                mediaForm.WindowState = FormWindowState.Maximized;
                mediaForm.Show();
                mediaForm.TopMost = true;
            }
        }

        /// <summary>
        /// 写入气泡中
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="pmid"></param>
        /// <param name="tableCnname"></param>
        /// <param name="coord"></param>
        private static void showFeatureInfo(string tableName,string pmid,string tableCnname,LhCoordinate coord)
        {
            //获取html
            string htmlString = getHmtl(tableName, pmid, tableCnname);

            //显示
            LHGis.lhEarthMap.ShowGlobeBrowserBalloon2(htmlString, coord);
        }

        private static string getHmtl(string tableName, string pmid, string tableCnname)
        {
            // Starts empty and stays empty when no column is displayable or no row matches, so the
            // balloon is then given an empty string.
            string htmlString = "";

            //中文字段名
            List<string[]> columnNames = findTableCnName(tableName);
            // An empty column list skips the data query entirely.
            if (columnNames.Count > 0)
            {
                // Uses the original table name, while findTableCnName may have cut a history
                // suffix from its own copy to look up column metadata.
                DataTable dt = findDataByPmid(tableName, pmid, columnNames);

                if (dt != null && dt.Rows.Count > 0)
                {
                    //合并所有数据为一个集合，表头特征code,cnname，内容为pmnm等特征code
                    List<string[]> list = combineAllColumnInfoForLocal(columnNames, dt);
                    //根据源数据中的name字段替换专题图类型中文名
                    string name = CommonUtils.objectToString(dt.Rows[0]["name"]);
                    if (!string.IsNullOrWhiteSpace(name))
                    {
                        // The row's name column, when present among the selected columns and not
                        // blank, replaces the table display name as the balloon title. If it is
                        // missing from the result, the lookup throws.
                        tableCnname = name;
                    }
                    //"表头查询、内容展示"缝到一起
                    htmlString = getColumnHeaderHtmlForLocal(tableCnname);
                    // Order matters: the header opens the outer table, this call adds the field
                    // rows, and the media section closes the outer table, div and body.
                    htmlString = getColumnHtmlForLocal(htmlString, list);

                    //多媒体附件
                    htmlString = addMediaHtmlForLocal(htmlString, pmid);
                }
            }

            return htmlString;
        }

        /// <summary>
        /// 不同专题的字段集合
        /// </summary>
        /// <param name="columnNames"></param>
        /// <param name="datas"></param>
        /// <returns></returns>
        private static List<string[]> combineAllColumnInfoForLocal(List<string[]> columnNames, DataTable datas)
        {
            // Only the first data row is used. Each column's display name is paired with its value
            // as text; for example, {"pmnm","名字"} with value 12 becomes {"名字","12"}.
            List<string[]> list = new List<string[]>();
            foreach (string[] strs in columnNames)
            {
                //如果是不显示的字段，就不加了
                if (ObdaTor.PublicConstants.notShowColumns.Contains(strs[0]))
                {
                    // Columns listed in notShowColumns are dropped here, after the query has
                    // already fetched them.
                    continue;
                }
                //比如，strs[0]>>"pmnm"  strs[1]>>"名字"
                //应该是表头中的cncolumnname，和内容中的对应的有效数据
                list.Add(new string[] { strs[1], datas.Rows[0][strs[0]].ToString() });
            }

            return list;
        }

        /// <summary>
        /// info popup窗口的表头
        /// </summary>
        /// <param name="tableCnname"></param>
        /// <returns></returns>
        private static string getColumnHeaderHtmlForLocal(string tableCnname)
        {
            // Opens the document, a scrolling div, the outer table and a header table. The outer
            // table and div stay open for later sections to close.
            string htmlString = "<!DOCTYPE html><head><meta charset='utf-8' /><title></title></head><body><div style='min-height: 200px; max-height: 400px; width: 622px;overflow: auto;'><table width='600' style='font-size: 14px;' cellpadding='2' cellspacing='0'><tr><td><table bgcolor='gray' width='600' cellspacing='1'><tr><th height='25px' colspan=\"2\" bgcolor=\"#0000FF\" scope=\"col\"><font color=\"#FFFFFF\" size='3'>";
            htmlString += htmlEncode(tableCnname);
            htmlString += "</font></th></tr></table></td></tr>";
            return htmlString;
        }

        private static string getColumnHtmlForLocal(string htmlString, List<string[]> list)
        {
            // Wraps the field rows in a new outer row holding one inner table, and closes both
            // before returning.
            htmlString += "<tr><td><table  bgcolor='#797975'  width='600' cellspacing='1'>";
            htmlString = addDataForHtmlForLocal(htmlString, list);
            htmlString += "</table></td></tr>";
            return htmlString;
        }

        

        /// <summary>
        /// 添加数据
        /// </summary>
        /// <param name="htmlString">html</param>
        /// <param name="list">数据</param>
        /// <returns></returns>
        private static string addDataForHtmlForLocal(string htmlString, List<string[]> list)
        {
            // Two fields are laid out per row, so the row count is the list size divided by two,
            // rounded up: 5 fields give 2, then 3 rows. An empty list writes no rows.
            int rowCount = list.Count / 2;
            if (list.Count % 2 != 0)
            {
                rowCount++;
            }
            for (int i = 0; i < rowCount; i++)
            {
                // Row i shows entries 2i and 2i+1. In the 5-field example, row 2 shows entry 4,
                // and j becomes 5, equal to the count, so two blank cells fill the right half.
                string[] data = list[i * 2];
                htmlString += "<tr bgcolor='white' height='25px' style='color: #414141;'>";
                htmlString += "<td width='150px' bgcolor='#E9EDEF' style='word-break: break-all;'>";
                htmlString += htmlEncode(data[0]);
                htmlString += "</td ><td width='150px' bgcolor='#FFFFFF' style='word-break: break-all;'>";
                // Values pass through formatZeroNumber before encoding; field names are only
                // encoded.
                htmlString += htmlEncode(CommonUtils.formatZeroNumber(data[1]));
                htmlString += "</td>";
                int j = i * 2 + 1;
                if (j == list.Count)
                {
                    data = new string[] { "", "" };
                }
                else
                {
                    data = list[i * 2 + 1];
                }
                htmlString += "<td width='150px' bgcolor='#E9EDEF' style='word-break: break-all;'>";
                htmlString += htmlEncode(data[0]);
                htmlString += "</td ><td bgcolor='#FFFFFF' style='word-break: break-all;'>";
                htmlString += htmlEncode(CommonUtils.formatZeroNumber(data[1]));
                htmlString += "</td>";
                htmlString += "</tr>";
            }
            return htmlString;
        }

        /// <summary>
        /// 添加末尾的媒体
        /// </summary>
        /// <param name="htmlString"></param>
        /// <param name="pmid"></param>
        /// <returns></returns>
        private static string addMediaHtmlForLocal(string htmlString, string pmid)
        {
            // Media rows come from findMedia, already sorted by orderindex.
            DataTable dataTable = findMedia(pmid);

            if (dataTable != null && dataTable.Rows.Count > 0)
            {
                htmlString += "<tr><td><table  bgcolor='#797975'  width='600' cellspacing='1'>";
                htmlString += "<tr><td colspan='2' height='25px' bgcolor='#C5CBCD' scope='col' align='left'>";
                htmlString += "<font color='#414141' size='3'>多媒体附件</font>";
                htmlString += "</td></tr>";

                foreach (DataRow dr in dataTable.Rows)
                {
                    //name path orderindex newname pmid
                    htmlString += "<tr bgcolor='white' height='25px' ><td><a href='#' id='basedata";
                    // Each attachment becomes a link whose id is basedata plus orderindex and
                    // whose onclick attribute holds name&path&newname&pmid&orderindex. These are
                    // the five fields lhEarthMap_GlobeBalloonButtonClick splits apart.
                    htmlString += htmlEncode(dr["orderindex"]);
                    htmlString += "' onclick='";
                    htmlString += htmlEncode(dr["name"].ToString() + "&"
                        + dr["path"].ToString() + "&"
                        + dr["newname"].ToString() + "&"
                        + dr["pmid"].ToString() + "&"
                        + dr["orderindex"].ToString());
                    htmlString += "' value='Run'>";
                    // The link text is the attachment's name, encoded like every other value.
                    htmlString += htmlEncode(dr["name"]);
                    htmlString += "</a></td></tr>";
                }
                htmlString += "</table></td></tr>";
            }
            // The closing tags are written even when there is no media, completing the document
            // opened by getColumnHeaderHtmlForLocal.
            htmlString += "</table></div></body>";
            return htmlString;
        }

        private static DataTable findDataByPmid(string tableName, string pmid, List<string[]> columnNames)
        {
            string columns = combinColumn(columnNames);
            string sql = @"select {0} from ""{1}"" where pmid='{2}' ";
            // The table name is escaped as a double-quoted identifier and pmid as a single-quoted
            // literal. Column names come from findTableCnName, so only columns present in both the
            // metadata and the real table are selected.
            sql = string.Format(sql, columns, escapeSqlIdentifier(tableName), escapeSqlLiteral(pmid));
            DataTable datas = PgsqlHelper.GetDataTable(sql);

            return datas;
        }

        /// <summary>
        /// 拼接返回的字段字符串
        /// </summary>
        /// <param name="columnNames">要查的字段</param>
        /// <returns></returns>
        private static string combinColumn(List<string[]> columnNames)
        {
            StringBuilder stb = new StringBuilder();
            foreach (string[] strs in columnNames)
            {
                // Each column name is wrapped in double quotes and prefixed with a comma.
                stb.Append(",").Append("\"" + strs[0] + "\"");
            }
            if (stb.ToString().Length > 0)
            {
                // Drops the leading comma: pmnm and name give "pmnm","name". An empty list yields
                // an empty string.
                return stb.ToString().Substring(1);
            }
            return "";
        }

        /// <summary>
        /// 对写入HTML的文本进行编码
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string htmlEncode(object value)
        {
            string text = value == null ? "" : value.ToString();
            // Null becomes an empty string. Single quotes are turned into &#39; as well, so a
            // value cannot close the single-quoted attributes the HTML builders write; for
            // example, it's becomes it&#39;s.
            return WebUtility.HtmlEncode(text).Replace("'", "&#39;");
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string escapeSqlLiteral(string value)
        {
            // Doubles single quotes for use inside '...' literals; for example, O'Hara becomes
            // O''Hara. Null stays null, which string.Format and concatenation insert as an empty
            // string.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 转义SQL标识符中的双引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string escapeSqlIdentifier(string value)
        {
            // Doubles double quotes for use inside "..." identifiers; for example, a"b becomes
            // a""b.
            return value == null ? null : value.Replace("\"", "\"\"");
        }

        private static List<string[]> findTableCnName(string tableName)
        {
            if (PublicConstants.currentDataIsHistory)
            {
                // In history mode, everything from the last periodsTableSuf onward is cut off to
                // reach the base table name. If the suffix is absent, LastIndexOf returns -1 and
                // Substring throws.
                tableName = tableName.Substring(0, tableName.LastIndexOf(PublicConstants.periodsTableSuf));
            }

            //中文字段名
            List<string[]> columnNames = new List<string[]>();
            //获取字段的中文名
            string sql = "SELECT columnname,columncnname FROM columninfos where tablename='" + escapeSqlLiteral(tableName) + "' and showflag=1 and flag=0  order by orderid";
            // Keeps metadata rows with showflag 1 and flag 0, in orderid order; that order becomes
            // the order of fields in the balloon.
            DataTable dataTable = PgsqlHelper.GetDataTable(sql);
            if (dataTable != null && dataTable.Rows.Count > 0)
            {
                // The real column list is read for the same, possibly shortened, table name.
                List<string> realColumnList = getRealColumnList(tableName);

                foreach (DataRow dataRow in dataTable.Rows)
                {
                    if (realColumnList.Contains(dataRow[0].ToString()))
                    {
                        // Columns named in the metadata but missing from the real table are
                        // dropped, so the later select names only columns that exist.
                        columnNames.Add(new string[] { dataRow[0].ToString(), dataRow[1].ToString() });
                    }
                }
            }
            return columnNames;
        }

        /// <summary>
        /// 获取真实表的字段
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        private static List<string> getRealColumnList(string tableName)
        {
            List<string> columnList = new List<string>();
            // Matches on table_name alone, so tables with the same name in different schemas all
            // contribute their columns.
            string sql = @"SELECT column_name FROM information_schema.columns WHERE table_name='"+escapeSqlLiteral(tableName)+"'";
            System.Data.DataTable dataTable = PgsqlHelper.GetDataTable(sql);
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                // An empty result means findTableCnName keeps no columns, and the balloon text
                // stays empty.
                return columnList;
            }
            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                columnList.Add(dataTable.Rows[i][0].ToString());
            }
            return columnList;
        }

        private static DataTable findMedia(string pmid)
        {
            //多媒体
            string mediaName = "featuremedia";
            if (PublicConstants.currentDataIsHistory)
            {
                // History mode reads the media table for the current period, named featuremedia
                // plus periodsTableSuf plus currentDataPeroidsNumber.
                mediaName = mediaName + PublicConstants.periodsTableSuf + PublicConstants.currentDataPeroidsNumber;
            }

            //查指定pmid的媒体文件
            string sql = @"select * from ""{0}"" where pmid='{1}' and flag=0 order by orderindex";
            // Returns only rows with flag 0, sorted by orderindex. The whole row is selected
            // because the HTML needs name, path, newname, pmid and orderindex.
            sql = string.Format(sql, escapeSqlIdentifier(mediaName), escapeSqlLiteral(pmid));
            System.Data.DataTable dataTable = PgsqlHelper.GetDataTable(sql);
            return dataTable;
        }

        private static string getColumnHtml2222(DataTable datas, List<string[]> columnNames, string tableCnname)
        {
            // Builds a variant of the balloon body with one field per row. It closes its inner
            // table but leaves the outer table and div open for addMediaHtml22222.
            string htmlString = "<!DOCTYPE html><head><meta charset='utf-8' /><title></title></head><body><div style='min-height: 200px; max-height: 400px; width: 622px;overflow: auto;'><table width='600' style='font-size: 14px;' cellpadding='0' cellspacing='0'><tr><td><table  bgcolor='gray'  width='600' cellspacing='1'><tr><th colspan=\"2\" bgcolor=\"#0000FF\" scope=\"col\"><font color=\"#FFFFFF\">";
            htmlString += htmlEncode(tableCnname);
            htmlString += "</font></th></tr>";
            foreach (string[] strs in columnNames)
            {
                //如果是不显示的字段，就不加了
                if (ObdaTor.PublicConstants.notShowColumns.Contains(strs[0]))
                {
                    continue;
                }
                htmlString += "<tr bgcolor='white'>";
                htmlString += "<td>&nbsp;";
                htmlString += htmlEncode(strs[1]);
                htmlString += "</td>";
                htmlString += "<td>&nbsp;";
                // Here formatZeroNumber receives the raw cell object rather than its string form.
                htmlString += htmlEncode(CommonUtils.formatZeroNumber(datas.Rows[0][strs[0]]));
                htmlString += "</td>";
                htmlString += "</tr>";
            }
            htmlString += "</table></td></tr>";
            return htmlString;
        }

        private static string addMediaHtml22222(string htmlString, string pmid)
        {
            // Companion of getColumnHtml2222: appends the media table, if there is any media, then
            // always closes the outer row, table, div and body.
            DataTable dataTable = findMedia(pmid);

            if (dataTable != null && dataTable.Rows.Count > 0)
            {
                htmlString += "<tr><td><table bgcolor='gray' width='600'  cellspacing='1'>";
                htmlString += "<tr><th bgcolor=\"#0000FF\" scope=\"col\">";
                htmlString += "<font color=\"#FFFFFF\">多媒体附件</font>";
                htmlString += "</th></tr>";

                foreach (DataRow dr in dataTable.Rows)
                {
                    //name path orderindex newname pmid
                    htmlString += "<tr bgcolor='white'><td><a href='#' id='basedata";
                    htmlString += htmlEncode(dr["orderindex"]);
                    htmlString += "' onclick='";
                    htmlString += htmlEncode(dr["name"].ToString() + "&"
                        + dr["path"].ToString() + "&"
                        + dr["newname"].ToString() + "&"
                        + dr["pmid"].ToString() + "&"
                        + dr["orderindex"].ToString());
                    htmlString += "' value='Run'>";
                    htmlString += htmlEncode(dr["name"]);
                    htmlString += "</a></td></tr>";
                }
                htmlString += "</table>";
            }
            // The media table is closed inside the branch; this line finishes the surrounding
            // cell, outer table and document in every case.
            htmlString += "</td></tr></table></div></body>";
            return htmlString;
        }

        /// <summary>
        /// 绘制图层上的要素
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="layerTableDTO"></param>
        /// <param name="layer"></param>
        public static void drawLayerByJsonList(string tableName, LayerTableDTO layerTableDTO, LhRenderableLayer layer)
        {
            // Any exception from counting or drawing is caught and dropped without a message,
            // leaving the layer with whatever was drawn before the failure.
            try
            {
                // Existing features are cleared first, so a redraw with a new area code replaces
                // the layer's contents rather than adding to them.
                layer.RemoveAllFeatures();
                //要素个数超过10000个时，提示是否按下级行政区划过滤
                int recordNumber = getRecordNumber(tableName, adcdAdcd);
                // Above 10000 matching records the user is asked whether to filter by a
                // lower-level area. Yes draws nothing and leaves the layer empty; No draws
                // everything. 10000 or fewer are drawn without asking.
                if (recordNumber > 10000)
                {
                    bool confirm = DialogResult.Yes == MessageBox.Show("数据量过大，是否选择下级行政区划进行过滤？", "系统提示", MessageBoxButtons.YesNo);
                    if (!confirm)
                    {
                        // Passes the current area code, "######" and this module's unique string
                        // to the shared drawing helper.
                        DrawMapUtil.drawLayerFeature(tableName, layer, layerTableDTO, adcdAdcd, "######", basedataModuleUniqueString);
                    }
                }
                else
                {
                    DrawMapUtil.drawLayerFeature(tableName, layer, layerTableDTO, adcdAdcd, "######", basedataModuleUniqueString);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 获取总记录数
        /// </summary>
        /// <returns></returns>
        public static int getRecordNumber(string tableName, string adcd)
        {
            // The area code first passes through StaticUtil.getFilterAdcd and is then matched as a
            // prefix with LIKE, so one code counts every record whose adcd starts with it.
            adcd = MisaFen.StaticUtil.getFilterAdcd(adcd);
            string sql = @"select count(*) from ""{0}"" where adcd like '{1}%'";
            sql = string.Format(sql, escapeSqlIdentifier(tableName), escapeSqlLiteral(adcd));
            object recordNumber = PgsqlHelper.GetSingleValue(sql);
            // A null or unconvertible count becomes 0, which falls under the threshold, so drawing
            // goes ahead without asking.
            return CommonUtils.objectToInt(recordNumber, 0);
        }

        /// <summary>
        /// 展示地市筛选gui
        /// </summary>
        public static void showAdcdFilterUC(string tableName, LayerTableDTO layerTableDTO, LhRenderableLayer layer)
        {
            // The arguments are stored first, so the query button always redraws the layer from
            // the latest call.
            tableNameAdcd = tableName;
            layerTableDTOAdcd = layerTableDTO;
            layerAdcd = layer;
            // The control is created and its query handler attached only once; later calls reuse
            // the same control.
            if (adcdFilterUC == null)
            {
                adcdFilterUC = new AdcdFilterUC();
                adcdFilterUC.buttonQueryClickEvent += new AdcdFilterUC.ButtonQueryClickEvent(adcdFilterUC_buttonQueryClickEvent);
            }
            // The control is re-parented onto the map and brought to the front on every call, then
            // asked to show itself for this table.
            adcdFilterUC.Parent = LHGis.lhEarthMap;
            adcdFilterUC.BringToFront();
            adcdFilterUC.showUC(tableName);
        }

        /// <summary>
        /// 隐藏地市筛选gui
        /// </summary>
        public static void hideAdcdFilterUC()
        {
            if (adcdFilterUC != null)
            {
                // Does nothing before the first showAdcdFilterUC call, because the control does
                // not exist yet.
                adcdFilterUC.Hide();
            }
        }

        private static void adcdFilterUC_buttonQueryClickEvent(object sender, AdcdFilterEventArgs e)
        {
            // The chosen code replaces the public adcdAdcd, so every later drawLayerByJsonList
            // call uses it until it changes again.
            adcdAdcd = e.Adcd;
            //查出过滤后的图形，绘制图层
            drawLayerByJsonList(tableNameAdcd, layerTableDTOAdcd, layerAdcd);
        }

        private static void addAdcdFilterUCEvent()
        {
            // showAdcdFilterUC already attaches this handler when it creates the control, so
            // calling this as well would attach it twice. Both this method and its remover need
            // adcdFilterUC to exist.
            adcdFilterUC.buttonQueryClickEvent += new AdcdFilterUC.ButtonQueryClickEvent(adcdFilterUC_buttonQueryClickEvent);
        }

        private static void removeAdcdFilterUCEvent()
        {
            // Detaches one subscription of the query handler, leaving the control itself in place.
            adcdFilterUC.buttonQueryClickEvent -= new AdcdFilterUC.ButtonQueryClickEvent(adcdFilterUC_buttonQueryClickEvent);
        }
        
        /// <summary>
        /// 加载图层时，隐藏adcdFilter，否则adcdFilter显示在全球上
        /// </summary>
        delegate void hideAdcdFilterUCEventHandler();
        private static void hideAdcdFilterUCDelegate()
        {
            if (adcdFilterUC != null)
            {
                // Control.Invoke runs hideAdcdFilterUC on the thread that owns the control and
                // waits for it to finish, so this method can be called from a thread other than
                // the UI thread.
                hideAdcdFilterUCEventHandler hideAdcdFilterUCEvent = new hideAdcdFilterUCEventHandler(hideAdcdFilterUC);
                adcdFilterUC.Invoke(hideAdcdFilterUCEvent);
            }
        }
    }
}
