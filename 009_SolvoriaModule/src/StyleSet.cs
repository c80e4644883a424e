using System;
using System.Drawing;
using System.Windows.Forms;

namespace Solvoria.Module
{
    /// <summary>
    /// 样式参数设置：每个参数名（ILHstyle.getArgsNames）一行ArgsSet；确定后argsValues为各参数值以'@'连接，
    /// 关闭不保存时argsValues为null。
    /// </summary>
    public class StyleSet : Form
    {
        public string argsValues;
        private ArgsSet[] rows;

        public StyleSet(string projectName, string styleName, string[] argNames, string[] argValues)
        {
            this.Text = "设置样式参数";
            this.Font = new Font("宋体", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = new Size(660, 480);

            Label title = new Label();
            title.Text = "项目：" + projectName + "    样式：" + styleName;
            title.ForeColor = Color.Green;
            title.Location = new Point(10, 10);
            title.Size = new Size(640, 23);
            this.Controls.Add(title);

            FlowLayoutPanel panel = new FlowLayoutPanel();
            panel.FlowDirection = FlowDirection.TopDown;
            panel.WrapContents = false;
            panel.AutoScroll = true;
            panel.Location = new Point(0, 40);
            panel.Size = new Size(660, 390);
            this.Controls.Add(panel);
            rows = new ArgsSet[argNames.Length];
            for (int i = 0; i < argNames.Length; i++)
            {
                string value = argValues != null && i < argValues.Length ? argValues[i] : "";
                rows[i] = new ArgsSet(argNames[i], value);
                panel.Controls.Add(rows[i]);
            }

            Button okBtn = new Button();
            okBtn.Text = "确定";
            okBtn.Location = new Point(220, 442);
            okBtn.Size = new Size(80, 28);
            okBtn.Click += new EventHandler(okBtn_Click);
            this.Controls.Add(okBtn);
            Button closeBtn = new Button();
            closeBtn.Text = "关闭";
            closeBtn.Location = new Point(360, 442);
            closeBtn.Size = new Size(80, 28);
            closeBtn.Click += delegate { Close(); };
            this.Controls.Add(closeBtn);
        }

        private void okBtn_Click(object sender, EventArgs e)
        {
            string[] values = new string[rows.Length];
            for (int i = 0; i < rows.Length; i++)
            {
                values[i] = rows[i].getArgsValues();
            }
            argsValues = string.Join("@", values);
            Close();
        }
    }
}
