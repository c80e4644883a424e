/*
 * Manages the topic list stored in the specialtopic table. loadData fills the grid with active
 * rows (flag=0) in orderid order, and selecting a row copies it into the text boxes and locks
 * them. The New and Edit buttons set isNewFlag and unlock the boxes, then Save either inserts or
 * updates depending on that flag and reloads the grid. Delete is soft: it sets flag=1 on the topic
 * and on its mapviewlevel rows, so loadData hides them.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace BaseDataModule
{
    public partial class MapViewLevelTopicSetForm : LhParentForm
    {
        /// <summary>
        /// Chooses the Save path: true after New, false after Edit. It keeps its last value until
        /// one of those buttons is pressed again.
        /// </summary>
        private bool isNewFlag;

        public MapViewLevelTopicSetForm()
        {
            InitializeComponent();
            setTitle("分级缩放分类管理");
        }

        /// <summary>
        /// Any exception from loading is swallowed, so the form still opens, with an empty grid.
        /// </summary>
        private void FolderManageForm_Load(object sender, EventArgs e)
        {
            try
            {
                loadData();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Copies only the three bound columns into a new string-typed table. With no rows, or a
        /// null result, the grid is bound to that empty table.
        /// </summary>
        private void loadData()
        {
            string sql = "select * from specialtopic where flag=0 order by orderid";
            DataTable dt = PgsqlHelper.GetDataTable(sql);
            DataTable table = new DataTable();
            table.Columns.Add("topicname", typeof(string));
            table.Columns.Add("topiccnname", typeof(string));
            table.Columns.Add("orderid", typeof(string));
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DataRow dr = dt.Rows[i];
                    DataRow row = table.NewRow();
                    row["topicname"] = dr["topicname"];
                    row["topiccnname"] = dr["topiccnname"];
                    row["orderid"] = dr["orderid"];
                    table.Rows.Add(row);
                }
            }
            dv_task.DataSource = table;
        }

        /// <summary>
        /// Runs whenever the selection changes, including ClearSelection in btn_xz_Click. In that
        /// case it blanks all three boxes.
        /// </summary>
        private void dv_task_SelectionChanged(object sender, EventArgs e)
        {
            if (dv_task.CurrentRow != null && dv_task.CurrentRow.Index >= 0 && dv_task.CurrentRow.Selected)
            {
                tb_ztmc.Text = dv_task.CurrentRow.Cells["topicname"].Value.ToString();
                tb_ztzwmc.Text = dv_task.CurrentRow.Cells["topiccnname"].Value.ToString();
                tb_sxh.Text = dv_task.CurrentRow.Cells["orderid"].Value.ToString();
                setTextboxReadOnly(true);
            }
            else
            {
                tb_ztmc.Text = "";
                tb_ztzwmc.Text = "";
                tb_sxh.Text = "";
            }
        }

        /// <summary>
        /// The name box is locked whatever flag is, so Edit can never change the key that the
        /// update's WHERE clause uses. Only btn_xz_Click unlocks it afterwards. Save is enabled
        /// exactly when the other boxes are editable.
        /// </summary>
        private void setTextboxReadOnly(bool flag)
        {
            tb_ztmc.ReadOnly = true;
            tb_ztzwmc.ReadOnly = flag;
            tb_sxh.ReadOnly = flag;
            btn_bc.Enabled = !flag;
        }
        /// <summary>
        /// Success means exactly one affected row. Anything else, including an update that matched
        /// no name, shows the failure message.
        /// </summary>
        private void btn_bc_Click(object sender, EventArgs e)
        {
            if (checkEmptyTextbox()) return;
            string sql;
            if (isNewFlag)
            {
                // Stored names are a fixed prefix plus the typed name, and duplicates are checked
                // on that full value.
                string topicId = "******" + tb_ztmc.Text;
                if (isExistTopic(topicId)) return;
                // Clears any row left with this name, such as a soft-deleted one (flag=1), which
                // isExistTopic ignores, so the insert starts from a single row.
                deleteTopicByName(topicId);
                sql =
                    "insert into specialtopic (topiccnname,orderid,topicname,flag,writetm) values('{0}',{1},'{2}',0,now())";
                sql = string.Format(sql, escapeSql(tb_ztzwmc.Text), CommonUtils.objectToInt(tb_sxh.Text.Trim(), 0), escapeSql(topicId));
            }
            else
            {
                sql = "update specialtopic set topiccnname='{0}',orderid={1} where topicname='{2}'";
                sql = string.Format(sql, escapeSql(tb_ztzwmc.Text), CommonUtils.objectToInt(tb_sxh.Text.Trim(), 0), escapeSql(tb_ztmc.Text));
            }
            int count = PgsqlHelper.ExecuteNoneResult(sql);
            if (count == 1)
            {
                MessageBox.Show("保存成功！", "系统提示", MessageBoxButtons.OK);
                loadData();
            }
            else
            {
                MessageBox.Show("保存失败！", "系统提示", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Doubles single quotes so a value stays one SQL string literal, e.g. O'Neil becomes
        /// O''Neil. Null becomes an empty string.
        /// </summary>
        private static string escapeSql(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        private void deleteTopicByName(string topicId)
        {
            string sql = "delete from specialtopic where topicname = '" + escapeSql(topicId) + "'";
            int count = PgsqlHelper.ExecuteNoneResult(sql);
        }

        /// <summary>
        /// Only active rows (flag=0) count as existing. When one is found, it shows the message
        /// itself, so callers just return.
        /// </summary>
        private bool isExistTopic(string topicId)
        {
            string sql = "select topicname from specialtopic where topicname='" + escapeSql(topicId) + "' and flag=0";
            object obj = PgsqlHelper.GetSingleValue(sql);
            if (obj != null)
            {
                MessageBox.Show("该分类已存在！", "系统提示", MessageBoxButtons.OK);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Checks the boxes in screen order and reports only the first empty one. It returns true
        /// when saving must stop.
        /// </summary>
        private bool checkEmptyTextbox()
        {
            if (tb_ztmc.Text.Trim().Length == 0)
            {
                MessageBox.Show("分类名称不能为空！", "系统提示", MessageBoxButtons.OK);
            }
            else if (tb_ztzwmc.Text.Trim().Length == 0)
            {
                MessageBox.Show("分类中文名称不能为空！", "系统提示", MessageBoxButtons.OK);
            }
            else if (tb_sxh.Text.Trim().Length == 0)
            {
                MessageBox.Show("顺序号不能为空！", "系统提示", MessageBoxButtons.OK);
            }
            else
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// New entry mode. It suggests the next order number from the last grid row, which has the
        /// highest orderid because of the query's sort. Example: last orderid 7 gives 8.
        /// </summary>
        private void btn_xz_Click(object sender, EventArgs e)
        {
            isNewFlag = true;
            setTextboxReadOnly(false);
            tb_ztmc.ReadOnly = false;
            if (dv_task != null && dv_task.Rows.Count > 0)
            {
                // This must come before filling tb_sxh, because the SelectionChanged handler it
                // triggers blanks all the boxes.
                dv_task.ClearSelection();
                int index = CommonUtils.objectToInt(dv_task.Rows[dv_task.RowCount - 1].Cells["orderid"].Value.ToString(), 0);
                index++;
                tb_sxh.Text = index + "";
            }
        }

        private void btn_bj_Click(object sender, EventArgs e)
        {
            isNewFlag = false;
            if (dv_task.CurrentRow != null && dv_task.CurrentRow.Index >= 0 && dv_task.CurrentRow.Selected)
            {
                setTextboxReadOnly(false);
            }
            else
            {
                MessageBox.Show("请选择分类！", "系统提示", MessageBoxButtons.OK);
            }
        }
        /// <summary>
        /// One topic, whose name equals a fixed constant, is protected from deletion. Otherwise,
        /// after a Yes confirmation, both tables are flagged by the same name, and the grid
        /// reloads.
        /// </summary>
        private void btn_sc_Click(object sender, EventArgs e) { 
            if (dv_task.CurrentRow != null && dv_task.CurrentRow.Index >= 0 && dv_task.CurrentRow.Selected)
            {
                if ("######".Equals(dv_task.CurrentRow.Cells["topicname"].Value.ToString()))
                {
                    MessageBox.Show("该分类不可删除！", "系统提示", MessageBoxButtons.OK);
                }
                else
                {
                    if (DialogResult.Yes == MessageBox.Show("确定要删除选定的分类吗？", "系统提示", MessageBoxButtons.YesNo)) { 
                        deleteTopic(dv_task.CurrentRow.Cells["topicname"].Value.ToString());
                        deleteMapviewlevel(dv_task.CurrentRow.Cells["topicname"].Value.ToString());
                        MessageBox.Show("删除成功！", "系统提示", MessageBoxButtons.OK);
                        loadData();
                    }

                }
            }
            else
            {
                MessageBox.Show("请选择分类！", "系统提示", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Always returns true. The affected-row count is not checked.
        /// </summary>
        private bool deleteTopic(string topicname)
        {
            string sql = "update specialtopic set flag=1 where topicname='{0}'";
            sql = string.Format(sql, escapeSql(topicname));
            PgsqlHelper.ExecuteNoneResult(sql);
            return true;
        }

        private bool deleteMapviewlevel(string topicname)
        {
            string sql = "update mapviewlevel set flag=1 where topicname='{0}'";
            sql = string.Format(sql, escapeSql(topicname));
            PgsqlHelper.ExecuteNoneResult(sql);
            return true;
        }

        /// <summary>
        /// Limits the name box to the characters CommonUtils.onlyInputEnglishCharAndNumber allows.
        /// </summary>
        private void tb_id_KeyPress(object sender, KeyPressEventArgs e)
        {
            CommonUtils.onlyInputEnglishCharAndNumber(sender, e);
        }

        /// <summary>
        /// Limits the order box to the characters CommonUtils.onlyInputNumber allows.
        /// </summary>
        private void tb_index_KeyPress(object sender, KeyPressEventArgs e)
        {
            CommonUtils.onlyInputNumber(sender, e);
        }
    }
}
