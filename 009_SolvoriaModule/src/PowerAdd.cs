/*
 * Edits one role-permission record in LHPower: the module, main-interface style, style arguments,
 * title and module rights given to a role of a project (and app) for a terminal type. The
 * constructor loads the app and project lists. Changing the project, app or terminal type reloads
 * the roles, and every role change looks for an existing record with the same project, app and
 * role, which switches the form between update and insert mode. setData opens a given row for
 * editing and locks its key combo boxes. Child dialogs write the chosen module, style, arguments
 * and rights into fields, and saveBtn_Click saves them in one SQL statement, raises
 * saveSuccessEvent and closes the form.
 */
using System;
using System.Data;
using System.Windows.Forms;
using MisaFen;

using BraroVel.Windows.Controls;
using Solvoria.Module;

namespace Solvoria.Module
{
    public partial class PowerAdd : Form
    {
        /// <summary>
        /// Starts with an empty handler, so saveBtn_Click can raise it without a null check. It
        /// fires after the SQL has run and before the form closes.
        /// </summary>
        public event EventHandler saveSuccessEvent = delegate { };
        /// <summary>
        /// Id of the chosen main-interface style. Saving and setting style arguments both refuse to
        /// run while it is null or empty.
        /// </summary>
        string styleID;
        /// <summary>
        /// Display name of the style, passed to the argument dialog along with the project name.
        /// </summary>
        string styleName;
        /// <summary>
        /// The LHPower row being edited, either passed to setData or found by getHaveRoleData, and
        /// null while a new record is being made. The update takes its projectID and roleID from
        /// here, and getRoleList reselects its role.
        /// </summary>
        DataRow sourceRow;
        /// <summary>
        /// Projects of types 0, 3 or 4 bound to cbprojectID; a row's index here is its combo box
        /// index, which setData relies on.
        /// </summary>
        DataTable projectDT;
        /// <summary>
        /// Apps (LHProject rows of type 1) bound to cbAppList, matched by index the same way.
        /// </summary>
        DataTable appDT;
        /// <summary>
        /// Roles of the current project and terminal type, rebuilt by getRoleList; it may be null.
        /// </summary>
        DataTable roleDT;
        /// <summary>
        /// True makes saving update the existing record; false makes it insert a new one.
        /// </summary>
        bool modifyFlg;

        /// <summary>
        /// Id of the chosen module. Only its name is shown, in iptmoduleID, which the user cannot
        /// edit.
        /// </summary>
        string moduleID;

        string argsValues;
        /// <summary>
        /// Module rights from the rights tree dialog, saved as modulesPower. It starts empty, so a
        /// new record saves an empty value unless rights are set.
        /// </summary>
        string modulesPower = "";

