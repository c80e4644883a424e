namespace MisaFen
{
    /// <summary>
    ///NetEaseMsgRegistObj 的摘要。
    /// </summary>
    public class NetEaseMsgRegistObj
    {

        /// <summary>
        /// Gets or sets the Code.
        /// </summary>
        /// <value>The Code.</value>
        public string code { get; set; }

        /// <summary>
        /// Gets or sets the Desc.
        /// </summary>
        /// <value>The Desc.</value>
        public string desc { get; set; }

        /// <summary>
        /// Gets or sets the Info.
        /// </summary>
        /// <value>The Info.</value>
        public codeInfo info { get; set; }

    }

    /// <summary>
    /// The info member of the registration result above. It carries the same token, accid and name
    /// that LHGpsPower stores as msgToken, msgAccid and msgName.
    /// </summary>
    public class codeInfo
    {

        /// <summary>
        /// Gets or sets the Token.
        /// </summary>
        /// <value>The Token.</value>
        public string token { get; set; }

        /// <summary>
        /// Gets or sets the Accid.
        /// </summary>
        /// <value>The Accid.</value>
        public string accid { get; set; }

        /// <summary>
        /// Gets or sets the Name.
        /// </summary>
        /// <value>The Name.</value>
        public string name { get; set; }


    }
}
