/*
 * Edits one per-role quota record, keyed by project, area code and role: count, contract fields,
 * validity dates, remark, and a flag for including lower-level areas. The constructor binds the
 * project and terminal-type lists and builds the role list. setData fills the form from an
 * existing record. Picking an area or role looks up a matching record in manager.licenseList and
 * loads it through setFinalData, or clears the inputs. sourceLicense is the record that whichever
 * path ran last left behind, and saveBtn_Click writes into it, sends it to the server or local
 * database, raises saveSuccessEvent and closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MisaFen;
using Solvoria.Module.License;

namespace Solvoria.Module
{
    /// <summary>
    ///角色数量授权
    /// </summary>
    public partial class UserCountPowerAdd : System.Windows.Forms.Form
    {
        //添加成功则触发
        public event EventHandler saveSuccessEvent;

        /// <summary>
        /// Record being edited; null until setData, setFinalData or a save assigns it. A record
        /// loaded by a role lookup replaces it, so that loaded object is the one a later save
        /// overwrites.
        /// </summary>
        LHLicense sourceLicense;

        public UserCountPower manager;

        /// <summary>
        /// Area code taken from setData or the area dialog; null or empty stops both the record
        /// lookup and saving.
        /// </summary>
        private String currentAdcd;
        private int projectSelectIndex;
        /// <summary>
        /// When a project is loaded but there is no network, the form shows a message, closes and
        /// returns before any list is bound.
        /// </summary>
        public UserCountPowerAdd( Solvoria.Module.License.UserCountPower _manager, int _projectSelectIndex)
        {
            InitializeComponent();
            //必须有网络
            if (StaticUtil.lhproject != null && !StaticUtil.isNetwork())
            {
                System.Windows.Forms.MessageBox.Show("必须有网络才能进行操作，请检查。");
                this.Close();
                return;
            }
            manager = _manager;
            projectSelectIndex = _projectSelectIndex;

           this.cbproject1.DataSource = this.manager.projectList;
           this.cbproject1.DisplayMember = "projectName";
            this.cbproject1.ValueMember = "projectID"; 
            // Changing the index can raise cbprojectID_SelectedIndexChanged, which clears the area
            // and rebuilds the roles; the combo is then disabled so the project stays the one
            // passed in.
            this.cbproject1.SelectedIndex = _projectSelectIndex;

            this.cbproject1.Enabled = false;

            // Selecting index 0 can raise cbgpsType_SelectedIndexChanged; this combo's index, as
            // text, is what getRoleList compares with each role's roleType, so index 0 keeps roles
            // whose roleType is "0".
            this.cbgpsType.DataSource = StaticUtil.terminalList;
            this.cbgpsType.SelectedIndex = 0;

            this.cbSubFlg.Checked = true;

            getRoleList();
        }

        public void setData(MisaFen.LHLicense _lhlicense )
        {
            sourceLicense = _lhlicense;

            String l_licenseType = sourceLicense.licenseType;
            int licenseType = Convert.ToInt32(l_licenseType);
           
            currentAdcd = sourceLicense.id.adcd;

            this.iptAdcd.Text = manager.getAdcdNameByLicense(sourceLicense);

            String roleId = sourceLicense.id.roleOrLicense;
             
            // Finds the record's role to set the terminal type, e.g. roleType "2" selects index 2,
            // which through its change handler rebuilds the role list.
            foreach ( MisaFen.LHRole row in this.manager.roleList)
            {
                if (row.roleId.Equals(roleId))
                {
                    this.cbgpsType.SelectedIndex = Convert.ToInt32(row.roleType);
                    break;
                }
            }
            this.iptCount.Text = sourceLicense.count;
            this.iptRemark.Text = sourceLicense.remark;

            this.iptcontractCount.Text = sourceLicense.contractCount;
            this.iptcontractName.Text = sourceLicense.contractName;
            this.iptcontractNo.Text = sourceLicense.contractNo;

            if (!String.IsNullOrWhiteSpace(sourceLicense.powerBeginTime))
            {
                // Dates are stored as yyyy-MM-dd text, the format saveBtn_Click writes; midnight
                // is appended before parsing, and a blank value leaves the picker as it was.
                this.dtpowerBeginTime.Value =DateTime.Parse(sourceLicense.powerBeginTime + " 00:00:00");
            }
            if (!String.IsNullOrWhiteSpace(sourceLicense.powerEndTime))
            {
                this.dtpowerEndTime.Value = DateTime.Parse(sourceLicense.powerEndTime + " 00:00:00");
            }
            String subFlg = sourceLicense.subFlg;
            // Only "0" clears the checkbox; any other value checks it.
            if (subFlg.Equals("0"))
            {
                this.cbSubFlg.Checked = false;
            }
            else
            {
                this.cbSubFlg.Checked = true;
            }
            // Runs after sourceLicense is set so getRoleList can reselect this record's role in
            // the rebuilt list.
            getRoleList();
        }
        /// <summary>
        /// 项目改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbprojectID_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.iptAdcd.Text = "";
            currentAdcd = "";
            
            getRoleList();
        }
        /// <summary>
        /// 角色选择变化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbroleID_SelectedIndexChanged(object sender, EventArgs e)
        {
            getHaveRoleData();
        }

        /// <summary>
        /// Acts only when project, area and role are all chosen. It loads the first record matching
        /// all three keys through setFinalData; with no match it clears the text inputs and the
        /// checkbox, while the dates and sourceLicense keep their previous values.
        /// </summary>
        private void getHaveRoleData()
        {
            if (cbproject1.SelectedIndex < 0)
            {
                return;
            }
            if (currentAdcd == null || currentAdcd.Length == 0)
            {
                return;
            }
            if (cbroleID.SelectedIndex < 0)
            {
                return;
            }
            Boolean f = false;
            foreach (MisaFen.LHLicense data in manager.licenseList)
            {
                if (data.id.projectId.Equals(cbproject1.SelectedValue) && data.id.adcd.Equals(currentAdcd) && data.id.roleOrLicense.Equals(cbroleID.SelectedValue))
                {
                    setFinalData(data);
                    f = true;
                    break;
                }
            }
            if (!f)
            {
                this.iptCount.Text = "";
                this.iptRemark.Text = "";
                this.iptcontractCount.Text = "";
                this.iptcontractName.Text = "";
                this.iptcontractNo.Text = "";
                this.cbSubFlg.Checked = false;
            }

        }

        /// <summary>
        /// Same field filling as setData, but it leaves area, terminal type and role untouched and
        /// does not rebuild the role list, so a role change can call it without re-binding the role
        /// combo.
        /// </summary>
        public void setFinalData(MisaFen.LHLicense _lhlicense)
        {
            sourceLicense = _lhlicense;
              this.iptCount.Text = sourceLicense.count;
            this.iptRemark.Text = sourceLicense.remark;

            this.iptcontractCount.Text = sourceLicense.contractCount;
            this.iptcontractName.Text = sourceLicense.contractName;
            this.iptcontractNo.Text = sourceLicense.contractNo;

            if (!String.IsNullOrWhiteSpace(sourceLicense.powerBeginTime))
            {
                this.dtpowerBeginTime.Value = DateTime.Parse(sourceLicense.powerBeginTime + " 00:00:00");
            }
            if (!String.IsNullOrWhiteSpace(sourceLicense.powerEndTime))
            {
                this.dtpowerEndTime.Value = DateTime.Parse(sourceLicense.powerEndTime + " 00:00:00");
            }
            String subFlg = sourceLicense.subFlg;
            if (subFlg.Equals("0"))
            {
                this.cbSubFlg.Checked = false;
            }
            else
            {
                this.cbSubFlg.Checked = true;
            }
            
        }

 
        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void saveBtn_Click(object sender, EventArgs e)
        {
            // Checks run in order (area, role, count), and the first failure shows its message and
            // returns without writing anything.
            if (currentAdcd == null || currentAdcd.Length == 0)
            {
                MessageBox.Show("保存失败！请选择区域。");
                return;
            }
            if (cbroleID.SelectedIndex < 0)
            {
                MessageBox.Show("保存失败！请选择角色。");
                return;
            }
            if (iptCount.Text.Trim().Length == 0)
            {
                MessageBox.Show("保存失败！请输入授权数量。");
                return;
            }
            try
            {
                // The result is discarded; this only tests that the trimmed text parses as Int32,
                // e.g. "12" passes while "1.5" or "abc" fail. The trimmed text itself is what gets
                // stored.
                Convert.ToInt32(iptCount.Text.Trim());
            }
            catch
            {
                MessageBox.Show("保存失败！授权数量不是整数数字。");
                return;
            }
           
       

            // With no loaded record a new one is built, including its key object, before the key
            // fields are filled below.
            if (sourceLicense == null)
            {
                sourceLicense = new LHLicense();
                sourceLicense.id = new LHLicenseId();
            }
            sourceLicense.id.projectId = cbproject1.SelectedValue.ToString();
            sourceLicense.id.adcd = currentAdcd;
            sourceLicense.id.roleOrLicense = cbroleID.SelectedValue.ToString();
            sourceLicense.contractCount = iptcontractCount.Text.Trim();
            sourceLicense.contractName = iptcontractName.Text.Trim();
            sourceLicense.contractNo = iptcontractNo.Text.Trim();
            
            sourceLicense.count = iptCount.Text.Trim();
            // Every save sets licenseType and validaty to "0", whatever the record held before.
            sourceLicense.licenseType = "0";
 
            sourceLicense.modifytm = StaticUtil.getCurrentDate2();

            // Written as yyyy-MM-dd so setData and setFinalData can parse them back.
            sourceLicense.powerBeginTime = dtpowerBeginTime.Value.ToString("yyyy-MM-dd");
            sourceLicense.powerEndTime = dtpowerEndTime.Value.ToString("yyyy-MM-dd");
            sourceLicense.remark = iptRemark.Text.Trim();

            sourceLicense.subFlg = "0";
            if (cbSubFlg.Checked)
            {
                sourceLicense.subFlg = "1";
            }
            sourceLicense.validaty = "0";
            // With lhgpsInfo present the record goes to the server, and an empty or null reply
            // aborts with the form still open and no event raised. Without it the record is
            // written to the local database under modifier "-1", keyed on projectID, adcd and
            // roleOrLicense.
            if (StaticUtil.lhgpsInfo != null)
            {
                sourceLicense.modifyUserId = StaticUtil.lhgpsInfo.gpsId;

                sourceLicense.modifyUserName = StaticUtil.lhgpsInfo.owner;
                String datas = SoldeTec.saveOrUpdateInstanceToServer(sourceLicense, "lhlicense");
                if (datas == null || datas.Length == 0)
                {
                    MessageBox.Show("提交服务器失败，请重试或联系系统管理员！");
                    return;
                }
            }
            else {
                sourceLicense.modifyUserId = "-1";
                sourceLicense.modifyUserName = "服务器";
                LHSql.SaveInstanceToDB(sourceLicense, "lhlicense", new String[] { "projectID", "adcd", "roleOrLicense" });
            }
   
            MessageBox.Show("保存成功！");
            saveSuccessEvent(this, e);
            this.Close();
        }


        private void closeBtn_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void cbgpsType_SelectedIndexChanged(object sender, EventArgs e)
        {
            getRoleList();
        }
        /// <summary>
        /// Keeps roles of the selected project whose roleType equals the terminal combo index as
        /// text and whose delFlg is "0"; nothing happens while no project is selected.
        /// </summary>
        private void getRoleList()
        {
            if (cbproject1.SelectedValue == null)
            {
                return;
            }
            String projectId = cbproject1.SelectedValue.ToString();
            List<MisaFen.LHRole> data = new List<MisaFen.LHRole>();
            foreach (MisaFen.LHRole row in manager.roleList)
            {
                if (row.projectId.Equals(projectId))
                {
                    //终端类型要一致
                    if (row.roleType.Equals(cbgpsType.SelectedIndex.ToString())
                        &&row.delFlg.Equals("0"))
                    {
                        data.Add(row);
                    } 
                }
            }
            this.cbroleID.DisplayMember = "roleName";
            this.cbroleID.ValueMember = "roleID"; 
           
            // binding selects the first role, whose quota (if any) then replaces sourceLicense
            LHLicense wanted = sourceLicense;
            this.cbroleID.DataSource = data;
            // If the wanted role survives the filter, selecting it runs the lookup again for that
            // role; otherwise the selection the binding made stays.
            if (wanted != null)
            {
                for (int i = 0; i < data.Count; i++)
                {
                    LHRole row = data[i];
                    if (row.roleId.Equals(wanted.id.roleOrLicense))
                    {
                        this.cbroleID.SelectedIndex = i;
                        break;
                    }

                }
            }
        }
        private void btnAdcd_Click(object sender, EventArgs e)
        {
            // Opens the area picker modally with the project's id and name; the chosen node comes
            // back through selectEvent.
            AdcdSelected selected = new AdcdSelected(this.cbproject1.SelectedValue.ToString(), this.cbproject1.Text);
            selected.selectEvent += new EventHandler(adcdSelect_selectEvent);
            selected.ShowDialog();
        }
        private void adcdSelect_selectEvent(object sender, EventArgs e)
        {
            // The node's Name is taken as the area code; names shorter than 15 characters are
            // rejected with a message and leave the current area unchanged.
            TreeNode node = sender as TreeNode;
            String d =  node.Name;
            if (d.Length < 15)
            {
                MessageBox.Show("暂时不支持为单位、部门或分组设定数量！请选择行政区划。");
                return;
            }
            currentAdcd = d;
            this.iptAdcd.Text = node.Text;
            // Count and remark are cleared first, so an area with no stored record does not keep
            // the previous area's values; getHaveRoleData then loads a matching record if one
            // exists.
            iptCount.Text = "";
            iptRemark.Text = "";
            getHaveRoleData();
        }
    }
}
