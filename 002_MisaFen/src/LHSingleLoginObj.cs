namespace MisaFen
{
    /// <summary>
    /// password and key are plain string properties. requestMethod and loginType are free text and
    /// are not checked against any set of values here.
    /// </summary>
    public class LHSingleLoginObj
    {


        /// <summary>
        /// Gets or sets the 名称.
        /// </summary>
        /// <value>The 名称.</value>
        public string name { get; set; }

        /// <summary>
        /// Gets or sets the 登陆地址.
        /// </summary>
        /// <value>The 登陆地址.</value>
        public string loginUrl { get; set; }

        /// <summary>
        /// Gets or sets the 直接地址.
        /// </summary>
        /// <value>The 直接地址.</value>
        public string finalUrl { get; set; }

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
        public string loginType { get; set; }

        /// <summary>
        /// Gets or sets the 请求方式.
        /// </summary>
        /// <value>The 请求方式.</value>
        public string requestMethod { get; set; }

        /// <summary>
        /// Gets or sets the Key.
        /// </summary>
        /// <value>The Key.</value>
        public string key { get; set; }

    }
}
