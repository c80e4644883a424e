/*
 * Manages the list of periods kept in the periods table, showing rows with flag 0 in a grid and
 * letting the user add, rename or delete one. The new and edit buttons set isNewFlag and unlock
 * the name box, and the save button reads that flag to choose insert or update. A new period also
 * copies every table from PostgisSqlUtil.findAllTables, plus featuremedia, into tables named with
 * PublicConstants.periodsTableSuf and a number. Deleting sets flag 1 on the row and drops the
 * suffixed tables listed in tableinfos. The last grid row is taken to hold the highest number,
 * which relies on the ordering in loadData.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using MisaFen;
using System.Security.Cryptography;

using ObdaTor;



namespace BaseDataModule
{
    public partial class PeriodsSetForm : LhParentForm
    {
        /// <summary>
        /// True after the new button and false after the edit button; btn_bc_Click reads it to pick
        /// insert plus table copy, or a plain rename.
        /// </summary>
        private bool isNewFlag;
        /// <summary>
        /// Set just before the progress window is shown, so the finally blocks know to hide it even
        /// when an exception cut the work short.
        /// </summary>
        private bool messageBoxFormIsShow = false;
        /// <summary>
        /// A single progress window is reused by every copy and delete, and is hidden rather than
        /// disposed.
        /// </summary>
        private MessageBoxForm messageBoxForm = new MessageBoxForm();

        public PeriodsSetForm()
        {
            InitializeComponent();
            this.setTitle("期数管理");
        }

        /// <summary>
        /// Any load error is swallowed, so the grid simply stays empty.
        /// </summary>
        private void FolderManageForm_Load(object sender, EventArgs e)
        {
            try
            {
                loadData();
            }
            catch (Exception ex)
            {}
        }

        /// <summary>
        /// Only periodsnumber and periodsname are copied into a new two-column table, so the hidden
        /// orderid grid column gets no values.
        /// </summary>
        private void loadData()
        {
            string sql = "select * from periods where flag=0 order by periodsnumber";
            DataTable dt = PgsqlHelper.GetDataTable(sql);
            DataTable dtEw = new DataTable();
            dtEw.Columns.Add("periodsnumber", typeof(string));
            dtEw.Columns.Add("periodsname", typeof(string));
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count;i++)
                {
                    DataRow dr1 = dt.Rows[i];
                    DataRow dr = dtEw.NewRow();
                    dr["periodsnumber"] = dr1["periodsnumber"];
                    dr["periodsname"] = dr1["periodsname"];
                    dtEw.Rows.Add(dr);
                }
            }
            dv_task.DataSource = dtEw;
        } 

        /// <summary>
        /// Fills both boxes from the selected row and locks the name; the else branch clears the
        /// boxes but leaves the read-only state as it was.
        /// </summary>
        private void dv_task_SelectionChanged(object sender, EventArgs e)
        {
            if (dv_task.CurrentRow != null && dv_task.CurrentRow.Index >= 0 && dv_task.CurrentRow.Selected == true)
            {
                tb_qsxh.Text = dv_task.CurrentRow.Cells["periodsnumber"].Value.ToString();
                tb_qsmc.Text = dv_task.CurrentRow.Cells["periodsname"].Value.ToString();
                setTextboxReadOnly(true);
            }
            else
            {
                tb_qsxh.Text = "";
                tb_qsmc.Text = "";
            }
        }

        /// <summary>
        /// Only the name box is toggled, because the number box is set read-only in the designer;
        /// the save button is enabled exactly when the name can be edited.
        /// </summary>
        private void setTextboxReadOnly(bool flag)
        {
            tb_qsmc.ReadOnly = flag;
            btn_bc.Enabled = !flag;
        }

        private void btn_bc_Click(object sender, EventArgs e)
        {
            if (checkEmptyTextbox() == true) return;
            string sql;
            if (isNewFlag == true)
            {
                // This parameterless overload removes the row outright, including rows earlier
                // given flag 1, so reusing a number leaves no second row.
                deletePeriods();            //先删除，再添加
                sql = "insert into periods (periodsname,periodsnumber,flag,writetm) values('{0}','{1}',0,now())";
            }
            else
            {
                sql = "update periods set periodsname='{0}' where periodsnumber='{1}'";
            }
            // Single quotes are doubled before formatting, so a name such as O'Neil becomes
            // 'O''Neil' inside the SQL literal.
            sql = string.Format(sql, tb_qsmc.Text.Replace("'", "''"), tb_qsxh.Text.Replace("'", "''"));
            int i = PgsqlHelper.ExecuteNoneResult(sql);
            // Success means exactly one affected row; an update whose number matches no row
            // returns 0 and shows the failure message.
            if (i == 1)
            {
                // The row is already inserted when the table copy runs, so a failed copy still
                // leaves the new period in the reloaded grid.
                if (isNewFlag == true && !createPeriodsTables(tb_qsxh.Text))
                {
                    MessageBox.Show("保存失败！", "系统提示", MessageBoxButtons.OK);
                    loadData();
                    return;
                }
                MessageBox.Show("保存成功！", "系统提示", MessageBoxButtons.OK);
                loadData();
            }
            else
            {
                MessageBox.Show("保存失败！", "系统提示", MessageBoxButtons.OK);
            }
        }

        //数据插入之前先删除该条数据，为了避免重复数据
        private void deletePeriods()
        {
            string sql = "delete from periods where periodsnumber = '" + tb_qsxh.Text.Replace("'", "''") + "'";
            int i = PgsqlHelper.ExecuteNoneResult(sql);
        }

        /// <summary>
        /// Shows a message and returns true for the first blank box after trimming, checking the
        /// number before the name.
        /// </summary>
        private bool checkEmptyTextbox()
        {
            if (tb_qsxh.Text.Trim().Length == 0)
            {
                MessageBox.Show("期数序号不能为空！", "系统提示", MessageBoxButtons.OK);
                return true;
            }
            else if (tb_qsmc.Text.Trim().Length == 0)
            {
                MessageBox.Show("期数名称不能为空！", "系统提示", MessageBoxButtons.OK);
                return true;
            }
            return false;
        }

        //新增期数时，添加表
        private bool createPeriodsTables(string periodsnumber)
        {
            // Copies are suffixed with the period number minus one, so saving period 5 creates
            // tables ending in 4; a non-numeric value becomes 0 and gives -1.
            int pn = CommonUtils.objectToInt(periodsnumber, 0)-1;
            try
            {
                messageBoxFormIsShow = true;
                // The window is shown before any copying, and the finally block hides it on every
                // exit path.
                messageBoxForm.Show();
                messageBoxForm.setLbInfo("正在复制表...");
                //复制数据表
                DataTable dt = PostgisSqlUtil.findAllTables("orderid");
                // CREATE TABLE AS SELECT copies both columns and rows; a target that already
                // exists is skipped, so saving again does not fail in this loop.
                if (dt != null && dt.Rows.Count > 0)
                {
                    string tablenameNew = "";
                    string sql;
                    foreach (DataRow dr in dt.Rows)
                    {
                        tablenameNew = dr["tablename"].ToString() + PublicConstants.periodsTableSuf + pn;
                        if (!PgsqlHelper.checkTableIsExist(tablenameNew))
                        {
                            // Both names are double-quoted so PostgreSQL keeps their case exactly.
                            sql = "CREATE TABLE \"{0}\" AS (SELECT * FROM \"{1}\")";
                            sql = string.Format(sql, tablenameNew, dr["tablename"].ToString());
                            PgsqlHelper.handleTableStruct(sql);
                        }
                    }
                }
                //复制媒体表
                copyFeaturemedia(pn);
            }
            catch (Exception e)
            {
                // Tables created before the failure stay in place; the caller only learns that the
                // copy failed.
                return false;
            }
            finally
            {
                if (messageBoxFormIsShow == true)
                {
                    messageBoxFormIsShow = false;
                    messageBoxForm.Hide();
                }
            }
            return true;
        }

        //复制媒体信息表
        private void copyFeaturemedia(int number)
        {
            string tableNewName = "featuremedia" + PublicConstants.periodsTableSuf + number;
            string sql = "CREATE TABLE \"{0}\" AS (SELECT * FROM featuremedia)";
            sql = string.Format(sql, tableNewName);
            PgsqlHelper.handleTableStruct(sql);
        }

        /// <summary>
        /// Proposes the last row's number plus one, so a last row of 3 gives 4, and an empty grid
        /// gives 1.
        /// </summary>
        private void btn_xz_Click(object sender, EventArgs e)
        {
            isNewFlag = true;
            setTextboxReadOnly(false);
            if (dv_task != null && dv_task.Rows.Count > 0)
            {
                // ClearSelection raises SelectionChanged, which empties both boxes, so the
                // proposed number has to be written after this call.
                dv_task.ClearSelection();
                int number = CommonUtils.objectToInt(dv_task.Rows[dv_task.RowCount - 1].Cells["periodsnumber"].Value.ToString(),0);
                number = number + 1;
                tb_qsxh.Text = "" + number;
            }
            else
            {
                tb_qsxh.Text = "1";
            }
        }

        /// <summary>
        /// Only the name is unlocked; the number stays fixed because the update statement finds its
        /// row by that number.
        /// </summary>
        private void btn_bj_Click(object sender, EventArgs e)
        {
            isNewFlag = false;
            if (dv_task.CurrentRow != null && dv_task.CurrentRow.Index >= 0 && dv_task.CurrentRow.Selected == true)
            {
                setTextboxReadOnly(false);
            }
            else
            {
                MessageBox.Show("请选择期数！", "系统提示", MessageBoxButtons.OK);
            }
        }

        private void btn_sc_Click(object sender, EventArgs e)
        {
            try
            {
                if (dv_task.CurrentRow != null && dv_task.CurrentRow.Index >= 0 && dv_task.CurrentRow.Selected == true)
                {
                    // Despite its name this holds the selected row's number; it is compared with
                    // the last row, and the newest period cannot be deleted.
                    int maxPeriodsNumber = CommonUtils.objectToInt(dv_task.CurrentRow.Cells["periodsnumber"].Value, 0);
                    if (maxPeriodsNumber == CommonUtils.objectToInt(dv_task.Rows[dv_task.RowCount - 1].Cells["periodsnumber"].Value, 0))
                    {
                        MessageBox.Show("该期数为最新数据，不可删除！", "系统提示", MessageBoxButtons.OK);
                        return;
                    }

                    if (DialogResult.Yes == MessageBox.Show("确定要删除选定的期数吗？", "系统提示", MessageBoxButtons.YesNo))
                    {
                        // The flag makes the finally block hide the window even if a delete throws
                        // midway; on success it is hidden here and again in finally.
                        messageBoxFormIsShow = true;
                        messageBoxForm.Show();
                        messageBoxForm.setLbInfo("正在删除表...");
                        // The row is flagged first, then its tables are dropped, both using the
                        // selected row's number.
                        deletePeriods(dv_task.CurrentRow.Cells["periodsnumber"].Value.ToString());
                        deletePeriodsTables(dv_task.CurrentRow.Cells["periodsnumber"].Value.ToString());
                        messageBoxForm.Hide();
                        MessageBox.Show("删除成功！", "系统提示", MessageBoxButtons.OK);
                        loadData();
                    }
                }
                else
                {
                    MessageBox.Show("请选择期数！", "系统提示", MessageBoxButtons.OK);
                }
                
            }
            catch (Exception ex)
            {
                // The exception text is appended to the message, and the reload after it ignores
                // any error of its own.
                MessageBox.Show("删除失败！" + ex.Message, "系统提示", MessageBoxButtons.OK);
                try
                {
                    loadData();
                }
                catch (Exception)
                {}
            }
            finally
            {
                if (messageBoxFormIsShow == true)
                {
                    messageBoxFormIsShow = false;
                    messageBoxForm.Hide();
                }
            }
        }

        /// <summary>
        /// A soft delete that sets flag 1, so loadData's filter hides the row; it returns true
        /// whatever number of rows changed.
        /// </summary>
        private bool deletePeriods(string periodsnumber)
        {
            string sql = "update periods set flag=1 where periodsnumber='{0}'";
            sql = string.Format(sql, periodsnumber.Replace("'", "''"));
            PgsqlHelper.ExecuteNoneResult(sql);
            return true;
        }

        /// <summary>
        /// Builds each name from tableinfos plus the suffix and the period number as given,
        /// dropping only tables that exist.
        /// </summary>
        private bool deletePeriodsTables(string periodsnumber)
        {
            string sql = "select * from tableinfos";
            DataTable points = PgsqlHelper.GetDataTable(sql);
            if (points != null && points.Rows.Count > 0)
            {
                string tablename = "";
                foreach (DataRow dr in points.Rows)
                {
                    tablename = dr["tablename"].ToString() + PublicConstants.periodsTableSuf + periodsnumber;
                    if (PgsqlHelper.checkTableIsExist(tablename))
                    {
                        PgsqlHelper.dropTable(tablename);
                    }
                }
            }
            // The featuremedia copy is dropped without the existence check used in the loop above.
            PgsqlHelper.dropTable("featuremedia" + PublicConstants.periodsTableSuf + periodsnumber);
            return true;
        }

        /// <summary>
        /// Wired to the number box; the filtering of typed characters is left to
        /// CommonUtils.onlyInputEnglishChar.
        /// </summary>
        private void tb_id_KeyPress(object sender, KeyPressEventArgs e)
        {
            CommonUtils.onlyInputEnglishChar(sender, e);
        }

        private void tb_index_KeyPress(object sender, KeyPressEventArgs e)
        {
            CommonUtils.onlyInputNumber(sender, e);
        }

    }
}
