/*
 * Lets the user either import a list of shapefile paths or define a new table column by column and
 * create it. On the first tab, paths chosen in a file dialog go into an owner-drawn list box, and
 * the import button hands them all to ImportShapeUtil.importShapeFiles and reports counts from its
 * result. On the second tab, the load handler fills the grid with ten fixed, read-only rows; the
 * user adds rows and picks a type code, and the change handler then resets and locks the length
 * and precision cells. When an edit ends, limits are checked at the cell held in the shared
 * editRowIndex/editCellIndex fields. Saving checks for empty and duplicate names, then turns each
 * grid row into a six-string array for ImportShapeUtil.createTableByManual.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace BaseDataModule
{
    /// <summary>
    /// 描述：新建图层表
    /// </summary>
    public partial class CreateLayerTableForm : LhParentForm
    {
        /// <summary>
        /// Row and column of the grid cell being worked on, set in dv_task_CellClick and again when
        /// an editor is shown or an edit ends. The validation helpers read these, so they act on
        /// the edited cell.
        /// </summary>
        private int editRowIndex = 0;
        /// <summary>
        /// Column indexes follow the grid's column order: 0 name, 1 Chinese name, 2 type code, 3
        /// length, 4 precision, 5 hidden required flag.
        /// </summary>
        private int editCellIndex = 0;

        public CreateLayerTableForm()
        {
            InitializeComponent();
            this.setTitle("新增");
        }

        private void ImportShapeForm_Load(object sender, EventArgs e)
        {
            // Builds the create-table grid on Load, so the ten fixed rows are in place before the
            // form is first shown.
            this.initCreateTablePage();
        }

        /// <summary>
        /// 添加按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lhbtn_tj_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileDialog = new OpenFileDialog();
            // Several shapefiles can be picked in one dialog; each path becomes one list item.
            fileDialog.Multiselect = true;
            fileDialog.Filter = "shape文件(*.shp)|*.shp";
            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                String[] files = fileDialog.FileNames;
                foreach (String file in files)
                {
                    // Contains compares the full path string exactly, so picking the same file
                    // again does not add a second row.
                    if (!listBox1.Items.Contains(file))
                    {
                        listBox1.Items.Add(file);
                    }
                }
            }
            // Runs even when the dialog is cancelled; it recomputes the extent from every item, so
            // the result is the same.
            showHScrollbar(listBox1);
        }

        /// <summary>
        /// 显示水平滚动條
        /// </summary>
        /// <param name="listbox"></param>
        private void showHScrollbar(ListBox listbox)
        {
            // Measures each path with the list box's own font and keeps the widest, e.g. paths 300
            // and 450 pixels wide give an extent of 450; an empty list gives 0.
            Graphics g = listbox.CreateGraphics();
            listbox.HorizontalScrollbar = true;
            int hz = 0;
            for (int i = 0; i < listbox.Items.Count; i++)
            {
                int hzi = (int)(g.MeasureString(listbox.Items[i].ToString(), listbox.Font)).Width;
                hz = hz > hzi ? hz : hzi;
            }
            // A horizontal scrollbar appears once this extent is larger than the list box's
            // visible width, so long paths can be scrolled into view.
            listbox.HorizontalExtent = hz;
        }

        /// <summary>
        /// 移除按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lhbtn_yc_Click(object sender, EventArgs e)
        {
            try
            {
                if (listBox1.SelectedItems.Count < 1)
                {
                    MessageBox.Show("请先选择要移除的文件", "系统提示", MessageBoxButtons.OK);
                    return;
                }
                else
                {
                    DialogResult result = MessageBox.Show("确定要移除选定的文件吗？", "系统提示", MessageBoxButtons.YesNo);
                    if (result == DialogResult.Yes)
                    {
                        // Works from the last selected item back to the first because each Remove
                        // also drops the item from SelectedItems; counting down keeps index i
                        // inside the shrinking collection.
                        for (int i = listBox1.SelectedItems.Count - 1; i >= 0; i--)
                        {
                            listBox1.Items.Remove(listBox1.SelectedItems[i]);
                        }
                        // Resets the extent so it fits the longest path that is left.
                        showHScrollbar(listBox1);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("lhbtn_yc_Click:" + ex.ToString());
            }
        }

        /// <summary>
        /// 导入按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lhbtn_dr_Click(object sender, EventArgs e)
        {
            // The total item count is also the base for the success figure in the summary message.
            int count = listBox1.Items.Count;
            if (count < 1)
            {
                MessageBox.Show("请先添加文件！", "系统提示", MessageBoxButtons.OK);
                return;
            }
            else
            {
                // The three buttons stay disabled because the form closes once the import has run.
                btn_dr.Enabled = false;
                btn_tj.Enabled = false;
                btn_yc.Enabled = false;
                List<string> filelist = new List<string>();
                for (int i = 0; i < count; i++)
                {
                    filelist.Add(listBox1.Items[i].ToString());
                }
                // Element 0 of the result is the failure count and element 1 the ignored count;
                // successes are whatever is left, e.g. 5 files with 1 failed and 1 ignored report
                // 3 successes.
                int[] resultcount = ImportShapeUtil.importShapeFiles(filelist);
                int failcount = resultcount[0];
                int ignorecount = resultcount[1];
                string message = "导入文件完毕！共" + count + "个，忽略" + ignorecount + "个，失败" + failcount + "个，成功" + (count - failcount - ignorecount) + "个";
                MessageBox.Show(message, "系统提示", MessageBoxButtons.OK);
                // DialogResult is set to OK before Close so the code that opened the form can tell
                // that an import took place.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// 绘制_ItemWidthHeight
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listBox1_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            try
            {
                // Sets the list box's ItemHeight to 20, the same value as in the designer; the
                // event's own e.ItemHeight is not set.
                listBox1.ItemHeight = 20;
            }
            catch (Exception ex)
            {
                MessageBox.Show("listBox1_MeasureItem:" + ex.ToString());
            }
        }

        /// <summary>
        /// listbox绘制样式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listBox1_DrawItem(object sender, DrawItemEventArgs e)
        {
            try
            {
                if (listBox1.Items.Count < 1)
                {
                    return;
                }
                // Selected rows get a light blue fill and a border one pixel shorter than the
                // bounds, so the borders of stacked selected rows do not overlap; other rows are
                // filled white.
                if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
                {
                    SolidBrush selectbrush = new SolidBrush(Color.FromArgb(203, 232, 246));
                    e.Graphics.FillRectangle(selectbrush, e.Bounds);
                    Pen selectpen = new Pen(Color.FromArgb(38, 160, 218));
                    e.Graphics.DrawRectangle(selectpen, new Rectangle(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height - 1));
                }
                else
                {
                    SolidBrush bkbrush = new SolidBrush(Color.White);
                    e.Graphics.FillRectangle(bkbrush, e.Bounds);
                }
                // Centres the text vertically; both operands are ints, so the division rounds down
                // before the value becomes a float, e.g. a 20-pixel row and a 13-pixel font give
                // an offset of 3.
                float PointY = (e.Bounds.Height - e.Font.Height) / 2;
                RectangleF PointF = new RectangleF(e.Bounds.X, e.Bounds.Y + PointY, e.Bounds.Width, e.Font.Height);
                SolidBrush drawBrush = new SolidBrush(Color.Black);
                e.Graphics.DrawString(this.listBox1.Items[e.Index].ToString(), e.Font, drawBrush, PointF);
            }
            catch (Exception ex)
            {
                MessageBox.Show("listBox1_DrawItem:" + ex.ToString());
            }
        }

        /// <summary>
        /// 初始化创建表页面
        /// </summary>
        private void initCreateTablePage()
        {
            // Selects the first shape type, 点, by default; getShapeType maps this index to 1.
            cb_lx.SelectedIndex = 0;
            (this.dv_task.Columns["Column3"] as DataGridViewComboBoxColumn).DisplayMember = "name";
            (this.dv_task.Columns["Column3"] as DataGridViewComboBoxColumn).ValueMember = "id";
            // The type codes are ids from the table built in addXlDatas, e.g. "0" is 文本型, "1" 数字型,
            // "2" 日期型 and "4" 超文本型. The last argument fills the hidden Column6 required flag.
            createNewRow("pmid", "pmid", "0", "200", "", true);
            createNewRow("name", "名称", "0", "20", "", true);
            createNewRow("adcd", "行政区划编码", "0", "15", "", true);
            createNewRow("projectid", "项目id", "0", "100", "", true);
            createNewRow("flag", "删除标识", "1", "11", "", true);
            createNewRow("geom", "矢量数据", "4", "", "", true);
            createNewRow("remark", "备注", "4", "", "", false);
            createNewRow("writeuser", "修改人", "0", "50", "", false);
            createNewRow("writeadcd", "修改人行政区划编码", "0", "15", "", false);
            createNewRow("writetm", "修改时间", "2", "", "", false);
            // Assumes the ten rows added above are at indexes 0 to 9. btn_sc_Click refuses to
            // delete any index below 10, so if the fixed list changes, both counts must change
            // together.
            for (int i = 0; i < 10; i++)
            {
                this.dv_task.Rows[i].ReadOnly = true;
                this.dv_task.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(250, 250, 250);
            }
        }

        /// <summary>
        /// 创建一个新行
        /// <param name="columnname">列名</param>
        /// <param name="columncnname">列中文名</param>
        /// <param name="type">列类型</param>
        /// <param name="length">列长度</param>
        /// <param name="precision">列精度</param>
        /// <param name="isnull">是否必填</param>
        /// </summary>
        private void createNewRow(string columnname, string columncnname, string type, string length, string precision, bool isnull)
        {
            // Rows.Add returns the index of the new row. The type list is attached before the type
            // value is set so that the code matches an id in the cell's own list.
            int pos = this.dv_task.Rows.Add();
            this.addXlDatas(pos);
            this.dv_task.Rows[pos].Cells["Column1"].Value = columnname;
            this.dv_task.Rows[pos].Cells["Column2"].Value = columncnname;
            // Setting the type fires dv_task_CellValueChanged, which writes default length and
            // precision values. The length and precision are written after it, so the values
            // passed in here replace those defaults, e.g. pmid keeps "200" instead of the
            // text-type default "100".
            this.dv_task.Rows[pos].Cells["Column3"].Value = type;
            this.dv_task.Rows[pos].Cells["Column4"].Value = length;
            this.dv_task.Rows[pos].Cells["Column5"].Value = precision;
            this.dv_task.Rows[pos].Cells["Column6"].Value = isnull;
        }

        private void addXlDatas(int index)
        {
            // Each row gets its own table with the same five id/name pairs. The id column is a
            // string, so the integer ids are stored as "0" to "4", which matches the string codes
            // kept in the cell values.
            DataTable dt = new DataTable();
            dt.Columns.Add("id", System.Type.GetType("System.String"));
            dt.Columns.Add("name", System.Type.GetType("System.String"));
            dt.Rows.Add(0, "文本型");
            dt.Rows.Add(1, "数字型");
            dt.Rows.Add(2, "日期型");
            dt.Rows.Add(3, "附件");
            dt.Rows.Add(4, "超文本型");
            (this.dv_task.Rows[index].Cells["Column3"] as DataGridViewComboBoxCell).DataSource = dt;
        }

        private void btn_xz_Click(object sender, EventArgs e)
        {
            // New rows start as text type with length 100. The default name uses the row's
            // position, e.g. the first added row, at index 10, is named column11; a clash with an
            // existing name is caught by columnnameIsRepeat on save.
            int pos = this.dv_task.Rows.Add();
            this.dv_task.Rows[pos].Cells["Column1"].Value = "column" + (pos + 1);
            this.dv_task.Rows[pos].Cells["Column2"].Value = "";
            // This fires the value-changed handler for type "0", which sets the length to "100"
            // and clears and locks the precision before the lines below run.
            this.dv_task.Rows[pos].Cells["Column3"].Value = "0";
            this.dv_task.Rows[pos].Cells["Column4"].Value = "100";
            this.addXlDatas(pos);
            this.dv_task.Rows[pos].Cells[4].ReadOnly = true;
        }

        private void btn_sc_Click(object sender, EventArgs e)
        {
            if (this.dv_task.CurrentRow == null)
            {
                MessageBox.Show("请选择一条数据！");
                return;
            }
            // Indexes below 10 are the fixed rows from initCreateTablePage and are protected from
            // deletion.
            int pos = this.dv_task.CurrentRow.Index;
            if (pos < 10)
            {
                MessageBox.Show("当前行不能删除！");
                return;
            }
            // After the delete, a neighbour row is selected. For example, with 12 rows, deleting
            // index 11 leaves 11 rows, so pos equals Count and index 10 is selected; deleting
            // index 10 selects the row that moves into index 10.
            this.dv_task.Rows.RemoveAt(pos);
            if (this.dv_task.Rows.Count > 0)
            {
                if (pos == 0)
                {
                    this.dv_task.Rows[0].Selected = true;
                }
                else if (pos == this.dv_task.Rows.Count)
                {
                    this.dv_task.Rows[pos - 1].Selected = true;
                }
                else
                {
                    this.dv_task.Rows[pos].Selected = true;
                }
            }
        }

        private void dv_task_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Stores the cell that is about to be edited so the shared validation helpers act on
            // it.
            editRowIndex = dv_task.CurrentCell.RowIndex;
            editCellIndex = dv_task.CurrentCell.ColumnIndex;
            // Text editors are handled here and combo editors are skipped. DataGridView reuses one
            // editing control for many cells, so each filter is removed first and exactly one is
            // then attached for the current column; without the removal, filters from earlier
            // cells would pile up.
            if (e.Control.GetType().BaseType.Name == "TextBox")
            {
                e.Control.KeyPress -= new KeyPressEventHandler(CommonUtils.onlyInputLowEnglishCharAndNumber);
                e.Control.KeyPress -= new KeyPressEventHandler(CommonUtils.onlyInputNumber);
                e.Control.KeyPress -= new KeyPressEventHandler(CommonUtils.onlyInputAll);
                // Column 0 (names) gets onlyInputLowEnglishCharAndNumber, length and precision get
                // onlyInputNumber, and every other text column gets onlyInputAll.
                if (editCellIndex == 0)
                {
                    e.Control.KeyPress += new KeyPressEventHandler(CommonUtils.onlyInputLowEnglishCharAndNumber);
                }
                else if (editCellIndex == 3)
                {
                    e.Control.KeyPress += new KeyPressEventHandler(CommonUtils.onlyInputNumber);
                }
                else if (editCellIndex == 4)
                {
                    e.Control.KeyPress += new KeyPressEventHandler(CommonUtils.onlyInputNumber);
                }
                else
                {
                    e.Control.KeyPress += new KeyPressEventHandler(CommonUtils.onlyInputAll);
                }
            }
        }

        private void dv_task_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // These locals hide the fields of the same name, so a value change does not move the
            // shared edit position used by the validation helpers.
            int editRowIndex = e.RowIndex;
            int editCellIndex = e.ColumnIndex;
            // Only a change of type code, column 2, resets the length and precision cells. This
            // also runs when code sets the type in createNewRow and btn_xz_Click.
            if (editCellIndex == 2)
            {
                string typeflag = dv_task.Rows[editRowIndex].Cells[editCellIndex].Value.ToString();
                // Codes "0" and "3" reset the length to 100 and leave it editable, and clear and
                // lock the precision.
                if ("0".Equals(typeflag) || "3".Equals(typeflag))
                {
                    dv_task.Rows[editRowIndex].Cells[3].Value = "100";
                    dv_task.Rows[editRowIndex].Cells[3].ReadOnly = false;
                    dv_task.Rows[editRowIndex].Cells[4].Value = "";
                    dv_task.Rows[editRowIndex].Cells[4].ReadOnly = true;
                }
                else if ("1".Equals(typeflag))
                {
                    // Code "1" sets the length to 11 and makes both cells editable; the precision
                    // value is left unchanged.
                    dv_task.Rows[editRowIndex].Cells[3].Value = "11";
                    dv_task.Rows[editRowIndex].Cells[3].ReadOnly = false;
                    dv_task.Rows[editRowIndex].Cells[4].ReadOnly = false;
                }
                else if ("2".Equals(typeflag) || "4".Equals(typeflag))
                {
                    // Codes "2" and "4" clear and lock both the length and the precision.
                    dv_task.Rows[editRowIndex].Cells[3].Value = "";
                    dv_task.Rows[editRowIndex].Cells[4].Value = "";
                    dv_task.Rows[editRowIndex].Cells[3].ReadOnly = true;
                    dv_task.Rows[editRowIndex].Cells[4].ReadOnly = true;
                }
            }    
        }

        /// <summary>
        /// 数值变化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dv_task_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            editRowIndex = e.RowIndex;
            editCellIndex = e.ColumnIndex;
            if (editCellIndex == 3)
            {
                // For number type ("1"), a length over 100 is reset to "11", and a length below
                // the precision is reset to "100". For any other type, the limit is 8000 and the
                // fallback value is "100".
                if ("1".Equals(dv_task.Rows[editRowIndex].Cells[2].Value.ToString()))
                {
                    judgeInputValue("长度", 100, "11");
                    judgeLengthIsNotGreaterPrecision("100");
                }
                else 
                {
                    judgeInputValue("长度", 8000, "100");
                }
            }
            else if (editCellIndex == 4)
            {
                // A precision over 9 is cleared. A precision larger than the length is also
                // cleared, e.g. a length of 4 with a precision of 6 empties the precision.
                judgeInputValue("精度", 9, "");
                judgeLengthIsNotGreaterPrecision("");
            }
        }

        /// <summary>
        /// 单元格点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dv_task_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            editRowIndex = e.RowIndex;
            editCellIndex = e.ColumnIndex;
        }

        /// <summary>
        /// 判断长度不小于精度
        /// </summary>
        /// <param name="defaultValue"></param>
        private void judgeLengthIsNotGreaterPrecision(string defaultValue)
        {
            // Reads the committed values of both cells in the edited row. On a violation, only the
            // cell that was just edited is reset, so the message can lead to either the length or
            // the precision being reset.
            int length = CommonUtils.objectToInt(dv_task.Rows[editRowIndex].Cells[3].Value, 0);
            int precision = CommonUtils.objectToInt(dv_task.Rows[editRowIndex].Cells[4].Value, 0);
            if (precision > length)
            {
                MessageBox.Show("长度不能小于精度！", "系统提示", MessageBoxButtons.OK);
                dv_task.Rows[editRowIndex].Cells[editCellIndex].Value = defaultValue;
            }
        }

        /// <summary>
        /// 判断输入值
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <param name="defultValue"></param>
        private void judgeInputValue(string name, int value, string defultValue)
        {
            // EditedFormattedValue is the text shown in the cell, which is then compared with the
            // limit.
            object obj = dv_task.Rows[editRowIndex].Cells[editCellIndex].EditedFormattedValue;
            if (numberIsNotGreaterValue(obj, value))
            {
                MessageBox.Show(name + "不能大于" + value + "！", "系统提示", MessageBoxButtons.OK);
                dv_task.Rows[editRowIndex].Cells[editCellIndex].Value = defultValue;
            }
        }

        /// <summary>
        /// 数字是否大于xx判断
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        private bool numberIsNotGreaterValue(object obj, int value)
        {
            // Returns true when the converted number is larger than value, e.g. 120 against a
            // limit of 100 gives true, while 100 gives false.
            int number = CommonUtils.objectToInt(obj, 0);
            if (number > value)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 创建表保存按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_bc_Click(object sender, EventArgs e)
        {
            //1.判断表名称，中文名称，字段名称，字段中文名不能为空
            if (checkEmptyTextbox() || checkEmptyColumn())
            {
                // Checks run in order: table names, then column names; each check stops at its
                // first problem and shows a single message.
                return;
            }
            //2.判断同一个表中字段名称是否重复
            if (columnnameIsRepeat())
            {
                // The duplicate check runs after the empty check, so blank names do not count as
                // duplicates.
                return;
            }
            //3.获取shape类型
            int shapetype = getShapeType();
            //4.获取字段信息
            List<string[]> columninfos = combineColumnInfos();
            //5.创建表
            bool flag = ImportShapeUtil.createTableByManual(tb_bmc.Text, tb_bzwmc.Text, shapetype, columninfos);
            // On success the form closes without setting DialogResult. On failure it stays open so
            // the user can change the definition and save again.
            if (flag)
            {
                MessageBox.Show("创建表[" + tb_bmc.Text + "]成功！", "系统提示", MessageBoxButtons.OK);
                this.Close();
            }
            else
            {
                MessageBox.Show("创建表[" + tb_bmc.Text + "]失败！", "系统提示", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// 获取类型
        /// </summary>
        /// <returns></returns>
        private int getShapeType()
        {
            // Index 0 (点) maps to 1 and index 1 (线) to 3. Any other index, which in this
            // three-item drop-down list is 面, maps to 5.
            if (cb_lx.SelectedIndex == 0)
            {
                return 1;
            }
            else if (cb_lx.SelectedIndex == 1)
            {
                return 3;
            }
            else 
            {
                return 5;
            }
        }

        /// <summary>
        /// 拼接列信息
        /// </summary>
        /// <returns></returns>
        private List<string[]> combineColumnInfos()
        {
            List<string[]> temps = new List<string[]>();
            for (int i = 0; i < dv_task.Rows.Count; i++)
            {
                // Each row becomes [name, Chinese name, type word, length, precision, required],
                // e.g. the fixed pmid row gives ["pmid", "pmid", "varchar", "200", "", "true"].
                string[] column = new string[6];
                column[0] = dv_task.Rows[i].Cells[0].EditedFormattedValue.ToString();
                column[1] = dv_task.Rows[i].Cells[1].EditedFormattedValue.ToString();
                // The type uses the cell's stored id code rather than its displayed name, and
                // getColumnType turns that code into a type word.
                column[2] = getColumnType(dv_task.Rows[i].Cells[2].Value.ToString());
                column[3] = dv_task.Rows[i].Cells[3].EditedFormattedValue.ToString();
                column[4] = dv_task.Rows[i].Cells[4].EditedFormattedValue.ToString();
                // The check box's formatted value "True" or "False" is lowercased; rows added with
                // the new-row button never set this cell, so they come out as "false".
                column[5] = dv_task.Rows[i].Cells[5].EditedFormattedValue.ToString().ToLower();
                temps.Add(column);
            }
            return temps;
        }

        /// <summary>
        /// 获取列类型
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private string getColumnType(string value)
        {
            // Codes "0" and "3" both become varchar. "4" and any unknown code become text.
            if ("0".Equals(value))
            {
                return "varchar";
            }
            else if ("1".Equals(value))
            {
                return "number";
            }
            else if ("2".Equals(value))
            {
                return "date";
            }
            else if ("3".Equals(value))
            {
                return "varchar";
            }
            else if ("4".Equals(value))
            {
                return "text";
            }
            else 
            {
                return "text";
            }
        }

        /// <summary>
        /// 检查表名称信息是否有为空的情况
        /// </summary>
        /// <returns></returns>
        private bool checkEmptyTextbox()
        {
            // Uses Trim only for the check; the untrimmed text is what is passed on to
            // createTableByManual.
            if (tb_bmc.Text.Trim().Length == 0)
            {
                MessageBox.Show("表名称不能为空！");
                return true;
            }
            else if (tb_bzwmc.Text.Trim().Length == 0)
            {
                MessageBox.Show("表中文名称不能为空！");
                return true;
            }
            return false;
        }

        /// <summary>
        /// 检查列的名称，列中文名称有为空的情况
        /// </summary>
        /// <returns></returns>
        private bool checkEmptyColumn()
        {
            for (int i = 0; i < dv_task.Rows.Count; i++)
            {
                // Uses EditedFormattedValue, so text still being typed in an open editor is
                // checked as well. A name that is only whitespace counts as empty.
                if (string.IsNullOrWhiteSpace(dv_task.Rows[i].Cells["Column1"].EditedFormattedValue.ToString()))
                {
                    MessageBox.Show("列名称不能为空！", "系统提示", MessageBoxButtons.OK);
                    return true;
                }
                if (string.IsNullOrWhiteSpace(dv_task.Rows[i].Cells["Column2"].EditedFormattedValue.ToString()))
                {
                    MessageBox.Show("列中文名称不能为空！", "系统提示", MessageBoxButtons.OK);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 检查列是否有重复的情况
        /// </summary>
        /// <returns></returns>
        private bool columnnameIsRepeat()
        {
            bool isrepeat = false;
            for (int i = 0; i < dv_task.Rows.Count; i++)
            {
                string columnname = dv_task.Rows[i].Cells[0].EditedFormattedValue.ToString();
                // Compares each row with every later row using exact, case-sensitive Equals, so
                // "Name" and "name" do not count as a duplicate.
                for (int j = i + 1; j < dv_task.Rows.Count; j++)
                {
                    string columnname2 = dv_task.Rows[j].Cells[0].EditedFormattedValue.ToString();
                    if (columnname.Equals(columnname2))
                    {
                        MessageBox.Show("列名称重复！", "系统提示", MessageBoxButtons.OK);
                        isrepeat = true;
                        break;
                    }
                }
            }
            return isrepeat;
        }
    }
}
