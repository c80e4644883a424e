namespace MisaFen
{
    /// <summary>
    /// Two-part key with no Equals or GetHashCode override.
    /// </summary>
    public class LhgpspowerId
    {


        /// <summary>
        /// Gets or sets the 终端Id.
        /// </summary>
        /// <value>The 终端Id.</value>
        public string gpsId { get; set; }

        /// <summary>
        /// Gets or sets the 工程Id.
        /// </summary>
        /// <value>The 工程Id.</value>
        public string projectId { get; set; }

       }
}
