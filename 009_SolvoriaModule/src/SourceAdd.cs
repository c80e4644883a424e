using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MisaFen;

namespace Solvoria.Module
{
    /// <summary>
    /// 添加/编辑图片资源（LHSource，内容为图片的Base64）。有当前项目时先提交服务器（取服务器的编号）再写本地。
    /// </summary>
    public class SourceAdd : Form
    {
        public event EventHandler saveSuccessEvent;

        private string projectId;
        private DataRow sourceRow;
        private string content;
        private TextBox iptName;
        private TextBox iptSort;
        private TextBox iptRemark;
        private PictureBox picture;

        public SourceAdd(string _projectId, string projectName)
        {
            projectId = _projectId;
            this.Text = "添加资源";
            this.Font = new Font("宋体", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = new Size(520, 400);
            Label project = addLabel("所属项目", 20);
            project.Text = "所属项目：" + projectName;
            project.TextAlign = ContentAlignment.MiddleLeft;
            project.Size = new Size(400, 23);
            project.Left = 40;
            iptName = addInput("资源名称", 60);
            iptSort = addInput("排序序号", 100);
            iptSort.Text = "0";
            addLabel("图片", 140);
            picture = new PictureBox();
            picture.BorderStyle = BorderStyle.FixedSingle;
            picture.SizeMode = PictureBoxSizeMode.Zoom;
            picture.Location = new Point(130, 140);
            picture.Size = new Size(100, 100);
            this.Controls.Add(picture);
            Button openBtn = new Button();
            openBtn.Text = "选择图片";
            openBtn.Location = new Point(245, 140);
            openBtn.Size = new Size(90, 27);
            openBtn.Click += new EventHandler(openBtn_Click);
            this.Controls.Add(openBtn);
            iptRemark = addInput("说明", 260);
            iptRemark.Multiline = true;
            iptRemark.Height = 60;
            Button saveBtn = new Button();
            saveBtn.Text = "保存";
            saveBtn.Location = new Point(150, 350);
            saveBtn.Size = new Size(80, 28);
            saveBtn.Click += new EventHandler(saveBtn_Click);
            this.Controls.Add(saveBtn);
            Button closeBtn = new Button();
            closeBtn.Text = "关闭";
            closeBtn.Location = new Point(290, 350);
            closeBtn.Size = new Size(80, 28);
            closeBtn.Click += delegate { Close(); };
            this.Controls.Add(closeBtn);
        }

        private Label addLabel(string text, int y)
        {
            Label lab = new Label();
            lab.Text = text;
            lab.TextAlign = ContentAlignment.MiddleRight;
            lab.Location = new Point(20, y);
            lab.Size = new Size(100, 23);
            this.Controls.Add(lab);
            return lab;
        }

        private TextBox addInput(string text, int y)
        {
            addLabel(text, y);
            TextBox ipt = new TextBox();
            ipt.Location = new Point(130, y);
            ipt.Size = new Size(350, 23);
            this.Controls.Add(ipt);
            return ipt;
        }

        /// <summary>编辑已有资源（LHSource表的行）</summary>
        public void setData(DataRow row)
        {
            sourceRow = row;
            iptName.Text = StaticUtil.getDataRowValue(row, "sourceName");
            iptSort.Text = StaticUtil.getDataRowValue(row, "sort");
            iptRemark.Text = StaticUtil.getDataRowValue(row, "remark");
            content = StaticUtil.getDataRowValue(row, "content");
            picture.Image = string.IsNullOrWhiteSpace(content) ? null : StaticUtil.Base64StringToImage(content);
        }

        private void openBtn_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "图片文件|*.png;*.jpg;*.jpeg;*.bmp;*.gif;*.ico";
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                Image img = StaticUtil.getImageFromFilePath(ofd.FileName);
                content = StaticUtil.ImageToBase64String(img);
                picture.Image = img;
            }
            ofd.Dispose();
        }

        private void saveBtn_Click(object sender, EventArgs e)
        {
            if (iptName.Text.Trim().Length == 0)
            {
                MessageBox.Show("保存失败！资源名称不能为空。");
                return;
            }
            try
            {
                Convert.ToInt32(iptSort.Text.Trim());
            }
            catch
            {
                MessageBox.Show("保存失败！排序序号不是数字。");
                return;
            }
            if (string.IsNullOrWhiteSpace(content))
            {
                MessageBox.Show("保存失败！请选择图片。");
                return;
            }
            LHSource source = new LHSource();
            if (sourceRow != null)
            {
                StaticUtil.instanceObjFromRow(source, sourceRow);
            }
            else
            {
                source.sourceId = "";
                source.projectId = projectId;
            }
            source.sourceName = iptName.Text.Trim();
            source.sort = iptSort.Text.Trim();
            source.remark = iptRemark.Text.Trim();
            source.content = content;
            source.delFlg = "0";
            source.modifytm = StaticUtil.getCurrentDate2();
            if (StaticUtil.lhgpsInfo != null)
            {
                source.modifyUserId = StaticUtil.lhgpsInfo.gpsId;
                source.modifyUserName = StaticUtil.lhgpsInfo.owner;
            }
            else
            {
                source.modifyUserId = "-1";
                source.modifyUserName = "服务器";
            }
            if (StaticUtil.lhproject != null)
            {
                string result = SoldeTec.saveOrUpdateInstanceToServer(source, "lhsource");
                if (result == null || result.Length == 0)
                {
                    MessageBox.Show("提交服务器失败，请重试或联系系统管理员！");
                    return;
                }
                source.sourceId = result;
            }
            else if (string.IsNullOrWhiteSpace(source.sourceId))
            {
                source.sourceId = Convert.ToString(ParamSql.Scalar("select ifnull(max(sourceId+0),0)+1 from lhsource"));
            }
            LHSql.SaveInstanceToDB(source, "lhsource", "sourceID");
            MessageBox.Show("保存成功！");
            if (saveSuccessEvent != null)
            {
                saveSuccessEvent(source, e);
            }
            Close();
        }
    }
}
