/*
 * Edits one field's display settings. setLhchinese copies an LHChinese record into the checkboxes,
 * text boxes and type combo. getLhchinese writes the control values back into that same stored
 * object, stamps the modification time and user, and returns it, so setLhchinese must be called
 * first. The checkbox handlers cascade: unchecking 显示 hides the details and unchecks 编辑, which in
 * turn hides the type panel.
 */
using MisaFen;
using System;
using System.Windows.Forms;

namespace Solvoria.Module.ChineseSet
{
    public partial class FieldChineseSet : UserControl
    {
        /// <summary>
        /// Null until setLhchinese runs; getLhchinese changes and returns this same instance.
        /// </summary>
        private LHChinese lhchinese;



        public FieldChineseSet()
        {
            InitializeComponent();
            // Index 0 fires cbType_SelectedIndexChanged, which hides the value label and box
            // because 0 is below 4.
            cbType.SelectedIndex = 0;
        }



        /// <summary>
        /// 初始化字段设置
        /// </summary>
        public void setLhchinese(LHChinese _lhchinese) {
            lhchinese = _lhchinese;
            labField.Text = _lhchinese.id.fieldsName;
            // A blank value or "1" counts as shown, and anything else, e.g. "0", unchecks the box.
            // Unchecking fires checkBox1_CheckedChanged, which also clears cbEditFlg, so the
            // editFlg step below must run afterwards to restore the stored value.
            if (string.IsNullOrWhiteSpace(lhchinese.showFlg) || lhchinese.showFlg.Equals("1"))
            {
                cbShowFlg.Checked = true;
            }
            else
            {
                cbShowFlg.Checked = false;
            }

            if (string.IsNullOrWhiteSpace(lhchinese.editFlg) || lhchinese.editFlg.Equals("1"))
            {
                cbEditFlg.Checked = true;
            }
            else
            {
                cbEditFlg.Checked = false;
            }

            // Blank values leave the designer defaults, e.g. sort stays "100".
            if (!string.IsNullOrWhiteSpace(lhchinese.mjData)) {
                iptTypesData.Text = lhchinese.mjData;
            }
            if (!string.IsNullOrWhiteSpace(lhchinese.chineseName))
            {
                iptChinese.Text = lhchinese.chineseName;
            }
            if (!string.IsNullOrWhiteSpace(lhchinese.attachLab))
            {
                iptattachLab.Text = lhchinese.attachLab;
            }
            if (!string.IsNullOrWhiteSpace(lhchinese.promptLab))
            {
                iptpromptLab.Text = lhchinese.promptLab;
            }
            if (!string.IsNullOrWhiteSpace(lhchinese.sort))
            {
                iptSort.Text = lhchinese.sort;
            }
            
            if (!string.IsNullOrWhiteSpace(lhchinese.fieldsType) && lhchinese.fieldsType.Length>0) {

                // fieldsType holds the combo index as text, e.g. "5" selects 复选框 and shows the
                // value box; text that is not a number makes Convert.ToInt32 throw.
                cbType.SelectedIndex = Convert.ToInt32(lhchinese.fieldsType);
            }

            //必填
            if (!string.IsNullOrWhiteSpace(lhchinese.mustValues)) {
                if (lhchinese.mustValues.Equals("1"))
                {
                    cbMustValues.Checked = true;
                }
                else {
                    cbMustValues.Checked = false;
                }
            }
            if (!string.IsNullOrWhiteSpace(lhchinese.isPasswords))
            {
                if (lhchinese.isPasswords.Equals("1"))
                {
                    cbIsPasswords.Checked = true;
                }
                else {
                    cbIsPasswords.Checked = false;
                }
            }

            
        }


        /// <summary>
        /// 获取编辑的element
        /// </summary>
        public LHChinese getLhchinese() {
            // Flags are stored as "1"/"0" strings, the form setLhchinese reads back.
            lhchinese.showFlg = cbShowFlg.Checked ? "1" : "0";
            lhchinese.editFlg = cbEditFlg.Checked ? "1" : "0";
            lhchinese.chineseName = iptChinese.Text;
            lhchinese.attachLab = iptattachLab.Text;
            lhchinese.promptLab = iptpromptLab.Text;
            lhchinese.fieldsType = cbType.SelectedIndex.ToString();
            lhchinese.mjData = iptTypesData.Text.Trim();
            lhchinese.modifytm = StaticUtil.getCurrentDate2();
            lhchinese.mustValues = cbMustValues.Checked ? "1" : "0";
            lhchinese.isPasswords = cbIsPasswords.Checked ? "1" : "0";
            try
            {
                 // The round trip through int normalises the text, e.g. " 07 " becomes "7"; text
                 // that is not a number or overflows stores "0" and resets the box.
                 lhchinese.sort = Convert.ToInt32(iptSort.Text.Trim()).ToString();
            }
            catch (Exception) {
                lhchinese.sort = "0";
                iptSort.Text = "0";
            }
            // Without lhgpsInfo, the edit is recorded under id "-1" and the name 服务器.
            if (StaticUtil.lhgpsInfo != null)
            {
                lhchinese.modifyUserId = StaticUtil.lhgpsInfo.gpsId;
                lhchinese.modifyUserName = StaticUtil.lhgpsInfo.owner;
            }
            else {
                lhchinese.modifyUserId = "-1";
                lhchinese.modifyUserName = "服务器";
            }
            return lhchinese;
        }
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            panelDetail.Visible = cbShowFlg.Checked;
            // This also fires cbEditFlg_CheckedChanged, so hiding the details hides panelType as
            // well.
            cbEditFlg.Checked = cbShowFlg.Checked;
        }

        private void cbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Indices 4 to 7 (选择框 through 行政区划) show the value box; indices 0 to 3 hide it.
            if (cbType.SelectedIndex >= 4)
            {
                labelValue.Visible = true;
                iptTypesData.Visible = true;
            }
            else { 
                labelValue.Visible = false;
                iptTypesData.Visible = false;
            }
        }

        private void cbEditFlg_CheckedChanged(object sender, EventArgs e)
        {
            // This hides the required, unit, prompt, type and value inputs, but not the 值加密
            // checkbox, which sits in panelDetail.
            panelType.Visible = cbEditFlg.Checked;
        }
    }
}
