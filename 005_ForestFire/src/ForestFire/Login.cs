/*
 * Runs the login dialog. It fills the user ID list, and a default user's password, from a remember
 * file in the startup folder, and lets the user pick a database source when several exist. On a
 * successful login it writes the remember choices back and closes. Remembered entries live in
 * dictUserPasswords: InputRememberFile loads it at construction, while OutputRememberFile and
 * btnClearRemember_Click rewrite the file. The two remember checkboxes are coupled, so checking
 * the password box checks the user box and clearing the user box clears the password box. Style
 * arguments can override the background, logo and login button color.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Text;
using System.Windows.Forms;
using MisaFen;
using CCWin;
namespace ForestFire
{
    public partial class Login : CCWin.SkinMain, ILHstyle
    {
        /// <summary>
        /// Labels for setArgsValues' positions, in the same order: background image source, logo
        /// image source, and a login button color written as six hex digits.
        /// </summary>
        public string[] getArgsNames()
        {
            string[] retVals = { "背景图", "Log图", "登录按钮颜色(16进制如：ff00ff)" };
            return retVals;
        }

        /// <summary>
        /// Applies whichever style arguments are present, by position. A shorter array leaves the
        /// later defaults untouched, and an image source that yields null keeps the current image.
        /// </summary>
        public void setArgsValues(string[] args)
        {
            if (args == null)
            {
                return;
            }
            if (args.Length > 0)
            {
                string sourceID = args[0];
                System.Drawing.Bitmap backImg = StaticUtil.getImageFromSourceID(sourceID);
                if (backImg != null)
                {
                    this.BackgroundImage = backImg;
                }
            }
            if (args.Length > 1)
            {
                string sourceID = args[1];
                System.Drawing.Bitmap backImg = StaticUtil.getImageFromSourceID(sourceID);
                if (backImg != null)
                {
                    mainIcon.BackgroundImage = backImg;
                }
            }
            if (args.Length > 2)
            {
                String rgb16 = args[2];
                // The clear-remember link takes the button color too, so both stay matched. For
                // example, "ff00ff" makes both magenta, while an unparsable value makes both
                // green.
                this.bt_Login.BackColor = getColorFrom16C(rgb16);
                this.btnClearRemember.ForeColor = this.bt_Login.BackColor;
            }
        }

        #region 保/清记住的用户名密码
        /// <summary>
        /// Maps each remembered user ID to its stored value: the encoded password, or empty. For a
        /// default user the value starts with DEFAULT_PREFIX.
        /// </summary>
        private Dictionary<string, string> dictUserPasswords = new Dictionary<string, string>();

        private const string REMEMBER_FILE_NAME = "loginConfig.lhf";
        /// <summary>
        /// Written first in the file and compared on read; a file with any other header is ignored
        /// as if it were absent.
        /// </summary>
        private const string REMEMBER_FILE_HEADER = "loginConfig.v2";
        private string rememberFilePath;
        private const string DEFAULT_PREFIX = "默认_";
        /// <summary>
        /// 将用户登录配置信息输出到文件
        /// </summary>
        private bool SerializeObjectToFile()
        {
            // An empty map means nothing to remember, so the file is deleted instead of being
            // written with a zero count; this is how clearing the last user removes the file.
            if (dictUserPasswords == null ||
                dictUserPasswords.Count == 0)
            {
                if (File.Exists(rememberFilePath))
                {
                    File.Delete(rememberFilePath);
                }
                return true;
            }
            try
            {
                // FileMode.Create truncates any old file. The layout is the header string, an
                // Int32 count, then each key and value as length-prefixed UTF-8 strings; a null
                // value is stored as an empty string.
                using (FileStream fileStream = new FileStream(rememberFilePath, FileMode.Create))
                using (BinaryWriter binaryWriter = new BinaryWriter(fileStream, Encoding.UTF8))
                {
                    binaryWriter.Write(REMEMBER_FILE_HEADER);
                    binaryWriter.Write(dictUserPasswords.Count);
                    foreach (KeyValuePair<string, string> pair in dictUserPasswords)
                    {
                        binaryWriter.Write(pair.Key);
                        binaryWriter.Write(pair.Value ?? "");
                    }
                }


                return true;
            }
            catch
            {
                // Any I/O failure is reported as false, which OutputRememberFile turns into a
                // message box.
                return false;
            }

        }
        /// <summary>
        /// 从文件读入用户登录配置信息
        /// </summary>
        private Object DeserializeObjectFromFile()
        {
            try
            {
                Dictionary<string, string> userLoginConfig = new Dictionary<string, string>();
                using (FileStream fileStream = new FileStream(rememberFilePath, FileMode.Open))
                using (BinaryReader binaryReader = new BinaryReader(fileStream, Encoding.UTF8))
                {
                    // Reads in the same order SerializeObjectToFile writes. A file shorter than
                    // its count claims throws while reading, and the whole load falls back to
                    // null.
                    if (binaryReader.ReadString() != REMEMBER_FILE_HEADER)
                    {
                        return null;
                    }
                    int count = binaryReader.ReadInt32();
                    for (int i = 0; i < count; i++)
                    {
                        string key = binaryReader.ReadString();
                        // Uses indexer assignment, so a repeated key keeps its last value instead
                        // of throwing.
                        userLoginConfig[key] = binaryReader.ReadString();
                    }
                }


                return userLoginConfig;
            }
            catch
            {
                return null;
            }

        }
        /// <summary>
        /// Turns a stored value back into plain text. Null gives empty, the prefix is removed
        /// wherever it occurs, and an empty remainder is returned without calling the decoder; for
        /// example, DEFAULT_PREFIX alone yields "".
        /// </summary>
        private string DecodePassword(string tvalue)
        {
            if (tvalue == null)
            {
                return "";
            }
            else
            {
                tvalue = tvalue.Replace(DEFAULT_PREFIX, "");
            }
            if (tvalue != "")
            {
                tvalue = Evbeza.Usually.Decode(tvalue);
                return tvalue;
            }
            return "";
        }
        #endregion
        public Login()
        {
            InitializeComponent();
            // The designer's logo is replaced by the project logo before initValue, so a logo
            // passed later through setArgsValues still takes precedence.
            mainIcon.BackgroundImage = MisaFen.StaticUtil.projectLog;
            initValue();
        }
        /// <summary>
        /// Prepends '#' and parses the result as an HTML color. An empty string, a null (whose
        /// Length throws inside the try) or an unparsable value all give Green.
        /// </summary>
        private System.Drawing.Color getColorFrom16C(String rgb16)
        {
            try
            {
                if (rgb16.Length > 0)
                {

                    return System.Drawing.ColorTranslator.FromHtml("#" + rgb16);
                }
            }
            catch
            {
                return System.Drawing.Color.Green;
            }
            return System.Drawing.Color.Green;
        }
        private void bt_Login_Click(object sender, EventArgs e)
        {
            this.loginMethed();
        }

        private void bt_Exit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        private void tB_pass_KeyDown(object sender, KeyEventArgs e)
        {
            // Pressing Enter in the password box logs in, the same as clicking the login button.
            if (e.KeyCode == Keys.Return)
            {
                this.loginMethed();
            }
        }

        private void tB_Name_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.iptpassword.Focus();
            }
        }

        private void loginMethed()
        {
            // Both fields are trimmed before checking. On failure the dialog stays open and
            // nothing is remembered; on success the remember file is written before the form
            // closes.
            if (!MisaFen.SoldeTec.loginMethod(iptuserId.Text.Trim(), iptpassword.Text.Trim()))
            {
                return;
            }
            this.OutputRememberFile();
            this.Close();
        }
        #region 初始化加载相关内容
        /// <summary>
        ///     初始化相关内容
        /// </summary>
        private void initValue()
        {
            // With no project loaded, the method stops before rememberFilePath is set and before
            // any remembered users are loaded.
            if (MisaFen.StaticUtil.lhproject == null)
            {
                return;
            }
            this.projectLab.Text = MisaFen.StaticUtil.lhproject.projectName;

            // Source selection is shown only for two or more databases. Setting SelectedIndex to 0
            // drives selectAdcdCB_SelectedIndexChanged, which connects to the first source.
            if (MisaFen.StaticUtil.databaseList != null && MisaFen.StaticUtil.databaseList.Count > 1)
            {//有多个源，可以选择使用的源
                localPanel.Visible = true;
                selectAdcdCB.DataSource = MisaFen.StaticUtil.databaseList;
                selectAdcdCB.SelectedIndex = 0;
            }
            else
            {
                // With the selection row hidden, the flow panel moves down 16 pixels and shrinks
                // by 40, closing the gap the hidden row leaves.
                localPanel.Visible = false;
                flowLayoutPanel1.Location = new Point(67,140);
                flowLayoutPanel1.Size = new Size(413, 180);
            }
            // This path must be set before InputRememberFile runs and before every later save.
            rememberFilePath = string.Format("{0}\\{1}", Application.StartupPath, REMEMBER_FILE_NAME);
            InputRememberFile();//填充ComboBox组件
        }
        #endregion
        /// <summary>
        /// 选改本地参数源
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void selectAdcdCB_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Login stays disabled until the selected source is connected; every early return
            // below leaves it disabled.
            bt_Login.Enabled = false;
            MisaFen.ListObject _listobj = (MisaFen.ListObject)selectAdcdCB.SelectedItem;
            // The item's ID is inserted into the base connection string template. The reconnect
            // steps run only when the result differs from the current connection, so reselecting
            // the active source just re-enables login.
            MisaFen.StaticUtil.dbRealConnectString = string.Format(MisaFen.StaticUtil.dbBaseConnectString, _listobj.ID);
            if (!MisaFen.LHSql.ConnectionString.Equals(MisaFen.StaticUtil.dbRealConnectString))
            {
                MisaFen.LHSql.ConnectionString = MisaFen.StaticUtil.dbRealConnectString;
                // If this read fails, the new connection string is already in use, but nothing is
                // written to config.cfg.
                if (!MisaFen.SoldeTec.readDataSetAndWriteConfig())
                {
                    return;
                }
              
                string _mysqlStr = MisaFen.StaticUtil.dbRealConnectString.Replace("YOUR_DB_PASSWORD", "YOUR_CONFIG_PASSWORD");
                    MisaFen.StaticUtil.UpdateConfig(Application.StartupPath + "\\config.cfg",
                    "DataConStr", _mysqlStr);
                MisaFen.StaticUtil.repairMysqlDataTable();
                MisaFen.SoldeTec.rebootSyncTools();//重启几个工具
                //夯实本地数据
                PririRio.sync.SoldeTecSync _soldeTecSync = new PririRio.sync.SoldeTecSync();
                // A showGPSFlg of "-1" triggers a one-time sync behind a prompt. Setting the
                // column to '1' afterwards keeps that sync from running again.
                if (!string.IsNullOrWhiteSpace(MisaFen.StaticUtil.lhsystemset.showGPSFlg) &&
                    MisaFen.StaticUtil.lhsystemset.showGPSFlg.Equals("-1"))
                {
                    _soldeTecSync.syncSoldeTecDataWithPrompt(MisaFen.LHSql.ConnectionString, "数据初始化中，请稍后......");
                    String sql_d = "update lhsystemset set showGPSFlg='1'";
                    MisaFen.LHSql.ExecuteNoneResult(sql_d); 
                }
                MisaFen.LHLog.WriteLine("框架：异步同步框架数据");
                // The sync client starts on every source switch, whether or not the one-time sync
                // ran.
                _soldeTecSync.startSyncClient(MisaFen.LHSql.ConnectionString);
                // A failed machine check keeps login disabled even though the connection switch
                // succeeded.
                if (!MisaFen.SoldeTec.judgeMachinePowerForNet())
                {
                    bt_Login.Enabled = false;
                    return;
                }
            }

            bt_Login.Enabled = true;

        }

        #region 历史记录相关
        private void chkRememberPassword_CheckedChanged(object sender, EventArgs e)
        {
            // Remembering a password requires remembering the user, so checking this box also
            // checks the user box. The user box's handler then finds no conflict and stops.
            if (chkRememberPassword.Checked && !chkRememberUser.Checked)
            {
                chkRememberUser.Checked = true;
            }
        }

        private void chkRememberUser_CheckedChanged(object sender, EventArgs e)
        {
            // This is the reverse rule: dropping the user clears the password box, whose handler
            // then does nothing because that box is now unchecked.
            if (!chkRememberUser.Checked && chkRememberPassword.Checked)
            {
                chkRememberPassword.Checked = false;
            }
        }

        /// <summary>
        /// 选择下拉列表中的用户时填入相应密码
        /// </summary>
        private void iptuserId_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (iptuserId.SelectedItem == null)
            {
                return;
            }
            // The ID is trimmed before lookup, unlike in iptuserId_TextUpdate, which compares the
            // raw text.
            string strUserId = iptuserId.SelectedItem.ToString().Trim();
            if (dictUserPasswords.ContainsKey(strUserId))
            {
                string _memberPass = dictUserPasswords[strUserId];
                iptpassword.Text = DecodePassword(_memberPass);
                iptpassword.Focus();
            }
            else
            {
                iptpassword.Text = "";
            }

            // The password box follows whether a password was found; checking it also checks the
            // user box through its handler.
            chkRememberPassword.Checked = (iptpassword.Text != "");
            iptpassword.Focus();
        }
        /// <summary>
        /// 用户自己输入用户id时自动填入密码
        /// </summary>
        private void iptuserId_TextUpdate(object sender, EventArgs e)
        {
            // This runs on every edit, so the password is filled only when the typed text exactly
            // matches a stored ID; any other text, including a partial ID, clears it.
            string strUserId = iptuserId.Text;
            if (dictUserPasswords.ContainsKey(strUserId))
            {
                iptpassword.Text = DecodePassword(dictUserPasswords[strUserId]);
            }
            else
            {
                iptpassword.Text = "";
            }
        }
        #endregion

        private void XBtn_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void XBtn_MouseEnter(object sender, EventArgs e)
        {
            XBtn.ForeColor = Color.Orange;
        }

        private void XBtn_MouseLeave(object sender, EventArgs e)
        {
            XBtn.ForeColor = Color.White;
        }

        private void projectLab_MouseDown(object sender, MouseEventArgs e)
        {
            // This handler is shared by the title, company label, logo and caption label. A
            // left-button press releases mouse capture and sends a message to this form's own
            // window handle.
            if (e.Button == MouseButtons.Left)
            {
                StaticUtil.ReleaseCapture();
                StaticUtil.SendMessage(this.Handle, 0x00A1, 0x0002, 0);
            }
        }

        private void btnClearRemember_Click(object sender, EventArgs e)
        {
            string strUserId = iptuserId.Text.Trim();
            // Only the ID currently in the box is cleared; an ID that isn't stored does nothing.
            if (!dictUserPasswords.ContainsKey(strUserId))
            {
                return;
            }
            else
            {
                dictUserPasswords.Remove(strUserId);
                iptuserId.Items.Remove(strUserId);
                iptuserId.Text = "";
                iptpassword.Text = "";
                // Rewrites the file, deleting it if this was the last user. It then selects the
                // first remaining ID, which fills that user's password through
                // iptuserId_SelectedIndexChanged.
                this.SerializeObjectToFile();//输出到文件（会自动判
                if (iptuserId.Items.Count > 0)
                {
                    iptuserId.SelectedIndex = 0;
                }
            }
        }

        #region 填充自动保存的下拉列表
        /// <summary>
        /// 初始化填充用户id下拉列表
        /// </summary>
        private void InputRememberFile()
        {
            // With no file there are no remembered users, so the list keeps its designer contents
            // and the map stays empty.
            if (!File.Exists(rememberFilePath))
            {
                return;
            }

            //从文件中读出对象
            dictUserPasswords = DeserializeObjectFromFile() as Dictionary<string, string>;

            #region 更改单例对象中的userConfig的值
            // A bad header, a read error or an empty file all end with an empty map, so later
            // lookups and saves always have a non-null dictionary.
            if (dictUserPasswords == null ||
                dictUserPasswords.Keys.Count == 0)
            {
                dictUserPasswords = new Dictionary<string, string>();
                return;
            }
            #endregion

            //1.
            iptuserId.Items.Clear();
            Int32 _tindex = 0;
            string _tpassword = null;

            //2.
            int _uindex = -1;
            // The default is the last key, in enumeration order, whose value starts with
            // DEFAULT_PREFIX; if there is none, index 0 is used. For example, {a:"x",
            // b:DEFAULT_PREFIX+"y"} selects b and decodes "y".
            foreach (string _tuserid in dictUserPasswords.Keys)
            {
                iptuserId.Items.Add(_tuserid);
                _uindex++;
                string _upassword = dictUserPasswords[_tuserid];
                if (_upassword != null && _upassword.StartsWith(DEFAULT_PREFIX))
                {
                    _tindex = _uindex;
                    _tpassword = DecodePassword(dictUserPasswords[_tuserid]);
                }
                //繼續循環，有可能後面的默認用戶設置被顯式的聲明了 默认_ 不設置
            }

            //3.
            iptuserId.SelectedIndex = _tindex;
            // Setting SelectedIndex above already ran the selection handler. These lines make sure
            // the user box is checked and the default user's decoded password is filled in.
            chkRememberUser.Checked = true;
            if (_tpassword != null && _tpassword.Trim() != "")
            {
                iptpassword.Text = _tpassword;
                chkRememberPassword.Checked = true;
            }
        }
        /// <summary>
        /// 将用户登录ID码输出到文件
        /// </summary>
        private void OutputRememberFile()
        {
            //1.记忆或只默认登录时___将用户id写入记忆dictionary
            bool bt_Remember = this.chkRememberUser.Checked;
            string userId = this.iptuserId.Text.Trim();
            if (bt_Remember && userId != "")
            {
                if (dictUserPasswords == null)
                {
                    dictUserPasswords = new Dictionary<string, string>();
                }
                // The current user's stored value always starts with DEFAULT_PREFIX, which makes
                // this user the default for the next launch.
                string oValue = DEFAULT_PREFIX;
                //2.
                if (chkRememberPassword.Checked)
                {
                    string upassword = this.iptpassword.Text.Trim();
                    // Only the encoded form is stored. A null result adds nothing after the
                    // prefix, leaving just DEFAULT_PREFIX.
                    upassword = Evbeza.Usually.Encode(upassword);
                    oValue = oValue + (upassword == null ? "" : upassword);
                }

                //3.
                if (dictUserPasswords.ContainsKey(userId))
                {
                    dictUserPasswords[userId] = oValue;
                }
                else
                {
                    dictUserPasswords.Add(userId, oValue);
                }
            }
            else
            {
                // With remembering off, or an empty ID, any stored entry for this ID is removed
                // instead.
                if (dictUserPasswords.ContainsKey(userId))
                {
                    dictUserPasswords.Remove(userId);
                }
            }

            //4.只有一个用户时，其强制为默认用户 ___取消除当前选中外的其他默认用户标,可确保n个默认用户登录时最后一个时默认的
            List<string> defaultUsers = new List<string>();
            // Collects the other users still flagged as default, skipping the current ID and any
            // empty values.
            foreach (var _tUserId in dictUserPasswords.Keys)
            {
                if (_tUserId == userId)
                {
                    continue;
                }
                else
                {
                    var _tPassword = dictUserPasswords[_tUserId];
                    if (_tPassword == null ||
                        _tPassword.Trim() == "")
                    {
                        continue;
                    }
                    if (_tPassword.StartsWith(DEFAULT_PREFIX))
                    {
                        defaultUsers.Add(_tUserId);
                    }
                }
            }

            //5.取消除当前选中外的其他默认用户标___清空了再放入（避免因为当前选中的是之前的那个默认用户，默认用户之间形成切换），直接修改原集合 dictUserPasswords[_tUserId]=ovalue 
            int t;
            string key;
            string tValue;
            // Strips the prefix from each collected user, so at most the current user remains a
            // default; for example, DEFAULT_PREFIX+"abc" becomes "abc". The change is applied
            // after the loop because a Dictionary can't be modified while its keys are being
            // enumerated.
            for (t = 0; t < defaultUsers.Count; t++)
            {
                key = defaultUsers[t];
                tValue = dictUserPasswords[key];
                tValue = tValue.Replace(DEFAULT_PREFIX, "");
                dictUserPasswords[key] = tValue;
            }
            defaultUsers = null;

            //6.
            if (!this.SerializeObjectToFile())
            {
                MessageBox.Show("将用户登录配置信息（可序列化对象实例）输出到文件产生异常，请联系管理员！","系统提示");
            }
        }
        #endregion
    }
}
