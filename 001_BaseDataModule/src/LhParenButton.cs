using System.Windows.Forms;

namespace BaseDataModule
{
    /// <summary>
    /// 窗体按钮（样式由设计器设置）
    /// </summary>
    public class LhParenButton : Button
    {
    }
}

namespace MisaFen
{
    /// <summary>
    /// 部分设计器以MisaFen.LhParenButton创建，与BaseDataModule.LhParenButton为同一按钮
    /// </summary>
    public class LhParenButton : BaseDataModule.LhParenButton
    {
    }
}
