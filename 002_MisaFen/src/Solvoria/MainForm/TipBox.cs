using System.Drawing;
using System.Windows.Forms;

namespace Solvoria.MainForm
{
    /// <summary>
    /// 提示框：标题为提示原因，内容为授权信息
    /// </summary>
    public class TipBox : Form
    {
        private Label labTitle = new Label();
        private Label labContent = new Label();
        private Button btnOk = new Button();

        public TipBox()
        {
            this.Text = "系统提示";
            this.ClientSize = new Size(460, 150);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.labTitle.SetBounds(20, 20, 420, 30);
            this.labTitle.Font = new Font(this.Font.FontFamily, 11, FontStyle.Bold);
            this.labTitle.ForeColor = Color.Red;
            this.labContent.SetBounds(20, 60, 420, 40);
            this.btnOk.Text = "确定";
            this.btnOk.SetBounds(365, 110, 75, 25);
            this.btnOk.DialogResult = DialogResult.OK;
            this.AcceptButton = this.btnOk;
            this.Controls.AddRange(new Control[] { this.labTitle, this.labContent, this.btnOk });
        }

        public void setContent(string content)
        {
            this.labContent.Text = content;
        }

        public void SetTitle(string title)
        {
            this.labTitle.Text = title;
        }
    }
}
