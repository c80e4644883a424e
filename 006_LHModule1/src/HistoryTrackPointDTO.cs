/*
 * Holds one point's lon and lat doubles, an int mutiType and the text, tm, tipTm and gpsid strings
 * in settable properties with no validation. Until set, numbers stay zero and strings stay null.
 */
namespace LHModule1
{
    public class HistoryTrackPointDTO
    {
        public double lon
        {
            get;
            set;
        }

        public double lat
        {
            get;
            set;
        }

        public int mutiType
        {
            get;
            set;
        }

        public string text
        {
            get;
            set;
        }

        public string tm
        {
            get;
            set;
        }

        public string tipTm
        {
            get;
            set;
        }

        public string gpsid
        {
            get;
            set;
        }
    }
}
