/*
 * A reusable row that pairs a caption label with an editable value box, both set from the
 * constructor, and hands back the trimmed value through getArgsValues. The value can be typed by
 * hand or filled by either picker button. The source button opens a modal SourceSelect and writes
 * the picked row's sourceID into the box when that dialog raises selectEvent. The color button
 * opens a ColorDialog seeded from the current text read as a hex color, and writes the choice back
 * as six lowercase hex digits with no '#'.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Solvoria.Module
{
    public class ArgsSet : UserControl
    {
        private IContainer components;
        private Label labArgName;
        private TextBox iptValues;
        private Button btnSelectSource;
        private Button btnSelectColor;

        public ArgsSet(string argName, string argValue)
        {
            InitializeComponent();
            this.labArgName.Text = argName;
            this.iptValues.Text = argValue;
        }

        /// <summary>
        /// Reads the box at call time, so it returns whatever the user last typed or a picker last
        /// wrote, minus leading and trailing whitespace.
        /// </summary>
        public string getArgsValues()
        {
            return this.iptValues.Text.Trim();
        }

        private void btnSelectSource_Click(object sender, EventArgs e)
        {
            try
            {
                SourceSelect frm = new SourceSelect();
                // The handler must be attached before ShowDialog, because the modal dialog raises
                // selectEvent while it is still open and blocking here.
                frm.selectEvent +=new EventHandler(sourceSelect_selectEvent);
                frm.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }


        private void sourceSelect_selectEvent(Object sender, EventArgs e)
        {
            // The sender is the DataRow picked in the grid, not a control, because
            // SourceManager.selectBtn_Click raises the event with the row as sender.
            DataRow dr = (DataRow)sender;
            string sourceId = MisaFen.StaticUtil.getDataRowValue(dr, "sourceID");                    
            this.iptValues.Text=sourceId;
        }

        private void btnSelectColor_Click(object sender, EventArgs e)
        {
            ColorDialog colorDialog = new ColorDialog();

            //若输入框中原值有效且不为空，则取原值为初值
            if (iptValues.Text.Length > 0)
            {
                //若原值有效
                try
                {
                    // The box holds colors without '#', so one is prefixed for FromHtml: "ff8000"
                    // is parsed as "#ff8000". Text that fails to parse throws, and the empty catch
                    // keeps the dialog's default color.
                    colorDialog.Color = System.Drawing.ColorTranslator.FromHtml("#" + iptValues.Text);
                }
                catch
                {
                    //原值无效，则取系统默认值
                }
            }
            DialogResult dlgResult = colorDialog.ShowDialog();
            if (dlgResult == DialogResult.OK)
            {
                Color pColor = colorDialog.Color;
                string R = "";
                string G = "";
                string B = "";
                // Base-16 conversion drops leading zeros, so each one-digit part is padded: R=10
                // gives "a", then "0a". For (10, 128, 255) the result is "0a80ff".
                R = System.Convert.ToString(pColor.R, 16);
                if (R.Length == 1)
                {
                    R = "0" + R;
                }
                G = System.Convert.ToString(pColor.G, 16);
                if (G.Length == 1)
                {
                    G = "0" + G;
                }
                B = System.Convert.ToString(pColor.B, 16);
                if (B.Length == 1)
                {
                    B = "0" + B;
                }
                string color = string.Format("{0}{1}{2}",R, G, B);
                iptValues.Text = color;  
            }           
            
            
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labArgName = new Label();
            this.iptValues = new TextBox();
            this.btnSelectSource = new Button();
            this.btnSelectColor = new Button();
            this.SuspendLayout();
            // 
            // labArgName
            // 
            this.labArgName.Location = new Point(3, 0);
            this.labArgName.Name = "labArgName";
            this.labArgName.Size = new Size(297, 42);
            this.labArgName.TabIndex = 0;
            this.labArgName.Text = "背景图片";
            this.labArgName.TextAlign = ContentAlignment.MiddleRight;
            // 
            // iptValues
            // 
            this.iptValues.Location = new Point(301, 11);
            this.iptValues.Name = "iptValues";
            this.iptValues.Size = new Size(141, 23);
            this.iptValues.TabIndex = 1;
            // 
            // btnSelectSource
            // 
            this.btnSelectSource.Location = new Point(448, 8);
            this.btnSelectSource.Name = "btnSelectSource";
            this.btnSelectSource.Size = new Size(72, 27);
            this.btnSelectSource.TabIndex = 2;
            this.btnSelectSource.Text = "选择资源";
            this.btnSelectSource.UseVisualStyleBackColor = true;
            this.btnSelectSource.Click += new EventHandler(this.btnSelectSource_Click);
            // 
            // btnSelectColor
            // 
            this.btnSelectColor.Location = new Point(530, 8);
            this.btnSelectColor.Name = "btnSelectColor";
            this.btnSelectColor.Size = new Size(72, 27);
            this.btnSelectColor.TabIndex = 2;
            this.btnSelectColor.Text = "选择颜色";
            this.btnSelectColor.UseVisualStyleBackColor = true;
            this.btnSelectColor.Click += new EventHandler(this.btnSelectColor_Click);
            // 
            // ArgsSet
            // 
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.btnSelectColor);
            this.Controls.Add(this.btnSelectSource);
            this.Controls.Add(this.iptValues);
            this.Controls.Add(this.labArgName);
            this.Font = new Font("宋体", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.Name = "ArgsSet";
            this.Size = new Size(630, 42);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
