/*
 * Shows a tree of administrative divisions and groups next to detail panels, and swaps the panels
 * by the type of the selected node's Tag. On Load it creates three hidden panels at fixed pixel
 * positions, fills the tree through StaticUtil, then subscribes to the panels' save and add
 * events. Those handlers write into treeView1.SelectedNode, so they depend on the node that filled
 * the panel still being the selected one. The refresh button hides every panel and rebuilds the
 * tree with the same call used at load.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using MisaFen;
using System.Drawing.Drawing2D;

namespace Solvoria.Module
{
    public class AdcdManager : UserControl,ILHmodule
    {
        /// <summary>
        /// The three panels are created in Adcd_Load, not the constructor, so they are null until
        /// the Load event has run; the selection and refresh handlers use them directly.
        /// </summary>
        AdcdInfo adcdInfo1;
        UnitInfo unitInfo1;
        Adcd.AdcdLinkProject adcdLinkProject1;
        private IContainer components;
        private TreeView treeView1;
        private Label label1;
        private Label label2;
        private Label selectType;
        private Label selectedLab;
        private Label label3;
        private Button reflashBtn;
        public AdcdManager()
        {
            InitializeComponent();
        }
        public void loadGESuccess()
        {
        }
        public void activeFunction()
        {
        }
        public void inactiveFunction()
        {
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
        #region   Event_Handle

        void Adcd_Load(object sender, EventArgs e)
        {
            // adcdInfo1 and unitInfo1 share the position (376, 45); treeView1_AfterSelect shows
            // one and hides the other, so at most one is visible at a time.
            adcdInfo1 = new AdcdInfo();
            adcdInfo1.Visible = false;
            adcdInfo1.Location = new Point(376, 45);
            this.Controls.Add(adcdInfo1);

            unitInfo1 = new UnitInfo();
            unitInfo1.Visible = false;
            unitInfo1.Location = new Point(376, 45);
            this.Controls.Add(unitInfo1);

            adcdLinkProject1 = new Adcd.AdcdLinkProject();
            adcdLinkProject1.Visible = false;
            adcdLinkProject1.Location = new Point(376, 348);
            // Sits below the info panels and takes the remaining height, e.g. 649 - 360 = 289 at
            // the designed size; the Top|Bottom anchor then stretches it when the control is
            // resized.
            adcdLinkProject1.Height = this.Height - 360;
			adcdLinkProject1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.Controls.Add(adcdLinkProject1);

            // Clears the designer's sample texts so nothing is shown until a node is selected.
            selectedLab.Text = "";
            selectType.Text = "";
            getData();
            //注册事件
            adcdInfo1.saveSuccessEvent += new EventHandler(adcdSaveSuccessEventHandler);
            // adcdInfo1's unitAddSuccessEvent and unitInfo1's addSuccessEvent both go to
            // groupAddSuccessEventHandler, so a group added from either panel is placed by the
            // same rules.
            adcdInfo1.addSuccessEvent += new EventHandler(adcdAddSuccessEventHandler);
            adcdInfo1.unitAddSuccessEvent += new EventHandler(groupAddSuccessEventHandler);

            unitInfo1.saveSuccessEvent += new EventHandler(groupSaveSuccessEventHandler);
            unitInfo1.addSuccessEvent += new EventHandler(groupAddSuccessEventHandler);
           
        }

        /// <summary>
        /// 行政区划信息保存成功，事件处理句柄
        /// </summary>
        /// <param name="sender">LHAdcd</param>
        /// <param name="e"></param>
        public void adcdSaveSuccessEventHandler(object sender, EventArgs e)
        {
            // The sender is the saved LHAdcd object, not the panel; only the selected node's text
            // changes, and its Tag is left as it was.
            MisaFen.LHAdcd adcdObj = sender as MisaFen.LHAdcd;
            treeView1.SelectedNode.Text = adcdObj.name;
        }
        /// <summary>
        /// 行政区划信息添加成功，事件处理句柄
        /// </summary>
        /// <param name="sender">LHAdcd</param>
        /// <param name="e"></param>
        public void adcdAddSuccessEventHandler(object sender, EventArgs e)
        {
            MisaFen.LHAdcd adcdObj = sender as MisaFen.LHAdcd;
            TreeNode node = new System.Windows.Forms.TreeNode();
            // Name holds the adcd code and Tag the object itself, the pairing
            // treeView1_AfterSelect reads back; the image follows the level, so level 3 picks
            // image 3, and the node goes last under the selected node.
            node.Name = adcdObj.adcd;
            node.Text = adcdObj.name;
            node.ImageIndex = Convert.ToInt32(adcdObj.level);
            node.SelectedImageIndex = Convert.ToInt32(adcdObj.level);
            node.Tag = adcdObj;
            treeView1.SelectedNode.Nodes.Add(node);
        }

        /// <summary>
        /// 单位信息保存成功，事件处理句柄
        /// </summary>
        /// <param name="sender">LHGroup</param>
        /// <param name="e"></param>
        public void groupSaveSuccessEventHandler(object sender, EventArgs e)
        {
            MisaFen.LHGroup groupObj = sender as MisaFen.LHGroup;
            treeView1.SelectedNode.Text = groupObj.name;
        }
        /// <summary>
        /// 单位信息添加成功，事件处理句柄
        /// </summary>
        /// <param name="sender">LHGroup</param>
        /// <param name="e"></param>
        public void groupAddSuccessEventHandler(object sender, EventArgs e)
        {
            MisaFen.LHGroup groupObj = sender as MisaFen.LHGroup;
            TreeNode node = new System.Windows.Forms.TreeNode();
            node.Name = groupObj.groupId;
            node.Text = groupObj.name;
            // Only types 0, 1 and 2 are placed below; for any other value the node is built but
            // not added to the tree.
            int i = Convert.ToInt32(groupObj.type);
            node.Tag = groupObj;
            switch (i)
            {
                case 0://单位
                    node.ImageIndex = 7;
                    node.SelectedImageIndex = 7;
                    // A unit goes to the end when the selected node's first child is named
                    // "space", otherwise to index 0; e.g. children [space, A] become [space, A,
                    // new], while children [A] become [new, A].
                    if (treeView1.SelectedNode.Nodes.Count > 0 && treeView1.SelectedNode.Nodes[0].Name.Equals("space"))
                    {
                        treeView1.SelectedNode.Nodes.Add(node);
                    }
                    else
                    {
                        treeView1.SelectedNode.Nodes.Insert(0, node);
                    }
                    break;
                case 1://部门
                    node.ImageIndex = 8;
                    node.SelectedImageIndex = 8;
                    treeView1.SelectedNode.Nodes.Insert(0, node);
                    break;
                case 2://分组
                    node.ImageIndex = 9;
                    node.SelectedImageIndex = 9;
                    treeView1.SelectedNode.Nodes.Insert(0, node);
                    break;
            }
            
            
        }

        #endregion
        #region   GetData
        /// <summary>
        /// Rebuilds treeView1 from StaticUtil with a fixed argument list; Adcd_Load and
        /// reflashBtn_Click both call it, so they produce the same tree.
        /// </summary>
        void getData()
        {
            MisaFen.StaticUtil.setLhAdcdTreeData(treeView1, "1111111", "111111",
                "00000000", "", "000000000000000", 7, false, "", true);
        }
        #endregion
        //树控件选择事件
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // The label always takes the node text, but the panels change only for an LHAdcd Tag
            // or an LHGroup whose type is "0" to "6"; any other node leaves the previous panels
            // and the type label as they were.
            TreeNode node = e.Node;
            selectedLab.Text = node.Text;

            if (node.Tag is MisaFen.LHAdcd)
            {
                adcdInfo1.Visible = true;
                unitInfo1.Visible = false;
                adcdLinkProject1.Visible = true;
                adcdInfo1.setData(node.Tag as MisaFen.LHAdcd);
                adcdLinkProject1.setAdcdData(node.Tag as MisaFen.LHAdcd);
                selectType.Text = "行政区划";
            }

            else if (node.Tag is MisaFen.LHGroup && (node.Tag as MisaFen.LHGroup).type == "0")
            {
                adcdInfo1.Visible = false;
                unitInfo1.Visible = true;
                adcdLinkProject1.Visible = true;
                unitInfo1.setData(node.Tag as MisaFen.LHGroup);
                adcdLinkProject1.setGroupData(node.Tag as MisaFen.LHGroup);
                selectType.Text = "单位";

            }
            else if (node.Tag is MisaFen.LHGroup && (node.Tag as MisaFen.LHGroup).type == "1")
            {
                adcdInfo1.Visible = false;
                unitInfo1.Visible = true;
                adcdLinkProject1.Visible = true;
                unitInfo1.setData(node.Tag as MisaFen.LHGroup);
                adcdLinkProject1.setGroupData(node.Tag as MisaFen.LHGroup);
                selectType.Text = "部门";

            }
            else if (node.Tag is MisaFen.LHGroup && (node.Tag as MisaFen.LHGroup).type == "2")
            {
                adcdInfo1.Visible = false;
                unitInfo1.Visible = true;
                adcdLinkProject1.Visible = true;
                unitInfo1.setData(node.Tag as MisaFen.LHGroup);
                adcdLinkProject1.setGroupData(node.Tag as MisaFen.LHGroup);
                selectType.Text = "分组";

            }
            else if (node.Tag is MisaFen.LHGroup && (node.Tag as MisaFen.LHGroup).type == "3")
            {
                adcdInfo1.Visible = false;
                unitInfo1.Visible = true;
                adcdLinkProject1.Visible = true;
                unitInfo1.setData(node.Tag as MisaFen.LHGroup);
                adcdLinkProject1.setGroupData(node.Tag as MisaFen.LHGroup);
                selectType.Text = "河渠";

            }
            else if (node.Tag is MisaFen.LHGroup && (node.Tag as MisaFen.LHGroup).type == "4")
            {
                adcdInfo1.Visible = false;
                unitInfo1.Visible = true;
                adcdLinkProject1.Visible = true;
                unitInfo1.setData(node.Tag as MisaFen.LHGroup);
                adcdLinkProject1.setGroupData(node.Tag as MisaFen.LHGroup);
                selectType.Text = "湖库";

            }
            else if (node.Tag is MisaFen.LHGroup && (node.Tag as MisaFen.LHGroup).type == "5")
            {
                adcdInfo1.Visible = false;
                unitInfo1.Visible = true;
                adcdLinkProject1.Visible = true;
                unitInfo1.setData(node.Tag as MisaFen.LHGroup);
                adcdLinkProject1.setGroupData(node.Tag as MisaFen.LHGroup);
                selectType.Text = "流域";

            }
            else if (node.Tag is MisaFen.LHGroup && (node.Tag as MisaFen.LHGroup).type == "6")
            {
                adcdInfo1.Visible = false;
                unitInfo1.Visible = true;
                adcdLinkProject1.Visible = true;
                unitInfo1.setData(node.Tag as MisaFen.LHGroup);
                adcdLinkProject1.setGroupData(node.Tag as MisaFen.LHGroup);
                selectType.Text = "水系";
            }
        }

        /// <summary>
        /// Hides every panel before the tree is rebuilt, so none keeps showing data from a node of
        /// the old tree; the name and type labels keep their last text.
        /// </summary>
        private void reflashBtn_Click(object sender, EventArgs e)
        {
            adcdInfo1.Visible = false;
            unitInfo1.Visible = false;
            adcdLinkProject1.Visible = false;
            getData();
        }

        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit Dispose; base.Dispose runs in
            // both cases and disposes child controls, including the three panels added in
            // Adcd_Load.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// HideSelection = false keeps the selected node highlighted while the user works in a
        /// panel, and AutoScaleMode.None keeps positions in fixed pixels, so the hard-coded panel
        /// locations in Adcd_Load stay beside the 366-pixel-wide tree.
        /// </summary>
        private void InitializeComponent()
        {
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.selectType = new System.Windows.Forms.Label();
            this.selectedLab = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.reflashBtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // treeView1
            // 
            this.treeView1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.treeView1.HideSelection = false;
            this.treeView1.Location = new Point(0, 30);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new Size(366, 619);
            this.treeView1.TabIndex = 1;
            this.treeView1.AfterSelect += new TreeViewEventHandler(this.treeView1_AfterSelect);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("宋体", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = Color.Green;
            this.label1.Location = new Point(373, 4);
            this.label1.Name = "label1";
            this.label1.Size = new Size(120, 16);
            this.label1.TabIndex = 2;
            this.label1.Text = "当前选中的是：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("宋体", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = Color.Green;
            this.label2.Location = new Point(847, 4);
            this.label2.Name = "label2";
            this.label2.Size = new Size(56, 16);
            this.label2.TabIndex = 3;
            this.label2.Text = "类型：";
            // 
            // selectType
            // 
            this.selectType.AutoSize = true;
            this.selectType.Font = new Font("宋体", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.selectType.ForeColor = Color.DarkGreen;
            this.selectType.Location = new Point(905, 4);
            this.selectType.Name = "selectType";
            this.selectType.Size = new Size(76, 16);
            this.selectType.TabIndex = 4;
            this.selectType.Text = "行政区划";
            // 
            // selectedLab
            // 
            this.selectedLab.AutoSize = true;
            this.selectedLab.Font = new Font("宋体", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.selectedLab.ForeColor = Color.DarkGreen;
            this.selectedLab.Location = new Point(494, 4);
            this.selectedLab.Name = "selectedLab";
            this.selectedLab.Size = new Size(42, 16);
            this.selectedLab.TabIndex = 5;
            this.selectedLab.Text = "中国";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new Font("宋体", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label3.Location = new Point(4, 10);
            this.label3.Name = "label3";
            this.label3.Size = new Size(91, 14);
            this.label3.TabIndex = 8;
            this.label3.Text = "行政区划树：";
            // 
            // reflashBtn
            // 
            this.reflashBtn.Font = new Font("宋体", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.reflashBtn.Location = new Point(291, 3);
            this.reflashBtn.Name = "reflashBtn";
            this.reflashBtn.Size = new Size(75, 23);
            this.reflashBtn.TabIndex = 9;
            this.reflashBtn.Text = "刷新";
            this.reflashBtn.UseVisualStyleBackColor = true;
            this.reflashBtn.Click += new EventHandler(this.reflashBtn_Click);
            // 
            // AdcdManager
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.reflashBtn);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.selectedLab);
            this.Controls.Add(this.selectType);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.treeView1);
            this.Name = "AdcdManager";
            this.Size = new Size(1006, 649);
            this.Load += new EventHandler(this.Adcd_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
