namespace MisaFen
{
    /// <summary>
    ///LHLoginUser 的摘要。
    /// </summary>
    public class LHLoginUser
    {

        /// <summary>
        /// Gets or sets the LoginUserPk.
        /// </summary>
        /// <value>The LoginUserPk.</value>
        public LhloginuserId id { get; set; }

        /// <summary>
        /// Gets or sets the UserId.
        /// </summary>
        /// <value>The UserId.</value>
        public string userId { get; set; }

        /// <summary>
        /// Gets or sets the Password.
        /// </summary>
        /// <value>The Password.</value>
        public string password { get; set; }

        /// <summary>
        /// Gets or sets the 类型.
        /// </summary>
        /// <value>The 类型.</value>
        public string type { get; set; }

        /// <summary>
        /// Gets or sets the 登陆密钥.
        /// </summary>
        /// <value>The 登陆密钥.</value>
        public string loginkey { get; set; }

        /// <summary>
        /// Gets or sets the 成功标志.
        /// </summary>
        /// <value>The 成功标志.</value>
        public string sucFlg { get; set; }

        /// <summary>
        /// Gets or sets the 超时小时数.
        /// </summary>
        /// <value>The 超时小时数.</value>
        public string timeout { get; set; }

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
