using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using LhEarthLib;
using LhEarthLib.Events;
using MisaFen;
using ObdaTor;
using Solvoria.tools;

namespace Solvoria
{
    /// <summary>
    /// 主界面样式：左侧为模块树，右侧为地图页（模块面板与地球）、项目中心页和网页模块页
    /// </summary>
    public class Main : Form, ILHstyle
    {
        public List<LHProject> totalProjectList = new List<LHProject>();

        private TreeView moduleTree = new TreeView();
        private TabControl mainTab = new TabControl();
        private TabPage mapPage = new TabPage("地图");
        private TabPage projectPage = new TabPage("项目中心");
        private SplitContainer mapSplit = new SplitContainer();
        private FlowLayoutPanel projectPanel = new FlowLayoutPanel();
        private Label screenStatusLab = new Label();
        private Button leftPanelBtn = new Button();
        private Control currentControl;
        private LhEarthMap earthMap = new LhEarthMap();
        private bool earthLoaded = false;

        public Main()
        {
            this.Size = new Size(1280, 800);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.moduleTree.Dock = DockStyle.Left;
            this.moduleTree.Width = 200;
            this.moduleTree.NodeMouseClick += new TreeNodeMouseClickEventHandler(moduleTree_NodeMouseClick);
            this.mapSplit.Dock = DockStyle.Fill;
            this.mapSplit.SplitterDistance = 320;
            this.mapSplit.Panel1Collapsed = true;
            this.mapPage.Controls.Add(this.mapSplit);
            //地球：先设置给GIS并启动PostGIS，地图句柄创建后才触发加载完成
            LHGis.lhEarthMap = this.earthMap;
            LHGis.StartPostGIS();
            this.earthMap.EarthLoadEnd += new EventHandler<LhEarthLoadEndEventArgs>(earthMap_EarthLoadEnd);
            this.earthMap.Dock = DockStyle.Fill;
            this.mapSplit.Panel2.Controls.Add(this.earthMap);
            this.leftPanelBtn.Text = "展开面板";
            this.leftPanelBtn.Dock = DockStyle.Top;
            this.leftPanelBtn.Click += new EventHandler(leftPanelBtn_Click);
            this.mapPage.Controls.Add(this.leftPanelBtn);
            this.projectPanel.Dock = DockStyle.Fill;
            this.projectPanel.AutoScroll = true;
            this.screenStatusLab.Dock = DockStyle.Top;
            this.screenStatusLab.Text = "正在获取项目信息......";
            this.projectPage.Controls.Add(this.projectPanel);
            this.projectPage.Controls.Add(this.screenStatusLab);
            this.mainTab.Dock = DockStyle.Fill;
            this.mainTab.TabPages.Add(this.mapPage);
            this.mainTab.TabPages.Add(this.projectPage);
            this.Controls.Add(this.mainTab);
            this.Controls.Add(this.moduleTree);

            StaticMethod.mainForm = this;
            StaticMethod.osBit = StaticUtil.GetOsBit();
            StaticMethod.loginFlg = StaticUtil.lhgpsPowner != null;
            createModuleTree();
            this.Shown += (sender, e) => StaticMethod.createProjectShow(this.projectPanel);
        }

        /// <summary>
        /// 地球加载完成：按视图分级绘制图层，通知当前模块
        /// </summary>
        private void earthMap_EarthLoadEnd(object sender, LhEarthLoadEndEventArgs e)
        {
            this.earthLoaded = true;
            LHGis.startMapViewLevel();
            ILHmodule module = this.currentControl as ILHmodule;
            if (module != null)
            {
                module.loadGESuccess();
            }
        }

        public string[] getArgsNames()
        {
            return new string[0];
        }

        public void setArgsValues(string[] args)
        {
        }

        /// <summary>
        /// 按当前权限的模块树生成导航树，初始展开的模块展开
        /// </summary>
        private void createModuleTree()
        {
            if (StaticUtil.lhmodule == null || StaticUtil.lhmodule.sunObject == null)
            {
                return;
            }
            foreach (LHModule module in StaticUtil.lhmodule.sunObject)
            {
                this.moduleTree.Nodes.Add(createModuleNode(module));
            }
        }

