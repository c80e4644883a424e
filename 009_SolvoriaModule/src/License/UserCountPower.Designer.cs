namespace Solvoria.Module.License
{
    partial class UserCountPower
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnSearch = new System.Windows.Forms.Button();
            this.cbProjectList = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.editPanel = new System.Windows.Forms.Panel();
            this.addBtn = new System.Windows.Forms.Button();
            this.editBtn = new System.Windows.Forms.Button();
            this.delBtn = new System.Windows.Forms.Button();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.cbSub = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cbgj = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cbshen = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cbzhou = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cbxian = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cbxiang = new System.Windows.Forms.ComboBox();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column14 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column15 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column16 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column17 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column18 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column21 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.labShowLab = new System.Windows.Forms.Label();
            this.editPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(983, 10);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(75, 25);
            this.btnSearch.TabIndex = 19;
            this.btnSearch.Text = "查询";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // cbProjectList
            // 
            this.cbProjectList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbProjectList.FormattingEnabled = true;
            this.cbProjectList.Location = new System.Drawing.Point(49, 11);
            this.cbProjectList.Name = "cbProjectList";
            this.cbProjectList.Size = new System.Drawing.Size(188, 22);
            this.cbProjectList.TabIndex = 18;
            this.cbProjectList.SelectedIndexChanged += new System.EventHandler(this.cbProjectList_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 14);
            this.label1.TabIndex = 16;
            this.label1.Text = "项目";
            // 
            // editPanel
            // 
            this.editPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.editPanel.Controls.Add(this.addBtn);
            this.editPanel.Controls.Add(this.editBtn);
            this.editPanel.Controls.Add(this.delBtn);
            this.editPanel.Location = new System.Drawing.Point(19, 616);
            this.editPanel.Name = "editPanel";
            this.editPanel.Size = new System.Drawing.Size(304, 31);
            this.editPanel.TabIndex = 15;
            // 
            // addBtn
            // 
            this.addBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.addBtn.Location = new System.Drawing.Point(3, 3);
            this.addBtn.Name = "addBtn";
            this.addBtn.Size = new System.Drawing.Size(75, 23);
            this.addBtn.TabIndex = 1;
            this.addBtn.Text = "添加";
            this.addBtn.UseVisualStyleBackColor = true;
            this.addBtn.Click += new System.EventHandler(this.addBtn_Click);
            // 
            // editBtn
            // 
            this.editBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.editBtn.Location = new System.Drawing.Point(105, 3);
            this.editBtn.Name = "editBtn";
            this.editBtn.Size = new System.Drawing.Size(75, 23);
            this.editBtn.TabIndex = 1;
            this.editBtn.Text = "编辑";
            this.editBtn.UseVisualStyleBackColor = true;
            this.editBtn.Click += new System.EventHandler(this.editBtn_Click);
            // 
            // delBtn
            // 
            this.delBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.delBtn.Location = new System.Drawing.Point(207, 3);
            this.delBtn.Name = "delBtn";
            this.delBtn.Size = new System.Drawing.Size(75, 23);
            this.delBtn.TabIndex = 1;
            this.delBtn.Text = "删除";
            this.delBtn.UseVisualStyleBackColor = true;
            this.delBtn.Click += new System.EventHandler(this.delBtn_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeColumns = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column2,
            this.Column6,
            this.Column8,
            this.Column11,
            this.Column7,
            this.Column5,
            this.Column10,
            this.Column13,
            this.Column14,
            this.Column15,
            this.Column16,
            this.Column17,
            this.Column18,
            this.Column9,
            this.Column4,
            this.Column21,
            this.Column3,
            this.Column12});
            this.dataGridView1.Location = new System.Drawing.Point(3, 40);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(1093, 570);
            this.dataGridView1.TabIndex = 14;
            this.dataGridView1.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridView1_CellFormatting);
            // 
            // cbSub
            // 
            this.cbSub.AutoSize = true;
            this.cbSub.Location = new System.Drawing.Point(871, 14);
            this.cbSub.Name = "cbSub";
            this.cbSub.Size = new System.Drawing.Size(96, 18);
            this.cbSub.TabIndex = 30;
            this.cbSub.Text = "包含下一级";
            this.cbSub.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(251, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(35, 14);
            this.label2.TabIndex = 20;
            this.label2.Text = "国家";
            // 
            // cbgj
            // 
            this.cbgj.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbgj.FormattingEnabled = true;
            this.cbgj.Items.AddRange(new object[] {
            "中国"});
            this.cbgj.Location = new System.Drawing.Point(288, 12);
            this.cbgj.Name = "cbgj";
            this.cbgj.Size = new System.Drawing.Size(79, 22);
            this.cbgj.TabIndex = 25;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(745, 15);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(21, 14);
            this.label6.TabIndex = 21;
            this.label6.Text = "乡";
            // 
            // cbshen
            // 
            this.cbshen.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbshen.FormattingEnabled = true;
            this.cbshen.Location = new System.Drawing.Point(396, 12);
            this.cbshen.Name = "cbshen";
            this.cbshen.Size = new System.Drawing.Size(100, 22);
            this.cbshen.TabIndex = 26;
            this.cbshen.SelectedIndexChanged += new System.EventHandler(this.cbshen_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(620, 15);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(21, 14);
            this.label5.TabIndex = 22;
            this.label5.Text = "县";
            // 
            // cbzhou
            // 
            this.cbzhou.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbzhou.FormattingEnabled = true;
            this.cbzhou.Location = new System.Drawing.Point(527, 12);
            this.cbzhou.Name = "cbzhou";
            this.cbzhou.Size = new System.Drawing.Size(85, 22);
            this.cbzhou.TabIndex = 27;
            this.cbzhou.SelectedIndexChanged += new System.EventHandler(this.cbzhou_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(504, 15);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(21, 14);
            this.label4.TabIndex = 23;
            this.label4.Text = "州";
            // 
            // cbxian
            // 
            this.cbxian.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxian.FormattingEnabled = true;
            this.cbxian.Location = new System.Drawing.Point(644, 12);
            this.cbxian.Name = "cbxian";
            this.cbxian.Size = new System.Drawing.Size(86, 22);
            this.cbxian.TabIndex = 28;
            this.cbxian.SelectedIndexChanged += new System.EventHandler(this.cbxian_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(372, 15);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(21, 14);
            this.label3.TabIndex = 24;
            this.label3.Text = "省";
            // 
            // cbxiang
            // 
            this.cbxiang.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxiang.FormattingEnabled = true;
            this.cbxiang.Location = new System.Drawing.Point(769, 12);
            this.cbxiang.Name = "cbxiang";
            this.cbxiang.Size = new System.Drawing.Size(96, 22);
            this.cbxiang.TabIndex = 29;
            // 
            // Column2
            // 
            this.Column2.DataPropertyName = "projectName";
            this.Column2.HeaderText = "项目名称";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            // 
            // Column6
            // 
            this.Column6.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column6.DataPropertyName = "adcd";
            this.Column6.HeaderText = "区划编码";
            this.Column6.MinimumWidth = 120;
            this.Column6.Name = "Column6";
            this.Column6.ReadOnly = true;
            // 
            // Column8
            // 
            this.Column8.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column8.DataPropertyName = "adcdName";
            this.Column8.HeaderText = "区划名称";
            this.Column8.MinimumWidth = 100;
            this.Column8.Name = "Column8";
            this.Column8.ReadOnly = true;
            // 
            // Column11
            // 
            this.Column11.HeaderText = "终端类型";
            this.Column11.Name = "Column11";
            this.Column11.ReadOnly = true;
            // 
            // Column7
            // 
            this.Column7.DataPropertyName = "roleOrLicense";
            this.Column7.HeaderText = "角色";
            this.Column7.MinimumWidth = 100;
            this.Column7.Name = "Column7";
            this.Column7.ReadOnly = true;
            // 
            // Column5
            // 
            this.Column5.DataPropertyName = "count";
            this.Column5.HeaderText = "授权数量";
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            // 
            // Column10
            // 
            this.Column10.DataPropertyName = "used";
            this.Column10.HeaderText = "已用数量";
            this.Column10.Name = "Column10";
            this.Column10.ReadOnly = true;
            // 
            // Column13
            // 
            this.Column13.DataPropertyName = "contractNo";
            this.Column13.HeaderText = "合同编号";
            this.Column13.Name = "Column13";
            this.Column13.ReadOnly = true;
            // 
            // Column14
            // 
            this.Column14.DataPropertyName = "contractName";
            this.Column14.HeaderText = "合同名称";
            this.Column14.Name = "Column14";
            this.Column14.ReadOnly = true;
            // 
            // Column15
            // 
            this.Column15.DataPropertyName = "contractCount";
            this.Column15.HeaderText = "合同数量";
            this.Column15.Name = "Column15";
            this.Column15.ReadOnly = true;
            // 
            // Column16
            // 
            this.Column16.DataPropertyName = "powerBeginTime";
            this.Column16.HeaderText = "授权开始时间";
            this.Column16.MinimumWidth = 120;
            this.Column16.Name = "Column16";
            this.Column16.ReadOnly = true;
            this.Column16.Width = 120;
            // 
            // Column17
            // 
            this.Column17.DataPropertyName = "powerEndTime";
            this.Column17.HeaderText = "授权结束时间";
            this.Column17.MinimumWidth = 120;
            this.Column17.Name = "Column17";
            this.Column17.ReadOnly = true;
            this.Column17.Width = 120;
            // 
            // Column18
            // 
            this.Column18.DataPropertyName = "countDay";
            this.Column18.HeaderText = "剩余天数";
            this.Column18.MinimumWidth = 100;
            this.Column18.Name = "Column18";
            this.Column18.ReadOnly = true;
            // 
            // Column9
            // 
            this.Column9.DataPropertyName = "subFlg";
            this.Column9.HeaderText = "包含下级";
            this.Column9.MinimumWidth = 100;
            this.Column9.Name = "Column9";
            this.Column9.ReadOnly = true;
            // 
            // Column4
            // 
            this.Column4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column4.DataPropertyName = "remark";
            this.Column4.HeaderText = "备注";
            this.Column4.MinimumWidth = 100;
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            // 
            // Column21
            // 
            this.Column21.DataPropertyName = "modifyUserID";
            this.Column21.HeaderText = "修改人编号";
            this.Column21.Name = "Column21";
            this.Column21.ReadOnly = true;
            // 
            // Column3
            // 
            this.Column3.DataPropertyName = "modifyUserName";
            this.Column3.HeaderText = "修改人";
            this.Column3.MinimumWidth = 100;
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            // 
            // Column12
            // 
            this.Column12.DataPropertyName = "modifytm";
            this.Column12.HeaderText = "修改时间";
            this.Column12.MinimumWidth = 120;
            this.Column12.Name = "Column12";
            this.Column12.ReadOnly = true;
            this.Column12.Width = 120;
            // 
            // labShowLab
            // 
            this.labShowLab.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labShowLab.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labShowLab.Location = new System.Drawing.Point(271, 281);
            this.labShowLab.Name = "labShowLab";
            this.labShowLab.Size = new System.Drawing.Size(569, 32);
            this.labShowLab.TabIndex = 31;
            this.labShowLab.Text = "统计数据中，请稍候......";
            this.labShowLab.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labShowLab.Visible = false;
            // 
            // UserCountPower
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labShowLab);
            this.Controls.Add(this.cbSub);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cbgj);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.cbshen);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.cbzhou);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cbxian);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cbxiang);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.cbProjectList);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.editPanel);
            this.Controls.Add(this.dataGridView1);
            this.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Name = "UserCountPower";
            this.Size = new System.Drawing.Size(1096, 649);
            this.editPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.ComboBox cbProjectList;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel editPanel;
        private System.Windows.Forms.Button addBtn;
        private System.Windows.Forms.Button editBtn;
        private System.Windows.Forms.Button delBtn;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.CheckBox cbSub;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbgj;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cbshen;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cbzhou;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cbxian;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cbxiang;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column6;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column8;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column11;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column7;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column10;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column13;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column14;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column15;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column16;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column17;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column18;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column9;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column21;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column12;
        private System.Windows.Forms.Label labShowLab;
    }
}
