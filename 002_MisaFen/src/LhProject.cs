namespace MisaFen
{
    /// <summary>
    /// One project's whole configuration as strings. Each server address (install, power, GPS
    /// upload, GIS upload, search, weather, business, backup) is a separate member, and none are
    /// validated or defaulted here. Flags such as registMachineFlg, manualAuthFlg, issueFlg,
    /// alongBss and delFlg are text and must be compared as text. dbminLevel and sort need parsing
    /// before any numeric comparison. createTm and modifytm keep whatever date format the producer
    /// wrote. msgKey, msgSecret and dbkey are plain string properties with no special handling
    /// here. plugin is one string even if it stands for several plugins.
    /// </summary>
    public class LHProject
    {

        /// <summary>
        /// Gets or sets the 工程Id.
        /// </summary>
        /// <value>The 工程Id.</value>
        public string projectId { get; set; }

        /// <summary>
        /// Gets or sets the 工程名称.
        /// </summary>
        /// <value>The 工程名称.</value>
        public string projectName { get; set; }

        /// <summary>
        /// Gets or sets the 工程类型.
        /// </summary>
        /// <value>The 工程类型.</value>
        public string projectType { get; set; }

        /// <summary>
        /// Gets or sets the 资源Id.
        /// </summary>
        /// <value>The 资源Id.</value>
        public string sourceId { get; set; }

        /// <summary>
        /// Gets or sets the 排序分类.
        /// </summary>
        /// <value>The 排序分类.</value>
        public string sort { get; set; }

        /// <summary>
        /// Gets or sets the 下载地址Key.
        /// </summary>
        /// <value>The 下载地址Key.</value>
        public string downloadKey { get; set; }

        /// <summary>
        /// Gets or sets the DBKEY.
        /// </summary>
        /// <value>The DBKEY.</value>
        public string dbkey { get; set; }

        /// <summary>
        /// Gets or sets the DB类型.
        /// </summary>
        /// <value>The DB类型.</value>
        public string dbtype { get; set; }

        /// <summary>
        /// Gets or sets the 最小更新级别.
        /// </summary>
        /// <value>The 最小更新级别.</value>
        public string dbminLevel { get; set; }

        /// <summary>
        /// Gets or sets the 辅助升级工具名称.
        /// </summary>
        /// <value>The 辅助升级工具名称.</value>
        public string syncExeName { get; set; }

        /// <summary>
        /// Gets or sets the 辅助升级工具路径.
        /// </summary>
        /// <value>The 辅助升级工具路径.</value>
        public string exePath { get; set; }

        /// <summary>
        /// Gets or sets the Remark.
        /// </summary>
        /// <value>The Remark.</value>
        public string remark { get; set; }

        /// <summary>
        /// Gets or sets the 强制绑定机器.
        /// </summary>
        /// <value>The 强制绑定机器.</value>
        public string registMachineFlg { get; set; }

        /// <summary>
        /// Gets or sets the 手工认证标志.
        /// </summary>
        /// <value>The 手工认证标志.</value>
        public string manualAuthFlg { get; set; }

        /// <summary>
        /// Gets or sets the 登陆方式.
        /// </summary>
        /// <value>The 登陆方式.</value>
        public string loginType { get; set; }

        /// <summary>
        /// Gets or sets the 登陆界面显示方式.
        /// </summary>
        /// <value>The 登陆界面显示方式.</value>
        public string loginStyleId { get; set; }

        /// <summary>
        /// Gets or sets the 登陆界面显示方式参数.
        /// </summary>
        /// <value>The 登陆界面显示方式参数.</value>
        public string loginStyleArgs { get; set; }

        /// <summary>
        /// Gets or sets the 安装ServerUrl.
        /// </summary>
        /// <value>The 安装ServerUrl.</value>
        public string serverForInstall { get; set; }

        /// <summary>
        /// Gets or sets the 权限ServerUrl.
        /// </summary>
        /// <value>The 权限ServerUrl.</value>
        public string serverForPower { get; set; }

        /// <summary>
        /// Gets or sets the 上传GPSServerUrl.
        /// </summary>
        /// <value>The 上传GPSServerUrl.</value>
        public string serverForGpsupload { get; set; }

        /// <summary>
        /// Gets or sets the 上传GISServerUrl.
        /// </summary>
        /// <value>The 上传GISServerUrl.</value>
        public string serverForGisupload { get; set; }

        /// <summary>
        /// Gets or sets the 查询ServerUrl.
        /// </summary>
        /// <value>The 查询ServerUrl.</value>
        public string serverForSearch { get; set; }

        /// <summary>
        /// Gets or sets the 气象ServerUrl.
        /// </summary>
        /// <value>The 气象ServerUrl.</value>
        public string serverForWeather { get; set; }

        /// <summary>
        /// Gets or sets the 业务ServerUrl.
        /// </summary>
        /// <value>The 业务ServerUrl.</value>
        public string serverForBusiness { get; set; }

        /// <summary>
        /// Gets or sets the 备份ServerUrl.
        /// </summary>
        /// <value>The 备份ServerUrl.</value>
        public string serverForBackup { get; set; }

        /// <summary>
        /// Gets or sets the 插件.
        /// </summary>
        /// <value>The 插件.</value>
        public string plugin { get; set; }

        /// <summary>
        /// Gets or sets the 删除标记.
        /// </summary>
        /// <value>The 删除标记.</value>
        public string delFlg { get; set; }

        /// <summary>
        /// Gets or sets the 是否随业务密码同步.
        /// </summary>
        /// <value>The 是否随业务密码同步.</value>
        public string alongBss { get; set; }

        /// <summary>
        /// Gets or sets the 创建人.
        /// </summary>
        /// <value>The 创建人.</value>
        public string createPerson { get; set; }

        /// <summary>
        /// Gets or sets the 创建人Id.
        /// </summary>
        /// <value>The 创建人Id.</value>
        public string createPersonId { get; set; }

        /// <summary>
        /// Gets or sets the 创建人电话.
        /// </summary>
        /// <value>The 创建人电话.</value>
        public string createPersonPhone { get; set; }

        /// <summary>
        /// Gets or sets the 创建时间.
        /// </summary>
        /// <value>The 创建时间.</value>
        public string createTm { get; set; }

        /// <summary>
        /// Gets or sets the 创建单位.
        /// </summary>
        /// <value>The 创建单位.</value>
        public string createUnit { get; set; }

        /// <summary>
        /// Gets or sets the 注册默认角色.
        /// </summary>
        /// <value>The 注册默认角色.</value>
        public string registDefaultRole { get; set; }

        /// <summary>
        /// Gets or sets the 是否发布.
        /// </summary>
        /// <value>The 是否发布.</value>
        public string issueFlg { get; set; }

        /// <summary>
        /// Gets or sets the 消息Key.
        /// </summary>
        /// <value>The 消息Key.</value>
        public string msgKey { get; set; }

        /// <summary>
        /// Gets or sets the 消息Secret.
        /// </summary>
        /// <value>The 消息Secret.</value>
        public string msgSecret { get; set; }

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
