/*
 * Lets the signed-in terminal link other terminals (phones, computers or network accounts) to
 * itself and unlink them, and shows the linked set in a grid bound to StaticUtil.lhterminallist.
 * On load, role and alias tables are read so that CellFormatting can turn stored codes into
 * display names. A phone is linked by picking it in a tree and echoing a four-digit code sent to
 * it; an account by a server login check; the current computer by looking up its own record. Every
 * link path ends in saveMyTerminal, which writes one power record per member, all carrying the
 * same pipe-delimited member list. Unlinking does this in reverse with a shortened list; both
 * write to the server first and only then to the local database.
 */
using MisaFen;
using MisaFen.entobj;
using SolvoriaCenterTools;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Windows.Forms;

namespace ZenvoTix
{
    public partial class MyTerminalManager : UserControl, ILHmodule
    {
        public MyTerminalManager()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The ILHmodule callbacks below have empty bodies; the control does its work from its own
        /// Load, formatting and button events.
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
        /// Rows are keyed by roleID, so the ids in a terminal's roleList can be resolved to names
        /// with Rows.Find.
        /// </summary>
        private DataTable roleListDt;

        /// <summary>
        /// Rows are keyed by the triple (adcd, groupID, projectID), and every Find call passes its
        /// values in that order.
        /// </summary>
        private DataTable aliasDT;

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal: O'Neil
        /// becomes O''Neil. A null input comes back as null.
        /// </summary>
        private static string sqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// The role and alias tables are loaded before the grid is bound, because CellFormatting
        /// reads them as soon as rows are painted.
        /// </summary>
        private void Adcd_Load(object sender, EventArgs e)
        {
            getRoleList();
            // The button caption follows the current terminal's gpsType and matches the two
            // branches of btnLink_Click: "1" gives account linking, any other value gives computer
            // linking.
            if (StaticUtil.lhgpsInfo.gpsType.Equals("1"))
            {
                btnLink.Text = "关联网络帐号";
            }
            else
            {
                btnLink.Text = "关联电脑";
            }

            dataGridView1.DataSource = StaticUtil.lhterminallist;
            // Only designer columns whose Name starts with "Column" are shown. Columns that
            // binding generates on its own are named after the bound object's properties, so they
            // stay hidden.
            foreach (DataGridViewColumn dc in dataGridView1.Columns)
            {
                if (dc.Name.StartsWith("Column"))
                {
                    dc.Visible = true;
                }
                else
                {
                    dc.Visible = false;
                }
            }
        }

        private void getRoleList()
        {
            string sql = "select roleID,roleName from lhrole where projectId='" + sqlValue(StaticUtil.softID) + "'";
            roleListDt = LHSql.GetDataTable(sql);
            // Rows.Find needs a primary key. Setting the key also requires the loaded roleIDs to
            // be unique.
            roleListDt.PrimaryKey = new DataColumn[] { roleListDt.Columns["roleID"] };

            sql = "select * from LHAlias order by adcd,sort";
            aliasDT = LHSql.GetDataTable(sql);
            // This composite key requires each (adcd, groupID, projectID) triple in LHAlias to be
            // unique.
            aliasDT.PrimaryKey = new DataColumn[] { aliasDT.Columns["adcd"], aliasDT.Columns["groupID"], aliasDT.Columns["projectID"] };

        }