        /// <summary>
        /// 构造函数
        /// </summary>
        public PowerAdd()
        {
            // The designer wires the SelectedIndexChanged handlers, so the selections made in
            // getProjectList already run the role lookups.
            InitializeComponent();
            getProjectList();

            // The terminal type's index is also the roleType used to filter roles, so this list's
            // order must match the roleType numbers in LHRole. Selecting index 0 enables the app
            // list through cbgpsType_SelectedIndexChanged.
            cbgpsType.DataSource = StaticUtil.terminalList;
            cbgpsType.SelectedIndex = 0;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string escapeSql(object value)
        {
            // Single quotes are doubled so the value stays inside its quoted SQL literal. For
            // example, O'Neil becomes O''Neil. A null value becomes an empty string.
            // MySQL literals also take backslashes as escapes (the module rights are JSON)
            return LHSql.EscapeValue(value == null ? null : value.ToString());
        }

        /// <summary>
        /// 设置数据
        /// </summary>
        /// <param name="row"></param>
        public void setData(DataRow row)
        {
            modifyFlg = true;
            // sourceRow is set before any combo box changes, so getRoleList, run from the change
            // handlers, reselects this row's role.
            sourceRow = row;
            string projectID = StaticUtil.getDataRowValue(row, "projectID");

            // Finds the project by id. Selecting it fires cbprojectID_SelectedIndexChanged, which
            // reloads roles and the existing record; if no project matches, the current selection
            // stays.
            for(int i = 0;i < projectDT.Rows.Count;i++)
            {
                DataRow project = projectDT.Rows[i];
                if(project["projectID"].ToString().Equals(projectID))
                {
                    cbprojectID.SelectedIndex = i;
                    break;
                }
            }

            string appID = StaticUtil.getDataRowValue(row, "appID");
            bool appFound = false;
            for (int i = 0; i < appDT.Rows.Count; i++)
            {
                DataRow appRow = appDT.Rows[i];
                // Apps are LHProject rows, so the row's appID is matched against their projectID
                // column.
                if (appRow["projectID"].ToString().Equals(appID))
                {
                    cbAppList.SelectedIndex = i;
                    appFound = true;
                    break;
                }
            }

            // With no matching app the selection is cleared, so the lookups and the save use appID
            // -1.
            if (!appFound)
            {
                cbAppList.SelectedIndex = -1;
            }

            string roleID = StaticUtil.getDataRowValue(row, "roleID");
            string sql = string.Format("select roleType from lhrole where roleID='{0}'", escapeSql(roleID));
            // The role's roleType picks the terminal type by index; for example roleType 2 selects
            // the third entry. A null result converts to 0, the first entry.
            int roleType = Convert.ToInt32(LHSql.GetSingleValue(sql));
            cbgpsType.SelectedIndex = roleType;

            // Changing the terminal type rebuilt roleDT, so the row's role is searched for again
            // in the new list.
            if (roleDT != null)
            {
                for (int i = 0; i < roleDT.Rows.Count; i++)
                {
                    DataRow project = roleDT.Rows[i];
                    if (project["roleID"].ToString().Equals(roleID))
                    {
                        cbroleID.SelectedIndex = i;
                        break;
                    }
                }
            }
            // The key fields are locked because the update's where clause is built from this
            // record's project, app and role.
            cbroleID.Enabled = false;
            cbgpsType.Enabled = false;
            cbAppList.Enabled = false;
            cbprojectID.Enabled = false;
            // The module, style, title, arguments and rights are read from the row after the combo
            // boxes change, so they replace any values the change handlers loaded.
            moduleID = StaticUtil.getDataRowValue(row, "moduleID");
            string moduleName = string.Format("select moduleName from LHModule where moduleID='{0}'", escapeSql(moduleID));
            object value = LHSql.GetSingleValue(moduleName);
            // An unknown module leaves the name box empty, but moduleID stays set, so saving is
            // still allowed.
            if (value != null && value.ToString().Length > 0)
            {
                iptmoduleID.Text = value.ToString();
            }
            else
            {
                iptmoduleID.Text = "";
            }

            styleID = StaticUtil.getDataRowValue(row, "mainStyleID");
            // The preview image is Base64 content in LHSource, reached through the style's
            // sourceID. The left join keeps the style row even when no source row matches.
            sql = "select * from (select * from LHStyle where styleID='" + escapeSql(styleID) + "') aa left join LHSource on aa.sourceID=LHSource.sourceID";
            DataTable tb = LHSql.GetDataTable(sql);
            if (tb != null && tb.Rows.Count > 0)
            {
                DataRow source = tb.Rows[0];
                sourceIcon.BackgroundImage = StaticUtil.Base64StringToImage(StaticUtil.getDataRowValue(source, "content"));
            }
            else
            {
                sourceIcon.BackgroundImage = null;
            }

            this.iptprojectTitle.Text = StaticUtil.getDataRowValue(row, "projectTitle");
            // Style arguments are stored as one '@'-joined string. btnSetArgs_Click splits it into
            // one value per argument name.
            argsValues = StaticUtil.getDataRowValue(row, "mainStyleArgs");
            modulesPower = StaticUtil.getDataRowValue(row, "modulesPower");
        }

        /// <summary>
        /// 获得项目列表
        /// </summary>
        private void getProjectList()
        {
            // When softID is set, the project list holds only that project. The app list is not
            // filtered by it.
            string whereProject = "";
            if (StaticUtil.softID.Length > 0)
            {
                whereProject = " and projectID='" + escapeSql(StaticUtil.softID) + "' ";
            }

            string sql = "select * from LHProject where projectType=1 and delFlg=0 order by sort asc";
            appDT = LHSql.GetDataTable(sql);
            // Without apps the app list stays unbound (appID "-1"); the project list loads anyway.
            if(appDT != null && appDT.Rows.Count > 0)
            {
            // Binding and selecting here fire cbAppList_SelectedIndexChanged before any project is
            // bound, so that role lookup runs with an empty project id.
            cbAppList.DataSource = appDT;
            cbAppList.DisplayMember = "projectName";
            cbAppList.ValueMember = "projectID";
            cbAppList.SelectedIndex = 0;
            }

            // Projects of types 0, 3 and 4 are listed here; the app list above holds type 1.
            sql = "select * from LHProject where (projectType=0 or projectType=3 or projectType=4) " + whereProject + " and delFlg=0 order by sort asc";
            projectDT = LHSql.GetDataTable(sql);
            // With no projects the combo box stays unbound, and getHaveRoleData stops at its first
            // check.
            if (projectDT == null || projectDT.Rows.Count == 0)
            {
                return;
            }
            cbprojectID.DataSource = projectDT;
            cbprojectID.DisplayMember = "projectName";
            cbprojectID.ValueMember = "projectID";
            // Selecting the first project fires its change handler, which loads the roles and any
            // existing record.
            cbprojectID.SelectedIndex = 0;
        }

        /// <summary>
        /// 项目发生变化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbprojectID_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Roles depend on the project, so they are reloaded before the existing record is
            // looked up.
            getRoleList();

            getHaveRoleData();
        }

