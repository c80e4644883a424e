namespace MisaFen
{
    /// <summary>
    /// Two-part key with no Equals or GetHashCode override.
    /// </summary>
    public class LhsoftveradcdId
    {


        /// <summary>
        /// Gets or sets the 工程Id.
        /// </summary>
        /// <value>The 工程Id.</value>
        public string projectId { get; set; }

        /// <summary>
        /// Gets or sets the Adcd.
        /// </summary>
        /// <value>The Adcd.</value>
        public string adcd { get; set; }

       }
}
