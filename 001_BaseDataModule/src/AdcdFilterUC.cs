using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MisaFen;

namespace BaseDataModule
{
    /// <summary>
    /// 地图上的行政区划筛选：列出图层数据所在的下级行政区划，查询时把选中的区划交给订阅者
    /// </summary>
    public class AdcdFilterUC : UserControl
    {
        public delegate void ButtonQueryClickEvent(object sender, AdcdFilterEventArgs e);

        public event ButtonQueryClickEvent buttonQueryClickEvent;

        private ComboBox cb_adcd = new ComboBox();
        private Button btn_cx = new Button();

        public AdcdFilterUC()
        {
            this.Size = new Size(280, 30);
            this.Location = new Point(10, 10);
            this.BackColor = Color.White;
            this.cb_adcd.Name = "cb_adcd";
            this.cb_adcd.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cb_adcd.SetBounds(4, 4, 200, 22);
            this.btn_cx.Name = "btn_cx";
            this.btn_cx.Text = "查询";
            this.btn_cx.SetBounds(210, 3, 64, 24);
            this.btn_cx.Click += new EventHandler(btn_cx_Click);
            this.Controls.Add(this.cb_adcd);
            this.Controls.Add(this.btn_cx);
        }

        /// <summary>
        /// 按表中数据列出本级（全部）和下级行政区划并显示
        /// </summary>
        public void showUC(string tableName)
        {
            DataTable items = new DataTable();
            items.Columns.Add("adcd", typeof(string));
            items.Columns.Add("name", typeof(string));
            items.Rows.Add(StaticUtil.dataADCD, "全部");
            string filter = StaticUtil.getFilterAdcd(StaticUtil.dataADCD);
            int subLength = getSubLength(filter.Length);
            if (subLength > filter.Length)
            {
                string sql = "select distinct substr(adcd,1," + subLength + ") from " + PgsqlHelper.quoteIdentifier(tableName) + " where flag=0 and adcd like @a || '%' order by 1";
                foreach (DataRow row in PostgisSqlUtil.query(sql, "a", filter).Rows)
                {
                    string adcd = StaticUtil.get15Adcd(row[0].ToString());
                    string name = StaticUtil.getAdcdNameByProject(adcd, StaticUtil.softID);
                    items.Rows.Add(adcd, string.IsNullOrEmpty(name) ? adcd : name);
                }
            }
            this.cb_adcd.DisplayMember = "name";
            this.cb_adcd.ValueMember = "adcd";
            this.cb_adcd.DataSource = items;
            this.Show();
        }

        /// <summary>
        /// 下级行政区划编码的有效位数：省2、市4、县6、乡9、村12、组15
        /// </summary>
        private static int getSubLength(int length)
        {
            int[] lengths = { 2, 4, 6, 9, 12, 15 };
            foreach (int l in lengths)
            {
                if (l > length)
                {
                    return l;
                }
            }
            return length;
        }

        private void btn_cx_Click(object sender, EventArgs e)
        {
            if (this.cb_adcd.SelectedValue != null && this.buttonQueryClickEvent != null)
            {
                this.buttonQueryClickEvent(this, new AdcdFilterEventArgs(this.cb_adcd.SelectedValue.ToString()));
            }
        }
    }

    /// <summary>
    /// 筛选查询的行政区划
    /// </summary>
    public class AdcdFilterEventArgs : EventArgs
    {
        public string Adcd { get; private set; }

        public AdcdFilterEventArgs(string adcd)
        {
            this.Adcd = adcd;
        }
    }
}