        /// <summary>
        /// 角色下拉框发生变化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbroleID_SelectedIndexChanged(object sender, EventArgs e)
        {
            getHaveRoleData();
        }

        /// <summary>
        /// 获得已经拥有该权限的记录
        /// </summary>
        private void getHaveRoleData()
        {
            // Both a project and a role are needed to identify a record.
            if(cbprojectID.SelectedIndex < 0)
            {
                return;
            }

            if(cbroleID.SelectedIndex < 0)
            {
                return;
            }

            string value = cbprojectID.SelectedValue.ToString();
            string roleValue = cbroleID.SelectedValue.ToString();
            // -1 stands for "no app", used when the app list is disabled or empty. saveBtn_Click
            // uses the same value, so it targets the record found here.
            string appid = "-1";
            if (cbAppList.SelectedIndex >= 0)
            {
                appid = cbAppList.SelectedValue.ToString();
            }
            // Records are keyed by project, app and role with an empty adcd, and only the first
            // match is used.
            string sql = "select * from LHPower where projectID='" + escapeSql(value) + "' and appID='" + escapeSql(appid) + "' and roleID='" + escapeSql(roleValue) + "' and adcd='' ";
            DataTable tb = LHSql.GetDataTable(sql);
            if(tb != null && tb.Rows.Count > 0)
            {
                // A match turns the form into edit mode on that record, so saving updates it and
                // does not insert a second record with the same key.
                modifyFlg = true;
                sourceRow = tb.Rows[0];
                moduleID = sourceRow["moduleID"].ToString();
                sql = "select * from LHModule where moduleID='" + escapeSql(moduleID) + "'";
                DataTable moduleDT = LHSql.GetDataTable(sql);
                if (moduleDT != null && moduleDT.Rows.Count > 0)
                {
                    DataRow moduleRow = moduleDT.Rows[0];
                    this.iptmoduleID.Text = StaticUtil.getDataRowValue(moduleRow, "moduleName");
                }
                else
                {
                    this.iptmoduleID.Text = "";
                }
                
   
                // The update writes these back, so they are loaded with the row.
                this.iptprojectTitle.Text = StaticUtil.getDataRowValue(sourceRow, "projectTitle");
                argsValues = StaticUtil.getDataRowValue(sourceRow, "mainStyleArgs");
                modulesPower = StaticUtil.getDataRowValue(sourceRow, "modulesPower");
                styleID = sourceRow["mainStyleID"].ToString();
                sql = "select * from (select * from LHStyle where styleID='" + escapeSql(styleID) + "') aa left join LHSource on aa.sourceID=LHSource.sourceID";
                DataTable stb = LHSql.GetDataTable(sql);
                if(stb != null && stb.Rows.Count > 0)
                {
                    DataRow srow = stb.Rows[0];
                    this.sourceIcon.BackgroundImage = StaticUtil.Base64StringToImage(StaticUtil.getDataRowValue(srow, "content"));
                }
                else
                {
                    this.sourceIcon.BackgroundImage = null;
                }
                return;
            }

            // No record was found: the form goes back to insert mode, and module and style are
            // cleared, so both must be chosen again before saving.
            sourceRow = null;
            modifyFlg = false;
            this.iptmoduleID.Text = "";
            moduleID = "";
            styleID = "";
            this.sourceIcon.BackgroundImage = null;
        }

