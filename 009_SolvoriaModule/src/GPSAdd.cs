/*
 * Edits one terminal record and its per-project authorization in a WinForms dialog. The top
 * section saves basic terminal details through gpsInfoControl1. The lower sections add or change
 * an LHGpsPower row for the chosen project and list the terminal's existing rows. Choosing a
 * project loads its roles, the level-1 region list and any existing LHGpsPower row; this drives a
 * six-level cascade of region combo boxes in which each selection reloads the next level from
 * LHAlias and rebuilds the group tree. Saving an authorization checks the license quota,
 * optionally pushes the row to the server, writes it locally, then saves basic info and raises
 * saveSuccessEvent. Pipe-delimited strings such as "|a||b|" carry role, app and group lists
 * throughout.
 */
namespace Solvoria.Module
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using MisaFen;
    using Solvoria.Module.GPS;
    using Newtonsoft.Json;

    /// <summary>
    /// Authorization editor form. The authorization groups stay disabled until a terminal record
    /// exists, because every LHGpsPower row is keyed by the terminal's gpsId.
    /// </summary>
    public class GPSAdd : Form
    {
        private IContainer components = null;
        private TreeView treeView1;
        private Button btnAddPower;
        private Button btnSaveBase;
        private CheckedListBox cbAppList;
        private ComboBox cbcun;
        private ComboBox cbgj;
        private ComboBox cbpowerStatus;
        private ComboBox cbProject;
        private ComboBox cbroleList;
        private ComboBox cbshen;
        private ComboBox cbxian;
        private ComboBox cbxiang;
        private ComboBox cbzhou;
        private ComboBox cbzu;
        /// <summary>
        /// Row being edited for the selected project. Null means the terminal has no LHGpsPower row
        /// for it yet, so the add button creates a new one and the tree's AfterExpand handler does
        /// nothing.
        /// </summary>
        private LHGpsPower currentgpspower;
        private DataGridView dataGridView1;
        private DataGridViewTextBoxColumn Column15;
        private DataGridViewTextBoxColumn Column7;
        private DataGridViewTextBoxColumn Column8;
        private DataGridViewTextBoxColumn Column5;
        private DataGridViewTextBoxColumn Column10;
        private DataGridViewTextBoxColumn Column4;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column2;
        private GroupBox groupBox1;
        private GroupBox groupBox3;
        private GroupBox groupBox4;
        private GPSInfoControl gpsInfoControl1;
        /// <summary>
        /// Index into StaticUtil.terminalList, also stored as gpsType and matched against
        /// LHRole.roleType. 0 enables the app list and makes choosing an app required; 3 shows the
        /// link-info label.
        /// </summary>
        private int gpsType;
        /// <summary>
        /// All LHAlias rows keyed on (adcd, groupID, projectID), so grid formatting can resolve
        /// region and group names with Rows.Find instead of running a query per lookup.
        /// </summary>
        private DataTable aliasDT;
        /// <summary>
        /// While true, getTreeByAdcd returns without rebuilding the tree, so the chain of combo
        /// changes fired while a project loads does not rebuild it at every level. It starts true
        /// and is cleared by setValueByPower or cbProject_SelectedIndexChanged.
        /// </summary>
        private bool initFlg = true;
        private string kzInfo;
        private LinkLabel labLinkNet;
        private Label labCount;
        private Label labUsed;
        private Label label1;
        private Label label2;
        private Label label10;
        private Label label11;
        private Label label12;
        private Label label13;
        private Label label14;
        private Label label15;
        private Label label16;
        private Label label22;
        private Label label24;
        private Label label25;
        private Label label6;
        private Label label7;
        /// <summary>
        /// Terminal being edited. It is null for a new terminal until saveBaseInfo stores the
        /// record returned by gpsInfoControl1.
        /// </summary>
        private LHGpsInfo lhgpsinfo;
        /// <summary>
        /// Raised after each successful basic-info save and again at the end of an authorization
        /// save, so one authorization save can raise it twice.
        /// </summary>
        public event EventHandler saveSuccessEvent;

        /// <summary>
        /// The alias table must be loaded before setData, because setData binds the grid and its
        /// CellFormatting handler looks rows up in aliasDT. The title set here is replaced with the
        /// edit prefix when setData receives an existing terminal.
        /// </summary>
        public GPSAdd(int _gpsType, LHGpsInfo _lhgpsinfo)
        {
            this.InitializeComponent();
            this.lhgpsinfo = _lhgpsinfo;
            this.gpsType = _gpsType;
            this.Text = "添加" + StaticUtil.terminalList[this.gpsType];
            this.groupBox1.Text = StaticUtil.terminalList[this.gpsType] + "基本信息";
            this.cbgj.SelectedIndex = 0;
            // Index 2 is the third status item, which btnAddPower_Click stores as powerStatus "1".
            this.cbpowerStatus.SelectedIndex = 2;
            this.groupBox3.Enabled = false;
            this.groupBox4.Enabled = false;
            string commandText = "select * from LHAlias order by adcd,sort";
            this.aliasDT = LHSql.GetDataTable(commandText);
            // The composite key is what the three-value Rows.Find calls in
            // dataGridView1_CellFormatting search. Duplicate key rows in LHAlias would make this
            // assignment throw.
            this.aliasDT.PrimaryKey = new DataColumn[] { this.aliasDT.Columns["adcd"], this.aliasDT.Columns["groupID"], this.aliasDT.Columns["projectID"] };
            this.setData(this.lhgpsinfo);
            if (this.gpsType == 0)
            {
                this.cbAppList.Enabled = true;
            }
            else if (this.gpsType == 3)
            {
                this.labLinkNet.Visible = true;
            }
        }

        /// <summary>
        /// Formats a value for use inside a single-quoted SQL literal by doubling each apostrophe,
        /// so a'b becomes a''b. A null value becomes an empty string through Convert.ToString.
        /// </summary>
        private static string sqlText(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// Validates the form, checks the license quota and builds or updates currentgpspower from
        /// the controls. It then saves the row to the server when StaticUtil.lhgpsInfo is set,
        /// writes it to the local database and finally saves basic info. Any failed check shows a
        /// message and returns before anything is written.
        /// </summary>
        private void btnAddPower_Click(object sender, EventArgs e)
        {
            // Index -1 means no role is chosen, which is also the case when the project has no
            // roles.
            if (this.cbroleList.SelectedIndex < 0)
            {
                MessageBox.Show("增加授权失败！请选择角色。");
                return;
            }
            // A role with code SYSTEM_MANAGER may be assigned only when the first entry of
            // StaticUtil.lhrolelist has that code. The check runs only when StaticUtil.lhproject
            // is set.
            if (StaticUtil.lhproject != null)
            {
                DataRow selectedRow = (this.cbroleList.SelectedItem as DataRowView).Row;
                string dataRowValue = StaticUtil.getDataRowValue(selectedRow, "roleCode");
                if (dataRowValue.Equals("SYSTEM_MANAGER") && !StaticUtil.lhrolelist[0].roleCode.Equals("SYSTEM_MANAGER"))
                {
                    MessageBox.Show("设置授权失败！当前角色是【" + StaticUtil.lhrolelist[0].roleName + "】，没有权限设置为超级管理员。");
                    return;
                }
            }
            // A non-empty result is the reason to refuse: a missing project or role, an
            // unreachable license source, or a full quota.
            string powerCount = this.getPowerCount();
            if (powerCount.Length > 0)
            {
                MessageBox.Show(powerCount);
            }
            else
            {
                string str2 = this.getAppSelectList();
                string selectTreePath = this.getSelectTreePath();
                if ((this.gpsType == 0) && (str2.Length == 0))
                {
                    MessageBox.Show("增加授权失败！请勾选手机APP程序。");
                }
                else
                {
                    // Maps combo position to the stored status. Items 0 to 3 give -1, 0, 1 and 2,
                    // and 2 is then stored as "9", so choosing the fourth item stores "9".
                    // setValueByPower applies the inverse mapping.
                    int index = this.cbpowerStatus.SelectedIndex - 1;
                    string str4 = index.ToString();
                    if (str4.Equals("2"))
                    {
                        str4 = "9";
                    }
                    // A new row starts with empty message fields; an existing row keeps the values
                    // loaded by setValueByPower.
                    if (this.currentgpspower == null)
                    {
                        this.currentgpspower = new LHGpsPower();
                        this.currentgpspower.id = new LhgpspowerId();
                        this.currentgpspower.msgAccid = "";
                        this.currentgpspower.msgName = "";
                        this.currentgpspower.msgToken = "";
                    }
                    this.currentgpspower.id.gpsId = this.lhgpsinfo.gpsId;
                    this.currentgpspower.id.projectId = this.cbProject.SelectedValue.ToString();
                    this.currentgpspower.gpsType = this.gpsType.ToString();
                    this.currentgpspower.adcd = this.getCurrentSelectAdcd();
                    // Only one role is stored, wrapped in pipes so later IndexOf lookups for
                    // "|roleID|" cannot match inside a longer ID.
                    this.currentgpspower.roleList = "|" + this.cbroleList.SelectedValue.ToString() + "|";
                    this.currentgpspower.groupList = selectTreePath;
                    if (this.gpsType == 0)
                    {
                        this.currentgpspower.appList = str2;
                    }
                    // Message account values that do not begin with the current project ID are
                    // cleared together, so the row never keeps them under a different project
                    // prefix.
                    if (!string.IsNullOrWhiteSpace(this.currentgpspower.msgAccid) && !this.currentgpspower.msgAccid.StartsWith(this.currentgpspower.id.projectId))
                    {
                        this.currentgpspower.msgAccid = "";
                        this.currentgpspower.msgName = "";
                        this.currentgpspower.msgToken = "";
                    }
                    this.currentgpspower.powerStatus = str4;
                    this.currentgpspower.modifytm = StaticUtil.getCurrentDate2();
                    // When StaticUtil.lhgpsInfo is set, the change is attributed to that terminal
                    // and must be accepted by the server first; a null or empty reply aborts
                    // before the local write. Otherwise the change is attributed to user ID "-1".
                    if (StaticUtil.lhgpsInfo != null)
                    {
                        this.currentgpspower.modifyUserId = StaticUtil.lhgpsInfo.gpsId;
                        this.currentgpspower.modifyUserName = StaticUtil.lhgpsInfo.owner;
                        string str5 = SoldeTec.saveOrUpdateInstanceToServer(this.currentgpspower, "lhgpspower");
                        if ((str5 == null) || (str5.Length == 0))
                        {
                            MessageBox.Show("提交服务器失败，请重试或联系系统管理员！");
                            return;
                        }
                    }
                    else
                    {
                        this.currentgpspower.modifyUserId = "-1";
                        this.currentgpspower.modifyUserName = "服务器";
                    }
                    // The local write is keyed on gpsId and projectId, so saving again for the
                    // same project targets the same row. saveBaseInfo then reloads the grid and
                    // editor through setData.
                    LHSql.SaveInstanceToDB(this.currentgpspower, "lhgpspower", new string[] { "gpsId", "projectId" });
                    this.saveBaseInfo();
                    this.saveSuccessEvent(this, new EventArgs());
                }
            }
        }

        private void btnSaveBase_Click(object sender, EventArgs e)
        {
            this.saveBaseInfo();
        }

        /// <summary>
        /// Each region combo follows the same rule. Index 0 is the placeholder row from
        /// getAdcdList, so choosing it clears the next combo; any other row loads the next level
        /// under the chosen code (here level 6 into cbzu) and selects that list's placeholder. The
        /// tree is then rebuilt for the deepest chosen code unless initFlg is set.
        /// </summary>
        private void cbcun_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cbcun.SelectedIndex <= 0)
            {
                this.cbzu.DataSource = null;
            }
            else
            {
                // The result of getFilterAdcd becomes the prefix matched by LIKE in getAdcdList.
                string adcd = StaticUtil.getFilterAdcd(this.cbcun.SelectedValue.ToString());
                DataTable dataTable = this.getAdcdList(adcd, 6, this.cbProject.SelectedValue.ToString());
                this.cbzu.DataSource = dataTable;
                this.cbzu.DisplayMember = "name";
                this.cbzu.ValueMember = "adcd";
                // getAdcdList always inserts the placeholder, so this leaves cbzu unchosen and
                // getCurrentSelectAdcd stops at cbcun until another cbzu row is picked.
                if ((dataTable != null) && (dataTable.Rows.Count > 0))
                {
                    this.cbzu.SelectedIndex = 0;
                }
            }
            // The tree is rebuilt even when the level was cleared, so it follows the new deepest
            // selection.
            this.getTreeByAdcd();
        }

        /// <summary>
        /// Switching project reloads roles, the level-1 region list and the terminal's row for that
        /// project with initFlg set, so the cascade these loads fire does not rebuild the tree at
        /// each level. When a row was found, setValueByPower has already built and checked the
        /// tree; otherwise the tree is built here once for the default selection.
        /// </summary>
        private void cbProject_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.initFlg = true;
            this.getRoleList();
            this.getshenData();
            this.setValueByPower();
            this.initFlg = false;
            if (this.currentgpspower == null)
            {
                this.getTreeByAdcd();
            }
        }

        /// <summary>
        /// Level-1 choice; loads level 2 into cbzhou.
        /// </summary>
        private void cbshen_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cbshen.SelectedIndex <= 0)
            {
                this.cbzhou.DataSource = null;
            }
            else
            {
                string adcd = StaticUtil.getFilterAdcd(this.cbshen.SelectedValue.ToString());
                DataTable dataTable = this.getAdcdList(adcd, 2, this.cbProject.SelectedValue.ToString());
                this.cbzhou.DataSource = dataTable;
                this.cbzhou.DisplayMember = "name";
                this.cbzhou.ValueMember = "adcd";
                if ((dataTable != null) && (dataTable.Rows.Count > 0))
                {
                    this.cbzhou.SelectedIndex = 0;
                }
            }
            this.getTreeByAdcd();
        }

        /// <summary>
        /// Loads level 5 into cbcun for the chosen cbxiang row.
        /// </summary>
        private void cbxiang_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cbxiang.SelectedIndex <= 0)
            {
                this.cbcun.DataSource = null;
            }
            else
            {
                string adcd = StaticUtil.getFilterAdcd(this.cbxiang.SelectedValue.ToString());
                DataTable dataTable = this.getAdcdList(adcd, 5, this.cbProject.SelectedValue.ToString());
                this.cbcun.DataSource = dataTable;
                this.cbcun.DisplayMember = "name";
                this.cbcun.ValueMember = "adcd";
                if ((dataTable != null) && (dataTable.Rows.Count > 0))
                {
                    this.cbcun.SelectedIndex = 0;
                }
            }
            this.getTreeByAdcd();
        }

        /// <summary>
        /// Loads level 4 into cbxiang for the chosen cbxian row.
        /// </summary>
        private void cbxian_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cbxian.SelectedIndex <= 0)
            {
                this.cbxiang.DataSource = null;
            }
            else
            {
                string adcd = StaticUtil.getFilterAdcd(this.cbxian.SelectedValue.ToString());
                DataTable dataTable = this.getAdcdList(adcd, 4, this.cbProject.SelectedValue.ToString());
                this.cbxiang.DataSource = dataTable;
                this.cbxiang.DisplayMember = "name";
                this.cbxiang.ValueMember = "adcd";
                if ((dataTable != null) && (dataTable.Rows.Count > 0))
                {
                    this.cbxiang.SelectedIndex = 0;
                }
            }
            this.getTreeByAdcd();
        }

        /// <summary>
        /// Loads level 3 into cbxian for the chosen cbzhou row.
        /// </summary>
        private void cbzhou_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cbzhou.SelectedIndex <= 0)
            {
                this.cbxian.DataSource = null;
            }
            else
            {
                string adcd = StaticUtil.getFilterAdcd(this.cbzhou.SelectedValue.ToString());
                DataTable dataTable = this.getAdcdList(adcd, 3, this.cbProject.SelectedValue.ToString());
                this.cbxian.DataSource = dataTable;
                this.cbxian.DisplayMember = "name";
                this.cbxian.ValueMember = "adcd";
                if ((dataTable != null) && (dataTable.Rows.Count > 0))
                {
                    this.cbxian.SelectedIndex = 0;
                }
            }
            this.getTreeByAdcd();
        }

        /// <summary>
        /// cbzu is the deepest level, so only the tree depends on it.
        /// </summary>
        private void cbzu_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.getTreeByAdcd();
        }

        /// <summary>
        /// Turns the stored codes of an LHGpsPower row into display text, chosen by the column's
        /// DataPropertyName. Project IDs become names, pipe lists of app and role IDs become names
        /// joined with "、", region codes and group entries become LHAlias aliases, and status codes
        /// become coloured labels. The project, app and role lookups query the database each time a
        /// cell is formatted. IDs with no match are dropped from the joined text rather than shown
        /// raw.
        /// </summary>
        private void dataGridView1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (this.dataGridView1.Columns[e.ColumnIndex].DataPropertyName.Equals("projectID"))
            {
                DataRowView dataBoundItem = (DataRowView) this.dataGridView1.Rows[e.RowIndex].DataBoundItem;
                DataRow row = dataBoundItem.Row;
                string dataRowValue = StaticUtil.getDataRowValue(row, "projectID");
                string commandText = "select projectName from LHProject where projectID='" + sqlText(dataRowValue) + "'";
                object singleValue = LHSql.GetSingleValue(commandText);
                if ((singleValue != null) && (singleValue.ToString().Length > 0))
                {
                    e.Value = singleValue.ToString();
                }
                else
                {
                    e.Value = "";
                }
            }
            else
            {
                string[] strArray;
                if (this.dataGridView1.Columns[e.ColumnIndex].DataPropertyName.Equals("appList"))
                {
                    DataRowView view2 = (DataRowView) this.dataGridView1.Rows[e.RowIndex].DataBoundItem;
                    DataRow batchRow = view2.Row;
                    string str3 = StaticUtil.getDataRowValue(batchRow, "appList");
                    if ((str3 != null) && (str3.Length != 0))
                    {
                        string str4 = "select * from LHProject where projectType=1";
                        DataTable table = LHSql.GetDataTable(str4);
                        // Splitting "|A||B|" yields empty pieces around and between the IDs; the
                        // length check skips them.
                        strArray = str3.Split(new char[] { '|' });
                        string str5 = "";
                        foreach (string str6 in strArray)
                        {
                            if (str6.Length > 0)
                            {
                                foreach (DataRow row3 in table.Rows)
                                {
                                    if (str6.Equals(StaticUtil.getDataRowValue(row3, "projectID")))
                                    {
                                        str5 = str5 + StaticUtil.getDataRowValue(row3, "projectName") + "、";
                                        break;
                                    }
                                }
                            }
                        }
                        // Drops the final separator, so names X and Y give "X、Y".
                        if (str5.Length > 0)
                        {
                            str5 = str5.Substring(0, str5.Length - 1);
                        }
                        e.Value = str5;
                    }
                    else
                    {
                        e.Value = "";
                    }
                }
                else if (this.dataGridView1.Columns[e.ColumnIndex].DataPropertyName.Equals("roleList"))
                {
                    DataRowView view3 = (DataRowView) this.dataGridView1.Rows[e.RowIndex].DataBoundItem;
                    DataRow row4 = view3.Row;
                    string str7 = StaticUtil.getDataRowValue(row4, "roleList");
                    if ((str7 != null) && (str7.Length != 0))
                    {
                        string str8 = "select * from LHRole";
                        DataTable table2 = LHSql.GetDataTable(str8);
                        string[] strArray2 = str7.Split(new char[] { '|' });
                        string str9 = "";
                        foreach (string str10 in strArray2)
                        {
                            if (str10.Length > 0)
                            {
                                foreach (DataRow row5 in table2.Rows)
                                {
                                    if (str10.Equals(StaticUtil.getDataRowValue(row5, "roleID")))
                                    {
                                        str9 = str9 + StaticUtil.getDataRowValue(row5, "roleName") + "、";
                                        break;
                                    }
                                }
                            }
                        }
                        if (str9.Length > 0)
                        {
                            str9 = str9.Substring(0, str9.Length - 1);
                        }
                        e.Value = str9;
                    }
                    else
                    {
                        e.Value = "";
                    }
                }
                else if (this.dataGridView1.Columns[e.ColumnIndex].DataPropertyName.Equals("adcd"))
                {
                    DataRowView view4 = (DataRowView) this.dataGridView1.Rows[e.RowIndex].DataBoundItem;
                    DataRow batchRow = view4.Row;
                    string filterData = StaticUtil.getDataRowValue(batchRow, "adcd");
                    string projectID = StaticUtil.getDataRowValue(batchRow, "projectID");
                    // Region rows in LHAlias carry groupID "0", so the key (adcd, "0", projectID)
                    // finds the alias of the row's own region.
                    DataRow row6 = this.aliasDT.Rows.Find(new object[] { filterData, "0", projectID });
                    if (row6 != null)
                    {
                        e.Value = StaticUtil.getDataRowValue(row6, "alias");
                    }
                    else
                    {
                        e.Value = "";
                    }
                }
                else
                {
                    string[] strArray3;
                    if (this.dataGridView1.Columns[e.ColumnIndex].DataPropertyName.Equals("groupList"))
                    {
                        DataRowView view5 = (DataRowView) this.dataGridView1.Rows[e.RowIndex].DataBoundItem;
                        DataRow row9 = view5.Row;
                        string str16 = StaticUtil.getDataRowValue(row9, "groupList");
                        if ((str16 == null) || (str16.Length == 0))
                        {
                            e.Value = "";
                        }
                        else
                        {
                            string dataRowValue = StaticUtil.getDataRowValue(row9, "adcd");
                            string str18 = "select * from LHGroup where adcd='" + sqlText(dataRowValue) + "'";
                            LHSql.GetDataTable(str18);
                            strArray3 = str16.Split(new char[] { '|' });
                            string str19 = "";
                            string projectID = StaticUtil.getDataRowValue(row9, "projectID");
                            foreach (string str20 in strArray3)
                            {
                                // Entries exactly 15 characters long are taken as region codes and
                                // looked up with groupID "0". Shorter or longer non-empty entries
                                // are group IDs looked up under adcd "-1". Entries with no alias
                                // row are left out.
                                if (str20.Length == 15)
                                {
                                    DataRow row10 = this.aliasDT.Rows.Find(new object[] { str20, "0", projectID });
                                    if (row10 != null)
                                    {
                                        str19 = str19 + StaticUtil.getDataRowValue(row10, "alias") + "、";
                                    }
                                }
                                else if (str20.Length > 0)
                                {
                                    DataRow row10 = this.aliasDT.Rows.Find(new object[] { "-1", str20, projectID });
                                    if (row10 != null)
                                    {
                                        str19 = str19 + StaticUtil.getDataRowValue(row10, "alias") + "、";
                                    }
                                }
                            }
                            if (str19.Length > 0)
                            {
                                str19 = str19.Substring(0, str19.Length - 1);
                            }
                            e.Value = str19;
                        }
                    }
                    else if (this.dataGridView1.Columns[e.ColumnIndex].DataPropertyName.Equals("powerStatus"))
                    {
                        DataRowView view6 = (DataRowView) this.dataGridView1.Rows[e.RowIndex].DataBoundItem;
                        DataRow row11 = view6.Row;
                        string str22 = StaticUtil.getDataRowValue(row11, "powerStatus");
                        // Status codes match the values written by btnAddPower_Click: -1 is grey,
                        // 0 red, and 1 and 9 green. ForeColor and SelectionForeColor are both set
                        // so the colour holds on the selected row. Any other code is shown
                        // unchanged.
                        if (str22.Equals("-1"))
                        {
                            this.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.ForeColor = Color.Gray;
                            this.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.SelectionForeColor = Color.Gray;
                            e.Value = "已删除";
                        }
                        else if (str22.Equals("0"))
                        {
                            this.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.ForeColor = Color.Red;
                            this.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.SelectionForeColor = Color.Red;
                            e.Value = "未授权";
                        }
                        else if (str22.Equals("1"))
                        {
                            this.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.ForeColor = Color.Green;
                            this.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.SelectionForeColor = Color.Green;
                            e.Value = "启用";
                        }
                        else if (str22.Equals("9"))
                        {
                            this.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.ForeColor = Color.Green;
                            this.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.SelectionForeColor = Color.Green;
                            e.Value = "禁用";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Selecting a grid row selects the matching project in cbProject, whose handler then loads
        /// that project's row into the editor. A project missing from the list leaves the selection
        /// as it is.
        /// </summary>
        private void dataGridView1_SelectionChanged(object sender, EventArgs e)
        {
            DataRow selectRow = StaticUtil.getSelectRow(this.dataGridView1);
            if (selectRow != null)
            {
                if (this.cbProject.DataSource != null)
                {
                    string dataRowValue = StaticUtil.getDataRowValue(selectRow, "projectID");
                    DataTable dataSource = this.cbProject.DataSource as DataTable;
                    for (int i = 0; i < dataSource.Rows.Count; i++)
                    {
                        DataRow row2 = dataSource.Rows[i];
                        if (dataRowValue.Equals(StaticUtil.getDataRowValue(row2, "projectID")))
                        {
                            this.cbProject.SelectedIndex = i;
                            return;
                        }
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Returns the LHAlias entries of one level whose code starts with filterAdcd for the
        /// project, with alias exposed as name. A placeholder row (name "", level -1, adcd "-1") is
        /// inserted at index 0, and real "-1" rows are excluded so the placeholder is the only one.
        /// Callers treat index 0 as no choice. An empty filter, as getshenData passes, matches
        /// every code of the level.
        /// </summary>
        private DataTable getAdcdList(string filterAdcd, int level, string projectID)
        {
            object[] objArray1 = new object[] { "select adcd,level,alias name,sort from LHAlias where level=", level, " and adcd like '", sqlText(filterAdcd), "%' and adcd<>'-1' and projectid = '", sqlText(projectID), "' and delFlg=0 order by sort,adcd" };
            string str3 = string.Concat(objArray1);
            DataTable dataTable = LHSql.GetDataTable(str3);
            DataRow row = dataTable.NewRow();
            row["name"] = "";
            row["level"] = -1;
            row["adcd"] = "-1";
            dataTable.Rows.InsertAt(row, 0);
            return dataTable;
        }

        /// <summary>
        /// Builds the checked apps as "|id|" pieces in check order, for example "|A||B|" for A and
        /// B. It returns "" when none is checked, which btnAddPower_Click rejects for gpsType 0.
        /// </summary>
        private string getAppSelectList()
        {
            if (this.cbAppList.CheckedItems.Count <= 0)
            {
                return "";
            }
            string appList = "";
            foreach (object item in this.cbAppList.CheckedItems)
            {
                DataRowView view = item as DataRowView;
                appList = appList + "|" + view.Row["projectID"] + "|";
            }
            return appList;
        }

        /// <summary>
        /// Returns the code of the deepest region combo whose selection is past its placeholder,
        /// checking cbzu first and cbshen last. With nothing chosen it returns the
        /// fifteen-character default. For example, with cbxian on a real row and cbxiang on its
        /// placeholder, the cbxian value is returned.
        /// </summary>
        private string getCurrentSelectAdcd()
        {
            string adcd = "000000000000000";
            if (this.cbzu.SelectedIndex > 0)
            {
                adcd = this.cbzu.SelectedValue.ToString();
            }
            else if (this.cbcun.SelectedIndex > 0)
            {
                adcd = this.cbcun.SelectedValue.ToString();
            }
            else if (this.cbxiang.SelectedIndex > 0)
            {
                adcd = this.cbxiang.SelectedValue.ToString();
            }
            else if (this.cbxian.SelectedIndex > 0)
            {
                adcd = this.cbxian.SelectedValue.ToString();
            }
            else if (this.cbzhou.SelectedIndex > 0)
            {
                adcd = this.cbzhou.SelectedValue.ToString();
            }
            else if (this.cbshen.SelectedIndex > 0)
            {
                adcd = this.cbshen.SelectedValue.ToString();
            }
            return adcd;
        }

        private void getGpsPower(string gpsid)
        {
            string commandText = "select * from LHGpsPower where gpsid='" + sqlText(gpsid) + "'";
            DataTable c = LHSql.GetDataTable(commandText);
            this.dataGridView1.DataSource = c;
            foreach (DataGridViewColumn column in this.dataGridView1.Columns)
            {
                if (column.Name.StartsWith("Column"))
                {
                    column.Visible = true;
                }
                else
                {
                    column.Visible = false;
                }
            }
        }

        /// <summary>
        /// Returns "" when the authorization may be added, otherwise the message to show; it also
        /// fills labCount and labUsed. Empty count or used text applies no limit. Otherwise the
        /// quota is full once used reaches count: count "10" with used "9" passes, while used "10"
        /// fails.
        /// </summary>
        private string getPowerCount()
        {
            this.labCount.Text = "";
            this.labUsed.Text = "";
            if (this.cbProject.SelectedValue == null)
            {
                return "项目不能为空，请检查项目！";
            }
            if (this.cbroleList.SelectedValue == null)
            {
                return "角色不能为空，请选择角色！";
            }
            // The selected role ID is passed as the license key.
            LHLicense powerCount = this.getPowerCount(this.cbProject.SelectedValue.ToString(), this.getCurrentSelectAdcd(), this.cbroleList.SelectedValue.ToString());
            if (powerCount == null)
            {
                return "获取授权数量信息失败，请检查网络！";
            }
            this.labCount.Text = powerCount.count;
            this.labUsed.Text = powerCount.used;
            if (((powerCount.count == null) || (powerCount.count.Length == 0)) || ((powerCount.used == null) || (powerCount.used.Length == 0)))
            {
                return "";
            }
            if (Convert.ToInt32(powerCount.count) > Convert.ToInt32(powerCount.used))
            {
                return "";
            }
            return ("已经达到授权数量，授权数量是：" + powerCount.count + ",已授权:" + powerCount.used);
        }

        /// <summary>
        /// When the local count query on lhlicense yields a value, the quota comes from the first
        /// local row matching project, region code and role, or from an empty LHLicense if none
        /// matches. Otherwise the license servlet is asked, on the project's serverForPower host or
        /// a fixed default host. No reply or "servletFalse" gives null, which the caller reports as
        /// a network failure. A reply starting with "-1" gives an empty LHLicense, and anything
        /// else is read as JSON.
        /// </summary>
        private LHLicense getPowerCount(string projectid, string adcd, string license)
        {
            string commandText = "select count(*) from lhlicense";
            if (LHSql.GetSingleValue(commandText) != null)
            {
                string[] textArray1 = new string[] { "select * from lhlicense where projectID='", sqlText(projectid), "' and adcd='", sqlText(adcd), "' and roleOrLicense='", sqlText(license), "'" };
                commandText = string.Concat(textArray1);
                DataTable dataTable = LHSql.GetDataTable(commandText);
                if ((dataTable != null) && (dataTable.Rows.Count > 0))
                {
                    LHLicense license2 = new LHLicense();
                    StaticUtil.instanceObjFromRow(license2, dataTable.Rows[0]);
                    return license2;
                }
                return new LHLicense();
            }
            string str3 = "203.0.113.10:8739";
            if (StaticUtil.lhproject != null)
            {
                str3 = StaticUtil.lhproject.serverForPower;
            }
            string url = "http://" + str3 + "/SolvoriaCenter/servlet/GetLicenseCount";
            string postData = "projectid=" + projectid;
            postData = postData + "&adcd=" + adcd;
            postData = postData + "&license=" + license;
            string str5 = StaticUtil.requestServlet(url, postData, false);
            if (((str5 == null) || (str5.Length == 0)) || str5.Equals("servletFalse"))
            {
                return null;
            }
            if (str5.StartsWith("-1"))
            {
                return new LHLicense();
            }
            return JsonConvert.DeserializeObject<LHLicense>(str5);
        }

        /// <summary>
        /// Loads projects of types 0, 3 and 4 into cbProject, limited to StaticUtil.softID unless
        /// it is empty or "lhpower", and projects of type 1 into the app list. Binding and
        /// selecting the first project raises cbProject_SelectedIndexChanged, which loads the rest
        /// of the editor.
        /// </summary>
        private void getProjectList()
        {
            string str = "";
            if ((StaticUtil.softID.Length > 0) && !StaticUtil.softID.Equals("lhpower"))
            {
                str = " and projectID='" + sqlText(StaticUtil.softID) + "' ";
            }
            string commandText = "select * from LHProject where (projectType=0 or projectType=3 or projectType=4) " + str + " and delflg=0 order by sort";
            DataTable dataTable = LHSql.GetDataTable(commandText);
            this.cbProject.DisplayMember = "projectName";
            this.cbProject.ValueMember = "projectID";
            this.cbProject.DataSource = dataTable;
            if ((dataTable != null) && (dataTable.Rows.Count > 0))
            {
                this.cbProject.SelectedIndex = 0;
            }
            commandText = "select * from LHProject where projectType=1 and delflg=0 order by sort";
            DataTable table2 = LHSql.GetDataTable(commandText);
            this.cbAppList.DataSource = table2;
            this.cbAppList.DisplayMember = "projectName";
            this.cbAppList.ValueMember = "projectID";
            if ((table2 != null) && (table2.Rows.Count > 0))
            {
                this.cbAppList.SelectedIndex = 0;
            }
            this.getRoleList();
        }

        /// <summary>
        /// Roles must match both the terminal type and the selected project, so the list changes
        /// with each project. An empty result makes btnAddPower_Click refuse with its choose-role
        /// message.
        /// </summary>
        private void getRoleList()
        {
            string commandText = "select * from LHRole where roleType='" + this.gpsType + "' and projectId='" + sqlText(this.cbProject.SelectedValue) + "' and delFlg=0 order by sort";
            DataTable dataTable = LHSql.GetDataTable(commandText);
            this.cbroleList.DisplayMember = "roleName";
            this.cbroleList.ValueMember = "roleID";
            this.cbroleList.DataSource = dataTable;
        }

        /// <summary>
        /// Walks only the subtree of the first root node and returns the checked node names as
        /// "|name|" pieces, for example "|g1||g2|". An empty tree gives "", which is stored as an
        /// empty group list.
        /// </summary>
        private string getSelectTreePath()
        {
            string treePath = "";
            if ((this.treeView1.Nodes != null) && (this.treeView1.Nodes.Count != 0))
            {
                TreeNode node = this.treeView1.Nodes[0];
                this.getSelectTreeByTreeNode(node, ref treePath);
            }
            return treePath;
        }

        private void getSelectTreeByTreeNode(TreeNode node, ref string treePath)
        {
            if (node.Checked)
            {
                treePath = treePath + "|" + node.Name + "|";
            }
            foreach (TreeNode node2 in node.Nodes)
            {
                this.getSelectTreeByTreeNode(node2, ref treePath);
            }
        }

        private void getshenData()
        {
            DataTable dataTable = this.getAdcdList("", 1, this.cbProject.SelectedValue.ToString());
            this.cbshen.DataSource = dataTable;
            this.cbshen.DisplayMember = "name";
            this.cbshen.ValueMember = "adcd";
            if ((dataTable != null) && (dataTable.Rows.Count > 0))
            {
                this.cbshen.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Rebuilds the tree for the selected project, rooted at the deepest chosen region code and
        /// its level; it does nothing while initFlg is set.
        /// </summary>
        private void getTreeByAdcd()
        {
            if (!this.initFlg)
            {
                string currentSelectAdcd = this.getCurrentSelectAdcd();
                StaticUtil.setLhAdcdTreeData(this.treeView1, "11111101", "1111111", "", this.cbProject.SelectedValue.ToString(), currentSelectAdcd, Convert.ToInt32(StaticUtil.getLevelBydcd(currentSelectAdcd)), false, "", true);
            }
        }

        /// <summary>
        /// Designer layout and event wiring. The item order of cbpowerStatus is relied on by the
        /// status mapping in btnAddPower_Click and setValueByPower, and the grid's Column names are
        /// what getGpsPower keeps visible.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new GroupBox();
            this.gpsInfoControl1 = new GPSInfoControl();
            this.labLinkNet = new LinkLabel();
            this.btnSaveBase = new Button();
            this.groupBox3 = new GroupBox();
            this.label25 = new Label();
            this.labUsed = new Label();
            this.labCount = new Label();
            this.label24 = new Label();
            this.cbpowerStatus = new ComboBox();
            this.treeView1 = new TreeView();
            this.cbAppList = new CheckedListBox();
            this.cbProject = new ComboBox();
            this.label22 = new Label();
            this.label6 = new Label();
            this.label7 = new Label();
            this.label13 = new Label();
            this.label16 = new Label();
            this.label10 = new Label();
            this.cbroleList = new ComboBox();
            this.cbgj = new ComboBox();
            this.label2 = new Label();
            this.label1 = new Label();
            this.label11 = new Label();
            this.cbshen = new ComboBox();
            this.label12 = new Label();
            this.cbzhou = new ComboBox();
            this.label14 = new Label();
            this.cbxian = new ComboBox();
            this.label15 = new Label();
            this.cbzu = new ComboBox();
            this.cbcun = new ComboBox();
            this.cbxiang = new ComboBox();
            this.btnAddPower = new Button();
            this.groupBox4 = new GroupBox();
            this.dataGridView1 = new DataGridView();
            this.Column15 = new DataGridViewTextBoxColumn();
            this.Column7 = new DataGridViewTextBoxColumn();
            this.Column8 = new DataGridViewTextBoxColumn();
            this.Column5 = new DataGridViewTextBoxColumn();
            this.Column10 = new DataGridViewTextBoxColumn();
            this.Column4 = new DataGridViewTextBoxColumn();
            this.Column1 = new DataGridViewTextBoxColumn();
            this.Column2 = new DataGridViewTextBoxColumn();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((ISupportInitialize) this.dataGridView1).BeginInit();
            base.SuspendLayout();
            this.groupBox1.Controls.Add(this.gpsInfoControl1);
            this.groupBox1.Controls.Add(this.labLinkNet);
            this.groupBox1.Controls.Add(this.btnSaveBase);
            this.groupBox1.Location = new Point(5, 2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(998, 277);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "终端基本信息";
            this.gpsInfoControl1.Location = new System.Drawing.Point(6, 21);
            this.gpsInfoControl1.Name = "gpsInfoControl1";
            this.gpsInfoControl1.Size = new System.Drawing.Size(986, 215);
            this.gpsInfoControl1.TabIndex = 60;
            this.labLinkNet.AutoSize = true;
            this.labLinkNet.Location = new System.Drawing.Point(721, 250);
            this.labLinkNet.Name = "labLinkNet";
            this.labLinkNet.Size = new System.Drawing.Size(119, 14);
            this.labLinkNet.TabIndex = 59;
            this.labLinkNet.TabStop = true;
            this.labLinkNet.Text = "填写视频连接信息";
            this.labLinkNet.Visible = false;
            this.labLinkNet.LinkClicked += new LinkLabelLinkClickedEventHandler(this.labLinkNet_LinkClicked);
            this.btnSaveBase.Location = new System.Drawing.Point(871, 243);
            this.btnSaveBase.Name = "btnSaveBase";
            this.btnSaveBase.Size = new System.Drawing.Size(120, 28);
            this.btnSaveBase.TabIndex = 12;
            this.btnSaveBase.Text = "保存基本信息";
            this.btnSaveBase.UseVisualStyleBackColor = true;
            this.btnSaveBase.Click += new EventHandler(this.btnSaveBase_Click);
            this.groupBox3.BackColor = Color.FromArgb(210, 249, 222);
            this.groupBox3.Controls.Add(this.label25);
            this.groupBox3.Controls.Add(this.labUsed);
            this.groupBox3.Controls.Add(this.labCount);
            this.groupBox3.Controls.Add(this.label24);
            this.groupBox3.Controls.Add(this.cbpowerStatus);
            this.groupBox3.Controls.Add(this.treeView1);
            this.groupBox3.Controls.Add(this.cbAppList);
            this.groupBox3.Controls.Add(this.cbProject);
            this.groupBox3.Controls.Add(this.label22);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Controls.Add(this.label13);
            this.groupBox3.Controls.Add(this.label16);
            this.groupBox3.Controls.Add(this.label10);
            this.groupBox3.Controls.Add(this.cbroleList);
            this.groupBox3.Controls.Add(this.cbgj);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.label11);
            this.groupBox3.Controls.Add(this.cbshen);
            this.groupBox3.Controls.Add(this.label12);
            this.groupBox3.Controls.Add(this.cbzhou);
            this.groupBox3.Controls.Add(this.label14);
            this.groupBox3.Controls.Add(this.cbxian);
            this.groupBox3.Controls.Add(this.label15);
            this.groupBox3.Controls.Add(this.cbzu);
            this.groupBox3.Controls.Add(this.cbcun);
            this.groupBox3.Controls.Add(this.cbxiang);
            this.groupBox3.Controls.Add(this.btnAddPower);
            this.groupBox3.Location = new Point(5, 282);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(998, 262);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "增加授权";
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(842, 128);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(77, 14);
            this.label25.TabIndex = 26;
            this.label25.Text = "已用数量：";
            this.labUsed.AutoSize = true;
            this.labUsed.Font = new System.Drawing.Font("宋体", 10.5f, FontStyle.Bold, GraphicsUnit.Point, 134);
            this.labUsed.ForeColor = Color.Red;
            this.labUsed.Location = new System.Drawing.Point(925, 128);
            this.labUsed.Name = "labUsed";
            this.labUsed.Size = new System.Drawing.Size(0, 14);
            this.labUsed.TabIndex = 26;
            this.labCount.AutoSize = true;
            this.labCount.Font = new System.Drawing.Font("宋体", 10.5f, FontStyle.Bold, GraphicsUnit.Point, 134);
            this.labCount.ForeColor = Color.Green;
            this.labCount.Location = new System.Drawing.Point(925, 93);
            this.labCount.Name = "labCount";
            this.labCount.Size = new System.Drawing.Size(0, 14);
            this.labCount.TabIndex = 26;
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(842, 93);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(77, 14);
            this.label24.TabIndex = 26;
            this.label24.Text = "授权数量：";
            this.cbpowerStatus.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbpowerStatus.FormattingEnabled = true;
            this.cbpowerStatus.Items.AddRange(new object[] { "已删除", "未授权", "启用", "禁用" });
            this.cbpowerStatus.Location = new System.Drawing.Point(842, 44);
            this.cbpowerStatus.Name = "cbpowerStatus";
            this.cbpowerStatus.Size = new System.Drawing.Size(136, 22);
            this.cbpowerStatus.TabIndex = 25;
            this.treeView1.CheckBoxes = true;
            this.treeView1.Location = new System.Drawing.Point(309, 34);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(291, 219);
            this.treeView1.TabIndex = 24;
            this.cbAppList.CheckOnClick = true;
            this.cbAppList.Enabled = false;
            this.cbAppList.FormattingEnabled = true;
            this.cbAppList.Location = new System.Drawing.Point(629, 34);
            this.cbAppList.Name = "cbAppList";
            this.cbAppList.Size = new System.Drawing.Size(174, 220);
            this.cbAppList.TabIndex = 23;
            this.cbProject.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbProject.FormattingEnabled = true;
            this.cbProject.Location = new System.Drawing.Point(103, 15);
            this.cbProject.Name = "cbProject";
            this.cbProject.Size = new System.Drawing.Size(177, 22);
            this.cbProject.TabIndex = 13;
            this.cbProject.SelectedIndexChanged += new EventHandler(this.cbProject_SelectedIndexChanged);
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(839, 21);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(63, 14);
            this.label22.TabIndex = 7;
            this.label22.Text = "授权状态";
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(60, 19);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(35, 14);
            this.label6.TabIndex = 7;
            this.label6.Text = "项目";
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(60, 46);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(35, 14);
            this.label7.TabIndex = 21;
            this.label7.Text = "角色";
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(626, 18);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(70, 14);
            this.label13.TabIndex = 21;
            this.label13.Text = "手机APP：";
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(306, 18);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(133, 14);
            this.label16.TabIndex = 16;
            this.label16.Text = "所属单位部门分组：";
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(60, 73);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(35, 14);
            this.label10.TabIndex = 16;
            this.label10.Text = "国家";
            this.cbroleList.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbroleList.FormattingEnabled = true;
            this.cbroleList.Location = new System.Drawing.Point(103, 42);
            this.cbroleList.Name = "cbroleList";
            this.cbroleList.Size = new System.Drawing.Size(177, 22);
            this.cbroleList.TabIndex = 15;
            this.cbgj.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbgj.FormattingEnabled = true;
            this.cbgj.Items.AddRange(new object[] { "中国" });
            this.cbgj.Location = new System.Drawing.Point(103, 69);
            this.cbgj.Name = "cbgj";
            this.cbgj.Size = new System.Drawing.Size(177, 22);
            this.cbgj.TabIndex = 16;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(20, 234);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 14);
            this.label2.TabIndex = 18;
            this.label2.Text = "自然村、组";
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(48, 207);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(49, 14);
            this.label1.TabIndex = 18;
            this.label1.Text = "行政村";
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(60, 181);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(35, 14);
            this.label11.TabIndex = 18;
            this.label11.Text = "乡级";
            this.cbshen.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbshen.FormattingEnabled = true;
            this.cbshen.Location = new System.Drawing.Point(103, 96);
            this.cbshen.Name = "cbshen";
            this.cbshen.Size = new System.Drawing.Size(177, 22);
            this.cbshen.TabIndex = 17;
            this.cbshen.SelectedIndexChanged += new EventHandler(this.cbshen_SelectedIndexChanged);
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(60, 154);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(35, 14);
            this.label12.TabIndex = 20;
            this.label12.Text = "县级";
            this.cbzhou.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbzhou.FormattingEnabled = true;
            this.cbzhou.Location = new System.Drawing.Point(103, 123);
            this.cbzhou.Name = "cbzhou";
            this.cbzhou.Size = new System.Drawing.Size(177, 22);
            this.cbzhou.TabIndex = 18;
            this.cbzhou.SelectedIndexChanged += new EventHandler(this.cbzhou_SelectedIndexChanged);
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(60, 127);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(35, 14);
            this.label14.TabIndex = 22;
            this.label14.Text = "州级";
            this.cbxian.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbxian.FormattingEnabled = true;
            this.cbxian.Location = new System.Drawing.Point(103, 150);
            this.cbxian.Name = "cbxian";
            this.cbxian.Size = new System.Drawing.Size(177, 22);
            this.cbxian.TabIndex = 19;
            this.cbxian.SelectedIndexChanged += new EventHandler(this.cbxian_SelectedIndexChanged);
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(60, 100);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(35, 14);
            this.label15.TabIndex = 17;
            this.label15.Text = "省级";
            this.cbzu.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbzu.FormattingEnabled = true;
            this.cbzu.Location = new System.Drawing.Point(103, 231);
            this.cbzu.Name = "cbzu";
            this.cbzu.Size = new System.Drawing.Size(177, 22);
            this.cbzu.TabIndex = 20;
            this.cbzu.SelectedIndexChanged += new EventHandler(this.cbzu_SelectedIndexChanged);
            this.cbcun.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbcun.FormattingEnabled = true;
            this.cbcun.Location = new System.Drawing.Point(103, 204);
            this.cbcun.Name = "cbcun";
            this.cbcun.Size = new System.Drawing.Size(177, 22);
            this.cbcun.TabIndex = 20;
            this.cbcun.SelectedIndexChanged += new EventHandler(this.cbcun_SelectedIndexChanged);
            this.cbxiang.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbxiang.FormattingEnabled = true;
            this.cbxiang.Location = new System.Drawing.Point(103, 177);
            this.cbxiang.Name = "cbxiang";
            this.cbxiang.Size = new System.Drawing.Size(177, 22);
            this.cbxiang.TabIndex = 20;
            this.cbxiang.SelectedIndexChanged += new EventHandler(this.cbxiang_SelectedIndexChanged);
            this.btnAddPower.Location = new System.Drawing.Point(860, 163);
            this.btnAddPower.Name = "btnAddPower";
            this.btnAddPower.Size = new System.Drawing.Size(96, 39);
            this.btnAddPower.TabIndex = 22;
            this.btnAddPower.Text = "增加";
            this.btnAddPower.UseVisualStyleBackColor = true;
            this.btnAddPower.Click += new EventHandler(this.btnAddPower_Click);
            this.groupBox4.Controls.Add(this.dataGridView1);
            this.groupBox4.Location = new Point(5, 546);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(998, 114);
            this.groupBox4.TabIndex = 2;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "已授权列表";
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeColumns = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] { this.Column15, this.Column7, this.Column8, this.Column5, this.Column10, this.Column4, this.Column1, this.Column2 });
            this.dataGridView1.Location = new System.Drawing.Point(1, 23);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(991, 91);
            this.dataGridView1.TabIndex = 1;
            this.dataGridView1.CellFormatting += new DataGridViewCellFormattingEventHandler(this.dataGridView1_CellFormatting);
            this.dataGridView1.SelectionChanged += new EventHandler(this.dataGridView1_SelectionChanged);
            this.Column15.DataPropertyName = "projectID";
            this.Column15.HeaderText = "授权项目";
            this.Column15.Name = "Column15";
            this.Column15.ReadOnly = true;
            this.Column15.Width = 150;
            this.Column7.DataPropertyName = "appList";
            this.Column7.HeaderText = "授权APP";
            this.Column7.Name = "Column7";
            this.Column7.ReadOnly = true;
            this.Column7.Width = 120;
            this.Column8.DataPropertyName = "roleList";
            this.Column8.HeaderText = "授权角色";
            this.Column8.Name = "Column8";
            this.Column8.ReadOnly = true;
            this.Column5.DataPropertyName = "adcd";
            this.Column5.HeaderText = "所属区划";
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            this.Column10.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.Column10.DataPropertyName = "groupList";
            this.Column10.HeaderText = "所属单位、部门、分组";
            this.Column10.MinimumWidth = 180;
            this.Column10.Name = "Column10";
            this.Column10.ReadOnly = true;
            this.Column4.DataPropertyName = "powerStatus";
            this.Column4.HeaderText = "授权状态";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            this.Column1.DataPropertyName = "modifyUserName";
            this.Column1.HeaderText = "修改人";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column2.DataPropertyName = "modifytm";
            this.Column2.HeaderText = "修改时间";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            base.AutoScaleDimensions = new System.Drawing.SizeF(7f, 14f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            base.ClientSize = new System.Drawing.Size(1008, 661);
            base.Controls.Add(this.groupBox4);
            base.Controls.Add(this.groupBox3);
            base.Controls.Add(this.groupBox1);
            this.Font = new System.Drawing.Font("宋体", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "GPSAdd";
            base.ShowIcon = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "添加设备或帐号";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            ((ISupportInitialize) this.dataGridView1).EndInit();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Link info is keyed by gpsId, so it can be edited only after the terminal has been saved
        /// and has an ID.
        /// </summary>
        private void labLinkNet_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if ((this.lhgpsinfo == null) || string.IsNullOrWhiteSpace(this.lhgpsinfo.gpsId))
            {
                MessageBox.Show("此设备尚未保存，请保存后再填写设备连接信息");
            }
            else
            {
                GPSLinkInfo info = new GPSLinkInfo();
                info.setData(this.lhgpsinfo.gpsId, this.lhgpsinfo.owner);
                info.ShowDialog();
            }
        }

        /// <summary>
        /// Saves the basic details with the currently chosen region code; a null result means
        /// nothing was saved and the form stays as it is. On success the returned record replaces
        /// lhgpsinfo and setData switches the form to edit mode, which also enables the
        /// authorization groups for a newly created terminal.
        /// </summary>
        private void saveBaseInfo()
        {
            LHGpsInfo info = this.gpsInfoControl1.SaveGpsInfo(this.getCurrentSelectAdcd());
            if (info != null)
            {
                this.lhgpsinfo = info;
                MessageBox.Show("保存成功");
                this.setData(this.lhgpsinfo);
                this.saveSuccessEvent(this, new EventArgs());
            }
        }

        /// <summary>
        /// Selects the combo chain for a stored region code from the top down. Each ancestor is
        /// found by passing the first 2, 4, 6, 9 or 12 characters through get15Adcd. The order
        /// matters because each selection makes that combo's handler load the next list, which the
        /// following step then searches. The level below the code is left on its placeholder. For a
        /// level-3 code starting "530102", cbshen gets the form of "53", cbzhou that of "5301", and
        /// cbxian the code itself.
        /// </summary>
        private void setAdcdSelect(string adcd)
        {
            string currentDate = StaticUtil.getLevelBydcd(adcd);
            if (currentDate.Equals("0"))
            {
                if (this.cbshen.Items.Count > 0)
                {
                    this.cbshen.SelectedIndex = 0;
                }
            }
            else if (currentDate.Equals("1"))
            {
                this.setcomboBoxSelectByAdcd(adcd, this.cbshen);
                if (this.cbzhou.Items.Count > 0)
                {
                    this.cbzhou.SelectedIndex = 0;
                }
            }
            else if (currentDate.Equals("2"))
            {
                string str2 = StaticUtil.get15Adcd(adcd.Substring(0, 2));
                this.setcomboBoxSelectByAdcd(str2, this.cbshen);
                this.setcomboBoxSelectByAdcd(adcd, this.cbzhou);
                if (this.cbxian.Items.Count > 0)
                {
                    this.cbxian.SelectedIndex = 0;
                }
            }
            else if (currentDate.Equals("3"))
            {
                string str3 = StaticUtil.get15Adcd(adcd.Substring(0, 2));
                this.setcomboBoxSelectByAdcd(str3, this.cbshen);
                string str4 = StaticUtil.get15Adcd(adcd.Substring(0, 4));
                this.setcomboBoxSelectByAdcd(str4, this.cbzhou);
                this.setcomboBoxSelectByAdcd(adcd, this.cbxian);
                if (this.cbxiang.Items.Count > 0)
                {
                    this.cbxiang.SelectedIndex = 0;
                }
            }
            else if (currentDate.Equals("4"))
            {
                string str5 = StaticUtil.get15Adcd(adcd.Substring(0, 2));
                this.setcomboBoxSelectByAdcd(str5, this.cbshen);
                string str6 = StaticUtil.get15Adcd(adcd.Substring(0, 4));
                this.setcomboBoxSelectByAdcd(str6, this.cbzhou);
                string str7 = StaticUtil.get15Adcd(adcd.Substring(0, 6));
                this.setcomboBoxSelectByAdcd(str7, this.cbxian);
                this.setcomboBoxSelectByAdcd(adcd, this.cbxiang);
                if (this.cbcun.Items.Count > 0)
                {
                    this.cbcun.SelectedIndex = 0;
                }
            }
            else if (currentDate.Equals("5"))
            {
                string str8 = StaticUtil.get15Adcd(adcd.Substring(0, 2));
                this.setcomboBoxSelectByAdcd(str8, this.cbshen);
                string str9 = StaticUtil.get15Adcd(adcd.Substring(0, 4));
                this.setcomboBoxSelectByAdcd(str9, this.cbzhou);
                string str10 = StaticUtil.get15Adcd(adcd.Substring(0, 6));
                this.setcomboBoxSelectByAdcd(str10, this.cbxian);
                string str11 = StaticUtil.get15Adcd(adcd.Substring(0, 9));
                this.setcomboBoxSelectByAdcd(str11, this.cbxiang);
                this.setcomboBoxSelectByAdcd(adcd, this.cbcun);
                if (this.cbzu.Items.Count > 0)
                {
                    this.cbzu.SelectedIndex = 0;
                }
            }
            else if (currentDate.Equals("6"))
            {
                string str12 = StaticUtil.get15Adcd(adcd.Substring(0, 2));
                this.setcomboBoxSelectByAdcd(str12, this.cbshen);
                string str13 = StaticUtil.get15Adcd(adcd.Substring(0, 4));
                this.setcomboBoxSelectByAdcd(str13, this.cbzhou);
                string str14 = StaticUtil.get15Adcd(adcd.Substring(0, 6));
                this.setcomboBoxSelectByAdcd(str14, this.cbxian);
                string str15 = StaticUtil.get15Adcd(adcd.Substring(0, 9));
                this.setcomboBoxSelectByAdcd(str15, this.cbxiang);
                string str16 = StaticUtil.get15Adcd(adcd.Substring(0, 12));
                this.setcomboBoxSelectByAdcd(str16, this.cbcun);
                this.setcomboBoxSelectByAdcd(adcd, this.cbzu);
            }
        }

        /// <summary>
        /// Selects the row whose adcd equals the given code, or the placeholder at index 0 when no
        /// row matches. A combo with no DataSource is left alone.
        /// </summary>
        private void setcomboBoxSelectByAdcd(string adcd, ComboBox cb)
        {
            if (cb.DataSource != null)
            {
                DataTable dataSource = cb.DataSource as DataTable;
                for (int i = 0; i < dataSource.Rows.Count; i++)
                {
                    DataRow row = dataSource.Rows[i];
                    if (row["adcd"].ToString().Equals(adcd))
                    {
                        cb.SelectedIndex = i;
                        return;
                    }
                }
                cb.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Selects the first role whose "|roleID|" occurs in the stored pipe list; if none occurs,
        /// the current selection is kept.
        /// </summary>
        private void setcbRoleList(string roleList)
        {
            if (this.cbroleList.DataSource != null)
            {
                DataTable dataSource = this.cbroleList.DataSource as DataTable;
                for (int i = 0; i < dataSource.Rows.Count; i++)
                {
                    DataRow row = dataSource.Rows[i];
                    string dataRowValue = StaticUtil.getDataRowValue(row, "roleID");
                    if (roleList.IndexOf("|" + dataRowValue + "|") > -1)
                    {
                        this.cbroleList.SelectedIndex = i;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// For an existing terminal, switches to edit mode: the grid, project list, region lists
        /// and the project's authorization row are loaded, and both authorization groups are
        /// enabled. For null, it only prepares a blank record carrying gpsType. gpsInfoControl1
        /// receives the record in both cases.
        /// </summary>
        private void setData(LHGpsInfo _lhgpsinfo)
        {
            if (_lhgpsinfo != null)
            {
                this.Text = "修改" + StaticUtil.terminalList[this.gpsType];
                this.getGpsPower(this.lhgpsinfo.gpsId);
                this.groupBox3.Enabled = true;
                this.groupBox4.Enabled = true;
                this.kzInfo = this.lhgpsinfo.tag;
                this.getProjectList();
                this.getshenData();
                this.setValueByPower();
            }
            else
            {
                _lhgpsinfo = new LHGpsInfo();
                _lhgpsinfo.gpsType = this.gpsType.ToString();
            }
            this.gpsInfoControl1.SetGpsInfo(_lhgpsinfo, this.gpsType);
        }

        /// <summary>
        /// Checks tree nodes against the group list and attaches treeView1_AfterExpand. Removing
        /// the handler before adding it keeps a single subscription across repeated calls. After an
        /// expand, the expanded node and its subtree are re-checked from currentgpspower.groupList.
        /// </summary>
        private void setGroupTreeSelected(string groupList)
        {
            if (this.treeView1.Nodes.Count != 0)
            {
                TreeNode node = this.treeView1.Nodes[0];
                this.setGroupTreeSelectedByNode(node, groupList);
                this.treeView1.AfterExpand -= new TreeViewEventHandler(this.treeView1_AfterExpand);
                this.treeView1.AfterExpand += new TreeViewEventHandler(this.treeView1_AfterExpand);
            }
        }

        /// <summary>
        /// Sets every node in the subtree and unchecks those not listed, so no earlier selection
        /// survives. Names are matched with surrounding pipes, so "1" does not match "|12|".
        /// </summary>
        private void setGroupTreeSelectedByNode(TreeNode node, string groupList)
        {
            if (groupList.IndexOf("|" + node.Name + "|") > -1)
            {
                node.Checked = true;
            }
            else
            {
                node.Checked = false;
            }
            foreach (TreeNode node2 in node.Nodes)
            {
                this.setGroupTreeSelectedByNode(node2, groupList);
            }
        }

        /// <summary>
        /// Checks exactly the apps whose "|projectID|" occurs in the stored list and unchecks the
        /// rest.
        /// </summary>
        private void setAppListSelected(string appList)
        {
            if (this.cbAppList.DataSource != null)
            {
                DataTable dataSource = this.cbAppList.DataSource as DataTable;
                for (int i = 0; i < dataSource.Rows.Count; i++)
                {
                    DataRow row = dataSource.Rows[i];
                    string dataRowValue = StaticUtil.getDataRowValue(row, "projectID");
                    if (appList.IndexOf("|" + dataRowValue + "|") > -1)
                    {
                        this.cbAppList.SetItemChecked(i, true);
                    }
                    else
                    {
                        this.cbAppList.SetItemChecked(i, false);
                    }
                }
            }
        }

        /// <summary>
        /// Loads the terminal's LHGpsPower row for the selected project, filling both
        /// currentgpspower and its id from the same row, then mirrors it into the controls. The
        /// steps run in dependency order: the region chain must be selected before the tree is
        /// built for it, and the tree must exist before its nodes are checked. Without a row the
        /// editor falls back to add mode with status index 2.
        /// </summary>
        private void setValueByPower()
        {
            string str = "select * from LHGpsPower where gpsid='" + sqlText(this.lhgpsinfo.gpsId) + "' and projectID='" + sqlText(this.cbProject.SelectedValue) + "'";
            DataTable table = LHSql.GetDataTable(str);
            if ((table != null) && (table.Rows.Count > 0))
            {
                this.currentgpspower = new LHGpsPower();
                this.currentgpspower.id = new LhgpspowerId();
                DataRow row = table.Rows[0];
                StaticUtil.instanceObjFromRow(this.currentgpspower, row);
                StaticUtil.instanceObjFromRow(this.currentgpspower.id, row);
                string dataRowValue = StaticUtil.getDataRowValue(row, "roleList");
                this.setcbRoleList(dataRowValue);
                string str3 = StaticUtil.getDataRowValue(row, "adcd");
                this.setAdcdSelect(str3);
                string str4 = StaticUtil.getDataRowValue(row, "appList");
                this.setAppListSelected(str4);
                if (StaticUtil.getDataRowValue(row, "powerStatus").Equals("9"))
                {
                    this.cbpowerStatus.SelectedIndex = 3;
                }
                else
                {
                    // Inverse of the save mapping: stored "-1", "0" and "1" select items 0, 1 and
                    // 2, while "9", handled above, selects item 3.
                    this.cbpowerStatus.SelectedIndex = Convert.ToInt32(StaticUtil.getDataRowValue(row, "powerStatus")) + 1;
                }
                string groupList = StaticUtil.getDataRowValue(row, "groupList");
                this.btnAddPower.Text = "修改";
                // initFlg is cleared before getTreeByAdcd so the tree is actually built.
                this.initFlg = false;
                this.getTreeByAdcd();
                this.setGroupTreeSelected(groupList);
            }
            else
            {
                this.currentgpspower = null;
                this.cbpowerStatus.SelectedIndex = 2;
                this.btnAddPower.Text = "增加";
            }
        }

        /// <summary>
        /// Applies the stored group list to newly expanded nodes; does nothing in add mode, when
        /// currentgpspower is null.
        /// </summary>
        private void treeView1_AfterExpand(object sender, TreeViewEventArgs e)
        {
            if (this.currentgpspower != null)
            {
                this.setGroupTreeSelectedByNode(e.Node, this.currentgpspower.groupList);
            }
        }
    }
}
