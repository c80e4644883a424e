/*
 * Draws a WinForms label's text as an outlined glyph path instead of plain text. The constructor
 * hooks the label's Paint event, and Dispose unhooks it. On each paint the handler clears the
 * label to its back colour and turns the text into a GraphicsPath. It strokes that path with the
 * outline pen and then fills it with the fore colour. The alignment helpers translate the label's
 * ContentAlignment into StringFormat settings, so the path lands where the label would place plain
 * text.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Linq;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

namespace Solvoria.tools
{
    /// <summary>
    /// Holds no unmanaged resources; disposing only detaches the paint handler, which otherwise
    /// keeps this object reachable through the label's event.
    /// </summary>
    public class LabelOutlineDecorator : IDisposable
    {
        public LabelOutlineDecorator(System.Windows.Forms.Label label, System.Drawing.Color lineColor, float lineWidth)
        {
            this.lineColor = lineColor;
            this.lineWidth = lineWidth;
            this.label = label;
            // Subscription happens once per instance, so two decorators on one label both paint,
            // in subscription order.
            this.label.Paint += new System.Windows.Forms.PaintEventHandler(this.label_Paint);
        }

        #region IDisposable
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Only an explicit Dispose touches the label; from the finalizer the label may already
            // be collected, so it is left alone.
            if (disposing)
            {
                // A freshly built delegate with the same target and method compares equal, so this
                // removes the handler added in the constructor.
                this.label.Paint -= new PaintEventHandler(this.label_Paint);
            }
        }

        ~LabelOutlineDecorator()
        {
            this.Dispose(false);
        }
        #endregion
         
        void label_Paint(object sender, PaintEventArgs e)
        {
            // Paints over whatever the label has drawn before this handler runs, so only the path
            // version of the text stays visible.
            e.Graphics.FillRectangle(new SolidBrush(this.label.BackColor), label.ClientRectangle);

            using (var graphics_path = new GraphicsPath())
            using (var outline_pen = new Pen(this.lineColor, this.lineWidth) { LineJoin = LineJoin.Round })
            using (var sf = new StringFormat())
            using (var foreground_brush = new SolidBrush(this.label.ForeColor))
            {
                // This is the code for adjusting the text alignment as in the original control
                this.BuildStringFormat(sf);

                // We must manually take into account the Padding of the Label
                var bounds = label.ClientRectangle;
                Rectangle layout = new Rectangle(
                    bounds.X + label.Padding.Left,
                    label.ClientRectangle.Y + label.Padding.Top,
                    label.ClientRectangle.Width - label.Padding.Right,
                    label.ClientRectangle.Height - label.Padding.Bottom);

                // We create a text path and fill it with the label's text
                graphics_path.AddString(
                    this.label.Text,
                    this.label.Font.FontFamily,
                    (int)this.label.Font.Style,
                    e.Graphics.DpiY * this.label.Font.SizeInPoints / 72,
                    layout,
                    sf);

                // We draw the outline path, then we fill the text one over it
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                e.Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                
                // Stroking first and filling second lets the fill cover the inner half of the pen,
                // so only the outer half shows as a rim. The round join keeps sharp glyph corners
                // from growing spikes.
                e.Graphics.DrawPath(outline_pen, graphics_path);
                e.Graphics.FillPath(foreground_brush, graphics_path);
            }
        }

        #region row code
        protected virtual void BuildStringFormat(StringFormat sf)
        {
            sf.Alignment = this.GetHorizontalAlignment();
            sf.LineAlignment = this.GetVerticalAlignment();

            // LineLimit drops lines that would be only partly visible, and trailing spaces count
            // toward the measured width when centring or right-aligning.
            sf.FormatFlags |= StringFormatFlags.DisplayFormatControl
                | StringFormatFlags.MeasureTrailingSpaces
                | StringFormatFlags.LineLimit;
        }

        protected virtual bool IsRightToLeft()
        {
            Control control = this.label;
            // Climbs parents while the setting is Inherit; the first explicit value decides, and a
            // chain that ends still on Inherit yields false.
            while (control.RightToLeft == RightToLeft.Inherit && control.Parent != null)
            {
                control = control.Parent;
            }
            return control.RightToLeft == RightToLeft.Yes;
        }

        protected virtual StringAlignment GetVerticalAlignment()
        {
            // For example, BottomRight maps to Far here and also Far horizontally, while any Top*
            // value falls through to Near.
            if (new[] { ContentAlignment.BottomCenter, ContentAlignment.BottomLeft, ContentAlignment.BottomRight }.Contains(this.label.TextAlign))
            {
                return StringAlignment.Far;
            }

            if (new[] { ContentAlignment.MiddleCenter, ContentAlignment.MiddleLeft, ContentAlignment.MiddleRight }.Contains(this.label.TextAlign))
            {
                return StringAlignment.Center;
            }

            return StringAlignment.Near;
        }

        protected virtual StringAlignment GetHorizontalAlignment()
        {
            if (new[] { ContentAlignment.BottomRight, ContentAlignment.MiddleRight, ContentAlignment.TopRight }.Contains(this.label.TextAlign))
            {
                return StringAlignment.Far;
            }

            if (new[] { ContentAlignment.BottomCenter, ContentAlignment.MiddleCenter, ContentAlignment.TopCenter }.Contains(this.label.TextAlign))
            {
                return StringAlignment.Center;
            }

            return StringAlignment.Near;
        }
        #endregion

        private System.Windows.Forms.Label label;
        /// <summary>
        /// These defaults are always overwritten by the constructor.
        /// </summary>
        private Color lineColor = Color.White;
        private float lineWidth = 1.0f;
    }
}
