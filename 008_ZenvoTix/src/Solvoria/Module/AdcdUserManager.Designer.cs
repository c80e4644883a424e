namespace Solvoria.Module {
    partial class AdcdUserManager {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.label3 = new System.Windows.Forms.Label();
            this.reflashBtn = new System.Windows.Forms.Button();
            this.groupBoxInfo = new System.Windows.Forms.GroupBox();
            this.panelAddInfo = new System.Windows.Forms.Panel();
            this.labelAdd = new System.Windows.Forms.Label();
            this.panelImageList = new System.Windows.Forms.FlowLayoutPanel();
            this.label5 = new System.Windows.Forms.Label();
            this.promptLab = new System.Windows.Forms.Label();
            this.btnDel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.levelCB = new System.Windows.Forms.ComboBox();
            this.iptsort = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.adcdIpt = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.nameIpt = new System.Windows.Forms.TextBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnInput = new System.Windows.Forms.Button();
            this.groupBoxInfo.SuspendLayout();
            this.panelAddInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeView1
            // 
            this.treeView1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.treeView1.HideSelection = false;
            this.treeView1.Location = new System.Drawing.Point(0, 30);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(366, 429);
            this.treeView1.TabIndex = 1;
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.Location = new System.Drawing.Point(4, 10);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(105, 14);
            this.label3.TabIndex = 8;
            this.label3.Text = "行政区划列表：";
            // 
            // reflashBtn
            // 
            this.reflashBtn.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.reflashBtn.Location = new System.Drawing.Point(291, 4);
            this.reflashBtn.Name = "reflashBtn";
            this.reflashBtn.Size = new System.Drawing.Size(75, 23);
            this.reflashBtn.TabIndex = 9;
            this.reflashBtn.Text = "刷新";
            this.reflashBtn.UseVisualStyleBackColor = true;
            this.reflashBtn.Click += new System.EventHandler(this.reflashBtn_Click);
            // 
            // groupBoxInfo
            // 
            this.groupBoxInfo.BackColor = System.Drawing.Color.White;
            this.groupBoxInfo.Controls.Add(this.panelAddInfo);
            this.groupBoxInfo.Controls.Add(this.panelImageList);
            this.groupBoxInfo.Controls.Add(this.label5);
            this.groupBoxInfo.Controls.Add(this.promptLab);
            this.groupBoxInfo.Controls.Add(this.btnDel);
            this.groupBoxInfo.Controls.Add(this.btnSave);
            this.groupBoxInfo.Controls.Add(this.levelCB);
            this.groupBoxInfo.Controls.Add(this.iptsort);
            this.groupBoxInfo.Controls.Add(this.label1);
            this.groupBoxInfo.Controls.Add(this.label6);
            this.groupBoxInfo.Controls.Add(this.adcdIpt);
            this.groupBoxInfo.Controls.Add(this.label2);
            this.groupBoxInfo.Controls.Add(this.label4);
            this.groupBoxInfo.Controls.Add(this.label7);
            this.groupBoxInfo.Controls.Add(this.nameIpt);
            this.groupBoxInfo.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.groupBoxInfo.Location = new System.Drawing.Point(384, 30);
            this.groupBoxInfo.Name = "groupBoxInfo";
            this.groupBoxInfo.Size = new System.Drawing.Size(637, 430);
            this.groupBoxInfo.TabIndex = 10;
            this.groupBoxInfo.TabStop = false;
            this.groupBoxInfo.Text = "行政区划信息";
            this.groupBoxInfo.Visible = false;
            // 
            // panelAddInfo
            // 
            this.panelAddInfo.Controls.Add(this.labelAdd);
            this.panelAddInfo.Location = new System.Drawing.Point(6, 17);
            this.panelAddInfo.Name = "panelAddInfo";
            this.panelAddInfo.Size = new System.Drawing.Size(623, 31);
            this.panelAddInfo.TabIndex = 29;
            // 
            // labelAdd
            // 
            this.labelAdd.AutoSize = true;
            this.labelAdd.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelAdd.ForeColor = System.Drawing.Color.Green;
            this.labelAdd.Location = new System.Drawing.Point(6, 8);
            this.labelAdd.Name = "labelAdd";
            this.labelAdd.Size = new System.Drawing.Size(246, 16);
            this.labelAdd.TabIndex = 0;
            this.labelAdd.Text = "新增【云南省】下级行政区划：";
            // 
            // panelImageList
            // 
            this.panelImageList.Location = new System.Drawing.Point(159, 242);
            this.panelImageList.Name = "panelImageList";
            this.panelImageList.Size = new System.Drawing.Size(470, 30);
            this.panelImageList.TabIndex = 28;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.Red;
            this.label5.Location = new System.Drawing.Point(370, 125);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(259, 14);
            this.label5.TabIndex = 17;
            this.label5.Text = "多系统共用，谨慎修改，请遵循国家标准";
            // 
            // promptLab
            // 
            this.promptLab.AutoSize = true;
            this.promptLab.ForeColor = System.Drawing.Color.Red;
            this.promptLab.Location = new System.Drawing.Point(370, 64);
            this.promptLab.Name = "promptLab";
            this.promptLab.Size = new System.Drawing.Size(259, 14);
            this.promptLab.TabIndex = 17;
            this.promptLab.Text = "多系统共用，谨慎修改，请遵循国家标准";
            // 
            // btnDel
            // 
            this.btnDel.Location = new System.Drawing.Point(292, 368);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(75, 26);
            this.btnDel.TabIndex = 21;
            this.btnDel.Text = "删除";
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(176, 368);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 26);
            this.btnSave.TabIndex = 21;
            this.btnSave.Text = "保存";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // levelCB
            // 
            this.levelCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.levelCB.Enabled = false;
            this.levelCB.FormattingEnabled = true;
            this.levelCB.Items.AddRange(new object[] {
            "国家级",
            "省级",
            "州级",
            "县级",
            "乡级",
            "行政村级",
            "自然村级"});
            this.levelCB.Location = new System.Drawing.Point(159, 121);
            this.levelCB.Name = "levelCB";
            this.levelCB.Size = new System.Drawing.Size(208, 22);
            this.levelCB.TabIndex = 15;
            // 
            // iptsort
            // 
            this.iptsort.Location = new System.Drawing.Point(159, 310);
            this.iptsort.MaxLength = 15;
            this.iptsort.Name = "iptsort";
            this.iptsort.Size = new System.Drawing.Size(208, 23);
            this.iptsort.TabIndex = 18;
            this.iptsort.Text = "0";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(91, 63);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(63, 14);
            this.label1.TabIndex = 7;
            this.label1.Text = "区划编码";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(91, 314);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(63, 14);
            this.label6.TabIndex = 8;
            this.label6.Text = "排序序号";
            // 
            // adcdIpt
            // 
            this.adcdIpt.Enabled = false;
            this.adcdIpt.Location = new System.Drawing.Point(159, 60);
            this.adcdIpt.MaxLength = 15;
            this.adcdIpt.Name = "adcdIpt";
            this.adcdIpt.Size = new System.Drawing.Size(208, 23);
            this.adcdIpt.TabIndex = 13;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(91, 124);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(63, 14);
            this.label2.TabIndex = 11;
            this.label2.Text = "区划级别";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(90, 250);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(63, 14);
            this.label4.TabIndex = 12;
            this.label4.Text = "显示图标";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(91, 185);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(63, 14);
            this.label7.TabIndex = 12;
            this.label7.Text = "区划名称";
            // 
            // nameIpt
            // 
            this.nameIpt.Location = new System.Drawing.Point(159, 181);
            this.nameIpt.Name = "nameIpt";
            this.nameIpt.Size = new System.Drawing.Size(208, 23);
            this.nameIpt.TabIndex = 14;
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAdd.Location = new System.Drawing.Point(7, 463);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(144, 26);
            this.btnAdd.TabIndex = 11;
            this.btnAdd.Text = "新增下级行政区划";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnInput
            // 
            this.btnInput.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnInput.Location = new System.Drawing.Point(173, 465);
            this.btnInput.Name = "btnInput";
            this.btnInput.Size = new System.Drawing.Size(164, 23);
            this.btnInput.TabIndex = 12;
            this.btnInput.Text = "导入Txt(名称,adcd)";
            this.btnInput.UseVisualStyleBackColor = true;
            this.btnInput.Visible = false;
            this.btnInput.Click += new System.EventHandler(this.btnInput_Click);
            // 
            // AdcdUserManager
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.btnInput);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.groupBoxInfo);
            this.Controls.Add(this.reflashBtn);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.treeView1);
            this.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Name = "AdcdUserManager";
            this.Size = new System.Drawing.Size(1024, 493);
            this.Load += new System.EventHandler(this.Adcd_Load);
            this.groupBoxInfo.ResumeLayout(false);
            this.groupBoxInfo.PerformLayout();
            this.panelAddInfo.ResumeLayout(false);
            this.panelAddInfo.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button reflashBtn;
        private System.Windows.Forms.GroupBox groupBoxInfo;
        private System.Windows.Forms.Label promptLab;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.ComboBox levelCB;
        private System.Windows.Forms.TextBox iptsort;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox adcdIpt;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox nameIpt;
        private System.Windows.Forms.Button btnDel;
        private System.Windows.Forms.FlowLayoutPanel panelImageList;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Panel panelAddInfo;
        private System.Windows.Forms.Label labelAdd;
        private System.Windows.Forms.Button btnInput;
    }
}
