namespace Solvoria.Module
{
    partial class LicenseManager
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
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.userCountPower1 = new Solvoria.Module.License.UserCountPower();
            this.licensePower1 = new Solvoria.Module.License.LicensePower();
            this.earthPower1 = new Solvoria.Module.License.EarthPower();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(1043, 571);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.userCountPower1);
            this.tabPage1.Location = new System.Drawing.Point(4, 24);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(1035, 543);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "终端数量授权";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.licensePower1);
            this.tabPage2.Location = new System.Drawing.Point(4, 24);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(805, 429);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "框架外使用龙慧地球License授权";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.earthPower1);
            this.tabPage3.Location = new System.Drawing.Point(4, 24);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(805, 429);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "框架内龙慧地球正式版授权";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // userCountPower1
            // 
            this.userCountPower1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.userCountPower1.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.userCountPower1.Location = new System.Drawing.Point(3, 3);
            this.userCountPower1.Name = "userCountPower1";
            this.userCountPower1.Size = new System.Drawing.Size(1029, 537);
            this.userCountPower1.TabIndex = 0;
            // 
            // licensePower1
            // 
            this.licensePower1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.licensePower1.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.licensePower1.Location = new System.Drawing.Point(3, 3);
            this.licensePower1.Name = "licensePower1";
            this.licensePower1.Size = new System.Drawing.Size(799, 423);
            this.licensePower1.TabIndex = 0;
            // 
            // earthPower1
            // 
            this.earthPower1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.earthPower1.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.earthPower1.Location = new System.Drawing.Point(0, 0);
            this.earthPower1.Name = "earthPower1";
            this.earthPower1.Size = new System.Drawing.Size(805, 429);
            this.earthPower1.TabIndex = 0;
            // 
            // LicenseManager
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.tabControl1);
            this.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Name = "LicenseManager";
            this.Size = new System.Drawing.Size(1043, 571);
            this.Load += new System.EventHandler(this.SourceManager_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage3;
        private License.UserCountPower userCountPower1;
        private License.LicensePower licensePower1;
        private License.EarthPower earthPower1;

    }
}
