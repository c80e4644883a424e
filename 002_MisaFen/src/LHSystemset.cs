namespace MisaFen
{
    /// <summary>
    /// Every setting is a string, flags included. showGPSFlg, demo and alongBss have to be compared
    /// as text. zrqShowLevel must be parsed before any numeric comparison. loginUserList packs a
    /// whole list into one string, and splitting it is left to the caller.
    /// </summary>
    public class LHSystemset
    {


        /// <summary>
        /// Gets or sets the Adcd.
        /// </summary>
        /// <value>The Adcd.</value>
        public string adcd { get; set; }

        /// <summary>
        /// Gets or sets the 行政级别.
        /// </summary>
        /// <value>The 行政级别.</value>
        public string xzjb { get; set; }

        /// <summary>
        /// Gets or sets the 名称.
        /// </summary>
        /// <value>The 名称.</value>
        public string name { get; set; }

        /// <summary>
        /// Gets or sets the 登陆用户名.
        /// </summary>
        /// <value>The 登陆用户名.</value>
        public string loginName { get; set; }

        /// <summary>
        /// Gets or sets the 单位.
        /// </summary>
        /// <value>The 单位.</value>
        public string unit { get; set; }

        /// <summary>
        /// Gets or sets the 工程名称.
        /// </summary>
        /// <value>The 工程名称.</value>
        public string projectName { get; set; }

        /// <summary>
        /// Gets or sets the 初始化外部命令.
        /// </summary>
        /// <value>The 初始化外部命令.</value>
        public string initExtend { get; set; }

        /// <summary>
        /// Gets or sets the 登陆用户列表.
        /// </summary>
        /// <value>The 登陆用户列表.</value>
        public string loginUserList { get; set; }

        /// <summary>
        /// Gets or sets the 当前版本.
        /// </summary>
        /// <value>The 当前版本.</value>
        public string currentVersion { get; set; }

        /// <summary>
        /// Gets or sets the GoogleIP.
        /// </summary>
        /// <value>The GoogleIP.</value>
        public string googleIP { get; set; }

        /// <summary>
        /// Gets or sets the 软件Id.
        /// </summary>
        /// <value>The 软件Id.</value>
        public string softID { get; set; }

        /// <summary>
        /// Gets or sets the 显示GPS标志.
        /// </summary>
        /// <value>The 显示GPS标志.</value>
        public string showGPSFlg { get; set; }

        /// <summary>
        /// Gets or sets the 火警等级图层.
        /// </summary>
        /// <value>The 火警等级图层.</value>
        public string fireGradeLayer { get; set; }

        /// <summary>
        /// Gets or sets the 气象图层.
        /// </summary>
        /// <value>The 气象图层.</value>
        public string weatherLayer { get; set; }

        /// <summary>
        /// Gets or sets the 台风图层.
        /// </summary>
        /// <value>The 台风图层.</value>
        public string zrqLayer { get; set; }

        /// <summary>
        /// Gets or sets the 台风层显示级别.
        /// </summary>
        /// <value>The 台风层显示级别.</value>
        public string zrqShowLevel { get; set; }

        /// <summary>
        /// Gets or sets the MachineId.
        /// </summary>
        /// <value>The MachineId.</value>
        public string machineID { get; set; }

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
        /// Gets or sets the 随业务更新.
        /// </summary>
        /// <value>The 随业务更新.</value>
        public string alongBss { get; set; }

        /// <summary>
        /// Gets or sets the 工程类型.
        /// </summary>
        /// <value>The 工程类型.</value>
        public string projectType { get; set; }

        /// <summary>
        /// Gets or sets the 演示数据.
        /// </summary>
        /// <value>The 演示数据.</value>
        public string demo { get; set; }

        /// <summary>
        /// Gets or sets the 演示数据SoftId.
        /// </summary>
        /// <value>The 演示数据SoftId.</value>
        public string demoSoftID { get; set; }

    }
}
