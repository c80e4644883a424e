/*
 * Uploads a batch of GPS device records to the central server under a role picked by the user. The
 * constructor shows the batch size and fills the role list from the current project's lhrole rows,
 * so StaticUtil.lhproject must be set. Confirming asks the server for the license count of that
 * role and area, and refuses when used plus batch exceeds the total. After the user agrees, it
 * posts the batch as JSON and raises confirmEvent on success.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using MisaFen;
using Newtonsoft.Json;
using System.Web;

namespace Solvoria.Module
{
    public partial class UploadGpsList : Form
    {
        /// <summary>
        /// Raised only after a successful upload, with the selected role id as sender rather than
        /// the form.
        /// </summary>
        public event EventHandler confirmEvent;


        List<LHGpsInfo> gpsinfolist;
        string projectid;

        public UploadGpsList(List<LHGpsInfo> _gpsinfolist, string _projectid)
        {
            InitializeComponent();
            gpsinfolist = _gpsinfolist;
            projectid = _projectid;
            labCount.Text = gpsinfolist.Count.ToString();
            getRoleList();
        }

        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        private void getRoleList()
        {
            // Only roles of type 0 that are not deleted are listed, ordered by sort.
            string str_sql = "select roleId,roleName from lhrole where roleType='0' and projectId='" + EscapeSql(StaticUtil.lhproject.projectId) + "' and delflg='0' order by sort ";
            DataTable dt = LHSql.GetDataTable(str_sql);
            cbRoleList.DataSource = dt;
            cbRoleList.DisplayMember = "roleName";
            cbRoleList.ValueMember = "roleId";
        }

        private void btnConfirm_Click(object sender, EventArgs e)
        {
            if (cbRoleList.SelectedValue == null)
            {
                MessageBox.Show("没有选择角色，请选择！");
                return;
            }

            LHLicense license = getLicense();
            if (license == null)
            {
                MessageBox.Show("上传失败，请重试或联系系统管理员！");
                return;
            }
            // A license with no count skips the limit; e.g. total 100 and used 95 refuse a batch
            // of 6 (101 > 100) but allow 5.
            if (license.count!=null && license.count.Length>0)
            {
                int totalCount = Convert.ToInt32(license.count);
                int usedCount = Convert.ToInt32(license.used);
                if (usedCount + gpsinfolist.Count > totalCount)
                {
                    MessageBox.Show("本区域【" + StaticUtil.dataADCD + "】" + cbRoleList.Text + "授权数量为："
                        + totalCount+ "，已有数量为：" +usedCount+ "，不可再导入" + gpsinfolist.Count + "个" + cbRoleList.Text);
                    return;
                }
            }

            if (MessageBox.Show("确定要上传护林员授权信息吗？上传后，相同IEMI的设备信息将被覆盖。", "系统提示", MessageBoxButtons.YesNo) == DialogResult.No)
            {
                return;
            }

            string url = "http://" + StaticUtil.lhproject.serverForPower + "/SolvoriaCenter/servlet/RegistGPSList";
            // The JSON list is URL-encoded as UTF-8 so it survives form encoding; project and role
            // ids are appended as they are.
            string gpsinfolist_str = JsonConvert.SerializeObject(gpsinfolist);
            gpsinfolist_str = HttpUtility.UrlEncode(gpsinfolist_str, System.Text.Encoding.UTF8);
            string submitString = "gpslist=" + gpsinfolist_str;
            submitString += "&projectid=" + projectid;
            submitString += "&roleid=" + cbRoleList.SelectedValue;
            string result = StaticUtil.requestServlet(url, submitString, false);
            // Null, empty or "servletFalse" means failure; any other reply counts as success.
            if (result == null || result.Length == 0 || result.Equals("servletFalse"))
            {
                MessageBox.Show("上传失败，请重试或联系系统管理员！");
            }
            else
            {
                if (confirmEvent != null)
                {
                    confirmEvent(cbRoleList.SelectedValue, e);
                }
                MessageBox.Show("上传成功！");
            }
        }

        /// <summary>
        /// Returns null on failure, a blank license when the reply starts with "-1", and otherwise
        /// the reply parsed as JSON.
        /// </summary>
        private LHLicense getLicense()
        {
            string url = "http://" + StaticUtil.lhproject.serverForPower + "/SolvoriaCenter/servlet/GetLicenseCount";
            string submitString = "projectid=" + projectid;
            submitString += "&adcd=" + StaticUtil.dataADCD;
            submitString += "&license=" + cbRoleList.SelectedValue;
            string result = StaticUtil.requestServlet(url, submitString, false);
            if (result == null || result.Length == 0 || result.Equals("servletFalse"))
            {
                return null;
            }
            if (result.StartsWith("-1"))
            {
                return new LHLicense();
            }
            else
            {
                return JsonConvert.DeserializeObject<LHLicense>(result);
            }
        }

        /// <summary>
        /// Closes without raising confirmEvent.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
