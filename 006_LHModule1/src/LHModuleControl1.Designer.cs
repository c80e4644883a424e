namespace LHModule1
{
    partial class LHModuleControl1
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

        private void InitializeComponent()
        {
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.cbgpsType = new System.Windows.Forms.ComboBox();
            this.searchBtn = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.llBtn = new System.Windows.Forms.LinkLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.cblevel = new System.Windows.Forms.ComboBox();
            this.lk_az = new System.Windows.Forms.LinkLabel();
            this.lk_xz = new System.Windows.Forms.LinkLabel();
            this.lk_sq = new System.Windows.Forms.LinkLabel();
            this.lk_ym = new System.Windows.Forms.LinkLabel();
            this.label3 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // treeView1
            // 
            this.treeView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeView1.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.treeView1.Location = new System.Drawing.Point(0, 31);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(415, 473);
            this.treeView1.TabIndex = 0;
            this.treeView1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.treeView1_MouseDoubleClick);
            // 
            // cbgpsType
            // 
            this.cbgpsType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbgpsType.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cbgpsType.FormattingEnabled = true;
            this.cbgpsType.Items.AddRange(new object[] {
            "手机",
            "电脑",
            "网络帐号",
            "视频监控",
            "监测站",
            "对讲机",
            "座机",
            "视频会议终端",
            "全部"});
            this.cbgpsType.Location = new System.Drawing.Point(75, 100);
            this.cbgpsType.Name = "cbgpsType";
            this.cbgpsType.Size = new System.Drawing.Size(123, 22);
            this.cbgpsType.TabIndex = 10;
            // 
            // searchBtn
            // 
            this.searchBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.searchBtn.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.searchBtn.Location = new System.Drawing.Point(347, 98);
            this.searchBtn.Name = "searchBtn";
            this.searchBtn.Size = new System.Drawing.Size(63, 27);
            this.searchBtn.TabIndex = 9;
            this.searchBtn.Text = "查询";
            this.searchBtn.UseVisualStyleBackColor = true;
            this.searchBtn.Click += new System.EventHandler(this.searchBtn_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(6, 104);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(63, 14);
            this.label2.TabIndex = 8;
            this.label2.Text = "终端类型";
            // 
            // llBtn
            // 
            this.llBtn.AutoSize = true;
            this.llBtn.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.llBtn.Location = new System.Drawing.Point(3, 51);
            this.llBtn.Name = "llBtn";
            this.llBtn.Size = new System.Drawing.Size(133, 14);
            this.llBtn.TabIndex = 11;
            this.llBtn.TabStop = true;
            this.llBtn.Text = "打开此模块工程代码";
            this.llBtn.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llBtn_LinkClicked);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(204, 103);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(63, 14);
            this.label1.TabIndex = 8;
            this.label1.Text = "最小级别";
            // 
            // cblevel
            // 
            this.cblevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cblevel.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cblevel.FormattingEnabled = true;
            this.cblevel.Items.AddRange(new object[] {
            "国家",
            "省",
            "州",
            "县",
            "乡",
            "村",
            "小地名 "});
            this.cblevel.Location = new System.Drawing.Point(273, 101);
            this.cblevel.Name = "cblevel";
            this.cblevel.Size = new System.Drawing.Size(67, 22);
            this.cblevel.TabIndex = 10;
            // 
            // lk_az
            // 
            this.lk_az.AutoSize = true;
            this.lk_az.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lk_az.Location = new System.Drawing.Point(3, 77);
            this.lk_az.Name = "lk_az";
            this.lk_az.Size = new System.Drawing.Size(98, 14);
            this.lk_az.TabIndex = 12;
            this.lk_az.TabStop = true;
            this.lk_az.Text = "手机端APP安装";
            this.lk_az.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lk_az_LinkClicked);
            // 
            // lk_xz
            // 
            this.lk_xz.AutoSize = true;
            this.lk_xz.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lk_xz.Location = new System.Drawing.Point(312, 51);
            this.lk_xz.Name = "lk_xz";
            this.lk_xz.Size = new System.Drawing.Size(98, 14);
            this.lk_xz.TabIndex = 14;
            this.lk_xz.TabStop = true;
            this.lk_xz.Text = "手机端APP下载";
            this.lk_xz.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lk_xz_LinkClicked);
            // 
            // lk_sq
            // 
            this.lk_sq.AutoSize = true;
            this.lk_sq.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lk_sq.Location = new System.Drawing.Point(169, 77);
            this.lk_sq.Name = "lk_sq";
            this.lk_sq.Size = new System.Drawing.Size(91, 14);
            this.lk_sq.TabIndex = 15;
            this.lk_sq.TabStop = true;
            this.lk_sq.Text = "手机快速授权";
            this.lk_sq.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lk_sq_LinkClicked);
            // 
            // lk_ym
            // 
            this.lk_ym.AutoSize = true;
            this.lk_ym.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lk_ym.Location = new System.Drawing.Point(169, 51);
            this.lk_ym.Name = "lk_ym";
            this.lk_ym.Size = new System.Drawing.Size(105, 14);
            this.lk_ym.TabIndex = 16;
            this.lk_ym.TabStop = true;
            this.lk_ym.Text = "手机端源码下载";
            this.lk_ym.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lk_ym_LinkClicked);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 8);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(105, 14);
            this.label3.TabIndex = 17;
            this.label3.Text = "视频监控列表：";
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.Location = new System.Drawing.Point(324, 5);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 18;
            this.button1.Text = "刷新";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // LHModuleControl1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.treeView1);
            this.Controls.Add(this.lk_ym);
            this.Controls.Add(this.lk_sq);
            this.Controls.Add(this.lk_xz);
            this.Controls.Add(this.lk_az);
            this.Controls.Add(this.llBtn);
            this.Controls.Add(this.cblevel);
            this.Controls.Add(this.cbgpsType);
            this.Controls.Add(this.searchBtn);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Name = "LHModuleControl1";
            this.Size = new System.Drawing.Size(415, 504);
            this.Load += new System.EventHandler(this.LHModuleControl1_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.ComboBox cbgpsType;
        private System.Windows.Forms.Button searchBtn;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.LinkLabel llBtn;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cblevel;
        private System.Windows.Forms.LinkLabel lk_az;
        private System.Windows.Forms.LinkLabel lk_xz;
        private System.Windows.Forms.LinkLabel lk_sq;
        private System.Windows.Forms.LinkLabel lk_ym;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button button1;
    }
}
