/*
 * A borderless base form that draws its own title bar with a close image and a one-pixel black
 * border. Subclasses such as MediaForm inherit this layout and set the caption through setTitle.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ObdaTor
{
    /// <summary>
    /// LH对聊天等页面优化
    /// </summary>
    public partial class LhParentForm : Form
    {
        public LhParentForm()
        {
            InitializeComponent();

            // Copies the designer's Text into the caption. A subclass's own InitializeComponent
            // runs after this constructor, so changing Text there does not update the label.
            label_title.Text = this.Text;
        }

        public void setTitle(string name)
        {
            label_title.Text = name;
        }
        private void pb_close_Click(object sender, EventArgs e)  {
            this.Close();
        }


        private void pb_close_MouseHover(object sender, EventArgs e)   {
            pb_close.Image = global::ObdaTor.Properties.Resources.close_hover;
        }

        private void pb_close_MouseLeave(object sender, EventArgs e)
        {
            pb_close.Image = global::ObdaTor.Properties.Resources.close_normal;
        }

        private void pb_close_MouseDown(object sender, MouseEventArgs e)
        {
            pb_close.Image = global::ObdaTor.Properties.Resources.close_down;
        }
        /// <summary>
        /// 绘制边框
        /// </summary>
        private void panel_parent_Paint(object sender, PaintEventArgs e)
        {
            // Paints the border on the panel's outer edge, in the one-pixel padding left around
            // the docked title bar and content.
            ControlPaint.DrawBorder(e.Graphics, panel_parent.ClientRectangle, Color.FromArgb(0, 0, 0), ButtonBorderStyle.Solid);
        }

    }
}
