namespace MisaFen
{
    /// <summary>
    /// Regions form a tree: baseAdcd holds the parent's adcd. level and sort are strings, so
    /// numeric ordering needs parsing. delFlg marks deletion instead of removing the row.
    /// </summary>
    public class LHAdcd
    {

        /// <summary>
        /// Gets or sets the Adcd.
        /// </summary>
        /// <value>The Adcd.</value>
        public string adcd { get; set; }

        /// <summary>
        /// Gets or sets the 名称.
        /// </summary>
        /// <value>The 名称.</value>
        public string name { get; set; }

        /// <summary>
        /// Gets or sets the 级别.
        /// </summary>
        /// <value>The 级别.</value>
        public string level { get; set; }

        /// <summary>
        /// Gets or sets the 气象Id.
        /// </summary>
        /// <value>The 气象Id.</value>
        public string weatherId { get; set; }

        /// <summary>
        /// Gets or sets the 工程类型.
        /// </summary>
        /// <value>The 工程类型.</value>
        public string projectType { get; set; }

        /// <summary>
        /// Gets or sets the 排序.
        /// </summary>
        /// <value>The 排序.</value>
        public string sort { get; set; }

        /// <summary>
        /// Gets or sets the 上级地区.
        /// </summary>
        /// <value>The 上级地区.</value>
        public string baseAdcd { get; set; }

        /// <summary>
        /// Gets or sets the 删除标记.
        /// </summary>
        /// <value>The 删除标记.</value>
        public string delFlg { get; set; }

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
