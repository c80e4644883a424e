using System;
using System.Drawing;
using System.Windows.Forms;
using MisaFen;

namespace LanviDor
{
    /// <summary>
    /// 添加/修改自定义树：自定义树是字典表"system_user_tree"下的一条子记录，dictValue是树的标识
    /// （lhusertree.dictValue）。mode 0 添加（传入的LHDict只带parentId），mode 1 修改。
    /// </summary>
    public class AddUserTree : Form
    {
        public event EventHandler saveSuccessEvent;

        private LHDict dict;
        private int mode;
        private TextBox iptName;
        private TextBox iptValue;
        private TextBox iptSort;
        private TextBox iptDesc;

        public AddUserTree(LHDict _dict, int _mode)
        {
            dict = _dict;
            mode = _mode;
            this.Text = mode == 0 ? "添加自定义树" : "修改自定义树";
            this.Font = new Font("宋体", 10.5F);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = new Size(420, 260);

            iptName = addRow("树名称", 20, dict.dictName);
            iptValue = addRow("树编码", 60, dict.dictValue);
            iptSort = addRow("排序序号", 100, string.IsNullOrWhiteSpace(dict.sort) ? "0" : dict.sort);
            iptDesc = addRow("说明", 140, dict.dictDesc);
            // 树编码是节点（lhusertree）关联树的值，修改时不允许改变
            iptValue.Enabled = mode == 0;

            Button btnSave = new Button();
            btnSave.Text = "保存";
            btnSave.Location = new Point(120, 200);
            btnSave.Size = new Size(80, 28);
            btnSave.Click += new EventHandler(btnSave_Click);
            this.Controls.Add(btnSave);
            Button btnClose = new Button();
            btnClose.Text = "关闭";
            btnClose.Location = new Point(230, 200);
            btnClose.Size = new Size(80, 28);
            btnClose.Click += delegate { Close(); };
            this.Controls.Add(btnClose);
        }

        private TextBox addRow(string title, int y, string value)
        {
            Label lab = new Label();
            lab.Text = title;
            lab.TextAlign = ContentAlignment.MiddleRight;
            lab.Location = new Point(10, y);
            lab.Size = new Size(90, 23);
            this.Controls.Add(lab);
            TextBox ipt = new TextBox();
            ipt.Location = new Point(110, y);
            ipt.Size = new Size(280, 23);
            ipt.Text = value;
            this.Controls.Add(ipt);
            return ipt;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (iptName.Text.Trim().Length == 0)
            {
                MessageBox.Show("保存失败！名称不能为空。");
                return;
            }
            if (iptValue.Text.Trim().Length == 0)
            {
                MessageBox.Show("保存失败！树编码不能为空。");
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
            if (mode == 0)
            {
                // 同一列表下树编码唯一（字典表映射以编码为键）
                object obj = ParamSql.Scalar("select dictId from lhdict where parentId=@p0 and dictValue=@p1 and delFlg='0'",
                    dict.parentId, iptValue.Text.Trim());
                if (obj != null && obj.ToString().Length > 0)
                {
                    MessageBox.Show("保存失败！树编码已经存在。");
                    return;
                }
                dict.dictId = "";
                dict.dictKey = "";
                dict.remark = "";
                dict.projectId = StaticUtil.softID;
                dict.dictValue = iptValue.Text.Trim();
            }
            dict.dictName = iptName.Text.Trim();
            dict.sort = iptSort.Text.Trim();
            dict.dictDesc = iptDesc.Text.Trim();
            dict.delFlg = "0";
            dict.modifytm = StaticUtil.getCurrentDate2();
            dict.modifyUserId = StaticUtil.lhgpsInfo.gpsId;
            dict.modifyUserName = StaticUtil.lhgpsInfo.owner;

            string dictId = SoldeTec.saveOrUpdateInstanceToServer(dict, "lhdict");
            if (dictId == null || dictId.Length == 0)
            {
                MessageBox.Show("提交服务器失败，请重试或联系系统管理员！");
                return;
            }
            dict.dictId = dictId;
            LHSql.SaveInstanceToDB(dict, "lhdict", new string[] { "dictID" });
            MessageBox.Show("保存成功！");
            if (saveSuccessEvent != null)
            {
                saveSuccessEvent(dict, new EventArgs());
            }
            Close();
        }
    }
}
