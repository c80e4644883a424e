/*
 * A dialog edits one LHRole row, either new or existing. The constructor fills the system list
 * from lhproject and the role-type list from StaticUtil.terminalList plus a trailing group entry.
 * For an existing row, setData is called afterwards to load the fields, the icon from LHSource and
 * the selected system. The icon can be replaced through a SourceSelect dialog. Saving checks the
 * inputs, builds an update or an insert statement, runs it, raises saveSuccessEvent and closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MisaFen;

namespace Solvoria.Module
{
    public class RoleAdd : Form
    {
        public event EventHandler saveSuccessEvent = delegate { };

        /// <summary>
        /// Stays null for a new role. setData sets it, and then saveBtn_Click issues an update
        /// keyed on its roleID instead of an insert.
        /// </summary>
        private DataRow sourceRow = null;
        /// <summary>
        /// Icon reference written into the role row. It is set by setData or by a SourceSelect
        /// choice, and stays null if neither happens.
        /// </summary>
        private string sourceID;
        private DataTable projectDT;

        private IContainer components = null;
        private Label label1;
        private TextBox iptRoleName;
        private Label label2;
        private Label label3;
        private TextBox iptRemark;
        private Button btnSave;
        private Button btnClose;
        private Button openFileBtn;
        private Label label6;
        private TextBox iptSort;
        private Label label4;
        private ComboBox cbRoleLevel;
        private Label label5;
        private ComboBox cbroleType;
        private Label label7;
        private BraroVel.Windows.Controls.PicturePreviewPanel sourceIcon;
        private ListBox LBProjectList;
        private Label label10;
        private TextBox iptRoleCode;

        public RoleAdd()
        {
            // The controls must exist before the lists are bound, and cbroleType needs items
            // before index 0 is set. The appended group entry guarantees at least one item.
            InitializeComponent();
            getProjectList();
            getTerimalList();
            cbroleType.SelectedIndex = 0;
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil. Null stays null, which concatenation turns into an empty string.
        /// </summary>
        private static string sqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        private void getTerimalList()
        {
            List<String> terminalsList = new List<string>();
            foreach (string terminal in StaticUtil.terminalList)
            {
                terminalsList.Add(terminal);
            }

            // The group entry is always last. saveBtn_Click stores this position as roleType 100,
            // and setData maps any stored value at or beyond it back to this entry.
            terminalsList.Add("分组(区划树用)");
            cbroleType.DataSource=terminalsList;
        }

        //获取系统列表
        private void getProjectList()
        {
            string sql = "select * from lhproject where (projectType='0' or projectType='4') and delFlg=0 order by projectType,sort asc";
            projectDT = LHSql.GetDataTable(sql);

            LBProjectList.DataSource = projectDT;
            LBProjectList.DisplayMember = "projectName";
            LBProjectList.ValueMember = "projectId";
        }
        public void setData(DataRow row)
        {
            sourceRow = row;
            iptRoleName.Text = StaticUtil.getDataRowValue(row, "roleName");
            sourceID = StaticUtil.getDataRowValue(row, "sourceID");

            // The icon is looked up by sourceID. If content is null or empty, the panel keeps its
            // current image.
            string sql = "select content from LHSource where sourceID='" + sqlText(sourceID) + "'";
            object imgBase64 = LHSql.GetSingleValue(sql);
            if (imgBase64 != null && imgBase64.ToString().Length > 0)
                sourceIcon.BackgroundImage=(Image)StaticUtil.Base64StringToImage(imgBase64.ToString());

            int index;
            if (int.TryParse(StaticUtil.getDataRowValue(row, "roleLevel"), out index))
            {
                // Out-of-range levels fall back to the first item. With the seven levels, a stored
                // 9 shows as index 0.
                if (index >= cbRoleLevel.Items.Count)
                    index = 0;
                cbRoleLevel.SelectedIndex = index;
            }
            if (int.TryParse(StaticUtil.getDataRowValue(row, "roleType"), out index))
            {
                // Values at or past the last index land on the group entry. With three terminals
                // the list has four items, so a stored 100 becomes index 3.
                if (index >= cbroleType.Items.Count - 1)
                    index =cbroleType.Items.Count - 1;
                cbroleType.SelectedIndex = index;
            }
            iptSort.Text = StaticUtil.getDataRowValue(row, "sort");
            iptRemark.Text = StaticUtil.getDataRowValue(row, "remark");
            iptRoleCode.Text = StaticUtil.getDataRowValue(row, "roleCode");
            
            string projectId=StaticUtil.getDataRowValue(row, "projectId");
            if (projectId != null && projectId.Length > 0)
            {
                setProjectSelected(projectId);
            }

        }

        private void setProjectSelected(string projectId)
        {
            if (projectDT == null || projectDT.Rows.Count == 0)
                return;

            // The loop does not stop at a match, so if several rows match, the last one stays
            // selected.
            for (int i = 0; i < projectDT.Rows.Count; i++)
            {
                DataRow row = projectDT.Rows[i];
                string pId=StaticUtil.getDataRowValue(row, "projectID");
                if (projectId.Equals(pId))
                {
                    LBProjectList.SelectedIndex = i;
                }
            }
        }

        private void openFileBtn_Click(object sender, EventArgs e)
        {
            try
            {
                SourceSelect selectSourceForm = new SourceSelect();
                selectSourceForm.selectEvent += sourceSelect_selectEvent;
                selectSourceForm.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void sourceSelect_selectEvent(object sender, EventArgs e)
        {
            // The sender is taken to be the chosen DataRow. Its sourceID replaces the current one,
            // and the matching content is decoded into the preview.
            DataRow row=(DataRow)sender;
            sourceID = StaticUtil.getDataRowValue(row, "sourceID");

            string sql = "select content from lhsource where sourceid='" + sqlText(sourceID) + "'";
            
            string imgBase64 = LHSql.GetSingleValue(sql).ToString();

            sourceIcon.BackgroundImage=(Image)StaticUtil.Base64StringToImage(imgBase64);
        }

        private void saveBtn_Click(object sender, EventArgs e)
        {
            if (iptRoleName.Text.Trim().Length == 0) {
                MessageBox.Show("保存失败！角色名称不能为空。");
                return;
            }
            if (cbRoleLevel.SelectedIndex < 0)
            {
                MessageBox.Show("保存失败！请选择角色级别。" );
                return;
            }

            try
            {
                // Only the parse check matters here; the result is dropped. The trimmed text
                // itself goes into the SQL, so " 12 " passes and is written as 12.
                Convert.ToInt32(iptSort.Text.Trim());
            }
            catch
            {
                MessageBox.Show("保存失败！排序序号不是数字。");
                return;
            }

            string sql = "";
            string projectId = "" ;
            object obj = LBProjectList.SelectedValue;
            if (obj == null || obj.ToString().Length == 0)
            {
                MessageBox.Show("保存失败！请选择所属系统。");
                return;
            }
            projectId = obj.ToString();
            int roleType = cbroleType.SelectedIndex;
            // The last item is the group entry. It is stored as 100 rather than its index, so the
            // stored value does not depend on how many terminals exist.
            if (roleType == cbroleType.Items.Count - 1)
                roleType = 100;

            // Both statements write the same fields and stamp modifyUserID -1 with the time from
            // StaticUtil.getCurrentDate2. The insert also sets delFlg to 0.
            if (sourceRow != null)//修改
                sql = "update LHRole set roleName='" + sqlText(iptRoleName.Text.Trim()) + "',sourceID='" + sqlText(sourceID) + "',roleType='" + roleType + "',roleLevel='" + cbRoleLevel.SelectedIndex +
                    "',sort='" + iptSort.Text.Trim() + "', projectId='" + sqlText(projectId) + "', remark='" + sqlText(iptRemark.Text) + "', roleCode='" + sqlText(iptRoleCode.Text) +
                    "',modifyUserID='-1',modifyUserName='服务器',modifytm='" + StaticUtil.getCurrentDate2() + "' where roleID='" + sqlText(StaticUtil.getDataRowValue(sourceRow, "roleID")) + "'";
            else
                sql = "insert LHRole (roleName,sourceID,roleType,roleLevel,sort,projectId,remark,roleCode,modifyUserID,modifyUserName,modifytm,delFlg) values ('" + sqlText(iptRoleName.Text.Trim()) + "','" + sqlText(sourceID) + "','" + roleType + "','" + cbRoleLevel.SelectedIndex +
                    "','" + iptSort.Text.Trim() + "','" + sqlText(projectId) + "','" + sqlText(iptRemark.Text) + "','" + sqlText(iptRoleCode.Text) + "','-1','服务器','" + StaticUtil.getCurrentDate2() + "',0)";

            LHSql.ExecuteNoneResult(sql);

            MessageBox.Show("保存成功！");
            // Subscribers are told before the form closes, with this form as sender.
            saveSuccessEvent.Invoke(this, e);
            Close();
        }

        private void closeBtn_Click(object sender, EventArgs e)
        {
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

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.iptRoleName = new TextBox();
            this.label2 = new Label();
            this.label3 = new Label();
            this.iptRemark = new TextBox();
            this.btnSave = new Button();
            this.btnClose = new Button();
            this.openFileBtn = new Button();
            this.label6 = new Label();
            this.iptSort = new TextBox();
            this.label4 = new Label();
            this.cbRoleLevel = new ComboBox();
            this.label5 = new Label();
            this.cbroleType = new ComboBox();
            this.label7 = new Label();
            this.sourceIcon = new BraroVel.Windows.Controls.PicturePreviewPanel();
            this.LBProjectList = new ListBox();
            this.label10 = new Label();
            this.iptRoleCode = new TextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("宋体", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new Point(45, 27);
            this.label1.Name = "label1";
            this.label1.Size = new Size(63, 14);
            this.label1.TabIndex = 0;
            this.label1.Text = "角色名称";
            // 
            // iptRoleName
            // 
            this.iptRoleName.Font = new Font("宋体", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.iptRoleName.Location = new Point(114, 24);
            this.iptRoleName.Name = "iptRoleName";
            this.iptRoleName.Size = new Size(470, 23);
            this.iptRoleName.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("宋体", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new Point(45, 65);
            this.label2.Name = "label2";
            this.label2.Size = new Size(63, 14);
            this.label2.TabIndex = 0;
            this.label2.Text = "角色图标";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new Font("宋体", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label3.Location = new Point(46, 300);
            this.label3.Name = "label3";
            this.label3.Size = new Size(63, 14);
            this.label3.TabIndex = 0;
            this.label3.Text = "角色说明";
            // 
            // iptRemark
            // 
            this.iptRemark.Font = new Font("宋体", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.iptRemark.Location = new Point(114, 298);
            this.iptRemark.Multiline = true;
            this.iptRemark.Name = "iptRemark";
            this.iptRemark.Size = new Size(470, 95);
            this.iptRemark.TabIndex = 6;
            // 
            // btnSave
            // 
            this.btnSave.Font = new Font("宋体", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnSave.Location = new Point(211, 412);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(75, 26);
            this.btnSave.TabIndex = 7;
            this.btnSave.Text = "保存";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new EventHandler(this.saveBtn_Click);
            // 
            // btnClose
            // 
            this.btnClose.Font = new Font("宋体", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnClose.Location = new Point(354, 412);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(75, 26);
            this.btnClose.TabIndex = 8;
            this.btnClose.Text = "关闭";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.closeBtn_Click);
            // 
            // openFileBtn
            // 
            this.openFileBtn.Font = new Font("宋体", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.openFileBtn.Location = new Point(211, 65);
            this.openFileBtn.Name = "openFileBtn";
            this.openFileBtn.Size = new Size(83, 28);
            this.openFileBtn.TabIndex = 2;
            this.openFileBtn.Text = "选择...";
            this.openFileBtn.UseVisualStyleBackColor = true;
            this.openFileBtn.Click += new EventHandler(this.openFileBtn_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new Font("宋体", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label6.Location = new Point(45, 259);
            this.label6.Name = "label6";
            this.label6.Size = new Size(63, 14);
            this.label6.TabIndex = 0;
            this.label6.Text = "排序序号";
            // 
            // iptSort
            // 
            this.iptSort.Font = new Font("宋体", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.iptSort.Location = new Point(114, 257);
            this.iptSort.Name = "iptSort";
            this.iptSort.Size = new Size(202, 23);
            this.iptSort.TabIndex = 5;
            this.iptSort.Text = "0";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new Font("宋体", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label4.Location = new Point(45, 226);
            this.label4.Name = "label4";
            this.label4.Size = new Size(63, 14);
            this.label4.TabIndex = 0;
            this.label4.Text = "角色级别";
            // 
            // cbRoleLevel
            // 
            this.cbRoleLevel.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbRoleLevel.Font = new Font("宋体", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.cbRoleLevel.FormattingEnabled = true;
            this.cbRoleLevel.Items.AddRange(new object[] {
            "国家级",
            "省级",
            "州级",
            "县级",
            "乡级",
            "行政村级",
            "自然村级"});
            this.cbRoleLevel.Location = new Point(114, 224);
            this.cbRoleLevel.Name = "cbRoleLevel";
            this.cbRoleLevel.Size = new Size(202, 22);
            this.cbRoleLevel.TabIndex = 4;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new Font("宋体", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label5.Location = new Point(46, 162);
            this.label5.Name = "label5";
            this.label5.Size = new Size(63, 14);
            this.label5.TabIndex = 0;
            this.label5.Text = "角色类型";
            // 
            // cbroleType
            // 
            this.cbroleType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbroleType.Font = new Font("宋体", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.cbroleType.FormattingEnabled = true;
            this.cbroleType.Location = new Point(115, 159);
            this.cbroleType.Name = "cbroleType";
            this.cbroleType.Size = new Size(202, 22);
            this.cbroleType.TabIndex = 3;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new Font("宋体", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label7.Location = new Point(342, 67);
            this.label7.Name = "label7";
            this.label7.Size = new Size(77, 14);
            this.label7.TabIndex = 0;
            this.label7.Text = "所属系统：";
            // 
            // sourceIcon
            // 
            this.sourceIcon.BackColor = SystemColors.Control;
            this.sourceIcon.BorderStyle = BorderStyle.FixedSingle;
            this.sourceIcon.ForeColor = Color.Gray;
            this.sourceIcon.Image = null;
            this.sourceIcon.Location = new Point(114, 65);
            this.sourceIcon.Name = "sourceIcon";
            this.sourceIcon.NoPictureTipText = "暂无图标";
            this.sourceIcon.Size = new Size(80, 80);
            this.sourceIcon.TabIndex = 10;
            // 
            // LBProjectList
            // 
            this.LBProjectList.FormattingEnabled = true;
            this.LBProjectList.ItemHeight = 12;
            this.LBProjectList.Location = new Point(345, 96);
            this.LBProjectList.Name = "LBProjectList";
            this.LBProjectList.Size = new Size(239, 184);
            this.LBProjectList.TabIndex = 11;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new Point(55, 195);
            this.label10.Name = "label10";
            this.label10.Size = new Size(53, 12);
            this.label10.TabIndex = 14;
            this.label10.Text = "角色代码";
            // 
            // iptRoleCode
            // 
            this.iptRoleCode.Location = new Point(114, 192);
            this.iptRoleCode.Name = "iptRoleCode";
            this.iptRoleCode.Size = new Size(203, 21);
            this.iptRoleCode.TabIndex = 15;
            // 
            // RoleAdd
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(620, 451);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.iptRoleCode);
            this.Controls.Add(this.LBProjectList);
            this.Controls.Add(this.sourceIcon);
            this.Controls.Add(this.cbroleType);
            this.Controls.Add(this.cbRoleLevel);
            this.Controls.Add(this.iptRemark);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.openFileBtn);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.iptSort);
            this.Controls.Add(this.iptRoleName);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RoleAdd";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "添加角色";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
