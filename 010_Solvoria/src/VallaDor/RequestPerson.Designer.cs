namespace VallaDor
{
    partial class RequestPerson
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.dbDV = new System.Windows.Forms.DataGridView();
            this.btnSetManager = new System.Windows.Forms.Button();
            this.btnDel = new System.Windows.Forms.Button();
            this.CLNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CLprojectName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CLAdcd = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CLName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dbDV)).BeginInit();
            this.SuspendLayout();
            // 
            // dbDV
            // 
            this.dbDV.AllowUserToAddRows = false;
            this.dbDV.AllowUserToDeleteRows = false;
            this.dbDV.AllowUserToResizeColumns = false;
            this.dbDV.AllowUserToResizeRows = false;
            this.dbDV.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dbDV.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.dbDV.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dbDV.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.CLNumber,
            this.CLprojectName,
            this.CLAdcd,
            this.CLName});
            this.dbDV.Location = new System.Drawing.Point(0, 0);
            this.dbDV.MultiSelect = false;
            this.dbDV.Name = "dbDV";
            this.dbDV.ReadOnly = true;
            this.dbDV.RowHeadersVisible = false;
            this.dbDV.RowTemplate.Height = 23;
            this.dbDV.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dbDV.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dbDV.Size = new System.Drawing.Size(717, 428);
            this.dbDV.TabIndex = 47;
            // 
            // btnSetManager
            // 
            this.btnSetManager.Location = new System.Drawing.Point(12, 434);
            this.btnSetManager.Name = "btnSetManager";
            this.btnSetManager.Size = new System.Drawing.Size(99, 23);
            this.btnSetManager.TabIndex = 0;
            this.btnSetManager.Text = "通过";
            this.btnSetManager.UseVisualStyleBackColor = true;
            this.btnSetManager.Visible = false;
            this.btnSetManager.Click += new System.EventHandler(this.btnSetManager_Click);
            // 
            // btnDel
            // 
            this.btnDel.Location = new System.Drawing.Point(117, 434);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(99, 23);
            this.btnDel.TabIndex = 0;
            this.btnDel.Text = "拒绝";
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Visible = false;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // CLNumber
            // 
            this.CLNumber.DataPropertyName = "gpsId";
            this.CLNumber.HeaderText = "编号";
            this.CLNumber.Name = "CLNumber";
            this.CLNumber.ReadOnly = true;
            // 
            // CLprojectName
            // 
            this.CLprojectName.DataPropertyName = "owner";
            this.CLprojectName.HeaderText = "名称";
            this.CLprojectName.Name = "CLprojectName";
            this.CLprojectName.ReadOnly = true;
            this.CLprojectName.Width = 200;
            // 
            // CLAdcd
            // 
            this.CLAdcd.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.CLAdcd.DataPropertyName = "unit";
            this.CLAdcd.HeaderText = "单位";
            this.CLAdcd.Name = "CLAdcd";
            this.CLAdcd.ReadOnly = true;
            this.CLAdcd.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // CLName
            // 
            this.CLName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.CLName.DataPropertyName = "ownerPhone";
            this.CLName.HeaderText = "电话号码";
            this.CLName.Name = "CLName";
            this.CLName.ReadOnly = true;
            this.CLName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // RequestPerson
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(717, 463);
            this.Controls.Add(this.btnDel);
            this.Controls.Add(this.btnSetManager);
            this.Controls.Add(this.dbDV);
            this.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RequestPerson";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "待审核人员";
            ((System.ComponentModel.ISupportInitialize)(this.dbDV)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        private System.Windows.Forms.DataGridView dbDV;
        private System.Windows.Forms.Button btnSetManager;
        private System.Windows.Forms.Button btnDel;
        private System.Windows.Forms.DataGridViewTextBoxColumn CLNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn CLprojectName;
        private System.Windows.Forms.DataGridViewTextBoxColumn CLAdcd;
        private System.Windows.Forms.DataGridViewTextBoxColumn CLName;
    }
}
