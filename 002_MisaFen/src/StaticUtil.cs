/*
 * Holds the client's process-wide session state in public static fields that login code fills and
 * many helpers read: the logged-in terminal, project, permissions, current module and
 * administrative-code display settings. Database helpers build SQL text, escaping values through
 * escapeSqlValue, and run it through LHSql. repairMysqlDataTable brings an older local MySQL
 * schema up to date by probing for columns, applying ALTERs or bundled scripts, and then resyncing
 * tables with SoldeTecSync. Dictionary names and alias names come from lazily built Hashtable
 * caches, and server calls go through requestServlet, which returns the sentinel "servletFalse" on
 * failure. Tree building, single sign-on and messaging mostly assemble parameters and delegate to
 * SoldeTec, NetEaseMethod and similar helpers; the rest are stateless utilities for images,
 * Base64, files, processes, XML config, shortcuts, HTML-as-Excel export and administrative-code
 * arithmetic.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;
using MisaFen.entobj;
using MisaFen.Module;
using Solvoria.MainForm;
using Newtonsoft.Json;
using PririRio.sync;
using System.Text;
using System.Management;
using MySql.Data.MySqlClient;
using System.Diagnostics;
using System.Web;
using System.Text.RegularExpressions;
using System.Security.Cryptography;

namespace MisaFen
{
    /// <summary>
    /// Every member is static, so the fields behave as one session shared by the whole process. No
    /// member here locks around them, so callers read and write them without synchronization, and a
    /// field one helper assigns is what every later helper sees.
    /// </summary>
    public class StaticUtil
    {
        /// <summary>
        /// Used only by runEXEWaitForExitWithPrompt and its tick handler. Its Tag carries the
        /// executable path from the first to the second, so a second call before the first tick
        /// fires replaces both the timer and the path.
        /// </summary>
        private static System.Windows.Forms.Timer initTimer;
        public static Form mainForm;
        public static Icon mainIcon; //系统运行时的标志
        public static Bitmap projectLog;//项目日志界面要用到的背景图片
        /// <summary>
        /// Registration code of this machine. syncPower sends it URL-encoded as the imei parameter,
        /// and getLhEarthKey returns "" while it is null and otherwise appends it to today's date
        /// before encrypting.
        /// </summary>
        public static string regcode;
        public static string[] startArgs;//启动参数，用于单点登录
        /// <summary>
        /// Its machineID must equal Evbeza.Usually.Encode of softID followed by dataADCD, or
        /// getLhEarthKey returns an empty key.
        /// </summary>
        public static LHSystemset lhsystemset;//总配置信息
        public static LHGpsInfo lhmachine; //机器信息
        /// <summary>
        /// Read without a null check by saveOrUpdateDict, getLhLoginUserByProjectID and
        /// getSingleLoginObjFromModule, so those may only run after login has assigned it.
        /// </summary>
        public static LHGpsInfo lhgpsInfo; //登录人员信息
        public static LHGpsPower lhgpsPowner; //登录人的权限信息
        public static List<LHRole> lhrolelist; //全局变量角色列表
        public static List<LHGroup> lhgrouplist;//全局变量组织机构列表
        public static List<LHGpsInfoAndPower> lhterminallist; //全局变量终端列表
        public static LHGroup currentUnit; //全局变量，当前组织机构
        /// <summary>
        /// Supplies serverForPower, serverForInstall, exePath, dbtype and projectType to the
        /// server, relogin, upload and earth-key helpers; several of them dereference it directly,
        /// so it must be set before they are called.
        /// </summary>
        public static LHProject lhproject; //全局变量，当前项目
        /// <summary>
        /// Its modulesPower text is a JSON array of key/value pairs keyed by module id, parsed on
        /// each call by getModulePowerByModuleId.
        /// </summary>
        public static LHPower lhpower; //登录人对应项目的权限信息
        public static LHModule lhmodule;//获取主程序的配置信息，不同项目里的主程序，可以有不同的配置信息
        /// <summary>
        /// getModulePower() without an argument reads this field's moduleId and shows a message
        /// when it is null.
        /// </summary>
        public static LHModule currentModule;//主界面的模块样式类，
        /// <summary>
        /// Filled lazily from the server by getLhLoginByProjectID and kept for the rest of the
        /// session. It stays null when the download fails, so the next lookup tries the server
        /// again.
        /// </summary>
        public static List<LHLogin> lhloginlist;//单点登录的列表
        /// <summary>
        /// Filled lazily by getLhLoginUserByProjectID for the logged-in gpsId; like lhloginlist it
        /// stays null after a failed download so a later call retries.
        /// </summary>
        public static List<LHLoginUser> lhloginuserlist;//单点登录的用户列表
        public static string dbBaseConnectString;
        public static string dbRealConnectString;
        public static string DBservicesNameForMysql;
        public static string DBservicesNameForPostGis;
        public static List<ListObject> databaseList;//数据库列表，用于登录界面选择不同的数据库
        public static string currentUserID;
        public static string currentUserName;
        public static string currentUserType;
        public static string currentUserPassword;
        public const string ROLE_CODE_SYSTEMMANAGER = "SYSTEM_MANAGER";
        public static ImageList treeImageList;

        /// <summary>
        /// When blank, isNetwork fills it from the host part of lhproject.serverForPower, or a
        /// built-in default address when that is missing, and then reuses it for every later ping.
        /// </summary>
        public static string serverPowerIP;//龙慧服务器的IP地址
        public static ILHGisInterFace ilhgisInterface;//主界面GIS的实例
        public static Hashtable gpsCountList;

        /// <summary>
        /// Shared by downFile and downFileAndRun. clientPath is the local file
        /// client_DownloadFileCompleted later starts, so it always holds the target of the most
        /// recent call.
        /// </summary>
        private static WebClient myWebClient;
        private static string clientPath;
        public static string[] terminalList = new string[] { "手机", "电脑", "网络帐号", "视频监控", "监测站", "对讲机", "座机", "视频会议终端","无人机","航站飞机"};
        /// <summary>
        /// Current project id. It is the default projectId for the dictionary, tree and terminal
        /// helpers and is stamped onto saved dictionary rows.
        /// </summary>
        public static string softID = "";
        /// <summary>
        /// getTreeViewShowControl falls back to this code when a caller passes no adcd, and the
        /// legacy tree helpers always pass it.
        /// </summary>
        public static string ADCD = "";//登录人员所属的行政区划代码
        /// <summary>
        /// Read by getLhEarthKey, where it is part of the encoded machine check, and by
        /// updatePostGisDataFile, which sends its trimmed prefix.
        /// </summary>
        public static string dataADCD = "";//登录人员对应的数据代码
        public static int ADCDLevel = 0;//登录人员区划级别
        /// <summary>
        /// Built by createDictHashTable and keyed by projectId, dictKey and dictValue concatenated
        /// with no separator. It is null until first use and getDictNameByValue never rebuilds it
        /// on its own afterwards.
        /// </summary>
        private static Hashtable dictHashTable; //字典表缓存对象

        public static string adcdName = ""; //行政区划名称
        public static string unit = ""; //机构名称
        public static string currentVersion = "";
        public static string loginUserNameList = "";

        /// <summary>
        /// Alias cache keyed by adcd, or by groupId for rows whose adcd is "-1". The watermark
        /// below is the newest modifytm loaded; it starts empty so the first query compares every
        /// row against "" and takes them all.
        /// </summary>
        private static Hashtable lhalistList;//缓存lhalias的列表对象
        private static string lhalistListModitytm = "";//lhalias缓存的最后修改时间

        /// <summary>
        /// When non-blank, getLhEarthKey appends it after an '@' into the text it encrypts.
        /// </summary>
        public static string adcdEarthShowSet;
        public static Image adcdSetLogoImage;
        public static string adcdSetLoginTitle;
        public static bool adcdSetUnitShowFlg;
        public static string adcdSetUnitName;
        public static Image adcdSetUnitImage;
        public static string adcdSetProjectTitle;
        public static string adcdSetProjectTitleAttach;
        public static string adcdAppTitle;
        public static bool adcdSetSupportUnitShowFlg;
        public static string adcdSetSupportUnitName;
        public static Image adcdSetSupportUnitImage;
        public static bool adcdSetLHFeedbackShowFlg;
        public static bool adcdSetQJFlg = false;

        /// <summary>
        /// Win32 region and window-message imports. Handles are declared as int rather than IntPtr,
        /// so the int returned by CreateRoundRectRgn is passed straight to SetWindowRgn. Once
        /// SetWindowRgn succeeds the window owns that region, so only a region that was not handed
        /// over should be released with DeleteObject.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "CreateRoundRectRgn")]
        public static extern int CreateRoundRectRgn(int x1, int y1, int x2, int y2, int x3, int y3);
        [DllImport("user32.dll", EntryPoint = "SetWindowRgn")]
        public static extern int SetWindowRgn(IntPtr hwnd, int hRgn, bool bRedraw);
        [DllImport("gdi32.dll", EntryPoint = "DeleteObject", CharSet = CharSet.Ansi)]
        public static extern int DeleteObject(int hObject);
        /// <summary>
        /// ReleaseCapture drops this thread's mouse capture and SendMessage delivers a message
        /// synchronously to the given window; both are bare exports with no wrapping or error
        /// handling here.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "ReleaseCapture")]
        public static extern bool ReleaseCapture();
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern bool SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);

        /// <summary>
        /// 对拼接到SQL语句中的字符串值进行转义
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string escapeSqlValue(string value)
        {
            // Doubles backslashes and single quotes so the value can sit inside a single-quoted
            // MySQL literal: a\b'c becomes a\\b''c, which MySQL reads back as the original text. A
            // null value comes back as null, and C# string concatenation then renders it as
            // nothing, giving ''.
            if (value == null)
            {
                return null;
            }
            return value.Replace("\\", "\\\\").Replace("'", "''");
        }

        #region 龙慧的http请求相关方式

        public static void repairMysqlDataTable()
        {
              // Each block probes one column with a count query and treats a null result as the
              // table or column being absent, then creates it from a script under the startup sql
              // folder or adds columns with ALTER. The probed column is one the block itself
              // creates, so after a successful run the probe finds it and the block is skipped on
              // later starts. Statement results are not checked, and the blocks run in this fixed
              // order.
              string sql = "select count(adcd) adcd from lhalias";
              object obj = LHSql.GetSingleValue(sql);
              if (obj == null)
              {
                  string filePath = Application.StartupPath + "\\sql\\lhalias.sql";
                  LHSql.ExecuteSqlFile(filePath);
                  // Outside the lhpower project, alias rows the script loaded for other projects
                  // are deleted so only softID's rows remain before the sync.
                  if (softID != null && !softID.Equals("lhpower"))
                  {
                      sql = "delete from lhalias where projectid <> '"+softID+"'";
                      LHSql.ExecuteNoneResult(sql);
                  }
                  // The Lhalias sync index row is given its composite key adcd,groupId,projectId,
                  // a fixed early modifytm and a batch size of 1000 before syncSysTable is called
                  // for that table.
                  sql = "update lhsyncindex set pkey='adcd,groupId,projectId',modifytm='2010-05-10 16:43:10.225',oncecount='1000' where tableName='Lhalias'";
                  LHSql.ExecuteNoneResult(sql);

                  SoldeTecSync lcSync = new SoldeTecSync();
                  lcSync.syncSysTable("Lhalias", false);
                  
              }

              // A missing lhlog.gpsID means lhlog is created from lhlog.sql; lhloginlog is dropped
              // in the same step.
              sql = "select count(gpsID) count from lhlog";
              obj = LHSql.GetSingleValue(sql);
              if (obj == null)
              {
                  string filePath = Application.StartupPath + "\\sql\\lhlog.sql";
                  LHSql.ExecuteSqlFile(filePath);
                  sql = "drop table lhloginlog";
                  LHSql.ExecuteNoneResult(sql);
              }
              // Older lhlog tables that lack ownerPhone get the remaining columns one ALTER at a
              // time. ownerPhone is added last, so if an earlier ALTER stops the run the probe
              // still fires on the next start.
              sql = "select count(ownerPhone) count from lhlog";
              obj = LHSql.GetSingleValue(sql);
              if (obj == null)
              {
                  sql = "ALTER table lhlog add writetm varchar(23)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER table lhlog add workFor varchar(20)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER table lhlog add remark varchar(20)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER table lhlog add battery varchar(20)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER table lhlog add netState varchar(20)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER table lhlog add phoneState varchar(20)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER table lhlog add gpstype varchar(20)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER table lhlog add ver varchar(20)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER table lhlog add filePath varchar(200)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER table lhlog add owner varchar(50)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER table lhlog add ownerPhone varchar(20)";
                  LHSql.ExecuteNoneResult(sql);

                  sql = "drop table lhloginlog";
                  LHSql.ExecuteNoneResult(sql);
              }
              // After the four lhmodule columns are added, the Lhmodule row in lhsyncindex is
              // given a fixed early modifytm, the same kind of reset used for the other resynced
              // tables.
              sql = "select count(singleLoginPID) count from lhmodule";
              obj = LHSql.GetSingleValue(sql);
              if (obj == null)
              {
                  sql = "ALTER table lhmodule add projectID varchar(100)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER table lhmodule add contractFlg int(2)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER table lhmodule add contractWidth int(5)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER table lhmodule add singleLoginPID varchar(100)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "update lhsyncindex set modifytm='2010-01-01 00:00:00.000' where tableName='Lhmodule'";
                  LHSql.ExecuteNoneResult(sql);
              }
              // The lhsource probe also widens lhmodule.dllName to 500 characters, since both
              // changes are gated on the same missing column.
              sql = "select count(projectID) count from lhsource";
              obj = LHSql.GetSingleValue(sql);
              if (obj == null)
              {
                  sql = "ALTER table lhsource add projectID varchar(100)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER table lhmodule modify column dllName varchar(500)";
                  LHSql.ExecuteNoneResult(sql);
              }
              // Roles gain roleCode and projectID and lose projectType, and then every existing
              // role row is assigned to the current softID.
              sql = "select count(roleCode) count from lhrole";
              obj = LHSql.GetSingleValue(sql);
              if (obj == null)
              {
                  sql = "ALTER table lhrole add roleCode varchar(50)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER table lhrole add projectID varchar(100)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER table lhrole drop column projectType";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "update lhrole set projectId='" + softID + "'";
                  LHSql.ExecuteNoneResult(sql);
              }
              sql = "select count(paramKey) count from datasynparams";
              obj = LHSql.GetSingleValue(sql);
              if (obj == null)
              {
                  string filePath = Application.StartupPath + "\\sql\\datasyn.sql";
                  LHSql.ExecuteSqlFile(filePath);                  
              }
              // One probe on gpswarn.height gates the same seven columns being added to gpsreal,
              // gpswarn, gpsmedia and gpsmuti. If gpswarn already has height, none of the four
              // tables is altered.
              sql = "select count(height) count from gpswarn";
              obj = LHSql.GetSingleValue(sql);
              if (obj == null)
              {
                  sql = "ALTER TABLE gpsreal add COLUMN battery int";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER TABLE gpsreal add COLUMN netState\tvarchar(10)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER TABLE gpsreal add COLUMN gpstype\tvarchar(10)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER TABLE gpsreal add COLUMN phoneState\tvarchar(10)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER TABLE gpsreal add COLUMN ver\tvarchar(10)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER TABLE gpsreal add COLUMN height\tdecimal(13)";
                  LHSql.ExecuteNoneResult(sql);  
                  sql = "ALTER TABLE gpsreal add COLUMN roleID\tvarchar(100)";
                  LHSql.ExecuteNoneResult(sql);  
                  
                  sql = "ALTER TABLE gpswarn add COLUMN battery int";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER TABLE gpswarn add COLUMN netState varchar(10)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER TABLE gpswarn add COLUMN gpstype\tvarchar(10)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER TABLE gpswarn add COLUMN phoneState varchar(10)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER TABLE gpswarn add COLUMN ver\tvarchar(10)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER TABLE gpswarn add COLUMN height\tdecimal(13)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER TABLE gpswarn add COLUMN roleID\tvarchar(100)";
                  LHSql.ExecuteNoneResult(sql);

                  sql = "ALTER TABLE gpsmedia add COLUMN battery int";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER TABLE gpsmedia add COLUMN netState varchar(10)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER TABLE gpsmedia add COLUMN gpstype\tvarchar(10)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER TABLE gpsmedia add COLUMN phoneState varchar(10)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER TABLE gpsmedia add COLUMN ver\tvarchar(10)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER TABLE gpsmedia add COLUMN height\tdecimal(13)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER TABLE gpsmedia add COLUMN roleID\tvarchar(100)";
                  LHSql.ExecuteNoneResult(sql);

                  sql = "ALTER TABLE gpsmuti add COLUMN battery int";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER TABLE gpsmuti add COLUMN netState varchar(10)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER TABLE gpsmuti add COLUMN gpstype\tvarchar(10)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER TABLE gpsmuti add COLUMN phoneState varchar(10)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER TABLE gpsmuti add COLUMN ver\tvarchar(10)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER TABLE gpsmuti add COLUMN height\tdecimal(13)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER TABLE gpsmuti add COLUMN roleID\tvarchar(100)";
                  LHSql.ExecuteNoneResult(sql); 
              }
              // Audit columns modifyUserID and modifyUserName are added to each system table, all
              // gated on lhadcd.modifyUserID; lhrolelinkgroup is dropped in the same pass.
              sql = "select count(modifyUserID) modifyUserID from lhadcd";
              obj = LHSql.GetSingleValue(sql);
              if (obj == null)
              {
                  sql = "ALTER table lhadcd add modifyUserID varchar(10)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER table lhadcd add modifyUserName varchar(50)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER table lhalias add modifyUserID varchar(10)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER table lhalias add modifyUserName varchar(50)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER table lhgpsinfo add modifyUserID varchar(10)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER table lhgpsinfo add modifyUserName varchar(50)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER table lhgpspower add modifyUserID varchar(10)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER table lhgpspower add modifyUserName varchar(50)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER table lhgroup add modifyUserID varchar(10)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER table lhgroup add modifyUserName varchar(50)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER table lhmodule add modifyUserID varchar(10)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER table lhmodule add modifyUserName varchar(50)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER table lhplugin add modifyUserID varchar(10)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER table lhplugin add modifyUserName varchar(50)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER table lhpower add modifyUserID varchar(10)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER table lhpower add modifyUserName varchar(50)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER table lhrole add modifyUserID varchar(10)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER table lhrole add modifyUserName varchar(50)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER table lhrole add modifyUserID varchar(10)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER table lhrole add modifyUserName varchar(50)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "drop table lhrolelinkgroup";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER table lhsoftver add modifyUserID varchar(10)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER table lhsoftver add modifyUserName varchar(50)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER table lhsoftveradcd add modifyUserID varchar(10)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER table lhsoftveradcd add modifyUserName varchar(50)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER table lhsource add modifyUserID varchar(10)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER table lhsource add modifyUserName varchar(50)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER table lhstyle add modifyUserID varchar(10)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER table lhstyle add modifyUserName varchar(50)";
                  LHSql.ExecuteNoneResult(sql);
              }
              sql = "select count(module) count from statestab";
              obj = LHSql.GetSingleValue(sql);
              if (obj == null)
              {
                  string filePath = Application.StartupPath + "\\sql\\statestab.sql";
                  LHSql.ExecuteSqlFile(filePath);
              }
              // Unlike the blocks around it, this delete runs on every call, so the
              // Lhrolelinkgroup sync entry stays removed even on an up-to-date schema.
              sql = "delete from lhsyncindex where tableName='Lhrolelinkgroup'";
              LHSql.ExecuteNoneResult(sql);
              // A newly created lhdict table also gets its lhsyncindex row, keyed by dictId with a
              // batch size of 100, before syncSysTable is called for Lhdict.
              sql = "select count(dictID) count from lhdict";
              obj = LHSql.GetSingleValue(sql);
              if (obj == null)
              {
                  string filePath = Application.StartupPath + "\\sql\\lhdict.sql";
                  LHSql.ExecuteSqlFile(filePath);
                  sql = "insert lhsyncindex (`tableName`,`sort`,`syncIndex`,`remark`,`pkey`,`oncecount`,`modifytm`) values ('Lhdict','1','0','','dictId','100','2016-01-01 00:00:00.000')";
                  LHSql.ExecuteNoneResult(sql);
                  SoldeTecSync lcSync = new SoldeTecSync();
                  lcSync.syncSysTable("Lhdict", true);
              }
              // The probe uses s10, the last lhgpsinfo column added below, so a run interrupted
              // partway through repeats the whole block on the next start.
              sql = "select count(s10) countlat from lhgpsinfo";
              obj = LHSql.GetSingleValue(sql);
              if (obj == null)
              {
                  sql = "ALTER table lhgpsinfo add lat varchar(100)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER table lhgpsinfo add lon varchar(100)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER table lhgpsinfo add height varchar(100)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER table lhgpsinfo add tag longtext";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER table lhgpsinfo add headImg longtext";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER table lhgpsinfo add sex int(1)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER table lhgpsinfo add idnumber varchar(30)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER table lhgpsinfo add birthday varchar(30)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER table lhgpsinfo add modifytm varchar(30)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER table lhgpsinfo add modifyUserID varchar(10)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER table lhgpsinfo add modifyUserName varchar(50)";
                  LHSql.ExecuteNoneResult(sql); 
                  sql = "ALTER table lhgpsinfo add whcd int(1)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER table lhgpsinfo add zzmm int(1)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER table lhgpsinfo add mz varchar(10)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER table lhgpsinfo add jg varchar(100)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER table lhgpsinfo add dz varchar(100)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER table lhgpsinfo add zc varchar(20)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER table lhgpsinfo add hyzk int(1)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER table lhgpsinfo add phoneNo varchar(20)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER table lhgpsinfo add email varchar(50)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER table lhgpsinfo add wx varchar(20)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER table lhgpsinfo add qq varchar(20)";
                  LHSql.ExecuteNoneResult(sql);
                  

                  sql = "ALTER table lhgpsinfo add s1 varchar(100)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER table lhgpsinfo add s2 varchar(100)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER table lhgpsinfo add s3 varchar(100)";
                  LHSql.ExecuteNoneResult(sql);

                  sql = "ALTER table lhgpsinfo add s4 varchar(100)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER table lhgpsinfo add s5 varchar(100)";
                  LHSql.ExecuteNoneResult(sql);

                  sql = "ALTER table lhgpsinfo add s6 varchar(100)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER table lhgpsinfo add s7 varchar(100)";
                  LHSql.ExecuteNoneResult(sql);

                  sql = "ALTER table lhgpsinfo add s8 varchar(100)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER table lhgpsinfo add s9 varchar(100)";
                  LHSql.ExecuteNoneResult(sql);

                  sql = "ALTER table lhgpsinfo add s10 varchar(100)";
                  LHSql.ExecuteNoneResult(sql);
              }
              // After lhgroup gains pmid, unitCode and s1 to s10, Lhgroup is synced through the
              // overload that takes an explicit start time text.
              sql = "select count(pmid) counts10 from lhgroup";
              obj = LHSql.GetSingleValue(sql);
              if (obj == null)
              {
                  sql = "ALTER table lhgroup add pmid varchar(100)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER table lhgroup add unitCode varchar(100)";
                  LHSql.ExecuteNoneResult(sql);


                  sql = "ALTER table lhgroup add s1 varchar(100)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER table lhgroup add s2 varchar(100)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER table lhgroup add s3 varchar(100)";
                  LHSql.ExecuteNoneResult(sql);

                  sql = "ALTER table lhgroup add s4 varchar(100)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER table lhgroup add s5 varchar(100)";
                  LHSql.ExecuteNoneResult(sql);

                  sql = "ALTER table lhgroup add s6 varchar(100)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER table lhgroup add s7 varchar(100)";
                  LHSql.ExecuteNoneResult(sql);

                  sql = "ALTER table lhgroup add s8 varchar(100)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER table lhgroup add s9 varchar(100)";
                  LHSql.ExecuteNoneResult(sql);

                  sql = "ALTER table lhgroup add s10 varchar(100)";
                  LHSql.ExecuteNoneResult(sql);

                  SoldeTecSync lcSync = new SoldeTecSync();
                  lcSync.syncSysTable("Lhgroup", "2017-08-26 00:00:00");
              }
              // A new lhchinese table is registered for sync with the four-part key
              // projectId,tablesName,fieldsName,datasType before the first Lhchinese sync.
              sql = "select count(isPasswords) count from lhchinese";
              obj = LHSql.GetSingleValue(sql);
              if (obj == null)
              {
                  string filePath = Application.StartupPath + "\\sql\\lhchinese.sql";
                  LHSql.ExecuteSqlFile(filePath);
                  sql = "insert lhsyncindex (`tableName`,`sort`,`syncIndex`,`remark`,`pkey`,`oncecount`,`modifytm`) values ('Lhchinese','1','0','','projectId,tablesName,fieldsName,datasType','100','2016-01-01 00:00:00.000')";
                  LHSql.ExecuteNoneResult(sql);
                  SoldeTecSync lcSync = new SoldeTecSync();
                  lcSync.syncSysTable("Lhchinese", true);
              }
              // lhgpspower gains the terminal list and the message token, account and name
              // columns, and Lhgpspower is then synced from a fixed start time.
              sql = "select count(terminalList) counts from lhgpspower";
              obj = LHSql.GetSingleValue(sql);
              if (obj == null)
              {
                  sql = "ALTER table lhgpspower add terminalList varchar(255)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER table lhgpspower add msgToken varchar(255)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER table lhgpspower add msgAccid varchar(255)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER table lhgpspower add msgName varchar(50)";
                  LHSql.ExecuteNoneResult(sql);
                  SoldeTecSync lcSync = new SoldeTecSync();
                  lcSync.syncSysTable("Lhgpspower", "2017-07-20 00:00:00");
              }

            // A missing lhpower.modulesPower recreates lhpower from its script and resets its sync
            // key to projectId,appId,roleId,adcd with an early timestamp before resyncing.
            sql = "select count(modulesPower) count from lhpower";
              obj = LHSql.GetSingleValue(sql);
              if (obj == null)
              {
                  string filePath = Application.StartupPath + "\\sql\\lhpower.sql";
                  LHSql.ExecuteSqlFile(filePath);                  
                  sql = "update lhsyncindex set modifytm='2010-01-01 00:00:00.000',pkey='projectId,appId,roleId,adcd' where tableName='Lhpower'";
                  LHSql.ExecuteNoneResult(sql);
                  SoldeTecSync lcSync = new SoldeTecSync();
                  lcSync.syncSysTable("Lhpower", true);
              } 
              // A missing lhmessage.sendId creates lhmessage from its script; the sync that
              // follows is for the Lhproject table, not Lhmessage.
              sql = "select count(sendId) counts from lhmessage";
              obj = LHSql.GetSingleValue(sql);
              if (obj == null)
              {
                  string filePath = Application.StartupPath + "\\sql\\lhmessage.sql";
                  LHSql.ExecuteSqlFile(filePath);
                  SoldeTecSync lcSync = new SoldeTecSync();
                  lcSync.syncSysTable("Lhproject", "2017-07-20 00:00:00");
              }
              // messageIndex and messageState are checked separately from sendId, so a table
              // created earlier without them still receives both columns.
              sql = "select count(messageIndex) counts from lhmessage";
              obj = LHSql.GetSingleValue(sql);
              if (obj == null)
              {
                  sql = "ALTER table lhmessage add messageIndex int(10)";
                  LHSql.ExecuteNoneResult(sql);
                  sql = "ALTER table lhmessage add messageState varchar(2)";
                  LHSql.ExecuteNoneResult(sql);
              }
              // lhusertree is registered for sync with the six-part key
              // adcd,groupID,parentID,setAdcd,projectID,dictValue.
              sql = "select count(setAdcd) counts from lhusertree";
              obj = LHSql.GetSingleValue(sql);
              if (obj == null)
              {
                  string filePath = Application.StartupPath + "\\sql\\lhusertree.sql";
                  LHSql.ExecuteSqlFile(filePath);
                  sql = "insert lhsyncindex (`tableName`,`sort`,`syncIndex`,`remark`,`pkey`,`oncecount`,`modifytm`) values ('Lhusertree','1','0','','adcd,groupID,parentID,setAdcd,projectID,dictValue','100','2016-01-01 00:00:00.000')";
                  LHSql.ExecuteNoneResult(sql);
                  SoldeTecSync lcSync = new SoldeTecSync();
                  lcSync.syncSysTable("Lhusertree", true);
              }
              LHLog.WriteLine("4、修复数据库完毕");
        }
        /// <summary>
        /// 用Base64反解密字符串
        /// </summary>
        /// <param name="pStr"></param>
        /// <returns></returns>
        public static string getStringFromBase64(string pStr)
        {
            // Null or empty input gives "" instead of an exception, but text that is not valid
            // Base64 still throws FormatException to the caller. The bytes are read as UTF-8,
            // which makes this the inverse of getBase64FromString.
            if (pStr == null || pStr.Length == 0)
            {
                return "";
            }
            var outputb = Convert.FromBase64String(pStr);
            string orgStr = Encoding.UTF8.GetString(outputb);
            return orgStr;
        }
        /// <summary>
        /// 用Base64加密字符串
        /// </summary>
        /// <param name="pStr"></param>
        /// <returns></returns>
        public static string getBase64FromString(string pStr)
        {
            // Encodes the UTF-8 bytes: "ab" becomes 0x61 0x62 and returns "YWI=". Null and empty
            // both give "".
            if (pStr == null || pStr.Length == 0)
            {
                return "";
            }
            byte[] bytes = Encoding.UTF8.GetBytes(pStr);
            return Convert.ToBase64String(bytes);
        }
        /// <summary>
        /// 从文件路径读取图片
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static Image getImageFromFilePath(string path)
        {
            // Any failure, such as a missing file, a locked file or data GDI+ cannot read, returns
            // null instead of throwing.
            try
            {
                using (FileStream file = new FileStream(path, FileMode.Open, FileAccess.Read))
                {
                    // The image keeps reading its stream, so it gets a copy that stays open.
                    MemoryStream memory = new MemoryStream();
                    file.CopyTo(memory);
                    Image img = Image.FromStream(memory);
                    file.Close();
                    return img;
                } 
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// image转Base64
        /// </summary>
        public static string ImageToBase64String(Image image)
        {
            // The image is always re-encoded as PNG whatever its source format. On any failure,
            // including a null image, the user sees a message box and "" is returned.
            try
            {
                MemoryStream ms = new MemoryStream();
                image.Save(ms, ImageFormat.Png);
                // The buffer is sized from ms.Length and read after rewinding to position 0, so it
                // holds exactly the bytes Save wrote.
                Byte[] bytes = new byte[ms.Length];
                ms.Position = 0;
                ms.Read(bytes, 0, (int)ms.Length);
                ms.Close();
                return Convert.ToBase64String(bytes);
            }
            catch (Exception)
            {
                MessageBox.Show("图片不是正确的PNG图片，请检查！", "系统提示");
                return "";
            }
        }
        /// <summary>
        /// 获得行政区划treeImageListIndex的索引值
        /// </summary>
        /// <param name="instanceType"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static int getAdcdTreeImageIndex(int instanceType,int value)
        {
            // Non-zero instance types shift the index by 7: value 2 with instanceType 1 gives 9,
            // and with instanceType 0 gives 2.
            if (instanceType == 0)
            {
                return value;
            }
            else
            {
                return value+7;
            }
        }

        /// <summary>
        /// 把Jpg图片转换成base64字符串
        /// </summary>
        /// <param name="Imagefilename"></param>
        /// <returns></returns>
        public static string GetBase64StringFromFile(string Imagefilename)
        {
            // The file is loaded as a Bitmap and re-saved as JPEG, so any format GDI+ can open is
            // accepted and converted, losing transparency because JPEG has no alpha. Only files
            // that cannot be opened or encoded reach the message box.
            try
            {
                Bitmap bmp = new Bitmap(Imagefilename);
                MemoryStream ms = new MemoryStream();
                bmp.Save(ms, ImageFormat.Jpeg);
                Byte[] bytes = new byte[ms.Length];
                ms.Position = 0;
                ms.Read(bytes, 0, (int)ms.Length);
                ms.Close();
                return Convert.ToBase64String(bytes);
            }
            catch (Exception ex)
            {
                MessageBox.Show("图片不是正确的Jpg图片，请检查！错误信息：" + ex.Message, "系统提示");
                return "";
            }
        }
        /// <summary>
        /// 执行mysql语句，用;作为语句的终止
        /// </summary>
        /// <param name="varFileName"></param>
        /// <param name="Conn"></param>
        /// <returns></returns>
        private static bool ExecuteSqlFile(string varFileName, string Conn)
        {
            try
            {
                using (StreamReader sr = new StreamReader(varFileName, System.Text.Encoding.GetEncoding("utf-8")))
                {
                    MySqlCommand MyCommand;
                    MySqlConnection DBConn = new MySqlConnection(Conn); //这里创建了连接
                    DBConn.Open();
                    try
                    {
                        string allLine = "";
                        string line;
                        while (true)
                        {
                            if (allLine.EndsWith(";"))
                                allLine = "";
                            line = sr.ReadLine(); //读入每行
                            if (line == null)
                                break;
                            // Only trailing whitespace is trimmed and lines are appended with no
                            // separator, so a statement split over several lines depends on
                            // leading whitespace in its continuation lines to keep words apart.
                            line = line.TrimEnd();
                            if (line == "")
                                continue;
                            if (line.StartsWith("--"))
                                continue; //跳过注释
                            allLine += line;
                            if (allLine.EndsWith(";")) //如果行以;结尾开始执行语句
                            {
                                if (allLine.StartsWith("/*!"))
                                    continue; //跳过注释				
                                MyCommand = new MySqlCommand(allLine, DBConn);
                                MyCommand.ExecuteNonQuery();
                            }
                        }
                    }
                    finally
                    {
                        // The connection is closed even when a statement throws; the exception
                        // then reaches the outer catch and the method returns false.
                        DBConn.Close();
                    }
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        #endregion //龙慧的http请求相关方式End
        #region 龙慧字典表的获取
        /// <summary>
        /// 从字典表对象初始化具体的list，此方法结果将所有对应key的字典表信息查询出来
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static List<LHDict> getDictListByKey(string projectId, string key)
        {
            // Two queries: the first finds the root row whose dictkey matches, taking the first by
            // sort, and its dictId becomes the parentid of the second, which loads the non-deleted
            // children in sort order. The root lookup does not filter on delFlg. No root gives
            // null, while a root without children gives an empty list, so callers must handle
            // both.
            string sql = "select dictId from lhdict where dictkey='" + escapeSqlValue(key) + "' and projectid='" + escapeSqlValue(projectId) + "' order by sort";
            object value = LHSql.GetSingleValue(sql);
            if (value == null || value.ToString().Length == 0)
            {
                return null;
            }
            string parentid = value.ToString();
            List<LHDict> listAll = new List<LHDict>();
            sql = "select * from lhdict where parentid='" + escapeSqlValue(parentid) + "' and projectid='" + escapeSqlValue(projectId) + "' and delFlg='0' order by sort";
            DataTable dtAll = LHSql.GetDataTable(sql);
            if (dtAll != null && dtAll.Rows.Count > 0)
            {
                LHDict lhdict;
                foreach (DataRow dr in dtAll.Rows)
                {
                    lhdict = new LHDict();
                    // instanceObjFromRow fills the LHDict it is given and returns that same
                    // instance, so the cast reflects the object passed in.
                    lhdict = (LHDict)instanceObjFromRow(lhdict, dr);
                    listAll.Add(lhdict);
                }
            }

            return listAll;
        }
        /// <summary>
        /// 获得系统主界面关联的字典表信息
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static List<LHDict> getDictListByKey(string key)
        {
            // Uses softID as the project, so it only sees dictionaries of the running project.
            return getDictListByKey(StaticUtil.softID,key);
        }
        /// <summary>
        /// 从字典表对象初始化树形结构，此方法根据以key，projectId查找出的第一个字典表实体对象进行查询，如果查找第二个这样的对象，需要使用getDictNameByKey来获得值
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static TreeNode getDictListTreeByKey(string projectId,string key)
        {
            // Only the first non-deleted root, by sort, becomes the tree root, and null comes back
            // when there is none. Its descendants are added by getSunForDict, one query per node.
            string sql = "select * from lhdict where dictkey='" + escapeSqlValue(key) + "' and projectid='" + escapeSqlValue(projectId) + "' and delFlg='0' order by sort";
            DataTable dtAll = LHSql.GetDataTable(sql);
            if (dtAll == null || dtAll.Rows.Count == 0)
            {
                return null;
            }
            DataRow dr = dtAll.Rows[0];
            LHDict lhdict = new LHDict();
            lhdict = (LHDict)instanceObjFromRow(lhdict, dr);
            // Name must hold dictId, because getSunForDict reads root.Name as the parentid of the
            // next level; Tag keeps the full LHDict for callers.
            TreeNode root = new TreeNode();
            root.Name = lhdict.dictId;
            root.Text = lhdict.dictName;
            root.Tag = lhdict;
            getSunForDict(root, projectId);
            return root;
        }
        /// <summary>
        /// 用于构成树
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static TreeNode getDictListTreeByKey(string key)
        {
            return getDictListTreeByKey(StaticUtil.softID,key);
        }
        /// <summary>
        /// 获得子节点，给树构造方法使用
        /// </summary>
        /// <param name="root"></param>
        private static void getSunForDict(TreeNode root, string projectId)
        {
            // Each child is recursed into before it is attached, so the subtree is built depth
            // first with one query per node. The parentid links must form a tree, since a row that
            // is its own ancestor would recurse without end.
            string sql = "select * from lhdict where parentid='" + escapeSqlValue(root.Name) + "' and projectid='" + escapeSqlValue(projectId) + "' and delFlg='0' order by sort";
            DataTable dtAll = LHSql.GetDataTable(sql);
            if (dtAll == null || dtAll.Rows.Count == 0)
            {
                return;
            }
            List<LHDict> listAll = new List<LHDict>();
            LHDict lhdict;
            TreeNode node;
            foreach (DataRow dr in dtAll.Rows)
            {
                lhdict = new LHDict();
                lhdict = (LHDict)instanceObjFromRow(lhdict, dr);
                node = new TreeNode();
                node.Name = lhdict.dictId;
                node.Text = lhdict.dictName;
                node.Tag = lhdict;
                getSunForDict(node, projectId);
                root.Nodes.Add(node);
            }
        }
        /// <summary>
        /// 通过项目值键值和字典表的值对字典映射关系获取字典表的显示内容
        /// </summary>
        /// <param name="projectId"></param>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string getDictNameByValue(string projectId, string key, string value)
        {
            // The cache is built on first use only; rows saved afterwards are not seen until
            // createDictHashTable runs again. Example: projectId "p1", key "sex" and value "1"
            // look up "p1sex1" and return that child's dictName, or "" when absent.
            if (dictHashTable == null)
            {
                createDictHashTable();
            }
            string hashKey = projectId + key + value;
            if (dictHashTable.ContainsKey(hashKey))
            {
                return dictHashTable[hashKey].ToString();
            }
            else
            {
                return "";
            }

        }
        /// <summary>
        /// 用于系统主界面获得字典表对应关系
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string getDictNameByValue(string key, string value)
        {
            return getDictNameByValue(StaticUtil.softID,key, value);
        }
        /// <summary>
        /// 保存或更新字典表信息
        /// </summary>
        /// <param name="lhdict"></param>
        /// <returns></returns>
        public static LHDict saveOrUpdateDict(LHDict lhdict, string key)
        { 
            // The parent is found by key under softID. A missing parent, failed validation and a
            // failed server save each show a message and return null. The row goes to the server
            // first, and only the id it returns is written to the local lhdict table keyed by
            // dictId; the getDictNameByValue cache is not updated here.
            try
            {
                string sql = "select dictId from lhdict where dictkey='" + escapeSqlValue(key) + "' and projectid='" + escapeSqlValue(StaticUtil.softID) + "' and delFlg='0' order by sort";
                object value = LHSql.GetSingleValue(sql);
                if (value == null || value.ToString().Length == 0)
                {
                    MessageBox.Show("在字典表里没有找到key为【" + key + "】的记录，请先从字典表管理模块进行添加。");
                    return null;
                }
                if (lhdict == null)
                {
                    MessageBox.Show("保存失败，需要保存的对象为空。");
                    return null;
                }
                if (string.IsNullOrWhiteSpace(lhdict.dictName))
                {
                    MessageBox.Show("保存失败，字典表数据的名称不能为空。");
                    return null;
                }
                if (string.IsNullOrWhiteSpace(lhdict.dictValue))
                {
                    MessageBox.Show("保存失败，字典表数据的值不能为空。");
                    return null;
                }
                string parentId = value.ToString();
                lhdict.parentId = parentId;
                lhdict.projectId = StaticUtil.softID;
                // Blank delFlg and sort default to "0", while modifytm and the modifier fields are
                // always overwritten from the clock and the logged-in lhgpsInfo, which must be
                // set.
                if (string.IsNullOrWhiteSpace(lhdict.delFlg))
                {
                    lhdict.delFlg = "0";
                }
                if (string.IsNullOrWhiteSpace(lhdict.sort))
                {
                    lhdict.sort = "0";
                }
                lhdict.modifytm = StaticUtil.getCurrentDate2();
                lhdict.modifyUserId = StaticUtil.lhgpsInfo.gpsId;
                lhdict.modifyUserName = StaticUtil.lhgpsInfo.owner;
                string dictId = SoldeTec.saveOrUpdateInstanceToServer(lhdict, "lhdict");
                if (dictId == null || dictId.Length == 0)
                {
                    MessageBox.Show("提交服务器失败，请重试或联系系统管理员！");
                    return null;//如果服务器不接受数据，提交本地的数据库是无效的
                }
                lhdict.dictId = dictId;
                LHSql.SaveInstanceToDB(lhdict, "lhdict", new string[] { "dictId" });
                return lhdict;
            }
            catch (Exception e)
            {
                MessageBox.Show("保存字典表失败，失败代码：！" + e.Message);
                return null;
            }
         }

        public static void createDictHashTable()
        {
            // dictHashTable is replaced before the loop, so a failure partway leaves a partial
            // table. Every non-deleted row with a non-empty dictkey is a root, and its non-deleted
            // children become entries keyed by projectId+dictKey+dictValue. Hashtable.Add throws
            // on a duplicate key, so two children with the same value under one root, or two
            // triples that concatenate to the same text, stop the build there.
            dictHashTable = new Hashtable();
            string sql = "select * from lhdict where length(dictkey)>0 and delflg='0'";//所有根节点对应的要显示的字典表
            DataTable dtroot = LHSql.GetDataTable(sql);
            string parentid;
            string projectid;
            string projectkey;
            DataTable dtsun;
            string sunvalue;
            string sunname;
            string hashkey;
            foreach (DataRow dr in dtroot.Rows)
            {
                parentid = getDataRowValue(dr, "dictId");
                projectid = getDataRowValue(dr, "projectId");
                projectkey = getDataRowValue(dr, "dictKey");
                //通过根节点，取到命名空间和字典表的json字典影射值的信息，然后再获取字典表
                sql = "select * from lhdict where parentid='" + escapeSqlValue(parentid) + "' and projectId='" + escapeSqlValue(projectid) + "' and delflg='0'";//所有根节点对应的要查找的字典表
                dtsun = LHSql.GetDataTable(sql);
                foreach (DataRow sunps in dtsun.Rows)
                {
                    sunvalue = StaticUtil.getDataRowValue(sunps, "dictValue");
                    sunname = StaticUtil.getDataRowValue(sunps, "dictName");
                    hashkey = projectid + projectkey + sunvalue;
                    dictHashTable.Add(hashkey, sunname);
                }

            }


        }
        #endregion
        #region 龙慧权限的获取和修改方法
        /// <summary>
        /// 修改密码
        /// </summary>
        public static void modifyPassowrd(LHGpsInfo lhgpsinfo)
        {
            // ShowDialog is modal, so the caller continues only after the password form closes.
            ModifyPasswordForm modifypass = new ModifyPasswordForm(lhgpsinfo);
            modifypass.ShowDialog();
        }
        
        public static void reloginMethod()
        {
            // The main form is closed first and then the project executable is started from the
            // startup folder with the single argument relogin. If that file is missing, runEXE
            // only shows a message.
            mainForm.Close();
            runEXE(Application.StartupPath + "\\" + lhproject.exePath + ".exe", "relogin");
        }
        /// <summary>
        /// 获得当前模块的权限
        /// </summary>
        /// <returns></returns>
        public static string getModulePower(object moduleInstance)
        {
            // Finds the public property named Tag by reflection; it must hold an LHModule, whose
            // moduleId is then looked up in lhpower. A null module, a Tag of another type or any
            // reflection error yields "".
            if (moduleInstance == null)
            {
                MessageBox.Show("获取模块的详细权限失败！模块对象不能为空。");
                return "";
            }
            try
            {
                foreach (PropertyInfo pinfo in moduleInstance.GetType().GetProperties())
                {
                    if (pinfo.Name.Equals("Tag"))
                    {
                        object tagValue = pinfo.GetValue(moduleInstance, null);
                        if (tagValue != null && tagValue is LHModule)
                        {
                            LHModule lhmodule = tagValue as LHModule;
                            return getModulePowerByModuleId(lhmodule.moduleId);
                        }
                        else
                        {
                            MessageBox.Show("模块对象的Tag属性内不是LHModule对象，不能获取权限。");
                            break;
                        }
                    }
                }
            }
            catch
            {
            }
            return "";
        }

        /// <summary>
        /// 当前时间获得模块的权限json
        /// </summary>
        /// <returns></returns>
        public static string getModulePower()
        {
            // Uses the module stored in currentModule; when it is null the user is told and "" is
            // returned.
            if (currentModule == null)
            {
                MessageBox.Show("静态全局变量：StaticUtil.currentModule为空，不能获取模块权限，请联系系统管理员，修改主界面样式类。");
                return "";
            }
            return getModulePowerByModuleId(currentModule.moduleId);
        }
        /// <summary>
        /// 通过模块ID获取指定模块的权限列表
        /// </summary>
        /// <param name="moduleId"></param>
        /// <returns></returns>
        private static string getModulePowerByModuleId(string moduleId)
        {
            // modulesPower is parsed on every call as a list of key/value pairs, and the first
            // pair whose key equals moduleId wins. Example: [{"key":"m1","value":"add,edit"}] with
            // moduleId m1 returns "add,edit". Malformed JSON, a pair with a null key or no match
            // gives "".
            if (lhpower == null)
            {
                MessageBox.Show("没有获取到全局对象StaticUtil.lhpower，请确保已经正确登录。");
                return "";
            }
            if (string.IsNullOrWhiteSpace(lhpower.modulesPower))
            {
                return "";
            }
            try
            {
                List<LHKeyValue> list = JsonConvert.DeserializeObject<List<LHKeyValue>>(lhpower.modulesPower);
                foreach (LHKeyValue var in list)
                {
                    if (var.key.Equals(moduleId))
                    {
                        return var.value;
                    }
                }
            }
            catch
            {
            }
            return "";
        }
        #endregion
        /// <summary>
        /// 龙慧IM工具方法。注册netease消息的ID信息，为聊天服务
        /// </summary>
        /// <param name="gpsId"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static LHGpsPower registNetEaseMessageId(string gpsId,string name)
        {
            // This and the following messaging methods are plain pass-throughs to NetEaseMethod,
            // so callers depend only on StaticUtil; none of them adds checks or state.
            return NetEaseMethod.registNetEaseMessageId(gpsId, name);
        }
        /// <summary>
        /// 登录网易消息，此方法没有传递参数，直接使用帐号和密码登录，服务器自动完成权限校验等逻辑
        /// </summary>
        public static void loginNetEaseMessage()
        {
            NetEaseMethod.loginNetEaseMessage();
        }
        /// <summary>
        /// 打开对方聊天界面，如果传递了消息可以直接发送出去
        /// </summary>
        /// <param name="lhgpsinfo"></param>
        /// <param name="lhmessage"></param>
        public static void showNetEaseMessageChat(LHGpsInfo lhgpsinfo, LHMessage lhmessage = null)
        {
            NetEaseMethod.showNetEaseMessageChat(lhgpsinfo, lhmessage);
        }
        /// <summary>
        /// 注册自定义数据类型
        /// </summary>
        /// <param name="messageType"></param>
        /// <param name="messageInfo"></param>
        /// <returns></returns>
        public static bool registNetEaseMessageType(string messageType,string messageInfo)
        {
            return NetEaseMethod.registNetEaseMessageType(messageType, messageInfo);
        }
        /// <summary>
        /// 通用的发送文本消息方法。该方法传递参数消息类型，不需要预先注册消息
        /// </summary>
        /// <param name="receiveId"></param>
        /// <param name="message"></param>
        /// <param name="messageType"></param>
        public static void sendNetEaseTextMessage(string receiveId,string message,string messageType)
        {
            NetEaseMethod.sendNetEaseTextMessage(receiveId, message, messageType);
        }
        /// <summary>
        /// 发送图片消息
        /// </summary>
        /// <param name="receiveId"></param>
        /// <param name="path"></param>
        public static void sendNetEaseImageMessage(string receiveId, string path)
        {
            NetEaseMethod.sendNetEaseImageMessage(receiveId, path);
        }
        /// <summary>
        /// 发送视频
        /// </summary>
        /// <param name="receiveId"></param>
        /// <param name="path"></param>
        public static void sendNetEaseVideoMessage(string receiveId, string path)
        {
            NetEaseMethod.sendNetEaseVideoMessage(receiveId, path);
        }
        /// <summary>
        /// 发送音频
        /// </summary>
        /// <param name="receiveId"></param>
        /// <param name="path"></param>
        public static void sendNetEaseAudioMessage(string receiveId, string path)
        {
            NetEaseMethod.sendNetEaseAudioMessage(receiveId, path);
        }
        /// <summary>
        /// 发送文件
        /// </summary>
        /// <param name="gpsId"></param>
        /// <param name="path"></param>
        public static void sendNetEaseFileMessage(string gpsId,string path)
        {
            NetEaseMethod.sendNetEaseFileMessage(gpsId, path);
        }
        /// <summary>
        /// 实时视频通话
        /// </summary>
        /// <param name="receiveId"></param>
        public static void realVideoChart (string receiveId)
        {
            NetEaseMethod.realVideoChart(receiveId);
        }

        /* 
         * 构造载入树的方法
         */
        #region lhadcdtree对象
        /// <summary>
        /// 常规设置行政区划树对象的数据方式
        /// </summary>
        /// <param name="treeview"></param>
        /// <param name="adcdSubShowList"></param>
        /// <param name="groupSubShowList"></param>
        /// <param name="gpsShowList"></param>
        /// <returns></returns>
        public static TreeNode setLhAdcdTreeData(TreeView treeview, string adcdSubShowList, string groupSubShowList, string gpsShowList, string projectId = null, string adcd = null, int minLevel = 7, bool showCount = false, string countUnit = "",bool showRoot = true)
        {
            // The three whole-tree variants share getTreeViewShowControl and differ only in two
            // flags: here online status is off and terminals are not limited to the root.
            TreeViewShowControl tvsc = getTreeViewShowControl(adcdSubShowList, groupSubShowList, gpsShowList, projectId, adcd, minLevel, showCount, countUnit, showRoot);
            tvsc.showOnlineStatus = false;
            tvsc.onlyShowTerimalOnRootFlg = false;
            return SoldeTec.setLhAdcdTreeData(treeview, tvsc);
        }
        /// <summary>
        /// 行政区划树的数据显示
        /// </summary>
        /// <param name="treeview"></param>
        /// <param name="adcdSubShowList"></param>
        /// <param name="groupSubShowList"></param>
        /// <param name="gpsShowList"></param>
        /// <returns></returns>
        public static TreeNode setLhAdcdTreeDataWithStatus(TreeView treeview, string adcdSubShowList, string groupSubShowList, string gpsShowList, string projectId = null, string adcd = null, int minLevel = 7, bool showCount = false, string countUnit = "",bool showRoot = true)
        {
            // Same parameters as setLhAdcdTreeData, with showOnlineStatus turned on.
            TreeViewShowControl tvsc = getTreeViewShowControl(adcdSubShowList, groupSubShowList, gpsShowList, projectId, adcd, minLevel, showCount, countUnit, showRoot);
            tvsc.showOnlineStatus = true;
            tvsc.onlyShowTerimalOnRootFlg = false;
            return SoldeTec.setLhAdcdTreeData(treeview, tvsc);
        }
        /// <summary>
        /// 行政区划树，忽略子级的数据获取方式
        /// </summary>
        /// <param name="treeview"></param>
        /// <param name="gpsShowList"></param>
        /// <returns></returns>
        public static TreeNode setLhAdcdTreeDataWithAllTerimalAandStatus(TreeView treeview, string gpsShowList, string projectId = null, string adcd = null, int minLevel = 7, bool showCount = false, string countUnit = "",bool showRoot = true)
        {
            // Unit and group flag strings are blank, so no adcd or group child levels are
            // requested; online status is on and onlyShowTerimalOnRootFlg is set.
            TreeViewShowControl tvsc = getTreeViewShowControl("", "", gpsShowList, projectId, adcd, minLevel, showCount, countUnit, showRoot);
            tvsc.showOnlineStatus = true;
            tvsc.onlyShowTerimalOnRootFlg = true;
            return SoldeTec.setLhAdcdTreeData(treeview, tvsc);
        }

        /// <summary>
        /// 用于构造节点子集的方法，常规节点加入编辑后的添加单位节点会启用此方法，但此方法相对耗时，尽量不用，转用getLhTreeNodeSubWithStatus
        /// </summary>
        /// <param name="node"></param>
        /// <param name="adcdSubShowList"></param>
        /// <param name="groupSubShowList"></param>
        /// <param name="gpsShowList"></param>
        public static void getLhTreeNodeSub(TreeNode node, string adcdSubShowList, string groupSubShowList, string gpsShowList, string projectId = null, string adcd = null, int minLevel = 7, bool showCount = false, string countUnit = "")
        {
            // Fills the children of an existing node instead of building a whole tree, so showRoot
            // is passed as false and SoldeTec.getLhTreeNodeSub is started with 0.
            // onlyShowTerimalOnRootFlg is not set here and keeps whatever TreeViewShowControl
            // starts with.
            TreeViewShowControl tvsc = getTreeViewShowControl(adcdSubShowList, groupSubShowList, gpsShowList, projectId, adcd, minLevel, showCount, countUnit, false);
            tvsc.showOnlineStatus = false;
            SoldeTec.getLhTreeNodeSub(node, tvsc, 0);
        }
        /// <summary>
        /// 用于构造节点子集的方法
        /// </summary>
        /// <param name="node"></param>
        /// <param name="adcdSubShowList"></param>
        /// <param name="groupSubShowList"></param>
        /// <param name="gpsShowList"></param>
        public static void getLhTreeNodeSubWithStatus(TreeNode node, string adcdSubShowList, string groupSubShowList, string gpsShowList, string projectId = null, string adcd = null, int minLevel = 7, bool showCount = false, string countUnit = "")
        {
            // Same as getLhTreeNodeSub with online status on.
            TreeViewShowControl tvsc = getTreeViewShowControl(adcdSubShowList, groupSubShowList, gpsShowList, projectId, adcd, minLevel, showCount, countUnit, false);
            tvsc.showOnlineStatus = true;
            SoldeTec.getLhTreeNodeSub(node, tvsc, 0);
        }
        /// <summary>
        /// 用于构造节点子集的方法
        /// </summary>
        /// <param name="node"></param>
        /// <param name="adcdSubShowList"></param>
        /// <param name="groupSubShowList"></param>
        /// <param name="gpsShowList"></param>
        public static void getLhTreeNodeSubWithAllTerimalAandStatus(TreeNode node, string adcdSubShowList, string groupSubShowList, string gpsShowList, string projectId = null, string adcd = null, int minLevel = 7, bool showCount = false, string countUnit = "")
        {
            // Same as getLhTreeNodeSubWithStatus but with onlyShowTerimalOnRootFlg set as well.
            TreeViewShowControl tvsc = getTreeViewShowControl(adcdSubShowList, groupSubShowList, gpsShowList, projectId, adcd, minLevel, showCount, countUnit,false);
            tvsc.showOnlineStatus = true;
            tvsc.onlyShowTerimalOnRootFlg = true;
            SoldeTec.getLhTreeNodeSub(node, tvsc, 0);
        }
        /// <summary>
        /// 获得统一的构造动作
        /// </summary>
        /// <param name="adcdSubShowList"></param>
        /// <param name="groupSubShowList"></param>
        /// <param name="gpsShowList"></param>
        /// <param name="projectId"></param>
        /// <param name="adcd"></param>
        /// <param name="minLevel"></param>
        /// <param name="showCount"></param>
        /// <returns></returns>
        private static TreeViewShowControl getTreeViewShowControl(string adcdSubShowList, string groupSubShowList, string gpsShowList, string projectId, string adcd, int minLevel, bool showCount, string countUnit,bool showRoot)
        {
            // Defaults: projectId falls back to softID when null or the literal text "null", then
            // to ""; adcd falls back to ADCD and then to fifteen zeros; a null countUnit becomes
            // "". showOnlineStatus starts false here and the public callers set it afterwards.
            if (projectId == null || projectId.ToLower().Equals("null"))
            {
                projectId = softID;
            }
            if (projectId == null)
            {
                projectId = "";
            }
            TreeViewShowControl tvsc = new TreeViewShowControl();
            tvsc.projectID = projectId;
            if (string.IsNullOrWhiteSpace(adcd)||adcd.ToLower().Equals("null"))
            {
                adcd = ADCD;
            }
            if (string.IsNullOrWhiteSpace(adcd))
            {
                adcd = "000000000000000";
            }
            if (countUnit == null)
            {
                countUnit = "";
            }
            tvsc.adcd = adcd;
            tvsc.countUnit = countUnit;
            tvsc.minLevel = minLevel;
            tvsc.showCount = showCount;
            tvsc.showRoot = showRoot;
            tvsc.showOnlineStatus = false;
            // Each flag string is read position by position, and a '1' at a position adds a level
            // code; positions past the end count as '0'. For adcd flags, positions 0 to 5 map to 0
            // to 5, position 6 maps to 100 and position 7 to 6. Example: "1110001" yields [0, 1,
            // 2, 100].
            List<int> adcdSubShowListArgs = new List<int>();
            if (string.IsNullOrWhiteSpace(adcdSubShowList))
            {
                adcdSubShowListArgs = new List<int>();
            }
            else
            {
                if (adcdSubShowList.Length > 0 && "1".Equals(adcdSubShowList.Substring(0, 1)))
                {
                    adcdSubShowListArgs.Add(0);
                }
                if (adcdSubShowList.Length > 1 && "1".Equals(adcdSubShowList.Substring(1, 1)))
                {
                    adcdSubShowListArgs.Add(1);
                }
                if (adcdSubShowList.Length > 2 && "1".Equals(adcdSubShowList.Substring(2, 1)))
                {
                    adcdSubShowListArgs.Add(2);
                }
                if (adcdSubShowList.Length > 3 && "1".Equals(adcdSubShowList.Substring(3, 1)))
                {
                    adcdSubShowListArgs.Add(3);
                }
                if (adcdSubShowList.Length > 4 && "1".Equals(adcdSubShowList.Substring(4, 1)))
                {
                    adcdSubShowListArgs.Add(4);
                }
                if (adcdSubShowList.Length > 5 && "1".Equals(adcdSubShowList.Substring(5, 1)))
                {
                    adcdSubShowListArgs.Add(5);
                }
                if (adcdSubShowList.Length > 6 && "1".Equals(adcdSubShowList.Substring(6, 1)))
                {
                    adcdSubShowListArgs.Add(100);
                }
                if (adcdSubShowList.Length > 7 && "1".Equals(adcdSubShowList.Substring(7, 1)))
                {
                    adcdSubShowListArgs.Add(6);
                }
            }
            tvsc.adcdSubShowList = adcdSubShowListArgs;
            // Group flags map positions 0 to 6 directly to 0 to 6; "111000" yields [0, 1, 2].
            List<int> groupSubShowListArgs = new List<int>();
            if (string.IsNullOrWhiteSpace(groupSubShowList))
            {
                groupSubShowListArgs = new List<int>();
            }
            else
            {
                if (groupSubShowList.Length > 0 && "1".Equals(groupSubShowList.Substring(0, 1)))
                {
                    groupSubShowListArgs.Add(0);
                }
                if (groupSubShowList.Length > 1 && "1".Equals(groupSubShowList.Substring(1, 1)))
                {
                    groupSubShowListArgs.Add(1);
                }
                if (groupSubShowList.Length > 2 && "1".Equals(groupSubShowList.Substring(2, 1)))
                {
                    groupSubShowListArgs.Add(2);
                }
                if (groupSubShowList.Length > 3 && "1".Equals(groupSubShowList.Substring(3, 1)))
                {
                    groupSubShowListArgs.Add(3);
                }
                if (groupSubShowList.Length > 4 && "1".Equals(groupSubShowList.Substring(4, 1)))
                {
                    groupSubShowListArgs.Add(4);
                }
                if (groupSubShowList.Length > 5 && "1".Equals(groupSubShowList.Substring(5, 1)))
                {
                    groupSubShowListArgs.Add(5);
                }
                if (groupSubShowList.Length > 6 && "1".Equals(groupSubShowList.Substring(6, 1)))
                {
                    groupSubShowListArgs.Add(6);
                }
            }
            tvsc.groupSubShowList = groupSubShowListArgs;
            // Terminal flags map positions 0 to 7 directly to 0 to 7; "00100000" yields [2] and a
            // blank string yields an empty list.
            List<int> gpsShowListArgs = new List<int>();
            if (string.IsNullOrWhiteSpace(gpsShowList))
            {
                gpsShowListArgs = new List<int>();
            }
            else
            {
                if (gpsShowList.Length > 0 && "1".Equals(gpsShowList.Substring(0, 1)))
                {
                    gpsShowListArgs.Add(0);
                }
                if (gpsShowList.Length > 1 && "1".Equals(gpsShowList.Substring(1, 1)))
                {
                    gpsShowListArgs.Add(1);
                }
                if (gpsShowList.Length > 2 && "1".Equals(gpsShowList.Substring(2, 1)))
                {
                    gpsShowListArgs.Add(2);
                }
                if (gpsShowList.Length > 3 && "1".Equals(gpsShowList.Substring(3, 1)))
                {
                    gpsShowListArgs.Add(3);
                }
                if (gpsShowList.Length > 4 && "1".Equals(gpsShowList.Substring(4, 1)))
                {
                    gpsShowListArgs.Add(4);
                }
                if (gpsShowList.Length > 5 && "1".Equals(gpsShowList.Substring(5, 1)))
                {
                    gpsShowListArgs.Add(5);
                }
                if (gpsShowList.Length > 6 && "1".Equals(gpsShowList.Substring(6, 1)))
                {
                    gpsShowListArgs.Add(6);
                }
                if (gpsShowList.Length > 7 && "1".Equals(gpsShowList.Substring(7, 1)))
                {
                    gpsShowListArgs.Add(7);
                }
            }
            tvsc.gpsShowList = gpsShowListArgs;
            return tvsc;
        }
        #endregion

        #region 以下为老方法
        /// <summary>
        /// 常规设置行政区划树对象的数据方式
        /// </summary>
        /// <param name="treeview"></param>
        /// <param name="treetype"></param>
        /// <param name="gpstype"></param>
        /// <returns></returns>
        public static TreeNode setLhAdcdTreeData(TreeView treeview, int treetype, int gpstype, int minLevel = 7, bool showCount = false, string countUnit = "",bool showRoot = true)
        {
            // Translates the legacy integer selectors into flag strings. treetype -3, -2, 0 and 1
            // pick fixed adcd and group masks and any other value keeps all ones; gpstype -1
            // selects no terminals, 0 to 7 select only that type, and other values keep all eight.
            // Example: treetype 0 with gpstype 2 gives "1110001", "111000" and "00100000". softID
            // and ADCD are always passed.
            string adcdSubShowList = "1111111";
            string groupSubShowList = "111111";
            if (treetype == -3)
            {
                adcdSubShowList = "1110000";
                groupSubShowList = "111000";
            }
            else if (treetype == -2)
            {
                adcdSubShowList = "0000001";
                groupSubShowList = "000000";
            }
            else if (treetype == 0)
            {
                adcdSubShowList = "1110001";
                groupSubShowList = "111000";
            }
            else if (treetype == 1)
            {
                adcdSubShowList = "0001110";
                groupSubShowList = "000111";
            }
            string gpsShowList = "11111111";
            if (gpstype == -1)
            {
                gpsShowList = "00000000";
            }
            else if (gpstype == 0)
            {
                gpsShowList = "10000000";
            }
            else if (gpstype == 1)
            {
                gpsShowList = "01000000";
            }
            else if (gpstype == 2)
            {
                gpsShowList = "00100000";
            }
            else if (gpstype == 3)
            {
                gpsShowList = "00010000";
            }
            else if (gpstype == 4)
            {
                gpsShowList = "00001000";
            }
            else if (gpstype == 5)
            {
                gpsShowList = "00000100";
            }
            else if (gpstype == 6)
            {
                gpsShowList = "00000010";
            }
            else if (gpstype == 7)
            {
                gpsShowList = "00000001";
            }
            return setLhAdcdTreeData(treeview, adcdSubShowList, groupSubShowList, gpsShowList,softID,ADCD ,minLevel,showCount,countUnit,showRoot);
        }

        public static TreeNode getLhTreeNodeRoot(TreeView treeview, int gpstype, int minLevel,bool showCount = false,string countUnit = "",bool showRoot = true)
        {
            // gpstype 100 shows every terminal type, -2 shows only adcd position 6 with no groups
            // or terminals, -1 shows the standard unit levels with no terminals, and 0 to 7 pick
            // one terminal type. A value outside these, such as 8, gets the standard levels and
            // keeps all eight terminal types.
            string adcdSubShowList = "1111111";
            string groupSubShowList = "111111";
            string gpsShowList = "11111111";
            if (gpstype == 100)
            {
                adcdSubShowList = "1110001";
                groupSubShowList = "111000";
                gpsShowList = "11111111";
            }
            else if (gpstype == -2)
            {
                adcdSubShowList = "0000001";
                groupSubShowList = "000000";
                gpsShowList = "00000000";
            }
            else if (gpstype == -1)
            {
                adcdSubShowList = "1110001";
                groupSubShowList = "111000";
                gpsShowList = "00000000";
            }
            else
            {
                adcdSubShowList = "1110001";
                groupSubShowList = "111000";
                if (gpstype == 0)
                {
                    gpsShowList = "10000000";
                }
                else if (gpstype == 1)
                {
                    gpsShowList = "01000000";
                }
                else if (gpstype == 2)
                {
                    gpsShowList = "00100000";
                }
                else if (gpstype == 3)
                {
                    gpsShowList = "00010000";
                }
                else if (gpstype == 4)
                {
                    gpsShowList = "00001000";
                }
                else if (gpstype == 5)
                {
                    gpsShowList = "00000100";
                }
                else if (gpstype == 6)
                {
                    gpsShowList = "00000010";
                }
                else if (gpstype == 7)
                {
                    gpsShowList = "00000001";
                }
            }
            return setLhAdcdTreeData(treeview, adcdSubShowList, groupSubShowList, gpsShowList, softID, ADCD, minLevel, showCount, countUnit,showRoot);
        }

        #endregion

        #region lhusertree的使用方法
        /// <summary>
        /// 通过adcd获得用户对应的菜单树，用于习惯行政区划作为菜单的项目
        /// </summary>
        /// <param name="userAdcd"></param>
        /// <param name="dictValue"></param>
        /// <param name="gpsShowList"></param>
        public static void getLhUserTree(TreeView treeview, string userAdcd, string dictValue, string gpsShowList)
        {
            // Delegates unchanged to SoldeTec.getLhUserTree, which fills the given TreeView.
            SoldeTec.getLhUserTree(treeview, userAdcd, dictValue, gpsShowList);
        }
        #endregion
        #region Gps相关操作方式
        /// <summary>
        /// 获得某行政区划下终端列表
        /// </summary>
        /// <param name="adcd"></param>
        /// <param name="gpstype"></param>
        public static List<LHGpsInfoAndPower> getLhTerminalList(string adcd, int gpstype, string roleIdList, int subFlg)
        {
            // Forwards to the roleIdList overload of getGpsListByAdcd, which always uses softID as
            // the project.
            return getGpsListByAdcd(adcd, gpstype, roleIdList, subFlg);
        }
        /// <summary>
        /// 获得单位集合类型和终端群集合类型的对象List
        /// </summary>
        /// <param name="groupTypeList"></param>
        /// <param name="terimalTypeList"></param>
        /// <param name="minLevel"></param>
        /// <returns></returns>
        public static List<LHGroupAndTeminal> getLhGroupList(string groupTypeList, string terimalTypeList, string roleIdList, int minLevel = 7)
        {
            // Two queries joined in memory: groups from lhalias and lhgroup filtered by type and
            // level, then active terminals from lhgpspower and lhgpsinfo filtered by gpsType and
            // roles. Each terminal whose pipe-delimited groupList contains |groupId| is attached
            // to that group, so one terminal can appear under several groups.
            List<LHGroupAndTeminal> list = new List<LHGroupAndTeminal>();
            string sqlAlisGroup = "";
            if (!string.IsNullOrWhiteSpace(groupTypeList))
            {
                if (groupTypeList.Length > 0 && "1".Equals(groupTypeList.Substring(0, 1)))
                {
                    sqlAlisGroup += "type='0' or ";
                }
                if (groupTypeList.Length > 1 && "1".Equals(groupTypeList.Substring(1, 1)))
                {
                    sqlAlisGroup += "type='1' or ";
                }
                if (groupTypeList.Length > 2 && "1".Equals(groupTypeList.Substring(2, 1)))
                {
                    sqlAlisGroup += "type='2' or ";
                }
                if (groupTypeList.Length > 3 && "1".Equals(groupTypeList.Substring(3, 1)))
                {
                    sqlAlisGroup += "type='3' or ";
                }
                if (groupTypeList.Length > 4 && "1".Equals(groupTypeList.Substring(4, 1)))
                {
                    sqlAlisGroup += "type='4' or ";
                }
                if (groupTypeList.Length > 5 && "1".Equals(groupTypeList.Substring(5, 1)))
                {
                    sqlAlisGroup += "type='5' or ";
                }
                if (groupTypeList.Length > 6 && "1".Equals(groupTypeList.Substring(6, 1)))
                {
                    sqlAlisGroup += "type='6' or ";
                }
            }
            // The trailing "or " is cut before wrapping in parentheses: flags "11" build "type='0'
            // or type='1' or ", which becomes "(type='0' or type='1' )". At least one flag must be
            // '1', because the fragment is placed directly after where.
            if (sqlAlisGroup.Length > 0)
            {
                sqlAlisGroup  = "("+ sqlAlisGroup.Substring(0, sqlAlisGroup.Length - 3)+")";
            }

            // level is compared as a quoted value against minLevel, and rows are ordered by alias
            // level and then by group type descending.
            string sql = "select * from (select groupid,alias,level from lhalias where " + sqlAlisGroup + " and delFlg='0' " + "and level<='" + minLevel + "') lhalias inner join lhgroup on lhgroup.groupID=lhalias.groupID order by lhalias.level,lhgroup.type desc";
            DataTable dt = LHSql.GetDataTable(sql);
            if (dt == null || dt.Rows.Count == 0)
            {
                return list;
            }
            // Terminal flags accept nine positions here, one more than the tree helpers, so
            // gpsType 0 to 8 can be selected; as with groups, at least one must be set because the
            // fragment follows where.
            string sqlAlisGs = "";
            if (!string.IsNullOrWhiteSpace(terimalTypeList))
            {
                if (terimalTypeList.Length > 0 && "1".Equals(terimalTypeList.Substring(0, 1)))
                {
                    sqlAlisGs += "gpsType='0' or ";
                }
                if (terimalTypeList.Length > 1 && "1".Equals(terimalTypeList.Substring(1, 1)))
                {
                    sqlAlisGs += "gpsType='1' or ";
                }
                if (terimalTypeList.Length > 2 && "1".Equals(terimalTypeList.Substring(2, 1)))
                {
                    sqlAlisGs += "gpsType='2' or ";
                }
                if (terimalTypeList.Length > 3 && "1".Equals(terimalTypeList.Substring(3, 1)))
                {
                    sqlAlisGs += "gpsType='3' or ";
                }
                if (terimalTypeList.Length > 4 && "1".Equals(terimalTypeList.Substring(4, 1)))
                {
                    sqlAlisGs += "gpsType='4' or ";
                }
                if (terimalTypeList.Length > 5 && "1".Equals(terimalTypeList.Substring(5, 1)))
                {
                    sqlAlisGs += "gpsType='5' or ";
                }
                if (terimalTypeList.Length > 6 && "1".Equals(terimalTypeList.Substring(6, 1)))
                {
                    sqlAlisGs += "gpsType='6' or ";
                }
                if (terimalTypeList.Length > 7 && "1".Equals(terimalTypeList.Substring(7, 1)))
                {
                    sqlAlisGs += "gpsType='7' or ";
                }
                if (terimalTypeList.Length > 8 && "1".Equals(terimalTypeList.Substring(8, 1)))
                {
                    sqlAlisGs += "gpsType='8' or ";
                }
            }
            // roleIdList is comma-separated. Each positive integer id is matched inside the
            // pipe-delimited roleList, so 3 becomes like '%|3|%'. An entry that does not parse as
            // an int is treated as a roleCode and resolved to its roleId through lhrole first, and
            // zero or negative ids add no condition.
            string roleSql = "";
            if (!string.IsNullOrWhiteSpace(roleIdList))
            {
                string[] roleIdListArr = roleIdList.Split(',');
                roleSql = " and (";
                foreach (string roleId in roleIdListArr)
                {
                    if (roleId.Length > 0 && !roleId.Equals(","))
                    {
                        try
                        {
                            if (Convert.ToInt32(roleId) > 0)
                            {
                                roleSql += "roleList like '%|" + roleId + "|%' or ";
                            }
                        }
                        catch
                        {
                            sql = "select roleId from lhrole where roleCode='" + escapeSqlValue(roleId) + "' and delFlg='0'";
                            object value = LHSql.GetSingleValue(sql);
                            if (value != null && value.ToString().Length > 0)
                            {
                                roleSql += "roleList like '%|" + escapeSqlValue(value.ToString()) + "|%' or ";
                            }
                        }
                    }
                }
                roleSql = roleSql.Substring(0, roleSql.Length - 3);
                roleSql += ") ";
            }
            if (sqlAlisGs.Length > 0)
            {
                sqlAlisGs = "(" + sqlAlisGs.Substring(0, sqlAlisGs.Length - 3) + ")";
            }
            sql = "select * from (select gpsid,groupList from lhgpspower where " + sqlAlisGs + " and powerStatus ='1' " + roleSql + ") lhgpspower inner join lhgpsinfo on lhgpspower.gpsid=lhgpsinfo.gpsid";
            DataTable dt2 = LHSql.GetDataTable(sql);
            LHGroupAndTeminal lgt;
            List<LHGpsInfo> listGps;
            string groupList;
            LHGpsInfo lhgpsinfo;
            foreach (DataRow dr in dt.Rows)
            {
                lgt = new LHGroupAndTeminal();
                StaticUtil.instanceObjFromRow(lgt, dr);
                // When no terminal rows came back at all, teminalListInstance is left unset
                // instead of receiving an empty list; with rows present every group gets a list,
                // possibly empty.
                if (dt2 != null && dt2.Rows.Count > 0)
                {
                    listGps = new List<LHGpsInfo>();
                    foreach (DataRow drgps in dt2.Rows)
                    {
                        groupList = getDataRowValue(drgps, "groupList");
                        if (groupList.IndexOf("|" + lgt.groupId + "|") > -1)
                        {
                            lhgpsinfo = new LHGpsInfo();
                            StaticUtil.instanceObjFromRow(lhgpsinfo, drgps);
                            listGps.Add(lhgpsinfo);
                        }
                    }
                    lgt.teminalListInstance = listGps;
                }
                list.Add(lgt);
            }
            return list;
        }
        /// <summary>
        /// 获得指定行政区划的终端信息（GPSInfoAndPower）
        /// </summary>
        /// <param name="adcd"></param>
        /// <param name="gpstype"></param>
        /// <returns></returns>
        public static List<LHGpsInfoAndPower> getGpsListByAdcd(string adcd, int gpstype, int subFlg)
        {
            // Both overloads fix the project to softID; this one applies no role filter.
            return SoldeTec.getGpsListByCodeAndSoftID(softID,adcd,gpstype,subFlg);
        }
        public static List<LHGpsInfoAndPower> getGpsListByAdcd(string adcd, int gpstype, string roleIdList, int subFlg)
        {
            return SoldeTec.getGpsListByCodeAndSoftID(softID, adcd, gpstype,roleIdList, subFlg);
        }
        /// <summary>
        /// 返回指定行政区划下终端数据
        /// </summary>
        /// <param name="adcd"></param>
        /// <param name="gpstype"></param>
        /// <param name="subFlg"></param>
        /// <returns></returns>
        public static int getGpsCount(string adcd, int gpstype, int subFlg)
        {

            // Wraps the single gpstype in a one-element list because SoldeTec.getGpsCount takes a
            // list of types.
            return SoldeTec.getGpsCount(softID, adcd, new List<int>() { gpstype }, subFlg);
        }
        #endregion
        #region Earth相关操作方式
        /// <summary>
        /// 控制客户端打开地球视图
        /// </summary>
        /// <returns></returns>
        public static string getLhEarthKey()
        {
            // Returns "" unless every check passes: a project that is not of type "4", a logged-in
            // terminal, a registration code, and a machineID equal to Evbeza.Usually.Encode of
            // softID followed by dataADCD. The key is today's date as yyyy-MM-dd followed by
            // regcode and, when set, "@" plus adcdEarthShowSet, encrypted with
            // MachineInfo.EncryptDES, so it changes every calendar day.
            if (lhproject == null || lhproject.projectId == null || lhproject.projectType.Equals("4"))
            {
                return "";
            }
            if (lhgpsInfo == null || lhgpsInfo.gpsId == null)
            {
                return "";
            }
            if (regcode == null)
            {
                return "";
            }
            string dogKey = lhsystemset.machineID;
            if (string.IsNullOrWhiteSpace(dogKey))
            {
                return "";
            }
            string encodeKey = Evbeza.Usually.Encode(StaticUtil.softID + StaticUtil.dataADCD);
            if (!dogKey.Equals(encodeKey))
            {
                return "";
            }
            string key = System.DateTime.Now.ToString("yyyy-MM-dd") + regcode;
            if (!string.IsNullOrWhiteSpace(StaticUtil.adcdEarthShowSet))
            {
                key += "@" + StaticUtil.adcdEarthShowSet;
            }
            key = MachineInfo.EncryptDES(key, "EARTH_DES_KEY_PLACEHOLDER");
            return key;
        }

        #endregion
        /// <summary>
        /// 获得统一时间格式
        /// </summary>
        /// <returns></returns>
        public static string getCurrentDate2()
        {
            // Fixed-width millisecond text, so values produced here sort correctly when compared
            // as strings.
            return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
        }
        #region OSBit
        /// <summary>
        /// Queries WMI Win32_Processor on the local machine and returns AddressWidth, normally 32
        /// or 64; with several processors the last one read wins. Any WMI error, or no rows leaving
        /// the text empty so int.Parse throws, returns -1.
        /// </summary>
        public static int GetOsBit()
        {
            String bit;
            try
            {
                bit = String.Empty;
                ConnectionOptions conn = new ConnectionOptions();
                ManagementScope scope = new ManagementScope(@"\\localhost", conn);
                ObjectQuery query = new ObjectQuery("select AddressWidth from Win32_Processor");
                ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, query);
                ManagementObjectCollection managementObjectCollection = searcher.Get();
                foreach (ManagementObject managementObject in managementObjectCollection)
                {
                    bit = managementObject["AddressWidth"].ToString();
                }
                return int.Parse(bit);
            }
            catch (Exception ee)
            {
                Console.WriteLine(ee.ToString());
                return -1;
            }
        }
        #endregion
        /// <summary>
        /// 启动一个进程注册ocx
        /// </summary>
        /// <param name="ocxPath">完整的路径</param>
        public static void regeditOcx(string ocxPath)
        {
            // Runs Regsvr32 with /s so no dialog appears, and returns without waiting. Whether the
            // registration itself succeeded is not checked; only a failure to start the process is
            // logged.
            try
            {
                Process p = new Process();
                p.StartInfo.FileName = "Regsvr32.exe";
                p.StartInfo.Arguments = "/s \"" + ocxPath + "\"";
                p.StartInfo.CreateNoWindow = true;
                p.Start();
            }
            catch (Exception e)
            {
                LHLog.WriteLine("注册Ocx报错："+"路径："+ocxPath+" 错误信息:"+e.Message);
            }
        }
        /// <summary>
        /// 杀除进程
        /// </summary>
        /// <param name="name"></param>
        public static void killProgram(string name)
        {
            // The name is the process name without the .exe extension, as
            // Process.GetProcessesByName expects; every matching process is killed and an
            // exception from Kill is not caught here.
            Process[] processes = Process.GetProcessesByName(name);
            if (processes.Length > 0)
            {
                int process = processes.Length;
                for (int i = 0; i < process; i++)
                {
                    processes[i].Kill();
                }
            }
        }
        /// <summary>
        /// MD5加密
        /// </summary>
        /// <param name="strText">需加密字符串</param>
        /// <returns>返回加密字符串</returns>
        public static String MD5Encrypt(string strText)
        {
            // Hashes the UTF-8 bytes and returns 32 uppercase hex digits, since BitConverter
            // produces pairs such as "9E-10-7D" and the dashes are removed. A null input throws.
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            byte[] result = md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(strText));
            return System.BitConverter.ToString(result).Replace("-", "");
        }
        /// <summary>
        /// 将图片改为灰度效果
        /// </summary>
        /// <param name="OldBitmap"></param>
        /// <returns></returns>
        public static Bitmap changeImageToGray(Bitmap OldBitmap)
        {
            // Reads every pixel with GetPixel and writes a new bitmap of the same size, which is
            // slow on large images. Fully transparent source pixels are skipped and stay
            // transparent in the new bitmap.
            Bitmap NewBitmap = new Bitmap(OldBitmap.Width, OldBitmap.Height);
            {
                Color TempColor;
                int TempValue, Alpha, Red, Green, Blue;
                for (int i = 0; i < OldBitmap.Width; i++)
                {
                    for (int j = 0; j < OldBitmap.Height; j++)
                    {
                        TempColor = OldBitmap.GetPixel(i, j);
                        Alpha = TempColor.A;
                        TempValue = 0;
                        if (Alpha != 0)
                        {
                            Red = TempColor.R;
                            Green = TempColor.G;
                            Blue = TempColor.B;
                            // gray is fixed at 2, so only the weighted formula below runs.
                            int gray = 2;

                            switch (gray)
                            {
                                //灰度值计算方法1
                                case 0:
                                    TempValue = (Red + Green + Blue) / 3;
                                    break;
                                //灰度值计算方法2
                                case 1:
                                    TempValue = (Red > Green) ? Red : Green;
                                    TempValue = (TempValue > Blue) ? TempValue : Blue;
                                    break;
                                //灰度值计算方法3
                                case 2:
                                    // Each term is truncated separately: R=200, G=100, B=50 gives
                                    // 140 + 20 + 5 = 165, and pure white gives 178 + 51 + 25 =
                                    // 254, so the result stays within 0 to 255.
                                    TempValue = (int)(0.7 * Red) + (int)(0.2 * Green) + (int)(0.1 * Blue);
                                    break;
                            }

                            // The three-argument FromArgb sets alpha to 255, so every
                            // non-transparent source pixel becomes fully opaque gray.
                            NewBitmap.SetPixel(i, j, Color.FromArgb(TempValue, TempValue, TempValue));
                        }
                    }
                }
            }
            return NewBitmap;
        }
        /// <summary>
        /// 将图片改为红色定照效果
        /// </summary>
        public static Bitmap changeImageToRed(Bitmap OldBitmap)
        {
            // Uses the same weighted value as changeImageToGray but keeps red at 255 and writes
            // the value into green and blue, which gives a red tint; transparent pixels are
            // skipped the same way.
            Bitmap NewBitmap = new Bitmap(OldBitmap.Width, OldBitmap.Height);
            {
                Color TempColor;
                int TempValue, Alpha, Red, Green, Blue;
                for (int i = 0; i < OldBitmap.Width; i++)
                {
                    for (int j = 0; j < OldBitmap.Height; j++)
                    {
                        TempColor = OldBitmap.GetPixel(i, j);
                        Alpha = TempColor.A;
                        TempValue = 0;
                        if (Alpha != 0)
                        {
                            Red = TempColor.R;
                            Green = TempColor.G;
                            Blue = TempColor.B;
                            int gray = 2;

                            switch (gray)
                            {
                                //灰度值计算方法1
                                case 0:
                                    TempValue = (Red + Green + Blue) / 3;
                                    break;
                                //灰度值计算方法2
                                case 1:
                                    TempValue = (Red > Green) ? Red : Green;
                                    TempValue = (TempValue > Blue) ? TempValue : Blue;
                                    break;
                                //灰度值计算方法3
                                case 2:
                                    TempValue = (int)(0.7 * Red) + (int)(0.2 * Green) + (int)(0.1 * Blue);
                                    break;
                            }

                            // Example: a weighted value of 165 becomes (255, 165, 165), and black
                            // becomes pure red (255, 0, 0).
                            NewBitmap.SetPixel(i, j, Color.FromArgb(255, TempValue, TempValue));
                        }
                    }
                }
            }
            return NewBitmap;
        }
        /// <summary>
        /// 获得登录需要用到的对象
        /// </summary>
        /// <param name="lhmodule"></param>
        /// <returns></returns>
        public static LHSingleLoginObj getSingleLoginObjFromModule(LHModule lhmodule)
        {
            // Never returns null: it fills as much as the data allows and returns early at each
            // gap. finalUrl is always set from dllName; loginUrl and requestMethod need network
            // access, a singleLoginPid and a matching LHLogin; credentials come from a usable
            // LHLoginUser or, failing that, from the terminal itself when its gpsType is "2".
            LHSingleLoginObj singleLogin = new LHSingleLoginObj();
            string lhdllName = lhmodule.dllName;
            if (string.IsNullOrWhiteSpace(lhdllName))
            {
                return singleLogin;
            }
            // A ':' at index 1 or later marks the value as already absolute, as in a drive path
            // "C:\a.exe", and it is kept. "web\a.html" has none and becomes StartupPath +
            // "\web\a.html"; a missing leading backslash is added first.
            if (lhdllName.IndexOf(":") < 1)
            {
                if (!lhdllName.StartsWith("\\"))
                {
                    lhdllName = "\\" + lhdllName;
                }
                lhdllName = Application.StartupPath + lhdllName;
            }
            singleLogin.finalUrl = lhdllName;
            if (!isNetwork())
            {
                return singleLogin;
            }
            if (string.IsNullOrWhiteSpace(lhmodule.singleLoginPid))
            {
                return singleLogin;
            }
            string loginPID = lhmodule.singleLoginPid;
            LHLogin lhlogin = getLhLoginByProjectID(loginPID);
            if (lhlogin == null || string.IsNullOrWhiteSpace(lhlogin.loginUrl))
            {
                return singleLogin;
            }
            singleLogin.loginUrl = lhlogin.loginUrl;
            singleLogin.requestMethod = lhlogin.requestMethod;
            LHLoginUser lhloginuser = getLhLoginUserByProjectID(loginPID);
            if (lhloginuser == null || string.IsNullOrWhiteSpace(lhloginuser.userId) || string.IsNullOrWhiteSpace(lhloginuser.password))
            {
                // Without stored credentials, a terminal of gpsType "2" logs in with loginType
                // "0", its imei as user id, Evbeza.Usually.currentSuccess as password and an empty
                // key; other types are left without credentials.
                if (lhgpsInfo.gpsType.Equals("2"))
                {
                    singleLogin.loginType = "0";
                    singleLogin.userId = lhgpsInfo.imei;
                    singleLogin.password = Evbeza.Usually.currentSuccess;
                    singleLogin.key = "";
                }
            }
            else
            {
                singleLogin.loginType = lhloginuser.type;
                singleLogin.userId = lhloginuser.userId;
                singleLogin.password = lhloginuser.password;
                singleLogin.key = lhloginuser.loginkey;
            }
            return singleLogin;
        }
        /// <summary>
        /// 单点登录动作，使用ie执行动作
        /// </summary>
        /// <param name="lhmodule"></param>
        public static void singleLoginWithIE(LHModule lhmodule)
        {
            // Only the SingleLoginIE constructor is called and the instance is not kept.
            LHSingleLoginObj lhleo = getSingleLoginObjFromModule(lhmodule);
            if (lhleo == null)
            {
                return;
            }
            SingleLogin.SingleLoginIE cbo = new MisaFen.SingleLogin.SingleLoginIE(lhleo); 
        }
        /// <summary>
        /// 单点登录动作，使用ie执行动作
        /// </summary>
        /// <param name="singleLogin"></param>
        public static void singleLoginWithIE(LHSingleLoginObj singleLogin)
        {
            if (singleLogin == null)
            {
                return;
            }
            SingleLogin.SingleLoginIE cbo = new MisaFen.SingleLogin.SingleLoginIE(singleLogin);
        }
        /// <summary>
        /// 采用form单点登录本系统的统一页面onLoad方式
        /// </summary>
        /// <param name="singleLogin"></param>
        public static void singleLoginWithForm(LHSingleLoginObj singleLogin)
        {
            if (singleLogin == null)
            {
                return;
            }
            // Builds a host form at runtime and creates the DALRADEX control from TorneVik.dll by
            // reflection. The login object reaches the control only through its Tag, which is set
            // before the form is shown; Size is assigned before maximizing so it becomes the
            // restore size.
            Form form = new Form();
            form.Size = new Size(1024, 600);
            form.StartPosition = FormStartPosition.CenterScreen;
            form.WindowState = FormWindowState.Maximized;

            form.Icon = StaticUtil.mainIcon;
            form.Text = singleLogin.name;
            object obj = SoldeTec.getInstanceByDllName("TorneVik.dll", "DALRADEX.DALRADEX");
            Control c = obj as Control;
            if (c != null)
            {
                c.Tag = singleLogin;
                c.Dock = DockStyle.Fill;
                form.Controls.Add(c); 
                form.ShowDialog();
            }
            else
            {
                MessageBox.Show("TorneVik.dll未找到，请联系系统管理员。");
            }
        }
        /// <summary>
        /// 使用exe文件执行单点登录需要的页面
        /// </summary>
        /// <param name="singleLogin"></param>
        public static void singleLoginWithLHWBEXE(LHSingleLoginObj singleLogin, string titleName, string loginKey)
        {
            if (singleLogin == null)
            {
                return;
            }
            // Arguments are joined with single spaces and none are quoted. Base64 text contains no
            // spaces, which keeps the URL in one argument, but titleName, loginKey, userId and
            // password must not contain spaces or they split into extra arguments.
            string finalUrl = getBase64FromString(singleLogin.finalUrl);
            string args = finalUrl + " " + titleName + " " + loginKey + " " + singleLogin.userId + " " + singleLogin.password;
            StaticUtil.runEXE(Application.StartupPath + "\\SolvoriaWebBroswer.exe", args);
        }
        #region 获得需要打开的服务器路径，请求servlet等方式

        /// <summary>
        /// 获取项目需要下载的文件路径
        /// </summary>
        /// <param name="serverForInstall"></param>
        /// <param name="projectid"></param>
        /// <param name="type"></param>
        /// <param name="adcd"></param>
        /// <param name="dbid"></param>
        /// <returns></returns>
        public static string GetDownloadFilePathForProject(string serverForInstall, string projectid, string type, string adcd, string dbid)
        {
            // Parameters are appended without URL encoding, so values must be plain text. A null
            // response, one starting with "-1", or the "servletFalse" sentinel all become "".
            string url = "http://" + serverForInstall + "/SolvoriaCenter/servlet/GetDownloadFilePathForProject";
            string parameter = "projectid=" + projectid;
            parameter += "&type=" + type;
            parameter += "&adcd=" + adcd;
            parameter += "&dbid=" + dbid;

            string result = requestServlet(url, parameter, false);
            if (result == null || result.StartsWith("-1") || result.Equals("servletFalse"))
            {
                return "";
            }
            return result;
        }
        /// <summary>
        /// 通过项目id获取对应单点登录的url地址
        /// </summary>
        /// <param name="projectID"></param>
        /// <returns></returns>
        public static LHLogin getLhLoginByProjectID(string projectID)
        {
            // The list is fetched once for softID from serverForPower and reused; without a
            // network the user is warned and null is returned. Matching is by exact projectId, and
            // a list entry with a null projectId would throw.
            if (lhloginlist == null)
            {
                if (!isNetwork())
                {
                    MessageBox.Show("不能连接服务器，无法进行单点登录，请检查网络。服务器地址为：" + StaticUtil.serverPowerIP);
                    return null;
                }
                string url = "http://" + lhproject.serverForPower + "/SolvoriaCenter/servlet/GetSingleLoginProjectList";
                string parameter = "projectid=" + softID;
                string result = requestServlet(url, parameter, false);
                if (result != null && result.Length > 0 && !result.Equals("servletFalse"))
                {
                    lhloginlist = JsonConvert.DeserializeObject<List<LHLogin>>(result);
                }
            }

            if (lhloginlist == null || lhloginlist.Count == 0)
            {
                return null;
            }
            foreach (LHLogin var in lhloginlist)
            {
                if (var.projectId.Equals(projectID))
                {
                    return var;
                }
            }
            return null;
        }
        /// <summary>
        /// 通过项目id获取对应单点登录的账号
        /// </summary>
        /// <param name="projectID"></param>
        /// <returns></returns>
        public static LHLoginUser getLhLoginUserByProjectID(string projectID)
        {
            // Same caching as getLhLoginByProjectID, but the list is requested for the logged-in
            // gpsId and matched on the nested id.projectId.
            if (lhloginuserlist == null)
            {
                if (!isNetwork())
                {
                    MessageBox.Show("不能连接服务器，无法进行单点登录，请检查网络。服务器地址为：" + StaticUtil.serverPowerIP);
                    return null;
                }
                string url = "http://" + lhproject.serverForPower + "/SolvoriaCenter/servlet/GetSingleLoginAccountList";
                string parameter = "gpsid=" + lhgpsInfo.gpsId;
                string result = requestServlet(url, parameter, false);
                if (result != null && result.Length > 0 && !result.Equals("servletFalse"))
                {
                    lhloginuserlist = JsonConvert.DeserializeObject<List<LHLoginUser>>(result);
                }
            }

            if (lhloginuserlist == null || lhloginuserlist.Count == 0)
            {
                return null;
            }
            foreach (LHLoginUser var in lhloginuserlist)
            {
                if (var.id.projectId.Equals(projectID))
                {
                    return var;
                }
            }
            return null;
        }
        //代登录
        public static void singleLoginChecked(LHLogin lhlogin, LHLoginUser lhloginuser)
        {
            SingleLoginFrom slf = new SingleLoginFrom(lhlogin, lhloginuser);
            slf.ShowDialog();
        }
        /// <summary>
        /// 更新postgis的文件
        /// </summary>
        /// <param name="filePath"></param>
        public static void updatePostGisDataFile(string filePath)
        {
            // For dbtype "1" the upload carries the trimmed administrative prefix of dataADCD, so
            // "123400000000000" sends "1234" and an all-zero code sends "0"; other db types send
            // "". The file goes to serverForInstall under softID.
            if (!File.Exists(filePath))
            {
                MessageBox.Show("上传的PostGis文件不存在，路径：" + filePath);
                return;
            }
            if (lhproject == null)
            {
                MessageBox.Show("获取项目信息失败，请在龙慧开发框架下调用上传PostGis方法。" + filePath);
                return;
            }
            string fileName = Path.GetFileName(filePath);
            string filepath = "";
            if (!string.IsNullOrWhiteSpace(lhproject.dbtype) && "1".Equals(lhproject.dbtype))
            {
                filepath = getFilterAdcd(StaticUtil.dataADCD);
                if (string.IsNullOrWhiteSpace(filepath))
                {
                    filepath = "0";
                }
            }
            MultFileHttpRequestClient mfhr = new MultFileHttpRequestClient();
            string url = "http://" + lhproject.serverForInstall + "/SolvoriaCenter/servlet/UploadPostGisData";
            mfhr.uploadFileProgress(url, filePath, StaticUtil.softID, filepath);
        }

        /// <summary>
        /// Path, project and server path are checked before upload, but lhproject itself is not, so
        /// it must already be set.
        /// </summary>
        public static void updateProjectFile(string filePath, string projectId, string serverPath)
        {
            if (!File.Exists(filePath))
            {
                MessageBox.Show("上传的文件不存在，路径：" + filePath);
                return;
            }
            if (string.IsNullOrWhiteSpace(projectId))
            {
                MessageBox.Show("项目ID不能为空。");
                return;
            }
            if (string.IsNullOrWhiteSpace(serverPath))
            {
                MessageBox.Show("服务器路径不能为空。");
                return;
            }
            MultFileHttpRequestClient mfhr = new MultFileHttpRequestClient();
            string url = "http://" + lhproject.serverForInstall + "/SolvoriaCenter/servlet/UploadProjectData";
            mfhr.uploadFileProgress(url, filePath, projectId, serverPath);
        }
        /// <summary>
        /// 同步权限
        /// </summary>
        /// <returns></returns>
        public static void syncPower()
        {
            // Downloads this machine's terminal row and its per-project power rows and saves them
            // locally. Without a network it returns at once, and every other failure is absorbed
            // by the empty catch.
            if (!isNetwork())
            {
                return;
            }
            try
            {
                string url = "http://" + lhproject.serverForPower + "/SolvoriaCenter/servlet/GetTerminalPowerForProject";
                string parameter = "imei=" + System.Web.HttpUtility.UrlEncode(regcode, System.Text.Encoding.UTF8);
                parameter += "&projectid=";
                string result = requestServlet(url, parameter, false);
                // Every occurrence of the text null is replaced, turning JSON nulls into '' which
                // Newtonsoft.Json reads as an empty string. The failure sentinel "servletFalse" is
                // 12 characters, passes the length check and fails deserialization, so the catch
                // drops it.
                result = result.Replace("null", "''");
                result = result.Replace("\r\n", "");
                if (result.Length < 5)
                {
                    return;
                }
                TerminalAndPower tap = JsonConvert.DeserializeObject<TerminalAndPower>(result);
                // The terminal row is saved only when its gpsId parses as a positive integer; each
                // power row is saved with gpsId and projectId as its key columns.
                if (tap.lhgpsinfo != null && tap.lhgpsinfo.gpsId != null && Convert.ToInt32(tap.lhgpsinfo.gpsId) > 0)
                {
                    LHSql.SaveInstanceToDB(tap.lhgpsinfo, "Lhgpsinfo", new string[] { "gpsId" });
                }
                if (tap.lhgpspowerList != null && tap.lhgpspowerList.Count > 0)
                {
                    foreach (LHGpsPower lhgpspower in tap.lhgpspowerList)
                    {
                        LHSql.SaveInstanceToDB(lhgpspower, "Lhgpspower", new string[] { "gpsId", "projectId" });
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// 请求服务器servlet
        /// </summary>
        /// <param name="url"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public static string requestServlet(string url, string param, bool showErrorFlg = false)
        {
            // POSTs param as a UTF-8 form body and returns the whole response text with CRLF pairs
            // removed. Any exception is logged, optionally shown, and turns into "servletFalse",
            // the sentinel callers test for.
            string result = "servletFalse";
            HttpWebRequest myHttpWebRequest = null;
            HttpWebResponse myHttpWebResponse = null;
            Stream stream = null;
            Stream responseStream = null;
            StreamReader readStream = null;
            try
            {
                myHttpWebRequest = (HttpWebRequest)WebRequest.Create(url);
                myHttpWebRequest.Method = "POST";
                myHttpWebRequest.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1; SV1; .NET CLR 1.1.4322)";
                myHttpWebRequest.ContentType = "application/x-www-form-urlencoded";
                byte[] bs = System.Text.Encoding.UTF8.GetBytes(param);
                myHttpWebRequest.ContentLength = bs.Length;
                stream = myHttpWebRequest.GetRequestStream();
                stream.Write(bs, 0, bs.Length);
                // Application.DoEvents lets the UI process pending messages while the request is
                // in flight, which also means other event handlers can run at this point.
                Application.DoEvents();
                stream.Flush();
                stream.Close();
                myHttpWebResponse = (HttpWebResponse)myHttpWebRequest.GetResponse();
                responseStream = myHttpWebResponse.GetResponseStream();
                readStream = new StreamReader(responseStream);

                result = readStream.ReadToEnd();
            }
            catch (Exception e)
            {
                LHLog.WriteLine(e.Message);
                if (showErrorFlg)
                {
                    MessageBox.Show(e.Message, "系统提示");
                }
                result = "servletFalse";
            }
            finally
            {
                if (readStream != null)
                {
                    readStream.Close();
                }
                if (responseStream != null)
                {
                    responseStream.Close();
                }
                if (stream != null)
                {
                    stream.Close();
                }
                if (myHttpWebResponse != null)
                {
                    myHttpWebResponse.Close();
                }
                // Abort in the finally block ends the request even when reading the response
                // failed partway.
                if (myHttpWebRequest != null)
                {
                    myHttpWebRequest.Abort();
                }
            }
            if (result != null)
            {
                result = result.Replace("\r\n", "");
            }
            return result;
        }

        public static bool checkServerIP(string serverIP)
        {
            // The port and path are fixed, so serverIP must be the bare host. Any response shorter
            // than 15 characters counts as unreachable; "servletFalse" is 12, so a failed request
            // returns false without parsing. Otherwise the server is accepted only when the text
            // parses into a non-empty role list.
            string url = "http://" + serverIP + ":8739/SolvoriaCenter/servlet/GetRoleList";
            string parameter = "projectid=solvoriaPowerCenter";
            string result = requestServlet(url, parameter, false);
            result = result.Replace("null", "''");
            result = result.Replace("\r\n", "");
            if (result.Length < 15)
            {
                return false;
            }
            try
            {
                List<LHRole> rolelist = JsonConvert.DeserializeObject<List<LHRole>>(result);
                if (rolelist != null && rolelist.Count > 0)
                {
                    return true;
                }
            }
            catch (Exception)
            {
            }
            return false;
        }
        /// <summary>
        /// 获得某个链接的网页内容
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static string getServerData(string url)
        {
            // Plain GET decoded as UTF-8; any failure returns "" rather than throwing.
            try
            {
                WebClient MyWebClient = new WebClient();
                byte[] PostData = MyWebClient.DownloadData(url);
                return System.Text.Encoding.UTF8.GetString(PostData);
            }
            catch
            {
                return "";
            }
        }
        /// <summary>
        /// 是否能连通龙慧服务器信息
        /// </summary>
        public static bool isNetwork()
        {
            // The host is taken from serverForPower by splitting on ':', so "host:8080" gives
            // "host". The result is stored in serverPowerIP and only computed while that field is
            // blank, then one ping decides the answer.
            if (string.IsNullOrWhiteSpace(serverPowerIP))
            {
                serverPowerIP = "203.0.113.10";
                if (lhproject != null && !string.IsNullOrWhiteSpace(lhproject.serverForPower))
                {
                    string[] aray = lhproject.serverForPower.Split(':');
                    if (!string.IsNullOrWhiteSpace(aray[0]) && aray[0].Length > 0)
                    {
                        serverPowerIP = aray[0];
                    }
                }
            }
            return PingTest(serverPowerIP);
        }
        #endregion
        /// <summary>
        /// 获得当前外网IP地址
        /// </summary>
        /// <returns></returns>
        public static string GetAddressIP()
        {
            // Scrapes an external page for two fragments: the address inside one span and the
            // location text inside another. The result is "location|address", with each &nbsp; in
            // the location also turned into '|'; any network or parsing exception gives null.
            string result = null;
            try
            {
                string htmlUrl = "";
                WebRequest wr = WebRequest.Create("http://ip.qq.com/");
                wr.Timeout = 10000;
                WebResponse myResponse = wr.GetResponse();
                Stream myStream = myResponse.GetResponseStream();
                StreamReader sr = new StreamReader(myStream, Encoding.Default);
                string myString = sr.ReadToEnd();
                // Each octet must be 0 to 255 written without leading zeros, since the
                // alternatives are 25x, 2xx, 1xx, a two-digit number starting 1-9, or a single
                // digit.
                Regex r = new Regex(@"您当前的IP为：<span class=""red"">((25[0-5]|2[0-4]\d|1\d\d|[1-9]\d|\d)\.){3}(25[0-5]|2[0-4]\d|1\d\d|[1-9]\d|\d)</span>", RegexOptions.IgnoreCase);
                Match m = r.Match(myString);
                if (m != null)
                {
                    htmlUrl = m.Groups[0].Value;
                    result = GetValueFromHtmlNode(htmlUrl);
                }
                r = new Regex("该IP所在地为：<span>(\\s|\\S)+</span>", RegexOptions.IgnoreCase);
                m = r.Match(myString);
                if (m != null)
                {
                    htmlUrl = m.Groups[0].Value;
                    htmlUrl = GetValueFromHtmlNode(htmlUrl);
                    htmlUrl = htmlUrl.Replace("&nbsp;", "|");
                    result = htmlUrl + "|" + result;
                }
                m = null;
                myString = null;
                if (myStream != null)
                {
                    myStream.Close();
                }
                if (sr != null)
                {
                    sr.Close();
                }
                if (wr != null)
                {
                    wr.Abort();
                }
            }
            catch
            {
                result = null;
            }
            return result;
        }
        /// <summary>
        /// 功能：获取HTML文本
        /// </summary>
        /// <param name="url">要取得HTML的地址</param>
        /// <returns></returns>
        public static string GetHtml(string url, Encoding encoding)
        {
            // The body is decoded with the caller's encoding; any failure, including a malformed
            // URL, returns "".
            string htmlstr = "";
            try
            {
                Uri murl = new Uri(url);
                System.Net.WebRequest webRequest = System.Net.WebRequest.Create(murl);
                System.IO.Stream s = webRequest.GetResponse().GetResponseStream();
                System.IO.StreamReader sr = new System.IO.StreamReader(s, encoding);
                htmlstr = sr.ReadToEnd();
            }
            catch (Exception)
            {
            }
            return htmlstr;
        }
        /// <summary>
        /// 获得本机电脑的 IP 地址和所位于区域
        /// </summary>
        /// <returns></returns>
        public static string GetIpDetails()
        {
            // Same result as GetAddressIP: "location|address", or null on failure.
            return GetAddressIP();
        }

        #region 网络连通方法

        public static bool PingTest(string pIp)
        {
            try
            {
                // Sends one echo with a 5000 ms timeout and a fixed ASCII payload; only
                // IPStatus.Success counts as reachable, and exceptions such as an unresolvable
                // host give false.
                Ping mPingSender = new Ping();
                string strRemoteHostAddress = pIp;
                PingOptions objPingOpt = new PingOptions();
                objPingOpt.DontFragment = true;
                string strPingData = "sendData:goodgoodgoodgoodgoodgood";
                byte[] bytPingData = Encoding.ASCII.GetBytes(strPingData);
                int intTimeOut = 5000;//5秒超时
                PingReply objReply = mPingSender.Send(strRemoteHostAddress, intTimeOut, bytPingData);
                if (objReply.Status == IPStatus.Success)
                {
                    return true;
                }
                    return false;

            }
            catch (Exception)
            {
                return false;
            }
        }
        #endregion

        /// <summary>
        /// 根据文件路径下载文件在文件
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static void downFile(string filePath)
        {
            try
            {
                // Downloads synchronously into the startup folder under the last URL segment,
                // overwriting a file of that name; every failure is swallowed, so callers cannot
                // tell whether it worked.
                myWebClient = new WebClient();
                myWebClient.Proxy = WebRequest.DefaultWebProxy;

                //--------根据文件的url获取文件的服务器名称---------
                int lastdian = filePath.LastIndexOf("/");
                string fileName = filePath.Substring(lastdian + 1);//用来记录需要下载文件在客户端上的路径
                clientPath = Application.StartupPath + "\\" + fileName;
                myWebClient.DownloadFile(new Uri(filePath), clientPath);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// 下载文件选择保存路径没有选择
        /// </summary>
        /// <param name="fileUrlPath"></param>
        /// <param name="targetPath"></param>
        /// <param name="showSavePathDialog"></param>
        /// <returns></returns>
        public static string downLoadFileWithProgressBar(string fileUrlPath, string targetPath, bool showSavePathDialog)
        {
            // The file name is the text after the last '/'. When the dialog is shown and a folder
            // is chosen it replaces targetPath; cancelling keeps the targetPath passed in.
            // ProgressForm performs the download, and the path is returned only when it closes
            // with OK, otherwise "".
            string fileName = fileUrlPath.Substring(fileUrlPath.LastIndexOf('/') + 1);
            if (string.IsNullOrWhiteSpace(fileName))
            {
                MessageBox.Show("需要下载的Url的文件路径不正确。");
                return "";
            }
            FolderBrowserDialog folderselect;
            if (showSavePathDialog)
            {
                folderselect = new FolderBrowserDialog();
                folderselect.ShowDialog();
                if (!string.IsNullOrWhiteSpace(folderselect.SelectedPath))
                {
                    targetPath = folderselect.SelectedPath + "\\" + fileName;
                }
            }
            if (string.IsNullOrWhiteSpace(targetPath))
            {
                MessageBox.Show("请选择下载文件需要保存的文件路径。");
                return "";
            }
            ProgressForm pf = new ProgressForm(fileUrlPath, targetPath);
            pf.promptString = "正在下载文件，请稍后.....";
            pf.autoCloseFlg = true;
            pf.ShowDialog(mainForm);
            if (pf.DialogResult == DialogResult.OK)
            {
                return targetPath;
            }
            return "";
        }

        /// <summary>
        /// 下载文件然后自动执行
        /// </summary>
        /// <param name="filePath"></param>
        public static void downFileAndRun(string filePath)
        {
            // Starts an asynchronous download into the startup folder and returns at once; the
            // completion handler runs the file. Because clientPath is a single static field, the
            // handler starts whatever path the most recent call stored.
            try
            {
                myWebClient = new WebClient();
                myWebClient.Proxy = WebRequest.DefaultWebProxy;
                myWebClient.DownloadFileCompleted += new AsyncCompletedEventHandler(client_DownloadFileCompleted);
                int lastdian = filePath.LastIndexOf("/");
                string fileName = filePath.Substring(lastdian + 1);//用来记录需要下载文件在客户端上的路径
                clientPath = Application.StartupPath + "\\" + fileName;
                myWebClient.DownloadFileAsync(new Uri(filePath), clientPath);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message + "文件路径：" + filePath);
            }
        }

        /// <summary>
        ///文件下载完成后执行的方法
        /// </summary>
        private static void client_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            try
            {
                // A failed download shows the error; a successful one starts the file through the
                // shell only if it exists on disk.
                if (e.Error != null)
                {
                    System.Windows.Forms.MessageBox.Show(e.Error.ToString());
                }
                else
                {
                    if (File.Exists(clientPath))
                    {
                        Process.Start(clientPath);
                    }
                }
            }
            catch (Exception kk)
            {
                System.Windows.Forms.MessageBox.Show(kk.Message);
            }
        }
        
        /// <summary>
        /// 用户默认的浏览器执行指定的url页面
        /// </summary>
        /// <param name="url"></param>
        public static void runUrl(string url)
        {
            try
            {
                // Process.Start with a URL as FileName relies on the shell to open it with the
                // associated program. FileInfo resolves "explorer.exe" against the current
                // directory, so the working directory ends up as that directory.
                Process proc = new Process();
                FileInfo fi = new FileInfo("explorer.exe");
                proc.StartInfo.WorkingDirectory = fi.Directory.FullName;
                proc.StartInfo.FileName = url;
                proc.Start();
            }
            catch
            {
                MessageBox.Show("运行失败，地址为：" + url);
            }
        }
        /// <summary>
        /// 采用EO内核的浏览器载入龙慧界面
        /// </summary>
        /// <param name="url"></param>
        public static void loadUrlWithForm(string url,int fullFlg,int borderFlg,int width = 800,int height = 600)
        {
            // The browser control is used only when EO.WebEngine.dll sits in the startup folder.
            // An instance that is a Form is shown modally; one that is not falls back to the
            // default browser, and when no ITorneVik instance is created nothing is opened.
            string dllPath = Application.StartupPath + "\\EO.WebEngine.dll";
            if (File.Exists(dllPath))
            {
                object obj = SoldeTec.getInstanceByDllName("WFEOWebBroswer.dll", "WFEOWebBroswer.WFWebBroswer");
                ITorneVik iwb = obj as ITorneVik;
                if (iwb != null)
                {
                    iwb.loadUrl(url, fullFlg, borderFlg, width, height);
                    if (iwb is Form)
                    {
                        (iwb as Form).ShowDialog();
                    }
                    else
                    {
                        runUrl(url);
                    }
                }
            }
            else
            {
                runUrl(url);
            }
        }
        /// <summary>
        /// 获取页面化ie插件的主界面，可以把当前路劲，间隔下层在插入，用法：getChromeBroswer().setURL(url);
        /// </summary>
        /// <returns></returns>
        public static Control getChromeBroswerInstance(string url)
        {
            // Returns the ChromeBroswer control already loaded with the URL, with the full flag 1
            // and zero border and size, for the caller to host; null when the control cannot be
            // created or the engine DLL is missing.
            string dllPath = Application.StartupPath + "\\EO.WebEngine.dll";
            if (File.Exists(dllPath))
            {
                object obj = SoldeTec.getInstanceByDllName("WFEOWebBroswer.dll", "WFEOWebBroswer.ChromeBroswer");
                ITorneVik iwb = obj as ITorneVik;
                if (iwb != null)
                {
                    iwb.loadUrl(url, 1, 0, 0, 0);
                    return obj as Control;
                }
                return null;
            }
            MessageBox.Show("浏览器控件WFEOWebBroswer.dll不存在，请联系系统管理员！");
            return null;
        }
        #region 根据DataRow进行赋值
        /// <summary>
        /// 将dataRow赋值给对象
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="row"></param>
        /// <returns></returns>
        public static Object instanceObjFromRow(Object obj, DataRow row)
        {
            // Copies each public property from the row column of the same name, converting the
            // text from getDataRowValue with Convert.ChangeType; the listed navigation and
            // collection properties and id are skipped. Conversion failures are swallowed per
            // property, but a property with no matching column still makes getDataRowValue show a
            // message box.
            if (obj == null)
            {
                MessageBox.Show("需要根据dataRow赋值的对象不能为空。");
                return null;
            }
            foreach (PropertyInfo pinfo in obj.GetType().GetProperties())
            {
                if (pinfo.Name.Equals("parentObject")
                    || pinfo.Name.Equals("sunObject")
                    || pinfo.Name.Equals("roleListInstance")
                    || pinfo.Name.Equals("groupListInstance")
                    || pinfo.Name.Equals("teminalListInstance")
                    || pinfo.Name.Equals("id")
                    )
                {
                    continue;
                }
                else
                {
                    try
                    {
                        // Values arrive as text, so a DBNull int column gives "" and ChangeType
                        // throws, leaving that property at its old value; for a string property
                        // the same row gives "".
                        pinfo.SetValue(obj, Convert.ChangeType(getDataRowValue(row, pinfo.Name), pinfo.PropertyType), null);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            return obj;
        }
        /// <summary>
        /// 将dataRow赋值给对象，包括id值
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="row"></param>
        /// <returns></returns>
        public static Object instanceObjFromRowWithID(Object obj, DataRow row)
        {
            // Unlike instanceObjFromRow, id is included and no type conversion happens, so only
            // string properties receive values; setting any other type throws and is skipped. A
            // missing id column is silent because getDataRowValue suppresses the message for id.
            foreach (PropertyInfo pinfo in obj.GetType().GetProperties())
            {
                if (pinfo.Name.Equals("parentObject")
                    || pinfo.Name.Equals("sunObject")
                    )
                {
                    continue;
                }
                else
                {
                    try
                    {
                        pinfo.SetValue(obj, getDataRowValue(row, pinfo.Name), null);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            return obj;
        }
        public static string getJsonString(DataTable dt, int rowIndex)
        {
            // Builds one JSON object from the row with every value as a string; CR and LF are
            // removed and double quotes are backslash-escaped. The trailing comma is dropped when
            // the text is longer than 10 characters, before the closing brace.
            string table = "{";
            DataRow dr = dt.Rows[rowIndex];
            for (int j = 0; j < dt.Columns.Count; j++)
            {
                String key = dt.Columns[j].ColumnName;
                table += "\"" + key + "\":";
                String value = dr[key].ToString();
                value = value.Replace("\r", "");
                value = value.Replace("\n", "");
                value = value.Replace("\"","\\\"");
                table += "\"" + value + "\",";
            }
            if (table.Length > 10)
            {
                table = table.Substring(0, table.Length - 1);
            }
            table += "}";
            return table;
        }
        #endregion
        #region 读取公共方法
        /// <summary>
        /// 由BASE64字符串打开Image对象
        /// </summary>
        /// <param name="base64Img"></param>
        /// <returns></returns>
        public static Bitmap Base64StringToImage(string base64Img)
        {
            // The MemoryStream is left open because a GDI+ Bitmap reads from its stream for its
            // whole life; disposing the bitmap is up to the caller. Invalid Base64 or image data
            // shows a message and returns null.
            if (base64Img == null || base64Img.Length == 0)
            {
                return null;
            }
            try
            {
                byte[] b = Convert.FromBase64String(base64Img); //将base64字符串转换为Byte[]数组
                MemoryStream stream = new MemoryStream(b); //创建Stream

                Bitmap image = new Bitmap(stream); //将Stream转换为Image对象
                return image;

            }
            catch (Exception ex)
            {
                MessageBox.Show("Base64StringToImage 转换失败\nException：" + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Base64图片转icon
        /// </summary>
        /// <param name="base64Img">图片Base64码</param>
        /// <param name="icoPath">保存icon路径地址srdc:(C:\Users\admin\Desktop\aa.ico)</param>
        /// <returns>true：成功，false失败</returns>
        public static bool Base64StringToIco(string base64Img, string icoPath)
        {
            // Decodes to a Bitmap, wraps its GetHicon handle in an Icon and writes it to icoPath,
            // replacing any existing file. Failures are logged, not shown, and return false.
            if (base64Img == null || base64Img.Length == 0)
            {
                return false;
            }
            try
            {
                byte[] b = Convert.FromBase64String(base64Img); //将base64字符串转换为Byte[]数组
                MemoryStream stream = new MemoryStream(b); //创建Stream

                Bitmap img = new Bitmap(stream); //将Stream转换为Image对象
                Icon icon = Icon.FromHandle(img.GetHicon());
                FileStream fs = new FileStream(icoPath, FileMode.Create);
                icon.Save(fs);
                img.Dispose();
                fs.Close();
                fs.Dispose();
                icon.Dispose();
                return true;
            }
            catch (Exception ex)
            {
                LHLog.WriteLine("Base64StringToIco 转换失败\nException：" + ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Bitmap图片转icon
        /// </summary>
        /// <param name="bit">Bitmap图片</param>
        /// <param name="icoPath">保存icon路径地址路径(C:\Users\admin\Desktop\aa.ico)</param>
        /// <returns></returns>
        public static bool BitmapToIco(Bitmap bit, string icoPath)
        {
            try
            {
                // The bitmap stays owned by the caller and is not disposed here. The log text on
                // failure is the same as Base64StringToIco's.
                Icon icon = Icon.FromHandle(bit.GetHicon());
                FileStream fs = new FileStream(icoPath, FileMode.Create);
                icon.Save(fs);
                fs.Close();
                fs.Dispose();
                icon.Dispose();
                return true;
            }
            catch (Exception ex)
            {
                LHLog.WriteLine("Base64StringToIco 转换失败\nException：" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 读取指定sourceID的图片
        /// </summary>
        /// <param name="sourceID"></param>
        /// <returns></returns>
        public static Bitmap getImageFromSourceID(string sourceID)
        {
            // The content column holds a Base64 image, decoded through Base64StringToImage; an
            // unknown sourceID or empty content returns null.
            string sql = "select content from LHSource where sourceID='" + escapeSqlValue(sourceID) + "'";
            object value = LHSql.GetSingleValue(sql);
            if (value != null && value.ToString().Length > 0)
            {
                return Base64StringToImage(value.ToString());
            }
            return null;
        }
        /// <summary>
        /// 获取选中的datarow对象，用于配合数据展现列表
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public static DataRow getSelectRow(DataGridView dr)
        {
            // The grid must be data-bound to a DataTable or DataView, because the bound item is
            // cast to DataRowView, and a cell-only selection leaves SelectedRows empty, so
            // full-row selection is needed.
            if (dr.SelectedCells == null || dr.SelectedCells.Count == 0)
            {
                return null;
            }
            DataRowView CurrentDataRowView = (DataRowView)dr.SelectedRows[0].DataBoundItem;
            return CurrentDataRowView.Row;
        }
        /// <summary>
        /// dataRow对应索引的值，将Datatable按照对象的样子是解开属性值
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="prop"></param>
        /// <returns></returns>
        public static string getDataRowValue(DataRow dr, string prop)
        {
            // DateTime values are formatted to whole seconds and DBNull becomes "". A missing
            // column shows the exception in a message box unless the name is id, and "" is
            // returned either way.
            try
            {
                string result = "";
                Object obj = dr[prop];
                if (obj != null)
                {
                    if (obj is DateTime)
                    {
                        result = ((DateTime)obj).ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    else
                    {
                        result = obj.ToString();
                    }
                }
                return result;
            }
            catch (Exception e)
            {
                if (!prop.Equals("id"))
                {
                    MessageBox.Show(e.Message);
                }
                return "";
            }
        }
        /// <summary>
        /// 从html元素中获取文本信息
        /// </summary>
        /// <param name="htmlNode"></param>
        /// <returns></returns>
        private static string GetValueFromHtmlNode(string htmlNode)
        {
            // Returns the text between the first '>' and the last '<': "<span>abc</span>" has '>'
            // at 5 and '<' at 9, giving Substring(6, 3) = "abc". Blank input, or a '>' after the
            // last '<', gives null.
            if (htmlNode == null || htmlNode.Trim() == "")
            {
                return null;
            }
            int index = htmlNode.IndexOf(">");
            int index2 = htmlNode.LastIndexOf("<");
            if (index > index2)
            {
                return null;
            }
            return htmlNode.Substring(index + 1, index2 - index - 1);
        }
        #endregion

        #region 功能类型工具
        /// <summary>
        /// utf8编码
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static string urlUtf8Encode(string source)
        {
            // Blank input gives "" instead of an encoded empty value.
            if (string.IsNullOrWhiteSpace(source))
            {
                return "";
            }
            return System.Web.HttpUtility.UrlEncode(source, System.Text.Encoding.UTF8);
        }
        /// <summary>
        /// 获取config中值
        /// </summary>
        /// <param name="key"></param>
        /// <param name="name">配置文件路径</param>
        /// <returns></returns>
        public static string ReadConfig(string name, string key)
        {
            // Returns the inner text of the first element with this tag name anywhere in the file.
            // XmlResolver is null, so external entities and DTDs are not fetched. Any load or
            // parse failure gives "".
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;

                doc.Load(name);

                //查找<Add>
                XmlNodeList nodeList = doc.GetElementsByTagName(key);
                if (nodeList.Count == 0)
                {
                    return "";
                }
                XmlNode node = nodeList[0];
                return node.InnerText;
            }
            catch
            {
                return "";
            }
        }
        /// <summary>
        /// 读取config中值
        /// </summary>
        /// <param name="key"></param>
        /// <param name="name">配置文件路径</param>
        /// <returns></returns>
        public static List<string> ReadConfigToList(string name, string key)
        {
            // Returns the inner text of every element with this tag name in document order;
            // failures give an empty list.
            List<string> list = new List<string>();
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(name);
                //查找<Add>
                XmlNodeList nodeList = doc.GetElementsByTagName(key);
                if (nodeList.Count == 0)
                {
                    return list;
                }
                foreach (XmlNode node in nodeList)
                {
                    list.Add(node.InnerText);
                }
            }
            catch
            {
            }
            return list;
        }
        /// <summary>
        /// 修改config文件中指定key的值
        /// </summary>
        /// <param name="name">config文件路径</param>
        /// <param name="nKey">key</param>
        /// <param name="nValue">值</param>
        public static void UpdateConfig(string name, string nKey, string nValue)
        {
            // Updates the first element with this tag name or, if there is none, appends a new one
            // under the root, then rewrites the whole file indented. Nothing is caught, so load
            // and write errors reach the caller.
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(name);
            XmlNodeList nodeList = doc.GetElementsByTagName(nKey);
            if (nodeList.Count > 0)
            {
                XmlNode nNode = nodeList[0];
                nNode.InnerText = nValue;
            }
            else
            {
                XmlNode nNode = doc.CreateNode(XmlNodeType.Element, nKey, null);
                nNode.InnerText = nValue;
                doc.DocumentElement.AppendChild(nNode);
            }
            XmlTextWriter xtw = new XmlTextWriter(new StreamWriter(name));
            xtw.Formatting = System.Xml.Formatting.Indented;
            doc.WriteTo(xtw);
            xtw.Close();
        }
        #endregion
        #region 与系统快捷方式相关
        /// <summary>
        /// 创建快捷方式
        /// </summary>
        /// <param name="directory">指定文件夹路径</param>
        /// <param name="shortcutName">快捷方式名称</param>
        /// <param name="targetPath">快捷方式指向的路径</param>
        /// <param name="description">备注</param>
        /// <param name="iconLocation">快捷方式图标路径</param>
        public static void CreateShortcut(string directory, string shortcutName, string targetPath, string description = null, string iconLocation = null)
        {
            // Uses the Windows Script Host COM shell. The target directory is created when
            // missing, the working directory is the target's folder, and the icon defaults to the
            // target itself when no icon path is given.
            if (!Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }
            string shortcutPath = Path.Combine(directory, string.Format("{0}.lnk", shortcutName));
            IWshRuntimeLibrary.WshShell shell = new IWshRuntimeLibrary.WshShell();
            IWshRuntimeLibrary.IWshShortcut shortcut = (IWshRuntimeLibrary.IWshShortcut)shell.CreateShortcut(shortcutPath);//创建快捷方式对象
            shortcut.TargetPath = targetPath;//指定目标路径
            shortcut.WorkingDirectory = Path.GetDirectoryName(targetPath);//设置起始位置
            shortcut.WindowStyle = 1;//设置运行方式，默认为常规窗口
            shortcut.Description = description;//设置备注
            shortcut.IconLocation = string.IsNullOrWhiteSpace(iconLocation) ? targetPath : iconLocation;//设置图标路径
            shortcut.Save();//保存快捷方式
        }
        /// <summary>
        /// 删除桌面上的快捷方式
        /// </summary>
        /// <param name="shortcutName"></param>
        public static void deleteDesktopCut(string shortcutName)
        {
            //指定的文件夹路径
            string directory = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            // Deleting a shortcut that does not exist is harmless, and any other delete error is
            // swallowed.
            if (!Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }
            string shortcutPath = Path.Combine(directory, string.Format("{0}.lnk", shortcutName));
            try
            {
                File.Delete(shortcutPath);
            }
            catch
            {
            }
        }
        /// <summary>
        /// 创建快捷方式
        /// </summary>
        /// <param name="shortcutName">快捷方式名称</param>
        /// <param name="targetPath">快捷方式指向的路径</param>
        /// <param name="description">备注</param>
        /// <param name="iconLocation">快捷方式图标路径</param>
        public static void CreateShortcutOnDesktop(string shortcutName, string targetPath, string description = null, string iconLocation = null)
        {
            //指定的文件夹路径
            string directory = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            CreateShortcut(directory, shortcutName, targetPath, description, iconLocation);
        }
        #endregion
        #region 文件处理工具
        /// <summary>
        /// 删除文件夹
        /// </summary>
        /// <param name="path"></param>
        public static void deleteAllFolder(string path)
        {
            try
            {
                // Deletes the folder and everything under it; a missing folder or a locked file
                // ends the call silently, possibly after part of the tree is gone.
                DirectoryInfo di = new DirectoryInfo(path);
                di.Delete(true);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// 删除文件
        /// </summary>
        /// <param name="path"></param>
        public static void deleteFile(string path)
        {
            try
            {
                // A missing file is skipped and any delete error is swallowed.
                if (File.Exists(path))
                {
                    File.Delete(path);
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// 重命名文件夹
        /// </summary>
        /// <param name="path"></param>
        /// <param name="target"></param>
        public static void renameFolder(string path, string target)
        {
            try
            {
                // Errors such as an existing target are swallowed, so the caller cannot tell
                // whether the rename happened.
                Directory.Move(path, target);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// 重命名文件
        /// </summary>
        /// <param name="path"></param>
        /// <param name="target"></param>
        public static void renameFile(string path, string target)
        {
            try
            {
                // A missing source is skipped; other failures, such as an existing target, are
                // logged.
                if (File.Exists(path))
                {
                    File.Move(path, target);
                }
            }
            catch (Exception e)
            {
                LHLog.WriteLine("重命名失败，失败信息：" + e.Message);
            }
        }
        /// <summary>
        /// 拷贝文件
        /// </summary>
        /// <param name="sourcePath"></param>
        /// <param name="targetPath"></param>
        /// <returns></returns>
        public static bool copyFile(string sourcePath, string targetPath)
        {
            try
            {
                // The target folder is the text before the last backslash and is created when
                // missing, so targetPath must contain one; any failure returns false. An existing
                // target file is overwritten.
                string folderPath = targetPath.Substring(0, targetPath.LastIndexOf("\\"));
                if (!Directory.Exists(folderPath))
                {
                    Directory.CreateDirectory(folderPath);
                }
                File.Copy(sourcePath, targetPath, true);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 拷贝文件夹
        /// </summary>
        /// <param name="sourceDirName"></param>
        /// <param name="destDirName"></param>
        public static void copyFolder(string sourceDirName, string destDirName)
        {
            try
            {
                // Copies recursively. Attributes are copied onto the destination folder only when
                // it is created here, and a trailing separator is added so file names can be
                // appended directly.
                if (!System.IO.Directory.Exists(destDirName))
                {
                    System.IO.Directory.CreateDirectory(destDirName);
                    System.IO.File.SetAttributes(destDirName, System.IO.File.GetAttributes(sourceDirName));
                }

                if (destDirName[destDirName.Length - 1] != System.IO.Path.DirectorySeparatorChar)
                    destDirName = destDirName + System.IO.Path.DirectorySeparatorChar;
                string[] files = System.IO.Directory.GetFiles(sourceDirName);
                foreach (string file in files)
                {
                    // Files already present in the destination are left as they are; newly copied
                    // files get Normal attributes. The first error is logged and ends the copy at
                    // that level.
                    if (!System.IO.File.Exists(destDirName + System.IO.Path.GetFileName(file)))
                    {
                        System.IO.File.Copy(file, destDirName + System.IO.Path.GetFileName(file), true);
                        System.IO.File.SetAttributes(destDirName + System.IO.Path.GetFileName(file), System.IO.FileAttributes.Normal);
                    }
                }
                string[] dirs = System.IO.Directory.GetDirectories(sourceDirName);
                foreach (string dir in dirs)
                {
                    copyFolder(dir, destDirName + System.IO.Path.GetFileName(dir));
                }
            }
            catch (Exception ep)
            {
                LHLog.WriteLine("拷贝文件夹出错：" + ep.Message);
            }
        }
        /// <summary>
        /// 移动文件夹
        /// </summary>
        /// <param name="sourceFolder"></param>
        /// <param name="targetFolder"></param>
        public static void moveFolder(string sourceFolder, string targetFolder)
        {
            try
            {
                // Only runs when the source exists; any failure, such as an existing target, is
                // swallowed.
                if (Directory.Exists(sourceFolder))
                {
                    Directory.Move(sourceFolder, targetFolder);
                }
            }
            catch
            {
            }
        }
        #endregion
        #region 与进程方法有关
        /// <summary>
        /// 与cmd方法有密切联系，可以执行可执行文件，使用当前文件路径
        /// </summary>
        /// <param name="filePath"></param>
        public static void runEXE(string filePath)
        {
            // The working directory is set to the executable's folder so relative paths inside it
            // resolve there; a missing file only shows a message.
            if (File.Exists(filePath))
            {
                Process proc = new Process();
                FileInfo fi = new FileInfo(filePath);
                proc.StartInfo.WorkingDirectory = fi.Directory.FullName;
                proc.StartInfo.FileName = filePath;
                proc.Start();
            }
            else
            {
                MessageBox.Show("可执行文件不存在，请检查路径，文件路径：" + filePath);
            }
        }
        /// <summary>
        /// 与cmd方法有密切联系，可以执行可执行文件，使用当前文件路径,执行方法等待弹出指定窗口的阻塞
        /// </summary>
        /// <param name="filePath"></param>
        public static void runEXEWaitForExitWithPrompt(string filePath, string args, string prompt)
        {
            if (File.Exists(filePath))
            {
                // Shows a modal prompt and runs the executable from a 1 ms timer. The timer cannot
                // tick until ShowDialog starts pumping messages, so assigning Tag after Start
                // still happens in time; the arguments ride on the form's Tag. WaitForExit then
                // holds the UI thread inside the dialog until the process ends.
                initTimer = new System.Windows.Forms.Timer();
                initTimer.Interval = 1;
                initTimer.Tick += new EventHandler(initTimer_Tick);
                initTimer.Start();
                initTimer.Tag = filePath;
                messageFrom = new MisaFen.Module.MessageForm();
                messageFrom.Tag = args;
                messageFrom.setMessage(prompt);
                messageFrom.ShowDialog();
            }
            else
            {
                MessageBox.Show("可执行文件不存在，请检查路径，文件路径：" + filePath);
            }
        }
        /// <summary>
        /// Prompt form shared between runEXEWaitForExitWithPrompt and initTimer_Tick; a second call
        /// replaces it.
        /// </summary>
        private static MisaFen.Module.MessageForm messageFrom;
        /// <summary>
        /// 初识化后引入timer阻塞的方法，用于更新依赖现象
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void initTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // The timer is stopped first so it fires only once. After the process exits the
                // prompt is closed and ShowDialog returns to the caller; on an exception the error
                // is logged and the prompt is not closed here.
                initTimer.Stop();
                Process proc = new Process();
                FileInfo fi = new FileInfo(initTimer.Tag.ToString());
                proc.StartInfo.WorkingDirectory = fi.Directory.FullName;
                proc.StartInfo.FileName = initTimer.Tag.ToString();
                proc.StartInfo.Arguments = messageFrom.Tag.ToString();
                proc.Start();
                proc.WaitForExit();//关键，等待外部进程退出  
                messageFrom.Close();
            }
            catch (Exception kk)
            {
                LHLog.WriteLine("运行可执行文件错误，错误信息：" + kk.Message);
            }
        }
        /// <summary>
        /// 与cmd方法有密切联系，可以执行可执行文件，使用当前文件路径,执行方法等待阻塞
        /// </summary>
        /// <param name="filePath"></param>
        public static void runEXEWaitForExit(string filePath, string args)
        {
            if (File.Exists(filePath))
            {
                // Blocks the calling thread until the process exits, so calling it on the UI
                // thread freezes the interface for that time.
                Process proc = new Process();
                FileInfo fi = new FileInfo(filePath);
                proc.StartInfo.WorkingDirectory = fi.Directory.FullName;
                proc.StartInfo.FileName = filePath;
                proc.StartInfo.Arguments = args;
                proc.Start();
                proc.WaitForExit();//关键，等待外部进程退出  
            }
            else
            {
                MessageBox.Show("可执行文件不存在，请检查路径，文件路径：" + filePath);
            }
        }
        /// <summary>
        /// 执行可执行文件
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="args"></param>
        public static void runEXE(string filePath, string args)
        {
            if (File.Exists(filePath))
            {
                // Same as runEXE(filePath) but passes args, and it does not wait for the process.
                Process proc = new Process();
                FileInfo fi = new FileInfo(filePath);
                proc.StartInfo.WorkingDirectory = fi.Directory.FullName;
                proc.StartInfo.FileName = filePath;
                proc.StartInfo.Arguments = args;
                proc.Start();
            }
            else
            {
                MessageBox.Show("可执行文件不存在，请检查路径，文件路径：" + filePath);
            }
        }
        /// <summary>
        /// 执行程序目录内的可执行文件（页面脚本调用），目录外的不执行
        /// </summary>
        /// <param name="fullName">程序目录内的相对路径或完整路径</param>
        /// <param name="args"></param>
        public static void runEXEInAppFolder(string fullName, string args)
        {
            // GetFullPath resolves ".." segments, so "..\x.exe" ends outside the folder and is
            // ignored without any message. BaseDirectory ends with a separator, so a sibling
            // folder such as "app2" does not pass the prefix check for "app".
            string appFolder = AppDomain.CurrentDomain.BaseDirectory;
            string path = Path.GetFullPath(Path.Combine(appFolder, fullName));
            if (path.StartsWith(appFolder))
            {
                runEXE(path, args);
            }
        }
        /// <summary>
        /// 执行批处理命令
        /// </summary>
        /// <param name="batPath"></param>
        /// <param name="arg"></param>
        public static void RunBat(string batPath, string arg)
        {
            // Runs the batch file with a hidden window and does not wait; the file is not checked
            // for existence first.
            Process proc = new Process();
            FileInfo fi = new FileInfo(batPath);
            proc.StartInfo.WorkingDirectory = fi.Directory.FullName;
            proc.StartInfo.FileName = batPath;
            proc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            proc.StartInfo.Arguments = arg;
            proc.Start();
        }
        #endregion
        #region 导出excel数据

        /// <summary>
        /// 导出表格
        /// </summary>
        /// <param name="dv"></param>
        public static void outExcelFiles(string fileName, DataGridView dv, string title = "", string dw = "", string date = "")
        {
            try
            {
                // The export is an HTML table saved under an .xls name; the extension is added
                // when the chosen name lacks it. Any failure shows a generic message.
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.Filter = "*.xls|*.xls";
                sfd.FileName = fileName;

                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    string content = changeDataGridViewToHtml(dv, title, dw, date);
                    if (!sfd.FileName.EndsWith(".xls"))
                    {
                        sfd.FileName = sfd.FileName + ".xls";
                    }

                    outXlsFiles(sfd.FileName, content);
                }
            }
            catch
            {
                MessageBox.Show("导出失败，请稍后再试。", "系统提示");
            }
        }
        private static void outXlsFiles(string fileName, string content)
        {
            try
            {
                // An existing file is deleted first and the content is written as UTF-8, then the
                // user may open it with the associated program.
                if (File.Exists(fileName))
                {
                    File.Delete(fileName);
                }
                System.IO.FileStream fileStream = new System.IO.FileStream(fileName, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Write, System.IO.FileShare.None);
                StreamWriter writer = new StreamWriter(fileStream, System.Text.Encoding.GetEncoding("UTF-8"));
                //写文件的时候指定编码格式
                writer.Write(content);
                writer.Close();
                fileStream.Close();

                if (MessageBox.Show("导出成功，是否需要立即打开？", "系统提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    try
                    {
                        System.Diagnostics.Process.Start(fileName);
                    }
                    catch (Exception ee)
                    {
                        MessageBox.Show(ee.Message);
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("导出失败，请稍后再试。失败原因：" + e.Message, "系统提示");
            }
        }
        private static string changeDataGridViewToHtml(DataGridView dv, string title, string dw, string date)
        {
            // Visible columns are collected in display order by scanning once per DisplayIndex.
            // Example: columns at Index 0, 1 and 2 with DisplayIndex 2, 0 and 1, column 1 hidden,
            // give [2, 0]. Header and cell text are the HeaderText and FormattedValue of those
            // columns.
            string content = "<table border=\"1\" style=\"text-align:center;\"><tr style=\"font-size:11pt;font-weight:bold\">";

            DataGridViewColumnCollection dvc = dv.Columns;
            List<int> lista = new List<int>();

            for (int i = 0; i < dvc.Count; i++)
            {
                foreach (DataGridViewColumn var in dvc)
                {
                    if (var.DisplayIndex == i && var.Visible)
                    {
                        lista.Add(var.Index);
                    }
                }
            }
            for (int i = 0; i < lista.Count; i++)
            {
                int index = lista[i];
                content += "<td style=\"background-color:#99CCFF\">" + dvc[index].HeaderText + "</td>";
            }
            content += "</tr>";
            foreach (DataGridViewRow dr in dv.Rows)
            {
                content += "<tr>";
                for (int i = 0; i < lista.Count; i++)
                {
                    int index = lista[i];
                    DataGridViewCell dvcr = dr.Cells[index];

                    content += "<td>" + dvcr.FormattedValue.ToString() + "</td>";
                }
                content += "</tr>";
            }
            content += "</table>";
            // The heading table spans all exported columns for the title; the second row puts dw
            // in the first cell and date right-aligned across the remaining columns.
            string title2 = "<head> <meta http-equiv='Content-Type' content='text/html; charset=utf-8' /></head>"
                + "<table border='0' style='text-align:center;'>"
                + "<tr>"
                + "<td style='font-size:16pt;text-align:center;' colspan='" + lista.Count + "'>" + title + "</td>"
                + "</tr>"
                + "<tr>"
                + "<td>" + dw + "</td>"
                + "<td colspan='" + (lista.Count - 1) + "' style='text-align:right;'>" + date + "</td>"
                + "</tr>"
                + "</table>";
            return title2 + content;
        }

        private static string changeDataTableToString(DataTable dt)
        {
            // Builds the same HTML table shape from a DataTable, leaving out the placeMarkId,
            // updateTime, modifyFlag and ADCD columns in both header and rows.
            string content = "<table border=\"1\" style=\"text-align:center;\"><tr style=\"font-size:11pt;font-weight:bold\">";
            for (int j = 0; j < dt.Columns.Count; j++)
            {
                String key = dt.Columns[j].ColumnName;
                if ("placeMarkId".Equals(key) || "updateTime".Equals(key) || "modifyFlag".Equals(key) || "ADCD".Equals(key))
                {
                    continue;
                }
                content += "<td style=\"background-color:#99CCFF\">" + key + "</td>";
            }
            content += "</tr>";
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                content += "<tr>";
                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    String key = dt.Columns[j].ColumnName;
                    if ("placeMarkId".Equals(key) || "updateTime".Equals(key) || "modifyFlag".Equals(key) || "ADCD".Equals(key))
                    {
                        continue;
                    }
                    String value = dt.Rows[i][j].ToString();
                    content += "<td>" + value + "</td>";
                }
                content += "</tr>";
            }
            content += "</table>";
            return content;
        }
        #endregion
        #region 业务中的一些公共方法

        /// <summary>
        /// 获得阶梯式时间
        /// </summary>
        /// <param name="tm"></param>
        /// <returns></returns>
        public static string getStepDateTime(DateTime tm)
        {
            // Ticks are 100 ns, so 36,000,000,000 is one hour and 864,000,000,000 one day.
            // Example: 90 minutes ago gives 54,000,000,000 ticks, which reaches the hour branch as
            // 5400 s / 3600 = 1, so "1小时前". A time in the future gives a negative minute count.
            string result = "";
            long value = tm.Ticks;
            long time = DateTime.Now.Ticks;
            long dvalue = time - value;
            if (dvalue < 36000000000f)
            {
                result = Convert.ToInt32((dvalue / 1000 / 10000 / 60)) + "分钟前";
            }
            else if (dvalue < 864000000000f)
            {
                result = Convert.ToInt32((dvalue / 1000 / 10000 / 60 / 60)) + "小时前";
            }
            else
            {
                result = Convert.ToInt32((dvalue / 1000 / 10000 / 60 / 60 / 24)) + "天前";
            }
            return result;
        }
        /// <summary>
        /// 获得指定过长为6位的行政区划代码
        /// </summary>
        /// <param name="adcd"></param>
        /// <returns></returns>
        public static string get6Adcd(string adcd)
        {
            // Pads the trimmed prefix to at least six digits: "1234" becomes "123400". A longer
            // prefix is returned as is, so "123456789000000" gives "123456789".
            adcd = get15Adcd(adcd);
            string adcdFilter = StaticUtil.getFilterAdcd(adcd);
            int index = adcdFilter.Length;
            if (index < 6)
            {
                for (int i = adcdFilter.Length; i < 6; i++)
                {
                    adcdFilter += "0";
                }
                return adcdFilter;
            }
            return adcdFilter;
        }
        public static string get15Adcd(string adcd)
        {
            // Truncates to or pads with zeros up to 15 digits: "1234" becomes "123400000000000". A
            // null adcd throws.
            int index = adcd.Length;
            if (index > 15)
            {
                return adcd.Substring(0, 15);
            }
            else if (index < 15)
            {
                for (int i = adcd.Length; i < 15; i++)
                {
                    adcd += "0";
                }
                return adcd;
            }
            return adcd;
        }
        public static string getLevelBydcd(string adcd)
        {
            // Levels follow the zero suffix of the 15-digit code, in segments of 2, 2, 2, 3, 3 and
            // 3 digits. Example: "123456000000000" has zeros from position 6, giving "3"; a code
            // with no trailing zero segment gives "6".
            adcd = get15Adcd(adcd);
            if (adcd.Substring(0, 15).Equals("000000000000000"))
            {
                return "0";
            }
            else if (adcd.Substring(2, 13).Equals("0000000000000"))
            {
                return "1";
            }
            else if (adcd.Substring(4, 11).Equals("00000000000"))
            {
                return "2";
            }
            else if (adcd.Substring(6, 9).Equals("000000000"))
            {
                return "3";
            }
            else if (adcd.Substring(9, 6).Equals("000000"))
            {
                return "4";
            }
            else if (adcd.Substring(12, 3).Equals("000"))
            {
                return "5";
            }
            return "6";
        }
        /// <summary>
        /// 过滤去除后面的行政区划值
        /// </summary>
        /// <param name="adcd"></param>
        /// <returns></returns>
        public static string getFilterAdcd(string adcd)
        {
            // Drops the trailing all-zero segments found by the same checks as getLevelBydcd:
            // "123456000000000" gives "123456", and the all-zero code gives "".
            adcd = get15Adcd(adcd);
            if (adcd.Substring(0, 15).Equals("000000000000000"))
            {
                return "";
            }
            else if (adcd.Substring(2, 13).Equals("0000000000000"))
            {
                return adcd.Substring(0, 2);
            }
            else if (adcd.Substring(4, 11).Equals("00000000000"))
            {
                return adcd.Substring(0, 4);
            }
            else if (adcd.Substring(6, 9).Equals("000000000"))
            {
                return adcd.Substring(0, 6);
            }
            else if (adcd.Substring(9, 6).Equals("000000"))
            {
                return adcd.Substring(0, 9);
            }
            else if (adcd.Substring(12, 3).Equals("000"))
            {
                return adcd.Substring(0, 12);
            }
            return adcd;
        }
        public static string getAdcdByLevel(string adcd, int level)
        {
            // Keeps the digits of the requested level and pads with zeros: "123456789012345" at
            // level 3 gives "123456000000000". Level 0 gives fifteen zeros, and any other value,
            // such as 6 or a negative number, returns the full 15-digit code.
            adcd = get15Adcd(adcd);
            string result = "000000000000000";
            switch (level)
            {
                case 1:
                    result = get15Adcd(adcd.Substring(0, 2));
                    break;
                case 2:
                    result = get15Adcd(adcd.Substring(0, 4));
                    break;
                case 3:
                    result = get15Adcd(adcd.Substring(0, 6));
                    break;
                case 4:
                    result = get15Adcd(adcd.Substring(0, 9));
                    break;
                case 5:
                    result = get15Adcd(adcd.Substring(0, 12));
                    break;
                case 0:
                    result = "000000000000000";
                    break;
                default:
                    result = adcd;
                    break;
            }
            return result;
        }
        /// <summary>
        /// 刷新lhalias的数据hashtable
        /// </summary>
        public static void reflashLhaliasHashtable()
        {
            // Incremental refresh: only rows newer than the watermark are read, in ascending
            // modifytm order, so after the loop the watermark holds the newest value. The
            // comparison is textual, which works for the fixed-width timestamp format. Existing
            // keys are overwritten and new ones added.
            if (lhalistList == null)
            {
                lhalistList = new Hashtable();
            }
            string sql = "select adcd,groupId,alias,modifytm from lhalias where modifytm>'" + escapeSqlValue(lhalistListModitytm) + "' order by modifytm asc";
            DataTable dt = LHSql.GetDataTable(sql);
            if (dt != null && dt.Rows.Count > 0)
            {
                string adcd;
                string groupId;
                string alias;
                string modifytm;
                string key;
                foreach (DataRow dr in dt.Rows)
                {
                    adcd = getDataRowValue(dr, "adcd");
                    groupId = getDataRowValue(dr, "groupId");
                    alias = getDataRowValue(dr, "alias");
                    modifytm = getDataRowValue(dr, "modifytm");
                    key = adcd;
                    if (adcd.Equals("-1"))
                    {
                        key = groupId;
                    }
                    if (lhalistList.ContainsKey(key))
                    {
                        lhalistList[key] = alias;
                    }
                    else
                    {
                        lhalistList.Add(key, alias);
                    }
                    lhalistListModitytm = modifytm;
                }

            }
        }
        /// <summary>
        /// 通过adcd或者groupId获得名称
        /// </summary>
        /// <param name="adcdOrGroupId"></param>
        /// <returns></returns>
        public static string getAdcdOrGroupName(string adcdOrGroupId)
        {
            // Loads the whole alias cache the first time only; afterwards changes appear only
            // after reflashLhaliasHashtable runs. The lookup key is an adcd or, for group rows, a
            // groupId, and an unknown key returns "".
            if (lhalistList == null)
            {
                lhalistList = new Hashtable();
                string sql = "select adcd,groupId,alias,modifytm from lhalias where modifytm>'" + escapeSqlValue(lhalistListModitytm) + "' order by modifytm asc";
                DataTable dt = LHSql.GetDataTable(sql);
                if (dt != null && dt.Rows.Count > 0)
                {
                    string adcd;
                    string groupId;
                    string alias;
                    string modifytm;
                    string key;
                    foreach (DataRow dr in dt.Rows)
                    {
                        adcd = getDataRowValue(dr, "adcd");
                        groupId = getDataRowValue(dr, "groupId");
                        alias = getDataRowValue(dr, "alias");
                        modifytm = getDataRowValue(dr, "modifytm");
                        key = adcd;
                        if (adcd.Equals("-1"))
                        {
                            key = groupId;
                        }
                        if (lhalistList.ContainsKey(key))
                        {
                            lhalistList[key] = alias;
                        }
                        else
                        {
                            lhalistList.Add(key, alias);
                        }
                        lhalistListModitytm = modifytm;
                    }

                }
            }
            if (lhalistList.ContainsKey(adcdOrGroupId))
            {
                return lhalistList[adcdOrGroupId].ToString();
            }
            return "";
        }
        /// <summary>
        /// 国家级管理单位获得指定行政区划名称的方式
        /// </summary>
        /// <param name="adcd"></param>
        /// <param name="projectID"></param>
        /// <returns></returns>
        public static string getAdcdNameByProject(string adcd, string projectID)
        {
            // Prefers the project-specific alias for the 15-digit code and falls back to the base
            // name in lhadcd; "" when neither exists.
            adcd = get15Adcd(adcd);
            string sql = "select alias from lhalias where adcd='" + escapeSqlValue(adcd) + "' and projectID='" + escapeSqlValue(projectID) + "'";
            object value = LHSql.GetSingleValue(sql);
            if (value != null && value.ToString().Length > 0)
            {
                return value.ToString();
            }
            sql = "select name from lhadcd where adcd='" + escapeSqlValue(adcd) + "'";
            value = LHSql.GetSingleValue(sql);
            if (value != null && value.ToString().Length > 0)
            {
                return value.ToString();
            }
            return "";
        }
        public static string getAdcdLevelName(string adcdLevel)
        {
            // Maps level codes "0" to "6" to their display names; any other value gives "".
            string result = "";
            switch (adcdLevel)
            {
                case "0":
                    result = "国家级";
                    break;
                case "1":
                    result = "省级";
                    break;
                case "2":
                    result = "州级";
                    break;
                case "3":
                    result = "县级";
                    break;
                case "4":
                    result = "乡级";
                    break;
                case "5":
                    result = "行政村级";
                    break;
                case "6":
                    result = "自然村级";
                    break;
            }
            return result;
        }
        #endregion
    }
}
