namespace BaseDataModule
{
    /// <summary>
    /// 本模块窗体的父窗体即ObdaTor的LhParentForm（标题栏、关闭按钮、边框）
    /// </summary>
    public class LhParentForm : ObdaTor.LhParentForm
    {
    }

    /// <summary>
    /// 本模块的通用工具即ObdaTor的CommonUtils
    /// </summary>
    public class CommonUtils : ObdaTor.CommonUtils
    {
    }
}
