/*
 * Holds one point in settable properties: lon and lat doubles, an int mutiType, and the strings
 * text, tm, tipTm and gpsid.
 */
using System;

namespace DALRADEX
{
    public class HistoryTrackPointDTO
    {
        public double lon { get; set; }

        public double lat { get; set; }

        public int mutiType { get; set; }

        public String text { get; set; }

        public String tm { get; set; }

        public string tipTm { get; set; }

        public String gpsid { get; set; }
    }
}
