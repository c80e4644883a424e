/*
 * Lists the resource rows of the project chosen in a combo box, shows each row's content column as
 * an image decoded from base64, and offers add, edit and soft delete, plus a select mode for
 * picking a row. On Load, getProjectList builds projectListDT, puts a synthetic "all" row at index
 * 0 and binds it to the combo; getData then queries LHSource for the selected projectID. Add and
 * edit open SourceAdd, and its saveSuccessEvent reloads the grid. In select mode, selectBtn raises
 * selectEvent with the chosen DataRow as sender. projectListDT is shared by the combo binding and
 * by cell formatting, which uses it to look up project names.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MisaFen;

namespace Solvoria.Module
{
    public class SourceManager : UserControl, ILHmodule
    {
        /// <summary>
        /// Row 0 is the synthetic "all" entry. Add, edit and delete read combo SelectedIndex 0 as
        /// that entry, and CellFormatting finds names in it by projectID.
        /// </summary>
        private DataTable projectListDT;
        /// <summary>
        /// Optional project filter passed in through the constructor. When it is non-blank it
        /// replaces the softID condition in getProjectList.
        /// </summary>
        private string projectId;

        private IContainer components;
        private DataGridView dataGridView1;
        private Button addBtn;
        private Button editBtn;
        private Button delBtn;
        private Button selectBtn;
        private Panel editPanel;
        private Button btnSearch;
        private ComboBox cbProjectList;
        private Label label1;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn Column6;
        private DataGridViewImageColumn ColumnContent;
        private DataGridViewTextBoxColumn Column5;
        private DataGridViewTextBoxColumn Column4;
        private DataGridViewTextBoxColumn Column3;
        private DataGridViewTextBoxColumn Column7;
        private DataGridViewTextBoxColumn Column8;
 
        /// <summary>
        /// Raised only by selectBtn_Click, with the selected DataRow as sender. SourceSelect
        /// subscribes to it.
        /// </summary>
        public event EventHandler selectEvent;
        public SourceManager()
        {
            InitializeComponent();
        }

        /**
         * projectId为当前程序所属项目
         */ 
        public SourceManager(string _projectId)
        {
            this.InitializeComponent();
            this.projectId = _projectId;
        }

     

        /// <summary>
        /// This and the following ILHmodule members have empty bodies, so the control ignores these
        /// host notifications.
        /// </summary>
        public void loadGESuccess()
        {
            
        }

        public void activeFunction()
        {
            
        }

        public void inactiveFunction()
        {
            
        }

        public void leftPanelClose()
        {
            
        }

        public void leftPanelOpen()
        {
            
        }

        public void enterOutPicMode()
        {
            
        }

        public void exitOutPicMode()
        {
            
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal: O'Neil becomes
        /// O''Neil. Convert.ToString turns null into an empty string.
        /// </summary>
        private static string escapeSql(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        private void SourceManager_Load(object sender, EventArgs e)
        {
            // getProjectList must run first, because getData reads cbProjectList.SelectedValue,
            // which exists only after the combo is bound.
            this.getProjectList();
            this.getData();
        }

        private void getProjectList()
        {
            String proCondition = "";
            // An empty softID or "lhpower" means no project restriction. Any other value limits
            // the list to that one project.
            if (StaticUtil.softID.Length > 0&& !StaticUtil.softID.Equals("lhpower"))
            {
                proCondition = " and projectID='" + escapeSql(StaticUtil.softID) + "' ";
            }
            // This assignment overwrites rather than combines, so a constructor projectId takes
            // precedence over softID.
            if (!string.IsNullOrWhiteSpace(projectId))
            {
                proCondition = " and projectID='" + escapeSql(projectId) + "' ";
            }

            string sql = "select * from lhproject where (projectType='0' or projectType='4') " + proCondition + " and delFlg=0 order by projectType,sort asc";
            projectListDT = LHSql.GetDataTable(sql);  
            
            //插入一个全局
            DataRow dr=projectListDT.NewRow();
            // "all" is stored as a real projectID value, so getData with this entry selected lists
            // rows whose projectId is literally 'all'.
            dr["projectID"]="all";
            dr["projectName"]="全局";
            dr["projectType"]="0";
           
            projectListDT.Rows.InsertAt(dr, 0);

            if (StaticUtil.lhproject != null)
            {
                if (StaticUtil.lhproject.projectId.Equals("solvoriaPowerCenter"))
                {
                    // Index 1 is the first project returned by the query. It is dropped only when
                    // running inside solvoriaPowerCenter.
                    projectListDT.Rows.RemoveAt(1);
                }
            }
          // Set after the insert and removal so that Rows.Find in CellFormatting searches the
          // final list. It requires projectID to be unique across all rows, "all" included.
          projectListDT.PrimaryKey = new DataColumn[] { projectListDT.Columns["projectID"] };
          
            cbProjectList.DisplayMember = "projectName";
            cbProjectList.ValueMember = "projectID";
            cbProjectList.DataSource = projectListDT;
            // Makes the "all" entry the initial filter.
            cbProjectList.SelectedIndex = 0;
           
        }

        /// <summary>
        /// Passing false shows selectBtn so the control can act as a picker; passing true hides it.
        /// </summary>
        public void setEditFlg(bool editFlg)
        {
            if (editFlg)
            {
                selectBtn.Visible = false;
                editPanel.Visible = true;
            }
            else
            {
                selectBtn.Visible = true;
                editPanel.Visible = true;                
            }
        }

        private void getData()
        {
            // SelectedValue is the chosen row's projectID. Only rows with delFlg '0' are returned,
            // so soft-deleted resources drop out of the grid.
            string sql = "select * from LHSource where projectId='" + escapeSql(cbProjectList.SelectedValue) + "' and delFlg='0' order by sort asc";
            DataTable dt = LHSql.GetDataTable(sql);            
            dataGridView1.DataSource = dt;
            foreach (DataGridViewColumn column in dataGridView1.Columns)
            {
                if (column.HeaderText.Equals("delFlg"))
                {
                    column.Visible = false;
                }
                else if (column.HeaderText.Equals("projectID"))
                {
                    column.Visible = false;
                }
            }
        }

      private void dataGridView1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)  
        {
          // The bound content value is replaced: the row's sourceID is used to fetch content
          // again, the base64 text is decoded into an Image, and the row is raised to 30 pixels so
          // the zoomed picture shows. This runs a query each time the cell is formatted.
          if (dataGridView1.Columns[e.ColumnIndex].Name.Equals("ColumnContent"))
          {
              DataGridViewRow dgvrow = dataGridView1.Rows[e.RowIndex];
              dgvrow.Height = 30;
              DataRowView drowview = (DataRowView)dgvrow.DataBoundItem;
              DataRow dr = drowview.Row;
              string sourceId = StaticUtil.getDataRowValue(dr, "sourceID");
              string sql = "select content from lhsource where sourceID='"+escapeSql(sourceId)+"'";
              string imgStr = LHSql.GetSingleValue(sql).ToString();
              Image img = StaticUtil.Base64StringToImage(imgStr);
              e.Value = img;
          }
          else if(dataGridView1.Columns[e.ColumnIndex].DataPropertyName.Equals("projectId"))
          {
              DataGridViewRow dgvrow = dataGridView1.Rows[e.RowIndex];
              DataRowView drowview = (DataRowView)dgvrow.DataBoundItem;
              DataRow dr = drowview.Row;
              string projectid = StaticUtil.getDataRowValue(dr, "projectId");
              DataRow projectDr = projectListDT.Rows.Find(projectid);
              if (projectDr != null)
              {
                  e.Value = StaticUtil.getDataRowValue(projectDr, "projectName");
              }
              else
              {
                  e.Value = "";
              }
              
          }

            
        }

        private void addBtn_Click(object sender, EventArgs e)
        {
            // Inside a project context with "all" selected, only solvoriaPowerCenter may add. Any
            // other project gets a message and nothing opens.
            if (StaticUtil.lhproject != null&&cbProjectList.SelectedIndex==0)
            {
                if (StaticUtil.lhproject.projectId.Equals("solvoriaPowerCenter"))//powerCenter项目，添加全局资源
                {
                    
                }
                else
                {
                    MessageBox.Show("项目里不允许添加全局的图片！，请从下拉框选择本项目进行添加。");
                    return;
                }
            }


            // SourceAdd receives the selected projectID and its display name. A successful save
            // raises saveSuccessEvent, which reloads the grid.
            SourceAdd sa = new SourceAdd((string)cbProjectList.SelectedValue,cbProjectList.Text);
            sa.saveSuccessEvent += new EventHandler(this.add_saveSuccessEvent);
            sa.ShowDialog();
        }

        private void add_saveSuccessEvent(Object sender, EventArgs e)
        {
            getData();
        }

        private void editBtn_Click(object sender, EventArgs e)
        {
            // getSelectRow returns null when no grid row is selected.
            DataRow dr = StaticUtil.getSelectRow(dataGridView1);
            if (dr == null)
            {
                MessageBox.Show("没有选中任何条目，请选择！", "系统提示");
                return;
            }

            //项目里不允许编辑全局的资源
            if (StaticUtil.lhproject != null && cbProjectList.SelectedIndex == 0)
            {
                MessageBox.Show("项目里不允许编辑全局的图片！");
                return;
            }
            SourceAdd sa = new SourceAdd((string)cbProjectList.SelectedValue,cbProjectList.Text);
            sa.Text = "编辑资源";
            sa.setData(dr);
            sa.saveSuccessEvent += new EventHandler(add_saveSuccessEvent);
            sa.ShowDialog();
        }

        private void delBtn_Click(object sender, EventArgs e)
        {
            DataRow dr = StaticUtil.getSelectRow(dataGridView1);
            if (dr == null)
            {
                MessageBox.Show("没有选中任何条目，请选择！", "系统提示");
                return;
            }

            //项目里不允许删除全局的资源
            if (StaticUtil.lhproject != null && cbProjectList.SelectedIndex == 0)
            {
                MessageBox.Show("项目里不允许删除全局的图片！");
                return;
            }

            string sourceName = StaticUtil.getDataRowValue(dr,"sourceName");
            if (MessageBox.Show("确定要删除资源【" + sourceName + "】吗？", "删除提示", MessageBoxButtons.YesNo) == DialogResult.No)
                return;

            LHSource source = new LHSource();
            // Copies the row's values into an LHSource before it is marked deleted and stamped
            // with the modifier.
            source = (LHSource)StaticUtil.instanceObjFromRow(source, dr);
              
            source.delFlg = "1";
            // The modifier comes from lhgpsInfo when present. Otherwise "-1" and a fixed server
            // label are used.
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
            // With a project context, the server must return a non-empty result first. A null or
            // empty reply aborts before the local database is touched.
            if (StaticUtil.lhproject != null)
            {
                string postResult = SoldeTec.saveOrUpdateInstanceToServer(source, "lhsource");
                if (postResult == null || postResult.Length == 0)
                {
                    MessageBox.Show("提交服务器失败，请重试或联系系统管理员！");
                    return;
                }
            }
            // Soft delete: the row stays in the table with delFlg=1 and a new modifytm, and
            // getData's delFlg filter then hides it.
            String delSql = "update LHSource set delFlg=1,modifytm='" + escapeSql(StaticUtil.getCurrentDate2()) + "' where sourceID='" + escapeSql(source.sourceId) + "'";
            LHSql.ExecuteNoneResult(delSql);
            MessageBox.Show("删除成功！");
            this.getData();

        }

        private void selectBtn_Click(object sender, EventArgs e)
        {
            DataRow dr = StaticUtil.getSelectRow(dataGridView1);
            if (dr == null)
            {
                MessageBox.Show("没有选中任何条目，请选择！", "系统提示");
                return;
            }
            // The DataRow itself is passed as sender. With no subscriber, a message is shown
            // instead.
            if (selectEvent != null)
                selectEvent(dr, e);
            else
            {
                MessageBox.Show("没有回调事件，请检查代码！", "系统提示");
            }
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            this.getData();
        }

        /// <summary>
        /// Changing the project reloads the grid. btnSearch runs the same reload.
        /// </summary>
        private void cbProjectList_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.getData();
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
            this.dataGridView1 = new DataGridView();
            this.Column1 = new DataGridViewTextBoxColumn();
            this.Column2 = new DataGridViewTextBoxColumn();
            this.Column6 = new DataGridViewTextBoxColumn();
            this.ColumnContent = new DataGridViewImageColumn();
            this.Column5 = new DataGridViewTextBoxColumn();
            this.Column4 = new DataGridViewTextBoxColumn();
            this.Column3 = new DataGridViewTextBoxColumn();
            this.Column7 = new DataGridViewTextBoxColumn();
            this.Column8 = new DataGridViewTextBoxColumn();
            this.addBtn = new Button();
            this.editBtn = new Button();
            this.delBtn = new Button();
            this.selectBtn = new Button();
            this.editPanel = new Panel();
            this.btnSearch = new Button();
            this.cbProjectList = new ComboBox();
            this.label1 = new Label();
            ((ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.editPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeColumns = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
                this.Column1,
                this.Column2,
                this.Column6,
                this.ColumnContent,
                this.Column5,
                this.Column4,
                this.Column3,
                this.Column7,
                this.Column8});
            this.dataGridView1.Location = new Point(3, 37);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.ScrollBars = ScrollBars.Vertical;
            this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new Size(1000, 576);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellFormatting += new DataGridViewCellFormattingEventHandler(this.dataGridView1_CellFormatting);
            // 
            // Column1
            // 
            this.Column1.DataPropertyName = "sourceID";
            this.Column1.HeaderText = "资源ID";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            // 
            // Column2
            // 
            this.Column2.DataPropertyName = "sourceName";
            this.Column2.HeaderText = "资源名称";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.Width = 200;
            // 
            // Column6
            // 
            this.Column6.DataPropertyName = "projectId";
            this.Column6.HeaderText = "所属项目";
            this.Column6.Name = "Column6";
            this.Column6.ReadOnly = true;
            // 
            // ColumnContent
            // 
            this.ColumnContent.DataPropertyName = "content";
            this.ColumnContent.HeaderText = "资源内容";
            this.ColumnContent.ImageLayout = DataGridViewImageCellLayout.Zoom;
            this.ColumnContent.Name = "ColumnContent";
            this.ColumnContent.ReadOnly = true;
            this.ColumnContent.Resizable = DataGridViewTriState.True;
            this.ColumnContent.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // Column5
            // 
            this.Column5.DataPropertyName = "sort";
            this.Column5.HeaderText = "排序序号";
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            // 
            // Column4
            // 
            this.Column4.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.Column4.DataPropertyName = "remark";
            this.Column4.HeaderText = "说明";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            // 
            // Column3
            // 
            this.Column3.DataPropertyName = "modifytm";
            this.Column3.HeaderText = "修改时间";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.Width = 120;
            // 
            // Column7
            // 
            this.Column7.DataPropertyName = "modifyUserID";
            this.Column7.HeaderText = "修改人ID";
            this.Column7.Name = "Column7";
            this.Column7.ReadOnly = true;
            // 
            // Column8
            // 
            this.Column8.DataPropertyName = "modifyUserName";
            this.Column8.HeaderText = "修改人";
            this.Column8.Name = "Column8";
            this.Column8.ReadOnly = true;
            // 
            // addBtn
            // 
            this.addBtn.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.addBtn.Location = new Point(3, 3);
            this.addBtn.Name = "addBtn";
            this.addBtn.Size = new Size(75, 23);
            this.addBtn.TabIndex = 1;
            this.addBtn.Text = "添加";
            this.addBtn.UseVisualStyleBackColor = true;
            this.addBtn.Click += new EventHandler(this.addBtn_Click);
            // 
            // editBtn
            // 
            this.editBtn.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.editBtn.Location = new Point(105, 3);
            this.editBtn.Name = "editBtn";
            this.editBtn.Size = new Size(75, 23);
            this.editBtn.TabIndex = 1;
            this.editBtn.Text = "编辑";
            this.editBtn.UseVisualStyleBackColor = true;
            this.editBtn.Click += new EventHandler(this.editBtn_Click);
            // 
            // delBtn
            // 
            this.delBtn.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.delBtn.Location = new Point(207, 3);
            this.delBtn.Name = "delBtn";
            this.delBtn.Size = new Size(75, 23);
            this.delBtn.TabIndex = 1;
            this.delBtn.Text = "删除";
            this.delBtn.UseVisualStyleBackColor = true;
            this.delBtn.Click += new EventHandler(this.delBtn_Click);
            // 
            // selectBtn
            // 
            this.selectBtn.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.selectBtn.Location = new Point(445, 619);
            this.selectBtn.Name = "selectBtn";
            this.selectBtn.Size = new Size(75, 23);
            this.selectBtn.TabIndex = 2;
            this.selectBtn.Text = "选择";
            this.selectBtn.UseVisualStyleBackColor = true;
            this.selectBtn.Visible = false;
            this.selectBtn.Click += new EventHandler(this.selectBtn_Click);
            // 
            // editPanel
            // 
            this.editPanel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.editPanel.Controls.Add(this.addBtn);
            this.editPanel.Controls.Add(this.editBtn);
            this.editPanel.Controls.Add(this.delBtn);
            this.editPanel.Location = new Point(3, 617);
            this.editPanel.Name = "editPanel";
            this.editPanel.Size = new Size(304, 31);
            this.editPanel.TabIndex = 3;
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new Point(311, 8);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new Size(75, 23);
            this.btnSearch.TabIndex = 12;
            this.btnSearch.Text = "查询";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new EventHandler(this.btnSearch_Click);
            // 
            // cbProjectList
            // 
            this.cbProjectList.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbProjectList.FormattingEnabled = true;
            this.cbProjectList.Location = new Point(87, 8);
            this.cbProjectList.Name = "cbProjectList";
            this.cbProjectList.Size = new Size(209, 22);
            this.cbProjectList.TabIndex = 11;
            this.cbProjectList.SelectedIndexChanged += new EventHandler(this.cbProjectList_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(18, 12);
            this.label1.Name = "label1";
            this.label1.Size = new Size(63, 14);
            this.label1.TabIndex = 10;
            this.label1.Text = "选择项目";
            // 
            // SourceManager
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.cbProjectList);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.editPanel);
            this.Controls.Add(this.selectBtn);
            this.Controls.Add(this.dataGridView1);
            this.Font = new Font("宋体", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.Name = "SourceManager";
            this.Size = new Size(1006, 649);
            this.Load += new EventHandler(this.SourceManager_Load);
            ((ISupportInitialize)(this.dataGridView1)).EndInit();
            this.editPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
