// Stand-in for the Windows Media Player ActiveX control (cannot be had): a plain Control that
// keeps the file it was given and whether it was told to play; it plays nothing.
using System.ComponentModel;
using System.Windows.Forms;

namespace AxWMPLib
{
    public class AxWindowsMediaPlayer : Control, ISupportInitialize
    {
        private readonly WMPControls controls = new WMPControls();

        /// <summary>The saved ActiveX state the designer restores; kept, never read.</summary>
        public AxHost.State OcxState { get; set; }

        /// <summary>The media file; setting it loads the file for playing.</summary>
        public string URL
        {
            get { return controls.Url; }
            set { controls.Url = value; controls.Playing = false; }
        }

        public WMPControls Ctlcontrols { get { return controls; } }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>The player's transport controls.</summary>
    public class WMPControls
    {
        internal string Url;
        /// <summary>True after play() and until stop() or a new URL.</summary>
        public bool Playing { get; internal set; }
        public void play() { Playing = !string.IsNullOrEmpty(Url); }
        public void stop() { Playing = false; }
    }
}
