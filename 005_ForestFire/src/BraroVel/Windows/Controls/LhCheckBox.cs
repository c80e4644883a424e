/*
 * A CheckBox subclass that adds no behavior of its own: painting defers entirely to the base
 * control, and its component container is created on construction and disposed only on an explicit
 * dispose.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace BraroVel.Windows.Controls
{
   public  class LhCheckBox:CheckBox
    {        
        private System.ComponentModel.IContainer components;

        public LhCheckBox()
        {
            InitializeComponent();
        }
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }
        #region 组件设计器生成的代码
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
            components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
