using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using MisaFen;
using Solvoria.tools;

namespace Solvoria.LoginForm
{
    /// <summary>
    /// 团队下的项目图标：项目信息与申请授权（SoftIcon），已授权的可下载安装或打开
    /// </summary>
    public class ProjectIcon : UserControl
    {
        private LHProject projectData;
        private SoftIcon softIcon = new SoftIcon();
        private Button openBtn = new Button();

        public ProjectIcon()
        {
            this.Size = new Size(170, 134);
            this.Margin = new Padding(3);
            this.softIcon.Location = new Point(0, 0);
            this.softIcon.saveSuccessEvent += new EventHandler(softIcon_saveSuccessEvent);
            this.openBtn.Location = new Point(6, 106);
            this.openBtn.Size = new Size(158, 24);
            this.openBtn.FlatStyle = FlatStyle.Flat;
            this.openBtn.FlatAppearance.BorderSize = 0;
            this.openBtn.BackColor = Color.FromArgb(0, 195, 127);
            this.openBtn.ForeColor = Color.White;
            this.openBtn.Click += new EventHandler(openBtn_Click);
            this.Controls.Add(this.openBtn);
            this.Controls.Add(this.softIcon);
        }

        public void setProjectData(LHProject _project)
        {
            this.projectData = _project;
            if (StaticMethod.mainForm != null)
            {
                this.softIcon.setProjectList(StaticMethod.mainForm.totalProjectList);
            }
            showStatus();
        }

        //有本机权限记录的为已申请；已授权（powerStatus=1）的显示下载安装或打开
        private void showStatus()
        {
            object status = queryValue("select powerStatus from lhgpspower where gpsId=@p0 and projectId=@p1", StaticUtil.lhgpsInfo.gpsId, projectData.projectId);
            this.softIcon.setData(projectData, status != null);
            this.openBtn.Visible = status != null && status.ToString().Equals("1");
            this.openBtn.Text = getInstallPath() == null ? "下载安装" : "打开";
        }

        //已安装时返回程序路径（网页系统为网页地址），否则返回null
        private string getInstallPath()
        {
            if ("2".Equals(projectData.projectType))
            {
                object address = queryValue("select address from projectlist where projID=@p0 and loadtype='2'", projectData.projectId);
                return address == null ? null : address.ToString();
            }
            string exeName = projectData.exePath;
            if (String.IsNullOrWhiteSpace(exeName)) { exeName = projectData.projectId; }
            string exePath = Application.StartupPath + "\\" + projectData.projectId + "\\bin\\" + exeName;
            if (!exePath.EndsWith("exe")) { exePath = exePath + ".exe"; }
            return File.Exists(exePath) ? exePath : null;
        }

        private void openBtn_Click(object sender, EventArgs e)
        {
            string path = getInstallPath();
            if (path == null)
            {
                if (MessageBox.Show("确定要下载安装【" + projectData.projectName + "】吗？", "系统提示", MessageBoxButtons.YesNo) == DialogResult.Yes
                    && StaticMethod.downloadSolvoriaSoft(projectData))
                {
                    showStatus();
                }
                return;
            }
            try
            {
                if ("2".Equals(projectData.projectType))
                {
                    Process.Start(path);
                }
                else
                {
                    StaticUtil.runEXE(path);
                }
            }
            catch (Exception err)
            {
                MessageBox.Show("打开失败：" + err.Message);
            }
        }

        private void softIcon_saveSuccessEvent(object sender, EventArgs e)
        {
            showStatus();
        }

        private static object queryValue(string sql, params object[] args)
        {
            object value = ParamSql.Scalar(sql, args);
            return value == DBNull.Value ? null : value;
        }
    }
}
