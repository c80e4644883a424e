/*
 * Edits one administrative-division record (LHAdcd) in one of three modes chosen by setData:
 * read-only display, editing an existing record whose code is locked, or entering a new child
 * under a given record. setData fills the fields and sets which ones are enabled and whether the
 * save button and red hints show. Clicking save runs checkData, rejects a duplicate code when
 * adding, builds a fresh LHAdcd from the fields, submits it to the server for one project, writes
 * it through LHSql and raises saveSuccessEvent or addSuccessEvent. setData must run before saving,
 * since the save path reads the dataFlg, realAdcd and projectType it sets.
 */
using MisaFen;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Solvoria.Module
{
    public class AdcdAdd : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private ComboBox levelCB;
        private TextBox weatherIpt;
        private Label label4;
        private Label label3;
        private TextBox nameIpt;
        private Label label2;
        private TextBox adcdIpt;
        private Label label1;
        private Button saveBtn;
        private Label promptLab;
        private Label label5;
        private TextBox linkAdcdIpt;
        private Label linkPrompt;
        private Label label6;
        private TextBox iptsort;
        /// <summary>
        /// Copied from the record in mode 1 and written back on save; the other modes leave it
        /// unchanged, so a fresh control saves an empty string.
        /// </summary>
        private String projectType = "";
        /// <summary>
        /// Raised after a successful local save in mode 1, with the saved LHAdcd as sender.
        /// </summary>
        public event EventHandler saveSuccessEvent;

        /// <summary>
        /// Raised after a successful local save in mode 2, with the new LHAdcd as sender;
        /// AdcdAddForm forwards its own handlers here.
        /// </summary>
        public event EventHandler addSuccessEvent;

        public AdcdAdd()
        {
            InitializeComponent();
        }

        private int dataFlg;//0查看 1编辑 2编辑下级
        /// <summary>
        /// Record passed to the last setData; in mode 2 it is the parent whose code, level and
        /// weather code seed the new child.
        /// </summary>
        private LHAdcd optlhadcd;
        /// <summary>
        /// Filled only in mode 2 and cleared in mode 1. When it is non-empty, checkData requires
        /// the new code to start with it.
        /// </summary>
        private String realAdcd;
        /// <param name="_row">选中的行政区划</param>
        /// <param name="_dataFlg">0查看 1编辑 2编辑下级</param>
        public void setData(LHAdcd _row, int _dataFlg)
        {
            optlhadcd = _row;
            dataFlg = _dataFlg;
            if (dataFlg == 0)
            {
                this.adcdIpt.Text = optlhadcd.adcd;
                this.nameIpt.Text = optlhadcd.name;
                // The stored level string is used directly as the combo index, so level "3"
                // selects the fourth entry.
                this.levelCB.SelectedIndex = Convert.ToInt32(optlhadcd.level);
                this.weatherIpt.Text = optlhadcd.weatherId;
                this.linkAdcdIpt.Text = optlhadcd.baseAdcd;
                this.iptsort.Text = optlhadcd.sort;

                this.adcdIpt.Enabled = false;
                this.nameIpt.Enabled = false;
                this.iptsort.Enabled = false;
                this.weatherIpt.Enabled = false;
                this.linkAdcdIpt.Enabled = false;
                this.levelCB.Enabled = false;

                this.saveBtn.Visible = false;
                this.promptLab.Visible = false;
                this.linkPrompt.Visible = false;
            }
            else if (dataFlg == 1)
            {
                this.adcdIpt.Text = optlhadcd.adcd;
                this.nameIpt.Text = optlhadcd.name;
                this.levelCB.SelectedIndex = Convert.ToInt32(optlhadcd.level);
                this.weatherIpt.Text = optlhadcd.weatherId;
                this.linkAdcdIpt.Text = optlhadcd.baseAdcd;
                this.iptsort.Text = optlhadcd.sort;
                this.projectType = optlhadcd.projectType;
                // Clearing realAdcd turns off the prefix check in checkData, since the code box is
                // locked in this mode.
                realAdcd = null;

                this.adcdIpt.Enabled = false;
                this.nameIpt.Enabled = true;
                this.iptsort.Enabled = true;
                this.levelCB.Enabled = true;
                this.weatherIpt.Enabled = true;
                this.linkAdcdIpt.Enabled = true;

                this.saveBtn.Visible = true;
                this.promptLab.Visible = true;
                this.linkPrompt.Visible = true;
            }
            else if (dataFlg == 2)
            {
                String tadcd = optlhadcd.adcd;
                // realAdcd both prefills the code box and becomes the prefix that checkData
                // requires.
                realAdcd = StaticUtil.getFilterAdcd(tadcd);
                this.adcdIpt.Text = realAdcd;
                String tlevel = StaticUtil.getLevelBydcd(tadcd);
                // The child sits one level below the parent, and the level box is then locked, so
                // the code typed later must match that level.
                this.levelCB.SelectedIndex = Convert.ToInt32(tlevel) + 1;
                // Example: a parent at level 3 gives index 4, which is above 3, so the parent's
                // weather code is copied; a parent at level 2 gives index 3 and leaves the box
                // empty.
                if (this.levelCB.SelectedIndex > 3)//下级为县级以下时沿用天气编码
                {
                    this.weatherIpt.Text = optlhadcd.weatherId;
                }

                this.adcdIpt.Enabled = true;
                this.nameIpt.Enabled = true;
                this.iptsort.Enabled = true;
                this.levelCB.Enabled = false;
                this.weatherIpt.Enabled = true;
                this.linkAdcdIpt.Enabled = true;

                this.saveBtn.Visible = true;
                this.promptLab.Visible = true;
                this.linkPrompt.Visible = true;
            }
        }
        /// <summary>
        /// Validation runs first, then the duplicate check, then the server submit, and only then
        /// the local write, so any early return skips the local write.
        /// </summary>
        private void saveBtn_Click(object sender, EventArgs e)
        {
            if (!checkData()) { return; }
            String sql = "";
            Object obj;

            // Only new codes are checked for duplicates; an edit keeps its existing code.
            if (dataFlg == 2)
            {
                // Single quotes are doubled so the typed code is embedded as one SQL string
                // literal.
                sql = "select adcd from LHAdcd where adcd='" + adcdIpt.Text.Trim().Replace("'", "''") + "'";
                obj = LHSql.GetSingleValue(sql);
                // Any non-empty value back means a row with this code already exists.
                if (obj != null && obj.ToString().Length > 0)
                {
                    MessageBox.Show("保存失败！区划编码【" + adcdIpt.Text.Trim() + "】已存在。");
                    return;
                }
            }

            // A new object is built from the fields instead of changing optlhadcd, so the record
            // passed to setData is left as it was.
            LHAdcd newAdcd = new LHAdcd();
            newAdcd.adcd = adcdIpt.Text.Trim();
            newAdcd.name = nameIpt.Text.Trim();
            // The combo index is stored as the level, the reverse of the conversion in setData.
            newAdcd.level = levelCB.SelectedIndex.ToString();
            newAdcd.modifytm = StaticUtil.getCurrentDate2();
            newAdcd.projectType = this.projectType;
            newAdcd.sort = this.iptsort.Text.Trim();
            newAdcd.weatherId = weatherIpt.Text.Trim();
            newAdcd.baseAdcd = linkAdcdIpt.Text.Trim();
            // delFlg is reset to "0" on every save, edits included.
            newAdcd.delFlg = "0";

            // Without lhgpsInfo the change is attributed to user id "-1".
            if (StaticUtil.lhgpsInfo != null)
            {
                newAdcd.modifyUserId = StaticUtil.lhgpsInfo.gpsId;
                newAdcd.modifyUserName = StaticUtil.lhgpsInfo.owner;
            }
            else
            {
                newAdcd.modifyUserId = "-1";
                newAdcd.modifyUserName = "服务器";
            }

            String result;
            // For the lhpower project the server must accept the record first; a null or empty
            // result returns before anything is written locally.
            if (StaticUtil.lhproject != null && StaticUtil.lhproject.projectId.Equals("lhpower"))
            {
                result = SoldeTec.saveOrUpdateInstanceToServer(newAdcd, "lhadcd");
                if (result == null || result.Length == 0)
                {
                    MessageBox.Show("提交服务器失败，请重试或联系系统管理员！");
                    return;
                }
            }

            if (dataFlg == 1)
            {
                // Both modes pass the same adcd column array; they differ only in the event raised
                // and the message shown.
                LHSql.SaveInstanceToDB(newAdcd, "lhadcd", new string[] { "adcd" });
                // Subscribers receive the saved record through the sender argument.
                saveSuccessEvent(newAdcd, new EventArgs());
                MessageBox.Show("保存成功！");
            }
            else if (dataFlg == 2)
            {
                LHSql.SaveInstanceToDB(newAdcd, "lhadcd", new string[] { "adcd" });
                addSuccessEvent(newAdcd, new EventArgs());
                MessageBox.Show("添加成功！");
            }
        }

        /// <summary>
        /// 检查数据是否有效
        /// </summary>
        /// <returns></returns>
        private bool checkData()
        {
            // With MaxLength 15 on the code box, a typed code must have exactly 15 characters; a
            // 12-character code is rejected here.
            if (adcdIpt.Text.Trim().Length < 15)
            {
                MessageBox.Show("保存失败！区划编码必须为15位。");
                return false;
            }

            // Example: with a prefix of "5300", a code beginning "5301" fails.
            if (realAdcd != null && realAdcd.Length > 0)
            {
                if (!adcdIpt.Text.Trim().StartsWith(realAdcd))
                {
                    MessageBox.Show("保存失败！区划编码必须以上级编码开头。");
                    return false;
                }
            }

            // The level derived from the code must equal the selected index as text; in mode 2 the
            // index is fixed, so the code must belong to the level just below the parent.
            if (!StaticUtil.getLevelBydcd(adcdIpt.Text.Trim()).Equals(levelCB.SelectedIndex.ToString()))
            {
                MessageBox.Show("保存失败！区划编码并不是【" + levelCB.Text + "】编码。");
                return false;
            }

            if (nameIpt.Text.Length == 0)
            {
                MessageBox.Show("保存失败！区划名称不能为空。");
                return false;
            }
            if (levelCB.SelectedIndex < 0)
            {
                MessageBox.Show("保存失败！区划级别不能为空。");
                return false;
            }

            // Convert.ToInt32 throws on an empty box, on text that is not a whole number such as
            // "1a", or on a value too large for an int; the trimmed text is what gets saved, not
            // the parsed number.
            try
            {
                Convert.ToInt32(this.iptsort.Text);
            }
            catch
            {
                MessageBox.Show("保存失败！排序序号不是数字。");
                return false;
            }

            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The order of the levelCB items defines the level numbers: index 0 is the national level
        /// and each later entry is one level lower, and setData and the save path both rely on this
        /// index.
        /// </summary>
        private void InitializeComponent()
        {
            this.levelCB = new System.Windows.Forms.ComboBox();
            this.weatherIpt = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.nameIpt = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.adcdIpt = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.saveBtn = new System.Windows.Forms.Button();
            this.promptLab = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.linkAdcdIpt = new System.Windows.Forms.TextBox();
            this.linkPrompt = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.iptsort = new System.Windows.Forms.TextBox();
            this.SuspendLayout();

            this.levelCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.levelCB.FormattingEnabled = true;
            this.levelCB.Items.AddRange(new object[] {
                "国家级",
                "省级",
                "州级",
                "县级",
                "乡级",
                "行政村级",
                "自然村级"});
            this.levelCB.Location = new System.Drawing.Point(221, 87);
            this.levelCB.Name = "levelCB";
            this.levelCB.Size = new System.Drawing.Size(208, 22);
            this.levelCB.TabIndex = 3;

            this.weatherIpt.Location = new System.Drawing.Point(221, 122);
            this.weatherIpt.MaxLength = 15;
            this.weatherIpt.Name = "weatherIpt";
            this.weatherIpt.Size = new System.Drawing.Size(208, 23);
            this.weatherIpt.TabIndex = 4;

            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(153, 126);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(63, 14);
            this.label4.TabIndex = 0;
            this.label4.Text = "天气编码";

            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(153, 90);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(63, 14);
            this.label3.TabIndex = 0;
            this.label3.Text = "区划级别";

            this.nameIpt.Location = new System.Drawing.Point(221, 51);
            this.nameIpt.Name = "nameIpt";
            this.nameIpt.Size = new System.Drawing.Size(208, 23);
            this.nameIpt.TabIndex = 2;

            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(153, 54);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(63, 14);
            this.label2.TabIndex = 0;
            this.label2.Text = "区划名称";

            this.adcdIpt.Location = new System.Drawing.Point(221, 15);
            this.adcdIpt.MaxLength = 15;
            this.adcdIpt.Name = "adcdIpt";
            this.adcdIpt.Size = new System.Drawing.Size(208, 23);
            this.adcdIpt.TabIndex = 1;

            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(153, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(63, 14);
            this.label1.TabIndex = 0;
            this.label1.Text = "区划编码";

            this.saveBtn.Location = new System.Drawing.Point(354, 224);
            this.saveBtn.Name = "saveBtn";
            this.saveBtn.Size = new System.Drawing.Size(75, 26);
            this.saveBtn.TabIndex = 6;
            this.saveBtn.Text = "保存";
            this.saveBtn.UseVisualStyleBackColor = true;
            this.saveBtn.Click += new System.EventHandler(this.saveBtn_Click);

            this.promptLab.AutoSize = true;
            this.promptLab.ForeColor = System.Drawing.Color.Red;
            this.promptLab.Location = new System.Drawing.Point(435, 19);
            this.promptLab.Name = "promptLab";
            this.promptLab.Size = new System.Drawing.Size(70, 14);
            this.promptLab.TabIndex = 4;
            this.promptLab.Text = "*必须15位";

            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(153, 198);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(63, 14);
            this.label5.TabIndex = 0;
            this.label5.Text = "关联ADCD";

            this.linkAdcdIpt.Location = new System.Drawing.Point(221, 194);
            this.linkAdcdIpt.MaxLength = 500;
            this.linkAdcdIpt.Name = "linkAdcdIpt";
            this.linkAdcdIpt.Size = new System.Drawing.Size(208, 23);
            this.linkAdcdIpt.TabIndex = 5;

            this.linkPrompt.AutoSize = true;
            this.linkPrompt.ForeColor = System.Drawing.Color.Red;
            this.linkPrompt.Location = new System.Drawing.Point(435, 195);
            this.linkPrompt.Name = "linkPrompt";
            this.linkPrompt.Size = new System.Drawing.Size(140, 14);
            this.linkPrompt.TabIndex = 4;
            this.linkPrompt.Text = "*多个用半角空格分割";

            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(153, 162);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(63, 14);
            this.label6.TabIndex = 0;
            this.label6.Text = "排序序号";

            this.iptsort.Location = new System.Drawing.Point(221, 158);
            this.iptsort.MaxLength = 15;
            this.iptsort.Name = "iptsort";
            this.iptsort.Size = new System.Drawing.Size(208, 23);
            this.iptsort.TabIndex = 4;
            this.iptsort.Text = "0";

            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.linkPrompt);
            this.Controls.Add(this.promptLab);
            this.Controls.Add(this.saveBtn);
            this.Controls.Add(this.levelCB);
            this.Controls.Add(this.linkAdcdIpt);
            this.Controls.Add(this.iptsort);
            this.Controls.Add(this.weatherIpt);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.adcdIpt);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.nameIpt);
            this.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Name = "AdcdAdd";
            this.Size = new System.Drawing.Size(605, 257);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
