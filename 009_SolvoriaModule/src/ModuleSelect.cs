using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MisaFen;

namespace Solvoria.Module
{
    /// <summary>
    /// 模块选择对话框：模块树（当前项目的模块，没有项目时为全部模块），根节点"模块列表"的moduleID为0。
    /// 选择后触发selectedEvent，sender为选中模块的DataRow（LHModule表的行）。
    /// </summary>
    public class ModuleSelect : Form
    {
        public event EventHandler selectedEvent;
        private TreeView treeView1;

        public ModuleSelect()
        {
            this.Text = "选择模块";
            this.Font = new Font("宋体", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.ClientSize = new Size(400, 540);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            treeView1 = new TreeView();
            treeView1.HideSelection = false;
            treeView1.Location = new Point(0, 0);
            treeView1.Size = new Size(400, 490);
            this.Controls.Add(treeView1);
            Button btn = new Button();
            btn.Text = "选择";
            btn.Location = new Point(160, 500);
            btn.Size = new Size(80, 28);
            btn.Click += new EventHandler(button_Click);
            this.Controls.Add(btn);
            this.Load += new EventHandler(ModuleSelect_Load);
        }

        private void ModuleSelect_Load(object sender, EventArgs e)
        {
            DataTable dt = StaticUtil.lhproject != null
                ? ParamSql.Query("select * from LHModule where projectID=@p0 and delFlg='0' order by sort+0", StaticUtil.lhproject.projectId)
                : ParamSql.Query("select * from LHModule where delFlg='0' order by sort+0");
            if (dt == null)
            {
                return;
            }
            DataRow rootRow = dt.NewRow();
            rootRow["moduleID"] = "0";
            rootRow["moduleName"] = "模块列表";
            TreeNode root = new TreeNode("模块列表");
            root.Name = "0";
            root.Tag = rootRow;
            treeView1.Nodes.Add(root);
            addSubNodes(root, dt);
            root.Expand();
        }

        private void addSubNodes(TreeNode parent, DataTable dt)
        {
            foreach (DataRow row in dt.Rows)
            {
                if (StaticUtil.getDataRowValue(row, "parentID") == parent.Name)
                {
                    TreeNode node = new TreeNode(StaticUtil.getDataRowValue(row, "moduleName"));
                    node.Name = StaticUtil.getDataRowValue(row, "moduleID");
                    node.Tag = row;
                    parent.Nodes.Add(node);
                    // a module listed under itself would never end
                    if (node.Name != parent.Name)
                    {
                        addSubNodes(node, dt);
                    }
                }
            }
        }

        private void button_Click(object sender, EventArgs e)
        {
            if (treeView1.SelectedNode == null)
            {
                MessageBox.Show("未选中任何条目！");
                return;
            }
            if (selectedEvent != null)
            {
                selectedEvent(treeView1.SelectedNode.Tag as DataRow, e);
            }
            Close();
        }
    }
}
