namespace MisaFen
{
    /// <summary>
    /// dllName and className are plain strings and are not checked here. sort is text, and delFlg
    /// marks deletion instead of removing the row.
    /// </summary>
    public class LHStyle
    {

        /// <summary>
        /// Gets or sets the 风格Id.
        /// </summary>
        /// <value>The 风格Id.</value>
        public string styleId { get; set; }

        /// <summary>
        /// Gets or sets the 风格名称.
        /// </summary>
        /// <value>The 风格名称.</value>
        public string styleName { get; set; }

        /// <summary>
        /// Gets or sets the 排序.
        /// </summary>
        /// <value>The 排序.</value>
        public string sort { get; set; }

        /// <summary>
        /// Gets or sets the 资源Id.
        /// </summary>
        /// <value>The 资源Id.</value>
        public string sourceId { get; set; }

        /// <summary>
        /// Gets or sets the 类型.
        /// </summary>
        /// <value>The 类型.</value>
        public string type { get; set; }

        /// <summary>
        /// Gets or sets the Dll名称.
        /// </summary>
        /// <value>The Dll名称.</value>
        public string dllName { get; set; }

        /// <summary>
        /// Gets or sets the Class名称.
        /// </summary>
        /// <value>The Class名称.</value>
        public string className { get; set; }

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
