using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MisaFen;
using Newtonsoft.Json;

namespace Solvoria.Module
{
    /// <summary>
    /// 模块权限设置：角色主模块及其下级模块的树，为每个模块填写权限值（模块自行解释，
    /// 由StaticUtil.getModulePower读取）。确定后modulesPower为List&lt;LHKeyValue&gt;（key为模块ID）的JSON，
    /// 关闭不保存时为null。
    /// </summary>
    public class TreePower : Form
    {
        public string modulesPower;

        private string moduleID;
        private Dictionary<string, string> powers = new Dictionary<string, string>();
        private TreeView treeView1;
        private TextBox iptPower;
        private Label labModule;

        public TreePower(string _moduleID, LHPower power)
        {
            moduleID = _moduleID;
            if (power != null && !string.IsNullOrWhiteSpace(power.modulesPower))
            {
                try
                {
                    foreach (LHKeyValue kv in JsonConvert.DeserializeObject<List<LHKeyValue>>(power.modulesPower))
                    {
                        powers[kv.key] = kv.value;
                    }
                }
                catch
                {
                }
            }
            this.Text = "模块权限设置";
            this.Font = new Font("宋体", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = new Size(700, 500);
            treeView1 = new TreeView();
            treeView1.HideSelection = false;
            treeView1.Location = new Point(0, 0);
            treeView1.Size = new Size(300, 500);
            treeView1.AfterSelect += new TreeViewEventHandler(treeView1_AfterSelect);
            this.Controls.Add(treeView1);
            labModule = new Label();
            labModule.Location = new Point(310, 10);
            labModule.Size = new Size(380, 23);
            this.Controls.Add(labModule);
            Label tip = new Label();
            tip.Text = "权限值（模块通过StaticUtil.getModulePower()获取）：";
            tip.Location = new Point(310, 40);
            tip.Size = new Size(380, 23);
            this.Controls.Add(tip);
            iptPower = new TextBox();
            iptPower.Multiline = true;
            iptPower.ScrollBars = ScrollBars.Vertical;
            iptPower.Location = new Point(310, 66);
            iptPower.Size = new Size(380, 370);
            iptPower.Enabled = false;
            iptPower.TextChanged += new EventHandler(iptPower_TextChanged);
            this.Controls.Add(iptPower);
            Button okBtn = new Button();
            okBtn.Text = "确定";
            okBtn.Location = new Point(400, 455);
            okBtn.Size = new Size(80, 28);
            okBtn.Click += new EventHandler(okBtn_Click);
            this.Controls.Add(okBtn);
            Button closeBtn = new Button();
            closeBtn.Text = "关闭";
            closeBtn.Location = new Point(520, 455);
            closeBtn.Size = new Size(80, 28);
            closeBtn.Click += delegate { Close(); };
            this.Controls.Add(closeBtn);
            this.Load += new EventHandler(TreePower_Load);
        }

        private void TreePower_Load(object sender, EventArgs e)
        {
            DataTable dt = ParamSql.Query("select moduleID,moduleName from LHModule where moduleID=@p0", moduleID);
            if (dt == null || dt.Rows.Count == 0)
            {
                MessageBox.Show("模块不存在，请重新选择！");
                return;
            }
            TreeNode root = new TreeNode(StaticUtil.getDataRowValue(dt.Rows[0], "moduleName"));
            root.Name = moduleID;
            treeView1.Nodes.Add(root);
            addSubNodes(root, 0);
            treeView1.ExpandAll();
            treeView1.SelectedNode = root;
        }

        private void addSubNodes(TreeNode parent, int depth)
        {
            DataTable dt = ParamSql.Query("select moduleID,moduleName from LHModule where parentID=@p0 and delFlg='0' order by sort+0", parent.Name);
            if (dt == null || depth > 20)
            {
                return;
            }
            foreach (DataRow row in dt.Rows)
            {
                TreeNode node = new TreeNode(StaticUtil.getDataRowValue(row, "moduleName"));
                node.Name = StaticUtil.getDataRowValue(row, "moduleID");
                parent.Nodes.Add(node);
                addSubNodes(node, depth + 1);
            }
        }

        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            labModule.Text = "模块：" + e.Node.Text + "（" + e.Node.Name + "）";
            string value;
            iptPower.Text = powers.TryGetValue(e.Node.Name, out value) ? value : "";
            iptPower.Enabled = true;
        }

        private void iptPower_TextChanged(object sender, EventArgs e)
        {
            if (treeView1.SelectedNode != null)
            {
                powers[treeView1.SelectedNode.Name] = iptPower.Text;
            }
        }

        private void okBtn_Click(object sender, EventArgs e)
        {
            List<LHKeyValue> list = new List<LHKeyValue>();
            foreach (KeyValuePair<string, string> pair in powers)
            {
                if (!string.IsNullOrWhiteSpace(pair.Value))
                {
                    LHKeyValue kv = new LHKeyValue();
                    kv.key = pair.Key;
                    kv.value = pair.Value;
                    list.Add(kv);
                }
            }
            modulesPower = JsonConvert.SerializeObject(list);
            Close();
        }
    }
}
