namespace LanviDor
{
    partial class UnitAddFrom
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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.sortIpt = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.modifyAdcdLab = new System.Windows.Forms.LinkLabel();
            this.saveBtn = new System.Windows.Forms.Button();
            this.adcdIpt = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.iptAlias = new System.Windows.Forms.TextBox();
            this.labParentLab = new System.Windows.Forms.Label();
            this.labParent = new System.Windows.Forms.Label();
            this.iptName = new System.Windows.Forms.TextBox();
            this.labName = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lbNameList = new System.Windows.Forms.ListBox();
            this.iptGroupID = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.panelImageList = new System.Windows.Forms.FlowLayoutPanel();
            this.iptUnitCode = new System.Windows.Forms.TextBox();
            this.labCode = new System.Windows.Forms.Label();
            this.labelPrompt = new System.Windows.Forms.Label();
            this.labelPrompt2 = new System.Windows.Forms.Label();
            this.cbAddAdcd = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cbS1 = new System.Windows.Forms.ComboBox();
            this.panelS2 = new System.Windows.Forms.Panel();
            this.labelTypePrompt = new System.Windows.Forms.Label();
            this.llModifyParent = new System.Windows.Forms.LinkLabel();
            this.label8 = new System.Windows.Forms.Label();
            this.cbType = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.pmidPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.labPmid = new System.Windows.Forms.Label();
            this.btnReflash = new System.Windows.Forms.LinkLabel();
            this.panelS2.SuspendLayout();
            this.pmidPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // sortIpt
            // 
            this.sortIpt.Location = new System.Drawing.Point(195, 402);
            this.sortIpt.Name = "sortIpt";
            this.sortIpt.Size = new System.Drawing.Size(242, 23);
            this.sortIpt.TabIndex = 5;
            this.sortIpt.Text = "0";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(36, 407);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(150, 14);
            this.label6.TabIndex = 18;
            this.label6.Text = "排序序号";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // modifyAdcdLab
            // 
            this.modifyAdcdLab.AutoSize = true;
            this.modifyAdcdLab.Location = new System.Drawing.Point(442, 348);
            this.modifyAdcdLab.Name = "modifyAdcdLab";
            this.modifyAdcdLab.Size = new System.Drawing.Size(35, 14);
            this.modifyAdcdLab.TabIndex = 4;
            this.modifyAdcdLab.TabStop = true;
            this.modifyAdcdLab.Text = "修改";
            this.modifyAdcdLab.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.modifyAdcdLab_LinkClicked);
            // 
            // saveBtn
            // 
            this.saveBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.saveBtn.Location = new System.Drawing.Point(350, 523);
            this.saveBtn.Name = "saveBtn";
            this.saveBtn.Size = new System.Drawing.Size(87, 30);
            this.saveBtn.TabIndex = 6;
            this.saveBtn.Text = "保存";
            this.saveBtn.UseVisualStyleBackColor = true;
            this.saveBtn.Click += new System.EventHandler(this.saveBtn_Click);
            // 
            // adcdIpt
            // 
            this.adcdIpt.Location = new System.Drawing.Point(195, 342);
            this.adcdIpt.MaxLength = 15;
            this.adcdIpt.Name = "adcdIpt";
            this.adcdIpt.ReadOnly = true;
            this.adcdIpt.Size = new System.Drawing.Size(242, 23);
            this.adcdIpt.TabIndex = 14;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(36, 348);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(150, 14);
            this.label4.TabIndex = 11;
            this.label4.Text = "所属区划";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(36, 252);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(150, 14);
            this.label2.TabIndex = 12;
            this.label2.Text = "别名(显示名称)";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // iptAlias
            // 
            this.iptAlias.Location = new System.Drawing.Point(195, 248);
            this.iptAlias.Name = "iptAlias";
            this.iptAlias.Size = new System.Drawing.Size(242, 23);
            this.iptAlias.TabIndex = 3;
            // 
            // labParentLab
            // 
            this.labParentLab.Location = new System.Drawing.Point(36, 22);
            this.labParentLab.Name = "labParentLab";
            this.labParentLab.Size = new System.Drawing.Size(150, 14);
            this.labParentLab.TabIndex = 11;
            this.labParentLab.Text = "上级名称：";
            this.labParentLab.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labParent
            // 
            this.labParent.AutoSize = true;
            this.labParent.Location = new System.Drawing.Point(197, 22);
            this.labParent.Name = "labParent";
            this.labParent.Size = new System.Drawing.Size(49, 14);
            this.labParent.TabIndex = 20;
            this.labParent.Text = "label3";
            // 
            // iptName
            // 
            this.iptName.Location = new System.Drawing.Point(195, 201);
            this.iptName.Name = "iptName";
            this.iptName.Size = new System.Drawing.Size(242, 23);
            this.iptName.TabIndex = 2;
            this.iptName.TextChanged += new System.EventHandler(this.iptName_TextChanged);
            // 
            // labName
            // 
            this.labName.Location = new System.Drawing.Point(36, 207);
            this.labName.Name = "labName";
            this.labName.Size = new System.Drawing.Size(150, 14);
            this.labName.TabIndex = 12;
            this.labName.Text = "名称";
            this.labName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.Red;
            this.label3.Location = new System.Drawing.Point(443, 206);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(14, 14);
            this.label3.TabIndex = 21;
            this.label3.Text = "*";
            // 
            // lbNameList
            // 
            this.lbNameList.FormattingEnabled = true;
            this.lbNameList.ItemHeight = 14;

            this.lbNameList.Location = new System.Drawing.Point(195, 223);
            this.lbNameList.Name = "lbNameList";
            this.lbNameList.Size = new System.Drawing.Size(242, 228);
            this.lbNameList.TabIndex = 22;
            this.lbNameList.Visible = false;
            this.lbNameList.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lbNameList_MouseClick);
            // 
            // iptGroupID
            // 
            this.iptGroupID.Location = new System.Drawing.Point(195, 59);
            this.iptGroupID.Name = "iptGroupID";
            this.iptGroupID.ReadOnly = true;
            this.iptGroupID.Size = new System.Drawing.Size(242, 23);
            this.iptGroupID.TabIndex = 13;
            this.iptGroupID.TabStop = false;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(36, 65);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(150, 14);
            this.label5.TabIndex = 12;
            this.label5.Text = "系统编码";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(36, 301);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(150, 14);
            this.label7.TabIndex = 12;
            this.label7.Text = "显示图标";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panelImageList
            // 
            
            this.panelImageList.Location = new System.Drawing.Point(195, 292);
            this.panelImageList.Name = "panelImageList";
            this.panelImageList.Size = new System.Drawing.Size(370, 30);
            this.panelImageList.TabIndex = 26;
            // 
            // iptUnitCode
            // 
            this.iptUnitCode.Location = new System.Drawing.Point(195, 152);
            this.iptUnitCode.Name = "iptUnitCode";
            this.iptUnitCode.Size = new System.Drawing.Size(242, 23);
            this.iptUnitCode.TabIndex = 1;
            // 
            // labCode
            // 
            this.labCode.Location = new System.Drawing.Point(36, 158);
            this.labCode.Name = "labCode";
            this.labCode.Size = new System.Drawing.Size(150, 14);
            this.labCode.TabIndex = 12;
            this.labCode.Text = "代码";
            this.labCode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelPrompt
            // 
            this.labelPrompt.AutoSize = true;
            this.labelPrompt.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPrompt.ForeColor = System.Drawing.Color.Red;
            this.labelPrompt.Location = new System.Drawing.Point(441, 158);
            this.labelPrompt.Name = "labelPrompt";
            this.labelPrompt.Size = new System.Drawing.Size(125, 12);
            this.labelPrompt.TabIndex = 27;
            this.labelPrompt.Text = "多系统共用，谨慎更改";
            
            // 
            // labelPrompt2
            // 
            this.labelPrompt2.AutoSize = true;
            this.labelPrompt2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPrompt2.ForeColor = System.Drawing.Color.Red;
            this.labelPrompt2.Location = new System.Drawing.Point(463, 206);
            this.labelPrompt2.Name = "labelPrompt2";
            this.labelPrompt2.Size = new System.Drawing.Size(125, 12);
            this.labelPrompt2.TabIndex = 27;
            this.labelPrompt2.Text = "多系统共用，谨慎更改";
            // 
            // cbAddAdcd
            // 
            this.cbAddAdcd.AutoSize = true;
            this.cbAddAdcd.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cbAddAdcd.Location = new System.Drawing.Point(198, 370);
            this.cbAddAdcd.Name = "cbAddAdcd";
            this.cbAddAdcd.Size = new System.Drawing.Size(132, 16);
            this.cbAddAdcd.TabIndex = 29;
            this.cbAddAdcd.Text = "挂在行政区划根目录";
            this.cbAddAdcd.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(18, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(103, 18);
            this.label1.TabIndex = 12;
            this.label1.Text = "类型";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbS1
            // 
            this.cbS1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbS1.FormattingEnabled = true;
            this.cbS1.Location = new System.Drawing.Point(130, 0);
            this.cbS1.Name = "cbS1";
            this.cbS1.Size = new System.Drawing.Size(242, 22);
            this.cbS1.TabIndex = 30;
            // 
            // panelS2
            // 
            this.panelS2.Controls.Add(this.cbS1);
            this.panelS2.Controls.Add(this.label1);
            this.panelS2.Controls.Add(this.labelTypePrompt);
            this.panelS2.Location = new System.Drawing.Point(65, 451);
            this.panelS2.Name = "panelS2";
            this.panelS2.Size = new System.Drawing.Size(523, 45);
            this.panelS2.TabIndex = 31;
            this.panelS2.Visible = false;

            // 
            // labelTypePrompt
            // 
            this.labelTypePrompt.AutoSize = true;
            this.labelTypePrompt.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelTypePrompt.ForeColor = System.Drawing.Color.Red;
            this.labelTypePrompt.Location = new System.Drawing.Point(51, 27);
            this.labelTypePrompt.Name = "labelTypePrompt";
            this.labelTypePrompt.Size = new System.Drawing.Size(377, 12);
            this.labelTypePrompt.TabIndex = 27;
            this.labelTypePrompt.Text = "若想动态设置类型，可在字典表管理模块加入唯一代码为【】的字典表";

            // 
            // llModifyParent
            // 
            this.llModifyParent.AutoSize = true;
            this.llModifyParent.Location = new System.Drawing.Point(446, 23);
            this.llModifyParent.Name = "llModifyParent";
            this.llModifyParent.Size = new System.Drawing.Size(63, 14);
            this.llModifyParent.TabIndex = 32;
            this.llModifyParent.TabStop = true;
            this.llModifyParent.Text = "修改上级";
            this.llModifyParent.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llModifyParent_LinkClicked);
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(36, 111);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(150, 14);
            this.label8.TabIndex = 12;
            this.label8.Text = "所属类型";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbType
            // 
            this.cbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbType.FormattingEnabled = true;
            this.cbType.Items.AddRange(new object[] {
            "单位",
            "部门",
            "分组",
            "河渠段",
            "湖库",
            "流域",
            "水系"});
            this.cbType.Location = new System.Drawing.Point(195, 106);
            this.cbType.Name = "cbType";
            this.cbType.Size = new System.Drawing.Size(242, 22);
            this.cbType.TabIndex = 33;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(3, 0);
            this.label9.Name = "label9";
            this.label9.Padding = new System.Windows.Forms.Padding(80, 2, 0, 0);
            this.label9.Size = new System.Drawing.Size(181, 14);
            this.label9.TabIndex = 0;
            this.label9.Text = "地图关联的pmid：";
            // 
            // pmidPanel
            // 
            this.pmidPanel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pmidPanel.Controls.Add(this.label9);
            this.pmidPanel.Controls.Add(this.labPmid);
            this.pmidPanel.Controls.Add(this.btnReflash);
            this.pmidPanel.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.pmidPanel.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.pmidPanel.Location = new System.Drawing.Point(0, 499);
            this.pmidPanel.Name = "pmidPanel";
            this.pmidPanel.Size = new System.Drawing.Size(616, 18);
            this.pmidPanel.TabIndex = 36;
            this.pmidPanel.Visible = false;
            // 
            // labPmid
            // 
            this.labPmid.Location = new System.Drawing.Point(190, 0);
            this.labPmid.Name = "labPmid";
            this.labPmid.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.labPmid.Size = new System.Drawing.Size(296, 17);
            this.labPmid.TabIndex = 0;
            // 
            // btnReflash
            // 
            this.btnReflash.AutoSize = true;

            this.btnReflash.Location = new System.Drawing.Point(492, 0);
            this.btnReflash.Name = "btnReflash";
            this.btnReflash.Padding = new System.Windows.Forms.Padding(10, 2, 0, 0);
            this.btnReflash.Size = new System.Drawing.Size(39, 14);
            this.btnReflash.TabIndex = 1;
            this.btnReflash.TabStop = true;
            this.btnReflash.Text = "刷新";
            this.btnReflash.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.btnReflash_LinkClicked);
            // 
            // UnitAddFrom
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(618, 572);
            this.Controls.Add(this.lbNameList);
            this.Controls.Add(this.pmidPanel);
            this.Controls.Add(this.cbType);
            this.Controls.Add(this.llModifyParent);
            this.Controls.Add(this.panelS2);
            this.Controls.Add(this.cbAddAdcd);
            this.Controls.Add(this.labelPrompt2);
            this.Controls.Add(this.labelPrompt);
            this.Controls.Add(this.panelImageList);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.labParent);
            this.Controls.Add(this.sortIpt);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.modifyAdcdLab);
            this.Controls.Add(this.saveBtn);
            this.Controls.Add(this.adcdIpt);
            this.Controls.Add(this.labParentLab);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.labCode);
            this.Controls.Add(this.labName);
            this.Controls.Add(this.iptGroupID);
            this.Controls.Add(this.iptUnitCode);
            this.Controls.Add(this.iptName);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.iptAlias);
            this.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UnitAddFrom";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "添加";
            this.panelS2.ResumeLayout(false);
            this.panelS2.PerformLayout();
            this.pmidPanel.ResumeLayout(false);
            this.pmidPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox sortIpt;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.LinkLabel modifyAdcdLab;
        private System.Windows.Forms.Button saveBtn;
        private System.Windows.Forms.TextBox adcdIpt;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox iptAlias;
        private System.Windows.Forms.Label labParentLab;
        private System.Windows.Forms.Label labParent;
        private System.Windows.Forms.TextBox iptName;
        private System.Windows.Forms.Label labName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ListBox lbNameList;
        private System.Windows.Forms.TextBox iptGroupID;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.FlowLayoutPanel panelImageList;
        private System.Windows.Forms.TextBox iptUnitCode;
        private System.Windows.Forms.Label labCode;
        private System.Windows.Forms.Label labelPrompt;
        private System.Windows.Forms.Label labelPrompt2;
        private System.Windows.Forms.CheckBox cbAddAdcd;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbS1;
        private System.Windows.Forms.Panel panelS2;
        private System.Windows.Forms.Label labelTypePrompt;
        private System.Windows.Forms.LinkLabel llModifyParent;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox cbType;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.FlowLayoutPanel pmidPanel;
        private System.Windows.Forms.LinkLabel btnReflash;
        private System.Windows.Forms.Label labPmid;
    }
}
