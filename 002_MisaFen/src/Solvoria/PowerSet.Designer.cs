namespace Solvoria
{
    partial class PowerSet
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PowerSet));
            this.topPanel = new System.Windows.Forms.Panel();
            this.labSbPrompt = new System.Windows.Forms.Label();
            this.rightPanel = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.checkBtn = new System.Windows.Forms.Button();
            this.YzcgPanel = new System.Windows.Forms.Panel();
            this.noBtn = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.yesBtn = new System.Windows.Forms.Button();
            this.picPanel = new System.Windows.Forms.Panel();
            this.promptArrow = new System.Windows.Forms.Label();
            this.btnConfirm = new System.Windows.Forms.Label();
            this.btnPassword = new System.Windows.Forms.Label();
            this.btnUserID = new System.Windows.Forms.Label();
            this.states1 = new System.Windows.Forms.Panel();
            this.states3Lab = new System.Windows.Forms.Label();
            this.states2Lab = new System.Windows.Forms.Label();
            this.states2 = new System.Windows.Forms.Panel();
            this.states3 = new System.Windows.Forms.Panel();
            this.states1Lab = new System.Windows.Forms.Label();
            this.keyPanel = new System.Windows.Forms.Panel();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.key3Ipt = new System.Windows.Forms.TextBox();
            this.key2Ipt = new System.Windows.Forms.TextBox();
            this.key1Ipt = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.beginBtn = new System.Windows.Forms.Button();
            this.selectPicBtn = new System.Windows.Forms.Button();
            this.panelImg = new System.Windows.Forms.Panel();
            this.key1Dot = new System.Windows.Forms.Panel();
            this.panelWB = new System.Windows.Forms.Panel();
            this.topPanel.SuspendLayout();
            this.rightPanel.SuspendLayout();
            this.YzcgPanel.SuspendLayout();
            this.picPanel.SuspendLayout();
            this.keyPanel.SuspendLayout();
            this.panelImg.SuspendLayout();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.topPanel.Controls.Add(this.labSbPrompt);
            this.topPanel.Controls.Add(this.rightPanel);
            this.topPanel.Controls.Add(this.beginBtn);
            this.topPanel.Controls.Add(this.selectPicBtn);
            this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPanel.Location = new System.Drawing.Point(0, 0);
            this.topPanel.Name = "topPanel";
            this.topPanel.Size = new System.Drawing.Size(1008, 58);
            this.topPanel.TabIndex = 16;
            // 
            // labSbPrompt
            // 
            this.labSbPrompt.AutoSize = true;
            this.labSbPrompt.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labSbPrompt.ForeColor = System.Drawing.Color.Red;
            this.labSbPrompt.Location = new System.Drawing.Point(9, 41);
            this.labSbPrompt.Name = "labSbPrompt";
            this.labSbPrompt.Size = new System.Drawing.Size(551, 12);
            this.labSbPrompt.TabIndex = 17;
            this.labSbPrompt.Text = "*请等待登录界面完全显示，再点击上面的按钮！请选择登录界面中具有唯一性的，容易识别的像素点。";
            // 
            // rightPanel
            // 
            this.rightPanel.Controls.Add(this.panel1);
            this.rightPanel.Controls.Add(this.label2);
            this.rightPanel.Controls.Add(this.checkBtn);
            this.rightPanel.Controls.Add(this.YzcgPanel);
            this.rightPanel.Controls.Add(this.picPanel);
            this.rightPanel.Controls.Add(this.keyPanel);
            this.rightPanel.Location = new System.Drawing.Point(104, 1);
            this.rightPanel.Name = "rightPanel";
            this.rightPanel.Size = new System.Drawing.Size(900, 55);
            this.rightPanel.TabIndex = 1;
            this.rightPanel.Visible = false;
            // 
            // panel1
            // 
            this.panel1.BackgroundImage = global::MisaFen.Properties.Resources.gou;
            this.panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.panel1.Location = new System.Drawing.Point(3, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(22, 22);
            this.panel1.TabIndex = 32;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.Green;
            this.label2.Location = new System.Drawing.Point(23, 17);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(37, 14);
            this.label2.TabIndex = 35;
            this.label2.Text = "通过";
            // 
            // checkBtn
            // 
            this.checkBtn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.checkBtn.FlatAppearance.BorderSize = 0;
            this.checkBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkBtn.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.checkBtn.ForeColor = System.Drawing.Color.White;
            this.checkBtn.Location = new System.Drawing.Point(680, 12);
            this.checkBtn.Name = "checkBtn";
            this.checkBtn.Size = new System.Drawing.Size(77, 30);
            this.checkBtn.TabIndex = 15;
            this.checkBtn.Text = "验 证";
            this.checkBtn.UseVisualStyleBackColor = false;
            this.checkBtn.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // YzcgPanel
            // 
            this.YzcgPanel.Controls.Add(this.noBtn);
            this.YzcgPanel.Controls.Add(this.label1);
            this.YzcgPanel.Controls.Add(this.yesBtn);
            this.YzcgPanel.Location = new System.Drawing.Point(678, 10);
            this.YzcgPanel.Name = "YzcgPanel";
            this.YzcgPanel.Size = new System.Drawing.Size(218, 34);
            this.YzcgPanel.TabIndex = 0;
            this.YzcgPanel.Visible = false;
            // 
            // noBtn
            // 
            this.noBtn.BackColor = System.Drawing.Color.Red;
            this.noBtn.FlatAppearance.BorderSize = 0;
            this.noBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.noBtn.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.noBtn.ForeColor = System.Drawing.Color.White;
            this.noBtn.Location = new System.Drawing.Point(183, 4);
            this.noBtn.Name = "noBtn";
            this.noBtn.Size = new System.Drawing.Size(32, 26);
            this.noBtn.TabIndex = 37;
            this.noBtn.Text = "否";
            this.noBtn.UseVisualStyleBackColor = false;
            this.noBtn.Click += new System.EventHandler(this.noBtn_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(3, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(127, 16);
            this.label1.TabIndex = 36;
            this.label1.Text = "是否验证成功？";
            // 
            // yesBtn
            // 
            this.yesBtn.BackColor = System.Drawing.Color.Green;
            this.yesBtn.FlatAppearance.BorderSize = 0;
            this.yesBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.yesBtn.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.yesBtn.ForeColor = System.Drawing.Color.White;
            this.yesBtn.Location = new System.Drawing.Point(137, 4);
            this.yesBtn.Name = "yesBtn";
            this.yesBtn.Size = new System.Drawing.Size(32, 26);
            this.yesBtn.TabIndex = 37;
            this.yesBtn.Text = "是";
            this.yesBtn.UseVisualStyleBackColor = false;
            this.yesBtn.Click += new System.EventHandler(this.yesBtn_Click);
            // 
            // picPanel
            // 
            this.picPanel.Controls.Add(this.promptArrow);
            this.picPanel.Controls.Add(this.btnConfirm);
            this.picPanel.Controls.Add(this.btnPassword);
            this.picPanel.Controls.Add(this.btnUserID);
            this.picPanel.Controls.Add(this.states1);
            this.picPanel.Controls.Add(this.states3Lab);
            this.picPanel.Controls.Add(this.states2Lab);
            this.picPanel.Controls.Add(this.states2);
            this.picPanel.Controls.Add(this.states3);
            this.picPanel.Controls.Add(this.states1Lab);
            this.picPanel.Location = new System.Drawing.Point(66, 3);
            this.picPanel.Name = "picPanel";
            this.picPanel.Size = new System.Drawing.Size(601, 49);
            this.picPanel.TabIndex = 1;
            // 
            // promptArrow
            // 
            this.promptArrow.AutoSize = true;
            this.promptArrow.ForeColor = System.Drawing.Color.Red;
            this.promptArrow.Location = new System.Drawing.Point(46, 30);
            this.promptArrow.Name = "promptArrow";
            this.promptArrow.Size = new System.Drawing.Size(21, 14);
            this.promptArrow.TabIndex = 37;
            this.promptArrow.Text = "▲";
            // 
            // btnConfirm
            // 
            this.btnConfirm.AutoSize = true;
            this.btnConfirm.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnConfirm.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.btnConfirm.Location = new System.Drawing.Point(381, 10);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(128, 14);
            this.btnConfirm.TabIndex = 36;
            this.btnConfirm.Text = "请点击[登录]按钮";
            // 
            // btnPassword
            // 
            this.btnPassword.AutoSize = true;
            this.btnPassword.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPassword.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.btnPassword.Location = new System.Drawing.Point(190, 10);
            this.btnPassword.Name = "btnPassword";
            this.btnPassword.Size = new System.Drawing.Size(113, 14);
            this.btnPassword.TabIndex = 36;
            this.btnPassword.Text = "请点击[密码]框";
            // 
            // btnUserID
            // 
            this.btnUserID.AutoSize = true;
            this.btnUserID.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnUserID.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.btnUserID.Location = new System.Drawing.Point(4, 10);
            this.btnUserID.Name = "btnUserID";
            this.btnUserID.Size = new System.Drawing.Size(113, 14);
            this.btnUserID.TabIndex = 36;
            this.btnUserID.Text = "请点击[登录]框";
            // 
            // states1
            // 
            this.states1.BackgroundImage = global::MisaFen.Properties.Resources.gou;
            this.states1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.states1.Location = new System.Drawing.Point(123, 5);
            this.states1.Name = "states1";
            this.states1.Size = new System.Drawing.Size(22, 22);
            this.states1.TabIndex = 32;
            this.states1.Visible = false;
            // 
            // states3Lab
            // 
            this.states3Lab.AutoSize = true;
            this.states3Lab.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.states3Lab.ForeColor = System.Drawing.Color.Green;
            this.states3Lab.Location = new System.Drawing.Point(536, 9);
            this.states3Lab.Name = "states3Lab";
            this.states3Lab.Size = new System.Drawing.Size(37, 14);
            this.states3Lab.TabIndex = 35;
            this.states3Lab.Text = "通过";
            this.states3Lab.Visible = false;
            // 
            // states2Lab
            // 
            this.states2Lab.AutoSize = true;
            this.states2Lab.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.states2Lab.ForeColor = System.Drawing.Color.Green;
            this.states2Lab.Location = new System.Drawing.Point(330, 10);
            this.states2Lab.Name = "states2Lab";
            this.states2Lab.Size = new System.Drawing.Size(37, 14);
            this.states2Lab.TabIndex = 35;
            this.states2Lab.Text = "通过";
            this.states2Lab.Visible = false;
            // 
            // states2
            // 
            this.states2.BackgroundImage = global::MisaFen.Properties.Resources.gou;
            this.states2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.states2.Location = new System.Drawing.Point(310, 5);
            this.states2.Name = "states2";
            this.states2.Size = new System.Drawing.Size(22, 22);
            this.states2.TabIndex = 33;
            this.states2.Visible = false;
            // 
            // states3
            // 
            this.states3.BackgroundImage = global::MisaFen.Properties.Resources.gou;
            this.states3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.states3.Location = new System.Drawing.Point(516, 5);
            this.states3.Name = "states3";
            this.states3.Size = new System.Drawing.Size(22, 22);
            this.states3.TabIndex = 34;
            this.states3.Visible = false;
            // 
            // states1Lab
            // 
            this.states1Lab.AutoSize = true;
            this.states1Lab.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.states1Lab.ForeColor = System.Drawing.Color.Green;
            this.states1Lab.Location = new System.Drawing.Point(143, 10);
            this.states1Lab.Name = "states1Lab";
            this.states1Lab.Size = new System.Drawing.Size(37, 14);
            this.states1Lab.TabIndex = 35;
            this.states1Lab.Text = "通过";
            this.states1Lab.Visible = false;
            // 
            // keyPanel
            // 
            this.keyPanel.Controls.Add(this.label11);
            this.keyPanel.Controls.Add(this.label10);
            this.keyPanel.Controls.Add(this.label9);
            this.keyPanel.Controls.Add(this.key3Ipt);
            this.keyPanel.Controls.Add(this.key2Ipt);
            this.keyPanel.Controls.Add(this.key1Ipt);
            this.keyPanel.Controls.Add(this.label8);
            this.keyPanel.Controls.Add(this.label6);
            this.keyPanel.Controls.Add(this.label4);
            this.keyPanel.Controls.Add(this.label7);
            this.keyPanel.Controls.Add(this.label5);
            this.keyPanel.Controls.Add(this.label3);
            this.keyPanel.Location = new System.Drawing.Point(66, 3);
            this.keyPanel.Name = "keyPanel";
            this.keyPanel.Size = new System.Drawing.Size(601, 49);
            this.keyPanel.TabIndex = 1;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label11.ForeColor = System.Drawing.Color.Green;
            this.label11.Location = new System.Drawing.Point(528, 18);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(53, 14);
            this.label11.TabIndex = 18;
            this.label11.Text = "[回车]";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label10.ForeColor = System.Drawing.Color.Green;
            this.label10.Location = new System.Drawing.Point(318, 18);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(83, 14);
            this.label10.TabIndex = 18;
            this.label10.Text = "[输入密码]";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label9.ForeColor = System.Drawing.Color.Green;
            this.label9.Location = new System.Drawing.Point(121, 18);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(69, 14);
            this.label9.TabIndex = 18;
            this.label9.Text = "[输入ID]";
            // 
            // key3Ipt
            // 
            this.key3Ipt.Location = new System.Drawing.Point(469, 14);
            this.key3Ipt.Name = "key3Ipt";
            this.key3Ipt.Size = new System.Drawing.Size(32, 23);
            this.key3Ipt.TabIndex = 17;
            // 
            // key2Ipt
            // 
            this.key2Ipt.Location = new System.Drawing.Point(256, 14);
            this.key2Ipt.Name = "key2Ipt";
            this.key2Ipt.Size = new System.Drawing.Size(32, 23);
            this.key2Ipt.TabIndex = 17;
            // 
            // key1Ipt
            // 
            this.key1Ipt.Location = new System.Drawing.Point(61, 14);
            this.key1Ipt.Name = "key1Ipt";
            this.key1Ipt.Size = new System.Drawing.Size(32, 23);
            this.key1Ipt.TabIndex = 17;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(503, 18);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(21, 14);
            this.label8.TabIndex = 16;
            this.label8.Text = "次";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(290, 18);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(21, 14);
            this.label6.TabIndex = 16;
            this.label6.Text = "次";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(95, 18);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(21, 14);
            this.label4.TabIndex = 16;
            this.label4.Text = "次";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(408, 18);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(56, 14);
            this.label7.TabIndex = 16;
            this.label7.Text = "按Tab键";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(196, 18);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(56, 14);
            this.label5.TabIndex = 16;
            this.label5.Text = "按Tab键";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 18);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(56, 14);
            this.label3.TabIndex = 16;
            this.label3.Text = "按Tab键";
            // 
            // beginBtn
            // 
            this.beginBtn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.beginBtn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.beginBtn.ForeColor = System.Drawing.Color.White;
            this.beginBtn.Location = new System.Drawing.Point(8, 7);
            this.beginBtn.Margin = new System.Windows.Forms.Padding(0);
            this.beginBtn.Name = "beginBtn";
            this.beginBtn.Size = new System.Drawing.Size(94, 29);
            this.beginBtn.TabIndex = 15;
            this.beginBtn.Text = "选择识别点";
            this.beginBtn.UseVisualStyleBackColor = false;
            this.beginBtn.Click += new System.EventHandler(this.beginBtn_Click);
            // 
            // selectPicBtn
            // 
            this.selectPicBtn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.selectPicBtn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.selectPicBtn.ForeColor = System.Drawing.Color.White;
            this.selectPicBtn.Location = new System.Drawing.Point(8, 14);
            this.selectPicBtn.Margin = new System.Windows.Forms.Padding(0);
            this.selectPicBtn.Name = "selectPicBtn";
            this.selectPicBtn.Size = new System.Drawing.Size(156, 29);
            this.selectPicBtn.TabIndex = 16;
            this.selectPicBtn.Text = "打开授权登录界面截图";
            this.selectPicBtn.UseVisualStyleBackColor = false;
            this.selectPicBtn.Click += new System.EventHandler(this.selectPicBtn_Click);
            // 
            // panelImg
            // 
            this.panelImg.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelImg.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.panelImg.Controls.Add(this.key1Dot);
            this.panelImg.Location = new System.Drawing.Point(0, 55);
            this.panelImg.Name = "panelImg";
            this.panelImg.Size = new System.Drawing.Size(1008, 548);
            this.panelImg.TabIndex = 17;
            this.panelImg.Visible = false;
            // 
            // key1Dot
            // 
            this.key1Dot.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("key1Dot.BackgroundImage")));
            this.key1Dot.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.key1Dot.Location = new System.Drawing.Point(162, 160);
            this.key1Dot.Name = "key1Dot";
            this.key1Dot.Size = new System.Drawing.Size(18, 18);
            this.key1Dot.TabIndex = 0;
            this.key1Dot.Visible = false;
            // 
            // panelWB
            // 
            this.panelWB.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelWB.Location = new System.Drawing.Point(0, 55);
            this.panelWB.Name = "panelWB";
            this.panelWB.Size = new System.Drawing.Size(1006, 550);
            this.panelWB.TabIndex = 18;
            // 
            // PowerSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 606);
            this.Controls.Add(this.topPanel);
            this.Controls.Add(this.panelImg);
            this.Controls.Add(this.panelWB);
            this.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PowerSet";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "授权设置及验证";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.PowerForUrl_FormClosed);
            this.topPanel.ResumeLayout(false);
            this.topPanel.PerformLayout();
            this.rightPanel.ResumeLayout(false);
            this.rightPanel.PerformLayout();
            this.YzcgPanel.ResumeLayout(false);
            this.YzcgPanel.PerformLayout();
            this.picPanel.ResumeLayout(false);
            this.picPanel.PerformLayout();
            this.keyPanel.ResumeLayout(false);
            this.keyPanel.PerformLayout();
            this.panelImg.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel topPanel;
        private System.Windows.Forms.Panel states3;
        private System.Windows.Forms.Panel states2;
        private System.Windows.Forms.Panel states1;
        private System.Windows.Forms.Panel panelImg;
        private System.Windows.Forms.Label states3Lab;
        private System.Windows.Forms.Label states2Lab;
        private System.Windows.Forms.Label states1Lab;
        private System.Windows.Forms.Button checkBtn;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel YzcgPanel;
        private System.Windows.Forms.Button noBtn;
        private System.Windows.Forms.Button yesBtn;
        private System.Windows.Forms.Panel key1Dot;
        private System.Windows.Forms.Button beginBtn;
        private System.Windows.Forms.Panel picPanel;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel keyPanel;
        private System.Windows.Forms.TextBox key3Ipt;
        private System.Windows.Forms.TextBox key2Ipt;
        private System.Windows.Forms.TextBox key1Ipt;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel rightPanel;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button selectPicBtn;
        private System.Windows.Forms.Label labSbPrompt;
        private System.Windows.Forms.Label btnConfirm;
        private System.Windows.Forms.Label btnPassword;
        private System.Windows.Forms.Label btnUserID;
        private System.Windows.Forms.Label promptArrow;
        private System.Windows.Forms.Panel panelWB;
    }
}
