namespace MisaFen
{
    /// <summary>
    /// Entries form a tree: parentId holds another entry's dictId. delFlg marks deletion instead of
    /// removing the row. sort is text, so "10" orders before "9" unless parsed.
    /// </summary>
    public class LHDict
    {

        /// <summary>
        /// Gets or sets the 字典Id.
        /// </summary>
        /// <value>The 字典Id.</value>
        public string dictId { get; set; }

        /// <summary>
        /// Gets or sets the 父级Id.
        /// </summary>
        /// <value>The 父级Id.</value>
        public string parentId { get; set; }

        /// <summary>
        /// Gets or sets the 工程Id.
        /// </summary>
        /// <value>The 工程Id.</value>
        public string projectId { get; set; }

        /// <summary>
        /// Gets or sets the 名称.
        /// </summary>
        /// <value>The 名称.</value>
        public string dictName { get; set; }

        /// <summary>
        /// Gets or sets the Key.
        /// </summary>
        /// <value>The Key.</value>
        public string dictKey { get; set; }

        /// <summary>
        /// Gets or sets the Value.
        /// </summary>
        /// <value>The Value.</value>
        public string dictValue { get; set; }

        /// <summary>
        /// Gets or sets the 排序.
        /// </summary>
        /// <value>The 排序.</value>
        public string sort { get; set; }

        /// <summary>
        /// Gets or sets the 描述.
        /// </summary>
        /// <value>The 描述.</value>
        public string dictDesc { get; set; }

        /// <summary>
        /// Gets or sets the 备注.
        /// </summary>
        /// <value>The 备注.</value>
        public string remark { get; set; }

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
