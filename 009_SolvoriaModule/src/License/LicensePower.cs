using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MisaFen;
using Newtonsoft.Json;

namespace Solvoria.Module.License
{
    /// <summary>
    /// 框架外使用地球的License授权（lhlicense中licenseType为1、adcd为"0"的记录）：按项目列出，
    /// 添加、编辑用LicensePowerAdd。客户端（有当前项目）从服务器GetLicenseList获取，不允许删除。
    /// </summary>
    public class LicensePower : UserControl
    {
        public List<LHProject> projectList;
        public List<LHAdcd> adcdList;
        public List<LHGroup> groupList;
        public List<LHAlias> aliasList;
        public List<LHRole> roleList;
        public List<LHLicense> licenseList = new List<LHLicense>();

        protected ComboBox cbProjectList;
        protected DataGridView dataGridView1;

        public LicensePower()
        {
            this.Font = new Font("宋体", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.Size = new Size(1029, 537);
            Label label1 = new Label();
            label1.Text = "项目";
            label1.Location = new Point(8, 14);
            label1.Size = new Size(40, 20);
            this.Controls.Add(label1);
            cbProjectList = new ComboBox();
            cbProjectList.DropDownStyle = ComboBoxStyle.DropDownList;
            cbProjectList.Location = new Point(49, 11);
            cbProjectList.Size = new Size(188, 22);
            cbProjectList.SelectedIndexChanged += delegate { getData(); };
            this.Controls.Add(cbProjectList);
            Button btnSearch = new Button();
            btnSearch.Text = "查询";
            btnSearch.Location = new Point(250, 10);
            btnSearch.Size = new Size(75, 25);
            btnSearch.Click += delegate { getData(); };
            this.Controls.Add(btnSearch);

            dataGridView1 = new DataGridView();
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.AllowUserToDeleteRows = false;
            dataGridView1.ReadOnly = true;
            dataGridView1.MultiSelect = false;
            dataGridView1.RowHeadersVisible = false;
            dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridView1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dataGridView1.Location = new Point(3, 40);
            dataGridView1.Size = new Size(1023, 455);
            this.Controls.Add(dataGridView1);

            string[] buttons = { "添加", "编辑", "删除" };
            for (int i = 0; i < buttons.Length; i++)
            {
                Button btn = new Button();
                btn.Text = buttons[i];
                btn.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
                btn.Location = new Point(19 + i * 102, 505);
                btn.Size = new Size(75, 23);
                btn.Tag = i;
                btn.Click += new EventHandler(button_Click);
                this.Controls.Add(btn);
            }
        }

        /// <summary>lhlicense.licenseType of the rows this tab lists</summary>
        protected virtual string licenseType
        {
            get { return "1"; }
        }

        /// <summary>grid columns: LHLicense property (or id property, adcdName, validatyName) and header</summary>
        protected virtual string[,] columns
        {
            get
            {
                return new string[,] { { "roleOrLicense", "License" }, { "count", "授权数量" }, { "used", "已用数量" },
                    { "validatyName", "有效期" }, { "remark", "备注" }, { "modifytm", "修改时间" } };
            }
        }

        public void setInitData(List<LHProject> _projectList, List<LHAdcd> _adcdList, List<LHGroup> _groupList, List<LHAlias> _aliasList, List<LHRole> _roleList)
        {
            projectList = _projectList;
            adcdList = _adcdList;
            groupList = _groupList;
            aliasList = _aliasList;
            roleList = _roleList;
            cbProjectList.DisplayMember = "projectName";
            cbProjectList.ValueMember = "projectId";
            cbProjectList.DataSource = projectList;
            if (projectList != null && projectList.Count > 0)
            {
                cbProjectList.SelectedIndex = 0;
            }
        }

        protected void getData()
        {
            licenseList = new List<LHLicense>();
            string projectId = cbProjectList.SelectedValue as string;
            if (projectId == null)
            {
                return;
            }
            if (StaticUtil.lhproject != null)
            {
                string url = "http://" + StaticUtil.lhproject.serverForPower + "/SolvoriaCenter/servlet/GetLicenseList";
                string rtn = StaticUtil.requestServlet(url, "projectid=" + projectId + "&type=" + licenseType, false);
                try
                {
                    if (rtn != null && rtn.TrimStart().StartsWith("["))
                    {
                        licenseList = JsonConvert.DeserializeObject<List<LHLicense>>(rtn) ?? new List<LHLicense>();
                    }
                }
                catch
                {
                }
            }
            else
            {
                DataTable dt = ParamSql.Query("select * from lhlicense where projectId=@p0 and licenseType=@p1 order by adcd,roleOrLicense", projectId, licenseType);
                if (dt != null)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        LHLicense lc = (LHLicense)StaticUtil.instanceObjFromRow(new LHLicense(), dr);
                        lc.id = (LHLicenseId)StaticUtil.instanceObjFromRow(new LHLicenseId(), dr);
                        licenseList.Add(lc);
                    }
                }
            }

