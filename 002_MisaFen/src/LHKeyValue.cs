namespace MisaFen
{
    /// <summary>
    /// A plain string pair. Nothing here stops duplicate keys or null values.
    /// </summary>
    public class LHKeyValue
    {


        /// <summary>
        /// Gets or sets the Key.
        /// </summary>
        /// <value>The Key.</value>
        public string key { get; set; }

        /// <summary>
        /// Gets or sets the Value.
        /// </summary>
        /// <value>The Value.</value>
        public string value { get; set; }

    }
}
