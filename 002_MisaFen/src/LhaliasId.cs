namespace MisaFen
{
    /// <summary>
    /// Three-part key with no Equals or GetHashCode override.
    /// </summary>
    public class LhaliasId
    {


        /// <summary>
        /// Gets or sets the Adcd.
        /// </summary>
        /// <value>The Adcd.</value>
        public string adcd { get; set; }

        /// <summary>
        /// Gets or sets the 群组Id.
        /// </summary>
        /// <value>The 群组Id.</value>
        public string groupId { get; set; }

        /// <summary>
        /// Gets or sets the 工程Id.
        /// </summary>
        /// <value>The 工程Id.</value>
        public string projectId { get; set; }

       }
}
