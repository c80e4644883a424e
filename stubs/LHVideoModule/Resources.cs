// Stand-in for the LHVideoModule plug-in (cannot be had): only its image resource lhco, which
// LHModule1 puts in the middle of its QR codes; the art is missing, so it is a blank placeholder.
using System.Drawing;

namespace LHVideoModule.Properties
{
    public static class Resources
    {
        public static Bitmap lhco
        {
            get { return new Bitmap(16, 16); }
        }
    }
}
