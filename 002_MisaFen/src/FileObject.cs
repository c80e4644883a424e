namespace MisaFen
{
    /// <summary>
    ///FileObject 的摘要。
    /// </summary>
    public class FileObject
    {

        /// <summary>
        /// Gets or sets the 文件名.
        /// </summary>
        /// <value>The 文件名.</value>
        public string fileName { get; set; }

        /// <summary>
        /// Gets or sets the 文件大小.
        /// </summary>
        /// <value>The 文件大小.</value>
        public string size { get; set; }

        /// <summary>
        /// Gets or sets the Modified时间.
        /// </summary>
        /// <value>The Modified时间.</value>
        public string modifiedTm { get; set; }

    }
}
