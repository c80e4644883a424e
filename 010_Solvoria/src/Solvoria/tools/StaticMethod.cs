/*
 * Installs, records, removes and displays the projects available on this machine.
 * downloadSolvoriaSoft checks that the device is authorized and collects DownloadObj entries for
 * plugins, the business system and databases. It passes them to a modal download dialog, and on
 * success writes databaselist rows and rewrites the project's connection config. createInitProject
 * and deleteProjectByID add and remove the local projectlist, userlinkproject, projectgroup and
 * databaselist rows, and deleteProjectByID also kills processes and deletes folders.
 * createProjectShow rebuilds a panel of team columns from a servlet response and runs again when a
 * team's save event fires. The static state (mainForm, osBit, loginFlg and the StaticUtil globals)
 * must be set before these methods run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.InteropServices;
using System.Threading;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using Solvoria.download;
using Solvoria.LoginForm;
using Solvoria.UsuallyTools;
using Newtonsoft.Json;
using System.Windows.Forms;
using MisaFen;
namespace Solvoria.tools
{
    public class StaticMethod
    {
        /// <summary>
        /// Main window shared by the download, display and callback paths; it is dereferenced
        /// without a null check, so it must be assigned before downloadPluginList or
        /// createProjectShow runs.
        /// </summary>
        public static Main mainForm = null;
        public static string jdkPath = null;//jdk安装路径
        public static string unit;//单位
        public static string projectName = null;
        /// <summary>
        /// Only the value 32 is tested; any other value, including the default 0, selects the
        /// 64-bit DLL and the download64Url column.
        /// </summary>
        public static int osBit;//操作系统位数
        public static Bitmap bjBit = null;//背景图片
        [DllImport("user32.dll", EntryPoint = "ReleaseCapture")]
        public static extern bool ReleaseCapture();
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern bool SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);
        public static Color labelColor = Color.FromArgb(90, 136, 161);
        public static Color foreColor = Color.FromArgb(212, 233, 246);

        /// <summary>
        /// createProjectShow clears the panel and returns right after syncPower while this is
        /// false, so nothing is listed until it becomes true.
        /// </summary>
        public static bool loginFlg = false;//是否登录成功

        //SQL字符串转义
        private static string toSqlText(string value)
        {
            // Doubles single quotes so the value can sit inside a single-quoted SQL literal, e.g.
            // O'Neil becomes O''Neil; null is returned unchanged, and concatenating it yields an
            // empty literal ''.
            if (value == null) { return null; }
            return value.Replace("'", "''");
        }

        //判断路径是否位于指定目录之下
        private static bool isUnderFolder(string baseFolder, string path)
        {
            try
            {
                // The trailing separator stops a sibling with a shared prefix from matching: with
                // base C:\app and path C:\app2\x, the base becomes C:\app\ and C:\app2\x does not
                // start with it; the base folder itself (C:\app) also returns false.
                string __base = Path.GetFullPath(baseFolder).TrimEnd('\\', '/') + Path.DirectorySeparatorChar;
                string __full = Path.GetFullPath(path).TrimEnd('\\', '/');
                return __full.StartsWith(__base, StringComparison.OrdinalIgnoreCase);
            }
            catch
            {
                // Any exception from Path.GetFullPath, such as illegal characters, returns false,
                // so callers skip the deletion instead of failing.
                return false;
            }
        }

        /// <summary>
        /// Kills every running process whose name matches, given without the .exe extension; an
        /// exception from Kill propagates to the caller.
        /// </summary>
        public static void killProgram(string name)
        {
            Process[] myproc = Process.GetProcessesByName(name);
            if (myproc.Length > 0)
            {
                for (int i = 0; i < myproc.Length; i++)
                {
                    myproc[i].Kill();
                }
            }
        }
        /// <summary>
        /// Runs the project's own bin\LHDelDB.exe with the database name as its argument; the call
        /// is skipped for a blank name, a missing executable, or a path that resolves outside the
        /// startup folder.
        /// </summary>
        public static void deletePostGis(string projectid, string dbname)
        {
            if (String.IsNullOrWhiteSpace(dbname)) { return; }
            string __cmdfile = Application.StartupPath + "\\" + projectid + "\\bin\\LHDelDB.exe";
            LHLog.WriteLine("Postgis库删除：删除程序：" + __cmdfile + "；参数：" + dbname);
            if (isUnderFolder(Application.StartupPath, __cmdfile) && File.Exists(__cmdfile))
            {
                try
                {
                    StaticUtil.runEXE(__cmdfile, dbname);
                }
                catch
                {
                    // If running the helper throws, any LHDelDB processes left over are killed.
                    StaticUtil.killProgram("LHDelDB");
                }
            }
            
        }
        //安装LhEarth插件
        public static void installLhEarth()
        {
            // The DLL is chosen by osBit and registered through StaticUtil.regeditOcx only if it
            // exists in temp\bin; a missing file is a silent no-op.
            string __OCX_FILE = "";
            if (osBit == 32)
            {
                __OCX_FILE = Application.StartupPath + "\\temp\\bin\\LhEarthMap32.dll";
            }
            else
            {
                __OCX_FILE = Application.StartupPath + "\\temp\\bin\\LhEarthMap64.dll";
            }
            if (File.Exists(__OCX_FILE))
            {
                StaticUtil.regeditOcx(__OCX_FILE);
            }
        }
        
        //检查并安装LhEarth插件
        public static void checkAndInstallLhEarth()
        {
            installLhEarth();
        }

        //获取exe程序的图标
        public static Bitmap getExeIconAs(string srcExePath)
        {
            // Icon.ExtractAssociatedIcon throws for a missing file rather than returning null, so
            // the null branch does not cover that case.
            Icon iFrom = Icon.ExtractAssociatedIcon(srcExePath);
            if (iFrom == null) { return null; }
            else { return iFrom.ToBitmap(); }
        }

        //通过项目编号删除项目
        public static bool deleteProjectByID(string projid,string projectName)
        {            
            // Teardown order: drop each listed database with its data folder and helper cleanup,
            // delete the databaselist and projectlist rows, remove the shortcut, kill processes,
            // then delete the project folder; a blank id returns false, and any other id returns
            // true.
            if (String.IsNullOrWhiteSpace(projid)) { return false; }
            string __cmd = "select * from databaselist where mainID='" + toSqlText(projid) + "'";
            DataTable __dt = LHSql.GetDataTable(__cmd);
            if (__dt != null && __dt.Rows.Count > 0)
            {
                string __dbname;
                string __dataFolder;
                foreach (DataRow row in __dt.Rows)
                {
                    __dbname = row["dbname"].ToString();
                    // The name is quoted as a backtick identifier, with embedded backticks
                    // doubled, e.g. db`x becomes `db``x`.
                    __cmd = "drop database `" + __dbname.Replace("`", "``") + "`";
                    LHSql.ExecuteNoneResult(__cmd);
                    // The data folder is named after the database; isUnderFolder keeps a name
                    // containing ..\ from pointing the recursive delete outside mysql\data.
                    __dataFolder = Application.StartupPath + "\\mysql\\data\\" + __dbname;
                    if (isUnderFolder(Application.StartupPath + "\\mysql\\data", __dataFolder))
                    {
                        StaticUtil.deleteAllFolder(__dataFolder);
                    }
                    deletePostGis(projid,__dbname);
                }
            }

            // These deletes run even when databaselist had no rows for the project.
            __cmd = "delete from databaselist where mainID='" + toSqlText(projid) + "'";
            LHSql.ExecuteNoneResult(__cmd);
            __cmd = "delete from projectlist where projID='" + toSqlText(projid) + "'";
            LHSql.ExecuteNoneResult(__cmd);

            StaticUtil.deleteDesktopCut(projectName);
            // Processes that may hold files in the project folder are killed first, and the
            // half-second pauses give them time to exit before the folder is deleted.
            StaticUtil.killProgram(projid);
            StaticUtil.killProgram("ForestFire32");
            StaticUtil.killProgram("LHLoadming");
            StaticUtil.killProgram("PririRio");
            StaticUtil.killProgram("java");
            StaticUtil.killProgram("javaw");
            killProgram("LhEarthSplash32");
            killProgram("LhEarthSplash64");
            Thread.Sleep(500);
            // flg is never changed, so the method returns true whenever projid is not blank.
            bool flg = true;
            string __foldername = Application.StartupPath + "\\" + projid;
            if (isUnderFolder(Application.StartupPath, __foldername))
            {
                StaticUtil.deleteAllFolder(__foldername);
            }
            
            Application.DoEvents();
            Thread.Sleep(500);
            
            return flg;
        }

        //创建初始化项目
        public static void createInitProject(List<LHProject> projectList,LHProject projectData)
        {
            // A blank or "0" source id falls back to "2" when looking up the icon content in
            // lhsource.
            string sourceID = projectData.sourceId;
            if (String.IsNullOrWhiteSpace(sourceID) || sourceID.Equals("0"))
            {
                sourceID = "2";
            }
            string __cmd = "select content from lhsource where sourceID='" + toSqlText(sourceID) + "'";
            string __sourceImg = "";
            object __srcObj = LHSql.GetSingleValue(__cmd);
            if (__srcObj != null) { __sourceImg = __srcObj.ToString(); }

            string __exePath = projectData.exePath;
            if (String.IsNullOrWhiteSpace(__exePath))
            { __exePath = projectData.projectId; }
            // Example: projectId P1 with an empty exePath gives StartupPath\P1\bin\P1, and ".exe"
            // is then appended.
            __exePath = Application.StartupPath + "\\" + projectData.projectId + "\\bin\\" + __exePath;
            // Backslashes are doubled so the path keeps single backslashes once the database
            // parses the literal, where a backslash acts as an escape.
            __exePath = __exePath.Replace("\\", "\\\\");
            // The test is case-sensitive and has no dot: "run.EXE" becomes "run.EXE.exe", while
            // "runexe" is left unchanged.
            if (!__exePath.EndsWith("exe")) { __exePath = __exePath + ".exe"; }
            __cmd = "insert projectlist (projID,name,loadtype,address,createPersonID,createPerson,createPersonPhone,createTm,createUnit,pluginList,icon,DBID,sortID)" +
                " values ('" + toSqlText(projectData.projectId) + "','" + toSqlText(projectData.projectName) + "','4','" + toSqlText(__exePath) + "'" +
                ",'" + toSqlText(projectData.createPersonId) + "','" + toSqlText(projectData.createPerson) + "','" + toSqlText(projectData.createPersonPhone) + "','" + toSqlText(projectData.createTm) + "','" + toSqlText(projectData.createUnit) + "','" + toSqlText(projectData.plugin) + "','" + toSqlText(__sourceImg) + "','" + toSqlText(projectData.dbkey) + "',0)";            
            LHSql.ExecuteNoneResult(__cmd);
            // max(id) is read as the id of the row just inserted; this holds only while nothing
            // else inserts into projectlist in between.
            __cmd = "select max(id) from projectlist";
            string __projId = LHSql.GetSingleValue(__cmd).ToString();

            // Links the new projectlist row to the "system" user with a fixed stored password
            // value and sucFlg 1.
            __cmd = "insert userlinkproject (userID,projectID,loginID,passWord,type,loginkey,sucFlg) values ('system','" + __projId + "','system','<encrypted-password>','0','','1')";
            LHSql.ExecuteNoneResult(__cmd);

            //--查询有多少安装包
            __cmd = "select count(*) count from projectlist";
            // A count of 1 means this is the first project, so the type-1 root group is created
            // and the module tree is turned into groups once.
            int __prjcount = Convert.ToInt32(LHSql.GetSingleValue(__cmd).ToString());
            if (__prjcount == 1)
            {
                __cmd = "insert projectgroup (name,type,parentID,projectid,sortID) values ('业务系统','1','','',0)";
                LHSql.ExecuteNoneResult(__cmd);
                createAlongBss(projectList);
            }
            
            // The oldest type-1 group becomes the parent of the type-3 entry that places this
            // project in the group tree.
            __cmd = "select min(id) from projectgroup where type=1";
            string __groupPrtID = LHSql.GetSingleValue(__cmd).ToString();
            __cmd = "insert projectgroup (type,parentID,projectid) values ('3','" + __groupPrtID + "','" + __projId + "')";
            LHSql.ExecuteNoneResult(__cmd);
        }

        /// <summary>
        /// Top-level modules from StaticUtil.lhmodule are built as type 1 with an empty parent;
        /// createGroupByModule recurses into their children.
        /// </summary>
        private static void createAlongBss(List<LHProject> projectList)
        {
            var __module = StaticUtil.lhmodule;
            if (__module != null && __module.sunObject != null && __module.sunObject.Count > 0)
            {
                foreach (LHModule module in __module.sunObject)
                {
                    createGroupByModule(projectList, module, 1, "");
                }
            }
        }
        //根据模块信息，创建分组信息
        private static void createGroupByModule(List<LHProject> projectList,LHModule module, int type, string parentID)
        {
            // Folder modules (urlType "4") become group rows; any other module becomes a
            // projectlist row with a system user link and a type-3 group entry. Children are built
            // as type 2 under groupPrtID, which is a projectgroup id for a folder and a
            // projectlist id otherwise.
            if (module == null) { return; }
            string groupPrtID = "";
            // urlType and target are used without null checks, so a module missing either one
            // throws.
            if (module.urlType.Equals("4"))
            {//--文件夹处理
                string __cmd = "insert projectgroup (name,type,parentID,projectid,sortID) values ('" + toSqlText(module.moduleName) + "','" + type + "','" + toSqlText(parentID) + "','',0)";
                LHSql.ExecuteNoneResult(__cmd);
                __cmd = "select max(id) from projectgroup";
                groupPrtID = LHSql.GetSingleValue(__cmd).ToString();
            }
            else
            {
                string __url = module.target;
                string __projectId = "";
                // The prefix "solvoriaProject" is 15 characters, so Substring(15) keeps the rest:
                // "solvoriaProjectABC" gives "ABC", and the prefix alone gives an empty id.
                if (__url.StartsWith("solvoriaProject") && __url.Length > 14)
                {
                    __projectId = __url.Substring(15);
                }
                string __loadType = "2";
                string __icon = module.dllName;
                // urlType "2" or "3" is stored as loadtype 4 with an absolute path built from
                // StartupPath plus dllName; other types keep loadtype 2 and the raw dllName.
                if (module.urlType.Equals("2") || module.urlType.Equals("3"))
                {
                    __loadType = "4";
                    __icon = Application.StartupPath + module.dllName;
                }
                __icon = __icon.Replace("\\", "\\\\");
                string __sourceImg = "";
                string __cmd = "";
                if (module.sourceId != null && module.sourceId.Length > 0)
                {
                    __cmd = "select content from lhsource where sourceID='" + toSqlText(module.sourceId) + "'";
                    object __sobj = LHSql.GetSingleValue(__cmd);
                    if (__sobj != null) { __sourceImg = __sobj.ToString(); }
                }
                // Uses the dbkey of the matching entry in projectList, or an empty string when
                // none matches.
                string __dbid = getDBIDFromProjectID(projectList, __projectId);
                __cmd = "insert projectlist (projID,name,loadtype,sortID,address,icon,DBID) values ('" + toSqlText(__projectId) + "','" + toSqlText(module.moduleName) + "','" + __loadType + "','0','" + toSqlText(__icon) + "','" + toSqlText(__sourceImg) + "','"+toSqlText(__dbid)+"')";
                LHSql.ExecuteNoneResult(__cmd);
                __cmd = "select max(id) from projectlist";
                groupPrtID = LHSql.GetSingleValue(__cmd).ToString();
                __cmd = "insert userlinkproject (userID,projectID,loginID,passWord,type,loginkey,sucFlg) values ('system','" + groupPrtID + "','system','<encrypted-password>','0','','1')";
                LHSql.ExecuteNoneResult(__cmd);
                __cmd = "insert projectgroup (name,type,parentID,projectid,sortID) values ('','3','" + toSqlText(parentID) + "','" + groupPrtID + "',0)";
                LHSql.ExecuteNoneResult(__cmd);
            }
            if (module.sunObject != null && module.sunObject.Count > 0)
            {
                foreach (LHModule sunmodule in module.sunObject)
                {
                    createGroupByModule(projectList, sunmodule, 2, groupPrtID);
                }
            }
        }

        /// <summary>
        /// Linear search that returns the first match's dbkey, or "" for a null or empty list or no
        /// match; a null projectId in the list throws.
        /// </summary>
        private static string getDBIDFromProjectID(List<LHProject> projectList, string _projID)
        {
            if (projectList == null || projectList.Count == 0)
            {
                return "";
            }
            foreach (LHProject project in projectList)
            {
                if (project.projectId.Equals(_projID))
                {
                    return project.dbkey;
                }
            }
            return "";
        }
        
        /// <summary>
        /// Project type "2" is a web entry that is only recorded in projectlist. Any other type
        /// must pass both the local lhgpspower check and the remote status check before its
        /// downloads are collected and handed to the dialog.
        /// </summary>
        public static bool downloadSolvoriaSoft(LHProject projectRow)
        {
            string __cmd = "";

            string __projID = projectRow.projectId;
            string __projType = projectRow.projectType;
            string __projName = projectRow.projectName;
            string __imgBase64 = "";
            string __sourceID = projectRow.sourceId;
            // The icon is stored as the lhsource content text; it stays empty when the source id
            // is blank or has no row.
            if(__sourceID != null && __sourceID.Length>0)
            {
                __cmd = "select content from lhsource where sourceid='"+toSqlText(__sourceID)+"'";
                object __sobj = LHSql.GetSingleValue(__cmd);
                if (__sobj != null && __sobj.ToString().Length>0)
                    __imgBase64 = __sobj.ToString();
            }

            // A null projectType throws here.
            if (__projType.Equals("2"))
            {
                string __exePath = projectRow.exePath;
                if (__exePath == null || __exePath.Length == 0)
                {
                    MessageBox.Show("系统【" + __projName + "】没有配置网页地址，不能下载！");
                    return false;
                }
                __cmd = "insert projectlist (projID,name,loadtype,address,pluginList,createPersonID,createPerson,createPersonPhone,createTm,createUnit,icon) values ('" + toSqlText(__projID) + "','" + toSqlText(__projName) + "','2','" + toSqlText(__exePath) + "','"+toSqlText(projectRow.plugin)+"','"+toSqlText(projectRow.createPersonId)+"','"+toSqlText(projectRow.createPerson)+"','"+toSqlText(projectRow.createPersonPhone)+"','"+toSqlText(projectRow.createTm)+"','"+toSqlText(projectRow.createUnit)+"','" + toSqlText(__imgBase64) + "')";
                LHSql.ExecuteNoneResult(__cmd);
                return true;
            }

            // The adcd from the active power row is kept and later chooses which regional database
            // to download.
            __cmd = "select adcd from lhgpspower where gpsid='" + toSqlText(StaticUtil.lhgpsInfo.gpsId) + "' and projectid='" + toSqlText(__projID) + "' and powerStatus='1'";
            object __adcd = LHSql.GetSingleValue(__cmd);
            if (__adcd == null)
            {
                MessageBox.Show("设备没有被授权下载此软件，请联系系统管理员进行授权！");
                return false;
            }
            // The remote status must be exactly "1"; a null or any other value refuses the
            // download with the same message.
            string status = SoldeTec.getGpsPowerStatus(StaticUtil.lhgpsInfo.imei, __projID);
            if (status == null || !status.Equals("1"))
            {
                MessageBox.Show("设备没有被授权下载此软件，请联系系统管理员进行授权！");
                return false;                
            }
            string __owerAdcd = __adcd.ToString();
            List<DownloadObj> __downloadList = new List<DownloadObj>();
            getNeedPluginPath(ref __downloadList, projectRow);
            getNeedBusinessSystem(ref __downloadList, projectRow);
            getNeedDB(ref __downloadList, projectRow, __owerAdcd);
            return downloadPluginList(__downloadList, projectRow);
        }

        //获取当前项目需要下载的文件列表
        private static void getNeedPluginPath(ref List<DownloadObj> downloadList, LHProject projectRow)
        {
            // plugin is a comma-separated list of plugin ids. A missing row skips that id, while a
            // null table or an empty download URL stops processing the remaining ids.
            string __plugStr = projectRow.plugin;
            if (__plugStr == null || __plugStr.Length == 0) { return; }

            string[] __plugArr = __plugStr.Split(',');
            foreach (string plugKey in __plugArr)
            {
                string __cmd = "select * from lhplugin where pluginID='" + toSqlText(plugKey) + "'";
                DataTable __dt = LHSql.GetDataTable(__cmd);
                if (__dt == null) { break; }
                else if (__dt.Rows.Count == 0) { continue; }//--没有这个文件
                else
                {
                    DataRow __dr = __dt.Rows[0];
                    string __downImg = "";
                    //判断采用那个版本进行下载
                    if (osBit == 32)
                    {
                        __downImg = StaticUtil.getDataRowValue(__dr, "download32Url");
                    }
                    else
                    {
                        __downImg = StaticUtil.getDataRowValue(__dr, "download64Url");
                    }
                    if (__downImg.Length == 0)//--没有下载地址
                    {
                        MessageBox.Show("插件下载地址为空，不能下载！");
                        break;
                    }
                    if(!__downImg.StartsWith("http"))
                    {
                        __downImg = "http://" + StaticUtil.lhproject.serverForInstall + "/SolvoriaCenter/slfhissue/" + __downImg;
                    }
                    int slashPos = __downImg.LastIndexOf('/');
                    string __fileName = __downImg.Substring(slashPos+1);
                    DownloadObj __dobj = new DownloadObj();
                    __dobj.lhproject = projectRow;
                    __dobj.downloadID = StaticUtil.getDataRowValue(__dr, "pluginID");
                    __dobj.name = StaticUtil.getDataRowValue(__dr, "pluginName");
                    __dobj.type = 1;
                    //是独立系统还是流程组
                    string bindProjectId = "";
                    // runType 0 binds the plugin to this project by setting copyPath to the
                    // project id; runType 1 leaves copyPath empty.
                    int __runType = Convert.ToInt32(StaticUtil.getDataRowValue(__dr, "runType"));//-- 0 单系统，1流程使用
                    if (__runType == 0)
                    {//--单系统
                        bindProjectId = projectRow.projectId;
                    }
                    __dobj.copyPath = bindProjectId;
                    int __wy = Convert.ToInt32(StaticUtil.getDataRowValue(__dr, "downloadFlg"));//下载类型，0,提供地址模式1:本地文件模式
                    if (__wy == 0)
                    {
                        __dobj.url = __downImg;
                    }
                    else
                    {
                        if (__runType == 1)//--流程不处理
                        {
                            continue;
                        }
                        //拼接临时文件路径
                        string __tempFile = Application.StartupPath + "\\temp\\" + __fileName;
                        if (File.Exists(__tempFile))
                        {
                            __dobj.url = __tempFile;
                        }
                        else
                        {
                            //备用方案，从网路上下载
                            __dobj.url = __downImg;
                        }
                    }
                    downloadList.Add(__dobj);
                }
            }
        }

        /// <summary>
        /// Builds the database entry (type 2) and, when the server has one, a vector data entry
        /// (type 3). An empty dbkey is replaced by the project id and written back to projectRow,
        /// so later steps see the new value.
        /// </summary>
        private static void getNeedDB(ref List<DownloadObj> downloadList, LHProject projectRow, string ownerAdcd)
        {
            string __dbid = projectRow.dbkey;
            string __projectId = projectRow.projectId;
            string __serverip = projectRow.serverForInstall;
            if (__dbid == null || __dbid.Length == 0)
            {
                __dbid = __projectId;
                projectRow.dbkey = __projectId;
            }

            DownloadObj __vdomainDDObj = new DownloadObj();
            __vdomainDDObj.lhproject = projectRow;
            __vdomainDDObj.downloadID = __dbid;
            __vdomainDDObj.type = 2;
            __vdomainDDObj.copyPath = "";

            string __extenStr = "";
            // The filter code is computed before the branch; dbtype 0 discards it.
            string __filterAdcd = StaticUtil.getFilterAdcd(ownerAdcd);

            int __dbtype = Convert.ToInt32(projectRow.dbtype);
            string __pathBasic = "http://" + __serverip + "/SolvoriaCenter/slfhissue/" + __projectId + "/database/";
            // dbtype 0 is one general package named dbkey.exe, marked with adcd "-1", and the
            // owner adcd is cleared for the server lookups.
            if (__dbtype == 0)
            {
                __extenStr = __dbid + ".exe";
                __pathBasic = __pathBasic + __extenStr;
                __vdomainDDObj.adcd = "-1";
                __vdomainDDObj.name = "数据库";
                ownerAdcd = "";
                __filterAdcd = "";
            }
            else
            {
                //--进行dbminadcd的判断
                int __minLeval = Convert.ToInt32(projectRow.dbminLevel);
                // If the owner's level is deeper than dbminLevel, ownerAdcd is cut to that level;
                // only the server lookups use the result, and __filterAdcd keeps its value.
                int __owneLevel = Convert.ToInt32(StaticUtil.getLevelBydcd(ownerAdcd));
                if (__owneLevel > __minLeval)
                {
                    ownerAdcd = StaticUtil.getAdcdByLevel(ownerAdcd, __minLeval);
                }
                if (String.IsNullOrWhiteSpace(__filterAdcd))
                {
                    // An empty filter becomes "0", so the database later gets the name dbkey +
                    // "0".
                    __filterAdcd = "0";
                }
                // __extenStr is still empty in this branch, so the default URL ends at
                // .../database/ unless the server lookup below replaces it.
                __pathBasic = __pathBasic + __extenStr;
                __vdomainDDObj.adcd = __filterAdcd;
                __vdomainDDObj.name = "数据库编码【" + __filterAdcd + "】";
            }
            __vdomainDDObj.url = __pathBasic;
            //先在指定位置查询下载数据
            string __RealPath = StaticUtil.GetDownloadFilePathForProject(__serverip, __projectId, "1", ownerAdcd, __dbid);
            if (!String.IsNullOrWhiteSpace(__RealPath))
            {
                __vdomainDDObj.url = "http://" + __serverip + "/SolvoriaCenter/" + __RealPath;
            }
            downloadList.Add(__vdomainDDObj);

            // Vector data is added only when the server returns a path for kind "2". It is copied
            // to \mysql\data\<projectId><filter>\, which is \mysql\data\P1\ for dbtype 0 because
            // the filter is cleared there.
            string __vecPath = StaticUtil.GetDownloadFilePathForProject(__serverip, __projectId, "2", ownerAdcd, __dbid);
            if (!String.IsNullOrWhiteSpace(__vecPath))
            {
                DownloadObj __vectorObj = new DownloadObj();
                __vectorObj.lhproject = projectRow;
                __vectorObj.downloadID = __dbid;
                __vectorObj.type = 3;
                __vectorObj.copyPath = @"\mysql\data\" + projectRow.projectId + __filterAdcd + @"\";
                __vectorObj.adcd = __vdomainDDObj.adcd;
                __vectorObj.name = "矢量数据";
                __vectorObj.url = "http://" + __serverip + "/SolvoriaCenter/" +__vecPath;
                downloadList.Add(__vectorObj);
            }
        }
        /// <summary>
        /// The business system entry is type 0 and is copied into the project-id folder.
        /// </summary>
        private static void getNeedBusinessSystem(ref List<DownloadObj> downloadList, LHProject projectRow)
        {
            string __projectId = projectRow.projectId;
            string __proName = projectRow.projectName;
            string __serverip = projectRow.serverForInstall;
            DownloadObj __bbsObj = new DownloadObj();
            __bbsObj.lhproject = projectRow;
            __bbsObj.downloadID = __projectId;
            __bbsObj.name = __proName;
            __bbsObj.type = 0;
            __bbsObj.copyPath = __bbsObj.downloadID;
            //首先查询指定位置是否有覆盖的压缩包
            string __RealPath = StaticUtil.GetDownloadFilePathForProject(StaticUtil.lhproject.serverForInstall, __projectId, "0", "", "");
            __bbsObj.url = "http://" + __serverip + "/SolvoriaCenter/" + __RealPath;
            downloadList.Add(__bbsObj);
        }

        /// <summary>
        /// ShowDialog blocks until the download dialog closes. On failure the project's processes
        /// and folder are removed and false is returned; on success each database entry is recorded
        /// and the project's config is pointed at it.
        /// </summary>
        private static bool downloadPluginList(List<DownloadObj> downloadList, LHProject projectRow)
        {
            DownloadPlugin downloadPlugInForm = new DownloadPlugin(downloadList);
            downloadPlugInForm.ShowDialog();

            if (!downloadPlugInForm.downloadSuccessFlg)
            {
                //--删除所有安装的东西
                StaticUtil.killProgram(projectRow.exePath);
                StaticUtil.killProgram(projectRow.projectId);
                StaticUtil.killProgram("irsetup");
                // Only the project folder is deleted here; rows written earlier are left in place.
                string __projFolder = Application.StartupPath + "\\" + projectRow.projectId;
                if (isUnderFolder(Application.StartupPath, __projFolder))
                {
                    StaticUtil.deleteAllFolder(__projFolder);
                }
                return false;
            }

            //--进行配置文件的修改
            string __projId = projectRow.projectId;
            foreach (DownloadObj dObj in downloadList)
            {
                if (dObj.type == 0)
                {//--业务系统
                }
                else if (dObj.type == 1)
                {//--插件
                }
                else if (dObj.type == 2)
                {//--数据库
                    string __adnm = StaticUtil.getAdcdNameByProject(dObj.adcd, __projId);
                    string __dbname = dObj.downloadID;
                    // The database name is downloadID plus adcd, e.g. DB1 with adcd "0" gives
                    // DB10; for adcd "-1" it stays DB1 and the display name is set to 通用.
                    if (!dObj.adcd.Equals("-1"))
                    {
                        __dbname = dObj.downloadID + dObj.adcd;
                    }
                    else
                    {
                        __adnm = "通用";
                    }
                    string __cmd = "insert databaselist (adcd,projectName,mainID,name,dbname,sortID) values ('" + toSqlText(dObj.adcd) + "','" + toSqlText(projectRow.projectName) + "','" + toSqlText(dObj.downloadID) + "','" + toSqlText(__adnm) + "','" + toSqlText(__dbname) + "','0')";
                    LHSql.ExecuteNoneResult(__cmd);


                    //--更改数据库连接配置文件
                    string __filepath = Application.StartupPath + "\\" + __projId + "\\bin\\config.cfg";
                    // config.cfg is preferred and GoogleEarthPlug.cfg is the fallback; if neither
                    // exists the database row is still written but no config is changed.
                    if (!File.Exists(__filepath))
                    {
                        __filepath = Application.StartupPath + "\\" + __projId + "\\bin\\GoogleEarthPlug.cfg";
                    }
                    if (File.Exists(__filepath))
                    {
                        string __connectStr = StaticUtil.dbRealConnectString;
                        // Every occurrence of "lhbase" in the shared connection string is replaced
                        // by this project's database name before it is saved as DataConStr.
                        __connectStr = __connectStr.Replace("lhbase", __dbname);
                        StaticUtil.UpdateConfig(__filepath, "DataConStr", __connectStr);
                    }
                   
                }
                else
                {//--3，矢量数据库
                }
            }
            // Reached only after a successful download, once all database entries are processed.
            mainForm.checkBaseRun();
            return true;
        }

        #region 创建业务软件项目展示
        //--创建业务软件显示
        public static void createProjectShow(FlowLayoutPanel mainPanel)
        {
            try
            {
                // The panel is cleared before the login check, so a user who is not logged in sees
                // an empty panel.
                mainForm.closeScreenStetus();
                mainPanel.Controls.Clear();
                //发送获取服务权限信息方法
                StaticUtil.syncPower();
                if (!loginFlg) { return; }//--本机上没有安装软件时，不做处理
                //通过请求获取权限列表
                mainForm.totalProjectList = new List<LHProject>();
                string __reqStr = "http://" + StaticUtil.lhproject.serverForPower + "/SolvoriaCenter/servlet/GetDevelopTeamForUser";
                string __parm = "projectid=" + StaticUtil.softID;
                __parm = __parm + "&gpsid=" + StaticUtil.lhgpsInfo.gpsId;
                string __srcObj = StaticUtil.requestServlet(__reqStr, __parm, false);
                if (__srcObj != null)
                {
                    // Responses starting with "-" or "[" reopen the screen status, but only
                    // non-empty responses that are not "servletFalse" and do not start with "-"
                    // are parsed.
                    if (__srcObj.StartsWith("-") || __srcObj.StartsWith("["))
                    {
                        mainForm.openScreenStatus();
                    }
                }
                if (__srcObj != null && __srcObj.Length > 0 && !__srcObj.Equals("servletFalse") && !__srcObj.StartsWith("-"))
                {
                    try
                    {
                        // A parse or layout exception is swallowed by the empty catch, which can
                        // leave the panel partly built.
                        List<LhDevelopTeam> __lhgroupList = JsonConvert.DeserializeObject<List<LhDevelopTeam>>(__srcObj);
                        if (__lhgroupList.Count == 0) { return; }
                        // The width is split evenly: a 900-pixel panel with 3 teams gives 900/3-6
                        // = 294 per team, and createSubProject turns that into a 282-pixel column
                        // with 270 pixels of content.
                        int panelWidth = mainPanel.Width / __lhgroupList.Count - 6;

                        for (int i = 0; i < __lhgroupList.Count; i++)
                        {
                            LhDevelopTeam __temp = __lhgroupList[i];
                            //创建团队对象
                            createSubProject(mainPanel, __temp, panelWidth);
                            //创建分割线
                            if (i < __lhgroupList.Count - 1)
                            {
                                // Vertical separators go only between teams, never after the last
                                // one.
                                Vline vline = new Vline();
                                vline.Width = 2;
                                vline.Height = mainPanel.Height;
                                mainPanel.Controls.Add(vline);
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }
            catch(Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }

        public static void createSubProject(FlowLayoutPanel mainPanel, LhDevelopTeam lhdevelopTeam, int panelWidth)
        {
            //创建团队对象
            FlowLayoutPanel teamPanel = new FlowLayoutPanel();
            teamPanel.AutoScroll = true;
            teamPanel.AutoSize = false;
            // The margin of 5 on each side plus this 12-pixel reduction keep the columns inside
            // the width computed by createProjectShow.
            teamPanel.Width = panelWidth - 12;
            teamPanel.Height = mainPanel.Height-10;
            teamPanel.Padding = new Padding(0);
            teamPanel.Margin = new Padding(5);

            //-- 将筛选出来的软件进行展示
            int __width = teamPanel.Width - 12;//--添加滚动条后，宽度减去，防止出现横向滚动轴
            DevelopTeamTitle __title = new DevelopTeamTitle();
            __title.Width = __width;
            __title.Height = 33;            

            //--检查是否审核
            string name = lhdevelopTeam.lhgroup.name;
            //--根据自身开发团队id，获取权限中审核状态
            bool __showStatus = false;

            // appList marks a pending team as |groupId@0|: for "|12@0|15@1|" team 12 is pending,
            // while team 15 does not match "|15@0|" and is not.
            string __cmdStr1 = "select appList from lhgpspower where projectId='" + toSqlText(StaticUtil.softID) + "' and gpsid='"+toSqlText(StaticUtil.lhgpsInfo.gpsId)+"'";
            object __obj = LHSql.GetSingleValue(__cmdStr1);
            string __status = __obj == null ? "" : __obj.ToString();
            if (__status.IndexOf("|" + lhdevelopTeam.lhgroup.groupId + "@0|") > -1)
            {
                __showStatus = true;
                name += "(审核中)";
            }

            // The unit code is decoded with Evbeza.Usually.DecodeByKey before the title shows it.
            __title.setData(name, lhdevelopTeam.lhgroup.groupId, Evbeza.Usually.DecodeByKey(lhdevelopTeam.lhgroup.unitCode, "YOUR_KEY"));
            teamPanel.Controls.Add(__title);


            //---创建团队信息
            DevelopTeamInfo __teamInfo = new DevelopTeamInfo();
            __teamInfo.Width = __width;
            __teamInfo.Height = 25;
            __teamInfo.setData(lhdevelopTeam,__showStatus);
            teamPanel.Controls.Add(__teamInfo);
            // Saving team info rebuilds the whole display; the Tag set below supplies the panel to
            // rebuild.
            __teamInfo.saveSuccessEvent += new System.EventHandler(teamInfo_saveSuccessEvent);
            //确认回调函数
            __teamInfo.Tag = mainPanel;

            //-开发团队下的分割
            Panel __teamPanel = new Panel();
            __teamPanel.Width = __width;
            __teamPanel.Padding = new Padding(0);
            __teamPanel.Margin = new Padding(3, 0, 0, 0);
            __teamPanel.Height = 1;
            __teamPanel.BackColor = Color.FromArgb(167, 193, 212);
            teamPanel.Controls.Add(__teamPanel);

            //添加审核中的内容，未审核，通过创建获取项目访问控件
            if (!__showStatus && lhdevelopTeam.projectList != null && lhdevelopTeam.projectList.Count > 0)
            {
                foreach (LHProject project in lhdevelopTeam.projectList)
                {
                    ProjectIcon __picon = new ProjectIcon();
                    __picon.setProjectData(project);
                    teamPanel.Controls.Add(__picon);
                    mainForm.totalProjectList.Add(project);
                }
            }
            mainPanel.Controls.Add(teamPanel);
        }
        //回调保存成功信息
        private static void teamInfo_saveSuccessEvent(object sender, EventArgs e)
        {
            // The sender must be the DevelopTeamInfo whose Tag holds the main panel;
            // createProjectShow then clears the panel and rebuilds every team column.
            FlowLayoutPanel __mainPanel = (sender as Control).Tag as FlowLayoutPanel;
            createProjectShow(__mainPanel);
        }
        #endregion
    }

    /// <summary>
    /// Holds display style settings with default values; colors are stored as packed int values
    /// rather than Color objects.
    /// </summary>
    class StyleClass
    {
        public int titleColor = 0x00CC9967;
        public string titleBackImage = "";
        public int titleBackImageMode = 0;

        public int mainColor = unchecked((Int32)0xFF000000);
        public int mainHightColor = unchecked((Int32)0xFF20202A);

        public int iconWidth =100;//--图标宽度
        public int iconHeight = 120;//--图标高度
        public int showIconName = 1;//--是否显示下面的名称

        public int iconMarginX = 0;
        public int iconMarginY = 0;
    }
}
