namespace Solvoria.Module.Adcd
{
    partial class LinkProject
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.linkCB = new System.Windows.Forms.CheckBox();
            this.linkSubCB = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.aliasIpt = new System.Windows.Forms.TextBox();
            this.saveBtn = new System.Windows.Forms.Button();
            this.projectNameLab = new System.Windows.Forms.LinkLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.cbRole = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.iptSort = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // linkCB
            // 
            this.linkCB.AutoSize = true;
            this.linkCB.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.linkCB.Location = new System.Drawing.Point(211, 6);
            this.linkCB.Name = "linkCB";
            this.linkCB.Size = new System.Drawing.Size(48, 16);
            this.linkCB.TabIndex = 1;
            this.linkCB.Text = "关联";
            this.linkCB.UseVisualStyleBackColor = true;
            // 
            // linkSubCB
            // 
            this.linkSubCB.AutoSize = true;
            this.linkSubCB.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.linkSubCB.Location = new System.Drawing.Point(211, 29);
            this.linkSubCB.Name = "linkSubCB";
            this.linkSubCB.Size = new System.Drawing.Size(72, 16);
            this.linkSubCB.TabIndex = 2;
            this.linkSubCB.Text = "包含下级";
            this.linkSubCB.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(289, 7);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "别名";
            // 
            // aliasIpt
            // 
            this.aliasIpt.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.aliasIpt.Location = new System.Drawing.Point(324, 4);
            this.aliasIpt.Name = "aliasIpt";
            this.aliasIpt.Size = new System.Drawing.Size(122, 21);
            this.aliasIpt.TabIndex = 3;
            // 
            // saveBtn
            // 
            this.saveBtn.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.saveBtn.Location = new System.Drawing.Point(498, 25);
            this.saveBtn.Name = "saveBtn";
            this.saveBtn.Size = new System.Drawing.Size(63, 23);
            this.saveBtn.TabIndex = 4;
            this.saveBtn.Text = "保存";
            this.saveBtn.UseVisualStyleBackColor = true;
            this.saveBtn.Click += new System.EventHandler(this.saveBtn_Click);
            // 
            // projectNameLab
            // 
            this.projectNameLab.AutoSize = true;
            this.projectNameLab.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.projectNameLab.Location = new System.Drawing.Point(3, 18);
            this.projectNameLab.Name = "projectNameLab";
            this.projectNameLab.Size = new System.Drawing.Size(101, 12);
            this.projectNameLab.TabIndex = 5;
            this.projectNameLab.TabStop = true;
            this.projectNameLab.Text = "森林防火指挥系统";
            this.projectNameLab.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.projectNameLab_LinkClicked);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(289, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "类型";
            // 
            // cbRole
            // 
            this.cbRole.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRole.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cbRole.FormattingEnabled = true;
            this.cbRole.Location = new System.Drawing.Point(324, 27);
            this.cbRole.Name = "cbRole";
            this.cbRole.Size = new System.Drawing.Size(122, 20);
            this.cbRole.TabIndex = 6;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.Location = new System.Drawing.Point(463, 7);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 12);
            this.label3.TabIndex = 2;
            this.label3.Text = "排序";
            // 
            // iptSort
            // 
            this.iptSort.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.iptSort.Location = new System.Drawing.Point(498, 2);
            this.iptSort.Name = "iptSort";
            this.iptSort.Size = new System.Drawing.Size(63, 21);
            this.iptSort.TabIndex = 3;
            this.iptSort.Text = "0";
            // 
            // LinkProject
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.cbRole);
            this.Controls.Add(this.linkCB);
            this.Controls.Add(this.projectNameLab);
            this.Controls.Add(this.saveBtn);
            this.Controls.Add(this.iptSort);
            this.Controls.Add(this.aliasIpt);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.linkSubCB);
            this.Name = "LinkProject";
            this.Size = new System.Drawing.Size(569, 51);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox linkCB;
        private System.Windows.Forms.CheckBox linkSubCB;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox aliasIpt;
        private System.Windows.Forms.Button saveBtn;
        private System.Windows.Forms.LinkLabel projectNameLab;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbRole;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox iptSort;
    }
}
