namespace MisaFen
{
    /// <summary>
    /// count and used are strings, so remaining capacity needs parsing: count "50" and used "12"
    /// leave 38. Nothing here keeps used at or below count. validaty and the power times are
    /// strings in whatever format the producer wrote.
    /// </summary>
    public class LHLicense
    {

        /// <summary>
        /// Gets or sets the CLassPK.
        /// </summary>
        /// <value>The CLassPK.</value>
        public LHLicenseId id { get; set; }

        /// <summary>
        /// Gets or sets the 授权类型.
        /// </summary>
        /// <value>The 授权类型.</value>
        public string licenseType { get; set; }

        /// <summary>
        /// Gets or sets the 总数.
        /// </summary>
        /// <value>The 总数.</value>
        public string count { get; set; }

        /// <summary>
        /// Gets or sets the 已授权数.
        /// </summary>
        /// <value>The 已授权数.</value>
        public string used { get; set; }

        /// <summary>
        /// Gets or sets the 有效期.
        /// </summary>
        /// <value>The 有效期.</value>
        public string validaty { get; set; }

        /// <summary>
        /// Gets or sets the 允许分配下级.
        /// </summary>
        /// <value>The 允许分配下级.</value>
        public string subFlg { get; set; }

        /// <summary>
        /// Gets or sets the 备注.
        /// </summary>
        /// <value>The 备注.</value>
        public string remark { get; set; }

        /// <summary>
        /// Gets or sets the 合同编号.
        /// </summary>
        /// <value>The 合同编号.</value>
        public string contractNo { get; set; }

        /// <summary>
        /// Gets or sets the 合同名称.
        /// </summary>
        /// <value>The 合同名称.</value>
        public string contractName { get; set; }

        /// <summary>
        /// Gets or sets the 合同数量.
        /// </summary>
        /// <value>The 合同数量.</value>
        public string contractCount { get; set; }

        /// <summary>
        /// Gets or sets the 合同开始时间.
        /// </summary>
        /// <value>The 合同开始时间.</value>
        public string powerBeginTime { get; set; }

        /// <summary>
        /// Gets or sets the 合同结束时间.
        /// </summary>
        /// <value>The 合同结束时间.</value>
        public string powerEndTime { get; set; }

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
