namespace Solvoria.Module
{
    partial class UserTreeManager
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.label3 = new System.Windows.Forms.Label();
            this.reflashBtn = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.listBoxUserTree = new System.Windows.Forms.ListBox();
            this.btnAddNode = new System.Windows.Forms.Button();
            this.btnDelNode = new System.Windows.Forms.Button();
            this.btnSetNode = new System.Windows.Forms.Button();
            this.labelInfo = new System.Windows.Forms.Label();
            this.panelInfo = new System.Windows.Forms.Panel();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnAddRoot = new System.Windows.Forms.Button();
            this.panelInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeView1
            // 
            this.treeView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeView1.HideSelection = false;
            this.treeView1.Location = new System.Drawing.Point(10, 35);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(536, 420);
            this.treeView1.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.Location = new System.Drawing.Point(4, 10);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(105, 14);
            this.label3.TabIndex = 8;
            this.label3.Text = "自定义树列表：";
            // 
            // reflashBtn
            // 
            this.reflashBtn.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.reflashBtn.Location = new System.Drawing.Point(185, 6);
            this.reflashBtn.Name = "reflashBtn";
            this.reflashBtn.Size = new System.Drawing.Size(75, 23);
            this.reflashBtn.TabIndex = 9;
            this.reflashBtn.Text = "刷新";
            this.reflashBtn.UseVisualStyleBackColor = true;
            this.reflashBtn.Click += new System.EventHandler(this.reflashBtn_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAdd.Location = new System.Drawing.Point(7, 463);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 26);
            this.btnAdd.TabIndex = 11;
            this.btnAdd.Text = "新增";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // listBoxUserTree
            // 
            this.listBoxUserTree.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.listBoxUserTree.FormattingEnabled = true;
            this.listBoxUserTree.ItemHeight = 14;
            this.listBoxUserTree.Location = new System.Drawing.Point(7, 35);
            this.listBoxUserTree.Name = "listBoxUserTree";
            this.listBoxUserTree.Size = new System.Drawing.Size(253, 424);
            this.listBoxUserTree.TabIndex = 12;
            this.listBoxUserTree.SelectedIndexChanged += new System.EventHandler(this.listBoxUserTree_SelectedIndexChanged);
            // 
            // btnAddNode
            // 
            this.btnAddNode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAddNode.Location = new System.Drawing.Point(121, 459);
            this.btnAddNode.Name = "btnAddNode";
            this.btnAddNode.Size = new System.Drawing.Size(111, 26);
            this.btnAddNode.TabIndex = 13;
            this.btnAddNode.Text = "添加下级节点";
            this.btnAddNode.UseVisualStyleBackColor = true;
            this.btnAddNode.Click += new System.EventHandler(this.btnAddNode_Click);
            // 
            // btnDelNode
            // 
            this.btnDelNode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDelNode.Location = new System.Drawing.Point(349, 459);
            this.btnDelNode.Name = "btnDelNode";
            this.btnDelNode.Size = new System.Drawing.Size(75, 26);
            this.btnDelNode.TabIndex = 13;
            this.btnDelNode.Text = "删除节点";
            this.btnDelNode.UseVisualStyleBackColor = true;
            this.btnDelNode.Click += new System.EventHandler(this.btnDelNode_Click);
            // 
            // btnSetNode
            // 
            this.btnSetNode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSetNode.Location = new System.Drawing.Point(253, 459);
            this.btnSetNode.Name = "btnSetNode";
            this.btnSetNode.Size = new System.Drawing.Size(75, 26);
            this.btnSetNode.TabIndex = 13;
            this.btnSetNode.Text = "设置节点";
            this.btnSetNode.UseVisualStyleBackColor = true;
            this.btnSetNode.Click += new System.EventHandler(this.btnSetNode_Click);
            // 
            // labelInfo
            // 
            this.labelInfo.AutoSize = true;
            this.labelInfo.Location = new System.Drawing.Point(15, 18);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(287, 14);
            this.labelInfo.TabIndex = 14;
            this.labelInfo.Text = "编辑【主要河湖水系树】，设置区域：云南省";
            // 
            // panelInfo
            // 
            this.panelInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelInfo.Controls.Add(this.labelInfo);
            this.panelInfo.Controls.Add(this.treeView1);
            this.panelInfo.Controls.Add(this.btnDelNode);
            this.panelInfo.Controls.Add(this.btnAddRoot);
            this.panelInfo.Controls.Add(this.btnAddNode);
            this.panelInfo.Controls.Add(this.btnSetNode);
            this.panelInfo.Location = new System.Drawing.Point(266, 0);
            this.panelInfo.Name = "panelInfo";
            this.panelInfo.Size = new System.Drawing.Size(561, 489);
            this.panelInfo.TabIndex = 15;
            // 
            // btnEdit
            // 
            this.btnEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnEdit.Location = new System.Drawing.Point(101, 463);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(75, 26);
            this.btnEdit.TabIndex = 13;
            this.btnEdit.Text = "编辑";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnAddRoot
            // 
            this.btnAddRoot.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAddRoot.Location = new System.Drawing.Point(10, 459);
            this.btnAddRoot.Name = "btnAddRoot";
            this.btnAddRoot.Size = new System.Drawing.Size(90, 26);
            this.btnAddRoot.TabIndex = 13;
            this.btnAddRoot.Text = "添加根节点";
            this.btnAddRoot.UseVisualStyleBackColor = true;
            this.btnAddRoot.Click += new System.EventHandler(this.btnAddRoot_Click);
            // 
            // UserTreeManager
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panelInfo);
            this.Controls.Add(this.listBoxUserTree);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.reflashBtn);
            this.Controls.Add(this.label3);
            this.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Name = "UserTreeManager";
            this.Size = new System.Drawing.Size(830, 493);
            this.Load += new System.EventHandler(this.Adcd_Load);
            this.panelInfo.ResumeLayout(false);
            this.panelInfo.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button reflashBtn;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.ListBox listBoxUserTree;
        private System.Windows.Forms.Button btnAddNode;
        private System.Windows.Forms.Button btnDelNode;
        private System.Windows.Forms.Button btnSetNode;
        private System.Windows.Forms.Label labelInfo;
        private System.Windows.Forms.Panel panelInfo;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Button btnAddRoot;
    }
}
