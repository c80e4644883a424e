using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using MisaFen;

namespace Solvoria.Module
{
    /// <summary>
    /// 模块（LHModule）信息的查看和编辑。setData(module, true)可编辑并显示保存按钮；保存时先提交服务器
    /// （有当前项目时）再写本地，成功后触发saveSuccessEvent，sender为保存后的LHModule。
    /// </summary>
    public class ModuleInfo : UserControl
    {
        public event EventHandler saveSuccessEvent;

        // 属性名、显示名称；urlType、clickType、singleLoginPid用下拉框
        private static readonly string[,] fields = {
            { "moduleName", "模块名称" }, { "sort", "排序序号" },
            { "urlType", "模块类型" }, { "clickType", "打开方式" },
            { "dllName", "动态库名称" }, { "className", "类名" },
            { "url", "地址" }, { "target", "目标" },
            { "singleLoginPid", "单点登录系统" }, { "sourceId", "图标资源" },
            { "moduleLayout", "布局" }, { "systemTitleAttach", "附加标题" },
            { "moduleWidth", "宽度" }, { "moduleHeight", "高度" },
            { "contractFlg", "收缩标志" }, { "contractWidth", "收缩宽度" },
            { "subInitOpenFlg", "下级默认展开" }, { "createMenuFlg", "生成菜单标志" },
            { "initScreenStates", "初始屏幕状态" }, { "promptKey", "提示关键字" } };

        private LHModule module;
        private Dictionary<string, Control> inputs = new Dictionary<string, Control>();
        private PictureBox iconBox;
        private Button selectSourceBtn;
        private Button saveBtn;

