/*
 * Edits up to ten key/value pairs in a dialog and exchanges them with the caller as a JSON array
 * of KeyValues objects. The caller passes existing JSON to setData, which fills the rows in order.
 * The confirm button gathers the rows whose key is non-empty back into JSON, passes that string as
 * the sender of saveSuccessEvent, and closes the form. The text boxes hold all the state between
 * those two steps.
 */
using ValtaBex;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Solvoria.Module
{
    public class GPSOtherInfo : Form
    {
        /// <summary>
        /// Owns the image list created in InitializeComponent, so Dispose can release it with the
        /// form.
        /// </summary>
        private IContainer components;
        private ImageList imageList1;
        private Label label12;
        private Label label6;
        private Label label11;
        private Label label3;
        private Label label10;
        private Label label4;
        private Label label9;
        private Label label5;
        private Label label8;
        private Label label1;
        private Label label7;
        private Label label2;
        /// <summary>
        /// Row N of the dialog pairs iptkeyN with iptvalueN; the declaration order here is mixed,
        /// but every method maps rows by the number in the name.
        /// </summary>
        private TextBox iptvalue6;
        private TextBox iptvalue3;
        private TextBox iptvalue5;
        private TextBox iptvalue2;
        private TextBox iptvalue4;
        private TextBox iptvalue1;
        private TextBox iptkey6;
        private TextBox iptkey3;
        private TextBox iptkey5;
        private TextBox iptkey2;
        private TextBox iptkey4;
        private TextBox iptkey1;
        private Button btnConfirm;
        private TextBox iptvalue7;
        private TextBox iptvalue10;
        private TextBox iptvalue9;
        private Label label13;
        private TextBox iptvalue8;
        private Label label14;
        private TextBox iptkey10;
        private Label label15;
        private TextBox iptkey7;
        private Label label16;
        private TextBox iptkey9;
        private Label label17;
        private TextBox iptkey8;
        private Label label18;
        private Label label19;
        private Label label20;

        /// <summary>
        /// Raised on confirm with the JSON string as sender (an empty string when no key was typed)
        /// and an empty EventArgs, so subscribers must cast sender to string to read it.
        /// </summary>
        public event EventHandler saveSuccessEvent;

        public GPSOtherInfo()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// A null or empty tag leaves every box as it is. Any failure is swallowed by the empty
        /// catch, whether bad JSON or the literal "null", which Json.NET turns into a null list
        /// whose Count then throws. The form still opens, keeping whatever rows were filled before
        /// the failure.
        /// </summary>
        public void setData(string tag)
        {
            if (((tag != null) && (tag.Length > 0)))
            {
                try
                {
                    List<ValtaBex.KeyValues> keyvalues = JsonConvert.DeserializeObject<List<ValtaBex.KeyValues>>(tag);
                    this.setKeyValues(keyvalues);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Copies by position: item 0 goes to row 1, item 1 to row 2, and so on. For example, three
        /// items fill rows 1 to 3 and leave rows 4 to 10 untouched. Items past the tenth are
        /// ignored, and a null element throws after the earlier rows were set.
        /// </summary>
        private void setKeyValues(List<ValtaBex.KeyValues> keyvalues)
        {
            if ((keyvalues.Count > 0))
            {
                this.iptkey1.Text = keyvalues[0].key;
                this.iptvalue1.Text = keyvalues[0].value;
            }
            if ((keyvalues.Count > 1))
            {
                this.iptkey2.Text = keyvalues[1].key;
                this.iptvalue2.Text = keyvalues[1].value;
            }
            if ((keyvalues.Count > 2))
            {
                this.iptkey3.Text = keyvalues[2].key;
                this.iptvalue3.Text = keyvalues[2].value;
            }
            if ((keyvalues.Count > 3))
            {
                this.iptkey4.Text = keyvalues[3].key;
                this.iptvalue4.Text = keyvalues[3].value;
            }
            if ((keyvalues.Count > 4))
            {
                this.iptkey5.Text = keyvalues[4].key;
                this.iptvalue5.Text = keyvalues[4].value;
            }
            if ((keyvalues.Count > 5))
            {
                this.iptkey6.Text = keyvalues[5].key;
                this.iptvalue6.Text = keyvalues[5].value;
            }
            if ((keyvalues.Count > 6))
            {
                this.iptkey7.Text = keyvalues[6].key;
                this.iptvalue7.Text = keyvalues[6].value;
            }
            if ((keyvalues.Count > 7))
            {
                this.iptkey8.Text = keyvalues[7].key;
                this.iptvalue8.Text = keyvalues[7].value;
            }
            if ((keyvalues.Count > 8))
            {
                this.iptkey9.Text = keyvalues[8].key;
                this.iptvalue9.Text = keyvalues[8].value;
            }
            if ((keyvalues.Count > 9))
            {
                this.iptkey10.Text = keyvalues[9].key;
                this.iptvalue10.Text = keyvalues[9].value;
            }
        }

        /// <summary>
        /// Walks rows 1 to 10 in order and keeps a row only when its key box is non-empty before
        /// trimming, so a key of spaces yields an entry with an empty key. Values may be empty.
        /// Blank rows are dropped: if only rows 1 and 3 are filled, the array has two items, and
        /// reopening with it shows the old row 3 in row 2.
        /// </summary>
        private string getKeyValues()
        {
            List<ValtaBex.KeyValues> keyvalues = new List<ValtaBex.KeyValues>();
            if ((this.iptkey1.Text.Length > 0))
            {
                ValtaBex.KeyValues item = new ValtaBex.KeyValues();
                item.key = this.iptkey1.Text.Trim();
                item.value = this.iptvalue1.Text.Trim();
                keyvalues.Add(item);
            }
            if ((this.iptkey2.Text.Length > 0))
            {
                ValtaBex.KeyValues item = new ValtaBex.KeyValues();
                item.key = this.iptkey2.Text.Trim();
                item.value = this.iptvalue2.Text.Trim();
                keyvalues.Add(item);
            }
            if ((this.iptkey3.Text.Length > 0))
            {
                ValtaBex.KeyValues item = new ValtaBex.KeyValues();
                item.key = this.iptkey3.Text.Trim();
                item.value = this.iptvalue3.Text.Trim();
                keyvalues.Add(item);
            }
            if ((this.iptkey4.Text.Length > 0))
            {
                ValtaBex.KeyValues item = new ValtaBex.KeyValues();
                item.key = this.iptkey4.Text.Trim();
                item.value = this.iptvalue4.Text.Trim();
                keyvalues.Add(item);
            }
            if ((this.iptkey5.Text.Length > 0))
            {
                ValtaBex.KeyValues item = new ValtaBex.KeyValues();
                item.key = this.iptkey5.Text.Trim();
                item.value = this.iptvalue5.Text.Trim();
                keyvalues.Add(item);
            }
            if ((this.iptkey6.Text.Length > 0))
            {
                ValtaBex.KeyValues item = new ValtaBex.KeyValues();
                item.key = this.iptkey6.Text.Trim();
                item.value = this.iptvalue6.Text.Trim();
                keyvalues.Add(item);
            }
            if ((this.iptkey7.Text.Length > 0))
            {
                ValtaBex.KeyValues item = new ValtaBex.KeyValues();
                item.key = this.iptkey7.Text.Trim();
                item.value = this.iptvalue7.Text.Trim();
                keyvalues.Add(item);
            }
            if ((this.iptkey8.Text.Length > 0))
            {
                ValtaBex.KeyValues item = new ValtaBex.KeyValues();
                item.key = this.iptkey8.Text.Trim();
                item.value = this.iptvalue8.Text.Trim();
                keyvalues.Add(item);
            }
            if ((this.iptkey9.Text.Length > 0))
            {
                ValtaBex.KeyValues item = new ValtaBex.KeyValues();
                item.key = this.iptkey9.Text.Trim();
                item.value = this.iptvalue9.Text.Trim();
                keyvalues.Add(item);
            }
            if ((this.iptkey10.Text.Length > 0))
            {
                ValtaBex.KeyValues item = new ValtaBex.KeyValues();
                item.key = this.iptkey10.Text.Trim();
                item.value = this.iptvalue10.Text.Trim();
                keyvalues.Add(item);
            }
            // With no rows kept, the result is an empty string rather than "[]", which setData
            // treats as no data.
            if ((keyvalues.Count > 0))
            {
                return JsonConvert.SerializeObject(keyvalues);
            }
            return "";
        }

        /// <summary>
        /// The event fires before Close, so subscribers run while the form is still open. With no
        /// subscriber the collected string is discarded. Closing the window any other way raises no
        /// event.
        /// </summary>
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            string tag = this.getKeyValues();
            if ((this.saveSuccessEvent != null))
            {
                this.saveSuccessEvent(tag, new EventArgs());
            }
            this.Close();
        }

        /// <summary>
        /// Releases the designer components only on explicit disposal, then lets the base Form
        /// dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if ((disposing && (this.components != null)))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds ten rows, each with a name label and key box on the left and a value label and
        /// value box on the right, stacked downward. The confirm button sits beneath the rows. The
        /// window is fixed-size and centred on screen, with no minimize or maximize box.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(GPSOtherInfo));
            this.imageList1 = new ImageList(this.components);
            this.label12 = new Label();
            this.label6 = new Label();
            this.label11 = new Label();
            this.label3 = new Label();
            this.label10 = new Label();
            this.label4 = new Label();
            this.label9 = new Label();
            this.label5 = new Label();
            this.label8 = new Label();
            this.label1 = new Label();
            this.label7 = new Label();
            this.label2 = new Label();
            this.iptvalue6 = new TextBox();
            this.iptvalue3 = new TextBox();
            this.iptvalue5 = new TextBox();
            this.iptvalue2 = new TextBox();
            this.iptvalue4 = new TextBox();
            this.iptvalue1 = new TextBox();
            this.iptkey6 = new TextBox();
            this.iptkey3 = new TextBox();
            this.iptkey5 = new TextBox();
            this.iptkey2 = new TextBox();
            this.iptkey4 = new TextBox();
            this.iptkey1 = new TextBox();
            this.btnConfirm = new Button();
            this.iptvalue7 = new TextBox();
            this.iptvalue10 = new TextBox();
            this.iptvalue9 = new TextBox();
            this.label13 = new Label();
            this.iptvalue8 = new TextBox();
            this.label14 = new Label();
            this.iptkey10 = new TextBox();
            this.label15 = new Label();
            this.iptkey7 = new TextBox();
            this.label16 = new Label();
            this.iptkey9 = new TextBox();
            this.label17 = new Label();
            this.iptkey8 = new TextBox();
            this.label18 = new Label();
            this.label19 = new Label();
            this.label20 = new Label();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            // blank placeholders for the 11 images of a .resx that is not part of the code
            for (int i = 0; i < 11; i++) this.imageList1.Images.Add(new Bitmap(16, 16));
            this.imageList1.TransparentColor = Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "team.png");
            this.imageList1.Images.SetKeyName(1, "sh.png");
            this.imageList1.Images.SetKeyName(2, "zszd.png");
            this.imageList1.Images.SetKeyName(3, "xqzd.png");
            this.imageList1.Images.SetKeyName(4, "xzzd.png");
            this.imageList1.Images.SetKeyName(5, "xzczd.png");
            this.imageList1.Images.SetKeyName(6, "zrczd.png");
            this.imageList1.Images.SetKeyName(7, "danwei.png");
            this.imageList1.Images.SetKeyName(8, "bumen.png");
            this.imageList1.Images.SetKeyName(9, "jiaose.png");
            this.imageList1.Images.SetKeyName(10, "key.png");
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new Point(402, 249);
            this.label12.Name = "label12";
            this.label12.Size = new Size(35, 14);
            this.label12.TabIndex = 47;
            this.label12.Text = "值：";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(403, 115);
            this.label6.Name = "label6";
            this.label6.Size = new Size(35, 14);
            this.label6.TabIndex = 47;
            this.label6.Text = "值：";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new Point(402, 202);
            this.label11.Name = "label11";
            this.label11.Size = new Size(35, 14);
            this.label11.TabIndex = 47;
            this.label11.Text = "值：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(403, 68);
            this.label3.Name = "label3";
            this.label3.Size = new Size(35, 14);
            this.label3.TabIndex = 47;
            this.label3.Text = "值：";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new Point(403, 159);
            this.label10.Name = "label10";
            this.label10.Size = new Size(35, 14);
            this.label10.TabIndex = 47;
            this.label10.Text = "值：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(404, 25);
            this.label4.Name = "label4";
            this.label4.Size = new Size(35, 14);
            this.label4.TabIndex = 47;
            this.label4.Text = "值：";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new Point(103, 249);
            this.label9.Name = "label9";
            this.label9.Size = new Size(49, 14);
            this.label9.TabIndex = 47;
            this.label9.Text = "名称：";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(104, 115);
            this.label5.Name = "label5";
            this.label5.Size = new Size(49, 14);
            this.label5.TabIndex = 47;
            this.label5.Text = "名称：";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new Point(103, 202);
            this.label8.Name = "label8";
            this.label8.Size = new Size(49, 14);
            this.label8.TabIndex = 47;
            this.label8.Text = "名称：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(104, 68);
            this.label1.Name = "label1";
            this.label1.Size = new Size(49, 14);
            this.label1.TabIndex = 47;
            this.label1.Text = "名称：";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new Point(104, 159);
            this.label7.Name = "label7";
            this.label7.Size = new Size(49, 14);
            this.label7.TabIndex = 47;
            this.label7.Text = "名称：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(105, 25);
            this.label2.Name = "label2";
            this.label2.Size = new Size(49, 14);
            this.label2.TabIndex = 47;
            this.label2.Text = "名称：";
            // 
            // iptvalue6
            // 
            this.iptvalue6.Location = new Point(443, 245);
            this.iptvalue6.Name = "iptvalue6";
            this.iptvalue6.Size = new Size(202, 23);
            this.iptvalue6.TabIndex = 9;
            // 
            // iptvalue3
            // 
            this.iptvalue3.Location = new Point(444, 111);
            this.iptvalue3.Name = "iptvalue3";
            this.iptvalue3.Size = new Size(202, 23);
            this.iptvalue3.TabIndex = 9;
            // 
            // iptvalue5
            // 
            this.iptvalue5.Location = new Point(443, 198);
            this.iptvalue5.Name = "iptvalue5";
            this.iptvalue5.Size = new Size(202, 23);
            this.iptvalue5.TabIndex = 9;
            // 
            // iptvalue2
            // 
            this.iptvalue2.Location = new Point(444, 64);
            this.iptvalue2.Name = "iptvalue2";
            this.iptvalue2.Size = new Size(202, 23);
            this.iptvalue2.TabIndex = 9;
            // 
            // iptvalue4
            // 
            this.iptvalue4.Location = new Point(444, 155);
            this.iptvalue4.Name = "iptvalue4";
            this.iptvalue4.Size = new Size(202, 23);
            this.iptvalue4.TabIndex = 9;
            // 
            // iptvalue1
            // 
            this.iptvalue1.Location = new Point(445, 21);
            this.iptvalue1.Name = "iptvalue1";
            this.iptvalue1.Size = new Size(202, 23);
            this.iptvalue1.TabIndex = 9;
            // 
            // iptkey6
            // 
            this.iptkey6.Location = new Point(158, 245);
            this.iptkey6.Name = "iptkey6";
            this.iptkey6.Size = new Size(159, 23);
            this.iptkey6.TabIndex = 9;
            // 
            // iptkey3
            // 
            this.iptkey3.Location = new Point(159, 111);
            this.iptkey3.Name = "iptkey3";
            this.iptkey3.Size = new Size(158, 23);
            this.iptkey3.TabIndex = 9;
            // 
            // iptkey5
            // 
            this.iptkey5.Location = new Point(158, 198);
            this.iptkey5.Name = "iptkey5";
            this.iptkey5.Size = new Size(159, 23);
            this.iptkey5.TabIndex = 9;
            // 
            // iptkey2
            // 
            this.iptkey2.Location = new Point(159, 64);
            this.iptkey2.Name = "iptkey2";
            this.iptkey2.Size = new Size(158, 23);
            this.iptkey2.TabIndex = 9;
            // 
            // iptkey4
            // 
            this.iptkey4.Location = new Point(159, 155);
            this.iptkey4.Name = "iptkey4";
            this.iptkey4.Size = new Size(158, 23);
            this.iptkey4.TabIndex = 9;
            // 
            // iptkey1
            // 
            this.iptkey1.Location = new Point(160, 21);
            this.iptkey1.Name = "iptkey1";
            this.iptkey1.Size = new Size(157, 23);
            this.iptkey1.TabIndex = 9;
            // 
            // btnConfirm
            // 
            this.btnConfirm.Location = new Point(321, 477);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new Size(75, 30);
            this.btnConfirm.TabIndex = 4;
            this.btnConfirm.Text = "确定";
            this.btnConfirm.UseVisualStyleBackColor = true;
            this.btnConfirm.Click += new EventHandler(this.btnConfirm_Click);
            // 
            // iptvalue7
            // 
            this.iptvalue7.Location = new Point(445, 294);
            this.iptvalue7.Name = "iptvalue7";
            this.iptvalue7.Size = new Size(202, 23);
            this.iptvalue7.TabIndex = 9;
            // 
            // iptvalue10
            // 
            this.iptvalue10.Location = new Point(444, 428);
            this.iptvalue10.Name = "iptvalue10";
            this.iptvalue10.Size = new Size(202, 23);
            this.iptvalue10.TabIndex = 9;
            // 
            // iptvalue9
            // 
            this.iptvalue9.Location = new Point(444, 381);
            this.iptvalue9.Name = "iptvalue9";
            this.iptvalue9.Size = new Size(202, 23);
            this.iptvalue9.TabIndex = 9;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new Point(105, 342);
            this.label13.Name = "label13";
            this.label13.Size = new Size(49, 14);
            this.label13.TabIndex = 47;
            this.label13.Text = "名称：";
            // 
            // iptvalue8
            // 
            this.iptvalue8.Location = new Point(445, 338);
            this.iptvalue8.Name = "iptvalue8";
            this.iptvalue8.Size = new Size(202, 23);
            this.iptvalue8.TabIndex = 9;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new Point(104, 385);
            this.label14.Name = "label14";
            this.label14.Size = new Size(49, 14);
            this.label14.TabIndex = 47;
            this.label14.Text = "名称：";
            // 
            // iptkey10
            // 
            this.iptkey10.Location = new Point(159, 428);
            this.iptkey10.Name = "iptkey10";
            this.iptkey10.Size = new Size(159, 23);
            this.iptkey10.TabIndex = 9;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new Point(105, 298);
            this.label15.Name = "label15";
            this.label15.Size = new Size(49, 14);
            this.label15.TabIndex = 47;
            this.label15.Text = "名称：";
            // 
            // iptkey7
            // 
            this.iptkey7.Location = new Point(160, 294);
            this.iptkey7.Name = "iptkey7";
            this.iptkey7.Size = new Size(158, 23);
            this.iptkey7.TabIndex = 9;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new Point(104, 432);
            this.label16.Name = "label16";
            this.label16.Size = new Size(49, 14);
            this.label16.TabIndex = 47;
            this.label16.Text = "名称：";
            // 
            // iptkey9
            // 
            this.iptkey9.Location = new Point(159, 381);
            this.iptkey9.Name = "iptkey9";
            this.iptkey9.Size = new Size(159, 23);
            this.iptkey9.TabIndex = 9;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new Point(404, 342);
            this.label17.Name = "label17";
            this.label17.Size = new Size(35, 14);
            this.label17.TabIndex = 47;
            this.label17.Text = "值：";
            // 
            // iptkey8
            // 
            this.iptkey8.Location = new Point(160, 338);
            this.iptkey8.Name = "iptkey8";
            this.iptkey8.Size = new Size(158, 23);
            this.iptkey8.TabIndex = 9;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new Point(403, 385);
            this.label18.Name = "label18";
            this.label18.Size = new Size(35, 14);
            this.label18.TabIndex = 47;
            this.label18.Text = "值：";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new Point(404, 298);
            this.label19.Name = "label19";
            this.label19.Size = new Size(35, 14);
            this.label19.TabIndex = 47;
            this.label19.Text = "值：";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new Point(403, 432);
            this.label20.Name = "label20";
            this.label20.Size = new Size(35, 14);
            this.label20.TabIndex = 47;
            this.label20.Text = "值：";
            // 
            // GPSOtherInfo
            // 
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(737, 530);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.iptkey1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.iptkey8);
            this.Controls.Add(this.iptkey4);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.iptkey2);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.iptkey9);
            this.Controls.Add(this.iptkey5);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.iptkey7);
            this.Controls.Add(this.iptkey3);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.iptkey10);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.iptkey6);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.iptvalue1);
            this.Controls.Add(this.iptvalue8);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.iptvalue4);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.iptvalue2);
            this.Controls.Add(this.iptvalue9);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.iptvalue10);
            this.Controls.Add(this.iptvalue5);
            this.Controls.Add(this.iptvalue7);
            this.Controls.Add(this.iptvalue6);
            this.Controls.Add(this.iptvalue3);
            this.Font = new Font("宋体", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GPSOtherInfo";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "自定义扩展信息";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
