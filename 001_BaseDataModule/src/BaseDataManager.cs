using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using MisaFen;
using ObdaTor;

namespace BaseDataModule
{
    /// <summary>
    /// 基础数据管理模块：图层目录树（勾选即在地球上显示图层）和各管理窗体的入口
    /// </summary>
    public class BaseDataManager : UserControl, ILHmodule
    {
        private TreeView treeview1 = new TreeView();
        private ToolStrip toolStrip = new ToolStrip();
        private Dictionary<string, List<LayerTableDTO>> folderTables;
        private HashSet<TreeNode> expandedNodes = new HashSet<TreeNode>();

        public BaseDataManager()
        {
            this.Size = new System.Drawing.Size(320, 600);
            this.treeview1.Name = "treeview1";
            this.treeview1.Dock = DockStyle.Fill;
            this.treeview1.CheckBoxes = true;
            this.treeview1.HideSelection = false;
            this.treeview1.AfterCheck += new TreeViewEventHandler(treeview1_AfterCheck);
            this.treeview1.AfterSelect += new TreeViewEventHandler(treeview1_AfterSelect);
            this.treeview1.BeforeExpand += new TreeViewCancelEventHandler(treeview1_BeforeExpand);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Dock = DockStyle.Top;
            this.toolStrip.LayoutStyle = ToolStripLayoutStyle.Flow;
            addButton("新建图层", () => showAndReload(new CreateLayerTableForm()));
            addButton("属性表", () => showForSelected((t, cn) => new LayerTableForm(t, cn)));
            addButton("图层设置", () => showAndReload(new TableChineForm()));
            addButton("字段汉化", () => showForSelected((t, cn) => new ColumnChineForm(t, cn)));
            addButton("分级缩放", () => new MapViewLevelForm().ShowDialog());
            addButton("手机端设置", () => new MobileLayerSetForm().ShowDialog());
            addButton("上传", showUpload);
            addButton("期数管理", () => new PeriodsSetForm().ShowDialog());
            addButton("系统参数", () => new SystemParamSetForm().ShowDialog());
            this.Controls.Add(this.treeview1);
            this.Controls.Add(this.toolStrip);
            loadTree();
        }

        private void addButton(string text, Action action)
        {
            ToolStripButton button = new ToolStripButton(text);
            button.Name = text;
            button.Click += (sender, e) => action();
            this.toolStrip.Items.Add(button);
        }

        /// <summary>
        /// 目录树：layerfolder的目录，目录下挂tableinfos中该目录的图层，无目录的图层在根上
        /// </summary>
        private void loadTree()
        {
            this.treeview1.Nodes.Clear();
            this.expandedNodes.Clear();
            this.folderTables = new Dictionary<string, List<LayerTableDTO>>();
            DataTable folders = PgsqlHelper.GetDataTable("select folderid from layerfolder where flag=0");
            List<string> folderIds = new List<string>();
            foreach (DataRow row in folders.Rows)
            {
                folderIds.Add(row[0].ToString());
            }
            Dictionary<string, string> geoTypes = new Dictionary<string, string>();
            foreach (DataRow row in PgsqlHelper.GetDataTable("select f_table_name,lower(type) from geometry_columns where f_geometry_column='geom'").Rows)
            {
                geoTypes[row[0].ToString()] = row[1].ToString();
            }
            foreach (DataRow row in PostgisSqlUtil.findAllTables("orderid").Rows)
            {
                LayerTableDTO dto = new LayerTableDTO();
                dto.tablename = row["tablename"].ToString();
                dto.tablecnname = row["tablecnname"].ToString();
                dto.editflag = row["editflag"].ToString();
                dto.styletype = row["styletype"].ToString();
                dto.geoType = geoTypes.ContainsKey(dto.tablename) ? geoTypes[dto.tablename] : "";
                string folderid = folderIds.Contains(row["folderid"].ToString()) ? row["folderid"].ToString() : "";
                if (!this.folderTables.ContainsKey(folderid))
                {
                    this.folderTables.Add(folderid, new List<LayerTableDTO>());
                }
                this.folderTables[folderid].Add(dto);
            }
            ModuleCommonMethods.findRootAndFirstForlder(this.treeview1);
            foreach (TreeNode node in this.treeview1.Nodes)
            {
                addTableNodes(node);
                foreach (TreeNode subNode in node.Nodes)
                {
                    addTableNodes(subNode);
                }
            }
            addTableNodes(null);
        }