        /// <summary>
        /// Only the displayed value is changed here; the bound object keeps its raw codes. Each
        /// branch casts DataBoundItem to LHGpsInfoAndPower, so the grid must be bound to items of
        /// that type.
        /// </summary>
        private void dataGridView1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Type code "0" shows as phone and "1" as computer; any other value shows as network
            // account.
            if (dataGridView1.Columns[e.ColumnIndex].DataPropertyName.Equals("gpsType"))
            {
                DataGridViewRow row = dataGridView1.Rows[e.RowIndex];
                LHGpsInfoAndPower gpsInfo = (LHGpsInfoAndPower)row.DataBoundItem;
                if (gpsInfo.gpsType.Equals("0"))
                {
                    e.Value = "手机";
                }
                else if (gpsInfo.gpsType.Equals("1"))
                {
                    e.Value = "电脑";
                }
                else
                {
                    e.Value = "网络帐号";
                }
            }
            else if (dataGridView1.Columns[e.ColumnIndex].DataPropertyName.Equals("roleList"))
            {
                DataGridViewRow row = dataGridView1.Rows[e.RowIndex];
                LHGpsInfoAndPower gpsInfo = (LHGpsInfoAndPower)row.DataBoundItem;
                // roleList holds role ids between pipes. Empty tokens and ids missing from
                // roleListDt are skipped. For example, "|3|7|" splits into "", "3", "7", "", which
                // gives the two role names joined by 、.
                string[] roles = gpsInfo.roleList.Split('|');
                string roleStrs = "";
                foreach (string s in roles)
                {
                    if (s.Length > 0)
                    {
                        DataRow dr = roleListDt.Rows.Find(s);
                        if (dr != null)
                        {
                            roleStrs += StaticUtil.getDataRowValue(dr, "roleName") + "、";
                        }
                    }
                }
                // Removes the trailing 、 left by the loop; an empty result stays empty.
                if (roleStrs.Length > 0)
                {
                    roleStrs = roleStrs.Substring(0, roleStrs.Length - 1);
                }
                e.Value = roleStrs;
            }
            else if (dataGridView1.Columns[e.ColumnIndex].DataPropertyName.Equals("powerStatus"))
            {
                DataGridViewRow row = dataGridView1.Rows[e.RowIndex];
                LHGpsInfoAndPower gpsInfo = (LHGpsInfoAndPower)row.DataBoundItem;

                // "1" shows as normal and "0" as disabled; any other status shows as an empty
                // cell.
                if (gpsInfo.powerStatus.Equals("1"))
                {
                    e.Value = "正常";
                }
                else if(gpsInfo.powerStatus.Equals("0"))
                {
                    e.Value = "禁用";
                }
                else { e.Value = ""; }
            }
            else if (dataGridView1.Columns[e.ColumnIndex].DataPropertyName.Equals("gpsId"))
            {
                DataGridViewRow row = dataGridView1.Rows[e.RowIndex];
                LHGpsInfoAndPower gpsInfo = (LHGpsInfoAndPower)row.DataBoundItem;
                // The row of the signed-in terminal gets a green dot and every other row a gray
                // dash. Both colours are set on each pass, so the selection colour matches the
                // normal colour.
                if(gpsInfo.gpsId.Equals(StaticUtil.lhgpsInfo.gpsId))
                {
                    e.Value ="●";
                    dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.ForeColor = Color.Green;
                    dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.SelectionForeColor = Color.Green;
                }
                else
                {
                    e.Value = "-";
                    dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.ForeColor = Color.Gray;
                    dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.SelectionForeColor = Color.Gray;
                }
            }
            else if (dataGridView1.Columns[e.ColumnIndex].DataPropertyName.Equals("adcd"))
            {
                DataGridViewRow row = dataGridView1.Rows[e.RowIndex];
                LHGpsInfoAndPower gpsInfo = (LHGpsInfoAndPower)row.DataBoundItem;
                // The alias is looked up as a region entry (groupID "0") in the current project.
                // If none is found, the raw adcd is shown.
                DataRow dr = aliasDT.Rows.Find(new string[] { gpsInfo.adcd, "0", StaticUtil.softID });
                if (dr != null)
                {
                    e.Value = StaticUtil.getDataRowValue(dr, "alias");
                }
                else
                {
                    e.Value = gpsInfo.adcd;
                }
            }
            else if (dataGridView1.Columns[e.ColumnIndex].DataPropertyName.Equals("groupList"))
            {
                DataGridViewRow row = dataGridView1.Rows[e.RowIndex];
                LHGpsInfoAndPower gpsInfo = (LHGpsInfoAndPower)row.DataBoundItem;
                // Each 15-character token is treated as a region code and looked up as (token,
                // "0", project). Any other non-empty token is treated as a group id and looked up
                // as ("-1", token, project). Tokens with no alias are dropped, and the names are
                // joined by 、.
                string[] orgs = gpsInfo.groupList.Split('|');
                string orgStrs = "";
                foreach (string s in orgs)
                {
                    if (s.Length == 15)
                    {
                        DataRow dr = aliasDT.Rows.Find(new string[] { s, "0", StaticUtil.softID });
                        if (dr != null)
                        {
                            orgStrs += StaticUtil.getDataRowValue(dr, "alias") + "、";
                        }
                    }
                    else if (s.Length > 0)
                    {
                        DataRow dr = aliasDT.Rows.Find(new string[] { "-1", s, StaticUtil.softID });
                        if (dr != null)
                        {
                            orgStrs += StaticUtil.getDataRowValue(dr, "alias") + "、";
                        }
                    }
                }
                if (orgStrs.Length > 0)
                {
                    orgStrs = orgStrs.Substring(0, orgStrs.Length - 1);
                }
                e.Value = orgStrs;
            }

        }

