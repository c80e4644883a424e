namespace MisaFen
{
    /// <summary>
    ///LHMessage 的摘要。
    /// </summary>
    public class LHMessage
    {

        /// <summary>
        /// Gets or sets the 发送者Id.
        /// </summary>
        /// <value>The 发送者Id.</value>
        public string sendId { get; set; }

        /// <summary>
        /// Gets or sets the 发送时间.
        /// </summary>
        /// <value>The 发送时间.</value>
        public string sendTm { get; set; }

        /// <summary>
        /// Gets or sets the 发送者名称.
        /// </summary>
        /// <value>The 发送者名称.</value>
        public string sendName { get; set; }

        /// <summary>
        /// Gets or sets the 接受者Id.
        /// </summary>
        /// <value>The 接受者Id.</value>
        public string receiveId { get; set; }

        /// <summary>
        /// Gets or sets the 接受者名称.
        /// </summary>
        /// <value>The 接受者名称.</value>
        public string receiveName { get; set; }

        /// <summary>
        /// Gets or sets the ContentType.
        /// </summary>
        /// <value>The ContentType.</value>
        public string contentType { get; set; }

        /// <summary>
        /// Gets or sets the MessageType.
        /// </summary>
        /// <value>The MessageType.</value>
        public string messageType { get; set; }

        /// <summary>
        /// Gets or sets the MessageText.
        /// </summary>
        /// <value>The MessageText.</value>
        public string messageContent { get; set; }

        /// <summary>
        /// Gets or sets the 消息状态.
        /// </summary>
        /// <value>The 消息状态.</value>
        public string messageState { get; set; }

        /// <summary>
        /// Gets or sets the 消息序号.
        /// </summary>
        /// <value>The 消息序号.</value>
        public int messageIndex { get; set; }

    }
}
