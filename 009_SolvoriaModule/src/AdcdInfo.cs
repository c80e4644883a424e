/*
 * Panel for one selected division: its embedded AdcdAdd shows the record read-only, the edit
 * button switches that same control to edit mode, and two buttons open modal dialogs to add a
 * child division or a unit under it. The control's three events are passed on to the inner control
 * or the dialogs, so subscribe to them before setData or before the buttons are clicked.
 */
using MisaFen;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Solvoria.Module
{
    public class AdcdInfo : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        public event EventHandler saveSuccessEvent;

        public event EventHandler addSuccessEvent;

        public event EventHandler unitAddSuccessEvent;

        public AdcdInfo()
        {
            InitializeComponent();
        }

        private Button addAdcdBtn;
        private Button addUnitBtn;
        private Button editBtn;
        private AdcdAdd adcdAdd1;
        private LHAdcd currentAdcd;
        /// <summary>
        /// Delegate attached to the inner control by the last setData, kept so the next call can
        /// detach exactly that delegate.
        /// </summary>
        private EventHandler forwardedSaveSuccess;
        public void setData(LHAdcd row)
        {
            currentAdcd = row;
            adcdAdd1.setData(row, 0);
            // Copies the handlers currently on saveSuccessEvent, so subscribe before calling
            // setData. Each call replaces the handlers forwarded by the previous call.
            adcdAdd1.saveSuccessEvent -= forwardedSaveSuccess;
            forwardedSaveSuccess = saveSuccessEvent;
            adcdAdd1.saveSuccessEvent += forwardedSaveSuccess;
        }

        private void editBtn_Click(object sender, EventArgs e)
        {
            // Reuses the record from the last setData; a save in edit mode reaches the handlers
            // forwarded there.
            adcdAdd1.setData(currentAdcd, 1);
        }
        private void addAdcdBtn_Click(object sender, EventArgs e)
        {
            AdcdAddForm addForm = new AdcdAddForm();
            // Subscribed before setData because AdcdAddForm copies its handlers during setData.
            addForm.addSuccessEvent += addSuccessEvent;
            addForm.setData(currentAdcd);
            addForm.ShowDialog();
        }
        private void addUnitBtn_Click(object sender, EventArgs e)
        {
            UnitAddForm addForm = new UnitAddForm();
            addForm.parentIsAdcd = true;
            // The handlers on unitAddSuccessEvent are copied at the moment of the click.
            addForm.addSuccessEvent += unitAddSuccessEvent;
            addForm.setData(currentAdcd, 0);
            addForm.ShowDialog();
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
            this.addAdcdBtn = new System.Windows.Forms.Button();
            this.addUnitBtn = new System.Windows.Forms.Button();
            this.editBtn = new System.Windows.Forms.Button();
            this.adcdAdd1 = new AdcdAdd();
            this.SuspendLayout();

            this.addAdcdBtn.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.addAdcdBtn.Location = new System.Drawing.Point(17, 2);
            this.addAdcdBtn.Name = "addAdcdBtn";
            this.addAdcdBtn.Size = new System.Drawing.Size(162, 26);
            this.addAdcdBtn.TabIndex = 0;
            this.addAdcdBtn.Text = "添加下级行政区划";
            this.addAdcdBtn.UseVisualStyleBackColor = true;
            this.addAdcdBtn.Click += new System.EventHandler(this.addAdcdBtn_Click);

            this.addUnitBtn.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.addUnitBtn.Location = new System.Drawing.Point(223, 2);
            this.addUnitBtn.Name = "addUnitBtn";
            this.addUnitBtn.Size = new System.Drawing.Size(112, 26);
            this.addUnitBtn.TabIndex = 0;
            this.addUnitBtn.Text = "添加单位";
            this.addUnitBtn.UseVisualStyleBackColor = true;
            this.addUnitBtn.Click += new System.EventHandler(this.addUnitBtn_Click);

            this.editBtn.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.editBtn.Location = new System.Drawing.Point(379, 2);
            this.editBtn.Name = "editBtn";
            this.editBtn.Size = new System.Drawing.Size(80, 26);
            this.editBtn.TabIndex = 1;
            this.editBtn.Text = "编辑";
            this.editBtn.UseVisualStyleBackColor = true;
            this.editBtn.Click += new System.EventHandler(this.editBtn_Click);

            this.adcdAdd1.BackColor = System.Drawing.Color.White;
            this.adcdAdd1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.adcdAdd1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.adcdAdd1.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.adcdAdd1.Location = new System.Drawing.Point(0, 34);
            this.adcdAdd1.Name = "adcdAdd1";
            this.adcdAdd1.Size = new System.Drawing.Size(605, 260);
            this.adcdAdd1.TabIndex = 2;

            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.adcdAdd1);
            this.Controls.Add(this.editBtn);
            this.Controls.Add(this.addUnitBtn);
            this.Controls.Add(this.addAdcdBtn);
            this.Name = "AdcdInfo";
            this.Size = new System.Drawing.Size(605, 294);
            this.ResumeLayout(false);
        }
    }
}
