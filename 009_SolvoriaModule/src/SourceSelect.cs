/*
 * A modal picker window that fills itself with a SourceManager, optionally limited to one project.
 * On Load it switches the manager into select mode and subscribes to its selectEvent. The picked
 * DataRow is passed on to this form's own selectEvent subscribers, and then the form closes.
 * Callers subscribe before ShowDialog, as ArgsSet does.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Solvoria.Module
{
    public class SourceSelect : Form
    {
        private SourceManager sourceManager1;
        public event EventHandler selectEvent;
        private string projectId;
        private IContainer components;

        public SourceSelect()
        {
            InitializeComponent();
           sourceManager1 = new SourceManager();
           sourceManager1.Dock = DockStyle.Fill;
           this.Controls.Add(sourceManager1);
        }


        /**
         * projectId为当前程序所属项目
         */ 
        public SourceSelect(string _projectId)
        {
            InitializeComponent();
            projectId = _projectId;
            // A blank or whitespace projectId uses the parameterless SourceManager, so the list is
            // filtered only by softID.
            if (string.IsNullOrWhiteSpace(projectId))
            {
                sourceManager1 = new SourceManager();
            }
            else
            {
                sourceManager1 = new SourceManager(projectId);
            }
            sourceManager1.Dock = DockStyle.Fill;
            this.Controls.Add(sourceManager1);
        }

        private void SourceSelect_Load(object sender, EventArgs e)
        {
            sourceManager1.setEditFlg(false);
            sourceManager1.selectEvent+=new EventHandler(this.thisselectEvent);
        }

        private void thisselectEvent(Object sender, EventArgs e)
        {
            // Subscribers run while the dialog is still open, and the form closes only after they
            // return.
            selectEvent(sender,e);
            this.Close();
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
            this.SuspendLayout();
            // 
            // SourceSelect
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(984, 571);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SourceSelect";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "选择资源";
            this.Load += new EventHandler(this.SourceSelect_Load);
            this.ResumeLayout(false);
        }
    }
}
