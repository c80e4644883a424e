using System.Collections.Generic;

namespace MisaFen
{
    /// <summary>
    /// Modules form a tree held three ways: parentId, parentObject and sunObject. Whoever builds
    /// the tree must keep all three consistent. sunObject stays null until assigned. Because parent
    /// and children point at each other, a walk that follows both links loops forever. Width,
    /// height and flags are strings and need parsing.
    /// </summary>
    public class LHModule
    {

        /// <summary>
        /// Gets or sets the 模块Id.
        /// </summary>
        /// <value>The 模块Id.</value>
        public string moduleId { get; set; }

        /// <summary>
        /// Gets or sets the 父模块Id.
        /// </summary>
        /// <value>The 父模块Id.</value>
        public string parentId { get; set; }

        /// <summary>
        /// Gets or sets the 工程Id.
        /// </summary>
        /// <value>The 工程Id.</value>
        public string projectId { get; set; }

        /// <summary>
        /// Gets or sets the 模块名称.
        /// </summary>
        /// <value>The 模块名称.</value>
        public string moduleName { get; set; }

        /// <summary>
        /// Gets or sets the 排序.
        /// </summary>
        /// <value>The 排序.</value>
        public string sort { get; set; }

        /// <summary>
        /// Gets or sets the 开启时子窗体初始化.
        /// </summary>
        /// <value>The 开启时子窗体初始化.</value>
        public string subInitOpenFlg { get; set; }

        /// <summary>
        /// Gets or sets the 点击类型.
        /// </summary>
        /// <value>The 点击类型.</value>
        public string clickType { get; set; }

        /// <summary>
        /// Gets or sets the 初始化安全状态.
        /// </summary>
        /// <value>The 初始化安全状态.</value>
        public string initScreenStates { get; set; }

        /// <summary>
        /// Gets or sets the 提示Key.
        /// </summary>
        /// <value>The 提示Key.</value>
        public string promptKey { get; set; }

        /// <summary>
        /// Gets or sets the 资源Id.
        /// </summary>
        /// <value>The 资源Id.</value>
        public string sourceId { get; set; }

        /// <summary>
        /// Gets or sets the Url.
        /// </summary>
        /// <value>The Url.</value>
        public string url { get; set; }

        /// <summary>
        /// Gets or sets the Url类型.
        /// </summary>
        /// <value>The Url类型.</value>
        public string urlType { get; set; }

        /// <summary>
        /// Gets or sets the 模块布局.
        /// </summary>
        /// <value>The 模块布局.</value>
        public string moduleLayout { get; set; }

        /// <summary>
        /// Gets or sets the 模块宽度.
        /// </summary>
        /// <value>The 模块宽度.</value>
        public string moduleWidth { get; set; }

        /// <summary>
        /// Gets or sets the 模块高度.
        /// </summary>
        /// <value>The 模块高度.</value>
        public string moduleHeight { get; set; }

        /// <summary>
        /// Gets or sets the 演示模式.
        /// </summary>
        /// <value>The 演示模式.</value>
        public string contractFlg { get; set; }

        /// <summary>
        /// Gets or sets the 演示模式宽度.
        /// </summary>
        /// <value>The 演示模式宽度.</value>
        public string contractWidth { get; set; }

        /// <summary>
        /// Gets or sets the Dll名称.
        /// </summary>
        /// <value>The Dll名称.</value>
        public string dllName { get; set; }

        /// <summary>
        /// Gets or sets the Class名称.
        /// </summary>
        /// <value>The Class名称.</value>
        public string className { get; set; }

        /// <summary>
        /// Gets or sets the 系统标题附加内容.
        /// </summary>
        /// <value>The 系统标题附加内容.</value>
        public string systemTitleAttach { get; set; }

        /// <summary>
        /// Gets or sets the 是否生成目录.
        /// </summary>
        /// <value>The 是否生成目录.</value>
        public string createMenuFlg { get; set; }

        /// <summary>
        /// Gets or sets the 生成目录打开方式.
        /// </summary>
        /// <value>The 生成目录打开方式.</value>
        public string target { get; set; }

        /// <summary>
        /// Gets or sets the 单点登陆网站Pid.
        /// </summary>
        /// <value>The 单点登陆网站Pid.</value>
        public string singleLoginPid { get; set; }

        /// <summary>
        /// Gets or sets the 删除标记.
        /// </summary>
        /// <value>The 删除标记.</value>
        public string delFlg { get; set; }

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

        /// <summary>
        /// Gets or sets the 父对象.
        /// </summary>
        /// <value>The 父对象.</value>
        public LHModule parentObject { get; set; }

        /// <summary>
        /// Gets or sets the 子对象.
        /// </summary>
        /// <value>The 子对象.</value>
        public List<LHModule> sunObject { get; set; }

    }
}
