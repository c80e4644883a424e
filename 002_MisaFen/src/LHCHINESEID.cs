namespace MisaFen
{
    /// <summary>
    /// Composite key of four strings. Equals and GetHashCode are not overridden, so two instances
    /// with the same values are different dictionary keys.
    /// </summary>
    public class LhchineseId
    {


        /// <summary>
        /// Gets or sets the 工程Id.
        /// </summary>
        /// <value>The 工程Id.</value>
        public string projectId { get; set; }

        /// <summary>
        /// Gets or sets the 表名称.
        /// </summary>
        /// <value>The 表名称.</value>
        public string tablesName { get; set; }

        /// <summary>
        /// Gets or sets the 字段名称.
        /// </summary>
        /// <value>The 字段名称.</value>
        public string fieldsName { get; set; }

        /// <summary>
        /// Gets or sets the 数据类.
        /// </summary>
        /// <value>The 数据类.</value>
        public string datasType { get; set; }

       }
}
