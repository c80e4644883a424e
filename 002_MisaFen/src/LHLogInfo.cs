namespace MisaFen
{
    /// <summary>
    /// Times are strings, while ids, status values and counts are int and positions are double.
    /// Unset value-type members stay 0, so a latitude and longitude of 0.0 cannot be told apart
    /// from a missing fix, and battery 0 looks the same as unknown. writetm is a public field, not
    /// a property, so any binder or serializer that reads only properties skips it.
    /// UploadToCenterObject sends a list of these as record.
    /// </summary>
    public class LHLogInfo
    {


        /// <summary>
        /// Gets or sets the 记录时间.
        /// </summary>
        /// <value>The 记录时间.</value>
        public string writetm;

        /// <summary>
        /// Gets or sets the 记录时间.
        /// </summary>
        /// <value>The 记录时间.</value>
        public string tm { get; set; }

        /// <summary>
        /// Gets or sets the TerminalId.
        /// </summary>
        /// <value>The TerminalId.</value>
        public int gpsID { get; set; }

        /// <summary>
        /// Gets or sets the 经度.
        /// </summary>
        /// <value>The 经度.</value>
        public double longitude { get; set; }

        /// <summary>
        /// Gets or sets the 纬度.
        /// </summary>
        /// <value>The 纬度.</value>
        public double latitude { get; set; }

        /// <summary>
        /// Gets or sets the 多媒体类型.
        /// </summary>
        /// <value>The 多媒体类型.</value>
        public int multiType { get; set; }

        /// <summary>
        /// Gets or sets the 多媒体标题.
        /// </summary>
        /// <value>The 多媒体标题.</value>
        public string multiTitle { get; set; }

        /// <summary>
        /// Gets or sets the 备注.
        /// </summary>
        /// <value>The 备注.</value>
        public string multiRemark { get; set; }

        /// <summary>
        /// Gets or sets the 越界标识.
        /// </summary>
        /// <value>The 越界标识.</value>
        public int outBorderFlg { get; set; }

        /// <summary>
        /// Gets or sets the 视频路径.
        /// </summary>
        /// <value>The 视频路径.</value>
        public string multiPath { get; set; }

        /// <summary>
        /// Gets or sets the 状态.
        /// </summary>
        /// <value>The 状态.</value>
        public int status { get; set; }

        /// <summary>
        /// Gets or sets the Adcd.
        /// </summary>
        /// <value>The Adcd.</value>
        public string adcd { get; set; }

        /// <summary>
        /// Gets or sets the 信噪比.
        /// </summary>
        /// <value>The 信噪比.</value>
        public double snr { get; set; }

        /// <summary>
        /// Gets or sets the 精度.
        /// </summary>
        /// <value>The 精度.</value>
        public double acc { get; set; }

        /// <summary>
        /// Gets or sets the 定位上传.
        /// </summary>
        /// <value>The 定位上传.</value>
        public int usesatellite { get; set; }

        /// <summary>
        /// Gets or sets the 可视卫星数.
        /// </summary>
        /// <value>The 可视卫星数.</value>
        public int visiblesatellite { get; set; }

        /// <summary>
        /// Gets or sets the 定位状态.
        /// </summary>
        /// <value>The 定位状态.</value>
        public int locationStatus { get; set; }

        /// <summary>
        /// Gets or sets the 工作状态.
        /// </summary>
        /// <value>The 工作状态.</value>
        public string workFor { get; set; }

        /// <summary>
        /// Gets or sets the 责任人.
        /// </summary>
        /// <value>The 责任人.</value>
        public string roleID { get; set; }

        /// <summary>
        /// Gets or sets the 系统Id.
        /// </summary>
        /// <value>The 系统Id.</value>
        public string sysID { get; set; }

        /// <summary>
        /// Gets or sets the 电池.
        /// </summary>
        /// <value>The 电池.</value>
        public int battery { get; set; }

        /// <summary>
        /// Gets or sets the 网络状态.
        /// </summary>
        /// <value>The 网络状态.</value>
        public string netState { get; set; }

        /// <summary>
        /// Gets or sets the 电话状态.
        /// </summary>
        /// <value>The 电话状态.</value>
        public string phoneState { get; set; }

        /// <summary>
        /// Gets or sets the 路径.
        /// </summary>
        /// <value>The 路径.</value>
        public string filePath { get; set; }

        /// <summary>
        /// Gets or sets the 责任人.
        /// </summary>
        /// <value>The 责任人.</value>
        public string owner { get; set; }

        /// <summary>
        /// Gets or sets the 责任人电话.
        /// </summary>
        /// <value>The 责任人电话.</value>
        public string ownerPhone { get; set; }

        /// <summary>
        /// Gets or sets the 设备类型.
        /// </summary>
        /// <value>The 设备类型.</value>
        public string gpsType { get; set; }

        /// <summary>
        /// Gets or sets the 备注.
        /// </summary>
        /// <value>The 备注.</value>
        public string remark { get; set; }

        /// <summary>
        /// Gets or sets the Ver.
        /// </summary>
        /// <value>The Ver.</value>
        public string ver { get; set; }

       }
}
