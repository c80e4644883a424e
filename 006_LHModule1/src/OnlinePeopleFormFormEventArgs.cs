/*
 * Event arguments carrying a single adcd string, fixed at construction and exposed read-only.
 */
using System;

namespace LHModule1
{
    public class OnlinePeopleFormFormEventArgs : EventArgs
    {
        private string _adcd;

        public OnlinePeopleFormFormEventArgs(string adcd)
        {
            _adcd = adcd;
        }

        public string adcd
        {
            get { return _adcd; }
        }
    }
}
