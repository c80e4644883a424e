/*
 * A tile control that shows one project's name, creator, unit and icon and lets the current user
 * request access to that project. setData must run before any click handler, because it fills
 * projectData, projectID and serverForInstall from the given LHProject; setProjectList supplies
 * the list that requestPower later hands to createInitProject. Clicking install checks for a
 * configured server, asks for confirmation and fetches a download key from the server. Depending
 * on that key, it either calls requestPower directly or shows the password panel, whose download
 * button calls requestPower once the password matches. requestPower reuses or builds the user's
 * lhgpspower row, stores a new row on the server and locally, then raises saveSuccessEvent.
 */
using MisaFen;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
namespace Solvoria.LoginForm
{
    public partial class SoftIcon : UserControl
    {
        private LHProject projectData;
        /// <summary>
        /// Stays null unless setProjectList is called.
        /// </summary>
        private List<LHProject> projectList;

        private string projectID;
        /// <summary>
        /// Set by installBtn_Click to the decoded key and compared against the typed password in
        /// downloadBtn_Click.
        /// </summary>
        private string downloadKey;
        private string serverForInstall;

        public SoftIcon()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Doubles each single quote so the value stays inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil; null passes through unchanged.
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        /// <summary>
        /// When installFlg is true the install button is hidden.
        /// </summary>
        public void setData(LHProject _row,bool installFlg)
        {
            this.projectData = _row;
            this.projectID = projectData.projectId;
            this.labName.Text = projectData.projectName;
            this.labCreatePerson.Text = "创建人：" + projectData.createPerson;
            this.labCreateUnit.Text = "单位：" + projectData.createUnit;
            string areaId = projectData.sourceId;
            serverForInstall = projectData.serverForInstall;
            // The icon is stored as a Base64 string keyed by sourceId; only a non-empty result
            // replaces the designer's default background image.
            string sql = "select content from lhsource where sourceID='" + SqlEscape(areaId) + "'";
            object obj = LHSql.GetSingleValue(sql);
            if (obj != null && obj.ToString().Length > 0)
            {
                this.btnIcon.BackgroundImage = StaticUtil.Base64StringToImage(obj.ToString());
            }
            if (installFlg)
            {
                this.installBtn.Visible = false;
            }
            // When the current user created the project, the label switches to goldenrod;
            // otherwise it keeps the applied text with the shared label colour.
            if (projectData.createPersonId != null && projectData.createPersonId.Equals(StaticUtil.lhgpsInfo.gpsId))
            {
                this.haveKey.Text = "已上架";
                this.haveKey.ForeColor = System.Drawing.Color.Goldenrod;
            }
            else
            {
                this.haveKey.Text = "已申请";
                this.haveKey.ForeColor = Solvoria.tools.StaticMethod.labelColor;
            }
        }
        public void setProjectList(List<LHProject> _projectList)
        {
            this.projectList = _projectList;
        }

        private void installBtn_Click(object sender, EventArgs e)
        {
            if (serverForInstall == null || serverForInstall.Length == 0)
            {
                MessageBox.Show("此系统没有配置授权服务器信息，不能申请授权！");
                return;
            }
            DialogResult accept = MessageBox.Show("确定要申请授权吗？申请后，系统管理员将审核你的信息。", "系统提示", MessageBoxButtons.YesNo);
            if (accept == DialogResult.No)
            {
                return;
            }
            // "-1" signals a failed fetch, an empty key means no password is required so access is
            // requested at once, and any other value is decoded and the password panel is shown.
            string downProjectKey = SoldeTec.getDownloadProjectKey(projectID);
            if (downProjectKey.Equals("-1"))
            {
                MessageBox.Show("获取安装密码失败，请检查网络是否正常！");
                return;
            }
            if (downProjectKey.Length == 0)
            {
                requestPower();
                return;
            }
            this.inputPassPanel.Visible = true;
            this.downloadKey = Evbeza.Usually.DecodeByKey(downProjectKey, "DECODE_KEY_PLACEHOLDER");
        }

