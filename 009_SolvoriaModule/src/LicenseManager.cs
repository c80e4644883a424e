/*
 * Hosts three license tabs and supplies them with shared reference data. On load it checks
 * StaticUtil.softID and network access, then fills the project, adcd, group, alias and role lists
 * from the database through LHSql. The same five list references are then handed to each of the
 * three child controls. The ILHmodule callbacks have empty bodies, so only the Load event drives
 * this control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using MisaFen;

namespace Solvoria.Module
{
    public partial class LicenseManager : UserControl, ILHmodule
    {

        /// <summary>
        /// These lists stay null until the load handler reaches initList, and they are shared with
        /// the child controls rather than copied here.
        /// </summary>
        public List<LHProject> projectList;
        public List<LHAdcd> adcdList;
        public List<LHGroup> groupList;
        public List<LHAlias> aliasList;
        public List<LHRole> roleList;
        public List<LHLicense> licenseList;

        public LicenseManager()
        {
            InitializeComponent();

        }

        /// <summary>
        /// Empty, as are the other ILHmodule hooks below, so host notifications cause no work in
        /// this control.
        /// </summary>
        public void loadGESuccess()
        {
            
        }

        public void activeFunction()
        {
            
        }

        public void inactiveFunction()
        {
            
        }

        public void leftPanelClose()
        {
            
        }

        public void leftPanelOpen()
        {
            
        }

        public void enterOutPicMode() { }

        public void exitOutPicMode() { }
        
        /// <summary>
        /// An empty softID skips both checks and loads data directly. Any other value must equal
        /// "lhpower" and have network access.
        /// </summary>
        private void SourceManager_Load(object sender, EventArgs e)
        {
            if (StaticUtil.softID.Length>0)
            {
                if (!StaticUtil.softID.Equals("lhpower"))
                {
                    // This returns without disabling the control, so the lists stay null and the
                    // tabs never receive data.
                    MessageBox.Show("此系统不允许使用License模块！");
                    return;
                }
                if (!StaticUtil.isNetwork())
                {
                    MessageBox.Show("此功能需要联网，请联网后再进入本模块。");
                    // Disabling the whole control blocks all three tabs, not just one.
                    Enabled = false;
                    return;
                }
            }

            // initList must run first: setModuleInitData passes the list fields as they stand, and
            // they are null before this call.
            initList();

            setModuleInitData();

        }

        /// <summary>
        /// All three controls receive the same five list instances, so a change one control makes
        /// to a list is visible to the others.
        /// </summary>
        private void setModuleInitData()
        {
            userCountPower1.setInitData(projectList, adcdList, groupList, aliasList, roleList);
            licensePower1.setInitData(projectList, adcdList, groupList, aliasList, roleList);
            earthPower1.setInitData(projectList, adcdList, groupList, aliasList, roleList);
        }

        private void initList()
        {
            // A non-null StaticUtil.lhproject selects the branch that loads unfiltered rows and
            // filters projects in memory; otherwise the filtering happens in SQL.
            if (StaticUtil.lhproject != null)
            {
                projectList = new List<LHProject>();
                // This includes deleted and other-type projects; the loop below keeps only the
                // matching ones.
                List<LHProject> allProjectList = getProjectListFromSerers();
                foreach (LHProject lhproject in allProjectList)
                {
                    // projectType is compared as a string here, while the SQL branch compares it
                    // as a number. Only types 0 and 3 with delFlg 0 are kept, in the projectType,
                    // sort order of the query.
                    if ((lhproject.projectType.Equals("0") || lhproject.projectType.Equals("3")) && "0".Equals(lhproject.delFlg))
                    {
                        projectList.Add(lhproject);
                    }
                }

                // In this branch adcd rows are ordered by adcd then sort, groups by sort and roles
                // by roleType then sort. The SQL branch below applies no order to these tables.
                adcdList = getAdcdListFromSerers();
                aliasList = getAliasListFromSerers();
                groupList = getGroupListFromSerers();
                roleList = getRoleListFromSerers();

            }
            else
            {
                projectList = new List<LHProject>();
                // Same filter as the in-memory branch, applied numerically by the database.
                string sqlstr = "select * from lhproject where (projectType=0 or projectType=3) and delFlg=0 order by projectType,sort asc";
                DataTable dt = LHSql.GetDataTable(sqlstr);
                foreach (DataRow dr in dt.Rows)
                {
                    LHProject lhproject = new LHProject();
                    // A fresh object is filled from the row's columns and cast back to its type,
                    // one object per row.
                    lhproject = (LHProject) StaticUtil.instanceObjFromRow(lhproject, dr);
                    projectList.Add(lhproject);
                }
                adcdList = new List<LHAdcd>();
                sqlstr = "select * from lhadcd";
                dt = LHSql.GetDataTable(sqlstr);
                foreach (DataRow dr in dt.Rows)
                {
                    LHAdcd _adcd = new LHAdcd();
                    _adcd = (LHAdcd) StaticUtil.instanceObjFromRow(_adcd, dr);
                    adcdList.Add(_adcd);
                }


                aliasList = new List<LHAlias>();
                sqlstr = "select * from lhalias";
                dt = LHSql.GetDataTable(sqlstr);
                foreach (DataRow dr in dt.Rows)
                {
                    LHAlias lHAlias = new LHAlias();
                    // Each alias row yields two objects: the alias itself and its key, which is
                    // attached as lHAlias.id.
                    LhaliasId lhaliasId = new LhaliasId();
                    lHAlias = (LHAlias) StaticUtil.instanceObjFromRow(lHAlias, dr);
                    // Here the key is filled by instanceObjFromRowWithID, whereas
                    // getAliasListFromSerers uses instanceObjFromRow for the same step.
                    lhaliasId = (LhaliasId) StaticUtil.instanceObjFromRowWithID(lhaliasId, dr);
                    lHAlias.id = lhaliasId;
                    aliasList.Add(lHAlias);
                }
                groupList = new List<LHGroup>();
                sqlstr = "select * from lhgroup";
                dt = LHSql.GetDataTable(sqlstr);
                foreach (DataRow dr in dt.Rows)
                {
                    LHGroup lhgroup = new LHGroup();
                    lhgroup = (LHGroup) StaticUtil.instanceObjFromRow(lhgroup, dr);
                    groupList.Add(lhgroup);
                }
                roleList = new List<LHRole>();
                sqlstr = "select * from lhrole";
                dt = LHSql.GetDataTable(sqlstr);
                foreach (DataRow dr in dt.Rows)
                {
                    LHRole lhrole = new LHRole();
                    lhrole = (LHRole) StaticUtil.instanceObjFromRow(lhrole, dr);
                    roleList.Add(lhrole);
                }
            }

        }

        /// <summary>
        /// Returns every project row, ordered by projectType then sort. An empty table gives an
        /// empty list.
        /// </summary>
        private List<LHProject> getProjectListFromSerers() {
            List<LHProject> result = new List<LHProject>();
            string sqlstr = "select * from Lhproject order by projectType,sort";
            DataTable dt = LHSql.GetDataTable(sqlstr);
            foreach (DataRow dr in dt.Rows)
            {
                LHProject lHProject = new LHProject();
                lHProject = (LHProject) StaticUtil.instanceObjFromRow(lHProject, dr);
                result.Add(lHProject);
            }
            return result;
        }

        /// <summary>
        /// Used only by the StaticUtil.lhproject branch; rows come back ordered by adcd, then sort.
        /// </summary>
        private List<LHAdcd> getAdcdListFromSerers()
        {
            List<LHAdcd> result = new List<LHAdcd>();
            string sqlstr = "select * from lhadcd order by adcd,sort";
            DataTable dt = LHSql.GetDataTable(sqlstr);
            foreach (DataRow dr in dt.Rows)
            {
                LHAdcd _adcd = new LHAdcd();
                _adcd = (LHAdcd) StaticUtil.instanceObjFromRow(_adcd, dr);
                result.Add(_adcd);
            }
            return result;
        }
        /// <summary>
        /// Builds the alias and its key from the same row, with no ordering applied.
        /// </summary>
        private List<LHAlias> getAliasListFromSerers()
        {
            List<LHAlias> result = new List<LHAlias>();
            string sqlstr = "select * from Lhalias";
            DataTable dt = LHSql.GetDataTable(sqlstr);
            foreach (DataRow dr in dt.Rows)
            {
                LHAlias lHAlias = new LHAlias();
                lHAlias = (LHAlias) StaticUtil.instanceObjFromRow(lHAlias, dr);
                LhaliasId lhaliasId = new LhaliasId();
                lhaliasId = (LhaliasId) StaticUtil.instanceObjFromRow(lhaliasId, dr);
                lHAlias.id = lhaliasId;
                result.Add(lHAlias);
            }
            return result;
        }
        /// <summary>
        /// Rows come back ordered by sort.
        /// </summary>
        private List<LHGroup> getGroupListFromSerers()
        {
            List<LHGroup> result = new List<LHGroup>();
            string sqlstr = "select * from Lhgroup order by sort";
            DataTable dt = LHSql.GetDataTable(sqlstr);
            foreach (DataRow dr in dt.Rows)
            {
                LHGroup lHGroup = new LHGroup();
                lHGroup = (LHGroup) StaticUtil.instanceObjFromRow(lHGroup, dr);
                result.Add(lHGroup);
            }
            return result;
        }
        /// <summary>
        /// Rows are grouped by roleType and ordered by sort within each type.
        /// </summary>
        private List<LHRole> getRoleListFromSerers()
        {
            List<LHRole> result = new List<LHRole>();
            string sqlstr = "select * from Lhrole order by roleType,sort";
            DataTable dt = LHSql.GetDataTable(sqlstr);
            foreach (DataRow dr in dt.Rows)
            {
                LHRole lHRole = new LHRole();
                lHRole = (LHRole) StaticUtil.instanceObjFromRow(lHRole, dr);
                result.Add(lHRole);
            }
            return result;
        }

    }

}
