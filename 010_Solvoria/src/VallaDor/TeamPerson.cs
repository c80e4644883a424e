/*
 * Lists a team's users in a read-only grid and lets authorised users promote a selected member's
 * "@1" entry for this team to "@2", or remove that "@1" entry. The constructor builds the
 * controls, stores teamId, lets powerCheck decide which buttons appear, then has optData bind the
 * grid and fill lhpowerHS. A team administrator found in lhgroup sees both buttons. A user whose
 * own power record lists this team with "@2" sees only delete, and anyone else sees neither. Each
 * handler rewrites the selected user's appList and sends it to the server; on success it saves
 * locally, raises saveSuccessEvent and closes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MisaFen;
using Solvoria.tools;

namespace VallaDor
{
    public class TeamPerson : Form
    {
        /// <summary>
        /// Raised only after both saves succeed, and passes on the click's EventArgs.
        /// </summary>
        public event System.EventHandler saveSuccessEvent;
        /// <summary>
        /// Maps gpsId to LHGpsPower; optData builds it, and the handlers edit these records in
        /// place.
        /// </summary>
        Hashtable lhpowerHS;
        string teamId;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.DataGridView dbDV;
        private System.Windows.Forms.Button btnSetManager;
        private System.Windows.Forms.Button btnDel;
        private System.Windows.Forms.DataGridViewTextBoxColumn CLNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn CLprojectName;
        private System.Windows.Forms.DataGridViewTextBoxColumn CLAdcd;
        private System.Windows.Forms.DataGridViewTextBoxColumn CLName;
        public TeamPerson(List<GpsInfoAndPower> gpsinfoAndPowerList,string _teamId)
        {
            InitializeComponent();
            teamId = _teamId;
            powerCheck();
            optData(gpsinfoAndPowerList);
        }
        /// <summary>
        /// Doubles single quotes so values fit inside the quoted SQL literals below; null returns
        /// null.
        /// </summary>
        private static string sqlEscape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        /// <summary>
        /// Both buttons start hidden from InitializeComponent, so each branch turns on only what
        /// that role allows.
        /// </summary>
        private void powerCheck() {
            string sql = "select groupId from lhgroup where pmid ='" + sqlEscape(StaticUtil.lhgpsInfo.gpsId) + "' and groupId='" + sqlEscape(teamId) + "'";
            object objs = LHSql.GetSingleValue(sql);
            if (objs != null && objs.ToString().Length > 0)
            { //管理员
                this.btnSetManager.Visible = true;
                this.btnDel.Visible = true;
            }
            else {
                // Check for non-administrators: the current user's own lhgpspower row, with
                // projectId equal to StaticUtil.softID, must contain this team with "@2". For
                // example, teamId "T7" gives the pattern "%|T7@2|%".
                sql = "select gpsid from lhgpspower where gpsid='" + sqlEscape(StaticUtil.lhgpsInfo.gpsId) + "' and projectId='" + sqlEscape(StaticUtil.softID) + "' and appList like '%|" + sqlEscape(teamId) + "@2|%' ";
                objs = LHSql.GetSingleValue(sql);
                if (objs != null && objs.ToString().Length > 0)
                {
                    this.btnSetManager.Visible = false;
                    this.btnDel.Visible = true;
                    // Moves delete into the slot where the set-manager button would sit, so the
                    // single button sits at the left edge.
                    btnDel.Location = new Point(12,434);
                }
            }
        }
        private void optData(List<GpsInfoAndPower> gpsinfoAndPowerList)
        {
            lhpowerHS = new Hashtable();
            List<LHGpsInfo> lhgpsinfos = new List<LHGpsInfo>();
            foreach (GpsInfoAndPower tmp in gpsinfoAndPowerList)
            {

                lhgpsinfos.Add(tmp.lhgpsinfo);
                // Throws on a repeated gpsId, because Hashtable.Add rejects repeated keys.
                lhpowerHS.Add(tmp.lhgpsinfo.gpsId, tmp.lhgpspower);
            }

            dbDV.DataSource = lhgpsinfos;
            foreach (DataGridViewColumn dv in dbDV.Columns)
            {
                // Keeps only the four designer columns visible; any other column, such as one
                // generated from the bound type's properties, is hidden.
                if (dv.Name.StartsWith("CL"))
                { //可使用的
                    dv.Visible = true;
                }
                else
                {
                    dv.Visible = false;
                }
            }
        }


        private void btnSetManager_Click(object sender, EventArgs e)
        {
            if (dbDV.SelectedRows.Count == 0)
            {
                MessageBox.Show("没有选中任何项目，请选择。");
                return;
            }
            LHGpsInfo gpsInfo = dbDV.SelectedRows[0].DataBoundItem as LHGpsInfo;
            if (MessageBox.Show("确定要将用户【" + gpsInfo.owner + "】设为管理员吗？", "系统提示", MessageBoxButtons.YesNo)==System.Windows.Forms.DialogResult.No)
            {
                return;
            }
            LHGpsPower lhgpspower = lhpowerHS[gpsInfo.gpsId] as LHGpsPower;
            //修改当前人的权限设置
            string oldAppList = lhgpspower.appList;
            // Promotes this team's entry, so "|T7@1|" becomes "|T7@2|"; a user with no "@1" entry
            // for the team is saved unchanged.
            string appList = oldAppList.Replace("|" + teamId + "@1|", "|" + teamId + "@2|");
            lhgpspower.appList = appList;
            lhgpspower.modifytm = StaticUtil.getCurrentDate2();
            lhgpspower.modifyUserId = StaticUtil.lhgpsInfo.gpsId;
            lhgpspower.modifyUserName = StaticUtil.lhgpsInfo.owner;
            string rn = SoldeTec.saveOrUpdateInstanceToServer(lhgpspower, "lhgpspower");
            // A null or empty server reply counts as failure: appList is put back so a retry
            // starts from the old value, and the local database is not touched.
            if (rn == null || rn.Length == 0)
            { //失败了
                MessageBox.Show("提交服务器失败，请重试或联系系统管理员！");
                lhgpspower.appList = oldAppList;
                return;
            }
            LHSql.SaveInstanceToDB(lhgpspower, "lhgpspower","gpsid","projectId");
            if (this.saveSuccessEvent != null)
            {
                this.saveSuccessEvent(this, e);
            }
            MessageBox.Show("设置管理员成功！");
            Close();
        }
        private void btnDel_Click(object sender, EventArgs e)
        {
            if (dbDV.SelectedRows.Count == 0)
            {
                MessageBox.Show("没有选中任何项目，请选择。");
                return;
            }
            if (MessageBox.Show("确定要删除此用户吗？", "删除确认", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No)
            {
                return;
            }
            LHGpsInfo gpsInfo = dbDV.SelectedRows[0].DataBoundItem as LHGpsInfo;
            LHGpsPower lhgpspower = lhpowerHS[gpsInfo.gpsId] as LHGpsPower;
            //修改当前人的权限设置
            string oldAppList = lhgpspower.appList;
            // Drops only this team's "@1" entry, so this button leaves "@2" holders in place.
            string appList = oldAppList.Replace("|" + teamId + "@1|", "");
            lhgpspower.appList = appList;
            lhgpspower.modifytm = StaticUtil.getCurrentDate2();
            lhgpspower.modifyUserId = StaticUtil.lhgpsInfo.gpsId;
            lhgpspower.modifyUserName = StaticUtil.lhgpsInfo.owner;
            string rn = SoldeTec.saveOrUpdateInstanceToServer(lhgpspower, "lhgpspower");
            if (rn == null || rn.Length == 0)
            { //失败了
                MessageBox.Show("提交服务器失败，请重试或联系系统管理员！");
                lhgpspower.appList = oldAppList;
                return;
            }
            // Saves locally only after the server accepted the record, matched on gpsid and
            // projectId.
            LHSql.SaveInstanceToDB(lhgpspower, "lhgpspower", "gpsid", "projectId");
            if (this.saveSuccessEvent != null)
            {
                this.saveSuccessEvent(this, e);
            }
            MessageBox.Show("删除成功！");
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid has MultiSelect off and selects whole rows, so SelectedRows[0] is the single
        /// chosen user.
        /// </summary>
        private void InitializeComponent()
        {
            this.dbDV = new System.Windows.Forms.DataGridView();
            this.btnSetManager = new System.Windows.Forms.Button();
            this.btnDel = new System.Windows.Forms.Button();
            this.CLNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CLprojectName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CLAdcd = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CLName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dbDV)).BeginInit();
            this.SuspendLayout();
            // 
            // dbDV
            // 
            this.dbDV.AllowUserToAddRows = false;
            this.dbDV.AllowUserToDeleteRows = false;
            this.dbDV.AllowUserToResizeColumns = false;
            this.dbDV.AllowUserToResizeRows = false;
            this.dbDV.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dbDV.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.dbDV.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dbDV.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.CLNumber,
            this.CLprojectName,
            this.CLAdcd,
            this.CLName});
            this.dbDV.Location = new System.Drawing.Point(0, 0);
            this.dbDV.MultiSelect = false;
            this.dbDV.Name = "dbDV";
            this.dbDV.ReadOnly = true;
            this.dbDV.RowHeadersVisible = false;
            this.dbDV.RowTemplate.Height = 23;
            this.dbDV.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dbDV.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dbDV.Size = new System.Drawing.Size(717, 428);
            this.dbDV.TabIndex = 47;
            // 
            // btnSetManager
            // 
            this.btnSetManager.Location = new System.Drawing.Point(12, 434);
            this.btnSetManager.Name = "btnSetManager";
            this.btnSetManager.Size = new System.Drawing.Size(99, 23);
            this.btnSetManager.TabIndex = 0;
            this.btnSetManager.Text = "设为管理员";
            this.btnSetManager.UseVisualStyleBackColor = true;
            this.btnSetManager.Visible = false;
            this.btnSetManager.Click += new System.EventHandler(this.btnSetManager_Click);
            // 
            // btnDel
            // 
            this.btnDel.Location = new System.Drawing.Point(117, 434);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(99, 23);
            this.btnDel.TabIndex = 0;
            this.btnDel.Text = "删除";
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Visible = false;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // CLNumber
            // 
            this.CLNumber.DataPropertyName = "gpsId";
            this.CLNumber.HeaderText = "编号";
            this.CLNumber.Name = "CLNumber";
            this.CLNumber.ReadOnly = true;
            // 
            // CLprojectName
            // 
            this.CLprojectName.DataPropertyName = "owner";
            this.CLprojectName.HeaderText = "名称";
            this.CLprojectName.Name = "CLprojectName";
            this.CLprojectName.ReadOnly = true;
            this.CLprojectName.Width = 200;
            // 
            // CLAdcd
            // 
            this.CLAdcd.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.CLAdcd.DataPropertyName = "unit";
            this.CLAdcd.HeaderText = "单位";
            this.CLAdcd.Name = "CLAdcd";
            this.CLAdcd.ReadOnly = true;
            this.CLAdcd.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // CLName
            // 
            this.CLName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.CLName.DataPropertyName = "ownerPhone";
            this.CLName.HeaderText = "电话号码";
            this.CLName.Name = "CLName";
            this.CLName.ReadOnly = true;
            this.CLName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // TeamPerson
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(717, 463);
            this.Controls.Add(this.btnDel);
            this.Controls.Add(this.btnSetManager);
            this.Controls.Add(this.dbDV);
            this.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TeamPerson";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "团队成员";
            ((System.ComponentModel.ISupportInitialize)(this.dbDV)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