        private int currentLinkOpt;//0关联手机，1关联电脑,2关联网络帐号
        /// <summary>
        /// The display noun chosen by linkOpt, used in the prompts of button_Click.
        /// </summary>
        private string currentLinkName;

        /// <summary>
        /// The option must be set before linkOpt runs, because linkOpt picks its caption and tree
        /// filter from it.
        /// </summary>
        private void btnLinkPhone_Click(object sender, EventArgs e)
        {
            currentLinkOpt = 0;
            linkOpt();

        }

        /// <summary>
        /// Builds a modal dialog that holds a terminal tree and a confirm button. The tree is
        /// passed to button_Click through btn.Tag, so no field is needed. ShowDialog blocks until
        /// the user closes the dialog or a save succeeds.
        /// </summary>
        private void linkOpt()
        {
            Form form = new Form();
            form.ShowIcon = false;
            form.MaximizeBox = false;
            form.MinimizeBox = false;
            form.Font = new Font("宋体", 10.5F);
            form.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.Size = new Size(400, 543);

            TreeView tv = new TreeView();
            tv.Size = new Size(398, 470);
            tv.Location = new Point(0, 0);
            form.Controls.Add(tv);

            string optType = "";
            // For an option value other than 0, 1 or 2, optType stays empty and currentLinkName
            // keeps its previous value.
            if (currentLinkOpt == 0)
            {
                currentLinkName = "手机";
                optType = "1";
            }
            else if (currentLinkOpt == 1)
            {
                currentLinkName = "电脑";
                optType = "01";
            }
            else if (currentLinkOpt == 2)
            {
                currentLinkName = "网络帐号";
                optType = "001";
            }

            form.Text = "请选择需要关联的" + currentLinkName;


            // The node Tags set up here are what button_Click inspects. Its checks turn back
            // LHAdcd and LHGroup nodes, so only terminal nodes can be confirmed.
            StaticUtil.setLhAdcdTreeData(tv, "11100010", "111", optType, null, null, 7, false, "", true);

            Button btn = new Button();
            btn.Text = "确定";
            btn.Tag = tv;
            btn.Click += button_Click;
            btn.Location = new Point(170, 480);
            form.Controls.Add(btn);
            form.ShowDialog();

        }

        /// <summary>
        /// Checks the picked node, sends a code to that terminal, asks for the code in a second
        /// modal dialog, and saves the link only if that dialog reports a match.
        /// </summary>
        private void button_Click(object sender, EventArgs e)
        {
            Button btn = sender as Button;
            if (btn == null) { return; }

            TreeView tv = btn.Tag as TreeView;
            if (tv == null) { return; }
            if (tv.SelectedNode == null)
            {
                MessageBox.Show("请选择一项。");
                return;
            }
            // Region and group nodes are only containers in the tree, so the user is asked to pick
            // an actual terminal.
            if (tv.SelectedNode.Tag is LHAdcd)
            {
                MessageBox.Show("请选择" + currentLinkName + "。");
                return;
            }
            if (tv.SelectedNode.Tag is LHGroup)
            {
                MessageBox.Show("请选择" + currentLinkName + "。");
                return;
            }
            LHGpsInfoAndPower gpsInfo = tv.SelectedNode.Tag as LHGpsInfoAndPower;
            if (tv.SelectedNode.Tag is LHGroup)
            {
                MessageBox.Show("选择的项目不是" + currentLinkName + "。");
                return;
            }
            // A terminal without msgAccid cannot receive the code, so the flow stops before any
            // code is made.
            if (string.IsNullOrWhiteSpace(gpsInfo.msgAccid))
            {
                MessageBox.Show("此手机没有注册云消息服务，不能接收验证码，请联系系统管理员。");
                return;
            }
            // A terminal already in lhterminallist is turned back, so the same id is not linked
            // twice.
            if (haveAddJudge(gpsInfo.gpsId))
            {
                MessageBox.Show("此手机已经关联。");
                return;
            }

            // Four bytes from a cryptographic RNG are read as a uint, reduced mod 10000 and
            // zero-padded. For example, 123456789 gives "6789" and 40005 gives "0005", so the code
            // is always four digits.
            byte[] randomBytes = new byte[4];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(randomBytes);
            }
            string yzm = (BitConverter.ToUInt32(randomBytes, 0) % 10000).ToString("D4");
            // The code is sent to the selected terminal's gpsId, not to the current one.
            StaticUtil.sendNetEaseTextMessage(gpsInfo.gpsId, "关联验证码：" + yzm, "sys");
            MessageBox.Show("验证码已经发送到手机，请用手机打开程序查看验证码并输入。");

