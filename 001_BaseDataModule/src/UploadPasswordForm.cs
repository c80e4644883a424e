/*
 * Asks for an administrator password and compares it with a value built from the filtered region
 * code and today's date. A match sets DialogResult to OK and closes the form; a mismatch shows an
 * error and keeps the form open.
 */
using MisaFen;
using System;
using System.Windows.Forms;

namespace BaseDataModule
{
    public partial class UploadPasswordForm : LhParentForm
    {
        #region 初始方法
        /// <summary>
        /// 构造方法
        /// </summary>
        public UploadPasswordForm()
        {
            InitializeComponent();
        }
        #endregion

        #region 窗体动作事件
        /// <summary>
        /// 窗口加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LayerTableForm_Load(object sender, EventArgs e)
        {
            try
            {
                this.setTitle("密码");
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region 按钮动作事件
        private void btn_qd_Click(object sender, EventArgs e)
        {
            // The expected text is getFilterAdcd's result followed by today's date as eight
            // yyyyMMdd digits, so it changes daily, and the comparison is exact.
            string adcd = StaticUtil.getFilterAdcd(StaticUtil.dataADCD);
            string time = System.DateTime.Now.ToString("yyyyMMdd");
            string psw = adcd + time;
            if (psw.Equals(this.tb_mm.Text))
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                MessageBox.Show("密码错误！");
            }
        }
        /// <summary>
        /// Bound to tb_mm's KeyDown, so Enter in the password box runs the same check as the OK
        /// button.
        /// </summary>
        private void btn_qd_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                btn_qd_Click(sender, e);
            }
        }
        /// <summary>
        /// Closing here leaves DialogResult unset to OK, so the caller sees no success.
        /// </summary>
        private void btn_qx_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion
    }
}
