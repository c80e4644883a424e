/*
 * Dialog for adding a child division. It shows the parent's name and its filtered code, and it
 * hosts an AdcdAdd set to mode 2 for that parent. When a child is added, the event goes to the
 * handlers on this form's addSuccessEvent.
 */
using MisaFen;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Solvoria.Module
{
    /// <summary>
    /// 添加下级行政区划
    /// </summary>
    public class AdcdAddForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private Label label2;
        private Label parentNameLab;
        private TextBox realAdcdIpt;
        private Label label3;
        private AdcdAdd adcdAdd1;
        public event EventHandler addSuccessEvent;

        public AdcdAddForm()
        {
            InitializeComponent();
        }

        /// <param name="parent">选中节点行政区划信息</param>
        public void setData(LHAdcd parent)
        {
            parentNameLab.Text = parent.name;
            String tadcd = parent.adcd;
            realAdcdIpt.Text = StaticUtil.getFilterAdcd(tadcd);
            adcdAdd1.setData(parent, 2);
            // Only handlers already subscribed at this moment are copied, so subscribe to
            // addSuccessEvent before calling setData; handlers added later are not forwarded.
            adcdAdd1.addSuccessEvent += addSuccessEvent;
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
            this.adcdAdd1 = new AdcdAdd();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.parentNameLab = new System.Windows.Forms.Label();
            this.realAdcdIpt = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.SuspendLayout();

            this.adcdAdd1.BackColor = System.Drawing.Color.White;
            this.adcdAdd1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.adcdAdd1.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.adcdAdd1.Location = new System.Drawing.Point(-1, 107);
            this.adcdAdd1.Name = "adcdAdd1";
            this.adcdAdd1.Size = new System.Drawing.Size(605, 264);
            this.adcdAdd1.TabIndex = 0;

            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(147, 42);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 14);
            this.label1.TabIndex = 1;
            this.label1.Text = "有效编码：";

            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(148, 14);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 14);
            this.label2.TabIndex = 2;
            this.label2.Text = "本级名称：";

            this.parentNameLab.AutoSize = true;
            this.parentNameLab.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.parentNameLab.Location = new System.Drawing.Point(231, 14);
            this.parentNameLab.Name = "parentNameLab";
            this.parentNameLab.Size = new System.Drawing.Size(35, 14);
            this.parentNameLab.TabIndex = 3;
            this.parentNameLab.Text = "中国";

            this.realAdcdIpt.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.realAdcdIpt.Location = new System.Drawing.Point(230, 39);
            this.realAdcdIpt.Name = "realAdcdIpt";
            this.realAdcdIpt.ReadOnly = true;
            this.realAdcdIpt.Size = new System.Drawing.Size(202, 23);
            this.realAdcdIpt.TabIndex = 4;

            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.Location = new System.Drawing.Point(18, 85);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(147, 14);
            this.label3.TabIndex = 5;
            this.label3.Text = "请编辑下级行政区划：";

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(601, 366);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.realAdcdIpt);
            this.Controls.Add(this.parentNameLab);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.adcdAdd1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AdcdAddForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "添加下级行政区划";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
