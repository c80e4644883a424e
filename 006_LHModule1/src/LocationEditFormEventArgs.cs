/*
 * Event arguments carrying a gpsid and, optionally, a gpstype. Both are read-only once
 * constructed.
 */
using System;

namespace LHModule1
{
    public class LocationEditFormEventArgs:EventArgs
    {
        private string _gpsid;
        private int _gpstype;

        /// <summary>
        /// This overload leaves gpstype at its default of zero, so handlers cannot tell it apart
        /// from an explicit zero.
        /// </summary>
        public LocationEditFormEventArgs(string gpsid)
        {
            _gpsid = gpsid;
        }

        public LocationEditFormEventArgs(string gpsid,int gpstype)
        {
            _gpsid = gpsid;
            _gpstype = gpstype;
        }

        public string gpsid
        {
            get { return _gpsid; }
        }

        public int gpstype
        {
            get { return _gpstype; }
        }
    }
}
