namespace MisaFen
{
    /// <summary>
    /// All four members are strings, so code is compared as text and any structure inside data has
    /// to be parsed by the caller.
    /// </summary>
    public class CenterCallBackObject
    {


        /// <summary>
        /// Gets or sets the Code.
        /// </summary>
        /// <value>The Code.</value>
        public string code { get; set; }

        /// <summary>
        /// Gets or sets the Info.
        /// </summary>
        /// <value>The Info.</value>
        public string info { get; set; }

        /// <summary>
        /// Gets or sets the Data.
        /// </summary>
        /// <value>The Data.</value>
        public string data { get; set; }

        /// <summary>
        /// Gets or sets the Jsessionid.
        /// </summary>
        /// <value>The Jsessionid.</value>
        public string jsessionid { get; set; }

       }
}
