/*
 * Holds one set of map feature style settings as plain get/set properties over private fields.
 * They are grouped into icon, line, highlighted line, fill, highlighted fill, label and line end
 * point values. Nothing here validates or converts values: colors and label settings are strings
 * stored as given, widths, opacities and type codes are ints, and the icon scale is a double.
 * Unset strings stay null and unset numbers stay zero.
 */
using System;

namespace ObdaTor
{
    /// <summary>
    /// Marks the private backing fields for runtime serialization, so a whole style can be copied
    /// or stored by serializers that honor this attribute, such as BinaryFormatter.
    /// </summary>
    [Serializable()] 
    public class CommonStyleDTO
    {
        #region common style
        private string _stylefieldvalue;

        public string stylefieldvalue
        {
            get { return _stylefieldvalue; }
            set { _stylefieldvalue = value; }
        }
        private string _iconurl;

        public string iconurl
        {
            get { return _iconurl; }
            set { _iconurl = value; }
        }
        /// <summary>
        /// A double, so fractional scales such as 0.5 or 1.5 can be stored; the default is 0.0.
        /// </summary>
        private double _iconscale;

        public double iconscale
        {
            get { return _iconscale; }
            set { _iconscale = value; }
        }
        /// <summary>
        /// Type codes are plain ints with no enum or range check; which number means which style is
        /// not defined in this class.
        /// </summary>
        private int _linetype;

        public int linetype
        {
            get { return _linetype; }
            set { _linetype = value; }
        }
        private int _linewidth;

        public int linewidth
        {
            get { return _linewidth; }
            set { _linewidth = value; }
        }
        private string _linecolor;

        public string linecolor
        {
            get { return _linecolor; }
            set { _linecolor = value; }
        }
        /// <summary>
        /// Opacity is an int, so whatever scale callers use must be whole numbers; nothing clamps
        /// it.
        /// </summary>
        private int _lineopacity;

        public int lineopacity
        {
            get { return _lineopacity; }
            set { _lineopacity = value; }
        }
        /// <summary>
        /// The hilight properties mirror the normal line width, color and opacity, so both states
        /// are carried in one object.
        /// </summary>
        private int _linewidthhilight;

        public int linewidthhilight
        {
            get { return _linewidthhilight; }
            set { _linewidthhilight = value; }
        }
        private string _linecolorhilight;

        public string linecolorhilight
        {
            get { return _linecolorhilight; }
            set { _linecolorhilight = value; }
        }
        private int _lineopacityhilight;

        public int lineopacityhilight
        {
            get { return _lineopacityhilight; }
            set { _lineopacityhilight = value; }
        }
        /// <summary>
        /// Fill color and opacity follow the same string and int pattern as the line values.
        /// </summary>
        private string _fillcolor;

        public string fillcolor
        {
            get { return _fillcolor; }
            set { _fillcolor = value; }
        }
        private int _fillopacity;

        public int fillopacity
        {
            get { return _fillopacity; }
            set { _fillopacity = value; }
        }
        private string _fillcolorhilight;

        public string fillcolorhilight
        {
            get { return _fillcolorhilight; }
            set { _fillcolorhilight = value; }
        }
        private int _fillopacityhilight;

        public int fillopacityhilight
        {
            get { return _fillopacityhilight; }
            set { _fillopacityhilight = value; }
        }
        /// <summary>
        /// The property name lablefield is spelled differently from the other label properties; any
        /// code that binds by name must use it as spelled.
        /// </summary>
        private string _lablefield;

        public string lablefield
        {
            get { return _lablefield; }
            set { _lablefield = value; }
        }
        private string _labelfont;

        public string labelfont
        {
            get { return _labelfont; }
            set { _labelfont = value; }
        }
        private int _labelfontsize;

        public int labelfontsize
        {
            get { return _labelfontsize; }
            set { _labelfontsize = value; }
        }
        private string _labelcolor;

        public string labelcolor
        {
            get { return _labelcolor; }
            set { _labelcolor = value; }
        }
        private string _labelsite;

        public string labelsite
        {
            get { return _labelsite; }
            set { _labelsite = value; }
        }
        private string _stylefield;

        public string stylefield
        {
            get { return _stylefield; }
            set { _stylefield = value; }
        }
        /// <summary>
        /// Another int code, with zero as the default when it is never set.
        /// </summary>
        private int _labelshowtype;

        public int labelshowtype
        {
            get { return _labelshowtype; }
            set { _labelshowtype = value; }
        }
        private int _lineborderwidth;

        public int lineborderwidth
        {
            get { return _lineborderwidth; }
            set { _lineborderwidth = value; }
        }
        private string _linebordercolor;

        public string linebordercolor
        {
            get { return _linebordercolor; }
            set { _linebordercolor = value; }
        }
        /// <summary>
        /// The lineendpoint and lineendborder properties describe the line ends separately from the
        /// line body values above.
        /// </summary>
        private int _lineendpoint;

        public int lineendpoint
        {
            get { return _lineendpoint; }
            set { _lineendpoint = value; }
        }

        private int _lineendpointwidth;

        public int lineendpointwidth
        {
            get { return _lineendpointwidth; }
            set { _lineendpointwidth = value; }
        }
        private int _lineendpointlength;

        public int lineendpointlength
        {
            get { return _lineendpointlength; }
            set { _lineendpointlength = value; }
        }
        private string _lineendpointcolor;

        public string lineendpointcolor
        {
            get { return _lineendpointcolor; }
            set { _lineendpointcolor = value; }
        }

        private int _lineendborderwidth;

        public int lineendborderwidth
        {
            get { return _lineendborderwidth; }
            set { _lineendborderwidth = value; }
        }
        private string _lineendbordercolor;

        public string lineendbordercolor
        {
            get { return _lineendbordercolor; }
            set { _lineendbordercolor = value; }
        }
       
        #endregion    

    }
}
