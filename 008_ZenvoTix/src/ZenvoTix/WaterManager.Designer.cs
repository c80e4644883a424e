namespace ZenvoTix
{
    partial class WaterManager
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
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.label3 = new System.Windows.Forms.Label();
            this.reflashBtn = new System.Windows.Forms.Button();
            this.btnLink = new System.Windows.Forms.Button();
            this.btnModifyUnit = new System.Windows.Forms.Button();
            this.btnDelUnit = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.btnAddPerson = new System.Windows.Forms.Button();
            this.btnDelPerson = new System.Windows.Forms.Button();
            this.btnAddLY = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.cbSearthType = new System.Windows.Forms.ComboBox();
            this.btnLinkSX = new System.Windows.Forms.Button();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // treeView1
            // 
            this.treeView1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.treeView1.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.treeView1.HideSelection = false;
            this.treeView1.Location = new System.Drawing.Point(0, 30);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(400, 456);
            this.treeView1.TabIndex = 1;
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.Location = new System.Drawing.Point(4, 8);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(98, 14);
            this.label3.TabIndex = 8;
            this.label3.Text = "水系管理： 按";
            // 
            // reflashBtn
            // 
            this.reflashBtn.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.reflashBtn.Location = new System.Drawing.Point(322, 4);
            this.reflashBtn.Name = "reflashBtn";
            this.reflashBtn.Size = new System.Drawing.Size(75, 23);
            this.reflashBtn.TabIndex = 9;
            this.reflashBtn.Text = "刷新";
            this.reflashBtn.UseVisualStyleBackColor = true;
            this.reflashBtn.Click += new System.EventHandler(this.reflashBtn_Click);
            // 
            // btnLink
            // 
            this.btnLink.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnLink.Enabled = false;
            this.btnLink.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnLink.Location = new System.Drawing.Point(171, 493);
            this.btnLink.Name = "btnLink";
            this.btnLink.Size = new System.Drawing.Size(79, 23);
            this.btnLink.TabIndex = 10;
            this.btnLink.Text = "关联河湖";
            this.btnLink.UseVisualStyleBackColor = true;
            this.btnLink.Click += new System.EventHandler(this.btnLink_Click);
            // 
            // btnModifyUnit
            // 
            this.btnModifyUnit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnModifyUnit.Enabled = false;
            this.btnModifyUnit.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnModifyUnit.Location = new System.Drawing.Point(258, 493);
            this.btnModifyUnit.Name = "btnModifyUnit";
            this.btnModifyUnit.Size = new System.Drawing.Size(44, 23);
            this.btnModifyUnit.TabIndex = 10;
            this.btnModifyUnit.Text = "修改";
            this.btnModifyUnit.UseVisualStyleBackColor = true;
            this.btnModifyUnit.Click += new System.EventHandler(this.btnModifyUnit_Click);
            // 
            // btnDelUnit
            // 
            this.btnDelUnit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDelUnit.Enabled = false;
            this.btnDelUnit.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDelUnit.Location = new System.Drawing.Point(310, 493);
            this.btnDelUnit.Name = "btnDelUnit";
            this.btnDelUnit.Size = new System.Drawing.Size(76, 23);
            this.btnDelUnit.TabIndex = 10;
            this.btnDelUnit.Text = "删除";
            this.btnDelUnit.UseVisualStyleBackColor = true;
            this.btnDelUnit.Click += new System.EventHandler(this.btnDelUnit_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(406, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(119, 14);
            this.label1.TabIndex = 11;
            this.label1.Text = "人员及设备列表：";
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column7,
            this.Column2,
            this.Column3,
            this.Column4,
            this.Column5,
            this.Column10,
            this.Column6,
            this.Column8,
            this.Column9});
            this.dataGridView1.Location = new System.Drawing.Point(406, 30);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.ShowEditingIcon = false;
            this.dataGridView1.Size = new System.Drawing.Size(600, 456);
            this.dataGridView1.TabIndex = 12;
            this.dataGridView1.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridView1_CellFormatting);
            // 
            // btnAddPerson
            // 
            this.btnAddPerson.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAddPerson.Enabled = false;
            this.btnAddPerson.Location = new System.Drawing.Point(423, 493);
            this.btnAddPerson.Name = "btnAddPerson";
            this.btnAddPerson.Size = new System.Drawing.Size(126, 23);
            this.btnAddPerson.TabIndex = 10;
            this.btnAddPerson.Text = "关联人员及设备";
            this.btnAddPerson.UseVisualStyleBackColor = true;
            this.btnAddPerson.Click += new System.EventHandler(this.btnAddPerson_Click);
            // 
            // btnDelPerson
            // 
            this.btnDelPerson.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDelPerson.Enabled = false;
            this.btnDelPerson.Location = new System.Drawing.Point(574, 493);
            this.btnDelPerson.Name = "btnDelPerson";
            this.btnDelPerson.Size = new System.Drawing.Size(75, 23);
            this.btnDelPerson.TabIndex = 10;
            this.btnDelPerson.Text = "删除关联";
            this.btnDelPerson.UseVisualStyleBackColor = true;
            this.btnDelPerson.Click += new System.EventHandler(this.btnDelPerson_Click);
            // 
            // btnAddLY
            // 
            this.btnAddLY.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAddLY.Enabled = false;
            this.btnAddLY.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAddLY.Location = new System.Drawing.Point(5, 492);
            this.btnAddLY.Name = "btnAddLY";
            this.btnAddLY.Size = new System.Drawing.Size(75, 23);
            this.btnAddLY.TabIndex = 10;
            this.btnAddLY.Text = "添加水系";
            this.btnAddLY.UseVisualStyleBackColor = true;
            this.btnAddLY.Click += new System.EventHandler(this.btnAddLY_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(270, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(35, 14);
            this.label2.TabIndex = 16;
            this.label2.Text = "显示";
            // 
            // cbSearthType
            // 
            this.cbSearthType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSearthType.FormattingEnabled = true;
            this.cbSearthType.Items.AddRange(new object[] {
            "水系结构",
            "行政区划结构"});
            this.cbSearthType.Location = new System.Drawing.Point(106, 3);
            this.cbSearthType.Name = "cbSearthType";
            this.cbSearthType.Size = new System.Drawing.Size(158, 22);
            this.cbSearthType.TabIndex = 15;
            this.cbSearthType.SelectedIndexChanged += new System.EventHandler(this.cbSearthType_SelectedIndexChanged);
            // 
            // btnLinkSX
            // 
            this.btnLinkSX.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnLinkSX.Enabled = false;
            this.btnLinkSX.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnLinkSX.Location = new System.Drawing.Point(88, 492);
            this.btnLinkSX.Name = "btnLinkSX";
            this.btnLinkSX.Size = new System.Drawing.Size(75, 23);
            this.btnLinkSX.TabIndex = 10;
            this.btnLinkSX.Text = "关联流域";
            this.btnLinkSX.UseVisualStyleBackColor = true;
            this.btnLinkSX.Click += new System.EventHandler(this.btnAddSX_Click);
            // 
            // Column1
            // 
            this.Column1.DataPropertyName = "owner";
            this.Column1.HeaderText = "用户名称";
            this.Column1.MinimumWidth = 120;
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Width = 120;
            // 
            // Column7
            // 
            this.Column7.DataPropertyName = "gpsType";
            this.Column7.HeaderText = "类型";
            this.Column7.Name = "Column7";
            this.Column7.ReadOnly = true;
            // 
            // Column2
            // 
            this.Column2.DataPropertyName = "imei";
            this.Column2.HeaderText = "帐号";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            // 
            // Column3
            // 
            this.Column3.DataPropertyName = "roleList";
            this.Column3.HeaderText = "角色";
            this.Column3.MinimumWidth = 100;
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            // 
            // Column4
            // 
            this.Column4.DataPropertyName = "powerStatus";
            this.Column4.HeaderText = "状态";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            this.Column4.Width = 70;
            // 
            // Column5
            // 
            this.Column5.DataPropertyName = "ownerPhone";
            this.Column5.HeaderText = "电话号码";
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            // 
            // Column10
            // 
            this.Column10.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column10.DataPropertyName = "unit";
            this.Column10.HeaderText = "单位";
            this.Column10.MinimumWidth = 100;
            this.Column10.Name = "Column10";
            this.Column10.ReadOnly = true;
            // 
            // Column6
            // 
            this.Column6.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column6.DataPropertyName = "position";
            this.Column6.HeaderText = "职务";
            this.Column6.MinimumWidth = 100;
            this.Column6.Name = "Column6";
            this.Column6.ReadOnly = true;
            // 
            // Column8
            // 
            this.Column8.DataPropertyName = "sex";
            this.Column8.HeaderText = "性别";
            this.Column8.Name = "Column8";
            this.Column8.ReadOnly = true;
            this.Column8.Width = 70;
            // 
            // Column9
            // 
            this.Column9.DataPropertyName = "idnumber";
            this.Column9.HeaderText = "编号";
            this.Column9.Name = "Column9";
            this.Column9.ReadOnly = true;
            // 
            // WaterManager
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cbSearthType);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnDelPerson);
            this.Controls.Add(this.btnDelUnit);
            this.Controls.Add(this.btnModifyUnit);
            this.Controls.Add(this.btnAddPerson);
            this.Controls.Add(this.btnLinkSX);
            this.Controls.Add(this.btnAddLY);
            this.Controls.Add(this.btnLink);
            this.Controls.Add(this.reflashBtn);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.treeView1);
            this.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Name = "WaterManager";
            this.Size = new System.Drawing.Size(1006, 523);
            this.Load += new System.EventHandler(this.Adcd_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button reflashBtn;
        private System.Windows.Forms.Button btnLink;
        private System.Windows.Forms.Button btnModifyUnit;
        private System.Windows.Forms.Button btnDelUnit;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Button btnAddPerson;
        private System.Windows.Forms.Button btnDelPerson;
        private System.Windows.Forms.Button btnAddLY;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbSearthType;
        private System.Windows.Forms.Button btnLinkSX;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column7;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column10;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column6;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column8;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column9;
    }
}
