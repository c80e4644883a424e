namespace Solvoria.Module.ChineseSet
{
    partial class FieldChineseSet
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.labField = new System.Windows.Forms.Label();
            this.labelChinese = new System.Windows.Forms.Label();
            this.iptChinese = new System.Windows.Forms.TextBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.cbShowFlg = new System.Windows.Forms.CheckBox();
            this.panelDetail = new System.Windows.Forms.Panel();
            this.panelType = new System.Windows.Forms.Panel();
            this.labelType = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.labelValue = new System.Windows.Forms.Label();
            this.cbType = new System.Windows.Forms.ComboBox();
            this.cbMustValues = new System.Windows.Forms.CheckBox();
            this.iptpromptLab = new System.Windows.Forms.TextBox();
            this.iptattachLab = new System.Windows.Forms.TextBox();
            this.iptTypesData = new System.Windows.Forms.TextBox();
            this.cbIsPasswords = new System.Windows.Forms.CheckBox();
            this.cbEditFlg = new System.Windows.Forms.CheckBox();
            this.iptSort = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.flowLayoutPanel1.SuspendLayout();
            this.panelDetail.SuspendLayout();
            this.panelType.SuspendLayout();
            this.SuspendLayout();
            // 
            // labField
            // 
            this.labField.Location = new System.Drawing.Point(2, 0);
            this.labField.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labField.Name = "labField";
            this.labField.Size = new System.Drawing.Size(109, 32);
            this.labField.TabIndex = 0;
            this.labField.Text = "modifyUserName";
            this.labField.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelChinese
            // 
            this.labelChinese.AutoSize = true;
            this.labelChinese.Location = new System.Drawing.Point(4, 8);
            this.labelChinese.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelChinese.Name = "labelChinese";
            this.labelChinese.Size = new System.Drawing.Size(41, 12);
            this.labelChinese.TabIndex = 1;
            this.labelChinese.Text = "中文名";
            // 
            // iptChinese
            // 
            this.iptChinese.Location = new System.Drawing.Point(48, 2);
            this.iptChinese.Margin = new System.Windows.Forms.Padding(2);
            this.iptChinese.Name = "iptChinese";
            this.iptChinese.Size = new System.Drawing.Size(112, 21);
            this.iptChinese.TabIndex = 2;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.labField);
            this.flowLayoutPanel1.Controls.Add(this.cbShowFlg);
            this.flowLayoutPanel1.Controls.Add(this.panelDetail);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(2);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(1010, 32);
            this.flowLayoutPanel1.TabIndex = 3;
            // 
            // cbShowFlg
            // 
            this.cbShowFlg.AutoSize = true;
            this.cbShowFlg.Checked = true;
            this.cbShowFlg.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbShowFlg.Location = new System.Drawing.Point(115, 2);
            this.cbShowFlg.Margin = new System.Windows.Forms.Padding(2);
            this.cbShowFlg.Name = "cbShowFlg";
            this.cbShowFlg.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.cbShowFlg.Size = new System.Drawing.Size(48, 21);
            this.cbShowFlg.TabIndex = 3;
            this.cbShowFlg.Text = "显示";
            this.cbShowFlg.UseVisualStyleBackColor = true;
            this.cbShowFlg.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // panelDetail
            // 
            this.panelDetail.Controls.Add(this.panelType);
            this.panelDetail.Controls.Add(this.cbIsPasswords);
            this.panelDetail.Controls.Add(this.labelChinese);
            this.panelDetail.Controls.Add(this.cbEditFlg);
            this.panelDetail.Controls.Add(this.iptSort);
            this.panelDetail.Controls.Add(this.label1);
            this.panelDetail.Controls.Add(this.iptChinese);
            this.panelDetail.Location = new System.Drawing.Point(167, 2);
            this.panelDetail.Margin = new System.Windows.Forms.Padding(2);
            this.panelDetail.Name = "panelDetail";
            this.panelDetail.Size = new System.Drawing.Size(840, 26);
            this.panelDetail.TabIndex = 5;
            // 
            // panelType
            // 
            this.panelType.Controls.Add(this.labelType);
            this.panelType.Controls.Add(this.label4);
            this.panelType.Controls.Add(this.label3);
            this.panelType.Controls.Add(this.labelValue);
            this.panelType.Controls.Add(this.cbType);
            this.panelType.Controls.Add(this.cbMustValues);
            this.panelType.Controls.Add(this.iptpromptLab);
            this.panelType.Controls.Add(this.iptattachLab);
            this.panelType.Controls.Add(this.iptTypesData);
            this.panelType.Location = new System.Drawing.Point(350, 0);
            this.panelType.Margin = new System.Windows.Forms.Padding(2);
            this.panelType.Name = "panelType";
            this.panelType.Size = new System.Drawing.Size(489, 26);
            this.panelType.TabIndex = 7;
            // 
            // labelType
            // 
            this.labelType.AutoSize = true;
            this.labelType.Location = new System.Drawing.Point(284, 6);
            this.labelType.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelType.Name = "labelType";
            this.labelType.Size = new System.Drawing.Size(29, 12);
            this.labelType.TabIndex = 1;
            this.labelType.Text = "类型";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(160, 6);
            this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 1;
            this.label4.Text = "输入提示";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(80, 7);
            this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 12);
            this.label3.TabIndex = 1;
            this.label3.Text = "单位";
            // 
            // labelValue
            // 
            this.labelValue.AutoSize = true;
            this.labelValue.Location = new System.Drawing.Point(384, 6);
            this.labelValue.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelValue.Name = "labelValue";
            this.labelValue.Size = new System.Drawing.Size(17, 12);
            this.labelValue.TabIndex = 1;
            this.labelValue.Text = "值";
            // 
            // cbType
            // 
            this.cbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbType.FormattingEnabled = true;
            this.cbType.Items.AddRange(new object[] {
            "字符串",
            "日期",
            "资源文件",
            "Jpg图片",
            "选择框",
            "复选框",
            "单选框",
            "行政区划"});
            this.cbType.Location = new System.Drawing.Point(316, 2);
            this.cbType.Margin = new System.Windows.Forms.Padding(2);
            this.cbType.Name = "cbType";
            this.cbType.Size = new System.Drawing.Size(66, 20);
            this.cbType.TabIndex = 4;
            this.cbType.SelectedIndexChanged += new System.EventHandler(this.cbType_SelectedIndexChanged);
            // 
            // cbMustValues
            // 
            this.cbMustValues.AutoSize = true;
            this.cbMustValues.Location = new System.Drawing.Point(6, 6);
            this.cbMustValues.Margin = new System.Windows.Forms.Padding(2);
            this.cbMustValues.Name = "cbMustValues";
            this.cbMustValues.Size = new System.Drawing.Size(66, 16);
            this.cbMustValues.TabIndex = 6;
            this.cbMustValues.Text = "必填(*)";
            this.cbMustValues.UseVisualStyleBackColor = true;
            // 
            // iptpromptLab
            // 
            this.iptpromptLab.Location = new System.Drawing.Point(217, 2);
            this.iptpromptLab.Margin = new System.Windows.Forms.Padding(2);
            this.iptpromptLab.Name = "iptpromptLab";
            this.iptpromptLab.Size = new System.Drawing.Size(60, 21);
            this.iptpromptLab.TabIndex = 2;
            // 
            // iptattachLab
            // 
            this.iptattachLab.Location = new System.Drawing.Point(113, 3);
            this.iptattachLab.Margin = new System.Windows.Forms.Padding(2);
            this.iptattachLab.Name = "iptattachLab";
            this.iptattachLab.Size = new System.Drawing.Size(38, 21);
            this.iptattachLab.TabIndex = 2;
            // 
            // iptTypesData
            // 
            this.iptTypesData.AccessibleDescription = "";
            this.iptTypesData.Location = new System.Drawing.Point(403, 2);
            this.iptTypesData.Margin = new System.Windows.Forms.Padding(2);
            this.iptTypesData.Name = "iptTypesData";
            this.iptTypesData.Size = new System.Drawing.Size(84, 21);
            this.iptTypesData.TabIndex = 2;
            // 
            // cbIsPasswords
            // 
            this.cbIsPasswords.AutoSize = true;
            this.cbIsPasswords.Location = new System.Drawing.Point(164, 5);
            this.cbIsPasswords.Margin = new System.Windows.Forms.Padding(2);
            this.cbIsPasswords.Name = "cbIsPasswords";
            this.cbIsPasswords.Size = new System.Drawing.Size(60, 16);
            this.cbIsPasswords.TabIndex = 6;
            this.cbIsPasswords.Text = "值加密";
            this.cbIsPasswords.UseVisualStyleBackColor = true;
            // 
            // cbEditFlg
            // 
            this.cbEditFlg.AutoSize = true;
            this.cbEditFlg.Checked = true;
            this.cbEditFlg.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbEditFlg.Location = new System.Drawing.Point(298, 6);
            this.cbEditFlg.Margin = new System.Windows.Forms.Padding(2);
            this.cbEditFlg.Name = "cbEditFlg";
            this.cbEditFlg.Size = new System.Drawing.Size(48, 16);
            this.cbEditFlg.TabIndex = 6;
            this.cbEditFlg.Text = "编辑";
            this.cbEditFlg.UseVisualStyleBackColor = true;
            this.cbEditFlg.CheckedChanged += new System.EventHandler(this.cbEditFlg_CheckedChanged);
            // 
            // iptSort
            // 
            this.iptSort.Location = new System.Drawing.Point(262, 2);
            this.iptSort.Margin = new System.Windows.Forms.Padding(2);
            this.iptSort.Name = "iptSort";
            this.iptSort.Size = new System.Drawing.Size(32, 21);
            this.iptSort.TabIndex = 2;
            this.iptSort.Text = "100";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(231, 7);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "序号";
            // 
            // FieldChineseSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "FieldChineseSet";
            this.Size = new System.Drawing.Size(1010, 32);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.panelDetail.ResumeLayout(false);
            this.panelDetail.PerformLayout();
            this.panelType.ResumeLayout(false);
            this.panelType.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label labField;
        private System.Windows.Forms.Label labelChinese;
        private System.Windows.Forms.TextBox iptChinese;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.CheckBox cbShowFlg;
        private System.Windows.Forms.Label labelType;
        private System.Windows.Forms.ComboBox cbType;
        private System.Windows.Forms.Panel panelDetail;
        private System.Windows.Forms.TextBox iptSort;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelValue;
        private System.Windows.Forms.TextBox iptTypesData;
        private System.Windows.Forms.CheckBox cbEditFlg;
        private System.Windows.Forms.Panel panelType;
        private System.Windows.Forms.CheckBox cbMustValues;
        private System.Windows.Forms.CheckBox cbIsPasswords;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox iptpromptLab;
        private System.Windows.Forms.TextBox iptattachLab;
    }
}
