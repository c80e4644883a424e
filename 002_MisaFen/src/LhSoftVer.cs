namespace MisaFen
{
    /// <summary>
    /// The version in LhsoftverId is a string. Ordinal comparison ranks "1.10" below "1.9", so
    /// versions must be parsed before ordering.
    /// </summary>
    public class LHSoftVer
    {

        /// <summary>
        /// Gets or sets the CLassPK.
        /// </summary>
        /// <value>The CLassPK.</value>
        public LhsoftverId id { get; set; }

        /// <summary>
        /// Gets or sets the 文件名.
        /// </summary>
        /// <value>The 文件名.</value>
        public string fileName { get; set; }

        /// <summary>
        /// Gets or sets the 类型.
        /// </summary>
        /// <value>The 类型.</value>
        public string type { get; set; }

        /// <summary>
        /// Gets or sets the 更新内容.
        /// </summary>
        /// <value>The 更新内容.</value>
        public string info { get; set; }

        /// <summary>
        /// Gets or sets the 下载级别.
        /// </summary>
        /// <value>The 下载级别.</value>
        public string downloadLevel { get; set; }

        /// <summary>
        /// Gets or sets the 修改人员Id.
        /// </summary>
        /// <value>The 修改人员Id.</value>
        public string modifyUserId { get; set; }

        /// <summary>
        /// Gets or sets the 修改人员名称.
        /// </summary>
        /// <value>The 修改人员名称.</value>
        public string modifyUserName { get; set; }

        /// <summary>
        ///Gets or sets the 修改时间.
        /// </summary>
        /// <value>The 修改时间.</value>
        public string modifytm { get; set; }

       }
}
