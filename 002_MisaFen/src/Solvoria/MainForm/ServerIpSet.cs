using System;
using System.Drawing;
using System.Windows.Forms;
using MisaFen;

namespace Solvoria.MainForm
{
    /// <summary>
    /// 设置中心服务器地址（IP:端口），保存到lhproject的各服务器字段
    /// </summary>
    public class ServerIpSet : Form
    {
        private TextBox txtServer = new TextBox();
        private Button btnSave = new Button();

        /// <param name="editFlg">true时显示当前已设置的地址</param>
        public ServerIpSet(bool editFlg)
        {
            this.Text = "服务器设置";
            this.ClientSize = new Size(360, 110);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            Label labServer = new Label();
            labServer.Text = "服务器地址：";
            labServer.SetBounds(20, 28, 90, 22);
            this.txtServer.SetBounds(110, 25, 220, 22);
            if (editFlg && StaticUtil.lhproject != null)
            {
                this.txtServer.Text = StaticUtil.lhproject.serverForInstall;
            }
            this.btnSave.Text = "保存";
            this.btnSave.SetBounds(255, 65, 75, 25);
            this.btnSave.Click += new EventHandler(btnSave_Click);
            this.AcceptButton = this.btnSave;
            this.Controls.AddRange(new Control[] { labServer, this.txtServer, this.btnSave });
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            string server = this.txtServer.Text.Trim();
            if (server.Length == 0)
            {
                MessageBox.Show("请输入服务器地址！", "系统提示");
                return;
            }
            LHProject project = StaticUtil.lhproject;
            project.serverForInstall = server;
            project.serverForPower = server;
            project.serverForSearch = server;
            project.serverForGisupload = server;
            project.serverForGpsupload = server;
            if (!LHSql.SaveInstanceToDB(project, "lhproject", "projectId"))
            {
                MessageBox.Show("保存服务器地址失败！", "系统提示");
                return;
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
