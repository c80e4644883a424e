namespace Solvoria.Module
{
    partial class ModuleAdd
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
            this.moduleInfo1 = new Solvoria.Module.ModuleInfo();
            this.SuspendLayout();
            // 
            // moduleInfo1
            // 
            this.moduleInfo1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.moduleInfo1.Location = new System.Drawing.Point(0, 0);
            this.moduleInfo1.Name = "moduleInfo1";
            this.moduleInfo1.Size = new System.Drawing.Size(709, 644);
            this.moduleInfo1.TabIndex = 0;
            // 
            // ModuleAdd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(709, 644);
            this.Controls.Add(this.moduleInfo1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ModuleAdd";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "添加模块";
            this.ResumeLayout(false);

        }

        #endregion

        private ModuleInfo moduleInfo1;
    }
}
