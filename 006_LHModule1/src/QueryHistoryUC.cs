using System;
using System.Drawing;
using System.Windows.Forms;

namespace LHModule1
{
    /// <summary>
    /// 历史轨迹查询面板：选择起止时间后点“查询”，事件参数的gpsid为“gpsid,开始时间,结束时间”；“关闭”隐藏面板并清除轨迹
    /// </summary>
    public class QueryHistoryUC : UserControl
    {
        public string gpsid = "";
        private DateTimePicker dtp_begin = new DateTimePicker();
        private DateTimePicker dtp_end = new DateTimePicker();

        public delegate void ButtonQueryHistoryClickEvent(object sender, LocationEditFormEventArgs e);
        public event ButtonQueryHistoryClickEvent buttonQueryHistoryClickEvent;

        public delegate void ButtonCloseHistoryClickEvent(object sender, EventArgs e);
        public event ButtonCloseHistoryClickEvent buttonCloseHistoryClickEvent;

        public QueryHistoryUC()
        {
            this.Size = new Size(270, 105);
            this.BackColor = Color.White;
            this.BorderStyle = BorderStyle.FixedSingle;
            this.Location = new Point(10, 10);
            //默认查询当天
            this.dtp_begin.Value = DateTime.Today;
            this.dtp_end.Value = DateTime.Today.AddDays(1).AddSeconds(-1);
            addRow("开始时间", this.dtp_begin, "dtp_begin", 8);
            addRow("结束时间", this.dtp_end, "dtp_end", 38);
            Button bt_query = new Button();
            bt_query.Name = "bt_query";
            bt_query.Text = "查询";
            bt_query.SetBounds(100, 70, 70, 25);
            bt_query.Click += new EventHandler(bt_query_Click);
            Button bt_close = new Button();
            bt_close.Name = "bt_close";
            bt_close.Text = "关闭";
            bt_close.SetBounds(185, 70, 70, 25);
            bt_close.Click += new EventHandler(bt_close_Click);
            this.Controls.Add(bt_query);
            this.Controls.Add(bt_close);
        }

        private void addRow(string caption, DateTimePicker picker, string name, int top)
        {
            Label lab = new Label();
            lab.Text = caption;
            lab.SetBounds(8, top + 4, 70, 20);
            picker.Name = name;
            picker.Format = DateTimePickerFormat.Custom;
            picker.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            picker.SetBounds(80, top, 175, 22);
            this.Controls.Add(lab);
            this.Controls.Add(picker);
        }

        private void bt_query_Click(object sender, EventArgs e)
        {
            if (buttonQueryHistoryClickEvent != null)
            {
                buttonQueryHistoryClickEvent(this, new LocationEditFormEventArgs(gpsid + ","
                    + dtp_begin.Value.ToString("yyyy-MM-dd HH:mm:ss") + "," + dtp_end.Value.ToString("yyyy-MM-dd HH:mm:ss")));
            }
        }

        private void bt_close_Click(object sender, EventArgs e)
        {
            if (buttonCloseHistoryClickEvent != null)
            {
                buttonCloseHistoryClickEvent(this, e);
            }
        }
    }
}
