namespace MisaFen
{
    /// <summary>
    /// Four-part key with no Equals or GetHashCode override, so equal values are not equal keys.
    /// </summary>
    public class LhpowerId
    {


        /// <summary>
        /// Gets or sets the 工程Id.
        /// </summary>
        /// <value>The 工程Id.</value>
        public string projectId { get; set; }

        /// <summary>
        /// Gets or sets the 应用程序Id.
        /// </summary>
        /// <value>The 应用程序Id.</value>
        public string appId { get; set; }

        /// <summary>
        /// Gets or sets the 角色Id.
        /// </summary>
        /// <value>The 角色Id.</value>
        public string roleId { get; set; }

        /// <summary>
        /// Gets or sets the Adcd.
        /// </summary>
        /// <value>The Adcd.</value>
        public string adcd { get; set; }

       }
}