        private TreeNode createModuleNode(LHModule module)
        {
            TreeNode node = new TreeNode(module.moduleName);
            node.Tag = module;
            if (module.sunObject != null)
            {
                foreach (LHModule sunModule in module.sunObject)
                {
                    node.Nodes.Add(createModuleNode(sunModule));
                }
            }
            if ("1".Equals(module.subInitOpenFlg))
            {
                node.Expand();
            }
            return node;
        }

        private void moduleTree_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            LHModule module = e.Node.Tag as LHModule;
            if (module != null && !"4".Equals(module.urlType) && !string.IsNullOrWhiteSpace(module.urlType))
            {
                openModule(module);
            }
        }

        /// <summary>
        /// 打开模块：DLL控件放在地图左侧面板，网页控件单独一页，对话框由框架弹出
        /// </summary>
        public void openModule(LHModule module)
        {
            StaticUtil.currentModule = module;
            Control ctl = SoldeTec.loadModule(module) as Control;
            if (ctl == null)
            {
                return;
            }
            if (module.urlType.Equals("1"))
            {
                //框架缓存同一个浏览器控件：切换模块时先离开再进入，载入该模块的网页
                ILHmodule webModule = ctl as ILHmodule;
                if (webModule != null)
                {
                    webModule.inactiveFunction();
                    webModule.activeFunction();
                }
                TabPage webPage = ctl.Parent as TabPage;
                if (webPage == null)
                {
                    webPage = new TabPage();
                    webPage.Controls.Add(ctl);
                    this.mainTab.TabPages.Add(webPage);
                }
                webPage.Text = module.moduleName;
                this.mainTab.SelectedTab = webPage;
                return;
            }
            ILHmodule oldModule = this.currentControl as ILHmodule;
            if (oldModule != null)
            {
                oldModule.inactiveFunction();
            }
            //左侧面板按模块设定的宽度（未设定时按控件本身的宽度）展开
            int width;
            if (!int.TryParse(module.moduleWidth, out width) || width <= 0)
            {
                width = ctl.Width;
            }
            this.mapSplit.Panel1.Controls.Clear();
            this.mapSplit.Panel1.Controls.Add(ctl);
            this.mapSplit.Panel1Collapsed = false;
            this.mapSplit.SplitterDistance = Math.Max(200, Math.Min(width, this.mapSplit.Width - 200));
            this.leftPanelBtn.Text = "收起面板";
            this.currentControl = ctl;
            this.mainTab.SelectedTab = this.mapPage;
            ILHmodule newModule = ctl as ILHmodule;
            if (newModule != null)
            {
                newModule.activeFunction();
                newModule.leftPanelOpen();
                if (this.earthLoaded)
                {
                    newModule.loadGESuccess();
                }
            }
        }

        /// <summary>
        /// 收起或展开地图左侧的模块面板
        /// </summary>
        private void leftPanelBtn_Click(object sender, EventArgs e)
        {
            bool open = this.mapSplit.Panel1Collapsed && this.currentControl != null;
            this.mapSplit.Panel1Collapsed = !open;
            this.leftPanelBtn.Text = open ? "收起面板" : "展开面板";
            ILHmodule module = this.currentControl as ILHmodule;
            if (module != null)
            {
                if (open)
                {
                    module.leftPanelOpen();
                }
                else
                {
                    module.leftPanelClose();
                }
            }
        }

        /// <summary>
        /// 检查基础运行环境（地球插件）
        /// </summary>
        public void checkBaseRun()
        {
            StaticMethod.checkAndInstallLhEarth();
        }

        public void closeScreenStetus()
        {
            this.projectPanel.Visible = false;
            this.screenStatusLab.Visible = true;
        }

        public void openScreenStatus()
        {
            this.screenStatusLab.Visible = false;
            this.projectPanel.Visible = true;
        }
    }
}
