using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MisaFen;
using MySql.Data.MySqlClient;

namespace LHModule1
{
    /// <summary>
    /// 编辑终端人员信息（姓名、手机、职务、单位）：先提交中心服务器，成功后写入本地lhgpsinfo
    /// </summary>
    public class PeopleInfoForm : Form
    {
        private LHGpsInfo lhgpsinfo;
        private TextBox tb_owner = new TextBox();
        private TextBox tb_ownerPhone = new TextBox();
        private TextBox tb_position = new TextBox();
        private TextBox tb_unit = new TextBox();

        public PeopleInfoForm(string gpsid)
        {
            this.Text = "编辑人员信息";
            this.ClientSize = new Size(320, 185);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            addRow("姓名：", this.tb_owner, "tb_owner", 15);
            addRow("手机：", this.tb_ownerPhone, "tb_ownerPhone", 48);
            addRow("职务：", this.tb_position, "tb_position", 81);
            addRow("单位：", this.tb_unit, "tb_unit", 114);
            Button bt_save = new Button();
            bt_save.Name = "bt_save";
            bt_save.Text = "保存";
            bt_save.SetBounds(225, 150, 75, 25);
            bt_save.Click += new EventHandler(bt_save_Click);
            this.Controls.Add(bt_save);

            DataRow row = getGpsInfoRow(gpsid);
            if (row != null)
            {
                this.lhgpsinfo = (LHGpsInfo)StaticUtil.instanceObjFromRow(new LHGpsInfo(), row);
                this.tb_owner.Text = this.lhgpsinfo.owner;
                this.tb_ownerPhone.Text = this.lhgpsinfo.ownerPhone;
                this.tb_position.Text = this.lhgpsinfo.position;
                this.tb_unit.Text = this.lhgpsinfo.unit;
            }
        }

        /// <summary>
        /// 按gpsid读取本地lhgpsinfo的一行，没有时返回null
        /// </summary>
        internal static DataRow getGpsInfoRow(string gpsid)
        {
            using (MySqlDataAdapter da = new MySqlDataAdapter("select * from lhgpsinfo where gpsId=@gpsid", LHSql.ConnectionString))
            {
                da.SelectCommand.Parameters.AddWithValue("@gpsid", gpsid);
                DataTable dt = new DataTable();
                da.Fill(dt);
                return dt.Rows.Count > 0 ? dt.Rows[0] : null;
            }
        }

        private void addRow(string caption, TextBox box, string name, int top)
        {
            Label lab = new Label();
            lab.Text = caption;
            lab.SetBounds(20, top + 3, 60, 22);
            box.Name = name;
            box.SetBounds(85, top, 215, 22);
            this.Controls.Add(lab);
            this.Controls.Add(box);
        }

        private void bt_save_Click(object sender, EventArgs e)
        {
            if (this.lhgpsinfo == null)
            {
                MessageBox.Show("没有找到此终端的信息！", "系统提示");
                return;
            }
            this.lhgpsinfo.owner = this.tb_owner.Text.Trim();
            this.lhgpsinfo.ownerPhone = this.tb_ownerPhone.Text.Trim();
            this.lhgpsinfo.position = this.tb_position.Text.Trim();
            this.lhgpsinfo.unit = this.tb_unit.Text.Trim();
            this.lhgpsinfo.modifytm = StaticUtil.getCurrentDate2();
            if (StaticUtil.lhgpsInfo != null)
            {
                this.lhgpsinfo.modifyUserId = StaticUtil.lhgpsInfo.gpsId;
                this.lhgpsinfo.modifyUserName = StaticUtil.lhgpsInfo.owner;
            }
            if (string.IsNullOrWhiteSpace(SoldeTec.saveOrUpdateInstanceToServer(this.lhgpsinfo, "lhgpsinfo")))
            {
                MessageBox.Show("提交服务器失败，请重试或联系系统管理员。", "系统提示");
                return;
            }
            LHSql.SaveInstanceToDB(this.lhgpsinfo, "lhgpsinfo", "gpsId");
            MessageBox.Show("保存成功！", "系统提示");
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
