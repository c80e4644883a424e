using System.Drawing;
using System.Windows.Forms;
using Solvoria.tools;

namespace Solvoria.LoginForm
{
    /// <summary>
    /// 开发团队标题：团队名称与团队编码
    /// </summary>
    public class DevelopTeamTitle : UserControl
    {
        private Label nameLab = new Label();
        private Label codeLab = new Label();

        public DevelopTeamTitle()
        {
            this.Margin = new Padding(0);
            this.nameLab.Dock = DockStyle.Fill;
            this.nameLab.AutoEllipsis = true;
            this.nameLab.TextAlign = ContentAlignment.MiddleLeft;
            this.nameLab.Font = new Font("微软雅黑", 10.5F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.nameLab.ForeColor = StaticMethod.labelColor;
            this.codeLab.Dock = DockStyle.Right;
            this.codeLab.AutoSize = true;
            this.codeLab.Padding = new Padding(0, 10, 5, 0);
            this.codeLab.ForeColor = SystemColors.ControlDarkDark;
            this.Controls.Add(this.nameLab);
            this.Controls.Add(this.codeLab);
        }

        /// <param name="name">团队名称</param>
        /// <param name="teamId">团队编号（lhgroup.groupId）</param>
        /// <param name="unitCode">团队编码（已解密）</param>
        public void setData(string name, string teamId, string unitCode)
        {
            this.nameLab.Text = name;
            this.Tag = teamId;
            this.codeLab.Text = "团队编码：" + unitCode;
            this.codeLab.Visible = !string.IsNullOrEmpty(unitCode);
        }
    }
}
