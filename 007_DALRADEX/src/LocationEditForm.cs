/*
 * Acts as a borderless popup whose three labels each raise a public event carrying gpsid, the move
 * event also carrying gpstype. Callers set both fields before showing it, and the events report
 * the values held at click time.
 */
using System;
using System.Windows.Forms;

namespace DALRADEX
{
    public partial class LocationEditForm : Form
    {
        public LocationEditForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Unless the caller sets these before showing the popup, the events carry these defaults.
        /// </summary>
        public int gpstype = 0;
        public string gpsid = "";

        /// <summary>
        /// Hiding rather than closing keeps this instance and its subscribers reusable once the
        /// popup loses focus.
        /// </summary>
        private void LocationEditForm_Deactivate(object sender, EventArgs e)
        {
            this.Hide();
        }

        private void lb_move_Click(object sender, EventArgs e)
        {
            // With no subscriber, the click does nothing.
            if (labelMoveClickEvent != null)
            {
                labelMoveClickEvent(this, new LocationEditFormEventArgs(gpsid, gpstype));
            }
        }

        private void lb_edit_Click(object sender, EventArgs e)
        {
            if (labelEditClickEvent != null)
            {
                labelEditClickEvent(this, new LocationEditFormEventArgs(gpsid));
            }
        }

        private void lb_history_Click(object sender, EventArgs e)
        {
            if (labelHistoryClickEvent != null)
            {
                labelHistoryClickEvent(this, new LocationEditFormEventArgs(gpsid));
            }
        }

        public delegate void LabelMoveClickEvent(object sender, LocationEditFormEventArgs e);
        public event LabelMoveClickEvent labelMoveClickEvent;

        public delegate void LabelEditClickEvent(object sender, LocationEditFormEventArgs e);
        public event LabelEditClickEvent labelEditClickEvent;

        public delegate void LabelHistoryClickEvent(object sender, LocationEditFormEventArgs e);
        public event LabelHistoryClickEvent labelHistoryClickEvent;
    }
}
