/*
 * Edits three yes/no system parameters stored through PostgisSqlUtil. On load each key is read,
 * and its 否/是 combo box is set to index 1 when the stored value is "1" and to index 0 otherwise.
 * Saving writes each combo's SelectedIndex back as "0" or "1" and closes the form with OK. Two of
 * the three combo boxes are disabled in the designer, so only cb_sfxszt can change, yet all three
 * values are written on save.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BaseDataModule
{
    public class SystemParamSetForm : LhParentForm
    {
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label1;
        private LhParenButton btn_bc;
        private LhParenButton btn_gb;
        private LhComboBox cb_sfxsqs;
        private LhComboBox cb_sfxszt;
        private LhComboBox cb_sfxsfjsf;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Parameter keys; loadData declares locals with the same names, so it uses this. to reach
        /// the keys.
        /// </summary>
        private string isShowTopic = "isShowTopic";
        private string isShowPeriods = "isShowPeriods";
        private string isShowMapViewLevel = "isShowMapViewLevel";
        private System.ComponentModel.IContainer components = null;
        public SystemParamSetForm()
        {
            InitializeComponent();
            this.setTitle("系统参数设置");
        }
        private void FolderManageForm_Load(object sender, EventArgs e)
        {
            loadData();
        }
        /// <summary>
        /// 加载
        /// </summary>
        private void loadData()
        {
            // Any stored value other than "1", including null, maps to 否 and index 0.
            string isShowTopic = "1".Equals(getParamValue(this.isShowTopic)) ? "是" : "否";
            if ("是".Equals(isShowTopic))
            {
                cb_sfxszt.SelectedIndex = 1;
            }
            else
            {
                cb_sfxszt.SelectedIndex = 0;
            }
            string isShowPeriods = "1".Equals(getParamValue(this.isShowPeriods)) ? "是" : "否";
            if ("是".Equals(isShowPeriods))
            {
                cb_sfxsqs.SelectedIndex = 1;
            }
            else
            {
                cb_sfxsqs.SelectedIndex = 0;
            }
            string isShowMapViewLevel = "1".Equals(getParamValue(this.isShowMapViewLevel)) ? "是" : "否";
            if ("是".Equals(isShowMapViewLevel))
            {
                cb_sfxsfjsf.SelectedIndex = 1;
            }
            else
            {
                cb_sfxsfjsf.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// 修改参数
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        private void updateSystemparams(string key, string value)
        {
            PostgisSqlUtil.updateSystemparams(key, value);
        }
        /// <summary>
        /// 获取参数
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        private string getParamValue(string key)
        {
            return PostgisSqlUtil.getParamValue(key);
        }
        private void btn_bc_Click(object sender, EventArgs e)
        {
            // After loadData each SelectedIndex is 0 or 1, which matches the "1"/otherwise rule
            // used when reading; choosing 是 stores "1".
            updateSystemparams(isShowTopic, cb_sfxszt.SelectedIndex + "");
            updateSystemparams(isShowPeriods, cb_sfxsqs.SelectedIndex + "");
            updateSystemparams(isShowMapViewLevel, cb_sfxsfjsf.SelectedIndex + "");
            MessageBox.Show("保存成功！");
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btn_gb_Click(object sender, EventArgs e)
        {
            this.Close();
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
        /// The item order of 否 then 是 in each combo box is what makes its index equal to the stored
        /// 0 or 1.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SystemParamSetForm));
            this.label5 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btn_bc = new LhParenButton();
            this.btn_gb = new LhParenButton();
            this.cb_sfxszt = new LhComboBox(this.components);
            this.cb_sfxsqs = new LhComboBox(this.components);
            this.cb_sfxsfjsf = new LhComboBox(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.panel_parent.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_parent
            // 
            this.panel_parent.Controls.Add(this.cb_sfxsfjsf);
            this.panel_parent.Controls.Add(this.label2);
            this.panel_parent.Controls.Add(this.cb_sfxsqs);
            this.panel_parent.Controls.Add(this.cb_sfxszt);
            this.panel_parent.Controls.Add(this.btn_bc);
            this.panel_parent.Controls.Add(this.btn_gb);
            this.panel_parent.Controls.Add(this.label5);
            this.panel_parent.Controls.Add(this.label1);
            this.panel_parent.Size = new System.Drawing.Size(331, 219);
            this.panel_parent.Controls.SetChildIndex(this.panel_title, 0);
            this.panel_parent.Controls.SetChildIndex(this.label1, 0);
            this.panel_parent.Controls.SetChildIndex(this.label5, 0);
            this.panel_parent.Controls.SetChildIndex(this.btn_gb, 0);
            this.panel_parent.Controls.SetChildIndex(this.btn_bc, 0);
            this.panel_parent.Controls.SetChildIndex(this.cb_sfxszt, 0);
            this.panel_parent.Controls.SetChildIndex(this.cb_sfxsqs, 0);
            this.panel_parent.Controls.SetChildIndex(this.label2, 0);
            this.panel_parent.Controls.SetChildIndex(this.cb_sfxsfjsf, 0);
            // 
            // panel_title
            // 
            this.panel_title.Size = new System.Drawing.Size(329, 25);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(92, 55);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(77, 12);
            this.label5.TabIndex = 29;
            this.label5.Text = "是否显示期数";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(44, 97);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(125, 12);
            this.label1.TabIndex = 27;
            this.label1.Text = "是否显示分级缩放分类";
            // 
            // btn_bc
            // 
            this.btn_bc.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btn_bc.BackgroundImage")));
            this.btn_bc.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_bc.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_bc.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(17, 207, 93);
            this.btn_bc.FlatAppearance.BorderSize = 0;
            this.btn_bc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_bc.ForeColor = System.Drawing.Color.White;
            this.btn_bc.Location = new System.Drawing.Point(57, 177);
            this.btn_bc.Name = "btn_bc";
            this.btn_bc.Size = new System.Drawing.Size(75, 26);
            this.btn_bc.TabIndex = 36;
            this.btn_bc.Text = "保  存";
            this.btn_bc.UseVisualStyleBackColor = true;
            this.btn_bc.Click += new System.EventHandler(this.btn_bc_Click);
            // 
            // btn_gb
            // 
            this.btn_gb.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btn_gb.BackgroundImage")));
            this.btn_gb.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_gb.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_gb.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(17, 207, 93);
            this.btn_gb.FlatAppearance.BorderSize = 0;
            this.btn_gb.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_gb.ForeColor = System.Drawing.Color.White;
            this.btn_gb.Location = new System.Drawing.Point(199, 177);
            this.btn_gb.Name = "btn_gb";
            this.btn_gb.Size = new System.Drawing.Size(75, 26);
            this.btn_gb.TabIndex = 37;
            this.btn_gb.Text = "关  闭";
            this.btn_gb.UseVisualStyleBackColor = true;
            this.btn_gb.Click += new System.EventHandler(this.btn_gb_Click);
            // 
            // cb_sfxszt
            // 
            this.cb_sfxszt.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cb_sfxszt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_sfxszt.FormattingEnabled = true;
            this.cb_sfxszt.Items.AddRange(new object[] {
            "否",
            "是"});
            this.cb_sfxszt.Location = new System.Drawing.Point(181, 94);
            this.cb_sfxszt.Name = "cb_sfxszt";
            this.cb_sfxszt.Size = new System.Drawing.Size(121, 22);
            this.cb_sfxszt.TabIndex = 38;
            // 
            // cb_sfxsqs
            // 
            this.cb_sfxsqs.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cb_sfxsqs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_sfxsqs.Enabled = false;
            this.cb_sfxsqs.FormattingEnabled = true;
            this.cb_sfxsqs.Items.AddRange(new object[] {
            "否",
            "是"});
            this.cb_sfxsqs.Location = new System.Drawing.Point(181, 52);
            this.cb_sfxsqs.Name = "cb_sfxsqs";
            this.cb_sfxsqs.Size = new System.Drawing.Size(121, 22);
            this.cb_sfxsqs.TabIndex = 39;
            // 
            // cb_sfxsfjsf
            // 
            this.cb_sfxsfjsf.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cb_sfxsfjsf.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_sfxsfjsf.Enabled = false;
            this.cb_sfxsfjsf.FormattingEnabled = true;
            this.cb_sfxsfjsf.Items.AddRange(new object[] {
            "否",
            "是"});
            this.cb_sfxsfjsf.Location = new System.Drawing.Point(181, 137);
            this.cb_sfxsfjsf.Name = "cb_sfxsfjsf";
            this.cb_sfxsfjsf.Size = new System.Drawing.Size(121, 22);
            this.cb_sfxsfjsf.TabIndex = 41;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(20, 140);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(149, 12);
            this.label2.TabIndex = 40;
            this.label2.Text = "基础数据是否开启分级缩放";
            // 
            // SystemParamSetForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(331, 219);
            this.Name = "SystemParamSetForm";
            this.Text = "FolderManageForm";
            this.Load += new System.EventHandler(this.FolderManageForm_Load);
            this.panel_parent.ResumeLayout(false);
            this.panel_parent.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