        /// <summary>
        /// 选择样式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void openFileBtn_Click(object sender, EventArgs e)
        {
            try
            {
                StyleSelect ss = new StyleSelect();
                ss.selectEvent += new EventHandler(sourceSelect_selectEvent);
                // The dialog reports the chosen style through selectEvent, which
                // sourceSelect_selectEvent handles.
                ss.ShowDialog();
            }
            catch (Exception ea)
            {
                MessageBox.Show(ea.Message);
            }
        }

        /// <summary>
        /// 选择样式事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void sourceSelect_selectEvent(object sender, EventArgs e)
        {
            // The chosen style row arrives as the sender. Only type "1" is accepted, which the
            // message calls a main-interface style.
            DataRow tb = (DataRow)sender;
            string styleType = StaticUtil.getDataRowValue(tb, "type");
            if (styleType == null || !styleType.Equals("1"))
            {
                MessageBox.Show("选择样式失败，请选择主界面的样式！");
                return;
            }
            styleID = StaticUtil.getDataRowValue(tb, "styleID");
            styleName = StaticUtil.getDataRowValue(tb, "styleName");

            // The preview is rebuilt from the database by style id, the same way setData and
            // getHaveRoleData build it.
            string sql = "select * from (select * from LHStyle where styleID='" + escapeSql(styleID) + "') aa left join LHSource on aa.sourceID=LHSource.sourceID";
            DataTable styleTb = LHSql.GetDataTable(sql);
            if (styleTb != null && styleTb.Rows.Count > 0)
            {
                DataRow row = styleTb.Rows[0];
                sourceIcon.BackgroundImage = StaticUtil.Base64StringToImage(StaticUtil.getDataRowValue(row, "content"));
            }
            else
            {
                sourceIcon.BackgroundImage = null;
            }
        }

