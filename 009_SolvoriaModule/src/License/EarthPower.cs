using System;
using System.Drawing;
using System.Windows.Forms;
using MisaFen;

namespace Solvoria.Module.License
{
    /// <summary>
    /// 框架内地球正式版授权：lhlicense中licenseType为2的记录，一个项目的一个区划一条
    /// （GetLicenseForEarthStatus按项目和区划回答合同名称）。只能在服务器上（未登录终端时）保存。
    /// </summary>
    public class EarthPower : LicensePower
    {
        protected override string licenseType
        {
            get { return "2"; }
        }

        protected override string[,] columns
        {
            get
            {
                return new string[,] { { "adcd", "区划编码" }, { "adcdName", "区划名称" }, { "contractName", "合同名称" },
                    { "contractNo", "合同编号" }, { "powerBeginTime", "授权开始时间" }, { "powerEndTime", "授权结束时间" },
                    { "remark", "备注" }, { "modifytm", "修改时间" } };
            }
        }

        protected override Form createEditForm(LHLicense license)
        {
            if (cbProjectList.SelectedValue == null)
            {
                return null;
            }
            string projectId = cbProjectList.SelectedValue.ToString();
            string projectName = cbProjectList.Text;
            Form form = new Form();
            form.Text = "框架内地球正式版授权设置";
            form.Font = this.Font;
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.MaximizeBox = false;
            form.MinimizeBox = false;
            form.ShowIcon = false;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.ClientSize = new Size(500, 330);
            string[] titles = { "项目", "区划", "合同名称", "合同编号", "授权开始时间", "授权结束时间", "备注" };
            Control[] inputs = new Control[titles.Length];
            for (int i = 0; i < titles.Length; i++)
            {
                Label lab = new Label();
                lab.Text = titles[i];
                lab.TextAlign = ContentAlignment.MiddleRight;
                lab.Location = new Point(10, 15 + i * 36);
                lab.Size = new Size(110, 23);
                form.Controls.Add(lab);
                inputs[i] = i == 4 || i == 5 ? (Control)new DateTimePicker() : new TextBox();
                inputs[i].Location = new Point(125, 15 + i * 36);
                inputs[i].Size = new Size(i == 1 ? 250 : 330, 23);
                form.Controls.Add(inputs[i]);
            }
            inputs[0].Text = projectName;
            inputs[0].Enabled = false;
            inputs[1].Enabled = false;
            string adcd = license == null ? "" : license.id.adcd;
            if (license != null)
            {
                inputs[1].Text = getAdcdName(adcd) + "（" + adcd + "）";
                inputs[2].Text = license.contractName;
                inputs[3].Text = license.contractNo;
                DateTime time;
                if (DateTime.TryParse(license.powerBeginTime, out time)) ((DateTimePicker)inputs[4]).Value = time;
                if (DateTime.TryParse(license.powerEndTime, out time)) ((DateTimePicker)inputs[5]).Value = time;
                inputs[6].Text = license.remark;
            }
            Button adcdBtn = new Button();
            adcdBtn.Text = "选择";
            adcdBtn.Location = new Point(385, 49);
            adcdBtn.Size = new Size(70, 26);
            adcdBtn.Enabled = license == null;
            adcdBtn.Click += delegate
            {
                AdcdSelected selected = new AdcdSelected(projectId, projectName);
                selected.selectEvent += delegate (object sender, EventArgs e)
                {
                    TreeNode node = sender as TreeNode;
                    if (node.Name.Length < 15)
                    {
                        MessageBox.Show("请选择行政区划。");
                        return;
                    }
                    adcd = node.Name;
                    inputs[1].Text = node.Text + "（" + adcd + "）";
                };
                selected.ShowDialog();
            };
            form.Controls.Add(adcdBtn);
            Button saveBtn = new Button();
            saveBtn.Text = "保存";
            saveBtn.Location = new Point(150, 285);
            saveBtn.Size = new Size(80, 28);
            saveBtn.Click += delegate
            {
                if (StaticUtil.lhgpsInfo != null)
                {
                    MessageBox.Show("保存失败！此功能只能在服务器上进行操作。");
                    return;
                }
                if (adcd.Length == 0)
                {
                    MessageBox.Show("保存失败！请选择区划。");
                    return;
                }
                if (inputs[2].Text.Trim().Length == 0)
                {
                    MessageBox.Show("保存失败！请输入合同名称。");
                    return;
                }
                LHLicense lc = license ?? new LHLicense();
                if (license == null)
                {
                    lc.id = new LHLicenseId();
                    lc.id.projectId = projectId;
                    lc.id.adcd = adcd;
                    lc.id.roleOrLicense = "earth";
                }
                lc.licenseType = licenseType;
                lc.count = "1";
                lc.used = lc.used ?? "";
                lc.validaty = "0";
                lc.subFlg = "0";
                lc.contractName = inputs[2].Text.Trim();
                lc.contractNo = inputs[3].Text.Trim();
                lc.contractCount = "1";
                lc.powerBeginTime = ((DateTimePicker)inputs[4]).Value.ToString("yyyy-MM-dd");
                lc.powerEndTime = ((DateTimePicker)inputs[5]).Value.ToString("yyyy-MM-dd");
                lc.remark = inputs[6].Text.Trim();
                lc.modifytm = StaticUtil.getCurrentDate2();
                lc.modifyUserId = "-1";
                lc.modifyUserName = "服务器操作";
                LHSql.SaveInstanceToDB(lc, "lhlicense", new string[] { "projectID", "adcd", "roleOrLicense" });
                MessageBox.Show("保存成功！");
                form.Close();
                getData();
            };
            form.Controls.Add(saveBtn);
            Button closeBtn = new Button();
            closeBtn.Text = "关闭";
            closeBtn.Location = new Point(280, 285);
            closeBtn.Size = new Size(80, 28);
            closeBtn.Click += delegate { form.Close(); };
            form.Controls.Add(closeBtn);
            return form;
        }
    }
}
