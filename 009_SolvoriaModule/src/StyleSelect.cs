using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MisaFen;

namespace Solvoria.Module
{
    /// <summary>
    /// 样式选择对话框：列出LHStyle（0登录界面 1主界面）及其图标，选择后触发selectEvent，sender为选中的DataRow。
    /// </summary>
    public class StyleSelect : Form
    {
        public event EventHandler selectEvent;
        private DataGridView grid;

        public StyleSelect()
        {
            this.Text = "选择样式";
            this.Font = new Font("宋体", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.ClientSize = new Size(760, 480);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            grid = new DataGridView();
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.ReadOnly = true;
            grid.MultiSelect = false;
            grid.RowHeadersVisible = false;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.AutoGenerateColumns = false;
            grid.Location = new Point(0, 0);
            grid.Size = new Size(760, 430);
            grid.RowTemplate.Height = 40;
            addColumn(new DataGridViewImageColumn(), "icon", "图标", 60).ImageLayout = DataGridViewImageCellLayout.Zoom;
            addColumn(new DataGridViewTextBoxColumn(), "styleName", "样式名称", 180);
            addColumn(new DataGridViewTextBoxColumn(), "typeName", "类型", 90);
            addColumn(new DataGridViewTextBoxColumn(), "dllName", "动态库", 160);
            addColumn(new DataGridViewTextBoxColumn(), "className", "类名", 250);
            grid.CellDoubleClick += delegate { select(); };
            this.Controls.Add(grid);
            Button btn = new Button();
            btn.Text = "选择";
            btn.Location = new Point(340, 442);
            btn.Size = new Size(80, 28);
            btn.Click += delegate { select(); };
            this.Controls.Add(btn);
            this.Load += new EventHandler(StyleSelect_Load);
        }

        private T addColumn<T>(T column, string property, string header, int width) where T : DataGridViewColumn
        {
            column.DataPropertyName = property;
            column.HeaderText = header;
            column.Width = width;
            grid.Columns.Add(column);
            return column;
        }

        private void StyleSelect_Load(object sender, EventArgs e)
        {
            DataTable dt = ParamSql.Query("select * from LHStyle where delFlg='0' order by type,sort+0");
            if (dt == null)
            {
                return;
            }
            dt.Columns.Add("icon", typeof(Image));
            dt.Columns.Add("typeName");
            foreach (DataRow row in dt.Rows)
            {
                string sourceId = StaticUtil.getDataRowValue(row, "sourceID");
                Image icon = string.IsNullOrWhiteSpace(sourceId) ? null : StaticUtil.getImageFromSourceID(sourceId);
                row["icon"] = icon ?? new Bitmap(1, 1);
                row["typeName"] = "1".Equals(StaticUtil.getDataRowValue(row, "type")) ? "主界面" : "登录界面";
            }
            grid.DataSource = dt;
        }

        private void select()
        {
            DataRow dr = StaticUtil.getSelectRow(grid);
            if (dr == null)
            {
                MessageBox.Show("没有选中任何条目，请选择！", "系统提示");
                return;
            }
            if (selectEvent != null)
            {
                selectEvent(dr, new EventArgs());
            }
            Close();
        }
    }
}
