namespace MisaFen
{
    /// <summary>
    /// Identified by the LhaliasId composite (adcd, groupId, projectId), not by alias. level and
    /// sort are text. delFlg marks deletion instead of removing the row.
    /// </summary>
    public class LHAlias
    {

        /// <summary>
        /// Gets or sets the CLassPK.
        /// </summary>
        /// <value>The CLassPK.</value>
        public LhaliasId id { get; set; }

        /// <summary>
        /// Gets or sets the 别名.
        /// </summary>
        /// <value>The 别名.</value>
        public string alias { get; set; }

        /// <summary>
        /// Gets or sets the 角色Id.
        /// </summary>
        /// <value>The 角色Id.</value>
        public string roleId { get; set; }

        /// <summary>
        /// Gets or sets the 排序.
        /// </summary>
        /// <value>The 排序.</value>
        public string sort { get; set; }

        /// <summary>
        /// Gets or sets the 类型.
        /// </summary>
        /// <value>The 类型.</value>
        public string type { get; set; }

        /// <summary>
        /// Gets or sets the 级别.
        /// </summary>
        /// <value>The 级别.</value>
        public string level { get; set; }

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