            DataTable table = new DataTable();
            string[,] cols = columns;
            for (int i = 0; i < cols.GetLength(0); i++)
            {
                table.Columns.Add(cols[i, 0]);
            }
            foreach (LHLicense lc in licenseList)
            {
                DataRow row = table.NewRow();
                for (int i = 0; i < cols.GetLength(0); i++)
                {
                    row[i] = getValue(lc, cols[i, 0]);
                }
                table.Rows.Add(row);
            }
            if (dataGridView1.Columns.Count == 0)
            {
                dataGridView1.AutoGenerateColumns = false;
                for (int i = 0; i < cols.GetLength(0); i++)
                {
                    DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
                    column.DataPropertyName = cols[i, 0];
                    column.HeaderText = cols[i, 1];
                    dataGridView1.Columns.Add(column);
                }
            }
            dataGridView1.DataSource = table;
        }

        private string getValue(LHLicense lc, string name)
        {
            if (name == "validatyName")
            {
                return string.IsNullOrWhiteSpace(lc.validaty) || lc.validaty.Equals("0") ? "永久" : lc.validaty + "个月";
            }
            if (name == "adcdName")
            {
                return getAdcdName(lc.id == null ? null : lc.id.adcd);
            }
            object owner = typeof(LHLicense).GetProperty(name) != null ? (object)lc : lc.id;
            if (owner == null)
            {
                return "";
            }
            return Convert.ToString(owner.GetType().GetProperty(name).GetValue(owner, null));
        }

        protected string getAdcdName(string adcd)
        {
            string projectId = cbProjectList.SelectedValue as string;
            if (aliasList != null)
            {
                foreach (LHAlias alias in aliasList)
                {
                    if (alias.id != null && alias.id.projectId == projectId && alias.id.adcd == adcd && !string.IsNullOrWhiteSpace(alias.alias))
                    {
                        return alias.alias;
                    }
                }
            }
            if (adcdList != null)
            {
                foreach (LHAdcd lhadcd in adcdList)
                {
                    if (lhadcd.adcd == adcd)
                    {
                        return lhadcd.name;
                    }
                }
            }
            return "";
        }

        protected LHLicense selectedLicense()
        {
            if (dataGridView1.SelectedRows.Count == 0)
            {
                return null;
            }
            return licenseList[dataGridView1.SelectedRows[0].Index];
        }

        private void button_Click(object sender, EventArgs e)
        {
            int action = (int)((Button)sender).Tag;
            LHLicense item = selectedLicense();
            if (action > 0 && item == null)
            {
                MessageBox.Show("没有选中任何条目，请选择！", "系统提示");
                return;
            }
            if (action < 2)
            {
                Form form = createEditForm(action == 1 ? item : null);
                if (form != null && !form.IsDisposed)
                {
                    form.ShowDialog();
                }
                return;
            }
            if (MessageBox.Show("确定要删除授权吗？", "删除提示", MessageBoxButtons.YesNo) == DialogResult.No)
            {
                return;
            }
            if (StaticUtil.lhproject != null)
            {
                MessageBox.Show("客户端不允许删除授权，请联系系统管理员！", "系统提示");
                return;
            }
            ParamSql.Execute("delete from lhlicense where projectID=@p0 and adcd=@p1 and roleOrLicense=@p2",
                item.id.projectId, item.id.adcd, item.id.roleOrLicense);
            MessageBox.Show("删除成功！");
            getData();
        }

        /// <summary>the add (license null) or edit dialog; a save there reloads the list</summary>
        protected virtual Form createEditForm(LHLicense license)
        {
            LicensePowerAdd form = new LicensePowerAdd(this, cbProjectList.SelectedIndex);
            if (license != null)
            {
                form.setData(license);
            }
            form.saveSuccessEvent += delegate { getData(); };
            return form;
        }
    }
}
