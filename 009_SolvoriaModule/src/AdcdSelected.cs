/*
 * Dialog that lists a tree filled by StaticUtil for one project and passes the chosen node to
 * selectEvent subscribers. The tree is filled on Load through the virtual getData, so a subclass
 * can replace the fill. If the fill returns null, the form shows a message and closes.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using MisaFen;
using System.Drawing.Drawing2D;

namespace Solvoria.Module
{
    public class AdcdSelected : Form
    {
        EventHandler selectHandler;//用于通知界面刷新信息
        string projectID;
        string projectIDKey;
        private IContainer components;
        protected TreeView treeView1;
        protected Label labPorjectName;
        private Button button1;

        /// <summary>
        /// 传入项目编号
        /// </summary>
        /// <param name="_projectID"></param>
        /// <param name="_projectName"></param>
        public AdcdSelected(string _projectID,string _projectName)
        {
            InitializeComponent(); //初始化
            projectID = _projectID;
            // The id wrapped in pipes, e.g. "P7" becomes "|P7|".
            projectIDKey = "|" + projectID + "|";
            labPorjectName.Text = _projectName;
        }

        #region   Event_Handle
        
        void ProjectTree_Load(object sender, EventArgs e)
        {
            getData();
        }
        #endregion
        #region   GetData
        protected virtual void getData()
        {
           
            TreeNode tmp = StaticUtil.setLhAdcdTreeData(treeView1, "1110001","111000",
                "00000000", projectID, "000000000000000", 7, false,"",true);
            // A null root means nothing was loaded; the dialog then closes from inside its own
            // Load handler.
            if (tmp == null)
            {
                MessageBox.Show("此系统不带行政区划关联信息！");
                Close();
            }
            
        }

        #endregion
      
        #region   通知项目树更新事件

        
        public event EventHandler selectEvent
        {
            add { selectHandler += value; }
            remove { selectHandler -= value; }
        }

        #endregion

        private void button1_Click(object sender, EventArgs e)
        {
            if (treeView1.SelectedNode == null)
            {
                MessageBox.Show("未选中任何条目！");
                return;
            }
            // Subscribers get the selected TreeNode as sender rather than the button, and then the
            // dialog closes; with no selection the method returns early and the dialog stays open.
            selectHandler(treeView1.SelectedNode, e);
            Close();
           
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.labPorjectName = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // treeView1
            // 
            this.treeView1.HideSelection = false;
            this.treeView1.ItemHeight = 20;
            this.treeView1.Location = new Point(0, 37);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new Size(424, 514);
            this.treeView1.TabIndex = 2;
            // 
            // labPorjectName
            // 
            this.labPorjectName.Font = new Font("宋体", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.labPorjectName.ForeColor = Color.Green;
            this.labPorjectName.ImageAlign = ContentAlignment.MiddleLeft;
            this.labPorjectName.Location = new Point(0, 7);
            this.labPorjectName.Name = "labPorjectName";
            this.labPorjectName.Size = new Size(424, 27);
            this.labPorjectName.TabIndex = 6;
            this.labPorjectName.Text = "森林防火指挥系统";
            this.labPorjectName.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // button1
            // 
            this.button1.Location = new Point(160, 557);
            this.button1.Name = "button1";
            this.button1.Size = new Size(75, 23);
            this.button1.TabIndex = 7;
            this.button1.Text = "选择";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // AdcdSelected
            // 
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(424, 585);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.labPorjectName);
            this.Controls.Add(this.treeView1);
            this.Font = new Font("宋体", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AdcdSelected";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "软件行政区划结构";
            this.Load += new EventHandler(this.ProjectTree_Load);
            this.ResumeLayout(false);
        }
    }

}
