using System;
using System.Drawing;
using System.Windows.Forms;
using MisaFen;

namespace Solvoria.Module
{
    /// <summary>
    /// 在开发团队下创建项目：保存到服务器后写入本地lhproject
    /// </summary>
    public class ProjectAdd : Form
    {
        public event EventHandler saveSuccessEvent;
        private string createUnitId;
        private TextBox nameIpt = new TextBox();
        private ComboBox typeCmb = new ComboBox();
        private TextBox pathIpt = new TextBox();
        private CheckBox manualChk = new CheckBox();
        private TextBox remarkIpt = new TextBox();
        private Button saveBtn = new Button();
        private Button cancelBtn = new Button();

        public ProjectAdd()
        {
            this.Text = "创建项目";
            this.ClientSize = new Size(400, 250);
            this.Font = new Font("宋体", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.BackColor = Color.White;
            addRow("项目名称：", nameIpt, 15);
            addRow("项目类型：", typeCmb, 50);
            addRow("程序名称/网址：", pathIpt, 85);
            addRow("备注：", remarkIpt, 155);
            typeCmb.DropDownStyle = ComboBoxStyle.DropDownList;
            typeCmb.Items.AddRange(new object[] { "业务系统", "网页系统" });
            typeCmb.SelectedIndex = 0;
            manualChk.Text = "申请授权需管理员审核";
            manualChk.Checked = true;
            manualChk.AutoSize = true;
            manualChk.Location = new Point(130, 122);
            this.Controls.Add(manualChk);
            saveBtn.Text = "保存";
            saveBtn.Location = new Point(200, 205);
            saveBtn.Size = new Size(80, 28);
            saveBtn.Click += new EventHandler(saveBtn_Click);
            cancelBtn.Text = "取消";
            cancelBtn.Location = new Point(295, 205);
            cancelBtn.Size = new Size(80, 28);
            cancelBtn.Click += new EventHandler(cancelBtn_Click);
            this.Controls.Add(saveBtn);
            this.Controls.Add(cancelBtn);
        }

        private void addRow(string text, Control ipt, int y)
        {
            Label lab = new Label();
            lab.Text = text;
            lab.TextAlign = ContentAlignment.MiddleRight;
            lab.Location = new Point(5, y);
            lab.Size = new Size(120, 24);
            ipt.Location = new Point(130, y);
            ipt.Width = 245;
            this.Controls.Add(lab);
            this.Controls.Add(ipt);
        }

        /// <summary>
        /// 设置创建单位（开发团队编号）
        /// </summary>
        public void setCreateUnitId(string _createUnitId)
        {
            this.createUnitId = _createUnitId;
        }

        private void saveBtn_Click(object sender, EventArgs e)
        {
            if (nameIpt.Text.Trim().Length == 0)
            {
                MessageBox.Show("请输入项目名称！");
                return;
            }
            if (typeCmb.SelectedIndex == 1 && pathIpt.Text.Trim().Length == 0)
            {
                MessageBox.Show("网页系统请输入网页地址！");
                return;
            }
            LHProject server = StaticUtil.lhproject;
            LHProject project = new LHProject();
            project.projectId = "";
            project.projectName = nameIpt.Text.Trim();
            project.projectType = typeCmb.SelectedIndex == 1 ? "2" : "0";
            project.exePath = pathIpt.Text.Trim();
            project.remark = remarkIpt.Text.Trim();
            project.manualAuthFlg = manualChk.Checked ? "1" : "0";
            project.sort = "0";
            project.dbtype = "0";
            project.delFlg = "0";
            project.issueFlg = "0";
            project.serverForInstall = server.serverForInstall;
            project.serverForPower = server.serverForPower;
            project.serverForGpsupload = server.serverForGpsupload;
            project.serverForGisupload = server.serverForGisupload;
            project.serverForSearch = server.serverForSearch;
            project.serverForWeather = server.serverForWeather;
            project.serverForBusiness = server.serverForBusiness;
            project.serverForBackup = server.serverForBackup;
            project.createPerson = StaticUtil.lhgpsInfo.owner;
            project.createPersonId = StaticUtil.lhgpsInfo.gpsId;
            project.createPersonPhone = StaticUtil.lhgpsInfo.ownerPhone;
            project.createUnit = createUnitId;
            project.createTm = StaticUtil.getCurrentDate2();
            project.modifytm = project.createTm;
            project.modifyUserId = StaticUtil.lhgpsInfo.gpsId;
            project.modifyUserName = StaticUtil.lhgpsInfo.owner;

            string id = SoldeTec.saveOrUpdateInstanceToServer(project, "lhproject");
            if (id == null || id.Length == 0)
            {
                MessageBox.Show("提交服务器失败，请重试或联系系统管理员！");
                return;
            }
            project.projectId = id;
            LHSql.SaveInstanceToDB(project, "lhproject", "projectId");
            if (saveSuccessEvent != null)
            {
                saveSuccessEvent(this, e);
            }
            MessageBox.Show("创建项目成功！");
            Close();
        }

        private void cancelBtn_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
