namespace MisaFen
{
    /// <summary>
    /// roleLevel and sort are strings, so comparing them as text puts "10" before "9". delFlg marks
    /// deletion instead of removing the row.
    /// </summary>
    public class LHRole
    {

        /// <summary>
        /// Gets or sets the 角色Id.
        /// </summary>
        /// <value>The 角色Id.</value>
        public string roleId { get; set; }

        /// <summary>
        /// Gets or sets the 工程Id.
        /// </summary>
        /// <value>The 工程Id.</value>
        public string projectId { get; set; }

        /// <summary>
        /// Gets or sets the 角色名称.
        /// </summary>
        /// <value>The 角色名称.</value>
        public string roleName { get; set; }

        /// <summary>
        /// Gets or sets the 角色Code.
        /// </summary>
        /// <value>The 角色Code.</value>
        public string roleCode { get; set; }

        /// <summary>
        /// Gets or sets the 资源Id.
        /// </summary>
        /// <value>The 资源Id.</value>
        public string sourceId { get; set; }

        /// <summary>
        /// Gets or sets the 角色类型.
        /// </summary>
        /// <value>The 角色类型.</value>
        public string roleType { get; set; }

        /// <summary>
        /// Gets or sets the 角色级别.
        /// </summary>
        /// <value>The 角色级别.</value>
        public string roleLevel { get; set; }

        /// <summary>
        /// Gets or sets the 排序分类ID.
        /// </summary>
        /// <value>The 排序分类ID.</value>
        public string sort { get; set; }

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
