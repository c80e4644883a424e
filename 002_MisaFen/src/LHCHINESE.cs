namespace MisaFen
{
    /// <summary>
    /// One row describes one field of a table. It is identified by the LhchineseId composite in id.
    /// The flags and sort are strings, so ordering by sort as text puts "10" before "9" unless it
    /// is parsed first.
    /// </summary>
    public class LHChinese
    {

        /// <summary>
        /// Gets or sets the CLassPK.
        /// </summary>
        /// <value>The CLassPK.</value>
        public LhchineseId id { get; set; }

        /// <summary>
        /// Gets or sets the 中文名称.
        /// </summary>
        /// <value>The 中文名称.</value>
        public string chineseName { get; set; }

        /// <summary>
        /// Gets or sets the 格式类型.
        /// </summary>
        /// <value>The 格式类型.</value>
        public string fieldsType { get; set; }

        /// <summary>
        /// Gets or sets the MJ关联项.
        /// </summary>
        /// <value>The MJ关联项.</value>
        public string mjData { get; set; }

        /// <summary>
        /// Gets or sets the 列表显示.
        /// </summary>
        /// <value>The 列表显示.</value>
        public string showFlg { get; set; }

        /// <summary>
        /// Gets or sets the 修改显示.
        /// </summary>
        /// <value>The 修改显示.</value>
        public string editFlg { get; set; }

        /// <summary>
        /// Gets or sets the 排序.
        /// </summary>
        /// <value>The 排序.</value>
        public string sort { get; set; }

        /// <summary>
        /// Gets or sets the 必填项.
        /// </summary>
        /// <value>The 必填项.</value>
        public string mustValues { get; set; }

        /// <summary>
        /// Gets or sets the 是否密码.
        /// </summary>
        /// <value>The 是否密码.</value>
        public string isPasswords { get; set; }

        /// <summary>
        /// Gets or sets the 标签附加值.
        /// </summary>
        /// <value>The 标签附加值.</value>
        public string attachLab { get; set; }

        /// <summary>
        /// Gets or sets the 提示标签.
        /// </summary>
        /// <value>The 提示标签.</value>
        public string promptLab { get; set; }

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
