namespace MisaFen
{
    /// <summary>
    /// Keyed by gpsId plus projectId through LhgpspowerId. The role, group, app and terminal lists
    /// are each one string that callers must split. msgToken, msgAccid and msgName hold the same
    /// three values as codeInfo's token, accid and name.
    /// </summary>
    public class LHGpsPower
    {

        /// <summary>
        /// Gets or sets the CLassPK.
        /// </summary>
        /// <value>The CLassPK.</value>
        public LhgpspowerId id { get; set; }

        /// <summary>
        /// Gets or sets the 终端类型.
        /// </summary>
        /// <value>The 终端类型.</value>
        public string gpsType { get; set; }

        /// <summary>
        /// Gets or sets the Adcd.
        /// </summary>
        /// <value>The Adcd.</value>
        public string adcd { get; set; }

        /// <summary>
        /// Gets or sets the Role权限.
        /// </summary>
        /// <value>The Role权限.</value>
        public string roleList { get; set; }

        /// <summary>
        /// Gets or sets the Group权限.
        /// </summary>
        /// <value>The Group权限.</value>
        public string groupList { get; set; }

        /// <summary>
        /// Gets or sets the App权限.
        /// </summary>
        /// <value>The App权限.</value>
        public string appList { get; set; }

        /// <summary>
        /// Gets or sets the Terminal权限.
        /// </summary>
        /// <value>The Terminal权限.</value>
        public string terminalList { get; set; }

        /// <summary>
        /// Gets or sets the 权限状态.
        /// </summary>
        /// <value>The 权限状态.</value>
        public string powerStatus { get; set; }

        /// <summary>
        /// Gets or sets the 消息Token.
        /// </summary>
        /// <value>The 消息Token.</value>
        public string msgToken { get; set; }

        /// <summary>
        /// Gets or sets the 消息Accid.
        /// </summary>
        /// <value>The 消息Accid.</value>
        public string msgAccid { get; set; }

        /// <summary>
        /// Gets or sets the 消息名称.
        /// </summary>
        /// <value>The 消息名称.</value>
        public string msgName { get; set; }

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