        public ModuleInfo()
        {
            this.Font = new Font("宋体", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.Size = new Size(709, 640);
            for (int i = 0; i < fields.GetLength(0); i++)
            {
                string name = fields[i, 0];
                int x = (i % 2) * 350;
                int y = 10 + (i / 2) * 34;
                Label lab = new Label();
                lab.Text = fields[i, 1];
                lab.TextAlign = ContentAlignment.MiddleRight;
                lab.Location = new Point(x, y);
                lab.Size = new Size(110, 23);
                this.Controls.Add(lab);
                Control input;
                if (name == "urlType" || name == "clickType" || name == "singleLoginPid")
                {
                    ComboBox cb = new ComboBox();
                    cb.DropDownStyle = ComboBoxStyle.DropDownList;
                    if (name == "urlType")
                    {
                        cb.Items.AddRange(new object[] { "客户端模块", "网页", "运行程序" });
                    }
                    else if (name == "clickType")
                    {
                        cb.Items.AddRange(new object[] { "主界面中打开", "弹出窗口" });
                    }
                    input = cb;
                }
                else
                {
                    input = new TextBox();
                }
                input.Name = name;
                input.Location = new Point(x + 115, y);
                input.Size = new Size(name == "sourceId" ? 150 : 220, 23);
                this.Controls.Add(input);
                inputs[name] = input;
            }
            inputs["sourceId"].Enabled = false;
            selectSourceBtn = new Button();
            selectSourceBtn.Text = "选择";
            selectSourceBtn.Location = new Point(inputs["sourceId"].Right + 5, inputs["sourceId"].Top - 2);
            selectSourceBtn.Size = new Size(65, 26);
            selectSourceBtn.Click += new EventHandler(selectSourceBtn_Click);
            this.Controls.Add(selectSourceBtn);

            iconBox = new PictureBox();
            iconBox.BorderStyle = BorderStyle.FixedSingle;
            iconBox.SizeMode = PictureBoxSizeMode.Zoom;
            iconBox.Location = new Point(465, 360);
            iconBox.Size = new Size(64, 64);
            this.Controls.Add(iconBox);

            saveBtn = new Button();
            saveBtn.Text = "保存";
            saveBtn.Location = new Point(300, 450);
            saveBtn.Size = new Size(90, 28);
            saveBtn.Click += new EventHandler(saveBtn_Click);
            this.Controls.Add(saveBtn);
        }

        /// <summary>单点登录系统列表（GetSingleLoginProjectList），第一项为空</summary>
        public void setLoginExList(List<ModuleManager.LhLoginEx> loginExList)
        {
            ComboBox cb = (ComboBox)inputs["singleLoginPid"];
            cb.DataSource = null;
            if (loginExList == null)
            {
                return;
            }
            cb.DisplayMember = "projectName";
            cb.ValueMember = "projectId";
            cb.DataSource = new List<ModuleManager.LhLoginEx>(loginExList);
            if (module != null)
            {
                setLoginSelected(module.singleLoginPid);
            }
        }

        public void setData(LHModule _module, bool editFlg)
        {
            module = _module;
            foreach (KeyValuePair<string, Control> pair in inputs)
            {
                PropertyInfo p = typeof(LHModule).GetProperty(pair.Key);
                string value = p.GetValue(module, null) as string;
                ComboBox cb = pair.Value as ComboBox;
                if (pair.Key == "singleLoginPid")
                {
                    setLoginSelected(value);
                }
                else if (cb != null)
                {
                    int index;
                    cb.SelectedIndex = int.TryParse(value, out index) && index >= 0 && index < cb.Items.Count ? index : -1;
                }
                else
                {
                    pair.Value.Text = value;
                }
                if (pair.Key != "sourceId")
                {
                    pair.Value.Enabled = editFlg;
                }
            }
            iconBox.Image = string.IsNullOrWhiteSpace(module.sourceId) ? null : StaticUtil.getImageFromSourceID(module.sourceId);
            selectSourceBtn.Visible = editFlg;
            saveBtn.Visible = editFlg;
        }

        private void setLoginSelected(string projectId)
        {
            ComboBox cb = (ComboBox)inputs["singleLoginPid"];
            cb.SelectedIndex = -1;
            if (cb.DataSource == null || string.IsNullOrEmpty(projectId))
            {
                return;
            }
            cb.SelectedValue = projectId;
        }

        private void selectSourceBtn_Click(object sender, EventArgs e)
        {
            SourceSelect select = new SourceSelect();
            select.selectEvent += new EventHandler(sourceSelect_selectEvent);
            select.ShowDialog();
        }

        private void sourceSelect_selectEvent(object sender, EventArgs e)
        {
            System.Data.DataRow row = (System.Data.DataRow)sender;
            inputs["sourceId"].Text = StaticUtil.getDataRowValue(row, "sourceID");
            iconBox.Image = StaticUtil.getImageFromSourceID(inputs["sourceId"].Text);
        }

        private void saveBtn_Click(object sender, EventArgs e)
        {
            if (inputs["moduleName"].Text.Trim().Length == 0)
            {
                MessageBox.Show("保存失败！模块名称不能为空。");
                return;
            }
            try
            {
                Convert.ToInt32(inputs["sort"].Text.Trim());
            }
            catch
            {
                MessageBox.Show("保存失败！排序序号不是数字。");
                return;
            }
            foreach (KeyValuePair<string, Control> pair in inputs)
            {
                ComboBox cb = pair.Value as ComboBox;
                string value;
                if (pair.Key == "singleLoginPid")
                {
                    value = cb.SelectedValue == null ? "" : cb.SelectedValue.ToString();
                }
                else if (cb != null)
                {
                    value = cb.SelectedIndex < 0 ? "0" : cb.SelectedIndex.ToString();
                }
                else
                {
                    value = pair.Value.Text.Trim();
                }
                typeof(LHModule).GetProperty(pair.Key).SetValue(module, value, null);
            }
            if (StaticUtil.lhgpsInfo != null)
            {
                module.modifyUserId = StaticUtil.lhgpsInfo.gpsId;
                module.modifyUserName = StaticUtil.lhgpsInfo.owner;
            }
            else
            {
                module.modifyUserId = "-1";
                module.modifyUserName = "服务器";
            }
            module.modifytm = StaticUtil.getCurrentDate2();
            module.delFlg = "0";
            module.sunObject = new List<LHModule>();
            module.parentObject = new LHModule();
            // 有当前项目时先提交服务器并取服务器的编号；没有项目（本机即中心）时只写本地
            if (StaticUtil.lhproject != null)
            {
                string result = SoldeTec.saveOrUpdateInstanceToServer(module, "lhmodule");
                if (result == null || result.Length == 0)
                {
                    MessageBox.Show("提交服务器失败，请重试或联系系统管理员！");
                    return;
                }
                module.moduleId = result;
            }
            else if (string.IsNullOrWhiteSpace(module.moduleId))
            {
                // moduleId is read as a number elsewhere (module log), so the next number is taken
                module.moduleId = Convert.ToString(ParamSql.Scalar("select ifnull(max(moduleId+0),0)+1 from lhmodule"));
            }
            LHSql.SaveInstanceToDB(module, "lhmodule", "moduleID");
            MessageBox.Show("保存成功！");
            if (saveSuccessEvent != null)
            {
                saveSuccessEvent(module, e);
            }
        }
    }
}