        private void requestPower()
        {
            // An existing row for this user and project is reused as is, with nothing sent to the
            // server.
            string sql = "select * from lhgpspower where gpsId='"+ SqlEscape(StaticUtil.lhgpsInfo.gpsId) + "' and projectId='"+SqlEscape(projectData.projectId)+"'";
            DataTable dt = LHSql.GetDataTable(sql);
            LHGpsPower item = new LHGpsPower();
            if (dt!=null && dt.Rows.Count > 0)
            {
                item = StaticUtil.instanceObjFromRow(item, dt.Rows[0]) as LHGpsPower;
            }
            else
            {
                item.id = new LhgpspowerId();
                item.id.gpsId = StaticUtil.lhgpsInfo.gpsId;
                item.id.projectId = projectData.projectId;
                item.adcd = StaticUtil.lhgpsInfo.adcd;
                item.appList = "";
                item.gpsType = StaticUtil.lhgpsInfo.gpsType;
                // Single values are wrapped in pipes, e.g. adcd 123 becomes |123|.
                item.groupList = "|" + StaticUtil.lhgpsInfo.adcd + "|";
                item.modifytm = StaticUtil.getCurrentDate2();
                // A manualAuthFlg of "0" grants access at once (status "1"); any other value
                // leaves the request pending (status "0") for an administrator.
                if (projectData.manualAuthFlg.Equals("0")) {
                    item.powerStatus = "1";
                }
                else {
                    item.powerStatus = "0";
                }
                item.roleList = "|" + projectData.registDefaultRole + "|";

                if (StaticUtil.lhgpsInfo != null) {
                    item.modifyUserId = StaticUtil.lhgpsInfo.gpsId;
                    item.modifyUserName = StaticUtil.lhgpsInfo.owner;
                }else {
                    item.modifyUserId = "-1";
                    item.modifyUserName = "服务器";
                }

                // A null or empty reply stops here, before the local save and before
                // saveSuccessEvent is raised.
                string updateResult = SoldeTec.saveOrUpdateInstanceToServer(item, "lhgpspower");
                if (updateResult == null || updateResult.Length == 0)
                {
                    MessageBox.Show("提交服务器失败，请重试或联系系统管理员！");
                    return;
                }

                SoldeTec.saveOrUpdateInstanceToServer(StaticUtil.lhgpsInfo, "lhgpsinfo");

                // The local row is keyed by gpsId and projectId.
                LHSql.SaveInstanceToDB(item, "lhgpspower", new string[] {"gpsId","projectId" });
            }
            // Runs for both reused and newly created rows.
            Solvoria.tools.StaticMethod.createInitProject(this.projectList, projectData);
            this.installBtn.Visible = false;
            // The message depends on whether the request was granted at once or still needs an
            // administrator.
            if (item.powerStatus.Equals("1"))
            {
                MessageBox.Show("申请授权成功！请回到主界面进行系统安装。");
            }
            else
            {
                MessageBox.Show("申请授权成功！请回到主界面，并联系此系统的管理员进行授权。");
            }
            if (saveSuccessEvent != null) {
                saveSuccessEvent(this, new EventArgs());
            }
            
        }

        private void downloadBtn_Click(object sender, EventArgs e)
        {
            // Surrounding spaces are trimmed before an exact, case-sensitive match; on a mismatch
            // the field is cleared and the panel stays open.
            string pass = passIpt.Text.Trim();
            if (pass.Equals(this.downloadKey))
            {
                this.inputPassPanel.Visible = false;
                requestPower();
            }
            else
            {
                MessageBox.Show("授权下载密码输入错误，请重试！", "系统提示");
                passIpt.Text = "";
            }
        }
        public event EventHandler saveSuccessEvent;

        private void cancelBtn_Click(object sender, EventArgs e)
        {
            // Only hides the panel and clears the input; a later install click fetches the key
            // again.
            this.inputPassPanel.Visible = false;
            passIpt.Text = "";
        }
    }
}
