using System.Windows.Forms;

namespace BraroVel.Windows.Controls
{
    /// <summary>
    /// 可点击的文字标签（作按钮用）
    /// </summary>
    public class LhLabel : Label
    {
    }
}
