/*
 * A small borderless popup menu of up to four clickable labels (move, delete, edit node, edit
 * properties) that tells its owner which one the user clicked. A caller subscribes to the four
 * events, then calls initForm with an identifier, a table name and a layout type before showing
 * the form. initForm stores the first two, and init chooses which labels show and how tall the
 * form is. Each label's Click handler wraps the stored Pmid and TableName in a
 * LocationEditFormEventArgs and raises the matching event. Losing focus hides the form rather than
 * closing it, so the same instance can be shown again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace BaseDataModule
{
    public partial class LocationEditForm : Form
    {
        /// <summary>
        /// Identifier copied into every event's arguments; set by initForm and read at click time,
        /// so subscribers see whatever value it holds when the label is clicked.
        /// </summary>
        public string Pmid;
        public string TableName;

        /// <summary>
        /// One delegate type per label; all four share the same signature and differ only in which
        /// event they back.
        /// </summary>
        public delegate void LabelMoveClickEvent(object sender, LocationEditFormEventArgs e);

        public delegate void LabelDeleteClickEvent(object sender, LocationEditFormEventArgs e);

        public delegate void LabelEditJdClickEvent(object sender, LocationEditFormEventArgs e);

        public delegate void LabelEditSxClickEvent(object sender, LocationEditFormEventArgs e);

        /// <summary>
        /// Backing fields for the four events; null while nobody is subscribed, which the click
        /// handlers test before invoking.
        /// </summary>
        private LabelMoveClickEvent labelMoveClickEventHandler;
        private LabelDeleteClickEvent labelDeleteClickEventHandler;
        private LabelEditJdClickEvent LabelEditJdClickEventHandler;
        private LabelEditSxClickEvent LabelEditSxClickEventHandler;

        public event LabelMoveClickEvent labelMoveClickEvent
        {
            // Lock-free subscribe: read the current list, build a combined list, and store it only
            // if the field still holds the list that was read. If another thread changed it in
            // between, CompareExchange returns the newer list and the loop retries from it, so no
            // concurrent subscription is lost.
            add
            {
                LabelMoveClickEvent labelMoveClickEvent = labelMoveClickEventHandler;
                LabelMoveClickEvent labelMoveClickEvent2;
                do
                {
                    labelMoveClickEvent2 = labelMoveClickEvent;
                    LabelMoveClickEvent value2 = (LabelMoveClickEvent)System.Delegate.Combine(labelMoveClickEvent2, value);
                    labelMoveClickEvent = System.Threading.Interlocked.CompareExchange(ref labelMoveClickEventHandler, value2, labelMoveClickEvent2);
                }
                while ((object)labelMoveClickEvent != labelMoveClickEvent2);
            }
            // Same retry loop as add, but with Delegate.Remove; removing a handler that is not
            // subscribed leaves the list unchanged, and removing the last one leaves the field
            // null.
            remove
            {
                LabelMoveClickEvent labelMoveClickEvent = labelMoveClickEventHandler;
                LabelMoveClickEvent labelMoveClickEvent2;
                do
                {
                    labelMoveClickEvent2 = labelMoveClickEvent;
                    LabelMoveClickEvent value2 = (LabelMoveClickEvent)System.Delegate.Remove(labelMoveClickEvent2, value);
                    labelMoveClickEvent = System.Threading.Interlocked.CompareExchange(ref labelMoveClickEventHandler, value2, labelMoveClickEvent2);
                }
                while ((object)labelMoveClickEvent != labelMoveClickEvent2);

            }
        }

        /// <summary>
        /// Same compare-and-swap add and remove as labelMoveClickEvent, backing the delete label.
        /// </summary>
        public event LabelDeleteClickEvent labelDeleteClickEvent
        {
            add
            {
                LabelDeleteClickEvent labelDeleteClickEvent = labelDeleteClickEventHandler;
                LabelDeleteClickEvent labelDeleteClickEvent2;
                do
                {
                    labelDeleteClickEvent2 = labelDeleteClickEvent;
                    LabelDeleteClickEvent value2 = (LabelDeleteClickEvent)System.Delegate.Combine(labelDeleteClickEvent2, value);
                    labelDeleteClickEvent = System.Threading.Interlocked.CompareExchange(ref labelDeleteClickEventHandler, value2, labelDeleteClickEvent2);
                }
                while ((object)labelDeleteClickEvent != labelDeleteClickEvent2);
            }
            remove
            {
                LabelDeleteClickEvent labelDeleteClickEvent = labelDeleteClickEventHandler;
                LabelDeleteClickEvent labelDeleteClickEvent2;
                do
                {
                    labelDeleteClickEvent2 = labelDeleteClickEvent;
                    LabelDeleteClickEvent value2 = (LabelDeleteClickEvent)System.Delegate.Remove(labelDeleteClickEvent2, value);
                    labelDeleteClickEvent = System.Threading.Interlocked.CompareExchange(ref labelDeleteClickEventHandler, value2, labelDeleteClickEvent2);
                }
                while ((object)labelDeleteClickEvent != labelDeleteClickEvent2);
            }
        }

        /// <summary>
        /// Same compare-and-swap add and remove as labelMoveClickEvent, backing the edit node
        /// label.
        /// </summary>
        public event LabelEditJdClickEvent labelEditJdClickEvent
        {
            add
            {
                LabelEditJdClickEvent labelEditJdClickEvent = LabelEditJdClickEventHandler;
                LabelEditJdClickEvent labelEditJdClickEvent2;
                do
                {
                    labelEditJdClickEvent2 = labelEditJdClickEvent;
                    LabelEditJdClickEvent value2 = (LabelEditJdClickEvent)System.Delegate.Combine(labelEditJdClickEvent2, value);
                    labelEditJdClickEvent = System.Threading.Interlocked.CompareExchange(ref LabelEditJdClickEventHandler, value2, labelEditJdClickEvent2);
                }
                while ((object)labelEditJdClickEvent != labelEditJdClickEvent2);
            }
            remove
            {
                LabelEditJdClickEvent labelEditJdClickEvent = LabelEditJdClickEventHandler;
                LabelEditJdClickEvent labelEditJdClickEvent2;
                do
                {
                    labelEditJdClickEvent2 = labelEditJdClickEvent;
                    LabelEditJdClickEvent value2 = (LabelEditJdClickEvent)System.Delegate.Remove(labelEditJdClickEvent2, value);
                    labelEditJdClickEvent = System.Threading.Interlocked.CompareExchange(ref LabelEditJdClickEventHandler, value2, labelEditJdClickEvent2);
                }
                while ((object)labelEditJdClickEvent != labelEditJdClickEvent2);
            }
        }

        /// <summary>
        /// Same compare-and-swap add and remove as labelMoveClickEvent, backing the edit properties
        /// label.
        /// </summary>
        public event LabelEditSxClickEvent labelEditSxClickEvent
        {
            add
            {
                LabelEditSxClickEvent labelEditSxClickEvent = LabelEditSxClickEventHandler;
                LabelEditSxClickEvent labelEditSxClickEvent2;
                do
                {
                    labelEditSxClickEvent2 = labelEditSxClickEvent;
                    LabelEditSxClickEvent value2 = (LabelEditSxClickEvent)System.Delegate.Combine(labelEditSxClickEvent2, value);
                    labelEditSxClickEvent = System.Threading.Interlocked.CompareExchange(ref LabelEditSxClickEventHandler, value2, labelEditSxClickEvent2);
                }
                while ((object)labelEditSxClickEvent != labelEditSxClickEvent2);
            }
            remove
            {
                LabelEditSxClickEvent labelEditSxClickEvent = LabelEditSxClickEventHandler;
                LabelEditSxClickEvent labelEditSxClickEvent2;
                do
                {
                    labelEditSxClickEvent2 = labelEditSxClickEvent;
                    LabelEditSxClickEvent value2 = (LabelEditSxClickEvent)System.Delegate.Remove(labelEditSxClickEvent2, value);
                    labelEditSxClickEvent = System.Threading.Interlocked.CompareExchange(ref LabelEditSxClickEventHandler, value2, labelEditSxClickEvent2);
                }
                while ((object)labelEditSxClickEvent != labelEditSxClickEvent2);
            }
        }
        public LocationEditForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Call this before the form is shown: it records the identifiers the click events will
        /// carry and then applies the layout for type.
        /// </summary>
        public void initForm(string pmid,string tableName,int type)
        {
            this.Pmid = pmid;
            this.TableName = tableName;
            init(type);
        }

        /// <summary>
        /// Chooses which labels are visible and sizes the form to fit them. The labels are docked
        /// to the top, so hidden ones take no space and visible ones stack in the order move,
        /// delete, edit node, edit properties. With 5 pixels of padding above and below and 20 per
        /// label, three labels give 5 + 60 + 5 = 70 and four give 90. Any type other than 1, 2 or 3
        /// changes nothing and leaves whatever layout the form already has.
        /// </summary>
        private void init(int type)
        {
            if (type == 1)
            {
                this.lb_move.Visible = false;
                this.lb_sc.Visible = false;
                this.lb_bjjd.Visible = false;
                this.lb_bjsx.Visible = true;
                // One label: 5 + 20 + 5 = 30. Size and both bounds are set to the same value so
                // the popup cannot be resized.
                this.Size = new Size(90,30);
                this.MaximumSize = new Size(90, 30);
                this.MinimumSize = new Size(90, 30);
            }
            else if (type == 2)
            {
                // Move, delete and edit properties are shown; edit node is the only one hidden.
                this.lb_move.Visible = true;
                this.lb_sc.Visible = true;
                this.lb_bjsx.Visible = true;
                this.lb_bjjd.Visible = false;
                this.Size = new Size(90, 70);
                this.MaximumSize = new Size(90, 70);
                this.MinimumSize = new Size(90, 70);
            }
            else if (type == 3)
            {
                this.lb_move.Visible = true;
                this.lb_sc.Visible = true;
                this.lb_bjjd.Visible = true;
                this.lb_bjsx.Visible = true;
                this.Size = new Size(90, 90);
                this.MaximumSize = new Size(90, 90);
                this.MinimumSize = new Size(90, 90);
            }
        }

        /// <summary>
        /// Clicking anywhere outside the popup hides it; the instance stays alive and keeps its
        /// subscribers for the next show.
        /// </summary>
        private void LocationEditForm_Deactivate(object sender, EventArgs e)
        {
            this.Hide();
        }

        /// <summary>
        /// Each click handler builds fresh event arguments from the current Pmid and TableName and
        /// does nothing when no handler is subscribed.
        /// </summary>
        private void lb_move_Click(object sender, EventArgs e)
        {
            if (labelMoveClickEventHandler != null)
            {
                this.labelMoveClickEventHandler(this, new LocationEditFormEventArgs(this.Pmid, this.TableName));
            }
        }

        private void lb_sc_Click(object sender, EventArgs e)
        {
            if (labelDeleteClickEventHandler != null)
            {
                this.labelDeleteClickEventHandler(this, new LocationEditFormEventArgs(this.Pmid, this.TableName));
            }
        }

        private void lb_bjjd_Click(object sender, EventArgs e)
        {
            if (LabelEditJdClickEventHandler != null)
            {
                this.LabelEditJdClickEventHandler(this, new LocationEditFormEventArgs(this.Pmid, this.TableName));
            }
        }

        private void lb_bjsx_Click(object sender, EventArgs e)
        {
            if (LabelEditSxClickEventHandler != null)
            {
                this.LabelEditSxClickEventHandler(this, new LocationEditFormEventArgs(this.Pmid, this.TableName));
            }
        }
    }
}
