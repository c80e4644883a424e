namespace MisaFen
{
    /// <summary>
    /// The 32-bit and 64-bit download addresses are separate, and choosing one is up to the caller.
    /// sort and downloadFlg are text.
    /// </summary>
    public class LHPlugin
    {

        /// <summary>
        /// Gets or sets the 插件Id.
        /// </summary>
        /// <value>The 插件Id.</value>
        public string pluginId { get; set; }

        /// <summary>
        /// Gets or sets the 插件名称.
        /// </summary>
        /// <value>The 插件名称.</value>
        public string pluginName { get; set; }

        /// <summary>
        /// Gets or sets the 32位下载地址.
        /// </summary>
        /// <value>The 32位下载地址.</value>
        public string download32url { get; set; }

        /// <summary>
        /// Gets or sets the 64位置下载地址.
        /// </summary>
        /// <value>The 64位置下载地址.</value>
        public string download64url { get; set; }

        /// <summary>
        /// Gets or sets the 运行方式.
        /// </summary>
        /// <value>The 运行方式.</value>
        public string runType { get; set; }

        /// <summary>
        /// Gets or sets the 下载标记.
        /// </summary>
        /// <value>The 下载标记.</value>
        public string downloadFlg { get; set; }

        /// <summary>
        /// Gets or sets the 排序.
        /// </summary>
        /// <value>The 排序.</value>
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
