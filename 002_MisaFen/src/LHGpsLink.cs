namespace MisaFen
{
    /// <summary>
    ///LHGpsLink 的摘要。
    /// </summary>
    public class LHGpsLink
    {

        /// <summary>
        /// Gets or sets the LinkId.
        /// </summary>
        /// <value>The LinkId.</value>
        public string linkId { get; set; }

        /// <summary>
        /// Gets or sets the TerminalId.
        /// </summary>
        /// <value>The TerminalId.</value>
        public string gpsId { get; set; }

        /// <summary>
        /// Gets or sets the 类型.
        /// </summary>
        /// <value>The 类型.</value>
        public string type { get; set; }

        /// <summary>
        /// Gets or sets the 插件类型.
        /// </summary>
        /// <value>The 插件类型.</value>
        public string pluginType { get; set; }

        /// <summary>
        /// Gets or sets the IP.
        /// </summary>
        /// <value>The IP.</value>
        public string remoteIp { get; set; }

        /// <summary>
        /// Gets or sets the 通道.
        /// </summary>
        /// <value>The 通道.</value>
        public string channel { get; set; }

        /// <summary>
        /// Gets or sets the 端口.
        /// </summary>
        /// <value>The 端口.</value>
        public string port { get; set; }

        /// <summary>
        /// Gets or sets the UserId.
        /// </summary>
        /// <value>The UserId.</value>
        public string userid { get; set; }

        /// <summary>
        /// Gets or sets the Password.
        /// </summary>
        /// <value>The Password.</value>
        public string password { get; set; }

        /// <summary>
        /// Gets or sets the ModifyUserId.
        /// </summary>
        /// <value>The ModifyUserId.</value>
        public string modifyUserId { get; set; }

        /// <summary>
        /// Gets or sets the ModifyUserName.
        /// </summary>
        /// <value>The ModifyUserName.</value>
        public string modifyUserName { get; set; }

        /// <summary>
        /// Gets or sets the Modifytm.
        /// </summary>
        /// <value>The Modifytm.</value>
        public string modifytm { get; set; }
    }
}
