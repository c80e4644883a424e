using System.Drawing;
using System.Windows.Forms;

namespace BaseDataModule
{
    /// <summary>
    /// 窗体按钮（样式由设计器设置）
    /// </summary>
    public class LhParenButton : Button
    {
        public LhParenButton()
        {
            // 设计器只设白色文字（底图为透明占位），底色取设计器所设的边框绿色
            this.BackColor = Color.FromArgb(17, 207, 93);
        }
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
