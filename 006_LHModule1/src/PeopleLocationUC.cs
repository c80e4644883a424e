using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace LHModule1
{
    /// <summary>
    /// 鼠标停在点位上时显示的信息面板：名称、电话、单位和经纬度
    /// </summary>
    public class PeopleLocationUC : UserControl
    {
        private Label lb_info = new Label();

        public PeopleLocationUC()
        {
            this.Size = new Size(220, 90);
            this.BackColor = Color.FromArgb(225, 231, 243);
            this.BorderStyle = BorderStyle.FixedSingle;
            this.Visible = false;
            this.lb_info.Name = "lb_info";
            this.lb_info.Dock = DockStyle.Fill;
            this.lb_info.Padding = new Padding(5);
            this.Controls.Add(this.lb_info);
        }

        public void setUCInfo(string gpsid)
        {
            DataRow row = PeopleInfoForm.getGpsInfoRow(gpsid);
            if (row == null)
            {
                this.lb_info.Text = "没有找到此终端的信息";
                return;
            }
            this.lb_info.Text = "名称：" + row["owner"] + "\n电话：" + row["ownerPhone"] + "\n单位：" + row["unit"]
                + "\n经度：" + row["lon"] + "\n纬度：" + row["lat"];
        }
    }
}
