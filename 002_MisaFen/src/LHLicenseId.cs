namespace MisaFen
{
    /// <summary>
    /// Three-part key with no Equals or GetHashCode override, so equal values do not make equal
    /// keys.
    /// </summary>
    public class LHLicenseId
    {


        /// <summary>
        /// Gets or sets the 工程Id.
        /// </summary>
        /// <value>The 工程Id.</value>
        public string projectId { get; set; }

        /// <summary>
        /// Gets or sets the 对象Id.
        /// </summary>
        /// <value>The 对象Id.</value>
        public string adcd { get; set; }

        /// <summary>
        /// Gets or sets the 对象类型.
        /// </summary>
        /// <value>The 对象类型.</value>
        public string roleOrLicense { get; set; }

       }
}
