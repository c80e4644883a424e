/*
 * Edits or creates one license record for a project fixed at construction, always with area code
 * "0". The constructor binds the project list, selects and locks the given index, and runs the
 * lookup. Each edit of the license text reruns getHaveData2, which loads the first matching record
 * from manager.licenseList through setData. The validity box and the checkbox keep the value "0"
 * in sync both ways. Saving validates the inputs, fills sourceLicense, writes it to "lhlicense",
 * raises saveSuccessEvent and closes.
 */
using System;
using System.Windows.Forms;
using Solvoria.Module.License;
using MisaFen;

namespace Solvoria.Module
{
    public partial class LicensePowerAdd : Form
    {
        /// <summary>
        /// Raised after the database write and the success message, just before Close, with the
        /// save button's event args.
        /// </summary>
        public event EventHandler saveSuccessEvent;

        /// <summary>
        /// Null until a lookup match, in which case save builds a new record. getHaveData2 never
        /// resets it, so after one match, a later non-matching license text saves through the same
        /// object with the new key values.
        /// </summary>
        private LHLicense sourceLicense;
        public LicensePower manager;
        private string currentAdcd = "";
        private int projectSelectIndex;

        public LicensePowerAdd(LicensePower _manager, int _projectSelectIndex)
        {
            InitializeComponent();
            // The network check applies only when StaticUtil.lhproject is set.
            if (StaticUtil.lhproject != null && !StaticUtil.isNetwork())
            {
                MessageBox.Show("必须有网络才能进行操作，请检查。");
                this.Close();
                return;
            }
            this.manager = _manager;
            this.projectSelectIndex = _projectSelectIndex;
            cbproject2.DataSource = manager.projectList;
            cbproject2.DisplayMember = "projectName";
            cbproject2.ValueMember = "projectID";
            cbproject2.SelectedIndex = _projectSelectIndex;
            // Disabled so the lookup and save always use the project chosen by the caller's index.
            cbproject2.Enabled = false;
            getHaveData2();
        }



        public void setData(LHLicense _lhlicense)
        {
            this.sourceLicense = _lhlicense;

            String l1 = sourceLicense.id.projectId;
            int l3 = Convert.ToInt32(sourceLicense.licenseType);
            this.currentAdcd = sourceLicense.id.adcd;

            // Assigning the text fires iptLicense_TextChanged when it differs from the input, for
            // example input with spaces, so the lookup reruns once and matches the same record.
            this.iptLicense.Text = sourceLicense.id.roleOrLicense;
            this.iptCount2.Text = sourceLicense.count;
            this.iptRemark2.Text = sourceLicense.remark;
            this.iptvalidaty.Text = sourceLicense.validaty;
            // Only the exact text "0" checks the box here; any other value leaves it as it was.
            if (this.iptvalidaty.Text.Equals("0"))
            {
                this.cbYongjiu.Checked = true;
            }
        }

        



        private void cbprojectID_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.currentAdcd = "";
        }

        private void iptLicense_TextChanged(object sender, EventArgs e)
        {
            getHaveData2();
        }

        /// <summary>
        /// Blank text changes nothing. With no match, count and remark are cleared, but validity
        /// and sourceLicense are kept.
        /// </summary>
        void getHaveData2()
        {
            if (iptLicense.Text.Trim().Length == 0)
            {
                return;
            }
            bool flg = false;
            foreach (LHLicense l4 in manager.licenseList)
            {
                // string.Equals against the SelectedValue object matches only when that value is a
                // string with the same text.
                if (l4.id.projectId.Equals(this.cbproject2.SelectedValue) && l4.id.adcd.Equals("0") && l4.id.roleOrLicense.Equals(this.iptLicense.Text.Trim()))
                {
                    setData(l4);
                    flg = true;
                    break;
                }
            }
            if (!flg)
            {
                this.iptCount2.Text = "";
                this.iptRemark2.Text = "";
            }
        }

        /// <summary>
        /// Checks run in order, and the first failure shows a message and returns before
        /// sourceLicense is touched.
        /// </summary>
        private void btnSave2_Click(object sender, EventArgs e)
        {
            if (StaticUtil.lhgpsInfo != null)
            {
                MessageBox.Show("保存失败！此功能只能在服务器上进行操作。");
                return;
            }
            if (this.iptLicense.Text.Trim().Length == 0)
            {
                MessageBox.Show("保存失败！请输入License。");
                return;
            }
            if (this.iptCount2.Text.Trim().Length == 0)
            {
                MessageBox.Show("保存失败！请输入授权数量。");
                return;
            }
            try
            {
                // The parse only validates. "abc" and "99999999999" both throw and are caught, and
                // the stored value is still the trimmed text.
                int t = Convert.ToInt32(this.iptCount2.Text.Trim());
            }
            catch
            {
                MessageBox.Show("保存失败！授权数量不是整数数字。");
                return;
            }
            if (this.iptvalidaty.Text.Trim().Length == 0)
            {
                MessageBox.Show("保存失败！请输入有效期。");
                return;
            }
            try
            {
                int t = Convert.ToInt32(this.iptvalidaty.Text.Trim());
            }
            catch
            {
                MessageBox.Show("保存失败！有效期不是整数数字。");
                return;
            }

            if (sourceLicense == null)
            {
                sourceLicense = new LHLicense();
                sourceLicense.id = new LHLicenseId();
            }
            sourceLicense.id.projectId = this.cbproject2.SelectedValue.ToString();
            // Fixed at "0" to match the lookup filter, so a saved record is found again by
            // getHaveData2.
            sourceLicense.id.adcd = "0";
            sourceLicense.id.roleOrLicense = this.iptLicense.Text.Trim();
            sourceLicense.contractCount = "";
            sourceLicense.contractName = "";
            sourceLicense.contractNo = "";
            sourceLicense.count = this.iptCount2.Text.Trim();
            sourceLicense.licenseType = "1";
            sourceLicense.modifytm = StaticUtil.getCurrentDate2();
            sourceLicense.powerBeginTime = "";
            sourceLicense.powerEndTime = "";
            sourceLicense.remark = iptRemark2.Text.Trim();
            sourceLicense.subFlg = "0";
            sourceLicense.validaty = iptvalidaty.Text.Trim();
            sourceLicense.modifyUserId = "-1";
            sourceLicense.modifyUserName = "服务器操作";
            // projectID, adcd and roleOrLicense are the columns that identify the row.
            LHSql.SaveInstanceToDB(sourceLicense, "lhlicense", new string[] { "projectID", "adcd", "roleOrLicense" });
            MessageBox.Show("保存成功！");
            saveSuccessEvent(this, e);
            Close();
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            // Exact match only: " 0" or "00" unchecks the box.
            if (this.iptvalidaty != null && this.iptvalidaty.Text.Equals("0"))
            {
                this.cbYongjiu.Checked = true;
            }
            else
            {
                this.cbYongjiu.Checked = false;
            }
        }

        private void cbYongjiu_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking leaves the text at "0" until the user edits it.
            if (this.cbYongjiu.Checked)
            {
                this.iptvalidaty.Text = "0";
            }
        }

        private void btnClose2_Click(object sender, EventArgs e)
        {
            this.Close();
        }

    }
}
