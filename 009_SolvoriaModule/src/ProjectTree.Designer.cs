namespace Solvoria.Module
{
    partial class ProjectTree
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
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.label1 = new System.Windows.Forms.Label();
            this.iptAdcd = new System.Windows.Forms.TextBox();
            this.searchBtn = new System.Windows.Forms.Button();
            this.labPorjectName = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cbgpsType = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // treeView1
            // 
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.treeView1.HideSelection = false;
            this.treeView1.ItemHeight = 20;
            this.treeView1.Location = new System.Drawing.Point(0, 77);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(544, 616);
            this.treeView1.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 50);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(63, 14);
            this.label1.TabIndex = 3;
            this.label1.Text = "初始ADCD";
            // 
            // iptAdcd
            // 
            this.iptAdcd.Location = new System.Drawing.Point(84, 44);
            this.iptAdcd.Name = "iptAdcd";
            this.iptAdcd.Size = new System.Drawing.Size(132, 23);
            this.iptAdcd.TabIndex = 4;
            this.iptAdcd.Text = "000000000000000";
            // 
            // searchBtn
            // 
            this.searchBtn.Location = new System.Drawing.Point(466, 43);
            this.searchBtn.Name = "searchBtn";
            this.searchBtn.Size = new System.Drawing.Size(63, 27);
            this.searchBtn.TabIndex = 5;
            this.searchBtn.Text = "查询";
            this.searchBtn.UseVisualStyleBackColor = true;
            this.searchBtn.Click += new System.EventHandler(this.searchBtn_Click);
            // 
            // labPorjectName
            // 
            this.labPorjectName.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labPorjectName.ForeColor = System.Drawing.Color.Green;
            this.labPorjectName.Location = new System.Drawing.Point(14, 7);
            this.labPorjectName.Name = "labPorjectName";
            this.labPorjectName.Size = new System.Drawing.Size(516, 27);
            this.labPorjectName.TabIndex = 6;
            this.labPorjectName.Text = "森林防火指挥系统";
            this.labPorjectName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(244, 50);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(63, 14);
            this.label2.TabIndex = 3;
            this.label2.Text = "终端类型";
            // 
            // cbgpsType
            // 
            this.cbgpsType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbgpsType.FormattingEnabled = true;
            this.cbgpsType.Location = new System.Drawing.Point(313, 46);
            this.cbgpsType.Name = "cbgpsType";
            this.cbgpsType.Size = new System.Drawing.Size(123, 22);
            this.cbgpsType.TabIndex = 7;
            // 
            // ProjectTree
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(544, 693);
            this.Controls.Add(this.cbgpsType);
            this.Controls.Add(this.labPorjectName);
            this.Controls.Add(this.searchBtn);
            this.Controls.Add(this.iptAdcd);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.treeView1);
            this.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProjectTree";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "软件行政区划结构";
            this.Load += new System.EventHandler(this.ProjectTree_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox iptAdcd;
        private System.Windows.Forms.Button searchBtn;
        private System.Windows.Forms.Label labPorjectName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbgpsType;
    }
}