        private void saveBtn_Click(object sender, EventArgs e)
        {
            // A module, a style and a non-empty role list are required. Each failure shows a
            // message and keeps the form open.
            if(moduleID == null || moduleID.Length == 0)
            {
                MessageBox.Show("保存失败！模块不能为空。");
                return;
            }

            if (styleID == null || styleID.Length == 0)
            {
                MessageBox.Show("保存失败！主程序样式不能为空。");
                return;
            }
            if(this.cbroleID.Items.Count == 0)
            {
                MessageBox.Show("对不起，角色信息不能为空。");
                return;
            }

            // As in getHaveRoleData, no selected app means appID -1.
            string appid = "-1";
            if (cbAppList.SelectedIndex >= 0)
            {
                appid = cbAppList.SelectedValue.ToString();
            }
            string sql = "";
            // An update keeps the project and role from sourceRow, sets delFlg back to 0 and
            // stamps the modify time and user. An insert takes its key from the combo boxes, with
            // an empty adcd.
            if (modifyFlg)
            {
                // 修改
                sql = "update LHPower set moduleID='" + escapeSql(moduleID) + "',mainStyleID='"
                    + escapeSql(styleID) + "',mainStyleArgs='" + escapeSql(this.argsValues) + "',projectTitle='"
                     + escapeSql(this.iptprojectTitle.Text.Trim()) + "',modulesPower='" + escapeSql(modulesPower)
                     + "',delFlg='0',modifytm='"
                     + StaticUtil.getCurrentDate2() + "',modifyUserID='-1',modifyUserName='服务器' where projectID='"
                     + escapeSql(StaticUtil.getDataRowValue(sourceRow, "projectID")) + "' and appID='" + escapeSql(appid) + "' and adcd='' and roleID='" + escapeSql(StaticUtil.getDataRowValue(sourceRow, "roleID")) + "'";
            }
            else
            {
                // 新增
                sql = string.Format("insert LHPower (projectID,appID,roleID,adcd,moduleID,mainStyleID,mainStyleArgs,modulesPower,projectTitle,modifytm,modifyUserID,modifyUserName,delFlg) values ('{0}','{1}','{2}','','{3}','{4}','{5}','{6}','{7}','{8}','-1','服务器',0)",
                    escapeSql(cbprojectID.SelectedValue), escapeSql(appid), escapeSql(cbroleID.SelectedValue), escapeSql(moduleID), escapeSql(styleID), escapeSql(argsValues), escapeSql(modulesPower), escapeSql(iptprojectTitle.Text.Trim()), StaticUtil.getCurrentDate2());
            }

            // The statement runs first. The success event then notifies subscribers, and the form
            // closes.
            LHSql.ExecuteNoneResult(sql);
            MessageBox.Show("保存成功！");
            saveSuccessEvent(this, e);
            Close();
        }

        /// <summary>
        /// 关闭窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void closeBtn_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 选择模块
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSelectModule_Click(object sender, EventArgs e)
        {
            // The module dialog reports the chosen row through selectedEvent, which
            // select_selectedEvent handles.
            ModuleSelect modSel = new ModuleSelect();
            modSel.selectedEvent += new System.EventHandler(select_selectedEvent);
            modSel.ShowDialog();
        }

        /// <summary>
        /// 模块选择事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void select_selectedEvent(object sender, EventArgs e)
        {
            // The chosen module row comes as the sender. Its id is kept for saving and its name is
            // shown.
            DataRow row = sender as DataRow;
            moduleID = StaticUtil.getDataRowValue(row, "moduleID");
            iptmoduleID.Text = StaticUtil.getDataRowValue(row, "moduleName");
        }

        /// <summary>
        /// 终端类型发生变化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbgpsType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only terminal type 0 uses the app list, and the list is enabled only if apps were
            // bound. Other types clear and disable it, so lookups and saves use appID -1.
            if (cbgpsType.SelectedIndex == 0)
            {
                if(cbAppList.DataSource != null)
                {
                    cbAppList.Enabled = true;
                    cbAppList.SelectedIndex = 0;
                }
                
            }
            else
            {
                cbAppList.SelectedIndex = -1;
                cbAppList.Enabled = false;
            }

            // Roles are filtered by terminal type, so they are reloaded before looking for an
            // existing record.
            getRoleList(); 
            
            getHaveRoleData();
        }

