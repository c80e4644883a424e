using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BaseDataModule
{
    /// <summary>
    /// 自绘下拉框：设计器设为OwnerDrawFixed，由此绘制各项文字
    /// </summary>
    public class LhComboBox : ComboBox
    {
        public LhComboBox()
        {
        }

        public LhComboBox(IContainer container)
        {
            container.Add(this);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0)
            {
                TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), e.Font, e.Bounds, e.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }
}
