/*
 * Lists pending rows from the local PostGIS table baselayerupload in a checkbox grid and sends
 * local data, configuration or a database backup to a remote service. loadData fills the grid; the
 * select-all box and getUploadTables read the unbound checkbox column, which is column 0 in the
 * grid. The data button turns checked rows into table names plus their pmid values and hands them
 * to UploadDataCommon. The configuration button gathers five local tables into row dictionaries
 * through the combine methods. The install-package button backs up the database to a .tar file,
 * hands it to StaticUtil and then deletes it.
 */
using MisaFen;
using ObdaTor;
using Newtonsoft.Json.Linq;
using Npgsql;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace BaseDataModule
{
#pragma warning disable
    public partial class UploadForm : LhParentForm
    {
        /// <summary>
        /// Application base directory, read once when the type is first used; btn_scazb_Click
        /// builds the backup path from it.
        /// </summary>
        private static string rootPath = AppDomain.CurrentDomain.BaseDirectory;
        public UploadForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs when the form loads; any exception from setting the title or loading rows is caught
        /// and nothing is shown, so the form still opens with an empty grid.
        /// </summary>
        private void LayerTableForm_Load(object sender, EventArgs e)
        {
            try
            {
                setTitle("上传");
                loadData();
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Rebuilds the grid source from rows whose uploadflag is 0, newest editdt first. Only the
        /// six columns the grid binds by DataPropertyName are copied, each turned into a string, so
        /// DBNull becomes an empty string and editdt shows in its ToString form. A null or empty
        /// query result still binds an empty table. Binding a new table recreates the grid rows, so
        /// any ticks in the unbound checkbox column are lost.
        /// </summary>
        private void loadData()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("pmname", typeof(string));
            dt.Columns.Add("tablecnname", typeof(string));
            dt.Columns.Add("editperson", typeof(string));
            dt.Columns.Add("editdt", typeof(string));
            dt.Columns.Add("tablename", typeof(string));
            dt.Columns.Add("pmid", typeof(string));
            string sql = "select * from baselayerupload where uploadflag=0 order by editdt desc";
            // PgsqlHelper may return null, hence the null check before Rows is read.
            DataTable dt2 = PgsqlHelper.GetDataTable(sql);
            if (dt2!=null && dt2.Rows.Count > 0)
            {
                for (int i = 0; i < dt2.Rows.Count; i++)
                {
                    DataRow dr = dt2.Rows[i];
                    DataRow drnew = dt.NewRow();
                    drnew["pmname"] = dr["pmname"].ToString();
                    drnew["tablecnname"] = dr["tablecnname"].ToString();
                    drnew["editperson"] = dr["editperson"].ToString();
                    drnew["editdt"] = dr["editdt"].ToString();
                    drnew["tablename"] = dr["tablename"].ToString();
                    drnew["pmid"] = dr["pmid"].ToString();
                    dt.Rows.Add(drnew);
                }
            }
            // Replacing DataSource is what refreshes the grid after an upload; callers rely on
            // this rather than on editing rows in place.
            dv_task.DataSource = dt;
        }

        /// <summary>
        /// Paint handler for a label: draws it with the fixed fill colour and a one-pixel border
        /// colour through drawBorder.
        /// </summary>
        private void lb_public_Paint(object sender, PaintEventArgs e)
        {
            drawBorder((Label)sender, e.Graphics, Color.FromArgb(225, 248, 233), Color.FromArgb(60, 189, 106));
        }

        /// <summary>
        /// Removes the label's own border, sets its background to color and draws a solid border of
        /// bordercolor around the whole label area on the given Graphics.
        /// </summary>
        private void drawBorder(Label lb, Graphics g, Color color, Color bordercolor)
        {
            SolidBrush brush = new SolidBrush(color);
            Pen fillpen = new Pen(brush, 1);
            lb.BorderStyle = BorderStyle.None;
            lb.BackColor = color;
            fillpen.Color = Color.White;
            Rectangle BorderRectangle = new Rectangle(0, 0, lb.Width, lb.Height);
            ControlPaint.DrawBorder(g, BorderRectangle, bordercolor, ButtonBorderStyle.Solid);
        }

        /// <summary>
        /// Sets column 0, the checkbox column, on every grid row to match the select-all box.
        /// Setting cb_all.Checked to false in code after a reload also runs this and clears every
        /// tick.
        /// </summary>
        private void cb_all_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_all.Checked)
            {
                for (int i = 0; i < dv_task.Rows.Count; i++)
                {
                    dv_task.Rows[i].Cells[0].Value = true;
                }
            }
            else
            {
                for (int i = 0; i < dv_task.Rows.Count; i++)
                {
                    dv_task.Rows[i].Cells[0].Value = false;
                }
            }
        }

        private void btn_gb_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Asks for confirmation, then gathers local style, table and column name, and view-level
        /// configuration and uploads it in one call. Each section is added only when its query
        /// returned rows, so a section with no local rows is left out of the upload entirely. If
        /// every section is empty, uploadConfigData is still called with two empty dictionaries.
        /// </summary>
        private void btn_scpz_Click(object sender, EventArgs e)
        {
            try
            {
                bool flag = false;
                if (MessageBox.Show("上传配置（样式、表汉化）后，服务上的配置将会被您本机的配置所覆盖，其他用户的配置也一样，是否继续？",
                    "系统提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // Maps a remote table name to the list of row dictionaries to send for that
                    // table.
                    Dictionary<string, List<Dictionary<string, string>>> configData = new Dictionary<string, List<Dictionary<string, string>>>();
                    // Maps the same table names to a comma-separated list of field names; each
                    // entry is added alongside its configData entry, so both dictionaries always
                    // hold the same keys.
                    Dictionary<string, string> keyAndFieldsDic = new Dictionary<string, string>();
                    //样式
                    List<Dictionary<string, string>> styleDatas = combineTableStyleDatas();
                    if (styleDatas.Count > 0)
                    {
                        configData.Add("table_style", styleDatas);
                        keyAndFieldsDic.Add("table_style", "topicid,tablename,stylefieldvalue,adcd,projectid");
                    }
                    //汉化-图层
                    List<Dictionary<string, string>> syncDatas = combineSynconfigDatas();
                    if (syncDatas.Count > 0)
                    {
                        configData.Add("synconfig", syncDatas);
                        keyAndFieldsDic.Add("synconfig", "adcd,projectid,tablename");
                    }
                    // Reads the same tableinfos table as combineSynconfigDatas but shapes the rows
                    // differently and sends them under the tableinfos name.
                    List<Dictionary<string, string>> tableInfoDatas2 = combineTableInfoDatas2();
                    if (tableInfoDatas2.Count > 0)
                    {
                        configData.Add("tableinfos", tableInfoDatas2);
                        keyAndFieldsDic.Add("tableinfos", "adcd,projectid,tablename");
                    }
                    //汉化-实体
                    List<Dictionary<string, string>> columnInfoDatas = combineColumnInfosDatas();
                    if (columnInfoDatas.Count > 0)
                    {
                        configData.Add("columninfos", columnInfoDatas);
                        keyAndFieldsDic.Add("columninfos", "adcd,projectid,tablename,columnname");
                    }
                    List<Dictionary<string, string>> mapviewlevelDatas = combineMapviewlevelDatas();
                    if (mapviewlevelDatas.Count > 0)
                    {
                        configData.Add("mapviewlevel", mapviewlevelDatas);
                        keyAndFieldsDic.Add("mapviewlevel", "adcd,projectid,topicname,elevation");
                    }
                    // The result is shown to the user whether it succeeded or failed; exceptions
                    // are caught below and shown to the user with their message.
                    flag = RalviZo.BaseDataUploadUtil.uploadConfigData(configData, keyAndFieldsDic);
                    showUploadTips(flag);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("上传失败！" + ex.Message, "系统提示", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Turns every tableinfos row into a dictionary for the remote tableinfos table. adcd and
        /// projectid come from StaticUtil, not from the row, so every row is stamped with the
        /// current area and software id. writetm is always sent as an empty string. editflag goes
        /// through CommonUtils.objectToString2 with "0" as its second argument, while the other
        /// fields use plain ToString, which gives an empty string for DBNull. A missing column name
        /// makes the DataRow indexer throw, and the exception reaches the catch in btn_scpz_Click.
        /// </summary>
        private List<Dictionary<string, string>> combineTableInfoDatas2()
        {
            List<Dictionary<string, string>> reList = new List<Dictionary<string, string>>();
            string sql = "select * from tableinfos";
            DataTable dt2 = PgsqlHelper.GetDataTable(sql);
            if (dt2 != null && dt2.Rows.Count > 0)
            {
                foreach (DataRow dr in dt2.Rows)
                {
                    Dictionary<string, string> dic = new Dictionary<string, string>();
                    dic.Add("adcd", StaticUtil.dataADCD);
                    dic.Add("projectid", StaticUtil.softID);
                    dic.Add("tablename", dr["tablename"].ToString());
                    dic.Add("tablecnname", dr["tablecnname"].ToString());
                    dic.Add("folderid", dr["folderid"].ToString());
                    dic.Add("editflag", CommonUtils.objectToString2(dr["editflag"],"0"));
                    dic.Add("orderid", dr["orderid"].ToString());
                    dic.Add("remark", dr["remark"].ToString());
                    dic.Add("styletype", dr["styletype"].ToString());
                    dic.Add("flag", dr["flag"].ToString());
                    dic.Add("shapetype", dr["shapetype"].ToString());
                    dic.Add("shapetypename", dr["shapetypename"].ToString());
                    dic.Add("writetm", "");
                    reList.Add(dic);
                }
            }
            return reList;
        }

        /// <summary>
        /// Builds synconfig rows from tableinfos. Unlike combineTableInfoDatas2, it sends orderid
        /// under the name orderindex, uses plain ToString for editflag, drops folderid, remark,
        /// styletype and flag, and adds writeuser and writeadcd from StaticUtil.
        /// </summary>
        private List<Dictionary<string, string>> combineSynconfigDatas()
        {
            List<Dictionary<string, string>> reList = new List<Dictionary<string, string>>();
            string sql = "select * from tableinfos";
            DataTable dt2 = PgsqlHelper.GetDataTable(sql);
            if (dt2 != null && dt2.Rows.Count > 0)
            {
                foreach (DataRow dr in dt2.Rows)
                {
                    Dictionary<string, string> dic = new Dictionary<string, string>();
                    dic.Add("adcd", StaticUtil.dataADCD);
                    dic.Add("projectid", StaticUtil.softID);
                    dic.Add("tablename", dr["tablename"].ToString());
                    dic.Add("tablecnname", dr["tablecnname"].ToString());
                    dic.Add("editflag", dr["editflag"].ToString());
                    dic.Add("orderindex", dr["orderid"].ToString());
                    dic.Add("shapetype", dr["shapetype"].ToString());
                    dic.Add("shapetypename", dr["shapetypename"].ToString());
                    dic.Add("writeuser", StaticUtil.currentUserName);
                    dic.Add("writeadcd", StaticUtil.dataADCD);
                    dic.Add("writetm", "");
                    reList.Add(dic);
                }
            }
            return reList;
        }

        /// <summary>
        /// Collects table_style rows for one fixed topicid and copies every style field by name. It
        /// adds adcd and projectid from StaticUtil and an empty writetm. Each name must exist as a
        /// column of table_style, or the DataRow indexer throws.
        /// </summary>
        private List<Dictionary<string, string>> combineTableStyleDatas()
        {
            List<Dictionary<string, string>> reList = new List<Dictionary<string, string>>();
            // The topic id is put into the SQL text through string.Format, not through a
            // parameter.
            string sql = "select * from table_style where topicid='{0}'";
            sql = string.Format(sql, "######");
            DataTable dt2 = PgsqlHelper.GetDataTable(sql);
            if (dt2 != null && dt2.Rows.Count > 0)
            {
                foreach (DataRow dr in dt2.Rows)
                {
                    Dictionary<string, string> dic = new Dictionary<string, string>();
                    dic.Add("adcd", StaticUtil.dataADCD);
                    dic.Add("projectid", StaticUtil.softID);
                    dic.Add("topicid", dr["topicid"].ToString());
                    dic.Add("tablename", dr["tablename"].ToString());
                    dic.Add("stylefieldvalue", dr["stylefieldvalue"].ToString());
                    dic.Add("stylefield", dr["stylefield"].ToString());
                    dic.Add("iconurl", dr["iconurl"].ToString());
                    dic.Add("iconscale", dr["iconscale"].ToString());
                    dic.Add("linetype", dr["linetype"].ToString());
                    dic.Add("linewidth", dr["linewidth"].ToString());
                    dic.Add("linecolor", dr["linecolor"].ToString());
                    dic.Add("lineopacity", dr["lineopacity"].ToString());
                    dic.Add("linewidthhilight", dr["linewidthhilight"].ToString());
                    dic.Add("linecolorhilight", dr["linecolorhilight"].ToString());
                    dic.Add("lineopacityhilight", dr["lineopacityhilight"].ToString());
                    dic.Add("fillcolor", dr["fillcolor"].ToString());
                    dic.Add("fillopacity", dr["fillopacity"].ToString());
                    dic.Add("fillcolorhilight", dr["fillcolorhilight"].ToString());
                    dic.Add("fillopacityhilight", dr["fillopacityhilight"].ToString());
                    dic.Add("lablefield", dr["lablefield"].ToString());
                    dic.Add("labelfont", dr["labelfont"].ToString());
                    dic.Add("labelfontsize", dr["labelfontsize"].ToString());
                    dic.Add("labelcolor", dr["labelcolor"].ToString());
                    dic.Add("labelsite", dr["labelsite"].ToString());
                    dic.Add("flag", dr["flag"].ToString());
                    dic.Add("remark", dr["remark"].ToString());
                    dic.Add("labelshowtype", dr["labelshowtype"].ToString());
                    dic.Add("lineborderwidth", dr["lineborderwidth"].ToString());
                    dic.Add("linebordercolor", dr["linebordercolor"].ToString());
                    dic.Add("lineendpoint", dr["lineendpoint"].ToString());
                    dic.Add("lineendpointwidth", dr["lineendpointwidth"].ToString());
                    dic.Add("lineendpointlength", dr["lineendpointlength"].ToString());
                    dic.Add("lineendpointcolor", dr["lineendpointcolor"].ToString());
                    dic.Add("lineendborderwidth", dr["lineendborderwidth"].ToString());
                    dic.Add("lineendbordercolor", dr["lineendbordercolor"].ToString());
                    dic.Add("writetm", "");
                    reList.Add(dic);
                }
            }
            return reList;
        }

        /// <summary>
        /// Copies every columninfos row into a dictionary, keeping the table and column names, the
        /// display name, ordering and flags, and adds the current area and software id and an empty
        /// writetm.
        /// </summary>
        private List<Dictionary<string, string>> combineColumnInfosDatas()
        {
            List<Dictionary<string, string>> reList = new List<Dictionary<string, string>>();
            string sql = "select * from columninfos";
            DataTable dt2 = PgsqlHelper.GetDataTable(sql);
            if (dt2 != null && dt2.Rows.Count > 0)
            {
                foreach (DataRow dr in dt2.Rows)
                {
                    Dictionary<string, string> dic = new Dictionary<string, string>();
                    dic.Add("adcd", StaticUtil.dataADCD);
                    dic.Add("projectid", StaticUtil.softID);
                    dic.Add("tablename", dr["tablename"].ToString());
                    dic.Add("columnname", dr["columnname"].ToString());
                    dic.Add("columncnname", dr["columncnname"].ToString());
                    dic.Add("orderid", dr["orderid"].ToString());
                    dic.Add("flag", dr["flag"].ToString());
                    dic.Add("showflag", dr["showflag"].ToString());
                    dic.Add("remark", dr["remark"].ToString());
                    dic.Add("writetm", "");
                    reList.Add(dic);
                }
            }
            return reList;
        }

        /// <summary>
        /// Selects mapviewlevel rows whose topicname equals one fixed value or starts with a fixed
        /// prefix, then copies the topic, elevation, layer list, flag and remark with the usual
        /// adcd, projectid and empty writetm.
        /// </summary>
        private List<Dictionary<string, string>> combineMapviewlevelDatas()
        {
            List<Dictionary<string, string>> reList = new List<Dictionary<string, string>>();
            string sql = "select * from mapviewlevel where topicname='{0}' or topicname like '******%'";
            sql = string.Format(sql, "######");
            DataTable dt2 = PgsqlHelper.GetDataTable(sql);
            if (dt2 != null && dt2.Rows.Count > 0)
            {
                foreach (DataRow dr in dt2.Rows)
                {
                    Dictionary<string, string> dic = new Dictionary<string, string>();
                    dic.Add("adcd", StaticUtil.dataADCD);
                    dic.Add("projectid", StaticUtil.softID);
                    dic.Add("topicname", dr["topicname"].ToString());
                    dic.Add("elevation", dr["elevation"].ToString());
                    dic.Add("layerlist", dr["layerlist"].ToString());
                    dic.Add("flag", dr["flag"].ToString());
                    dic.Add("remark", dr["remark"].ToString());
                    dic.Add("writetm", "");
                    reList.Add(dic);
                }
            }
            return reList;
        }

        /// <summary>
        /// Shows a success or failure box from the boolean returned by uploadConfigData.
        /// </summary>
        private void showUploadTips(bool flag)
        {
            if (flag)
            {
                MessageBox.Show("上传成功！");
            }
            else
            {
                MessageBox.Show("上传失败！");
            }
        }

        /// <summary>
        /// Backs up the local PostGIS database to a .tar file after confirmation, then passes the
        /// file to StaticUtil.updatePostGisDataFile.
        /// </summary>
        private void btn_scazb_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show("即将生成初始安装包并上传到数据中心，服务上的同名初始安装包将会被覆盖，是否继续？", "系统提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // When getFilterAdcd returns an empty string, "0" is used instead. For
                    // example, a software id P with filter 12 gives P12.tar, and with an empty
                    // filter it gives P0.tar.
                    string filter = StaticUtil.getFilterAdcd(StaticUtil.dataADCD);
                    if (filter == "")
                    {
                        filter = "0";
                    }
                    string databak = StaticUtil.softID + filter + ".tar";
                    // The backup goes into the data folder under PublicConstants.pgsqlName, in the
                    // directory two levels above the application base directory.
                    string parentparentpath = new DirectoryInfo(rootPath).Parent.Parent.FullName;
                    string backupperstfilename = parentparentpath + @"\" + PublicConstants.pgsqlName
                            + @"\data\" + databak;
                    if (BackupRestoreUtil.backupPostgisDatabase(backupperstfilename))
                    {
                        // The .tar file is deleted only after updatePostGisDataFile returns
                        // normally. If it throws, the file stays on disk and the outer catch shows
                        // the message.
                        StaticUtil.updatePostGisDataFile(backupperstfilename);
                        System.IO.File.Delete(backupperstfilename);
                    }
                    else
                    {
                        MessageBox.Show("初始安装包生成失败！", "系统提示", MessageBoxButtons.OK);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("初始安装包生成或上传失败！" + ex.Message, "系统提示", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Opens UploadLayerForm as a modal dialog. After it closes, the grid is reloaded and the
        /// select-all box is cleared, since layer uploads may change which rows still have
        /// uploadflag 0.
        /// </summary>
        private void btn_sctc_Click(object sender, EventArgs e)
        {
            try
            {
                UploadLayerForm ulForm = new UploadLayerForm();
                ulForm.ShowDialog();
                loadData();
                cb_all.Checked = false;
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Uploads the data of the checked rows. getUploadTables fills pmidDic as a side effect
        /// while returning the distinct table names. Nothing is sent when no row is checked. After
        /// uploadData returns, the grid is reloaded and the select-all box is cleared so stale
        /// ticks do not stay.
        /// </summary>
        private void btn_scsj_Click(object sender, EventArgs e)
        {
            try
            {
                //获取并校验表名称列表
                Dictionary<string, List<string>> pmidDic = new Dictionary<string, List<string>>();
                List<string> layers = getUploadTables(pmidDic);
                if (layers.Count == 0)
                {
                    MessageBox.Show("请先选择要上传的项", "系统提示", MessageBoxButtons.OK);
                    return;
                }
                UploadDataCommon.uploadData(layers, 1, pmidDic);
                loadData();
                cb_all.Checked = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show("上传失败！" + ex.Message, "系统提示", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Walks the grid and, for each row whose column 0 cell is ticked, records its hidden
        /// tablename once in the returned list and appends its hidden pmid under that table in
        /// pmidDic. For example, checked rows A/p1, A/p2 and B/p3 give [A, B] and {A: [p1, p2], B:
        /// [p3]}. Table order follows grid order, which is newest editdt first.
        /// </summary>
        private List<string> getUploadTables(Dictionary<string, List<string>> pmidDic)
        {
            List<string> tables = new List<string>();
            for (int i = 0; i < dv_task.Rows.Count; i++)
            {
                // An untouched checkbox cell holds null, so the null test must come before the
                // cast to bool.
                if (dv_task.Rows[i].Cells[0].Value != null && (bool)dv_task.Rows[i].Cells[0].Value)
                {
                    string tablename = dv_task.Rows[i].Cells["tablename"].Value.ToString();
                    if (!tables.Contains(tablename))
                        tables.Add(tablename);
                    if (pmidDic.ContainsKey(tablename))
                    {
                        pmidDic[tablename].Add(dv_task.Rows[i].Cells["pmid"].Value.ToString());
                    }
                    else
                    {
                        List<string> pmids = new List<string>();
                        pmids.Add(dv_task.Rows[i].Cells["pmid"].Value.ToString());
                        pmidDic.Add(tablename, pmids);
                    }
                }
            }
            return tables;
        }
    }
}
