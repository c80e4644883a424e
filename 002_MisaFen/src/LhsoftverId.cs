namespace MisaFen
{
    /// <summary>
    /// Two-part key. version is text, so it must be parsed before ordering.
    /// </summary>
    public class LhsoftverId
    {


        /// <summary>
        /// Gets or sets the 工程Id.
        /// </summary>
        /// <value>The 工程Id.</value>
        public string projectId { get; set; }

        /// <summary>
        /// Gets or sets the 版本号.
        /// </summary>
        /// <value>The 版本号.</value>
        public string version { get; set; }

       }
}
