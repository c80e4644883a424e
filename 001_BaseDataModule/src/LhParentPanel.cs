using System.Windows.Forms;

namespace BaseDataModule
{
    /// <summary>
    /// 窗体内容面板（样式由设计器设置）
    /// </summary>
    public class LhParentPanel : Panel
    {
    }
}

namespace MisaFen
{
    /// <summary>
    /// 部分设计器以MisaFen.LhParentPanel创建，与BaseDataModule.LhParentPanel为同一面板
    /// </summary>
    public class LhParentPanel : BaseDataModule.LhParentPanel
    {
    }
}
