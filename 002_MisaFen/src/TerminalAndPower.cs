using System.Collections.Generic;

namespace MisaFen
{
    /// <summary>
    /// Pairs one terminal with its power list. The list may be null or empty, and nothing ties each
    /// entry's gpsId to the terminal.
    /// </summary>
    public class TerminalAndPower
    {

        /// <summary>
        /// Gets or sets the 终端信息.
        /// </summary>
        /// <value>The 终端信息.</value>
        public LHGpsInfo lhgpsinfo { get; set; }

        /// <summary>
        /// Gets or sets the 终端权限集合.
        /// </summary>
        /// <value>The 终端权限集合.</value>
        public List<LHGpsPower> lhgpspowerList { get; set; }
    }
}
