using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MisaFen;

namespace Solvoria.Module
{
    /// <summary>
    /// 显示一个单位/部门/分组（LHGroup）的信息，可编辑它或在它下面添加单位、部门、分组（LanviDor.UnitAddFrom）。
    /// saveSuccessEvent和addSuccessEvent的sender都是LHGroup（name为树上显示的名称）。
    /// </summary>
    public class UnitInfo : UserControl
    {
        public event EventHandler saveSuccessEvent;
        public event EventHandler addSuccessEvent;

        private static readonly string[] typeNames = { "单位", "部门", "分组", "河渠段", "湖库", "流域", "水系" };
        private LHGroup currentGroup;
        private Label[] values = new Label[7];
        private Button addUnitBtn;
        private Button addDeptBtn;
        private Button addGroupBtn;
        private Button editBtn;

        public UnitInfo()
        {
            this.Font = new Font("宋体", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.Size = new Size(605, 294);
            addUnitBtn = addButton("添加下级单位", 17, 0);
            addDeptBtn = addButton("添加部门", 159, 1);
            addGroupBtn = addButton("添加分组", 271, 2);
            editBtn = addButton("编辑", 383, -1);

            Panel box = new Panel();
            box.BackColor = Color.White;
            box.BorderStyle = BorderStyle.FixedSingle;
            box.Location = new Point(0, 34);
            box.Size = new Size(605, 260);
            this.Controls.Add(box);
            string[] titles = { "名称", "显示名称", "类型", "单位代码", "所属区划", "排序序号", "工程编号" };
            for (int i = 0; i < titles.Length; i++)
            {
                Label title = new Label();
                title.Text = titles[i] + "：";
                title.TextAlign = ContentAlignment.MiddleRight;
                title.Location = new Point(20, 15 + i * 33);
                title.Size = new Size(110, 23);
                box.Controls.Add(title);
                values[i] = new Label();
                values[i].TextAlign = ContentAlignment.MiddleLeft;
                values[i].Location = new Point(135, 15 + i * 33);
                values[i].Size = new Size(440, 23);
                box.Controls.Add(values[i]);
            }
        }

        private Button addButton(string text, int x, int addType)
        {
            Button btn = new Button();
            btn.Text = text;
            btn.Location = new Point(x, 2);
            btn.Size = new Size(text.Length * 16 + 20, 26);
            btn.Tag = addType;
            btn.UseVisualStyleBackColor = true;
            btn.Click += new EventHandler(button_Click);
            this.Controls.Add(btn);
            return btn;
        }

        public void setData(LHGroup group)
        {
            currentGroup = group;
            DataTable dt = ParamSql.Query("select alias from lhalias where groupId=@p0 and projectId=@p1", group.groupId, StaticUtil.softID);
            int type;
            if (!int.TryParse(group.type, out type))
            {
                type = -1;
            }
            values[0].Text = group.name;
            values[1].Text = dt != null && dt.Rows.Count > 0 ? StaticUtil.getDataRowValue(dt.Rows[0], "alias") : "";
            values[2].Text = type >= 0 && type < typeNames.Length ? typeNames[type] : group.type;
            values[3].Text = group.unitCode;
            values[4].Text = string.IsNullOrWhiteSpace(group.adcd) ? "" : StaticUtil.getAdcdOrGroupName(group.adcd) + "（" + group.adcd + "）";
            values[5].Text = group.sort;
            values[6].Text = group.pmid;
            // 单位下可建单位、部门、分组；部门、分组下只建部门、分组；河湖等类型只能编辑
            addUnitBtn.Visible = type == 0;
            addDeptBtn.Visible = type >= 0 && type <= 2;
            addGroupBtn.Visible = type >= 0 && type <= 2;
        }

        private void button_Click(object sender, EventArgs e)
        {
            if (currentGroup == null)
            {
                return;
            }
            int addType = (int)((Button)sender).Tag;
            LanviDor.UnitAddFrom form;
            if (addType < 0)
            {
                form = new LanviDor.UnitAddFrom(currentGroup, 1, Convert.ToInt32(currentGroup.type));
                form.saveSuccessEvent += new EventHandler(form_saveSuccessEvent);
            }
            else
            {
                form = new LanviDor.UnitAddFrom(currentGroup, 0, addType);
            }
            form.addSuccessEvent += new EventHandler(form_addSuccessEvent);
            form.ShowDialog();
        }

        private void form_saveSuccessEvent(object sender, EventArgs e)
        {
            // UnitAddFrom reports the saved display name; the group itself was updated in place.
            LHGroup shown = new LHGroup();
            shown.groupId = currentGroup.groupId;
            shown.type = currentGroup.type;
            shown.name = sender as string ?? currentGroup.name;
            setData(currentGroup);
            if (saveSuccessEvent != null)
            {
                saveSuccessEvent(shown, e);
            }
        }

        private void form_addSuccessEvent(object sender, EventArgs e)
        {
            if (addSuccessEvent != null)
            {
                addSuccessEvent(sender, e);
            }
        }
    }
}
