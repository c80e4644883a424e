using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MisaFen;

namespace Solvoria.Module
{
    /// <summary>
    /// 项目列表（LHProject）。setEditFlg(false)为选择模式：显示"选择"按钮，选中后触发selectEvent，
    /// sender为选中项目的DataRow。
    /// </summary>
    public class ProjectManager : UserControl
    {
        public event EventHandler selectEvent;
        private DataGridView dataGridView1;
        private Button selectBtn;

        public ProjectManager()
        {
            this.Font = new Font("宋体", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.Size = new Size(984, 571);
            dataGridView1 = new DataGridView();
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.AllowUserToDeleteRows = false;
            dataGridView1.ReadOnly = true;
            dataGridView1.MultiSelect = false;
            dataGridView1.RowHeadersVisible = false;
            dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridView1.AutoGenerateColumns = false;
            dataGridView1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dataGridView1.Location = new Point(3, 3);
            dataGridView1.Size = new Size(978, 527);
            addColumn("projectID", "项目编号", 150);
            addColumn("projectName", "项目名称", 250);
            addColumn("typeName", "类型", 90);
            addColumn("sort", "排序序号", 80);
            addColumn("serverForPower", "服务器", 180);
            addColumn("remark", "说明", 220);
            dataGridView1.CellDoubleClick += delegate { if (selectBtn.Visible) select(); };
            this.Controls.Add(dataGridView1);
            selectBtn = new Button();
            selectBtn.Anchor = AnchorStyles.Bottom;
            selectBtn.Text = "选择";
            selectBtn.Location = new Point(452, 538);
            selectBtn.Size = new Size(80, 27);
            selectBtn.Visible = false;
            selectBtn.Click += delegate { select(); };
            this.Controls.Add(selectBtn);
            this.Load += new EventHandler(ProjectManager_Load);
        }

        private void addColumn(string property, string header, int width)
        {
            DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
            column.DataPropertyName = property;
            column.HeaderText = header;
            column.Width = width;
            dataGridView1.Columns.Add(column);
        }

        public void setEditFlg(bool editFlg)
        {
            selectBtn.Visible = !editFlg;
        }

        private void ProjectManager_Load(object sender, EventArgs e)
        {
            DataTable dt = ParamSql.Query("select * from lhproject where delFlg='0' order by projectType,sort+0");
            if (dt == null)
            {
                return;
            }
            dt.Columns.Add("typeName");
            string[] typeNames = { "系统", "APP", "网页系统" };
            foreach (DataRow row in dt.Rows)
            {
                int type;
                string projectType = StaticUtil.getDataRowValue(row, "projectType");
                row["typeName"] = int.TryParse(projectType, out type) && type >= 0 && type < typeNames.Length ? typeNames[type] : projectType;
            }
            dataGridView1.DataSource = dt;
        }

        private void select()
        {
            DataRow dr = StaticUtil.getSelectRow(dataGridView1);
            if (dr == null)
            {
                MessageBox.Show("没有选中任何条目，请选择！", "系统提示");
                return;
            }
            if (selectEvent != null)
            {
                selectEvent(dr, new EventArgs());
            }
        }
    }
}