        /// <summary>
        /// 获得角色列表
        /// </summary>
        private void getRoleList()
        {
            // Roles are filtered by project and by a roleType equal to the terminal type index.
            // For example, the second terminal type lists roles with roleType=1.
            string where = string.Format(" projectId='{0}' AND roleType={1}", escapeSql(this.cbprojectID.SelectedValue), this.cbgpsType.SelectedIndex);

            string sql = string.Format("Select * from LHRole where {0} AND delFlg=0", where);
            roleDT = LHSql.GetDataTable(sql);
            // Bound even when null or empty, so roles from the previous project or type are
            // cleared and saving is then blocked by the empty role list.
            cbroleID.DataSource = roleDT;

            if (roleDT == null || roleDT.Rows.Count == 0)
            {
                return;
            }

            cbroleID.DisplayMember = "roleName";
            cbroleID.ValueMember = "roleID";
            // Selecting the first role fires cbroleID_SelectedIndexChanged, and through it
            // getHaveRoleData.
            cbroleID.SelectedIndex = 0;

            // While a record is loaded, its role is selected again if it appears in the new list.
            if (sourceRow != null)
            {
                string roleID = sourceRow["roleID"].ToString();
                for (int i = 0; i < roleDT.Rows.Count; i++)
                {
                    DataRow project = roleDT.Rows[i];
                    if (project["roleID"].ToString().Equals(roleID))
                    {
                        cbroleID.SelectedIndex = i;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// APP列表发生变化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbAppList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The app is part of the record's key, so the existing record is looked up again.
            getRoleList();

            getHaveRoleData();
        }

        /// <summary>
        /// 设置样式参数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetArgs_Click(object sender, EventArgs e)
        {
            // Arguments belong to a style, so a style must be chosen first.
            if(styleID == null || styleID.Length == 0)
            {
                MessageBox.Show("请先选择样式！");
                return;
            }
            try
            {
                string sql = "select * from lhstyle where styleID='" + escapeSql(styleID) + "'";
                DataTable argTb = LHSql.GetDataTable(sql);

                if (argTb == null || argTb.Rows.Count == 0)
                {
                    MessageBox.Show("样式不存在，请重新选择！");
                    return;
                }
                DataRow argRow = argTb.Rows[0];
                string dllName = StaticUtil.getDataRowValue(argRow, "dllName");
                string className = StaticUtil.getDataRowValue(argRow, "className");
                styleName = StaticUtil.getDataRowValue(argRow, "styleName");
                // The style's dllName and className from LHStyle produce an object, which must
                // implement ILHstyle to report its argument names.
                object argStyle = SoldeTec.getInstanceByDllName(dllName, className);
                ILHstyle style = argStyle as ILHstyle;
                if (style != null)
                {
                    string[] argsNames = style.getArgsNames();
                    if (argsNames != null && argsNames.Length > 0)
                    {
                        string[] argValues = null;
                        if(this.argsValues != null && this.argsValues.Length > 0)
                        {
                            // For example, "10@red" splits into the two values 10 and red, passed
                            // with the argument names.
                            argValues = this.argsValues.Split('@');
                        }
                        StyleSet ss = new StyleSet(this.cbprojectID.Text, this.styleName, argsNames, argValues);
                        ss.ShowDialog();
                        // A null result keeps the previous values, so leaving the dialog without a
                        // result changes nothing.
                        if (ss.argsValues != null)
                        {
                            this.argsValues = ss.argsValues;
                        }
                    }
                    else
                    {
                        MessageBox.Show("选择的样式不能设置样式参数！");
                    }
                }
                else
                {
                    MessageBox.Show("选择的样式没有实现接口ILHstyle！");
                }
            }
            catch
            {
                
            }
        }

        private void llabModulePower_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Rights are set per module, so a module must be chosen first.
            if (string.IsNullOrWhiteSpace(moduleID))
            {
                MessageBox.Show("请先选择模块！");
                return;
            }

            // The LHPower stays empty for a new record. For an existing one, its fields and its
            // key id are filled from sourceRow.
            LHPower power = new LHPower();
            if(sourceRow != null)
            {
                StaticUtil.instanceObjFromRow(power, sourceRow);
                LhpowerId id = new LhpowerId();
                StaticUtil.instanceObjFromRow(id, sourceRow);
                power.id = id;
            }

            TreePower tp = new TreePower(moduleID, power);
            tp.ShowDialog();
            // A blank result keeps the earlier rights.
            if(!string.IsNullOrWhiteSpace(tp.modulesPower))
            {
                modulesPower = tp.modulesPower;
            }
        }
    }
}
