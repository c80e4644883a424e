namespace MisaFen
{
    /// <summary>
    ///LHTreeObj 的摘要。
    /// </summary>
    public class LHTreeObj
    {

        /// <summary>
        /// Gets or sets the PKId.
        /// </summary>
        /// <value>The PKId.</value>
        public string id { get; set; }

        /// <summary>
        /// Gets or sets the 名称.
        /// </summary>
        /// <value>The 名称.</value>
        public string name { get; set; }

        /// <summary>
        /// Gets or sets the 类型.
        /// </summary>
        /// <value>The 类型.</value>
        public string datatype { get; set; }

        /// <summary>
        /// Gets or sets the 类型名称.
        /// </summary>
        /// <value>The 类型名称.</value>
        public string datatypename { get; set; }

        /// <summary>
        /// Gets or sets the 有子以及标识.
        /// </summary>
        /// <value>The 有子以及标识.</value>
        public string havechilds { get; set; }

        /// <summary>
        /// Gets or sets the 图片号.
        /// </summary>
        /// <value>The 图片号.</value>
        public string imgindex { get; set; }

        /// <summary>
        /// Gets or sets the 在线状态.
        /// </summary>
        /// <value>The 在线状态.</value>
        public string onlineStatus { get; set; }

        /// <summary>
        /// Gets or sets the Tag.
        /// </summary>
        /// <value>The Tag.</value>
        public object tag { get; set; }
    }
}
