/*
 * Edits one GPS device record as a flowing list of field editors whose layout comes from the
 * lhchinese table, then checks and stores it. SetGpsInfo must be called first: it fixes the
 * record, its type, the extension text and the IMEI it started with, and builds the editors
 * through createChineseScreen. SaveGpsInfo pulls each editor's value back into the record and
 * rejects an IMEI already held by another active row. It then stamps audit fields and stores the
 * record, through the server when StaticUtil.lhgpsInfo is set, or else straight into the local
 * database. The extension text is edited in a separate dialog and reaches the record's tag only on
 * save.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Solvoria.Module.ChineseSet;
using MisaFen;

namespace Solvoria.Module.GPS
{
    public partial class GPSInfoControl : UserControl
    {
        /// <summary>
        /// Record being edited; SetGpsInfo replaces it and SaveGpsInfo fills and returns it.
        /// </summary>
        LHGpsInfo lhgpsinfo;
        int gpsType;
        /// <summary>
        /// Extension text held apart from the record until SaveGpsInfo copies it into tag, so a
        /// dialog edit without a later save leaves the record unchanged.
        /// </summary>
        string kzInfo;
        /// <summary>
        /// IMEI at load time; SaveGpsInfo compares against it to tell whether an existing record's
        /// IMEI changed and needs a duplicate check.
        /// </summary>
        string oldImei;

        public GPSInfoControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal; null passes
        /// through and concatenates as an empty string.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        public void SetGpsInfo(LHGpsInfo _lhgpsinfo, int _gpsType)
        {
            // Old editors are removed first so a repeated call does not stack a second set of
            // fields.
            flowLayoutPanel1.Controls.Clear();
            lhgpsinfo = _lhgpsinfo;
            gpsType = _gpsType;
            // A null record starts a new one. kzInfo and oldImei are taken from an existing
            // record, and cleared for a new one.
            if (lhgpsinfo == null)
            {
                lhgpsinfo = new LHGpsInfo();
                lhgpsinfo.gpsType = gpsType.ToString();
                kzInfo = null;
                oldImei = null;
            }
            else
            {
                kzInfo = lhgpsinfo.tag;
                oldImei = lhgpsinfo.imei;
            }
            createChineseScreen();
        }

        /// <summary>
        /// Returns the stored record with gpsId set, or null when an editor rejects its input, the
        /// IMEI is a duplicate or storing fails; adcd is used only when the record has no area
        /// code.
        /// </summary>
        public LHGpsInfo SaveGpsInfo(string adcd)
        {
            foreach (Control c in flowLayoutPanel1.Controls)
            {
                // getData writes each editor's value into the record; the first false stops the
                // save, with earlier fields already written.
                if (c is FieldEdit && !(c as FieldEdit).getData())
                {
                    return null;
                }
            }

            //检查IMEI是否有重复
            string str_sql = "";
            // A record without gpsId is new, so any active row with the same IMEI is a duplicate;
            // an existing record is checked only when its IMEI changed, excluding its own gpsid,
            // and otherwise the query stays empty.
            if (string.IsNullOrWhiteSpace(lhgpsinfo.gpsId))
            {
                str_sql = "select * from lhgpsinfo where imei='" + EscapeSql(lhgpsinfo.imei) + "' and status='1'";
            }
            else if (oldImei != null && lhgpsinfo.imei != null && !oldImei.Equals(lhgpsinfo.imei))
            {
                str_sql = "select * from lhgpsinfo where imei='" + EscapeSql(lhgpsinfo.imei) + "' and gpsid<>'" + EscapeSql(lhgpsinfo.gpsId) + "' and status='1'";
            }

            if (string.IsNullOrWhiteSpace(lhgpsinfo.adcd))
            {
                lhgpsinfo.adcd = adcd;
            }

            // With neither the record nor the argument giving an area code, a fixed all-zero code
            // is used.
            if (string.IsNullOrWhiteSpace(lhgpsinfo.adcd))
            {
                lhgpsinfo.adcd = "000000000000000";
            }

            DataTable dt = LHSql.GetDataTable(str_sql);
            if (dt != null && dt.Rows.Count > 0)
            {
                // Only the first duplicate row is reported.
                DataRow dr = dt.Rows[0];
                string powermsg = "";
                string gpsids = StaticUtil.getDataRowValue(dr, "gpsid");
                //查找其所授权限
                str_sql = "select * from lhgpspower where gpsid='" + EscapeSql(gpsids) + "' and powerStatus='1'";
                DataTable dt2 = LHSql.GetDataTable(str_sql);
                if (dt2 != null && dt2.Rows.Count > 0)
                {
                    DataRow dr2 = dt2.Rows[0];
                    string dataadcd = StaticUtil.getDataRowValue(dr2, "adcd");
                    string groupis = StaticUtil.getDataRowValue(dr2, "groupList");
                    powermsg += "授权行政区划：" + StaticUtil.getAdcdNameByProject(dataadcd, StaticUtil.softID);
                    // groupList is '|'-separated; only the first non-empty id is looked up, e.g.
                    // "|12|34|" gives "", "12", "34", "" and only the alias of 12 is shown.
                    string[] groupids = groupis.Split('|');
                    foreach (string groupid in groupids)
                    {
                        if (groupid != null && groupid.Length > 0 && !groupid.Equals("|"))
                        {
                            str_sql = "select alias from lhalias where groupId='" + EscapeSql(groupid) + "' and projectId='" + EscapeSql(StaticUtil.softID) + "'";
                            object alias = LHSql.GetSingleValue(str_sql);
                            string aliasstr = "";
                            if (alias != null && alias.ToString().Length > 0)
                            {
                                aliasstr = alias.ToString();
                            }
                            powermsg += "，所属单位：" + aliasstr + "，";
                            break;
                        }
                    }
                }

                MessageBox.Show("记录已经存在，存在的记录编号为：" + gpsids + "，名称：" + StaticUtil.getDataRowValue(dr, "owner")+"，"
                    +powermsg+ "重复数据：" + lhgpsinfo.imei);
                return null;
            }

            // Status 1 marks the row active, which is what the duplicate queries filter on.
            lhgpsinfo.tag = kzInfo;
            lhgpsinfo.status = "1";
            lhgpsinfo.modifytm = StaticUtil.getCurrentDate2();
            // Registration time is set only for a new record, while modifytm changes on every
            // save.
            if (string.IsNullOrWhiteSpace(lhgpsinfo.gpsId))
            {
                lhgpsinfo.regtm = StaticUtil.getCurrentDate2();
            }
            
            if (StaticUtil.lhgpsInfo != null)
            {
                lhgpsinfo.modifyUserId = StaticUtil.lhgpsInfo.gpsId;
                lhgpsinfo.modifyUserName = StaticUtil.lhgpsInfo.owner;
                // Owner is cut to its first 25 characters before the upload.
                if (lhgpsinfo.owner.Length > 25)
                {
                    lhgpsinfo.owner = lhgpsinfo.owner.Substring(0,25);
                }

                string sr = SoldeTec.saveOrUpdateInstanceToServer(lhgpsinfo, "lhgpsinfo");
                if (string.IsNullOrWhiteSpace(sr))
                {
                    MessageBox.Show("提交服务器失败，请重试或联系系统管理员。");
                    return null;
                }
                else
                {
                    try
                    {
                        // The server reply must parse as Int32; it then becomes gpsId and the
                        // record is mirrored locally keyed on gpsid, while a non-numeric reply
                        // falls to the catch and fails the save.
                        Convert.ToInt32(sr);
                        lhgpsinfo.gpsId = sr;
                        LHSql.SaveInstanceToDB(lhgpsinfo, "lhgpsinfo", "gpsid");
                    }
                    catch { MessageBox.Show("提交服务器失败，请重试或联系系统管理员。"); return null; }
                }
            }
            else
            {
                lhgpsinfo.modifyUserId = "-1";
                lhgpsinfo.modifyUserName = "服务器";
                // Local insert skips the gpsid column, so the generated id is read back as the
                // newest active gpsid with this IMEI.
                LHSql.SaveInstanceToDB(lhgpsinfo, "lhgpsinfo", "gpsid", new string[] { "gpsid" });
                str_sql = "select gpsid from lhgpsinfo where imei='" + EscapeSql(lhgpsinfo.imei) + "' and status='1' order by gpsid desc";
                object gpsidobj = LHSql.GetSingleValue(str_sql);
                if (gpsidobj == null || gpsidobj.ToString().Length == 0)
                {
                    MessageBox.Show("保存失败，请重试或联系系统管理员。");
                    return null;
                }
                lhgpsinfo.gpsId = gpsidobj.ToString();
            }
            return lhgpsinfo;
        }

        /// <summary>
        /// Global rows for this type are loaded first and replaced whole by project rows when any
        /// exist; the two sets are never merged, and with no global rows nothing is built, not even
        /// the link.
        /// </summary>
        private void createChineseScreen()
        {
            string sql = "select * from lhchinese where projectId='all' and tablesName='lhgpsinfo' and datasType='" + gpsType + "' and (showFlg='1' or editFlg='1') order by sort";
            DataTable dt = LHSql.GetDataTable(sql);
            if (dt == null || dt.Rows.Count == 0)
            {
                MessageBox.Show("全局汉化表尚未同步到，请稍等或联系系统管理员。");
                return;
            }

            //添加个性化的字段
            if (StaticUtil.lhproject != null)
            {
                sql = "select * from lhchinese where projectId='" + EscapeSql(StaticUtil.lhproject.projectId) + "' and tablesName='lhgpsinfo' and datasType='" + gpsType + "' and (showFlg='1' or editFlg='1') order by sort";
                DataTable dt2 = LHSql.GetDataTable(sql);
                if (dt2 != null && dt2.Rows.Count > 0)
                {
                    dt = dt2;
                }
            }

            foreach (DataRow dr in dt.Rows)
            {
                LHChinese lhc = new LHChinese();
                StaticUtil.instanceObjFromRow(lhc, dr);
                LhchineseId lhid = new LhchineseId();
                StaticUtil.instanceObjFromRow(lhid, dr);
                lhc.id = lhid;
                // Editors get editFlg false for a new record and true for one that already has a
                // gpsId.
                bool editFlg = true;
                if (lhgpsinfo == null || string.IsNullOrWhiteSpace(lhgpsinfo.gpsId))
                {
                    editFlg = false;
                }
                FieldEdit s = new FieldEdit(lhgpsinfo, lhc, editFlg);
                this.flowLayoutPanel1.Controls.Add(s);
            }
            {
                LinkLabel lb = new LinkLabel();
                lb.Text = "填写其他自定义扩展信息";
                lb.Size = new Size(400, 28);
                lb.AutoSize = false;
                lb.TextAlign = System.Drawing.ContentAlignment.TopCenter;
                flowLayoutPanel1.Controls.Add(lb);
                lb.Click += linklab_Click;
            }
        }

        /// <summary>
        /// Opens the extension dialog modally with the current text; its saveSuccessEvent hands the
        /// new text back as sender.
        /// </summary>
        void linklab_Click(object sender, EventArgs e)
        {
            GPSOtherInfo other = new GPSOtherInfo();
            other.saveSuccessEvent += otherInfo_saveSuccessEvent;
            other.setData(kzInfo);
            other.ShowDialog();
        }

        void otherInfo_saveSuccessEvent(object sender, EventArgs e)
        {
            // A sender that is not a string gives null, clearing the text.
            kzInfo = sender as string;
        }
    }
}
