namespace MisaFen
{
    /// <summary>
    /// Keyed by projectId plus adcd through LhsoftveradcdId. downloadLevel is text and needs
    /// parsing before any numeric comparison.
    /// </summary>
    public class LHSoftVerAdcd
    {

        /// <summary>
        /// Gets or sets the CLassPK.
        /// </summary>
        /// <value>The CLassPK.</value>
        public LhsoftveradcdId id { get; set; }

        /// <summary>
        /// Gets or sets the 名称.
        /// </summary>
        /// <value>The 名称.</value>
        public string name { get; set; }

        /// <summary>
        /// Gets or sets the 下载级别.
        /// </summary>
        /// <value>The 下载级别.</value>
        public string downloadLevel { get; set; }

        /// <summary>
        /// Gets or sets the 备注.
        /// </summary>
        /// <value>The 备注.</value>
        public string remark { get; set; }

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
