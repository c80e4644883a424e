/*
 * Builds a scrolling list of LinkProject rows, one per LHProject record, when the control loads.
 * It then passes each administrative-division or group selection to every row, and re-raises each
 * row's save notification to its own subscribers. Rows exist only after Load, so selection calls
 * made before then reach no rows.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Solvoria.Module.Adcd
{
    /// <summary>
    /// 关联项目控件组
    /// </summary>
    public partial class AdcdLinkProject : UserControl
    {
        public AdcdLinkProject()
        {
            InitializeComponent();
        }
        public event EventHandler subChangedEvent;
        /// <summary>
        /// 当前选中的子节点变化时，更新界面关联项目
        /// </summary>
        /// <param name="_adcdRow"></param>
        public void setAdcdData(MisaFen.LHAdcd _adcdRow)
        {
            // Every child of the panel is a LinkProject added by initData, so the cast succeeds.
            foreach (Control _control in this.flowLayoutPanel1.Controls)
            {
                (_control as LinkProject).setAdcdData(_adcdRow);
            }
        }
        /// <summary>
        /// 当前选中的用户组发生变化
        /// </summary>
        /// <param name="_adcdRow"></param>
        public void setGroupData(MisaFen.LHGroup _adcdRow)
        {
            foreach (Control _control in this.flowLayoutPanel1.Controls)
            {
                (_control as LinkProject).setGroupData(_adcdRow);
            }
        }
        /// <summary>
        /// SQL 字符串转义
        /// </summary>
        private static string sqlText(string value)
        {
            // Doubles single quotes so the value stays inside its SQL literal, e.g. O'Neil becomes
            // O''Neil; null passes through unchanged.
            return value == null ? null : value.Replace("'", "''");
        }
        /// <summary>
        /// 加载数据
        /// </summary>
        private void initData()
        {
            string swhere="";
            // A non-empty softID other than lhpower limits the list to that one project; otherwise
            // every project is listed. With softID abc the query reads: where projectID='abc' and
            // projectType<>1 order by sort asc.
            if (MisaFen.StaticUtil.softID.Length > 0 && !MisaFen.StaticUtil.softID.Equals("lhpower"))
            {
                swhere = " " + " projectID='"+sqlText(MisaFen.StaticUtil.softID)+"' and "+" ";
            }

            string sql = "select * from LHProject where " + swhere +
                "  projectType<>1 order by sort asc";
            DataTable _dt = MisaFen.LHSql.GetDataTable(sql);

            foreach (DataRow row in _dt.Rows)
            {
                LinkProject _link = new LinkProject();
                MisaFen.LHProject _project = new MisaFen.LHProject();
                _project = MisaFen.StaticUtil.instanceObjFromRow(_project, row) as MisaFen.LHProject;
                _link.setData(_project);

                // Every row is subscribed here, so a save in any row reaches this control's
                // subChangedEvent.
                _link.subChangedEvent+=new EventHandler(link_subChangedEvent);
                this.flowLayoutPanel1.Controls.Add(_link);
            }
        }
        /// <summary>
        /// 当前选中节点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void link_subChangedEvent(object sender, EventArgs e)
        {
 
            // The sender passed on is the LinkProject that saved, not this control.
            if (subChangedEvent != null)
                subChangedEvent(sender, e);

        }

        private void AdcdLinkProject_Load(object sender, EventArgs e)
        {
            initData();
        }
    }
}
