namespace MisaFen
{
    /// <summary>
    /// Keyed by the LhpowerId composite of project, app, role and adcd. modulesPower is a single
    /// string, not a list, so callers must split it.
    /// </summary>
    public class LHPower
    {

        /// <summary>
        /// Gets or sets the CLassPK.
        /// </summary>
        /// <value>The CLassPK.</value>
        public LhpowerId id { get; set; }

        /// <summary>
        /// Gets or sets the 模块Id.
        /// </summary>
        /// <value>The 模块Id.</value>
        public string moduleId { get; set; }

        /// <summary>
        /// Gets or sets the 主显示区风格Id.
        /// </summary>
        /// <value>The 主显示区风格Id.</value>
        public string mainStyleId { get; set; }

        /// <summary>
        /// Gets or sets the 主显示区风格参数.
        /// </summary>
        /// <value>The 主显示区风格参数.</value>
        public string mainStyleArgs { get; set; }

        /// <summary>
        /// Gets or sets the 工程模块标题.
        /// </summary>
        /// <value>The 工程模块标题.</value>
        public string projectTitle { get; set; }

        /// <summary>
        /// Gets or sets the 模块权限.
        /// </summary>
        /// <value>The 模块权限.</value>
        public string modulesPower { get; set; }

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

       }
}
