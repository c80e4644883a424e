using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MisaFen;

namespace Solvoria.Module
{
    /// <summary>
    /// 终端的连接信息（LHGpsLink，如视频设备的地址、端口、通道、帐号），列表选中后编辑，"新增"清空后填写。
    /// 保存先提交服务器（取服务器的编号）再写本地。
    /// </summary>
    public class GPSLinkInfo : Form
    {
        private static readonly string[,] fields = {
            { "type", "类型" }, { "pluginType", "插件类型" }, { "remoteIp", "IP地址" }, { "port", "端口" },
            { "channel", "通道" }, { "userid", "用户名" }, { "password", "密码" } };

        private string gpsId;
        private LHGpsLink current;
        private DataGridView grid;
        private TextBox[] inputs = new TextBox[7];
        private Label labOwner;

        public GPSLinkInfo()
        {
            this.Text = "设备连接信息";
            this.Font = new Font("宋体", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = new Size(700, 520);
            labOwner = new Label();
            labOwner.ForeColor = Color.Green;
            labOwner.Location = new Point(10, 8);
            labOwner.Size = new Size(680, 23);
            this.Controls.Add(labOwner);
            grid = new DataGridView();
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.ReadOnly = true;
            grid.MultiSelect = false;
            grid.RowHeadersVisible = false;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.AutoGenerateColumns = false;
            grid.Location = new Point(10, 35);
            grid.Size = new Size(680, 220);
            for (int i = 0; i < 6; i++)
            {
                DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
                column.DataPropertyName = fields[i, 0];
                column.HeaderText = fields[i, 1];
                column.Width = i == 2 ? 160 : 100;
                grid.Columns.Add(column);
            }
            grid.SelectionChanged += new EventHandler(grid_SelectionChanged);
            this.Controls.Add(grid);
            for (int i = 0; i < 7; i++)
            {
                Label lab = new Label();
                lab.Text = fields[i, 1];
                lab.TextAlign = ContentAlignment.MiddleRight;
                lab.Location = new Point(10 + (i % 2) * 340, 270 + (i / 2) * 36);
                lab.Size = new Size(90, 23);
                this.Controls.Add(lab);
                inputs[i] = new TextBox();
                inputs[i].Name = fields[i, 0];
                inputs[i].Location = new Point(105 + (i % 2) * 340, 270 + (i / 2) * 36);
                inputs[i].Size = new Size(220, 23);
                this.Controls.Add(inputs[i]);
            }
            inputs[6].UseSystemPasswordChar = true;
            addButton("新增", 180, new EventHandler(addBtn_Click));
            addButton("保存", 310, new EventHandler(saveBtn_Click));
            addButton("关闭", 440, delegate { Close(); });
        }

        private void addButton(string text, int x, EventHandler click)
        {
            Button btn = new Button();
            btn.Text = text;
            btn.Location = new Point(x, 470);
            btn.Size = new Size(80, 28);
            btn.Click += click;
            this.Controls.Add(btn);
        }

        public void setData(string _gpsId, string owner)
        {
            gpsId = _gpsId;
            labOwner.Text = "设备：" + owner + "（" + gpsId + "）";
            getData();
        }

        private void getData()
        {
            grid.DataSource = ParamSql.Query("select * from lhgpslink where gpsId=@p0 order by linkId+0", gpsId);
            if (grid.Rows.Count == 0)
            {
                addBtn_Click(null, null);
            }
        }

        private void grid_SelectionChanged(object sender, EventArgs e)
        {
            DataRow row = grid.SelectedRows.Count == 0 ? null : StaticUtil.getSelectRow(grid);
            if (row == null)
            {
                return;
            }
            current = new LHGpsLink();
            StaticUtil.instanceObjFromRow(current, row);
            for (int i = 0; i < 7; i++)
            {
                inputs[i].Text = StaticUtil.getDataRowValue(row, fields[i, 0]);
            }
        }

        private void addBtn_Click(object sender, EventArgs e)
        {
            current = null;
            grid.ClearSelection();
            foreach (TextBox ipt in inputs)
            {
                ipt.Text = "";
            }
        }

        private void saveBtn_Click(object sender, EventArgs e)
        {
            if (inputs[2].Text.Trim().Length == 0)
            {
                MessageBox.Show("保存失败！IP地址不能为空。");
                return;
            }
            if (inputs[3].Text.Trim().Length > 0)
            {
                try
                {
                    Convert.ToInt32(inputs[3].Text.Trim());
                }
                catch
                {
                    MessageBox.Show("保存失败！端口不是数字。");
                    return;
                }
            }
            LHGpsLink link = current ?? new LHGpsLink();
            if (current == null)
            {
                link.linkId = "";
                link.gpsId = gpsId;
            }
            for (int i = 0; i < 7; i++)
            {
                typeof(LHGpsLink).GetProperty(fields[i, 0]).SetValue(link, inputs[i].Text.Trim(), null);
            }
            link.modifytm = StaticUtil.getCurrentDate2();
            if (StaticUtil.lhgpsInfo != null)
            {
                link.modifyUserId = StaticUtil.lhgpsInfo.gpsId;
                link.modifyUserName = StaticUtil.lhgpsInfo.owner;
            }
            else
            {
                link.modifyUserId = "-1";
                link.modifyUserName = "服务器";
            }
            string result = SoldeTec.saveOrUpdateInstanceToServer(link, "lhgpslink");
            if (result == null || result.Length == 0)
            {
                MessageBox.Show("提交服务器失败，请重试或联系系统管理员！");
                return;
            }
            link.linkId = result;
            LHSql.SaveInstanceToDB(link, "lhgpslink", "linkId");
            MessageBox.Show("保存成功！");
            getData();
        }
    }
}