        private void addTableNodes(TreeNode folderNode)
        {
            string folderid = folderNode == null ? "" : folderNode.Name;
            TreeNodeCollection nodes = folderNode == null ? this.treeview1.Nodes : folderNode.Nodes;
            if (this.folderTables.ContainsKey(folderid))
            {
                foreach (LayerTableDTO dto in this.folderTables[folderid])
                {
                    if (!nodes.ContainsKey(dto.tablename))
                    {
                        TreeNode node = nodes.Add(dto.tablename, dto.tablecnname);
                        node.Tag = dto;
                    }
                }
            }
        }

        private void treeview1_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            if (e.Node.Tag is FolderDTO && this.expandedNodes.Add(e.Node))
            {
                ModuleCommonMethods.addGrandchildNode(e.Node);
                foreach (TreeNode subNode in e.Node.Nodes)
                {
                    foreach (TreeNode grandchild in subNode.Nodes)
                    {
                        addTableNodes(grandchild);
                    }
                    addTableNodes(subNode);
                }
            }
        }

        /// <summary>
        /// 勾选图层显示并绘制，取消勾选隐藏
        /// </summary>
        private void treeview1_AfterCheck(object sender, TreeViewEventArgs e)
        {
            LayerTableDTO dto = e.Node.Tag as LayerTableDTO;
            if (dto == null)
            {
                return;
            }
            if (e.Node.Checked)
            {
                LhEarthLib.GIS.Layers.LhRenderableLayer layer = MapUtil.getMapLayer(dto.tablename);
                if (layer != null)
                {
                    MapUtil.drawLayerByJsonList(dto.tablename, dto, layer);
                    if (MapUtil.getRecordNumber(dto.tablename, MapUtil.adcdAdcd) > 10000)
                    {
                        MapUtil.showAdcdFilterUC(dto.tablename, dto, layer);
                    }
                }
            }
            else if (MapUtil.layerNameDic.ContainsKey("basedata" + dto.tablename))
            {
                MapUtil.layerNameDic["basedata" + dto.tablename].Visible = false;
                MapUtil.hideAdcdFilterUC();
            }
        }

        /// <summary>
        /// 选中已显示的图层即为当前图层（地图上新增要素加到该图层）
        /// </summary>
        private void treeview1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            LayerTableDTO dto = e.Node.Tag as LayerTableDTO;
            if (dto != null && e.Node.Checked)
            {
                MapUtil.getMapLayer(dto.tablename);
            }
        }

        private void showForSelected(Func<string, string, Form> create)
        {
            LayerTableDTO dto = this.treeview1.SelectedNode == null ? null : this.treeview1.SelectedNode.Tag as LayerTableDTO;
            if (dto == null)
            {
                MessageBox.Show("请先选择图层！", "系统提示", MessageBoxButtons.OK);
                return;
            }
            create(dto.tablename, dto.tablecnname).ShowDialog();
        }

        /// <summary>
        /// 图层表有增删改的窗体关闭后，清除地图上的图层并重新加载目录树
        /// </summary>
        private void showAndReload(Form form)
        {
            form.ShowDialog();
            MapUtil.clearMapLayer();
            loadTree();
        }

        /// <summary>
        /// 上传前先验证上传密码
        /// </summary>
        private void showUpload()
        {
            if (new UploadPasswordForm().ShowDialog() == DialogResult.OK)
            {
                new UploadForm().ShowDialog();
            }
        }

        public void loadGESuccess()
        {
        }

        public void activeFunction()
        {
            MapUtil.treeview1 = this.treeview1;
            MapUtil.showLayerAndAddEvent();
        }

        public void inactiveFunction()
        {
            MapUtil.hideLayerAndRemoveEvent();
            MapUtil.clearMapLayer();
        }

        public void leftPanelClose()
        {
        }

        public void leftPanelOpen()
        {
        }

        public void enterOutPicMode()
        {
        }

        public void exitOutPicMode()
        {
        }
    }
}
