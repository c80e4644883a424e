/*
 * A one-label borderless popup, 90 by 20 pixels. Its label fills the form and, when clicked,
 * raises labelStopMoveClickEvent carrying the Pmid and TableName fields as
 * LocationEditFormEventArgs. Callers can change the label's caption through setLabelText. When the
 * form loses focus it hides itself and sets LHGis.lhEarthMap.Visible to true.
 */
using ObdaTor;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BaseDataModule
{
    public partial class LocationStopEditForm : Form
    {
        public string Pmid;
        public string TableName;

        public delegate void LabelStopMoveClickEvent(object sender, LocationEditFormEventArgs e);

        private LabelStopMoveClickEvent labelStopMoveClickEventHandler;

        /// <summary>
        /// Subscribing and unsubscribing use a compare-and-swap retry loop, so handlers added or
        /// removed from different threads at the same moment are not lost.
        /// </summary>
        public event LabelStopMoveClickEvent labelStopMoveClickEvent
        {
            add
            {
                LabelStopMoveClickEvent labelStopMoveClickEvent = labelStopMoveClickEventHandler;
                LabelStopMoveClickEvent labelStopMoveClickEvent2;
                do
                {
                    labelStopMoveClickEvent2 = labelStopMoveClickEvent;
                    LabelStopMoveClickEvent value2 = (LabelStopMoveClickEvent)System.Delegate.Combine(labelStopMoveClickEvent2, value);
                    labelStopMoveClickEvent = System.Threading.Interlocked.CompareExchange(ref labelStopMoveClickEventHandler, value2, labelStopMoveClickEvent2);
                }
                while ((object)labelStopMoveClickEvent != labelStopMoveClickEvent2);
            }
            remove
            {
                LabelStopMoveClickEvent labelStopMoveClickEvent = labelStopMoveClickEventHandler;
                LabelStopMoveClickEvent labelStopMoveClickEvent2;
                do
                {
                    labelStopMoveClickEvent2 = labelStopMoveClickEvent;
                    LabelStopMoveClickEvent value2 = (LabelStopMoveClickEvent)System.Delegate.Remove(labelStopMoveClickEvent2, value);
                    labelStopMoveClickEvent = System.Threading.Interlocked.CompareExchange(ref labelStopMoveClickEventHandler, value2, labelStopMoveClickEvent2);
                }
                while ((object)labelStopMoveClickEvent != labelStopMoveClickEvent2);

            }
        }
        public LocationStopEditForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 设置Label显示文本
        /// </summary>
        /// <param name="text"></param>
        public void setLabelText(string text)
        {
            this.lb_stopmove.Text = text;
        }

        /// <summary>
        /// Runs whenever focus leaves the popup, including when the user clicks elsewhere; the form
        /// is only hidden, not disposed, so it can be shown again with its subscribers intact.
        /// </summary>
        private void LocationEditForm_Deactivate(object sender, EventArgs e)
        {
            this.Hide();
            LHGis.lhEarthMap.Visible = true;
        }

        /// <summary>
        /// Does nothing when no handler is subscribed; otherwise passes whatever Pmid and TableName
        /// currently hold.
        /// </summary>
        private void lb_stopmove_Click(object sender, EventArgs e)
        {
            if (labelStopMoveClickEventHandler != null)
            {
                this.labelStopMoveClickEventHandler(this, new LocationEditFormEventArgs(this.Pmid, this.TableName));
            }
        }
    }
}