            Form yzmForm = new Form();
            yzmForm.ShowIcon = false;
            yzmForm.MaximizeBox = false;
            yzmForm.MinimizeBox = false;
            yzmForm.Font = new Font("宋体", 10.5F);
            yzmForm.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            yzmForm.Text = "输入验证码";
            yzmForm.StartPosition = FormStartPosition.CenterScreen;
            yzmForm.Size = new Size(440, 150);

            Label l1 = new Label();
            l1.Text = "输入验证码";
            l1.TextAlign = ContentAlignment.MiddleRight;
            l1.Location = new Point(60, 30);
            yzmForm.Controls.Add(l1);


            TextBox tb = new TextBox();
            tb.Location = new Point(180, 30);
            tb.Size = new Size(150, 25);
            yzmForm.Controls.Add(tb);
            // The expected code is kept in the text box's Tag, where yzbbutton_Click reads it for
            // comparison.
            tb.Tag = yzm;

            Button btn1 = new Button();
            btn1.Text = "确定";
            btn1.Tag = tb;
            btn1.Click += yzbbutton_Click;
            btn1.Location = new Point(170, 80);
            yzmForm.Controls.Add(btn1);
            yzmForm.ShowDialog();

            // Only yzbbutton_Click sets the dialog's Tag to "OK", after a match. If the dialog is
            // closed any other way, Tag stays null and nothing is saved.
            if (yzmForm.Tag != null && yzmForm.Tag.ToString().Equals("OK"))
            {
                // After a successful save the tree dialog is closed through the button's parent
                // form. After a failed save it stays open so the user can try again.
                if (saveMyTerminal(gpsInfo))
                {
                    MessageBox.Show("保存成功！");
                    (btn.Parent as Form).Close();
                }

             
            }
        }

        /// <summary>
        /// Linear scan by gpsId. A null or empty terminal list means nothing is linked yet, so the
        /// result is false.
        /// </summary>
        private bool haveAddJudge(string gpsid)
        {
            if (StaticUtil.lhterminallist == null || StaticUtil.lhterminallist.Count == 0)
            {
                return false;
            }
            foreach (LHGpsInfoAndPower gn in StaticUtil.lhterminallist)
            {
                if (gn.gpsId.Equals(gpsid))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Copies the terminal's fields into a new LHGpsPower keyed by (gpsId, projectId). It
        /// stamps the current time and the signed-in user as modifier, and stores the shared member
        /// list passed in.
        /// </summary>
        private LHGpsPower instanceGpsPower(LHGpsInfoAndPower gpsInfo, string terimallList)
        {
            LHGpsPower ld = new LHGpsPower();
            ld.id = new LhgpspowerId();
            ld.id.gpsId = gpsInfo.gpsId;
            ld.id.projectId = gpsInfo.projectId;
            ld.adcd = gpsInfo.adcd;
            ld.appList = gpsInfo.appList;
            ld.gpsType = gpsInfo.gpsType;
            ld.groupList = gpsInfo.groupList;
            ld.modifytm = StaticUtil.getCurrentDate2();
            ld.modifyUserId = StaticUtil.lhgpsInfo.gpsId;
            ld.modifyUserName = StaticUtil.lhgpsInfo.owner;
            ld.msgAccid = gpsInfo.msgAccid;
            ld.msgName = gpsInfo.msgName;
            ld.msgToken = gpsInfo.msgToken;
            ld.powerStatus = gpsInfo.powerStatus;
            ld.roleList = gpsInfo.roleList;
            ld.terminalList = terimallList;
            return ld;
        }

        /// <summary>
        /// Builds the shared member list: the current terminal first, then each existing member,
        /// then the selected one. Each id is wrapped in pipes and skipped if "|id|" is already
        /// present. For example, current A, members A and B, and selection C give "|A||B||C|".
        /// </summary>
        private bool saveMyTerminal(LHGpsInfoAndPower selectGpsInfo)
        {
            string terimallList = "|" + StaticUtil.lhgpsInfo.gpsId + "|";
            if (StaticUtil.lhterminallist != null && StaticUtil.lhterminallist.Count > 0)
            {
                foreach (LHGpsInfoAndPower bb in StaticUtil.lhterminallist)
                {
                    if (terimallList.IndexOf("|" + bb.gpsId + "|") < 0)
                    {
                        terimallList += "|" + bb.gpsId + "|";
                    }
                }
            }

            if (terimallList.IndexOf("|" + selectGpsInfo.gpsId + "|") < 0)
            {
                terimallList += "|" + selectGpsInfo.gpsId + "|";
            }


            List<string> gpsids = new List<string>();


            List<LHGpsPower> addData = new List<LHGpsPower>();
            addData.Add(instanceGpsPower(selectGpsInfo, terimallList));
            gpsids.Add(selectGpsInfo.gpsId);

            // The signed-in user's own power record is changed in place, so StaticUtil.lhgpsPowner
            // already holds the new list before the server call.
            StaticUtil.lhgpsPowner.terminalList = terimallList;
            StaticUtil.lhgpsPowner.modifytm = StaticUtil.getCurrentDate2();
            StaticUtil.lhgpsPowner.modifyUserId = StaticUtil.lhgpsInfo.gpsId;
            StaticUtil.lhgpsPowner.modifyUserName = StaticUtil.lhgpsInfo.owner;
            addData.Add(StaticUtil.lhgpsPowner);

            // gpsids tracks the ids already in addData, so the loop below adds each remaining
            // member exactly once.
            gpsids.Add(StaticUtil.lhgpsPowner.id.gpsId);


            if (StaticUtil.lhterminallist != null && StaticUtil.lhterminallist.Count > 0)
            {
                foreach (LHGpsInfoAndPower gpi in StaticUtil.lhterminallist)
                {
                    if (!gpsids.Contains(gpi.gpsId))
                    {

                        LHGpsPower ld = instanceGpsPower(gpi, terimallList);
                        addData.Add(ld);
                    }
                }
            }

            // The server is written first. A null or empty reply returns false before any local
            // row is touched.
            string resultStr = SoldeTec.saveOrUpdateInstanceListToServer(addData, "lhgpspower");
            if (resultStr == null || resultStr.Length == 0)
            {
                MessageBox.Show("提交服务器失败，请重试或联系系统管理员！");
                return false;
            }
            foreach (LHGpsPower lp in addData)
            {
                // Each record is mirrored into the local lhgpspower table, matched on gpsId and
                // projectId.
                LHSql.SaveInstanceToDB(lp, "lhgpspower", new string[] { "gpsId", "projectId" });
            }

            // After getTerminalList is called with the new list, the grid is rebound to
            // StaticUtil.lhterminallist.
            SoldeTec.getTerminalList(terimallList);
            dataGridView1.DataSource = StaticUtil.lhterminallist;

            return true;
        }

        /// <summary>
        /// Compares the trimmed input with the code kept in the text box's Tag. On a match it marks
        /// the form "OK" and closes it; a wrong entry keeps the dialog open for another try.
        /// </summary>
        private void yzbbutton_Click(object sender, EventArgs e)
        {
            Button btn1 = sender as Button;
            TextBox tb = btn1.Tag as TextBox;
            string yzm = tb.Tag.ToString();

            if (string.IsNullOrWhiteSpace(tb.Text.Trim()))
            {
                MessageBox.Show("请输入验证码！");
                return;
            }

            if (!tb.Text.Trim().Equals(yzm))
            {
                MessageBox.Show("验证码错误，请重新输入！");
                return;
            }
            (btn1.Parent as Form).Tag = "OK";
            (btn1.Parent as Form).Close();
        }

        /// <summary>
        /// The controls are reached through a chain of Tags: button to password box, and password
        /// box to username box. These links are set in btnLink_Click.
        /// </summary>
        private void accountbutton_Click(object sender, EventArgs e)
        {
            Button btn1 = sender as Button;
            TextBox tb = btn1.Tag as TextBox;

            TextBox userNameTxt = tb.Tag as TextBox;
            if (string.IsNullOrWhiteSpace(userNameTxt.Text.Trim()))
            {
                MessageBox.Show("请输入帐号！");
                return;
            }

            if (string.IsNullOrWhiteSpace(tb.Text.Trim()))
            {
                MessageBox.Show("请输入密码！");
                return;
            }

            // Posts the project id, the registration code as imei, and the URL-encoded user name
            // and password. A null reply, a reply starting with "-1", or "servletFalse" counts as
            // a failed login.
            string url = "http://" + StaticUtil.lhproject.serverForPower + "/SolvoriaCenter/servlet/LhLogin";
                string postData = "projectid=" + StaticUtil.softID;
                postData += "&imei=" + HttpUtility.UrlEncode(MisaFen.StaticUtil.regcode, Encoding.UTF8);
                postData += "&userid=" + HttpUtility.UrlEncode(userNameTxt.Text.Trim(), Encoding.UTF8);
                postData += "&password=" + HttpUtility.UrlEncode(tb.Text.Trim(), Encoding.UTF8);
                string reString = StaticUtil.requestServlet(url, postData,false);
                if (reString == null||reString.StartsWith("-1")||reString.Equals("servletFalse"))
                {
                    MessageBox.Show("帐号密码验证错误！");
                    return;
                }
                // Each occurrence of the text null in the reply is replaced with '' before the
                // JSON is read into TerminalAndPower.
                reString = reString.Replace("null", "''");
                TerminalAndPower termalandPower = JsonConvert.DeserializeObject<TerminalAndPower>(reString);


                // Only the gpsId from the server reply is used. The account's power and info rows
                // come from the local database, and the first row in gpsType order is linked.
                string sql = "select * from lhgpspower where gpsid='" + sqlValue(termalandPower.lhgpsinfo.gpsId) + "' and projectId='" + sqlValue(StaticUtil.softID) + "'";
                sql = "select * from ("+sql+") lhgpspower inner join lhgpsinfo on  lhgpsinfo.gpsid=lhgpspower.gpsid order by lhgpspower.gpsType";
                DataTable dt = LHSql.GetDataTable(sql);
                if (dt != null && dt.Rows.Count > 0)
                {
                    LHGpsInfoAndPower gpsInfo = new LHGpsInfoAndPower();
                    StaticUtil.instanceObjFromRow(gpsInfo, dt.Rows[0]);
                    // A successful save closes the account dialog; a failed one leaves it open
                    // with the entered values.
                    if (saveMyTerminal(gpsInfo))
                    {
                        MessageBox.Show("保存成功！");
                        (btn1.Parent as Form).Close();
                    }
                   
                }
                else
                {
                    MessageBox.Show("关联帐号失败，未找到帐号相关信息！");
                }
        }

        /// <summary>
        /// A signed-in terminal of type "1" links an account through a login dialog. Any other type
        /// links the current computer after a yes/no prompt.
        /// </summary>
        private void btnLink_Click(object sender, EventArgs e)
        {
            if(StaticUtil.lhgpsInfo.gpsType.Equals("1"))
            {
                currentLinkOpt= 2;
                Form form = new Form();
                form.ShowIcon = false;
                form.MaximizeBox = false;
                form.MinimizeBox = false;
                form.Font = new Font("宋体", 10.5F);
                form.FormBorderStyle = FormBorderStyle.FixedToolWindow;
                form.Text = "请输入帐号密码进行验证";
                form.StartPosition = FormStartPosition.CenterScreen;
                form.Size = new Size(440, 210);

                Label l1 = new Label();
                l1.Text = "输入帐号";
                l1.TextAlign = ContentAlignment.MiddleRight;
                l1.Location = new Point(60, 30);
                form.Controls.Add(l1);


                TextBox userNametb = new TextBox();            
                userNametb.Size = new Size(150, 25);
                userNametb.Location = new Point(180, 30);
                form.Controls.Add(userNametb);


                Label l2 = new Label();
                l2.Text = "输入密码";
                l2.TextAlign = ContentAlignment.MiddleRight;
                l2.Location = new Point(60, 80);
                form.Controls.Add(l2);

                TextBox tb = new TextBox();
                tb.Size = new Size(150, 25);
                tb.Location = new Point(180, 80);
                tb.PasswordChar = '*';
                form.Controls.Add(tb);
                // Tags chain the password box to the username box, and the button to the password
                // box, for accountbutton_Click.
                tb.Tag = userNametb;

                Button btn1 = new Button();
                btn1.Text = "确定";
                btn1.Click += accountbutton_Click;
                btn1.Location = new Point(170, 130);
                btn1.Tag = tb;
                form.Controls.Add(btn1);
                  
                form.ShowDialog();
            }
            else
            {
                currentLinkOpt= 1;
                if (MessageBox.Show("是否将当前电脑绑定登录的网络帐号？", "系统提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {

                    // The current computer is found by StaticUtil.lhmachine.gpsId in this project.
                    // If no local record exists, it cannot be linked.
                    string sql = "select * from lhgpspower where gpsid='" + sqlValue(StaticUtil.lhmachine.gpsId) + "' and projectId='" + sqlValue(StaticUtil.softID) + "'";
                    sql = "select * from ("+sql+") lhgpspower inner join lhgpsinfo on  lhgpsinfo.gpsid=lhgpspower.gpsid order by lhgpspower.gpsType";
                    DataTable dt = LHSql.GetDataTable(sql);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        LHGpsInfoAndPower gpsInfo = new LHGpsInfoAndPower();
                        StaticUtil.instanceObjFromRow(gpsInfo, dt.Rows[0]);
                        if (saveMyTerminal(gpsInfo))
                        {
                            MessageBox.Show("绑定当前电脑成功。");
                        }
                    }
                    else
                    {
                        MessageBox.Show("未识别当前电脑。");
                    }
                }
            }
        }

        /// <summary>
        /// Unlinks the selected terminal. The signed-in terminal cannot be removed. Every other
        /// member gets the shortened list, and the removed one gets an empty list.
        /// </summary>
        private void btnCancelLink_Click(object sender, EventArgs e)
        {
            if (dataGridView1.SelectedCells == null || dataGridView1.SelectedCells.Count == 0)
            {
                MessageBox.Show("未选中任何条目。");
                return;
            }
            // The item is taken from the first selected row of the grid.
            LHGpsInfoAndPower gpsInfo = (LHGpsInfoAndPower)dataGridView1.SelectedRows[0].DataBoundItem;
            if (gpsInfo.gpsId.Equals(StaticUtil.lhgpsInfo.gpsId))
            {
                MessageBox.Show("取消关联失败！不允许对当前登录帐号取消关联。");
                return;
            }

            if (MessageBox.Show("确定要取消关联吗？", "系统提示", MessageBoxButtons.YesNo) == DialogResult.No)
                return;

            // The removed terminal's id is left out. For example, removing B from A, B, C gives
            // "|A||C|".
            string terimallList = "";
            foreach (LHGpsInfoAndPower bb in StaticUtil.lhterminallist)
            {
                if (!bb.gpsId.Equals(gpsInfo.gpsId))
                {
                    terimallList += "|" + bb.gpsId + "|";
                }
            }
            List<LHGpsPower> addData = new List<LHGpsPower>();
            foreach (LHGpsInfoAndPower bb in StaticUtil.lhterminallist)
            {
                if (!bb.gpsId.Equals(gpsInfo.gpsId))
                {
                    addData.Add(instanceGpsPower(bb, terimallList));
                }
                else
                {
                    // The removed terminal is written with an empty list, so its own record no
                    // longer names any member.
                    addData.Add(instanceGpsPower(bb, ""));
                }
            }

            // Same order as saveMyTerminal: the server first, then the local database only if the
            // reply is non-empty.
            string resultStr = SoldeTec.saveOrUpdateInstanceListToServer(addData, "lhgpspower");
            if (resultStr == null || resultStr.Length == 0)
            {
                MessageBox.Show("提交服务器失败，请重试或联系系统管理员！");
                return;
            }

            foreach (LHGpsPower lp in addData)
            {
                LHSql.SaveInstanceToDB(lp, "lhgpspower", new string[] { "gpsId", "projectId" });
            }
            SoldeTec.getTerminalList(terimallList);
            dataGridView1.DataSource = StaticUtil.lhterminallist;
            MessageBox.Show("取消关联成功。");
        }

    }
}
