/*
 * A Windows Forms panel shows one picture as its background and, when there is none, draws a
 * centred tip text instead. Image and BackgroundImage are kept in step: each setter writes the
 * other only when the two references differ, and OnImageChanged then picks the back colour and
 * layout before raising ImageChanged. Setting NoPictureTipText repaints the panel and raises its
 * own event, and OnPaint draws the tip only while no background image is set.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace BraroVel.Windows.Controls
{
    /// <summary>
    /// 图片预览面板
    /// </summary>
    public class PicturePreviewPanel:Panel
    {       

        public PicturePreviewPanel()
        {
            // ResizeRedraw keeps the tip text centred after a resize, the buffering flags reduce
            // flicker, and SupportsTransparentBackColor lets OnImageChanged assign
            // Color.Transparent, which Windows Forms otherwise rejects.
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.BorderStyle = BorderStyle.FixedSingle;
            // Applies the styles set above to the control.
            this.UpdateStyles();
        }

        #region 属性
        /// <summary>
        /// 图片改变事件
        /// </summary>
        [Browsable(true)]
        [Description("ImageChanged事件")]
        [Category("扩展事件")]
        public event EventHandler ImageChanged;

        /// <summary>
        /// 无图片提示语改变事件
        /// </summary>
        [Browsable(true)]
        [Description("NoPictureTipTextChanged事件")]
        [Category("扩展事件")]
        public event EventHandler NoPictureTipTextChanged;

        private Image image;

        private string noPictureTipText = "无图片";

        public override Image BackgroundImage
        {
            get
            {
                return base.BackgroundImage;
            }
            set
            {
                base.BackgroundImage = value;
                // Reference comparison; this guard and the matching one in OnImageChanged stop the
                // two setters from calling each other endlessly, since the second pass finds both
                // references equal.
                if (base.BackgroundImage!=this.image)
                {
                    this.Image = base.BackgroundImage;
                }
            }
        }

        /// <summary>
        /// 图片
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("外观")]
        public Image Image
        {
            get
            {
                return image;
            }
            set
            {
                // There is no equality check, so assigning the current image again still raises
                // ImageChanged.
                image = value;
                OnImageChanged(new System.EventArgs());
            }
        }

        /// <summary>
        /// 无图片时的提示语
        /// </summary>
        [Category("外观")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string NoPictureTipText
        {
            get
            {
                return noPictureTipText;
            }
            set
            {
                noPictureTipText = value;
                OnNoPictureTipTextChanged(new System.EventArgs());
               
            }
        }
        #endregion

        #region 受保护方法
        /// <summary>
        /// 图片改变时
        /// </summary>
        /// <param name="e">e</param>
        protected virtual void OnImageChanged(EventArgs e)
        {            
            // With no picture the panel falls back to the normal control colour; with one, the
            // background shows through around the picture.
            this.BackColor = image == null ? SystemColors.Control : Color.Transparent;
            if (this.BackgroundImage != this.image)
            {
                this.BackgroundImage = this.image;
            }
            if (this.BackgroundImage != null)
            {
                // The layout is fixed when the image changes, not on resize: an 800x600 image in a
                // 400x300 panel gets Zoom, a 200x150 one gets Center, and later resizing does not
                // switch it.
                if (this.BackgroundImage.Width > this.Width || this.BackgroundImage.Height > this.Height)
                {
                    this.BackgroundImageLayout = ImageLayout.Zoom;
                }
                else
                {
                    this.BackgroundImageLayout = ImageLayout.Center;
                }
            }
            if (this.ImageChanged != null)
            {
                this.ImageChanged(this, e);
            }
        }

        /// <summary>
        /// 默认提示语改变时
        /// </summary>
        /// <param name="e">e</param>
        protected virtual void OnNoPictureTipTextChanged(EventArgs e)
        {
            // The tip is drawn only in OnPaint, so a repaint is needed for new text to appear.
            this.Invalidate();
            if (this.NoPictureTipTextChanged != null)
            {
                this.NoPictureTipTextChanged(this, e);
            }
        }

        /// <summary>
        /// 绘制
        /// </summary>
        /// <param name="e">e</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            // Text that is null or only whitespace draws nothing.
            if (this.BackgroundImage == null && !string.IsNullOrWhiteSpace(noPictureTipText))
            {
                StringFormat format = new StringFormat();
                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Center;
                format.Trimming = StringTrimming.EllipsisCharacter;
                // Surrounding whitespace is trimmed, and text too long for the area is cut with an
                // ellipsis.
                g.DrawString(this.noPictureTipText.Trim(), this.Font, new SolidBrush(this.ForeColor), e.ClipRectangle, format);
            }
        }
        #endregion

    }
}
