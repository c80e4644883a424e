/*
 * Shows a ProjectManager control filling a fixed-size dialog in pick-only mode, and passes its
 * selection on to this form's subscribers before closing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Solvoria.Module
{
    public class ProjectSelect : Form
    {
        /// <summary>
        /// Starts with an empty handler, so Invoke never meets a null delegate.
        /// </summary>
        public event EventHandler selectEvent = delegate { };

        private IContainer components = null;
        private ProjectManager projectManager1;

        public ProjectSelect()
        {
            InitializeComponent();

        }

        private void SourceSelect_Load(object sender, EventArgs e)
        {
            // Runs at Load, after InitializeComponent has created projectManager1.
            projectManager1.setEditFlg(false);
            projectManager1.selectEvent += thisselectEvent;
        }

        private void thisselectEvent(object sender, EventArgs e)
        {
            selectEvent.Invoke(sender, e);
            Close();
        }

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
            this.projectManager1 = new ProjectManager();
            this.SuspendLayout();
            // 
            // projectManager1
            // 
            this.projectManager1.Dock = DockStyle.Fill;
            this.projectManager1.Font = new Font("宋体", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.projectManager1.Location = new Point(0, 0);
            this.projectManager1.Name = "projectManager1";
            this.projectManager1.Size = new Size(984, 571);
            this.projectManager1.TabIndex = 0;
            // 
            // ProjectSelect
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(984, 571);
            this.Controls.Add(this.projectManager1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProjectSelect";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "选择项目";
            this.Load += new EventHandler(this.SourceSelect_Load);
            this.ResumeLayout(false);
        }

    }
}
