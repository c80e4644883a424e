/*
 * Runs the desktop client's startup chain and provides the shared runtime helpers the rest of the
 * program calls, all as static methods that read and write the global state held in StaticUtil.
 * start goes through a fixed sequence: duplicate-process prompt, database service and connection
 * setup, loading of lhsystemset and lhproject, background sync, version check, helper-process
 * launch, machine licensing, login, and finally Application.Run on a main form created by
 * reflection. Each step returns false to stop the chain, and later steps depend on the StaticUtil
 * fields earlier ones set. Licensing and login check the local lhgpsinfo/lhgpspower tables first,
 * fall back to HTTP servlets, copy server results into those tables, and then check locally again.
 * The remaining methods load modules from DLLs fetched on demand, upload records, and build lazily
 * expanded region, group and terminal trees whose node Name is an adcd or group ID and whose Tag
 * holds the matching entity.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Management;
using System.IO;
using System.Drawing;
using System.Collections;
using System.Threading;
using System.Web;
using Newtonsoft.Json;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using MisaFen.entobj;
using System.Data;
using System.Reflection;
using System.Diagnostics;
using System.Runtime.InteropServices;
using PririRio.sync;
using MisaFen;
using Solvoria.MainForm;

namespace MisaFen
{
    /// <summary>
    /// Has no instance members, so call order is the only contract: readDataSetAndWriteConfig sets
    /// StaticUtil.softID and ADCD, getCurrentProjectInfo then sets StaticUtil.lhproject, and every
    /// URL built later reads its server fields from that object. Calling a network or tree method
    /// before these steps leaves those fields unset.
    /// </summary>
    public class SoldeTec
    {
        /// <summary>
        /// Win32 ini writer used only by modifyMysqlSet. It creates the section or key when absent
        /// and overwrites it when present, so repeated calls with the same path leave the file in
        /// the same state.
        /// </summary>
        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

        /// <summary>
        /// Set by startSyncToolsTimer only when the project names a sync executable; otherwise it
        /// stays null and no periodic helper check runs.
        /// </summary>
        private static System.Windows.Forms.Timer syncTimer = null;

        /// <summary>
        /// Browser control cached by loadModule the first time the default browser DLL is loaded,
        /// so later web modules reuse one instance and only change its Tag.
        /// </summary>
        private static Control webBroswerInstance = null;

        /// <summary>
        /// Reason the last local login failed. loginCheckLocal clears it on entry and sets it on
        /// failure; loginCheckNetwork reads it to merge both failure reasons into one message when
        /// login type 2 tried local first.
        /// </summary>
        private static string loadLoginError = "";

        /// <summary>
        /// Text appended to licensing and login error messages, showing the gpsId and owner of the
        /// current hardware record. It stays empty until loadRoleInfo or getGpsPowerByGPSID fills
        /// it.
        /// </summary>
        private static string lhgpsInfo = "";
      
        /// <summary>
        /// 调起登录界面主函数
        /// </summary>
        /// <param name="args">参数为relogin时表示重新登录；多于4个参数时为接口调起</param>
        public static void start(string[] args)
        {
            //判断是否为重新登录
            bool reloginFlg = false;
            // Only exactly one argument equal to relogin sets the flag. With it set,
            // RunningInstance is skipped, so no prompt about other running copies appears.
            if (args != null && args.Length == 1 && args[0].Equals("relogin"))
            {
                reloginFlg = true;
            }

            //-----重复判断
            if (!reloginFlg && !RunningInstance())
            {
                // Reached when the user answers No in RunningInstance; nothing has been
                // initialised yet, so returning simply ends startup.
                return;
            }

            LHLog.WriteLine("框架：mysql服务检测");
            // args is passed on so that five or more arguments switch mysqlServerCheck into
            // interface mode, where the connection string comes from the arguments instead of
            // config.cfg.
            if (!mysqlServerCheck(args)) { return; }

            // 读取dataset里的配置文件
            if (!readDataSetAndWriteConfig()) { return; }

            // 获得服务器和查找路径等配置信息
            if (!getCurrentProjectInfo()) { return; }

            // 如果有没有通过版本控制工具更新的表在这里补充同步
            StaticUtil.repairMysqlDataTable();

            // Created only after mysqlServerCheck has set LHSql.ConnectionString, which both sync
            // calls below receive.
            SoldeTecSync lhsync = new SoldeTecSync();

            //首次运行时带提示同步数据
            if (!String.IsNullOrWhiteSpace(StaticUtil.lhsystemset.showGPSFlg)
                 && StaticUtil.lhsystemset.showGPSFlg.Equals("-1"))
            {
                // repairLhsystemSet inserts its rebuilt row with showGPSFlg set to -1, so a
                // freshly rebuilt or first-run lhsystemset triggers this blocking sync with a
                // progress prompt before the asynchronous one.
                lhsync.syncSoldeTecDataWithPrompt(LHSql.ConnectionString,"首次运行，系统初始化中......");
            }
            
            //------------------------异步同步数据-------------
            LHLog.WriteLine("框架：异步同步框架数据");
            // Starts the background sync client on the same connection string; the steps below do
            // not wait for it.
            lhsync.startSyncClient(LHSql.ConnectionString);

            // 判断版本，自动关闭主程序，提示升级
            LHLog.WriteLine("框架：版本检测");
            // versionCheck returns false only after the user accepted an upgrade and the updater
            // was downloaded and launched, so startup stops here.
            if (!versionCheck())
            {
                Thread.Sleep(1000000000);
                return;
            }

            // 启动辅助程序
            rebootSyncTools();

            // 每隔一分钟检查并启动一次辅助程序
            startSyncToolsTimer();            

            // 如果没注册OCX的注册一下
            registVideoOcx();

            //-------------------获取授权---------------------------------
            LHLog.WriteLine("框架：获取授权");
            // On success StaticUtil.lhmachine holds this computer's licence record; on failure the
            // user has already seen the reason and startup ends.
            if (!judgeMachinePowerForNet()) { return; }

            //-----------------------调用登录---------------------------------------
            LHLog.WriteLine("框架：调用登录界面");
            // openLoginScreen succeeds only when a login step set StaticUtil.lhgpsPowner;
            // cancelling the login form leaves it null and ends startup here.
            if (!openLoginScreen())
            {
                return;
            }
            
            //-------------------同步定位数据-------------------
            LHLog.WriteLine("框架：开始同步定位数据");
            // For softID slfh the search, GIS-upload and GPS-upload server fields are replaced in
            // memory with one fixed host before the download thread starts. config.cfg was already
            // written by getCurrentProjectInfo, so it keeps the database values.
            if (StaticUtil.softID.Equals("slfh"))
            {
                StaticUtil.lhproject.serverForSearch = "srv.cloudservice.example";
                StaticUtil.lhproject.serverForGisupload = "srv.cloudservice.example";
                StaticUtil.lhproject.serverForGpsupload = "srv.cloudservice.example";
            }
            // Starts the download thread from RalviZo.dll by reflection; if that DLL or class
            // cannot be created, startup continues without it.
            startDownLoadDataThread();

            // 进行网络推送消息登录
            loaginNetSend();

            // loadMainForm blocks inside Application.Run until the main form closes, or returns
            // early on any failure.
            LHLog.WriteLine("框架：载入主界面");
            //------------------进入下一步----------------
            loadMainForm();

            // Runs only after loadMainForm has returned; kills the splash processes of both
            // bitnesses by process name.
            StaticUtil.killProgram("LhEarthSplash32");
            StaticUtil.killProgram("LhEarthSplash64");            
        }

        /// <summary>
        /// Checks for the message plugin and installs it if absent. Its presence is judged only by
        /// plugins\plugins.dat under StartupPath; when that file exists nothing is downloaded or
        /// run.
        /// </summary>
        private static void judgeNetEaseMessageDll()
        {
            string folder = Application.StartupPath + "\\plugins\\plugins.dat";
            if (File.Exists(folder)) return;

            //需要下载网易云信服务插件
            string tempFileName = "NetEaseMessage64.exe";
            // Installer choice follows StaticUtil.GetOsBit: the 32-bit file on a 32-bit system,
            // the 64-bit file in every other case.
            if (StaticUtil.GetOsBit() == 32) tempFileName = "NetEaseMessage32.exe";

            // Download path is built from lhproject.serverForInstall, so getCurrentProjectInfo
            // must have set that field first.
            string url = "http://" + StaticUtil.lhproject.serverForInstall +
                "/SolvoriaCenter/slfhissue/" + tempFileName;


            // The installer is saved one directory above StartupPath, outside the program
            // directory.
            string toPath = Application.StartupPath + "\\..\\" + tempFileName;

            // A modal progress dialog performs the download and closes itself when autoCloseFlg is
            // set; its DialogResult reports whether the file arrived.
            ProgressForm frm = new ProgressForm(url, toPath);
            frm.promptString = "正在下载云消息服务插件，请稍后.....";
            frm.autoCloseFlg = true;
            frm.ShowDialog(StaticUtil.mainForm);
            // The installer is started and waited for only when the download dialog ended with OK;
            // any other result leaves the plugin uninstalled and the method returns.
            if (frm.DialogResult == DialogResult.OK)
            {
                StaticUtil.runEXEWaitForExit(toPath, "");
            }            
        }

        /// <summary>
        /// 开启下载数据线程
        /// </summary>
        private static void startDownLoadDataThread()
        {
            // Created through getInstanceByDllName, which downloads the DLL when it is absent and
            // shows a message box on failure, then returns null.
            object obj = getInstanceByDllName("RalviZo.dll",
                "RalviZo.DownloadDataThread");
            // The as cast yields null both when creation failed and when the class does not
            // implement ILHSyncData; either way no thread starts and no further error is shown.
            ILHSyncData dataThread = obj as ILHSyncData;
            if (dataThread != null)
            {
                dataThread.startDownLoadDataThread();
            }
        }

        /// <summary>
        /// 第三方载入：检测数据库、读取配置并获取机器授权信息
        /// </summary>
        public static void loadRoleInfo()
        {
            // Runs the same preparation as start for callers that embed this code: database check,
            // configuration, table repair, project info, background sync, version check and
            // machine licence. It has no login screen and starts no helper processes, and table
            // repair comes before project loading here. Any exception is shown in a message box
            // instead of being thrown.
            try
            {
                // 判断并重启mysql服务
                if (!mysqlServerCheck(null)) { return; }
                LHLog.WriteLine("第三方载入：mysql服务检测完成！");

                // 读取dataset里的配置文件
                if (!readDataSetAndWriteConfig()) { return; }
                LHLog.WriteLine("第三方载入：读取配置文件完成！");

                // 如果有没有通过版本控制工具更新的表在这里补充同步
                StaticUtil.repairMysqlDataTable();
                LHLog.WriteLine("第三方载入：修复数据库完成！");

                // 获得服务器和查找路径等配置信息
                if (!getCurrentProjectInfo()) { return; }
                LHLog.WriteLine("第三方载入：从数据库获取项目信息完成！");

                // 实例化一个同步对象
                SoldeTecSync lhsync = new SoldeTecSync();
                //------------------------异步同步数据-------------
                LHLog.WriteLine("第三方载入：异步同步框架数据");
                lhsync.startSyncClient(LHSql.ConnectionString);

                // 判断版本
                if (!versionCheck()) { return; }
                LHLog.WriteLine("第三方载入：版本检测完成！");

                // 获取机器授权
                if (!judgeMachinePowerForNet()) { return; }
                LHLog.WriteLine("第三方载入：读取机器授权完成！");

                // Copies the machine record set by judgeMachinePowerForNet into
                // StaticUtil.lhgpsInfo, so code that expects a logged-in hardware record finds one
                // without a login.
                StaticUtil.lhgpsInfo = StaticUtil.lhmachine;
                //显示此电脑授权信息，可以让运维人员快速定位问题
                lhgpsInfo = "\n硬件授权信息：编号：" + StaticUtil.lhgpsInfo.gpsId + "，姓名：" +
                    StaticUtil.lhgpsInfo.owner + " ";
                LHLog.WriteLine("第三方载入：登录者：" + StaticUtil.lhgpsInfo.owner + "编号：" + StaticUtil.lhgpsInfo.gpsId);
            }
            catch(Exception e) {
                // Catches failures from every step above, including exceptions thrown inside the
                // database and configuration helpers.
                MessageBox.Show("获取授权信息失败！错误信息：" + e.Message);
            }
        }

        /// <summary>
        /// 判断某dll是否在授权范围
        /// </summary>
        /// <param name="dllName"></param>
        /// <returns></returns>
        public static bool DllValidityJudgment(string dllName)
        {
            // Prefix match: any non-deleted lhmodule row whose dllName starts with the given text
            // counts. For example, passing Map matches a row with MapTools.dll. The text goes into
            // the SQL unchanged.
            string sql = "select moduleid from lhmodule where dllName like '" + dllName
                + "%' and delflg=0";
            object value = LHSql.GetSingleValue(sql);
            // A null result or an empty moduleid means no matching row, so the DLL is treated as
            // outside the licence.
            if (value == null || value.ToString().Length == 0)
            {
                return false;
            }           
            
            return true;
        }
        /// <summary>
        /// 此方法已废弃
        /// </summary>
        /// <param name="lhmodule"></param>
        /// <param name="dllName"></param>
        /// <param name="findFlg"></param>
        private static void DllValidityJudgment(LHModule lhmodule, string dllName, ref bool findFlg)
        {
            // Recursive tree search with a substring test instead of a prefix: a module matches
            // when its dllName contains the text anywhere. Once findFlg is true it stays true, but
            // the remaining siblings are still visited because the loop does not stop.
            if (lhmodule.dllName.IndexOf(dllName) > -1)
            {
                findFlg = true;
                return;
            }

            // sunObject is null for leaf modules, since getModuleTreeSun creates the list only
            // when a child is found, so this test guards the loop.
            if (lhmodule.sunObject != null && lhmodule.sunObject.Count > 0)
            {
                foreach (LHModule sunModule in lhmodule.sunObject)
                {
                    DllValidityJudgment(sunModule, dllName, ref findFlg);
                }
            }
        }
        /// <summary>
        /// 判断并重启mysql服务
        /// </summary>
        /// <returns></returns>
        private static bool mysqlServerCheck(string[] args)
        {
            //如果没有接口参数传入，则默认使用本地安装的数据库服务
            if (args == null || args.Length < 5)
            {
                // Manual mode: args is null or has fewer than five items, so the local database
                // service and config.cfg provide the connection.
                LHLog.WriteLine("1、手动登录");
                //计算机管理【服务】里启动的数据库服务
                StaticUtil.DBservicesNameForMysql = StaticUtil.ReadConfig(Application.StartupPath +
                                   "\\config.cfg", "DBservicesNameForMysql");
                // When config.cfg has no DBservicesNameForMysql entry, this default service name
                // is used for every later install, start and remove call.
                if (String.IsNullOrWhiteSpace(StaticUtil.DBservicesNameForMysql))
                {
                    StaticUtil.DBservicesNameForMysql = "MySqlForSoldeTec";
                }

                // The PostGIS service name is only read and stored here; this method does not
                // start that service.
                StaticUtil.DBservicesNameForPostGis = StaticUtil.ReadConfig(Application.StartupPath +
                                   "\\config.cfg", "DBservicesNameForPostGis");
                if (String.IsNullOrWhiteSpace(StaticUtil.DBservicesNameForPostGis))
                {
                    // Default PostGIS service name when config.cfg leaves the entry blank.
                    StaticUtil.DBservicesNameForPostGis = "pgsql32";
                }

                // A service is installed only when none with that name exists. The bundled server
                // is looked for first under StartupPath\mysql, then two levels up; if neither
                // folder has mysqld-nt.exe, nothing is installed and the start call below fails
                // against a non-existent service.
                if (!ServiceControl.IsExistService(StaticUtil.DBservicesNameForMysql))
                {
                    //先取同级目录下的mysql
                    string mysqlDataPath = Application.StartupPath + "\\mysql\\bin";
                    // The server executable is the marker for a usable bundled installation in
                    // this folder.
                    string execMysql = mysqlDataPath + "\\mysqld-nt.exe";

                    if (File.Exists(execMysql))
                    {
                        //修改ini配置文件
                        string exchangeStr = Application.StartupPath.Replace("\\", "/") + "/mysql/";
                        // my.ini is rewritten before the service is registered so that basedir and
                        // datadir point at the folder actually found.
                        string iniPath = Application.StartupPath + "\\mysql\\my.ini";
                        // Receives the folder with forward slashes and a trailing slash, the form
                        // modifyMysqlSet appends data/ and bin/ to.
                        modifyMysqlSet(exchangeStr, iniPath);

                        //用程序启动安装并启动服务
                        ServiceControl.regionMysqlService(mysqlDataPath, "install", StaticUtil.DBservicesNameForMysql);
                        // Waits one second between registering the service and the start call
                        // further down.
                        Thread.Sleep(1000);
                        LHLog.WriteLine("2、安装新版本" + StaticUtil.DBservicesNameForMysql + "服务");
                    }
                    else
                    {
                        //取兄弟目录下的mysql
                        mysqlDataPath = Application.StartupPath + "\\..\\..\\mysql\\bin";
                        // Same marker check for the copy two directories above StartupPath.
                        execMysql = mysqlDataPath + "\\mysqld-nt.exe";

                        if (File.Exists(execMysql))
                        {
                            //修改ini配置文件
                            string exchangeStr = Application.StartupPath.Replace("\\", "/");
                            // Removes the last two path segments to reach the folder two levels
                            // up. For StartupPath D:\app\bin\x this gives D:/app/bin/x, then
                            // D:/app/bin, then D:/app plus /mysql/, which is D:/app/mysql/, the
                            // same folder as ..\..\mysql.
                            exchangeStr = exchangeStr.Substring(0, exchangeStr.LastIndexOf("/"));
                            exchangeStr = exchangeStr.Substring(0, exchangeStr.LastIndexOf("/")) + "/mysql/";

                            // The ini path uses the relative ..\..\ form; it names the same file
                            // as the absolute folder written into it.
                            string iniPath = Application.StartupPath + "\\..\\..\\mysql\\my.ini";
                            modifyMysqlSet(exchangeStr, iniPath);

                            //用程序启动安装并启动服务
                            ServiceControl.regionMysqlService(mysqlDataPath, "install", StaticUtil.DBservicesNameForMysql);
                            Thread.Sleep(1000);
                            LHLog.WriteLine("2、安装新版本" + StaticUtil.DBservicesNameForMysql + "服务");
                        }
                    }
                }
                //启动MYSQL服务
                ServiceControl.serviceManager(StaticUtil.DBservicesNameForMysql, "start");
                // The start call above runs whether or not a service was just installed, so an
                // existing but stopped service is started too.
                LHLog.WriteLine("2、判断并启动新版本" + StaticUtil.DBservicesNameForMysql + "服务");

                //按照配置文件连接本地数据库服务
                String connStr = StaticUtil.ReadConfig(Application.StartupPath + "\\config.cfg", "DataConStr");
                // Optional DataBaseType entry; when blank, LHSql.databaseType keeps its current
                // value.
                string dataBaseType = StaticUtil.ReadConfig(Application.StartupPath +
                                    "\\config.cfg", "DataBaseType");

                // A non-empty value must be numeric, because Convert.ToInt32 throws on other text
                // and the exception leaves this method.
                if (dataBaseType.Length > 0)
                {
                    LHSql.databaseType = Convert.ToInt32(dataBaseType);
                }
                // For database type 0 the account segment of the connection string is rewritten
                // before connecting; the success branch below applies the reverse replacement
                // before saving the string.
                if (LHSql.databaseType == 0)
                {
                    connStr = connStr.Replace("solvoria;", "solvoria@password_placeholder;");
                }
                // LHSql.ConnectionString is what every later query uses; dbRealConnectString keeps
                // the same text so other code can read the active connection.
                LHSql.ConnectionString = connStr;

                StaticUtil.dbRealConnectString = connStr;
            }
            else
            {
                //接口调起：第四个参数为Base64编码的连接串模板，第五个参数为用@拼接的数据库列表
                LHLog.WriteLine("1、接口登录");
                // Interface mode: args[3] is a Base64 connection-string template with a {0} slot
                // and args[4] is a list of entries joined by @, each entry being two parts joined
                // by |. The full args array is kept in StaticUtil.startArgs for openLoginScreen
                // and loginCheckNetwork.
                StaticUtil.startArgs = args;
                StaticUtil.dbBaseConnectString = StaticUtil.getStringFromBase64(args[3]);
                string databaseListStr = args[4];
                // Every entry must contain |, otherwise index 1 is out of range and the exception
                // leaves this method. For example, main|db1@aux|db2 gives two list items, each
                // built from the second and first parts.
                string[] databaseArr = databaseListStr.Split('@');
                StaticUtil.databaseList = new List<ListObject>();
                foreach (string database in databaseArr)
                {
                    string[] databaseItem = database.Split('|');
                    StaticUtil.databaseList.Add(new ListObject(databaseItem[1], databaseItem[0]));
                }
                string[] firstDatabase = databaseArr[0].Split('|');
                // Only the first entry connects at startup: with the example above, db1 is put
                // into the template's {0} slot.
                StaticUtil.dbRealConnectString = String.Format(StaticUtil.dbBaseConnectString, firstDatabase[1]);
                LHSql.ConnectionString = StaticUtil.dbRealConnectString;
            }

            //判断连接是否成功，不成功则修正本地数据库配置后重试
            if (!LHSql.ConnectServer())
            {
                // On a failed connection the fallback uses only StartupPath\mysql, not the folder
                // two levels up, and only if its my.ini exists.
                string exchangeStr = Application.StartupPath.Replace("\\", "/") + "/mysql/";
                string iniPath = Application.StartupPath + "\\mysql\\my.ini";
                if (File.Exists(iniPath))
                {
                    modifyMysqlSet(exchangeStr, iniPath);

                    //启动MYSQL服务
                    ServiceControl.serviceManager(StaticUtil.DBservicesNameForMysql, "start");
                    // Second attempt after rewriting my.ini and starting the service again; a
                    // second failure removes the service so the next launch registers it anew.
                    if (!LHSql.ConnectServer())
                    {
                        //数据库连接失败，删除本地数据库服务
                        String mysqlServerPath = Application.StartupPath + "\\mysql\\bin";
                        // Removes the service from StartupPath\mysql\bin under the configured name
                        // before reporting failure.
                        ServiceControl.regionMysqlService(mysqlServerPath, "remove", StaticUtil.DBservicesNameForMysql);

                        MessageBox.Show("数据库连接失败，请尝试重新启动程序或联系系统管理员！", "系统提示");
                        return false;
                    }
                }
                else
                {
                    // Without a local my.ini there is nothing to rewrite, so the connection
                    // failure is final.
                    MessageBox.Show("数据库连接失败，请检查服务是否开启或数据库连接配置是否正确！", "系统提示");
                    return false;
                }
            }
            else 
            {
                // After a successful interface-mode connection, the connection string is saved to
                // config.cfg as DataConStr with the account replacement reversed, so a later
                // manual start can read it from there.
                if (args != null && args.Length > 4)
                {
                    //将连接字符串改为不带附加密码的连接后写入配置文件
                    String connStr = StaticUtil.dbRealConnectString.Replace("solvoria@password_placeholder", "solvoria");
                    StaticUtil.UpdateConfig(Application.StartupPath +
                        "\\config.cfg", "DataConStr", connStr);
                }
            }
            // True means LHSql.ConnectionString is set and ConnectServer succeeded with it.
            return true;
        }
        /// <summary>
        /// 修改mysql的配置文件
        /// </summary>
        /// <param name="mysqlPath">mysql目录，用/分隔</param>
        /// <param name="iniPath">ini文件的路径</param>
        public static void modifyMysqlSet(string mysqlPath, string iniPath)
        {
            // Writes four paths into my.ini, all derived from one base folder that must use / and
            // end with /. For D:/app/mysql/ the results are basedir D:/app/mysql/, datadir and
            // innodb_data_home_dir D:/app/mysql/data/, and the server path
            // D:/app/mysql/bin/mysqld-nt.exe.
            LHLog.WriteLine("3、修改my.ini的配置文件路径");
            WritePrivateProfileString("mysqld", "basedir", mysqlPath, iniPath);
            WritePrivateProfileString("mysqld", "datadir", mysqlPath + "data/", iniPath);
            WritePrivateProfileString("mysqld", "innodb_data_home_dir", mysqlPath + "data/", iniPath);
            // Also updates the server path in the WinMySQLAdmin section so it matches the same
            // base folder.
            WritePrivateProfileString("WinMySQLAdmin", "Server", mysqlPath + "bin/mysqld-nt.exe", iniPath);
        }

        /// <summary>
        /// 修复该表的记录
        /// </summary>
        private static void repairLhsystemSet()
        {
            // Rebuilds the single lhsystemset row when the table is empty. Any exception,
            // including one from parsing the paths, is only logged, and the caller then reports
            // the table as empty.
            try
            {
                string softId = "";
                string adcd = "";
                string sourceInstancePath = Application.StartupPath;
                // IndexOf returns -1 when StartupPath has no \bin\ segment, so the sum is 4 and
                // the test below picks the fixed default project and all-zero region.
                int startPostion = sourceInstancePath.IndexOf("\\bin\\") + 5;
                if (startPostion < 5)
                {
                    softId = "solvoriaPowerCenter";
                    adcd = "000000000000000";
                }
                else
                {
                    // Takes the text after \bin\ minus its last four characters. For StartupPath
                    // D:\soft\bin\demoABCD that text is demoABCD, eight characters, so softId
                    // becomes demo.
                    softId = sourceInstancePath.Substring(
                        startPostion, sourceInstancePath.Length - startPostion - 4);

                    //connectionString
                    int connstrPos = LHSql.ConnectionString.IndexOf(softId);
                    string tempConnstr = LHSql.ConnectionString.Substring(connstrPos);
                    int connstrPos2 = tempConnstr.IndexOf(";");
                    tempConnstr = tempConnstr.Substring(0, connstrPos2);
                    tempConnstr = tempConnstr.Substring(softId.Length);

                    // The region part is normalised to the 15-character form used everywhere else.
                    adcd = StaticUtil.get15Adcd(tempConnstr.Trim());
                }

                // The name comes from the region code and softId; it is written into the rebuilt
                // row together with the level.
                String name = StaticUtil.getAdcdNameByProject(adcd, softId);

                // showGPSFlg is inserted as -1, which makes start run the prompted first-run sync.
                string sql = "insert lhsystemset set adcd='" + adcd +
                    "',xzjb='" + StaticUtil.getLevelBydcd(adcd) + "',name='" +
                    name + "',softID='" + softId + "',showGPSFlg='-1'";
                LHSql.ExecuteNoneResult(sql);

            }
            catch (Exception e)
            {
                LHLog.WriteLine("重建lhsystemset表失败，异常：" + e.Message);
            }
        }

        /// <summary>
        /// 读取dataset，将软件ID、区划等写到配置文件里
        /// </summary>
        /// <returns></returns>
        public static bool readDataSetAndWriteConfig()
        {
            // Loads the system settings row that decides softID, region and login-screen branding;
            // a rebuild is attempted once when the table is empty.
            String sql = "select * from lhsystemset";

            DataTable dt = LHSql.GetDataTable(sql);
            // A null table and an empty table are treated alike: one rebuild, one re-query, then
            // failure if still empty.
            if (dt == null || dt.Rows.Count == 0)
            {
                //如果没有发现区划，就重建，这种情况有可能【数据无】或【系统异常】 --------
                repairLhsystemSet();

                sql = "select * from lhsystemset";
                dt = LHSql.GetDataTable(sql);
                if (dt == null || dt.Rows.Count == 0)
                {
                    MessageBox.Show("lhsystemset表为空，请联系系统管理员！");
                    return false;
                }
            }

            //获得当前数据集的ADCD，将数据集库中的配置信息直接写到配置文件里
            StaticUtil.lhsystemset = new LHSystemset();
            // Only the first row is used; column values are copied onto the matching LHSystemset
            // properties.
            StaticUtil.lhsystemset = StaticUtil.instanceObjFromRow(StaticUtil.lhsystemset, dt.Rows[0])
                as LHSystemset;

            // ADCD and dataADCD both start as the normalised region. dataADCD always stays the
            // data set's region, while ADCD is replaced by the account's region when a network
            // account logs in.
            StaticUtil.ADCD = StaticUtil.get15Adcd(StaticUtil.lhsystemset.adcd);
            StaticUtil.dataADCD = StaticUtil.ADCD;
            // Level is derived from the region code and kept as an int for unit naming and tree
            // depth checks.
            StaticUtil.ADCDLevel = Convert.ToInt32(StaticUtil.getLevelBydcd(StaticUtil.ADCD));
            StaticUtil.adcdName = StaticUtil.lhsystemset.name;

            // The unit name is stored Base64-encoded in the table and decoded here.
            StaticUtil.unit = StaticUtil.getStringFromBase64(
                StaticUtil.lhsystemset.unit);

            string demo = StaticUtil.lhsystemset.demo;
            string sourceSoftID = StaticUtil.lhsystemset.softID;
            string demoSoftID = StaticUtil.lhsystemset.demoSoftID;

            // Login user list is passed through unchanged for the login screens.
            StaticUtil.loginUserNameList = StaticUtil.lhsystemset.loginUserList;

            //解析登录界面设置
            string loginName = StaticUtil.lhsystemset.loginName;
            if (!String.IsNullOrWhiteSpace(loginName))
            {
                // loginName holds login-screen settings joined by &, read by position. If the last
                // segment starts with ADCD: it is a flag, not a field: ending in -1 sets
                // adcdSetQJFlg, and the segment is then blanked so it is not also read as the
                // field at its position.
                string[] loginNameArr = loginName.Split('&');
                if (loginNameArr.Length > 1)
                {
                    // Position 0 is used only when there are at least two segments; a single
                    // segment sets nothing at all.
                    StaticUtil.adcdEarthShowSet = loginNameArr[0];

                    string tempStr = loginNameArr[loginNameArr.Length - 1];
                    if (tempStr.StartsWith("ADCD:"))
                    {
                        // Example: earth&logo1&Title&ADCD:-1 sets adcdSetQJFlg; its fourth slot
                        // becomes empty, so adcdSetUnitShowFlg below is false.
                        if (tempStr.EndsWith("-1"))
                        {
                            StaticUtil.adcdSetQJFlg = true;
                        }
                        loginNameArr[loginNameArr.Length - 1] = "";
                    }
                }
                // Positions: 1 logo image source, 2 login title, 3 unit-shown flag, 4 unit name, 5
                // unit image source, 6 project title, 7 title suffix, 8 app title, 9 support-unit
                // flag, 10 support-unit name, 11 support-unit image, 12 feedback flag. Flags are
                // true only for the exact text 1; positions past the end keep their previous
                // values.
                if (loginNameArr.Length > 1)
                {
                    StaticUtil.adcdSetLogoImage = StaticUtil.getImageFromSourceID(loginNameArr[1]);
                }
                if (loginNameArr.Length > 2)
                {
                    StaticUtil.adcdSetLoginTitle = loginNameArr[2];
                }
                if (loginNameArr.Length > 3)
                {
                    StaticUtil.adcdSetUnitShowFlg = loginNameArr[3].Equals("1") ? true : false;
                }
                if (loginNameArr.Length > 4)
                {
                    StaticUtil.adcdSetUnitName = loginNameArr[4];
                }
                if (loginNameArr.Length > 5)
                {
                    StaticUtil.adcdSetUnitImage = StaticUtil.getImageFromSourceID(loginNameArr[5]);
                }
                if (loginNameArr.Length > 6)
                {
                    StaticUtil.adcdSetProjectTitle = loginNameArr[6];
                }
                if (loginNameArr.Length > 7)
                {
                    StaticUtil.adcdSetProjectTitleAttach = loginNameArr[7];
                }
                if (loginNameArr.Length > 8)
                {
                    StaticUtil.adcdAppTitle = loginNameArr[8];
                }
                if (loginNameArr.Length > 9)
                {
                    StaticUtil.adcdSetSupportUnitShowFlg = loginNameArr[9].Equals("1") ? true : false;
                }
                if (loginNameArr.Length > 10)
                {                    
                    StaticUtil.adcdSetSupportUnitName =  loginNameArr[10];
                }
                if (loginNameArr.Length > 11)
                {
                    StaticUtil.adcdSetSupportUnitImage = StaticUtil.getImageFromSourceID(loginNameArr[11]);
                }
                if (loginNameArr.Length > 12)
                {
                    StaticUtil.adcdSetLHFeedbackShowFlg = loginNameArr[12].Equals("1") ? true : false;
                }
            }
            
            // The effective project ID is softID, or demoSoftID when demo is exactly 1. All later
            // lookups by StaticUtil.softID, including lhproject and licences, use this value.
            string demoSourceID = sourceSoftID;

            if (demo != null && demo.Equals("1"))
            {
                demoSourceID = demoSoftID;
            }

            //写到配置文件
            StaticUtil.UpdateConfig(Application.StartupPath +
                           "\\config.cfg", "SoftID", demoSourceID);
            // ADCD is written in normalised form so other programs reading config.cfg see the same
            // code.
            StaticUtil.UpdateConfig(Application.StartupPath +
                                        "\\config.cfg", "ADCD", StaticUtil.ADCD);
            // Set only after config.cfg is updated; getCurrentProjectInfo, which start calls next,
            // depends on it.
            StaticUtil.softID = demoSourceID;
            // The current version comes from config.cfg and is compared as text with the version
            // column in versionCheck.
            StaticUtil.currentVersion = StaticUtil.ReadConfig(Application.StartupPath +
                                "\\config.cfg", "Version");
            // The machine code is used as imei in every licence query and servlet call below.
            StaticUtil.regcode = MachineInfo.GetEncryptRegCode();
            return true;
        }

        /// <summary>
        /// Offers an upgrade when the server database lists a newer release for this project. It
        /// returns false only after the user chose to upgrade and the updater was started.
        /// </summary>
        private static bool versionCheck()
        {
            //最新版本
            LHLog.WriteLine("6、从version表获取版本");
            // Without a network the check is skipped and startup continues.
            if (!StaticUtil.isNetwork())
            {
                return true;
            }
            
            // Per-region download level; when no row exists for this project and region, 0 is
            // used, so only releases with downloadLevel 0 or below qualify.
            string sql = "select downloadLevel from lhsoftveradcd where projectID='" + StaticUtil.softID + "' and adcd='" + StaticUtil.ADCD
                + "'";
            string downloadLevel = "0";
            Object value = LHSql.GetSingleValue(sql);
            if (value != null && value.ToString().Length>0) {
                downloadLevel = value.ToString();
            }

            // Only type 1 releases newer than the current version and within the allowed level
            // count, and the most recently modified one is offered.
            sql = "select * from lhsoftver where version>'" + StaticUtil.currentVersion.Trim() + "' and type=1 and downloadLevel<=" + downloadLevel + " and projectID='" + StaticUtil.softID
                    + "' order by modifytm desc";
            DataTable versionTable = LHSql.GetDataTable(sql);
            if (versionTable.Rows.Count > 0)
            {
                DataRow row = versionTable.Rows[0];
                string version = row["version"].ToString().Trim();
                string modifytm = row["modifytm"].ToString();
                string fileName = row["fileName"].ToString();
                string upTime = "\n\n版本发行时间：" + modifytm;

                //提示用户是否需要更新         
                string info = row["info"].ToString();
                // CRLF pairs are turned into & and then everything is split on &, so a literal &
                // in the notes also starts a new line. For a\r\nb&c three lines are shown.
                info = info.Replace("\r\n", "&");
                string[] infoArr = info.Split('&');
                string upInfo = "\n\n升级信息：\n";
                for (int i = 0; i < infoArr.Length; i++)
                {
                    upInfo += infoArr[i] + "\n";
                }
                DialogResult dr = MessageBox.Show("发现新版本V" + version + "，是否需要升级？" + upTime + upInfo + "\n注意：请保证互联网正常才能升级！",
                    "版本升级", MessageBoxButtons.YesNo);

                //是. 下载新客户端程序， 运行并退出本程序
                if (dr == DialogResult.Yes)
                {
                    // The updater is fetched from serverForInstall and started; returning false
                    // makes start and loadRoleInfo stop.
                    StaticUtil.downFileAndRun("http://" + StaticUtil.lhproject.serverForInstall +
                            "/SolvoriaCenter/LHUpdateClient.exe");
                    return false;
                }    
            }
            //否, 主界面继续显示
            return true;
        }

        public static bool getCurrentProjectInfo()
        {
            // Loads the lhproject row for softID into StaticUtil.lhproject, builds the application
            // icon, asks for a server address when none is set, and writes server settings to
            // config.cfg.
            LHProject tcp = new LHProject();
            //为了兼容老版本数据库，缺少字段时补充字段
            string sql = "select count(msgKey) counts from lhproject";
            // A null count is treated as meaning the msgKey column does not exist, so every newer
            // column is added. Each ALTER runs on its own, so columns that already exist do not
            // stop the others.
            object result = LHSql.GetSingleValue(sql);
            if (result == null)
            {
                sql = "ALTER table lhproject add issueFlg int(2)";
                LHSql.ExecuteNoneResult(sql);
                sql = "ALTER table lhproject add alongBss int(2)";
                LHSql.ExecuteNoneResult(sql);
                sql = "ALTER table lhproject add createPerson varchar(50)";
                LHSql.ExecuteNoneResult(sql);
                sql = "ALTER table lhproject add createPersonID varchar(10)";
                LHSql.ExecuteNoneResult(sql);
                sql = "ALTER table lhproject add createPersonPhone varchar(20)";
                LHSql.ExecuteNoneResult(sql);
                sql = "ALTER table lhproject add createTm varchar(30)";
                LHSql.ExecuteNoneResult(sql);
                sql = "ALTER table lhproject add createUnit varchar(100)";
                LHSql.ExecuteNoneResult(sql);
                sql = "ALTER table lhproject add registDefaultRole varchar(10)";
                LHSql.ExecuteNoneResult(sql);
                sql = "ALTER table lhproject add msgKey varchar(255)";
                LHSql.ExecuteNoneResult(sql);
                sql = "ALTER table lhproject add msgSecret varchar(255)";
                LHSql.ExecuteNoneResult(sql);
                sql = "ALTER table lhproject add modifyUserID varchar(10)";
                LHSql.ExecuteNoneResult(sql);
                sql = "ALTER table lhproject add modifyUserName varchar(50)";
                LHSql.ExecuteNoneResult(sql);
            }

            // softID is the effective ID chosen in readDataSetAndWriteConfig, so a demo data set
            // loads the demo project row.
            sql = "select * from lhproject where projectID='" + StaticUtil.softID + "'";
            DataTable dt = LHSql.GetDataTable(sql);
            if (dt == null || dt.Rows.Count == 0)
            {
                MessageBox.Show("没有获取到产品的授权信息（lhproject表无效），请联系系统管理员！");
                return false;
            }
            DataRow dr = dt.Rows[0];

            tcp = (LHProject)StaticUtil.instanceObjFromRow(tcp, dr);
            // A null delFlg counts as deleted just like 1; only other values let startup continue.
            if (tcp.delFlg == null || tcp.delFlg.Equals("1"))
            {
                MessageBox.Show("此项目已经被删除，项目ID：【" + tcp.projectId + "】，请联系系统管理员！");
                return false;
            }
            // Set before the icon and server steps, because those read from StaticUtil.lhproject.
            StaticUtil.lhproject = tcp;

            // A logo from the login settings takes priority over the project's own image; it is
            // wrapped in a new Bitmap instead of being used directly.
            if (StaticUtil.adcdSetLogoImage != null)
            {
                StaticUtil.projectLog = new Bitmap(StaticUtil.adcdSetLogoImage);
            }
            else
            {
                StaticUtil.projectLog = StaticUtil.getImageFromSourceID(tcp.sourceId);
            }
            if (StaticUtil.projectLog != null)
            {
                // Icon priority: a per-region user icon named projectId + user + ADCD, then
                // projectId + user, and otherwise an icon generated from the logo. The chosen file
                // is always placed at projectId.ico and loaded from there.
                string iconPath1 = Application.StartupPath + "\\" + StaticUtil.lhproject.projectId + "user" + StaticUtil.ADCD + ".ico";
                string iconPath2 = Application.StartupPath + "\\" + StaticUtil.lhproject.projectId + "user" + ".ico";

                string iconPath3 = Application.StartupPath + "\\" + StaticUtil.lhproject.projectId + ".ico";

                // Copying over projectId.ico means a user-supplied icon replaces any icon
                // generated earlier.
                if (File.Exists(iconPath1))
                {
                    try
                    {
                        StaticUtil.copyFile(iconPath1, iconPath3);
                        StaticUtil.mainIcon = new Icon(iconPath3);
                    }
                    catch (Exception ex)
                    {
                        LHLog.WriteLine(String.Format("设置系统图标产生异常，异常原因为：{0}", ex.Message));
                    }
                }
                else if (File.Exists(iconPath2))
                {
                    try
                    {
                        StaticUtil.copyFile(iconPath2, iconPath3);
                        StaticUtil.mainIcon = new Icon(iconPath3);
                    }
                    catch (Exception ex)
                    {
                        LHLog.WriteLine(String.Format("设置系统图标产生异常，异常原因为：{0}", ex.Message));
                    }
                }
                else
                {
                    // Generates projectId.ico from the logo bitmap; a failure to load it is only
                    // logged and the main icon stays unset.
                    StaticUtil.BitmapToIco(StaticUtil.projectLog, iconPath3);
                    try
                    {
                        StaticUtil.mainIcon = new Icon(iconPath3);
                    }
                    catch (Exception ex)
                    {
                        LHLog.WriteLine(String.Format("设置系统图标产生异常，异常原因为：{0}", ex.Message));
                    }
                }
            }

            //如果ServerForInstall==null
            if (String.IsNullOrWhiteSpace(StaticUtil.lhproject.serverForInstall))
            {
                // Modal dialog in which the user enters the server address; the row is read again
                // afterwards because the dialog saves to the database.
                ServerIpSet serverSetFrm = new ServerIpSet(false);
                serverSetFrm.ShowDialog();

                sql = "select * from lhproject where projectID='" + StaticUtil.softID + "'";
                dt = LHSql.GetDataTable(sql);
                // The row is assumed to still exist, since it was found moments earlier.
                dr = dt.Rows[0];
                string serverForInstall = StaticUtil.getDataRowValue(dr, "serverForInstall");
                // If the user left the address empty, project loading fails and startup ends.
                if (String.IsNullOrWhiteSpace(serverForInstall))
                {
                    return false;
                }

                // The entered address is used for both installation and licensing servers.
                StaticUtil.lhproject.serverForInstall = serverForInstall;
                StaticUtil.lhproject.serverForPower = serverForInstall;
            }

            //写到配置文件
            StaticUtil.UpdateConfig(Application.StartupPath + "\\config.cfg", "serverForInstall", StaticUtil.lhproject.serverForInstall);
            // The GIS upload server is written even when empty, overwriting any previous config
            // value.
            StaticUtil.UpdateConfig(Application.StartupPath + "\\config.cfg", "serverForGISUpload", StaticUtil.lhproject.serverForGisupload);

            //启动程序列表
            string programList = StaticUtil.lhproject.exePath;
            // The program list is exePath followed by the sync program name when one is set. For
            // exePath main.exe and syncExeName syncer it becomes main.exe,syncer.
            string syncExeName = StaticUtil.lhproject.syncExeName;
            if (!String.IsNullOrWhiteSpace(syncExeName))
            {
                programList = programList + "," + syncExeName;
            }
            StaticUtil.UpdateConfig(Application.StartupPath + "\\config.cfg", "programList", programList);

            return true;
        }
        //视频监控OCX未注册时进行注册，并注册地球OCX
        private static void registVideoOcx()
        {
            // The video control is registered only when its type library key is absent from
            // HKEY_CLASSES_ROOT and the control file exists.
            Microsoft.Win32.RegistryKey ocxKey = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey("TypeLib\\{99F388E9-F788-41D5-A103-8F4961539F88}\\");
            string videoOcxPath;
            if (ocxKey == null)
            {
                videoOcxPath = Application.StartupPath +
                    "\\NetVideo\\codebase\\NetVideoActiveX23\\NetVideoActiveX23.ocx";
                if (File.Exists(videoOcxPath))
                {
                    StaticUtil.regeditOcx(videoOcxPath);
                    LHLog.WriteLine("5、注册视频监控OCX");
                }
            }

            // The map control is registered on every start when its file exists; there is no
            // registry check.
            String ocxPath = "";
            // A 32-bit system gets the 32-bit DLL and every other value gets the 64-bit one, both
            // looked for two levels up under temp\bin.
            if (StaticUtil.GetOsBit() == 32)
            {
                ocxPath = Application.StartupPath + "\\..\\..\\temp\\bin\\LhEarthMap32.dll";
            }
            else
            {
                ocxPath = Application.StartupPath + "\\..\\..\\temp\\bin\\LhEarthMap64.dll";
            }
            if (File.Exists(ocxPath))
            {
                StaticUtil.regeditOcx(ocxPath);
                LHLog.WriteLine("5、注册地球OCX");
            }
        }
        //进行网络推送消息登录
        private static void loaginNetSend()
        {
            // Without a msgKey on the project, neither the plugin check nor the message login
            // runs.
            if (String.IsNullOrWhiteSpace(StaticUtil.lhproject.msgKey)) return;

            // May show a modal download dialog and run an installer before continuing.
            judgeNetEaseMessageDll();

            //防止页面卡死
            System.Windows.Forms.Timer netsendTimer = new System.Windows.Forms.Timer();
            // A 1 ms Windows Forms timer ticks only while a message loop is running, so the
            // message login happens on the first pumped message after this returns, normally once
            // Application.Run starts in loadMainForm.
            netsendTimer.Interval = 1;
            netsendTimer.Tick += new EventHandler(netsendTimer_Tick);
            netsendTimer.Start();
        }

        /// <summary>
        /// Runs once: the timer is stopped first, so a slow or failing login cannot start again.
        /// </summary>
        private static void netsendTimer_Tick(object sender, EventArgs e)
        {
            // Any exception from the message login is discarded, so it never blocks the main form.
            try
            {
                ((System.Windows.Forms.Timer)sender).Stop();

                StaticUtil.loginNetEaseMessage();
            }
            catch
            {

            }
        }

        public static void startSyncTools()
        {
            // Starts the helper only when no process with that name runs. syncExeName has no
            // extension, as GetProcessesByName expects, and .exe is added for the file path.
            string syncExeName = StaticUtil.lhproject.syncExeName;
            if (syncExeName != null && syncExeName.Length > 0)
            {
                Process[] pro = null;
                pro = Process.GetProcessesByName(syncExeName);
                if (pro.Length == 0)
                {
                    string syncToolsPath = Application.StartupPath + "\\" + syncExeName + ".exe";
                    // A missing helper file is skipped silently.
                    if (File.Exists(syncToolsPath))
                    {
                        Process.Start(syncToolsPath);
                    }
                }
            }
        }

        /// <summary>
        /// 重新启动辅助同步程序
        /// </summary>
        public static void rebootSyncTools()
        {
            // Always restarts the helper: the first process found is killed and a new one started
            // from StartupPath. Only the first match is killed when several run.
            string syncExeName = StaticUtil.lhproject.syncExeName;
            if (syncExeName != null && syncExeName.Length > 0)
            {
                Process[] pro = null;
                pro = Process.GetProcessesByName(StaticUtil.lhproject.syncExeName);
                if (pro.Length > 0)
                {
                    pro[0].Kill();
                }
                string syncToolsPath = Application.StartupPath + "\\" + syncExeName + ".exe";

                if (File.Exists(syncToolsPath))
                {
                    Process.Start(syncToolsPath);
                }
            }
        }
        /// <summary>
        /// 设置每分钟检查并启动一次辅助程序
        /// </summary>
        private static void startSyncToolsTimer()
        {
            string syncExeName = StaticUtil.lhproject.syncExeName;
            if (syncExeName != null && syncExeName.Length > 0)
            {
                // Fires every 60000 ms (one minute) on the UI thread; the timer is created only
                // when a helper is configured.
                syncTimer = new System.Windows.Forms.Timer();
                syncTimer.Interval = 60000;
                syncTimer.Tick += new EventHandler(timer_Tick);
                syncTimer.Start();
            }
        }
        /// <summary>
        /// 每分钟执行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void timer_Tick(object sender, EventArgs e)
        {
            // Each tick only starts the helper if it has stopped; a running helper is left alone.
            startSyncTools();
        }

        /// <summary>
        /// 将终端信息上报给服务器，以后可以进行授权
        /// </summary>
        /// <param name="gpsinfo"></param>
        /// <returns></returns>
        public static string registMachineService(LHGpsInfo gpsinfo)
        {
            // Uploads the hardware record. It is marked as modified by user -1 before being
            // serialised to JSON, URL-encoded as UTF-8 and posted with className lhgpsinfo.
            gpsinfo.modifyUserId = "-1";
            gpsinfo.modifyUserName = "新注册";
            string data = JsonConvert.SerializeObject(gpsinfo);

            string url = "http://" + StaticUtil.lhproject.serverForPower + "/SolvoriaCenter/servlet/SaveOrUpdateInstance";
            string param = "data=" + HttpUtility.UrlEncode(data, Encoding.UTF8);
            param += "&className=lhgpsinfo";

            string result = StaticUtil.requestServlet(url, param, false);

            // Failure means a null reply, a reply starting with -1, or the text servletFalse. The
            // user is told and an empty string returned; any other reply is taken as the new
            // gpsId.
            if (result == null || result.StartsWith("-1") || result.Equals("servletFalse"))
            {
                //提示用户不能注册成功         
                MessageBox.Show("注册失败，请重试或联系系统管理员！");
                return "";
            }
            //未报错，返回id
            return result;
        }

        /// <summary>
        /// 将终端授权信息上报给服务器
        /// </summary>
        /// <param name="gpspower"></param>
        /// <returns></returns>
        public static string registPowerService(LHGpsPower gpspower)
        {
            // Same upload for a licence record under className lhgpspower; autoRegistAuto does not
            // use the returned text.
            gpspower.modifyUserId = "-1";
            gpspower.modifyUserName = "新注册";
            string data = JsonConvert.SerializeObject(gpspower);

            string url = "http://" + StaticUtil.lhproject.serverForPower + "/SolvoriaCenter/servlet/SaveOrUpdateInstance";
            string param = "data=" + HttpUtility.UrlEncode(data, Encoding.UTF8);
            param += "&className=lhgpspower";

            string result = StaticUtil.requestServlet(url, param, false);

            if (result == null || result.StartsWith("-1") || result.Equals("servletFalse"))
            {
                //提示用户不能注册成功         
                MessageBox.Show("注册失败，请重试或联系系统管理员！");
                return "";
            }
            //未报错，返回id
            return result;
        }

        public static string getGpsPowerStatus(string imei, string projectid)
        {
            // Asks the licensing server for a device's licence status; imei is URL-encoded but
            // projectid is sent as is.
            string url = "http://" + StaticUtil.lhproject.serverForPower + "/SolvoriaCenter/servlet/GetGPSPowerStatus";
            string param = "imei=" + HttpUtility.UrlEncode(imei, Encoding.UTF8);
            param += "&projectid=" + projectid;

            string result = StaticUtil.requestServlet(url, param, false);

            // All failures collapse to -1, so a caller cannot tell a server error from a status
            // the server reported as -1.
            if (result == null || result.StartsWith("-1") || result.Equals("servletFalse"))
            {
                return "-1";
            }
            return result;
        }

        /// <summary>
        /// 判断此机器是不是有效的，优先本地判断，如果本地发现不是，就去服务器端找
        /// </summary>
        /// <returns></returns>
        public static bool judgeMachinePowerForNet()
        {
            // Looks for this machine's newest hardware record (gpsid+0 makes MySQL order
            // numerically, so 10 sorts above 9) joined to its licence for the current project. The
            // first row decides; any failed check falls through to syncGPSPower.
            string sql = "select * from (select * from lhgpsinfo where imei='"
                + StaticUtil.regcode + "' order by gpsid+0 desc)aa left join lhgpspower " +
                "on aa.gpsID=lhgpspower.gpsID and lhgpspower.projectID='" + StaticUtil.softID + "' ";
            DataTable dt = LHSql.GetDataTable(sql);
            if (dt != null && dt.Rows.Count > 0)
            {
                DataRow row = dt.Rows[0];
                // The hardware record must have status 1; any other value, including an empty one,
                // asks the server.
                string gpsStatus = StaticUtil.getDataRowValue(row, "status");
                //电脑授权信息是否关闭、删除
                if (!gpsStatus.Equals("1"))
                {
                    return syncGPSPower();
                }

                // With no licence row for this project, the left join leaves powerStatus empty,
                // which also fails this check. Only 1 and 2 pass.
                string powerStatus = StaticUtil.getDataRowValue(row, "powerStatus");
                //电脑是否授权状态信息，或被删除或禁用
                if (!(powerStatus.Equals("1") || powerStatus.Equals("2")))
                {
                    return syncGPSPower();
                }

                LHGpsInfo lhmachine = new LHGpsInfo();
                // The joined row fills StaticUtil.lhmachine, which loadRoleInfo copies into
                // lhgpsInfo.
                StaticUtil.lhmachine = StaticUtil.instanceObjFromRow(lhmachine, row) as LHGpsInfo;
                return true;
            }

            // With no local hardware record for this regcode at all, the server is asked.
            return syncGPSPower();
        }

        /// <summary>
        /// Same query as judgeMachinePowerForNet, but every failure is explained in a TipBox and
        /// ends with false; only the no-row case asks the server again.
        /// </summary>
        private static bool judgeMachinePower()
        {
            string sql = "select * from (select * from lhgpsinfo where imei='"
                + StaticUtil.regcode + "'  order by gpsid+0 desc)aa left join lhgpspower " +
                "on aa.gpsID=lhgpspower.gpsID and lhgpspower.projectID='" + StaticUtil.softID + "' ";
            DataTable dt = LHSql.GetDataTable(sql);
            if (dt != null && dt.Rows.Count > 0)
            {
                DataRow row = dt.Rows[0];
                String tipBoxContent = "编号：" + StaticUtil.getDataRowValue(row, "gpsId") +
                    "   持有人：" + StaticUtil.getDataRowValue(row, "owner") +
                    "   电话：" + StaticUtil.getDataRowValue(row, "ownerPhone") +
                    "  授权类别：电脑";
                // Records created by autoRegistAuto without a free licence have exactly this owner
                // text, so the machine code is added to the message.
                if (StaticUtil.getDataRowValue(row, "owner").Equals("自动注册用户"))
                {
                    tipBoxContent = tipBoxContent + "  编码：" + StaticUtil.regcode;
                }

                string gpsStatus = StaticUtil.getDataRowValue(row, "status");
                //相关提示显示
                TipBox tpb = new TipBox();
                tpb.setContent(tipBoxContent);

                //电脑授权信息是否关闭、删除
                if (!gpsStatus.Equals("1"))
                {
                    // Status values other than -1, 0 and 9 leave the title unset, but the box is
                    // still shown and false returned.
                    switch (gpsStatus)
                    {
                        case "-1": tpb.SetTitle("电脑授权信息被删除，请联系运维人员！"); break;
                        case "0": tpb.SetTitle("电脑未授权，请联系运维人员进行授权！"); break;
                        case "9": tpb.SetTitle("电脑已被禁用，请联系运维人员！"); break;
                    }
                    tpb.ShowDialog();
                    return false;
                }

                string powerStatus = StaticUtil.getDataRowValue(row, "powerStatus");
                // An empty powerStatus means the left join found no licence row for this project.
                if (powerStatus == null || powerStatus.ToString().Length == 0)
                {
                    tpb.SetTitle("电脑未授权给系统【" + StaticUtil.lhproject.projectName + "】，请联系系统管理员！");
                    tpb.ShowDialog();
                    return false;
                }

                //电脑是否授权状态信息，或被删除或禁用
                if (!(powerStatus.Equals("1") || powerStatus.Equals("2")))
                {
                    // Statuses other than -1 and 0 that are not 1 or 2 show the box without a
                    // title.
                    switch (powerStatus)
                    {
                        case "-1": tpb.SetTitle("电脑授权给系统【" + StaticUtil.lhproject.projectName +
                            "】的信息被删除，请联系系统管理员！"); break;
                        case "0": tpb.SetTitle("电脑授权给系统【" + StaticUtil.lhproject.projectName +
                            "】的信息已被禁用，请联系系统管理员！"); break;
                    }
                    tpb.ShowDialog();
                    return false;
                }

                // Same result as the other check: the joined row becomes StaticUtil.lhmachine.
                LHGpsInfo lhmachine = new LHGpsInfo();
                StaticUtil.lhmachine = StaticUtil.instanceObjFromRow(lhmachine, row) as LHGpsInfo;
                return true;
            }

            return syncGPSPower();
        }

        /// <summary>
        /// 当本地数据表里不能查到，说明还没有授权
        /// 进行一次联网搜索操作，如果找到，将授权数据copy到本库中
        /// </summary>
        /// <returns></returns>
        private static bool syncGPSPower()
        {
            // Asks the licensing server for this machine's licence for the current project. Every
            // branch that does not end by re-checking the local tables returns false, so startup
            // stops.
            if (StaticUtil.isNetwork())
            {
                string url = "http://" + StaticUtil.lhproject.serverForPower +
                        "/SolvoriaCenter/servlet/GetTerminalPowerForProject";
                string param = "imei=" + HttpUtility.UrlEncode(StaticUtil.regcode, Encoding.UTF8);
                param += "&projectid=" + StaticUtil.softID;
                    
                // The reply is expected to be non-null here, because it is compared without a null
                // check.
                string result = StaticUtil.requestServlet(url, param, false);

                // servletFalse means the request failed; the message shows the full URL and
                // parameters.
                if (result.Equals("servletFalse"))
                {
                    MessageBox.Show("服务调用失败，请联系系统管理员！地址：" + url +"；参数："+param);
                    return false;
                }
                else if (result.StartsWith("-2"))
                {
                    //服务器上没有这台机器，按项目设置手动注册或自动注册
                    string sql = "select registMachineFlg from lhproject where projectID='" +
                        StaticUtil.softID + "'";
                    // registMachineFlg decides between manual and automatic registration when the
                    // server has no record. An empty value means the project row lacks the
                    // setting, and the user is asked to wait for sync.
                    Object value = LHSql.GetSingleValue(sql);
                    if (value == null || value.ToString().Length == 0)
                    {
                        MessageBox.Show("正在同步项目列表，请稍等片刻后再打开系统！");
                        return false;
                    }

                    string registFlg = value.ToString();
                    // Manual mode shows the registration form and then always returns false, so
                    // the user has to start the program again after registering.
                    if (registFlg.Equals("1"))
                    {
                        if (MessageBox.Show("机器未注册，是否注册？", "系统提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            registMachine();
                            return false;
                        }
                        else
                        {
                            MessageBox.Show("未经注册，系统打开失败！");
                            return false;
                        }
                    }
                    else
                    {
                        // Automatic mode registers the machine on the server and locally, then
                        // re-checks the local tables with the message-showing check.
                        autoRegistAuto();
                        LHLog.WriteLine("未发现授权信息，自动注册机器。");
                        return judgeMachinePower();
                    }
                }
                else
                {
                    //把查找的内容保存到本地数据库
                    deleteRecordByImei(StaticUtil.regcode);
                    // The local rows for this machine code were removed first, so only the
                    // server's copy remains after saving.
                    LHLog.WriteLine("从服务器获取到授权信息，准备解析入库，返回值：" + result);
                    // Any parse failure is only logged; judgeMachinePower then finds no row and
                    // asks the server again.
                    savePowerByServerResult(result);
                    return judgeMachinePower();
                }
            }
            else
            {
                // StaticUtil.serverPowerIP is shown only in this message; the request itself was
                // never sent.
                MessageBox.Show("网络不通，请联网获取授权信息！服务器IP：" + StaticUtil.serverPowerIP);
                return false;
            }
        }

        private static void deleteRecordByImei(string imei)
        {
            // Deletes every hardware record for the machine code and all licence rows for those
            // gpsids across every project, not just the current one.
            string sql = "select gpsid from lhgpsinfo where imei='" + imei + "'";
            DataTable dt = LHSql.GetDataTable(sql);
            foreach (DataRow row in dt.Rows)
            {
                string gpsid = StaticUtil.getDataRowValue(row, "gpsid");
                sql = "delete from lhgpsinfo where gpsid='" + gpsid + "'";
                LHSql.ExecuteNoneResult(sql);
                sql = "delete from lhgpspower where gpsid='" + gpsid + "'";
                LHSql.ExecuteNoneResult(sql);
            }
        }

        private static bool getPowerStatus()
        {
            // Fixed fallback host used when StaticUtil.lhproject has not been loaded yet.
            string serverForPower = "203.0.113.10:8739";
            if (StaticUtil.lhproject != null)
            {
                serverForPower = StaticUtil.lhproject.serverForPower;
            }
            string url = "http://" + serverForPower + "/SolvoriaCenter/servlet/GetLicenseCount";
            string param = "projectid=" + StaticUtil.softID;
            param += "&adcd=" + StaticUtil.ADCD;
            // The licence parameter is the constant 13, the same role ID autoRegistAuto writes
            // into roleList.
            param += "&license=" + 13;
            
            string result = StaticUtil.requestServlet(url, param, false);

            // Null, empty or servletFalse replies mean no licence is free, as does a reply
            // starting with -1.
            if (result == null || result.Length == 0 || result.Equals("servletFalse"))
            {
                return false;
            }

            if (result.StartsWith("-1"))
            {
                return false;
            }

            // The reply is JSON with count and used as strings; both must be present and numeric.
            LHLicense lhlicense = JsonConvert.DeserializeObject<LHLicense>(result);
            if (lhlicense != null)
            {
                if (lhlicense.count == null || lhlicense.count.Length == 0)
                {
                    return false;
                }
                if (lhlicense.used == null || lhlicense.used.Length == 0)
                {
                    return false;
                }
                // True only when licences remain: count 10 with used 9 is true, count 10 with used
                // 10 is false.
                if (Convert.ToInt32(lhlicense.count) > Convert.ToInt32(lhlicense.used))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            return false;
        }

        private static void autoRegistAuto()
        {
            //注册到服务器
            LHGpsInfo gpsinfo = new LHGpsInfo();
            // Builds a hardware record for this computer; whether a free licence exists decides
            // both the owner text and the licence status.
            gpsinfo.adcd = StaticUtil.ADCD;
            gpsinfo.imei = StaticUtil.regcode;
            //授权数量未用完则自动授权
            bool powerBoo = getPowerStatus();

            gpsinfo.owner = "自动注册用户";
            if (powerBoo)
            {
                gpsinfo.owner = "自动授权用户";
            }
            gpsinfo.ownerPhone = "";
            gpsinfo.alongBss = "";
            gpsinfo.gpsphon = "";
            gpsinfo.headPic = "";
            gpsinfo.mac = "";
            gpsinfo.name = "电脑";
            gpsinfo.regtm = StaticUtil.getCurrentDate2();
            gpsinfo.remark = "";
            gpsinfo.unit = StaticUtil.unit;
            gpsinfo.position = "";
            gpsinfo.gpsType = "1";
            gpsinfo.status = "1";
            gpsinfo.modifytm = StaticUtil.getCurrentDate2();
            // The server must return a gpsId; on failure nothing is saved locally and no licence
            // row is created.
            string gpsid = registMachineService(gpsinfo);
            if (gpsid == null || gpsid.Length == 0) return;
            //存一份到本地库中
            gpsinfo.gpsId = gpsid;
            // The local copy uses the server-assigned gpsId as its key, so it matches the server
            // record.
            LHSql.SaveInstanceToDB(gpsinfo, "lhgpsinfo", new string[] { "gpsId" });

            //注册授权信息
            LHGpsPower gpspower = new LHGpsPower();

            // The licence key is the pair of gpsId and current project ID.
            gpspower.id = new LhgpspowerId();
            gpspower.id.gpsId = gpsid;
            gpspower.id.projectId = StaticUtil.softID;

            gpspower.gpsType = "1";

            gpspower.adcd = StaticUtil.ADCD;

            // Lists are stored wrapped in pipes so that LIKE '%|id|%' matches whole IDs: role 13,
            // and the region as the only group.
            gpspower.roleList = "|13|";

            // Putting the region in groupList makes this machine appear under the region node in
            // getGpsByTreeNode, which matches terminals by groupList.
            gpspower.groupList = "|" + StaticUtil.ADCD + "|";

            gpspower.appList = "";

            // Status 2 without a free licence and 1 with one; both pass the local licence checks.
            gpspower.powerStatus = "2";           
            if (powerBoo)
            {
                gpspower.powerStatus = "1";
            }

            gpspower.modifytm = StaticUtil.getCurrentDate2();
            //上传授权信息到服务器
            registPowerService(gpspower);
            //存到本地库中
            LHSql.SaveInstanceToDB(gpspower, "lhgpspower", new string[] { "gpsId", "projectId" });
        }

       
        /// <summary>
        /// Saves a server licence reply into lhgpsinfo and lhgpspower. Every null substring in the
        /// text is first replaced with '', so JSON nulls become empty single-quoted strings, which
        /// Json.NET accepts.
        /// </summary>
        private static bool savePowerByServerResult(string result)
        {
            result = result.Replace("null", "''");
            try
            {
                TerminalAndPower terminalAndPower = JsonConvert.DeserializeObject<TerminalAndPower>(result);

                if (terminalAndPower.lhgpsinfo != null)
                {
                    // For network accounts (gpsType 2) mac is blanked before saving;
                    // getGpsPowerByGPSID later copies mac into currentUserPassword for such
                    // accounts.
                    if (terminalAndPower.lhgpsinfo.gpsType.Equals("2"))
                    {
                        terminalAndPower.lhgpsinfo.mac = "";
                    }
                    // Keyed by gpsId, so saving again updates the same row.
                    LHSql.SaveInstanceToDB(terminalAndPower.lhgpsinfo, "lhgpsinfo", new string[] { "gpsId" });
                }
                if (terminalAndPower.lhgpspowerList != null && terminalAndPower.lhgpspowerList.Count > 0)
                {
                    // Each licence row is keyed by gpsId and projectId, so one reply may cover
                    // several projects.
                    foreach (LHGpsPower power in terminalAndPower.lhgpspowerList)
                    {
                        LHSql.SaveInstanceToDB(power, "lhgpspower", new string[] { "gpsId", "projectId" });
                    }
                }

                return true;
            }
            catch
            {
                // Any exception, including a null gpsType on the record, is logged and reported as
                // false.
                LHLog.WriteLine("网络帐号登录失败，返回值：" + result);
            }
            return false;
        }

        private static void registMachine()
        {
            // Modal registration form seeded with the machine code; its result is not checked.
            entobj.Regi frm = new entobj.Regi(StaticUtil.regcode);
            frm.ShowDialog();
        }

        /// <summary>
        /// 打开登录界面，如果是自动登录，则直接按机器授权登录
        /// </summary>
        /// <returns></returns>
        private static bool openLoginScreen()
        {
            //如果是自动登录，则直接登录返回
            String loginType = StaticUtil.lhproject.loginType;

            // Login type 3 logs in by machine code alone, with no dialog; getGpsPowerByImei exits
            // the application when no record exists.
            if (loginType.Equals("3"))
            {
                getGpsPowerByImei(StaticUtil.regcode);
            }
            else
            {
                //命令入口登录
                if (StaticUtil.startArgs != null && StaticUtil.startArgs.Length > 4
                    && StaticUtil.databaseList != null && StaticUtil.databaseList.Count == 1
                    && !StaticUtil.startArgs[0].Equals("-1"))
                {
                    // Interface launch with exactly one database and a first argument other than
                    // -1 tries args 0 and 1 as user and password; on failure the normal login form
                    // is still shown.
                    if (loginMethod(StaticUtil.startArgs[0], StaticUtil.startArgs[1]))
                    {
                        return true;
                    }
                }

                //登录界面按项目配置的样式加载
                String sql = "select * from lhstyle where styleID='" + StaticUtil.lhproject.loginStyleId + "'";
            
                // The login form class comes from lhstyle, selected by the project's loginStyleId.
                DataTable dt = LHSql.GetDataTable(sql);
                // A style row is assumed to exist; an empty table throws here.
                DataRow dr = dt.Rows[0];
                string dllName = StaticUtil.getDataRowValue(dr, "dllName");
                string className = StaticUtil.getDataRowValue(dr, "className");

                // The DLL is downloaded when absent; on failure null is returned and no form is
                // shown.
                Object instance = getInstanceByDllName(dllName, className);
                Form loginForm = (Form)instance;

                // Forms implementing ILHstyle receive the project's loginStyleArgs split on @,
                // before they are shown.
                ILHstyle lhStyle = instance as ILHstyle;
                if (lhStyle != null)
                {
                    string argsValuesStr = StaticUtil.lhproject.loginStyleArgs;
                    string[] argsValues = argsValuesStr.Split('@');
                    lhStyle.setArgsValues(argsValues);
                }

                if (loginForm != null)
                {
                    loginForm.Icon = StaticUtil.mainIcon;
                    // The login dialog blocks until closed. The result is judged afterwards only
                    // by StaticUtil.lhgpsPowner, which getGpsPowerByGPSID sets.
                    loginForm.ShowDialog();
                }
            }

            // Non-null means some login path loaded a licence row; closing the form without
            // logging in leaves it null.
            if (StaticUtil.lhgpsPowner != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 进入主程序
        /// </summary>
        private static void loadMainForm()
        {
            try
            {
                // The role's power row must exist before the module tree can be built, because the
                // root module ID comes from it.
                if (!getPowerByRole())
                {
                    return;
                }
                if (!getModuleTreeByPower())
                {
                    return;
                }

                //主界面样式为动态配置
                String sql = "select * from lhstyle where styleID='" + StaticUtil.lhpower.mainStyleId + "'";

                // getModuleTreeByPower returned true, so lhmodule is expected to be set; the else
                // branch reports an empty tree.
                if (StaticUtil.lhmodule != null)
                {
                    // The main form class is chosen by the power row's mainStyleId, so different
                    // roles can get different main windows.
                    DataTable dt = LHSql.GetDataTable(sql);
                    if (dt == null || dt.Rows.Count == 0)
                    {
                        MessageBox.Show("获取主界面样式类失败，请联系系统管理员！");                        
                        return;
                    }

                    DataRow dr = dt.Rows[0];
                    string dllName = StaticUtil.getDataRowValue(dr, "dllName");
                    string className = StaticUtil.getDataRowValue(dr, "className");

                    LHLog.WriteLine("框架：反射创建主界面类");
                    // Created by reflection; a non-Form class makes the cast below throw, and the
                    // catch shows the message.
                    Object instance = getInstanceByDllName(dllName, className);
                    ILHstyle lhStyle = instance as ILHstyle;
                    if (lhStyle != null)
                    {
                        // Style arguments are split on @, as with the login form.
                        string argsValuesStr = StaticUtil.lhpower.mainStyleArgs;
                        string[] argsValues = argsValuesStr.Split('@');
                        lhStyle.setArgsValues(argsValues);
                    }                 

                    Form mainForm = (Form)instance;

                    if (mainForm == null)
                    {
                        return;
                    }                    

                    // Stored before Application.Run so dialogs opened later, such as plugin
                    // downloads, can use it as owner.
                    StaticUtil.mainForm = mainForm;
                    mainForm.Icon = StaticUtil.mainIcon;

                    //设置系统名称
                    string projectTitle = StaticUtil.lhpower.projectTitle;
                    // The title falls back to the project name when the power row has no
                    // projectTitle, then gets " V" and the current version appended.
                    if (projectTitle == null || projectTitle.Length == 0)
                    {
                        projectTitle = StaticUtil.lhproject.projectName;
                    }
                    mainForm.Text = projectTitle + " V" + StaticUtil.currentVersion;

                    LHLog.WriteLine("框架：显示主界面类");
                    // Blocks until the main form closes; the caller's code after loadMainForm runs
                    // only then.
                    Application.Run(mainForm);
                }
                else
                {
                    MessageBox.Show("模块为空，请联系系统管理员！");                    
                    return;
                }
            }catch(Exception e){
                // Any exception while building or running the main form ends in this message box.
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// 登录验证通用
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public static bool loginMethod(string userId, string password)
        {
            // Shared login check for the login forms and interface launch. It validates the input,
            // dispatches on lhproject.loginType, and on success stores the entered password. Any
            // exception is shown and counts as failure.
            try
            {
                //登录，就修正服务一次
                startSyncTools();

                // Blank input after trimming fails before any database or network access.
                if (userId == null || userId.Trim().Length == 0)
                {
                    MessageBox.Show("没有输入用户ID，请输入。", "系统提示");
                    return false;
                }

                if (password == null || password.Trim().Length == 0)
                {
                    MessageBox.Show("没有输入密码，请输入。", "系统提示");
                    return false;
                }

                // A user ID containing " or " in any letter case is rejected with the
                // wrong-password message; the password check below does the same.
                if (userId.ToLower().IndexOf(" or ") > -1)
                {
                    MessageBox.Show("密码错误，请输入。", "系统提示");
                    return false;
                }

                if (password.ToLower().IndexOf(" or ") > -1)
                {
                    MessageBox.Show("密码错误，请输入。", "系统提示");
                    return false;
                }

                // Local checks compare against this encoded form of the trimmed password, while
                // network checks send the trimmed plain password.
                string tpasswordEncode = Evbeza.Usually.Encode(password.Trim());

                String loginType = StaticUtil.lhproject.loginType;

                // Type 0: local table only, with messages shown by loginCheckLocal.
                if (loginType.Equals("0"))
                {
                    //本地登录                  
                    if (!loginCheckLocal(userId, tpasswordEncode, true))
                    {
                        return false;
                    }
                }
                else if (loginType.Equals("1"))
                {
                    //网络登录                  
                    if (!loginCheckNetwork(userId, password.Trim()))
                    {
                        return false;
                    }
                }
                else if (loginType.Equals("2"))
                {
                    //本地登录失败再进行网络登录
                    if (!loginCheckLocal(userId, tpasswordEncode, false) &&
                        !loginCheckNetwork(userId, password.Trim()))
                    {
                        return false;
                    }
                }
                else if (loginType.Equals("3"))
                {
                    // Type 3 ignores the entered credentials and uses the machine licence.
                    getGpsPowerByImei(StaticUtil.regcode);
                }

                // Stores the untrimmed password as entered, after every check has passed.
                Evbeza.Usually.currentSuccess = password;
                return true;
            }
            catch (Exception e) {
                MessageBox.Show(e.Message.ToString());
                return false;
            }
        }


        /// <summary>
        /// 网络中验证登录
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        private static bool loginCheckFromServer(string userId, string password)
        {
            //优先使用备份服务器验证
            if (!String.IsNullOrWhiteSpace(StaticUtil.lhproject.serverForBackup))
            {
                // The backup server is tried first and is the only one sent the data region adcd;
                // a reply counts only when it parses and saves.
                string urlb = "http://" + StaticUtil.lhproject.serverForBackup + "/SolvoriaCenter/servlet/LhLogin";
                string paramb = "projectid=" + StaticUtil.softID;
                paramb = paramb + "&imei=" + HttpUtility.UrlEncode(StaticUtil.regcode, Encoding.UTF8);
                paramb = paramb + "&userid=" + userId;
                paramb = paramb + "&password=" + HttpUtility.UrlEncode(password, Encoding.UTF8);
                paramb = paramb + "&adcd=" + StaticUtil.dataADCD;

                string resultb = StaticUtil.requestServlet(urlb, paramb, false);

                if (resultb != null && !resultb.StartsWith("-1") && !resultb.Equals("servletFalse"))
                {
                    if (savePowerByServerResult(resultb))
                    {
                        return true;
                    }
                }
            }

            // Then the primary licensing server with the same parameters except adcd.
            string url = "http://" + StaticUtil.lhproject.serverForPower + "/SolvoriaCenter/servlet/LhLogin";
            string param = "projectid=" + StaticUtil.softID;
            param = param + "&imei=" + HttpUtility.UrlEncode(StaticUtil.regcode, Encoding.UTF8);
            param = param + "&userid=" + userId;
            param = param + "&password=" + HttpUtility.UrlEncode(password, Encoding.UTF8);

            string result = StaticUtil.requestServlet(url, param, false);

            if (result != null && !result.StartsWith("-1") && !result.Equals("servletFalse"))
            {
                if (savePowerByServerResult(result))
                {
                    return true;
                }
            }

            //用老服务器做兼容
            url = "http://203.0.113.10:8743/SolvoriaCenter/servlet/LhLogin";
            // Finally a fixed legacy host; all three replies go through the same failure test and
            // savePowerByServerResult.
            param = "projectid=" + StaticUtil.softID;
            param = param + "&imei=" + HttpUtility.UrlEncode(StaticUtil.regcode, Encoding.UTF8);
            param = param + "&userid=" + userId;
            param = param + "&password=" + HttpUtility.UrlEncode(password, Encoding.UTF8);

            result = StaticUtil.requestServlet(url, param, false);

            if (result != null && !result.StartsWith("-1") && !result.Equals("servletFalse"))
            {
                if (savePowerByServerResult(result))
                {
                    return true;
                }
            }
            // False only after every configured server failed or returned data that could not be
            // saved.
            return false;
        }

        /// <summary>
        /// 网络登录验证
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        private static bool loginCheckNetwork(string userId, string password)
        {
            // Network login: a server must accept the credentials, and the saved result must hold
            // a network account (gpsType 2) with active licence status 1 for this project.
            if (!StaticUtil.isNetwork())
            {
                MessageBox.Show("不能连接服务器，请检查网络。", "系统提示");
                return false;
            }

            // The failure message adds the local failure reason when loadLoginError is non-empty,
            // which happens after a type 2 local attempt.
            if (!loginCheckFromServer(userId, password))
            {
                String msgInstance = "网络帐号的用户ID或密码错误，请重新输入。";
                if (!String.IsNullOrWhiteSpace(loadLoginError))
                {
                    msgInstance = "本系统支持本地登录和网络登录双模式：\r\n\r\n"
                        + "本地登录验证失败：" + loadLoginError + "\r\n\r\n";
                    msgInstance +="网络登录验证失败：网络帐号的用户ID或密码错误";
                }

                // lhgpsInfo adds the hardware details when a record was loaded earlier; otherwise
                // it is empty.
                MessageBox.Show(msgInstance + lhgpsInfo, "系统提示");
                return false;
            }

            //网络帐号必须是有效授权的帐号
            String sqlTemp = "select * from (select * from lhgpsinfo where imei = '" + MySqlHelper.EscapeString(userId)
                + "' and gpsType=2) aa INNER JOIN lhgpspower on aa.gpsid=lhgpspower.gpsID " +
                "and lhgpspower.projectID='" + StaticUtil.softID +
                "' and lhgpspower.powerStatus=1";
            // Server data was saved locally above, so this query reads those rows. The user ID is
            // the imei of the gpsType 2 record, and its licence for this project must be status 1.
            DataTable dt = LHSql.GetDataTable(sqlTemp);
            if (dt == null || dt.Rows.Count == 0)
            {
                String msgInstance = "网络帐号的用户ID或密码错误，请重新输入。";
                if (!String.IsNullOrWhiteSpace(loadLoginError))
                {
                    msgInstance = "本系统支持本地登录和网络登录双模式：\r\n\r\n"
                        + "本地登录验证失败：" + loadLoginError + "\r\n\r\n";
                    msgInstance += "网络登录验证失败：网络帐号的用户ID或密码错误";
                }

                MessageBox.Show(msgInstance + lhgpsInfo, "系统提示");
                return false;
            }
            
            //单一组织行政机构时，帐号区划必须包含当前数据区划
            String adcd1 = StaticUtil.getDataRowValue(dt.Rows[0], "adcd1");
            // Narrows the account's region with getFilterAdcd into a prefix.
            String filterAdcd = StaticUtil.getFilterAdcd(adcd1);

            // When the project's dbtype is 1, the account's region prefix must cover the data
            // region, so an account from another region is refused.
            if (StaticUtil.lhproject.dbtype.Equals("1") && !StaticUtil.dataADCD.StartsWith(filterAdcd))
            {
                String controlProject = StaticUtil.getAdcdNameByProject(adcd1, StaticUtil.softID);
                String currentProject = StaticUtil.getAdcdNameByProject(StaticUtil.dataADCD, StaticUtil.softID);

                String msgInstance = "登录帐号是【"
                    + controlProject + "】的帐号，没有权限登录【" + currentProject
                    + "】的系统，请更换帐号。";
                if (!String.IsNullOrWhiteSpace(loadLoginError))
                {
                    msgInstance = "本系统支持本地登录和网络登录双模式：\r\n\r\n"
                        + "本地登录验证失败：" + loadLoginError + "\r\n\r\n";
                    msgInstance += "网络登录验证失败：登录帐号是【"
                        + controlProject + "】的帐号，没有权限登录【" + currentProject
                        + "】的系统";
                }

                MessageBox.Show(msgInstance + lhgpsInfo, "系统提示");
                // Keeps lhgpsPowner null so that openLoginScreen treats this attempt as failed.
                StaticUtil.lhgpsPowner = null;
                return false;
            }

            string gpsID = StaticUtil.getDataRowValue(dt.Rows[0], "gpsID");
            // Loads the account's licence, roles, groups and unit into StaticUtil and records the
            // login.
            getGpsPowerByGPSID(gpsID);

            //从统一登录平台进入时，可以把登录帐号存入统一登录平台
            if (StaticUtil.databaseList != null && StaticUtil.databaseList.Count == 1
                && StaticUtil.startArgs[0].Equals("-1"))
            {
                // Only for an interface launch with one database and first argument -1 can the
                // account be stored for the unified login platform.
                if (MessageBox.Show("登录成功！是否将此登录帐号存入统一登录平台，以便下次可以自动登录？",
                        "系统提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // The password is DES-encrypted before being stored in the lhbase database.
                    String currentPassword = MachineInfo.EncryptDES(password, "des_key_placeholder");

                    String sql = "select id from projectlist where projID='" + StaticUtil.softID +
                        "'";
                    // The lhbase database is reached by putting its name into the interface
                    // connection template.
                    Object value = LHSql.GetSingleValue(sql, String.Format(StaticUtil.dbBaseConnectString,"lhbase"));
                    if (value != null && value.ToString().Length > 0)
                    {
                        // Any earlier stored login for this project is deleted first, so one row
                        // per project remains, with userID system.
                        sql = "delete from userlinkproject where projectID='" + value.ToString() + "'";
                        LHSql.ExecuteNoneResult(sql, String.Format(StaticUtil.dbBaseConnectString, "lhbase"));
                        sql = "insert userlinkproject (userID,projectID,loginID,passWord,type,loginkey,sucFlg) values ('system','" + value.ToString() +
                                    "','" + MySqlHelper.EscapeString(userId) + "','" + MySqlHelper.EscapeString(currentPassword) + "','0','','1')";
                        LHSql.ExecuteNoneResult(sql, String.Format(StaticUtil.dbBaseConnectString, "lhbase"));

                        MessageBox.Show("设置成功！下次可以从统一登录平台直接登录本系统。");
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 在本地库登录验证
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        private static bool loginCheckLocal(string userId, string password, bool showErrorMsg)
        {
            // Cleared on every call so that a successful local login leaves no old reason behind.
            loadLoginError = "";
            // password is already in encoded form, as loginMethod passes it.
            string sql = "select * from lhuser WHERE userID = '" + MySqlHelper.EscapeString(userId)
                + "' and PassWord='" + MySqlHelper.EscapeString(password) + "'";

            DataTable dt = LHSql.GetDataTable(sql);
            if (dt == null || dt.Rows.Count == 0)
            {
                loadLoginError = "用户ID或密码错误";
                if (showErrorMsg)
                {                    
                    MessageBox.Show("用户ID或密码错误，请重新输入。", "系统提示");
                }
                return false;
            }

            // Fills the current user from lhuser; currentUserType here is later overwritten with
            // the role list in getGpsPowerByGPSID.
            StaticUtil.currentUserID = userId;
            StaticUtil.currentUserName = StaticUtil.getDataRowValue(dt.Rows[0], "userName");
            //角色参数用用户表中的类型
            StaticUtil.currentUserType = StaticUtil.getDataRowValue(dt.Rows[0], "type");
            StaticUtil.currentUserPassword = password;

            // A local user logs in under this machine's licence, so roles, groups and region come
            // from the newest hardware record for the machine code.
            getGpsPowerByImei(StaticUtil.regcode);

            //单一组织行政机构时，机器授权区划必须包含当前数据区划
            String filterAdcd = StaticUtil.getFilterAdcd(StaticUtil.lhgpsPowner.adcd);

            // With dbtype 1 the machine's licensed region prefix must cover the data region; the
            // reason is kept in loadLoginError either way.
            if (StaticUtil.lhproject.dbtype.Equals("1") && !StaticUtil.dataADCD.StartsWith(filterAdcd))
            {
                String controlProject = StaticUtil.getAdcdNameByProject(StaticUtil.lhgpsPowner.adcd, StaticUtil.softID);
                String currentProject = StaticUtil.getAdcdNameByProject(StaticUtil.dataADCD, StaticUtil.softID);
                loadLoginError = "本机器授权在【" + controlProject + "】，没有权限登录【" + currentProject + "】的系统";
                if (showErrorMsg)
                {
                    MessageBox.Show("本机器授权在【"
                    + controlProject + "】，没有权限登录【" + currentProject
                    + "】的系统，请联系系统管理员。" + lhgpsInfo);
                }
                // Clearing the licence makes openLoginScreen report failure even though
                // getGpsPowerByImei set it.
                StaticUtil.lhgpsPowner = null;
                return false;
            }
            return true;
        }

        /// <summary>
        /// 根据gpsid为登录者授权
        /// </summary>
        /// <param name="gpsid"></param>
        private static void getGpsPowerByGPSID(string gpsid)
        {
            // Loads one hardware record and its licence for the current project into StaticUtil,
            // then derives roles, groups, terminals and unit name. The record is assumed to exist,
            // since callers pass a gpsid they just read.
            String sql = "select * from lhgpsinfo where gpsid='" + gpsid + "'";

            DataTable dt = LHSql.GetDataTable(sql);

            DataRow dr = dt.Rows[0];

            LHGpsInfo lhgpsinfo = new LHGpsInfo();
            StaticUtil.lhgpsInfo = StaticUtil.instanceObjFromRow(lhgpsinfo, dr) as LHGpsInfo;
            lhgpsInfo = "\n硬件授权信息：编号：" + StaticUtil.lhgpsInfo.gpsId + "，姓名：" +
                    StaticUtil.lhgpsInfo.owner + " ";
            
            // Licence row for this hardware and the current project; absence ends the application.
            sql = "select * from lhgpspower where gpsID='" + StaticUtil.lhgpsInfo.gpsId + "' and projectID='"
                + StaticUtil.softID + "'";
            DataTable dt2 = LHSql.GetDataTable(sql);
            if (dt2 == null || dt2.Rows.Count == 0)
            {
                //机器授权数据出问题
                MessageBox.Show("授权表lhgpspower损坏或没有同步到数据，请稍后重试或联系系统管理员！");
                // Both the current thread's message loop and the application are asked to exit,
                // and then the method returns so nothing below runs.
                Application.ExitThread();
                Application.Exit();
                return;
            }

            DataRow dr2 = dt2.Rows[0];
            LHGpsPower lhgpspower = new LHGpsPower();

            LhgpspowerId gpsPowerId = new LhgpspowerId();
            // The composite key is read from the same row into its own object and attached to the
            // licence near the end.
            gpsPowerId = StaticUtil.instanceObjFromRow(gpsPowerId, dr2) as LhgpspowerId;
            StaticUtil.lhgpsPowner = StaticUtil.instanceObjFromRow(lhgpspower, dr2) as LHGpsPower;

            //网络帐号登录时，按帐号的授权区划设置
            if (StaticUtil.lhgpsInfo.gpsType.Equals("2"))
            {
            // For network accounts the user ID is the imei and the password is mac, which
            // savePowerByServerResult blanks for server-saved rows.
            StaticUtil.currentUserID = StaticUtil.lhgpsInfo.imei;
            StaticUtil.currentUserPassword = StaticUtil.lhgpsInfo.mac;

            //此时应该更新ADCD
            StaticUtil.ADCD = StaticUtil.lhgpsPowner.adcd;
            //区划级别
            StaticUtil.ADCDLevel = Convert.ToInt32(StaticUtil.getLevelBydcd(StaticUtil.ADCD));
                //加载区划别名
                StaticUtil.adcdName = StaticUtil.getAdcdNameByProject(StaticUtil.ADCD, StaticUtil.softID);
            }
            // The owner of the hardware record becomes the displayed user name in every login
            // type.
            StaticUtil.currentUserName = StaticUtil.lhgpsInfo.owner;

            // Builds StaticUtil.lhrolelist from the pipe-wrapped roleList; unknown role IDs are
            // dropped.
            getRoleList(StaticUtil.lhgpsPowner.roleList);

            //角色为空时同步角色表后再加载
            if (StaticUtil.lhrolelist == null || StaticUtil.lhrolelist.Count == 0)
            {
                // When none of the roles are in the local table, that table is synced once and the
                // list rebuilt; a second empty list is reported later by getPowerByRole.
                SoldeTecSync soldeTecSync = new SoldeTecSync();
                soldeTecSync.syncSysTable("Lhrole", true);
                getRoleList(StaticUtil.lhgpsPowner.roleList);
            }

            // Groups come from groupList the same way; a region code in it becomes a group lookup
            // that finds nothing.
            getGroupList(StaticUtil.lhgpsPowner.groupList);

            getTerminalList(StaticUtil.lhgpsPowner.terminalList);

            StaticUtil.lhgpsPowner.id = gpsPowerId;
            // currentUserType now holds the raw role list, such as |13|, not the lhuser type.
            StaticUtil.currentUserType = StaticUtil.lhgpsPowner.roleList;

            // The unit is the first group's type 0 ancestor, then the record's own unit, then a
            // name built from the region.
            if (StaticUtil.lhgrouplist != null && StaticUtil.lhgrouplist.Count > 0)
            {
                StaticUtil.unit = getUnitName(StaticUtil.lhgrouplist[0]);
            }
            else
            {
                //为了兼容老数据
                if (!String.IsNullOrWhiteSpace(StaticUtil.lhgpsInfo.unit))
                {
                    StaticUtil.unit = StaticUtil.lhgpsInfo.unit;
                }
                else
                {
                    StaticUtil.unit = getDefaultUnit();
                }
            }

            // Writes the login log entry after all login state is set.
            saveLoginInfo();
        }

        private static string getDefaultUnit()
        {
            // Levels below 3 get the longer office name; level 3 and deeper get the short form,
            // both prefixed with adcdName.
            if (StaticUtil.ADCDLevel < 3)
            {
                return StaticUtil.adcdName + "森林防火指挥部办公室";
            }
            else 
            {
                return StaticUtil.adcdName + "防火办";
            }
        }

        private static string getUnitName(LHGroup lhgroup)
        {
            // Walks up parentId until a type 0 group is found; that group becomes currentUnit and
            // its name the unit.
            if (lhgroup.type.Equals("0"))
            {
                StaticUtil.currentUnit = lhgroup;
                return lhgroup.name;
            }

            //防止出现不正常的组织数据
            string parentID = lhgroup.parentId;
            // A group without a parent, or with a parent not in the table, ends with currentUnit
            // cleared and the region-based name.
            if (String.IsNullOrWhiteSpace(parentID))
            {
                StaticUtil.currentUnit = null;
                return getDefaultUnit();              
            }

            String sql = "select * from lhgroup where groupid='" + parentID + "'";
            DataTable dt = LHSql.GetDataTable(sql);
            if (dt == null || dt.Rows.Count == 0)
            {
                StaticUtil.currentUnit = null;
                return getDefaultUnit();
            }

            DataRow dr = dt.Rows[0];
            LHGroup lhgroupInstance = new LHGroup();
            lhgroupInstance = (LHGroup)StaticUtil.instanceObjFromRow(lhgroupInstance, dr);
            // Recursion continues from the parent row with the same rules.
            return getUnitName(lhgroupInstance);
        }

        private static void getRoleList(string rolelist)
        {   
            // The list is replaced on every call, so a retry after sync starts empty.
            StaticUtil.lhrolelist = new List<LHRole>();
            // Pipe-wrapped IDs: |13|5| splits into empty, 13, 5, empty; blanks are skipped and
            // each ID costs one query.
            string[] roleIDArr = rolelist.Split('|');

            foreach(string roleID in roleIDArr){
                if (!String.IsNullOrWhiteSpace(roleID))
                {
                    string sql = "select * from lhrole where roleid='" + roleID + "'";
                    DataTable dt = LHSql.GetDataTable(sql);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        LHRole lhrole = new LHRole();
                        lhrole = StaticUtil.instanceObjFromRow(lhrole, dt.Rows[0]) as LHRole;
                        StaticUtil.lhrolelist.Add(lhrole);
                    }
                }
            }
        }

        private static void getGroupList(string grouplist)
        {
            // Same parsing as getRoleList for group IDs; IDs without a row are dropped.
            StaticUtil.lhgrouplist = new List<LHGroup>();
            string[] groupIDArr = grouplist.Split('|');
            foreach (string groupID in groupIDArr)
            {
                if (!String.IsNullOrWhiteSpace(groupID))
                {
                    string sql = "select * from lhgroup where groupid='" + groupID + "'";
                    DataTable dt = LHSql.GetDataTable(sql);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        LHGroup lhgroup = new LHGroup();
                        lhgroup = StaticUtil.instanceObjFromRow(lhgroup, dt.Rows[0]) as LHGroup;
                        StaticUtil.lhgrouplist.Add(lhgroup);                        
                    }
                }
            }
        }

        public static void getTerminalList(string terminalList)
        {
            // The list is reset even when terminalList is empty, so an old list never survives.
            StaticUtil.lhterminallist = new List<entobj.LHGpsInfoAndPower>();
            if (String.IsNullOrWhiteSpace(terminalList)) return;

            string[] groupIDArr = terminalList.Split('|');
            foreach (string groupID in groupIDArr)
            {
                if (!String.IsNullOrWhiteSpace(groupID))
                {
                    // For each gpsid, its licence for this project is joined to its hardware
                    // record; only the first row, ordered by gpsType, is kept.
                    string sql = "select * from lhgpspower where gpsid='" + groupID + "' and projectId='"
                        + StaticUtil.softID + "'";
                    sql = "select * from (" + sql + ") lhgpspower inner join lhgpsinfo on " +
                        " lhgpsinfo.gpsid=lhgpspower.gpsid order by lhgpspower.gpsType";
                    
                    DataTable dt = LHSql.GetDataTable(sql);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        entobj.LHGpsInfoAndPower gpsInfoAndPower = new entobj.LHGpsInfoAndPower();
                        StaticUtil.instanceObjFromRow(gpsInfoAndPower, dt.Rows[0]);
                        StaticUtil.lhterminallist.Add(gpsInfoAndPower);
                    }
                }
            }
        }

        /// <summary>
        /// 根据机器注册码登录
        /// </summary>
        /// <param name="imei"></param>
        private static void getGpsPowerByImei(String imei)
        {
            // The numerically highest gpsid for this machine code wins when several records exist.
            string sql = "select gpsid from lhgpsinfo where imei='" + imei + "' order by gpsid+0 desc";
            Object value = LHSql.GetSingleValue(sql);
            
            if (value != null && value.ToString().Length > 0)
            {
                getGpsPowerByGPSID(value.ToString());
                return;
            }

            // Application.Exit only asks the application to close; this method still returns
            // normally to its caller.
            MessageBox.Show("没有获取到授权信息，请稍后重试！");
            Application.Exit();
        }

        /// <summary>
        /// 登录成功后，存储登录信息至数据库
        /// </summary>
        public static void saveLoginInfo()
        {
            try
            {
                String ip = "";
                // The IP recorded in the login log is the lhserverip row named local, or empty
                // when absent.
                string sql = "select ip from lhserverip where name='local'";
                object o = LHSql.GetSingleValue(sql);
                if (o != null && o.ToString().Length > 0)
                {
                    ip = o.ToString();
                }

                // Any failure in logging is swallowed so it cannot block login.
                LHLog.SaveLog(1, 0, 0, ip);
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// 根据授权表判断是否有权限进入主界面
        /// </summary>
        /// <returns></returns>
        private static bool getPowerByRole()
        {
            // Only the first role in lhrolelist decides the power row and thus the main form and
            // module tree.
            if (StaticUtil.lhrolelist == null || StaticUtil.lhrolelist.Count == 0)
            {
                MessageBox.Show("此用户没有设定角色，请检查网络或联系系统管理员！授权信息：" + lhgpsInfo);
                return false;
            }
            // Accepts a generic row with empty adcd or one for the current region. Ordering by
            // adcd descending puts a region-specific row before the generic one, so it wins.
            string sql = "select * from lhpower where projectID='" + StaticUtil.softID + "' and appID='-1' and roleID='"
                + StaticUtil.lhrolelist[0].roleId + "' and (adcd='' or adcd='" + StaticUtil.ADCD + "') and delFlg=0 order by adcd desc";

            DataTable dt = LHSql.GetDataTable(sql);
            
            //本地没有授权数据时，同步授权表后再查一次
            if (dt == null || dt.Rows.Count == 0) {
                // When no row is found, lhpower is synced and the role's existence checked by name
                // before querying again without the region filter.
                SoldeTecSync soldeTecSync = new SoldeTecSync();
                soldeTecSync.syncSysTable("Lhpower",true);
                sql = "select roleName from lhrole where roleID='"+StaticUtil.lhrolelist[0].roleId+"'";

                object value = LHSql.GetSingleValue(sql);
                if (value == null || value.ToString().Length == 0)
                {
                    MessageBox.Show("roleID为" + 
                        StaticUtil.lhrolelist[0].roleId + "的角色不存在，请检查网络或联系系统管理员！授权信息：" + lhgpsInfo);
                    return false;
                }
                string roleName = value.ToString();
                // The retry drops the adcd condition, so a row for any region is accepted.
                sql = "select * from lhpower where projectID='" + StaticUtil.softID 
                    + "' and appID='-1' and roleID='"
                + StaticUtil.lhrolelist[0].roleId + "' and delFlg=0";
                dt = LHSql.GetDataTable(sql);
                if (dt == null || dt.Rows.Count == 0)
                {
                    MessageBox.Show("当前角色【" + roleName + "】未授权，请联系系统管理员！授权信息：" + lhgpsInfo);
                    return false;
                }
            }

            // The first row becomes StaticUtil.lhpower, which supplies mainStyleId, mainStyleArgs,
            // projectTitle and moduleId.
            DataRow dr = dt.Rows[0];

            LHPower lhpower = new LHPower();
            StaticUtil.lhpower = StaticUtil.instanceObjFromRow(lhpower, dr) as LHPower;

            LhpowerId lhpowerId = new LhpowerId();
            lhpowerId = StaticUtil.instanceObjFromRow(lhpowerId, dr) as LhpowerId;
            lhpower.id = lhpowerId;

            return true;
        }

        private static bool getModuleTreeByPower()
        {
            // The root module of the tree is the power row's moduleId.
            string moduleId = StaticUtil.lhpower.moduleId;

            // All non-deleted modules are loaded once, ordered by sort, and the tree is assembled
            // from this table in memory.
            string sql = "select * from lhmodule where delFlg=0 order by sort";
            DataTable dt = LHSql.GetDataTable(sql);
            if (dt == null || dt.Rows.Count == 0)
            {
                // An empty module table triggers one sync of Lhmodule and one re-query.
                SoldeTecSync soldeTecSync = new SoldeTecSync();
                soldeTecSync.syncSysTable("Lhmodule",true);
                sql = "select * from lhmodule where delFlg=0 order by sort";
                dt = LHSql.GetDataTable(sql);
                if (dt == null || dt.Rows.Count == 0)
                {
                    MessageBox.Show("系统内没有模块配置，请联系系统管理员！");
                    return false;
                }
            }

            LHModule lhmodule = new LHModule();

            // DataTable.Select filters in memory; a missing root module gives the same message as
            // an empty table.
            DataRow[] drr = dt.Select("moduleID='" + moduleId + "'");
            if (drr == null || drr.Length == 0)
            {
                MessageBox.Show("系统内没有模块配置，请联系系统管理员！");
                return false;
            }

            lhmodule = StaticUtil.instanceObjFromRow(lhmodule, drr[0]) as LHModule;
            getModuleTreeSun(lhmodule, dt);
            // Set only after the whole subtree is attached, so readers never see a partial tree.
            StaticUtil.lhmodule = lhmodule;

            return true;
        }

        private static void getModuleTreeSun(LHModule parent, DataTable dt)
        {
            // Children are found by parentID in memory and keep the table's sort order. Each child
            // links back to its parent and is expanded depth-first.
            DataRow[] drr = dt.Select("parentID='" + parent.moduleId + "'");
            foreach (DataRow row in drr)
            {
                LHModule module = new LHModule();
                module = StaticUtil.instanceObjFromRow(module, row) as LHModule;
                module.parentObject = parent;

                // sunObject is created only when a first child appears, so leaf modules keep a
                // null list.
                if (parent.sunObject == null)
                {
                    parent.sunObject = new List<LHModule>();
                }
                parent.sunObject.Add(module);

                getModuleTreeSun(module, dt);
            }
        }

        /// <summary>
        /// 获取下载压缩包的密码
        /// </summary>
        /// <param name="projectID"></param>
        /// <returns></returns>
        public static string getDownloadProjectKey(string projectID)
        {

            // Asks the licensing server for the archive password of a project; all failures return
            // -1.
            string url = "http://" + StaticUtil.lhproject.serverForPower + "/SolvoriaCenter/servlet/GetDownloadPwdByProjectID";
            string param = "projectid=" + projectID;

            string result = StaticUtil.requestServlet(url, param, false);

            if (result == null || result.StartsWith("-1") || result.Equals("servletFalse"))
            {
                return "-1";
            }
            return result;
        }

        /// <summary>
        /// 点击模块，进入服务
        /// </summary>
        /// <param name="lhmodule"></param>
        public static Object loadModule(LHModule lhmodule)
        {
            // Opens a module according to urlType (0 client DLL, 1 web page, 2 local program) and
            // clickType (0 embed, 1 open separately). Embeddable results are returned as controls
            // filled to their parent; everything opened modally or externally returns null.
            String url = lhmodule.url;
            string urlType = lhmodule.urlType;
            String clickType = lhmodule.clickType;
            //模块click日志记录
            LHLog.SaveLog(2, Convert.ToInt32(lhmodule.moduleId), 0, "载入模块【" + lhmodule.moduleName + "】");

            //客户端DLL产品
            if (urlType.Equals("0"))
            {
                if (clickType.Equals("0"))
                {
                    // Embedded DLL module: any object is returned, but only a Control is docked
                    // and tagged for display.
                    Object instance = getInstanceByDllName(lhmodule.dllName, lhmodule.className);
                    // Sets a public Tag property by reflection, so non-Control classes with a Tag
                    // also receive the module.
                    setModuleToTag(instance, lhmodule);
                    if (instance is System.Windows.Forms.Control)
                    {
                        Control ctl = (Control)instance;
                        ctl.Tag = lhmodule;
                        ctl.Dock = DockStyle.Fill;
                        return ctl;
                    }
                    else
                    {
                        return instance;
                    }
                }
                else if (clickType.Equals("1"))
                {
                    // Separate-window DLL module: a Form is shown modally; any other Control is
                    // wrapped in a new modal Form sized to it; other objects are dropped and null
                    // is returned.
                    Object dllobj = getInstanceByDllName(lhmodule.dllName, lhmodule.className);
                    setModuleToTag(dllobj, lhmodule);
                    if (dllobj != null)
                    {
                        if (dllobj is Form)
                        {
                            Form frm = (Form)dllobj;
                            frm.Tag = lhmodule;
                            frm.ShowDialog();
                            return null;
                        }
                        else if (dllobj is Control)
                        {
                            Control ctl = (Control)dllobj;
                            ctl.Tag = lhmodule;
                            ctl.Dock = DockStyle.Fill;
                            // The wrapper form is centred, sized to the control and given the main
                            // icon.
                            Form f = new Form();
                            f.StartPosition = FormStartPosition.CenterScreen;
                            f.Width = ctl.Width;
                            f.Height = ctl.Height;
                            f.Icon = StaticUtil.mainIcon;                                
                            f.Controls.Add(ctl);
                            f.ShowDialog();
                            return null;
                        }
                    }
                }
            }
            //web产品
            else if (urlType.Equals("1"))
            {
                if (clickType.Equals("0"))
                {
                    //如果未指定浏览器类，就使用默认浏览器插件
                    if (String.IsNullOrWhiteSpace(lhmodule.className))
                    {
                        // Without a class name the default browser DLL and class are used.
                        lhmodule.className = "WFEOWebBroswer.dll|WFEOWebBroswer.ChromeBroswer";
                    }

                    //判断是不是指定浏览器，如果是，就要判断浏览器有没有在目录下，如果没有，就下载
                    if (lhmodule.className.StartsWith("WFEOWebBroswer.dll"))
                    {
                        //如果已经加载过WEB插件，就直接使用
                        if (webBroswerInstance != null && StaticUtil.currentModule != null)
                        {
                            webBroswerInstance.Tag = lhmodule;
                            return webBroswerInstance;
                        }

                        // If the browser engine DLL is absent, the plugin installer runs first,
                        // which may download and wait.
                        string path = Application.StartupPath + "\\EO.WebEngine.dll";
                        if (!File.Exists(path))
                        {
                            downloadwebbroswerPlugin();
                        }
                    }

                    string tempClassName = lhmodule.className;
                    // className format is DLL|class, optionally followed by @ and more text that
                    // is ignored here. For X.dll|X.Browser@opt the DLL is X.dll and the class
                    // X.Browser.
                    string[] classNameArr = tempClassName.Split('@');
                    //第一个参数
                    string firstValue = classNameArr[0];
                    string[] firstValueArr = firstValue.Split('|');
                    // A first part without | cannot name both DLL and class, so the module is not
                    // opened.
                    if (firstValueArr.Length < 2)
                    {
                        MessageBox.Show("网页类型时，模块类名配置不正确，类名配置规则是【DLL名称|完整类名】");
                        return null;
                    }

                    string newDllName = firstValueArr[0];
                    string newClassName = firstValueArr[1];

                    Object instance = getInstanceByDllName(newDllName, newClassName);

                    //缓存浏览器插件实例
                    if (newDllName.Equals("WFEOWebBroswer.dll"))
                    {
                        // Cached only for the default browser DLL; any other web class is created
                        // new every time.
                        webBroswerInstance = instance as Control;
                    }
                    setModuleToTag(instance, lhmodule);

                    //如果是控件，就返回给调用方进行展示
                    if (instance is System.Windows.Forms.Control)
                    {
                        // A web module that does not return a Control falls through and null is
                        // returned.
                        Control ctl = (Control)instance;
                        ctl.Tag = lhmodule;
                        ctl.Dock = DockStyle.Fill;
                        return ctl;
                    }
                }
                else if (clickType.Equals("1"))
                {
                    // External web module: opened through StaticUtil.singleLoginWithIE, with
                    // nothing returned to embed.
                    StaticUtil.singleLoginWithIE(lhmodule);
                    return null;
                }
            }
            else if (urlType.Equals("2"))
            {
                //执行本地程序
                if (lhmodule.dllName.IndexOf(":") < 0)
                {
                    // dllName without a colon is taken as relative to StartupPath; with a colon,
                    // such as D:\x.exe, it is an absolute path.
                    StaticUtil.runEXE(Application.StartupPath + "\\" + lhmodule.dllName);
                }
                else
                {
                    StaticUtil.runEXE(lhmodule.dllName);
                }
                return null;
            }
            return null;
        }

        /// <summary>
        /// 通过dll名称和类名进行实例化，本地没有dll时从服务器下载
        /// </summary>
        /// <param name="dllName"></param>
        /// <param name="className"></param>
        /// <returns></returns>
        public static Object getInstanceByDllName(string dllName, string className)
        {
            try
            {
                // Creates an object by full class name from a DLL in StartupPath, downloading the
                // DLL from the install server when absent. Every failure shows a message and
                // returns null.
                string sourcePath = Application.StartupPath + "\\" + dllName;
                if (!File.Exists(sourcePath))
                {
                    // Fixed fallback host used until lhproject provides serverForInstall.
                    string serverForInstall = "203.0.113.10:8739";
                    if (StaticUtil.lhproject != null && StaticUtil.lhproject.serverForInstall != null
                        && StaticUtil.lhproject.serverForInstall.Length > 0)
                    {
                        serverForInstall = StaticUtil.lhproject.serverForInstall;
                    }

                    StaticUtil.downFile("http://" + serverForInstall +
                        "/SolvoriaCenter/solvoriaManager/" + dllName);
                    // Existence is checked again because the download may fail without an error.
                    if (!File.Exists(sourcePath))
                    {
                        MessageBox.Show("DLL文件：" + sourcePath + "不存在,请检查！", "系统提示");
                        return null;
                    }                  
                }

                // LoadFile loads from the exact path; CreateInstance needs the full type name and
                // a public parameterless constructor, and returns null when the type is not found.
                Assembly functionAssembly = Assembly.LoadFile(sourcePath);
                Object instance = functionAssembly.CreateInstance(className);

                if (instance == null)
                {
                    MessageBox.Show("DLL文件：" + dllName + "不存在或DLL内不包含类：" + className + ",请检查！", "系统提示");
                    return null;
                }

                return instance;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }

            return null;
        }

        /// <summary>
        /// 按需求从服务器下载模块，已存在的exe直接运行
        /// </summary>
        /// <param name="url"></param>
        private static void downloadModule(string url)
        {            
            if (url == null || url.Length == 0) return;
            if (!url.StartsWith("http"))
            {                
                string serverForInstall = "203.0.113.10:8739";
                if (StaticUtil.lhproject != null && StaticUtil.lhproject.serverForInstall != null && StaticUtil.lhproject.serverForInstall.Length > 0)
                {
                    serverForInstall = StaticUtil.lhproject.serverForInstall;
                }
                if (!url.StartsWith("SolvoriaCenter"))
                {
                    url = "SolvoriaCenter/solvoriaManager/" + url;
                }
                url = "http://" + serverForInstall + "/" + url;
            }

            // The local name is the text after the last /, saved directly under StartupPath.
            int pos = url.LastIndexOf("/") + 1;
            string fileName = url.Substring(pos);
            string toPath = Application.StartupPath + "\\" + fileName;
            if (!File.Exists(toPath))
            {
                StaticUtil.downFile(url);
                if (!File.Exists(toPath))
                {
                    MessageBox.Show("下载的文件[" + fileName + "]不存在,请联系系统管理员！", "系统提示");
                    return;
                }
            }
            else
            {
                // A file that already exists is run when it ends in .exe; a freshly downloaded
                // file is not run.
                string tempFileName = fileName.ToLower();
                if (tempFileName.EndsWith(".exe"))
                {
                    StaticUtil.runEXE(toPath);
                }
            }
        }

        private static void setModuleToTag(object instance, LHModule lhmodule)
        {
            try
            {
                // Uses the first public property named Tag; a null instance throws and the catch
                // ignores it.
                Type classType = instance.GetType();
                PropertyInfo[] pis = classType.GetProperties();
                foreach (PropertyInfo pi in pis)
                {
                    if (pi.Name.Equals("Tag")) {
                        pi.SetValue(instance, lhmodule, null);
                        break;
                    }
                }
            }
            catch
            {

            }
        }

        private static void downloadwebbroswerPlugin()
        {
            // The installer is kept in a temp folder two levels up so reinstalling does not
            // download it; it is run from a copy one level up.
            string tempPath = Application.StartupPath + "\\..\\..\\temp\\WFEOWebBroswer.exe";
            string instancePath = Application.StartupPath + "\\..\\WFEOWebBroswer.exe";

            if (File.Exists(tempPath))
            {
                //先拷贝到父级目录下
                StaticUtil.copyFile(tempPath, instancePath);

                //手动安装web浏览器组件
                StaticUtil.runEXEWaitForExit(instancePath, "");

                string folder = Application.StartupPath + "\\EO.WebEngine.dll";
                // If the engine DLL is still absent after the cached installer ran, both copies
                // are deleted and the method calls itself; with the temp copy gone, that call
                // takes the download branch.
                if (!File.Exists(folder))
                {
                    StaticUtil.deleteFile(tempPath);
                    StaticUtil.deleteFile(instancePath);
                    downloadwebbroswerPlugin();
                }
            }
            else
            {
                //从安装服务器下载
                string url = "http://" + StaticUtil.lhproject.serverForInstall +
                    "/SolvoriaCenter/commonsoft/WFEOWebBroswer.exe";
                // Downloads the installer with a modal progress dialog owned by the main form,
                // when one exists.
                ProgressForm frm = new ProgressForm(url, instancePath);
                frm.promptString = "正在下载浏览器插件，请稍后.....";
                frm.autoCloseFlg = true;
                frm.ShowDialog(StaticUtil.mainForm);
                // Only after a successful download is it run and then copied into the temp folder
                // for later use.
                if (frm.DialogResult == DialogResult.OK)
                {
                    //手动安装web浏览器组件
                    StaticUtil.runEXEWaitForExit(instancePath, "");

                    //完成后将文件拷贝到temp目录下，为了升级时不需要下载
                    StaticUtil.copyFile(instancePath, tempPath);
                }
            }
        }

        /// <summary>
        /// 上传方法
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="className"></param>
        /// <returns></returns>
        public static String saveOrUpdateInstanceToServer(object instance, String className)
        {
            // Posts any object as JSON to the shared save servlet; replies starting with -1 or -2,
            // null or servletFalse are logged with the request and reported as an empty string.
            String data = JsonConvert.SerializeObject(instance);

            string url = "http://" + StaticUtil.lhproject.serverForPower + "/SolvoriaCenter/servlet/SaveOrUpdateInstance";
            string param = "data=" + HttpUtility.UrlEncode(data, Encoding.UTF8);
            param = param + "&className=" + className;

            string result = StaticUtil.requestServlet(url, param, false);

            if (result == null || result.StartsWith("-1") || result.StartsWith("-2")
               || result.Equals("servletFalse"))
            {
                LHLog.WriteLine("服务调用返回：url:"+url+" param:" + param+ "返回："  +result);
                return "";
            }
            return result;
        }

        /// <summary>
        /// 上传方法（列表）
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="className"></param>
        /// <returns></returns>
        public static String saveOrUpdateInstanceListToServer(object instance, String className)
        {
            // List variant: adds listFlg=1 so the server treats data as an array; failures are not
            // logged.
            string data = JsonConvert.SerializeObject(instance);

            string url = "http://" + StaticUtil.lhproject.serverForPower + "/SolvoriaCenter/servlet/SaveOrUpdateInstance";
            string param = "data=" + HttpUtility.UrlEncode(data, Encoding.UTF8);
            param = param + "&className=" + className;

            param += "&listFlg=1";

            string result = StaticUtil.requestServlet(url, param, false);

            if (result == null || result.StartsWith("-1") || result.StartsWith("-2")
               || result.Equals("servletFalse"))
            {
                return "";
            }
            return result;
        }

        /// <summary>
        /// 区划或组下所有的终端
        /// </summary>
        /// <param name="projectID"></param>
        /// <param name="adcd"></param>
        /// <param name="gpstype"></param>
        /// <returns></returns>
        public static List<LHGpsInfoAndPower> getGpsListByCodeAndSoftID(
            string projectID, string adcd, int gpstype,
            int subFlg)
        {
            // Same query with no role filter.
            return getGpsListByCodeAndSoftID(projectID, adcd, gpstype, "", subFlg);
        }

        /// <summary>
        /// 根据adcd或groupID获得GPS列表
        /// 1】从lhgpspower表获得gpsid的列表
        /// 2】从lhgpsinfo找对应的数据
        /// </summary>
        /// <param name="projectID"></param>
        /// <param name="adcd"></param>
        /// <param name="gpstype"></param>
        /// <returns></returns>
        public static List<entobj.LHGpsInfoAndPower> getGpsListByCodeAndSoftID(
            string projectID, string adcd, int gpstype,string roleIdList,
            int subFlg)
        {
            // gpstype 100 means every type; any other value filters on that single type.
            String gpstypeSearch = "";

            if (gpstype != 100)
            {
                gpstypeSearch = " and gpstype='" + gpstype + "' ";
            }

            String roleSearch = "";
            if (!String.IsNullOrWhiteSpace(roleIdList))
            {
                // Role items may be numeric IDs or role codes. Positive numbers are used directly,
                // other text is looked up by roleCode in this project, and zero or negative
                // numbers are dropped. Each item becomes a LIKE on the pipe-wrapped roleList.
                String[] roleArr = roleIdList.Split(',');
                roleSearch = " and (";
                foreach (String role in roleArr)
                {
                    if (role.Length > 0 && !role.Equals(","))
                    {
                        try
                        {
                            if (Convert.ToInt32(role) > 0)
                            {
                                roleSearch = roleSearch + "roleList like '%|" + role + "|%' or ";
                            }
                        }
                        catch
                        {
                            //非数字时按角色编码查找角色ID
                            String roleSql = "select roleId from lhrole where projectId='"
                                + projectID + "' and roleCode='" + role + "' and delFlg='0'";
                            Object value = LHSql.GetSingleValue(roleSql);
                            if (value != null && value.ToString().Length > 0)
                            {
                                roleSearch = roleSearch + "roleList like '%|" + value + "|%' or ";
                            }
                        }
                    }
                }

                // Removes the trailing "or " left by the loop. For 5 and a code resolving to 7
                // this gives " and (roleList like '%|5|%' or roleList like '%|7|%' ) ".
                roleSearch = roleSearch.Substring(0, roleSearch.Length - 3);
                roleSearch += ") ";
            }

            //1】从lhgpspower表获得gpsid的列表
            if (adcd.StartsWith("|"))
            {
                // Pipe-wrapped input is unwrapped: |340100000000000| becomes the 15-character
                // code.
                adcd = adcd.Substring(1, adcd.Length - 2);
            }

            string sql = "";
            // Fifteen characters means a region code: subFlg 0 matches it exactly, other values
            // match every code starting with its filter prefix. Anything else is a group ID.
            if (adcd.Length == 15)
            {
                if (subFlg == 0)
                {
                    sql = "select gpsid from lhgpspower where projectID='" + projectID
                        + "' " + gpstypeSearch + roleSearch + " and adcd='" + adcd + "' and powerStatus=1";
                }
                else
                {
                    sql = "select gpsid from lhgpspower where projectID='" + projectID
                        + "' " + gpstypeSearch + roleSearch + " and adcd like '" + StaticUtil.getFilterAdcd(adcd) + "%' and powerStatus=1";
                }
            }
            else
            {
                // For a group with subFlg 0 only direct members match; any other subFlg leaves sql
                // empty so the group tree is walked below.
                if (subFlg == 0)
                {
                    sql = "select gpsid from lhgpspower where projectID='" + projectID
                        + "' " + gpstypeSearch + roleSearch + " and groupList like '%|" + adcd + "|%' and powerStatus=1";
                }
            }
            string gpsidStr = "";
            //1.1 如果有查询语句，就直接查询
            if (sql.Length > 0)
            {
                DataTable dt = LHSql.GetDataTable(sql);
                foreach (DataRow dr in dt.Rows)
                {
                    // gpsids are joined with commas to form the IN list of the second query.
                    gpsidStr = gpsidStr + StaticUtil.getDataRowValue(dr, "gpsID") + ",";
                }
                if (gpsidStr.EndsWith(","))
                {
                    gpsidStr = gpsidStr.Substring(0, gpsidStr.Length - 1);
                }
            }
            //1.2 否则从组织结构中递归取
            else
            {
                // Collects members of the group and all its descendant groups; the same string is
                // also returned, so the assignment keeps the accumulated value.
                gpsidStr = getGroupStationList(
                    projectID, adcd, gpstypeSearch, roleSearch, ref gpsidStr);

                if (gpsidStr.EndsWith(","))
                {
                    gpsidStr = gpsidStr.Substring(0, gpsidStr.Length - 1);
                }
            }

            // An empty ID list returns null, not an empty list, so callers must test for null.
            if (gpsidStr.Length > 0)
            {
                //2】找对应的数据
                sql = "select * from (select * from lhgpsinfo where gpsID in ("
                    + gpsidStr + ")) gpsinfo inner join lhgpspower on gpsinfo.gpsid = lhgpspower.gpsid " +
                    "order by lhgpspower.gpsType,lhgpspower.roleList";
                // Each terminal row is joined to all its licence rows, so a terminal licensed for
                // several projects appears once per project.
                List<entobj.LHGpsInfoAndPower> result =
                    new List<entobj.LHGpsInfoAndPower>();

                DataTable dt = LHSql.GetDataTable(sql);
                foreach (DataRow dr in dt.Rows)
                {
                    entobj.LHGpsInfoAndPower gpsinfoAndPower =
                        new entobj.LHGpsInfoAndPower();
                    gpsinfoAndPower = StaticUtil.instanceObjFromRow(
                        gpsinfoAndPower, dr) as entobj.LHGpsInfoAndPower;
                    // Adds the role and group objects behind the pipe-wrapped lists to each
                    // result.
                    optLhgpsinfoAndPower(gpsinfoAndPower);

                    result.Add(gpsinfoAndPower);
                }

                return result;
            }
            return null;
        }

        private static void optLhgpsinfoAndPower(
            entobj.LHGpsInfoAndPower gpsinfoAndPower)
        {
            // Rows without a gpsId are left as they are.
            if (gpsinfoAndPower == null
                || String.IsNullOrWhiteSpace(gpsinfoAndPower.gpsId)) return;

            if (!String.IsNullOrWhiteSpace(gpsinfoAndPower.roleList))
            {
                String roleListTemp = gpsinfoAndPower.roleList;
                String roleListTempStr = "";

                // Role IDs are split on |, kept only when they parse as positive Int32, and quoted
                // for an IN list; non-numeric IDs are skipped by the catch.
                String[] roleListArr = roleListTemp.Split('|');
                foreach (String role in roleListArr)
                {
                    if (role.Length > 0 && !role.Equals("|"))
                    {
                        try
                        {
                            if (Convert.ToInt32(role) > 0)
                            {
                                roleListTempStr = roleListTempStr + "'" + role + "',";
                            }
                        }
                        catch
                        {

                        }
                    }
                }
                if (roleListTempStr.Length > 0)
                {
                    roleListTempStr = roleListTempStr.Substring(0, roleListTempStr.Length - 1);
                    // Roles are ordered by sort and then roleID for display.
                    String sql = "select * from lhrole where roleId in ("
                        + roleListTempStr + ") order by sort,roleID";
                    
                    DataTable dt = LHSql.GetDataTable(sql);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        List<LHRole> rolelist = new List<LHRole>();
                        foreach (DataRow dr in dt.Rows)
                        {
                            LHRole tempRole = new LHRole();
                            StaticUtil.instanceObjFromRow(tempRole, dr);
                            rolelist.Add(tempRole);
                        }
                        gpsinfoAndPower.roleListInstance = rolelist;
                    }
                }
            }
            if (!String.IsNullOrWhiteSpace(gpsinfoAndPower.groupList))
            {
                String groupListTemp = gpsinfoAndPower.groupList;
                String groupListTempStr = "";

                // Groups use the same parsing, so 15-digit region codes in groupList overflow
                // Int32, throw, and are skipped; only numeric group IDs remain.
                String[] groupListArr = groupListTemp.Split('|');
                foreach (String group in groupListArr)
                {
                    if (group.Length > 0 && !group.Equals("|"))
                    {
                        try
                        {
                            if (Convert.ToInt32(group) > 0)
                            {
                                groupListTempStr = groupListTempStr + "'" + group + "',";
                            }
                        }
                        catch
                        {

                        }
                    }
                }
                if (groupListTempStr.Length > 0)
                {
                    groupListTempStr = groupListTempStr.Substring(0, groupListTempStr.Length - 1);
                    // Project aliases with adcd -1 are joined, and a non-empty alias replaces the
                    // group name.
                    String sql = "select * from (select * from lhgroup where groupId in ("
                        + groupListTempStr + ") order by type,sort) lhgroup " +
                        		"left join lhalias on lhgroup.groupid=lhalias.groupid and lhalias.adcd='-1' and lhalias.projectId='"
                                + gpsinfoAndPower.projectId + "'   order by lhalias.sort,lhalias.groupid,lhgroup.sort asc";
                                    
                    DataTable dt = LHSql.GetDataTable(sql);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        List<LHGroup> grouplist = new List<LHGroup>();
                        foreach (DataRow dr in dt.Rows)
                        {
                            LHGroup tempGroup = new LHGroup();
                            StaticUtil.instanceObjFromRow(tempGroup, dr);
                            string tempAlias= StaticUtil.getDataRowValue(dr, "alias");
                            if (!String.IsNullOrWhiteSpace(tempAlias) && tempAlias.Length>0) {
                                tempGroup.name = tempAlias;
                            }
                            grouplist.Add(tempGroup);
                        }
                        gpsinfoAndPower.groupListInstance = grouplist;
                    }
                }
            }
        }

        /// <summary>
        /// 获取某组下递归所有站点
        /// </summary>
        /// <param name="projectID"></param>
        /// <param name="groupid"></param>
        /// <param name="gpstypeSearch"></param>
        /// <param name="roleSearch"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        private static string getGroupStationList(
            string projectID, string groupid,
            string gpstypeSearch, string roleSearch, ref  string result)
        {
            // Depth-first walk: direct members of this group are appended, then each non-deleted
            // child group in sort order is visited. A terminal in several nested groups is
            // appended once per group, and the IN list tolerates the repeats.
            string sql = "select gpsid from lhgpspower where projectID='" + projectID
                        + "' " + gpstypeSearch + roleSearch + " and groupList like '%|" + groupid + "|%' and powerStatus=1";
            DataTable dt = LHSql.GetDataTable(sql);
            foreach (DataRow dr in dt.Rows)
            {
                result = result + StaticUtil.getDataRowValue(dr, "gpsID") + ",";
            }

            sql = "select * from lhgroup where parentID='" + groupid + "' and delFlg=0 order by sort,groupID";
            dt = LHSql.GetDataTable(sql);
            foreach (DataRow dr in dt.Rows)
            {
                string tempGroupId = StaticUtil.getDataRowValue(dr, "groupID");
                //递归所有的下级组及其成员
                getGroupStationList(projectID, tempGroupId, gpstypeSearch, roleSearch, ref  result);
            }
            return result;
        }

        /// <summary>
        /// 从服务器获取终端信息及授权信息
        /// </summary>
        /// <param name="gpsId"></param>
        /// <param name="imei"></param>
        /// <param name="softId"></param>
        /// <returns></returns>
        public static TerminalAndPower getGpsInfoFormServer(string gpsId, string imei, string softId)
        {
            // Null IDs are sent as empty strings so the query string stays well formed.
            if (gpsId == null)
            {
                gpsId = "";
            }
            if (imei == null)
            {
                imei = "";
            }

            string url = "http://" + StaticUtil.lhproject.serverForPower + "/SolvoriaCenter/servlet/GetGPSInfo";
            string param = "gpsid=" + gpsId;
            param = param + "&imei=" + imei;
            param = param + "&softid=" + softId;

            string result = StaticUtil.requestServlet(url, param, false);

            // Replies starting with -1 or -2, null or servletFalse are logged and give null.
            if (result == null || result.StartsWith("-1") || result.StartsWith("-2")
               || result.Equals("servletFalse"))
            {
                LHLog.WriteLine("服务调用返回：url:" + url + " param:" + param + "返回：" + result);
                return null;
            }

            TerminalAndPower terminalAndPower = new TerminalAndPower();
            try
            {
                //终端信息和授权信息用@_@分隔
                string[] resultArr = result.Split(new string[] { "@_@" }, StringSplitOptions.None);
                LHGpsInfo gpsinfo = JsonConvert.DeserializeObject<LHGpsInfo>(resultArr[0]);
                terminalAndPower.lhgpsinfo = gpsinfo;
                if (resultArr.Length > 1)
                {
                    LHGpsPower gpspower = JsonConvert.DeserializeObject<LHGpsPower>(resultArr[1]);
                    terminalAndPower.lhgpspowerList = new List<LHGpsPower>();
                    terminalAndPower.lhgpspowerList.Add(gpspower);
                }
                // Any parse failure is swallowed and null returned.
                return terminalAndPower;
            }
            catch
            {

            }
            return null;
        }

        /// <summary>
        /// Builds the root node for a region and, when a TreeView is given, fills it and wires lazy
        /// expansion. The root's own children are loaded fully; deeper nodes get a placeholder
        /// child until expanded.
        /// </summary>
        public static TreeNode setLhAdcdTreeData(
            System.Windows.Forms.TreeView treeview,
            TreeViewShowControl showControl)
        {
            // The shared image list is built once, on the first tree request.
            if (StaticUtil.treeImageList == null)
            {
                createTreeImageList();
            }

            string fromAdcd = StaticUtil.get15Adcd(showControl.adcd);

            // With a project, the region row comes from that project's type 9 alias joined to
            // lhadcd; with a blank or literal null projectID, it comes from lhadcd with an
            // optional alias.
            String sql = "select * from (select * from LHAlias where adcd='" + fromAdcd
                + "' and projectId = '" + showControl.projectID
                + "' and type='9' and delFlg=0) alias left join lhadcd on lhadcd.adcd=alias.adcd";
            if (String.IsNullOrWhiteSpace(showControl.projectID)
                || showControl.projectID.ToLower().Equals("null"))
            {
                sql = "select * from (select * from LHAdcd where adcd='" + fromAdcd
                    + "' and delFlg=0) adcd left join LHAlias on adcd.adcd=LHAlias.adcd and LHAlias.projectID='" + showControl.projectID + "'";
            }

            DataTable dt = LHSql.GetDataTable(sql);
            // No region row clears the tree and returns null.
            if (dt == null || dt.Rows.Count == 0)
            {
                if (treeview != null)
                {
                    treeview.Nodes.Clear();
                }
                return null;
            }

            DataRow row = dt.Rows[0];

            TreeNode node = new TreeNode();

            // Node Name is the region code, which the child and terminal queries use to match.
            node.Name = row["adcd"].ToString();
            //树显示别名
            string aliasTemp = row["alias"].ToString();
            if (aliasTemp != null && aliasTemp.Length > 0)
            {
                node.Text = aliasTemp;
            }
            else
            {
                node.Text = row["name"].ToString();
            }
            
            // The count uses showControl.adcd as passed, not the normalised code, and includes
            // sub-regions (subFlg 1).
            if (showControl.showCount)
            {
                //查询的是自己和子机构
                int tempCount = getGpsCount(showControl.projectID,
                    showControl.adcd, showControl.gpsShowList, 1);
                node.Text = node.Text + "[" + tempCount + showControl.countUnit+"]";
            }
            int levelTemp = Convert.ToInt32(StaticUtil.getLevelBydcd(fromAdcd));
            String imageKeyTemp = StaticUtil.getDataRowValue(row, "roleID");
            // A positive roleID selects the keyed role image |id| created in createTreeImageList;
            // otherwise the image index equals the region level.
            if (imageKeyTemp != null && imageKeyTemp.Length > 0
                && Convert.ToInt32(imageKeyTemp) > 0)
            {
                if (!imageKeyTemp.StartsWith("|"))
                {
                    imageKeyTemp = "|" + imageKeyTemp + "|";
                }
                node.ImageKey = imageKeyTemp;
                node.SelectedImageKey = imageKeyTemp;
            }
            else
            {
                node.ImageIndex = levelTemp;
                node.SelectedImageIndex = levelTemp;
            }

            LHAdcd lhadcd = new LHAdcd();
            lhadcd = StaticUtil.instanceObjFromRow(lhadcd, row) as LHAdcd;
            node.Tag = lhadcd;
            // getType 0 loads the root's children completely, with placeholders for deeper levels.
            getLhTreeNodeSub(node, showControl, 0);
            node.Expand();
            if (treeview != null)
            {
                // A null Tag marks a tree seen for the first time, so the image list is attached
                // and the expand handler subscribed only then. Removing the handler before adding
                // it keeps a single subscription.
                if (treeview.Tag == null)
                {
                    treeview.ImageList = StaticUtil.treeImageList;
                }
                treeview.Nodes.Clear();
                // With showRoot false the root's children become top-level nodes in the tree.
                if (showControl.showRoot)
                {
                    treeview.Nodes.Add(node);
                }
                else
                {
                    foreach (TreeNode subnode2 in node.Nodes)
                    {
                        treeview.Nodes.Add(subnode2);
                    }
                }

                //展开节点时再加载下级节点
                if (treeview.Tag == null)
                {
                    treeview.AfterExpand -= new TreeViewEventHandler(treeview_AfterExpand);
                    treeview.AfterExpand += new TreeViewEventHandler(treeview_AfterExpand);
                }
                // The tree's Tag carries the display settings that treeview_AfterExpand passes to
                // the loader.
                treeview.Tag = showControl;
            }
            return node;
        }

        private static void treeview_AfterExpand(object sender, TreeViewEventArgs e)
        {
            // Ignores trees whose Tag is not a TreeViewShowControl, so only trees built by
            // setLhAdcdTreeData load lazily.
            TreeView treeview = sender as TreeView;
            if (treeview.Tag == null || !(treeview.Tag is TreeViewShowControl))
            {
                return;
            }
            // Reloads the expanded node completely, replacing its placeholder with terminals and
            // child nodes, each carrying a new placeholder when it has descendants.
            getLhTreeNodeSub(e.Node, treeview.Tag as TreeViewShowControl, 0);
        }

        /// <summary>
        /// 加载区划或组织节点下的终端及下级节点
        /// getType为0时加载全部下级节点，为1时只判断有没有下级，有则添加占位节点
        /// </summary>
        /// <param name="node"></param>
        /// <param name="showControl"></param>
        /// <param name="getType"></param>
        public static void getLhTreeNodeSub(TreeNode node, TreeViewShowControl showControl, int getType)
        {
            // Loads one node's children. getType 0 adds real child nodes; getType 1 only checks
            // whether any child exists and, if so, adds a single node named space as a placeholder
            // so the node can be expanded.
            if (StaticUtil.treeImageList == null)
            {
                createTreeImageList();
            }
            try
            {
                // With a project, inner joins keep only groups that have an alias for it; without
                // one, left joins keep them all.
                string joinType = "inner";
                if (String.IsNullOrWhiteSpace(showControl.projectID)
                    || showControl.projectID.ToLower().Equals("null"))
                {
                    joinType = "left";
                }
                string sql = "";
                // Existing children, including any placeholder, are removed first, so calling
                // again replaces them.
                node.Nodes.Clear();
                // Terminals are added before groups and sub-regions; in probe mode, finding one
                // terminal is enough.
                bool hasTerminal = getGpsByTreeNode(node, showControl.projectID, showControl.gpsShowList,
                    getType, showControl.showOnlineStatus, showControl.onlyShowTerimalOnRootFlg);
                if (getType == 1 && hasTerminal)
                {
                    return;
                }

                if (node.Tag != null && node.Tag is LHAdcd)
                {
                    LHAdcd parentAdcd = node.Tag as LHAdcd;

                    //区划下的组织
                    if (showControl.adcdSubShowList != null && showControl.adcdSubShowList.Count > 0)
                    {
                        // adcdSubShowList holds group types to show, with 100 meaning sub-regions
                        // are also shown. For 1, 2 and 100 the filter is " and (type='1' or
                        // type='2' ) ".
                        string typeSearch = "";
                        foreach (int showType in showControl.adcdSubShowList)
                        {
                            if (showType != 100)
                            {
                                typeSearch = typeSearch + "or type='" + showType + "' ";
                            }
                        }
                        if (!String.IsNullOrWhiteSpace(typeSearch))
                        {
                            typeSearch = typeSearch.Substring(2);
                            typeSearch = " and (" + typeSearch + ") ";
                            string adcdSearch = "";
                            // When sub-regions are shown, groups are limited to those whose own
                            // adcd equals this region.
                            if (showControl.adcdSubShowList.Contains(100))
                            {
                                adcdSearch = " and adcd='" + parentAdcd.adcd + "'";
                            }
                            sql = "select * from lhgroup where parentAdcd='" + parentAdcd.adcd + "' "
                                + adcdSearch + typeSearch + " and delFlg='0' order by sort,type";
                            sql = getGroupAliasSql(sql, joinType, showControl.projectID);
                            DataTable dt = LHSql.GetDataTable(sql);
                            // True only in probe mode after a placeholder was added, so probing
                            // stops at the first visible group.
                            if (addGroupSubNodes(node, dt, showControl, getType))
                            {
                                return;
                            }
                        }
                    }

                    //下级区划
                    if (showControl.adcdSubShowList != null && showControl.adcdSubShowList.Count > 0
                        && showControl.adcdSubShowList.Contains(100))
                    {
                        // Sub-regions are the next level down under this region's prefix; depth
                        // stops once the node's level reaches minLevel. For minLevel 3, a level 3
                        // node gets no sub-regions.
                        string filterAdcd = StaticUtil.getFilterAdcd(node.Name);
                        int level = Convert.ToInt32(StaticUtil.getLevelBydcd(node.Name));
                        if (showControl.minLevel <= level)
                        {
                            return;
                        }
                        // Project aliases of type 9 define which sub-regions exist; in full mode
                        // they are joined to lhadcd for names and ordering.
                        sql = "select * from lhalias where level='" + (level + 1) + "'  and projectid = '"
                            + showControl.projectID + "' and type='9' and delflg='0' and adcd like '" + filterAdcd + "%'";
                        if (getType == 0)
                        {
                            sql = "select * from (" + sql + ") lhalias left join lhadcd on lhadcd.adcd=lhalias.adcd " +
                                "order by lhalias.sort,lhalias.adcd,lhadcd.sort";
                        }
                        if (String.IsNullOrWhiteSpace(showControl.projectID)
                            || showControl.projectID.ToLower().Equals("null"))
                        {
                            // Without a project, lhadcd itself lists the sub-regions.
                            sql = "select * from LHAdcd where adcd like '" + filterAdcd + "%' and level='"
                                + (level + 1) + "' and delflg='0'";
                            if (getType == 0)
                            {
                                sql = "select * from (" + sql + ") adcd left join LHAlias on adcd.adcd=LHAlias.adcd and LHAlias.projectID='"
                                    + showControl.projectID + "' order by LHAlias.sort,LHAlias.adcd,adcd.sort";
                            }
                        }

                        DataTable dt = LHSql.GetDataTable(sql);
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            // In probe mode one placeholder is enough to show an expand button.
                            if (getType == 1)
                            {
                                TreeNode spaceNode = new TreeNode();
                                spaceNode.Name = "space";
                                node.Nodes.Add(spaceNode);
                                return;
                            }
                            // Each sub-region is added and probed with getType 1, so only one
                            // extra level is queried per expansion.
                            foreach (DataRow dr in dt.Rows)
                            {
                                TreeNode subNode = new TreeNode();
                                LHAdcd lhadcd = new LHAdcd();
                                StaticUtil.instanceObjFromRow(lhadcd, dr);
                                subNode.Name = lhadcd.adcd;
                                string tempAlias = StaticUtil.getDataRowValue(dr, "alias");
                                if (tempAlias.Length > 0)
                                {
                                    // The alias replaces the region name on both the node text and
                                    // its LHAdcd Tag.
                                    lhadcd.name = tempAlias;
                                }
                                subNode.Text = lhadcd.name;
                                if (showControl.showCount)
                                {
                                    int tempCount = getGpsCount(showControl.projectID,
                                        subNode.Name, showControl.gpsShowList, 1);
                                    subNode.Text = subNode.Text + "[" + tempCount + showControl.countUnit + "]";
                                }
                                String imageKeyTemp = StaticUtil.getDataRowValue(dr, "roleID");
                                if (imageKeyTemp != null && imageKeyTemp.Length > 0
                                    && Convert.ToInt32(imageKeyTemp) > 0)
                                {
                                    if (!imageKeyTemp.StartsWith("|"))
                                    {
                                        imageKeyTemp = "|" + imageKeyTemp + "|";
                                    }
                                    subNode.ImageKey = imageKeyTemp;
                                    subNode.SelectedImageKey = imageKeyTemp;
                                }
                                else
                                {
                                    // Falls back to the image index equal to the region level.
                                    subNode.ImageIndex = Convert.ToInt32(lhadcd.level);
                                    subNode.SelectedImageIndex = Convert.ToInt32(lhadcd.level);
                                }
                                subNode.Tag = lhadcd;
                                node.Nodes.Add(subNode);
                                getLhTreeNodeSub(subNode, showControl, 1);
                            }
                        }
                    }
                }
                else if (node.Tag != null && node.Tag is LHGroup)
                {
                    // For a group node, user-configured children from lhusertree come first, then
                    // the group's own child groups.
                    LHGroup parentGroup = node.Tag as LHGroup;

                    //用户树中配置的下级组
                    sql = "select count(groupId) groupId from lhusertree where parentId='" + parentGroup.groupId
                        + "' and projectId='" + StaticUtil.softID + "' and delFlg='0'";
                    // The count query always returns a number, so Convert.ToInt32 gets a value.
                    int userTreeCount = Convert.ToInt32(LHSql.GetSingleValue(sql));
                    if (userTreeCount > 0)
                    {
                        if (getType == 1)
                        {
                            TreeNode spaceNode = new TreeNode();
                            spaceNode.Name = "space";
                            node.Nodes.Add(spaceNode);
                            return;
                        }
                        sql = "select groupId from lhusertree where parentId='" + parentGroup.groupId
                            + "' and projectId='" + StaticUtil.softID + "' and delFlg='0'";
                        sql = "select * from lhgroup where groupId in (" + sql + ")";
                        sql = getGroupAliasSql(sql, joinType, showControl.projectID);
                        DataTable dt = LHSql.GetDataTable(sql);
                        // User-tree children are always loaded fully (getType 0), even when the
                        // caller asked only for a probe.
                        addGroupSubNodes(node, dt, showControl, 0);
                    }

                    //组织下的子组织
                    string typeSearch = "";
                    // groupSubShowList lists the group types shown under a group; an empty list
                    // skips child groups.
                    foreach (int showType in showControl.groupSubShowList)
                    {
                        typeSearch = typeSearch + "or type='" + showType + "' ";
                    }
                    if (!String.IsNullOrWhiteSpace(typeSearch))
                    {
                        typeSearch = typeSearch.Substring(2);
                        typeSearch = " and (" + typeSearch + ") ";
                        string adcdSearch = "";
                        if (showControl.adcdSubShowList != null && showControl.adcdSubShowList.Count > 0
                            && showControl.adcdSubShowList.Contains(100))
                        {
                            // With sub-regions shown, child groups must share this group's adcd.
                            adcdSearch = " and adcd='" + parentGroup.adcd + "'";
                        }
                        sql = "select * from lhgroup where parentId='" + parentGroup.groupId + "' "
                            + adcdSearch + typeSearch + " and delFlg='0' order by sort,type";
                        sql = getGroupAliasSql(sql, joinType, showControl.projectID);
                        DataTable dt = LHSql.GetDataTable(sql);
                        addGroupSubNodes(node, dt, showControl, getType);
                    }
                }
            }
            catch (Exception e)
            {
                // Any error while building nodes is shown; nodes added so far remain.
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// 组织查询关联别名表
        /// </summary>
        private static string getGroupAliasSql(string groupSql, string joinType, string projectID)
        {
            // Wraps a group query with the project's alias join and a fixed display order;
            // joinType decides whether groups without an alias are kept.
            return "select * from (" + groupSql + ") lhgroup " + joinType
                + " join LHAlias on lhgroup.groupID=LHAlias.groupID and LHAlias.delflg=0  and LHAlias.projectID='"
                + projectID + "'  order by LHAlias.sort asc,LHAlias.type desc,lhgroup.sort asc,lhgroup.s1 desc,LHAlias.groupid asc";
        }

        /// <summary>
        /// 将查询到的组织加为下级节点，getType为1时只添加占位节点并返回true
        /// </summary>
        private static bool addGroupSubNodes(TreeNode node, DataTable dt, TreeViewShowControl showControl, int getType)
        {
            // Adds one node per group row. In probe mode it adds a placeholder at the first row
            // within minLevel and returns true; otherwise it returns false after adding all rows.
            if (dt == null || dt.Rows.Count == 0)
            {
                return false;
            }
            foreach (DataRow dr in dt.Rows)
            {
                string groupAdcd = StaticUtil.getDataRowValue(dr, "adcd");
                int groupLevel = Convert.ToInt32(StaticUtil.getLevelBydcd(groupAdcd));
                // Groups in regions deeper than minLevel are skipped; with minLevel 3 a level 4
                // group is not shown.
                if (groupLevel > showControl.minLevel)
                {
                    continue;
                }
                if (getType == 1)
                {
                    TreeNode spaceNode = new TreeNode();
                    spaceNode.Name = "space";
                    node.Nodes.Add(spaceNode);
                    return true;
                }

                TreeNode subNode = new TreeNode();
                LHGroup lhgroup = new LHGroup();
                StaticUtil.instanceObjFromRow(lhgroup, dr);
                subNode.Name = lhgroup.groupId;
                string tempAlias = StaticUtil.getDataRowValue(dr, "alias");
                if (tempAlias != null && tempAlias.Length > 0)
                {
                    lhgroup.name = tempAlias;
                }
                subNode.Text = lhgroup.name;
                if (showControl.showCount)
                {
                    // Group types 0, 1 and 2 count direct members only. For group IDs getGpsCount
                    // ignores subFlg in its query but uses it in the cache key.
                    int subFlg = 1;
                    if (lhgroup.type.Equals("0")
                        || lhgroup.type.Equals("1")
                        || lhgroup.type.Equals("2"))
                    {
                        subFlg = 0;
                    }
                    int tempCount = getGpsCount(showControl.projectID,
                        subNode.Name, showControl.gpsShowList, subFlg);
                    subNode.Text = subNode.Text + "[" + tempCount + showControl.countUnit + "]";
                }

                String imageKeyTemp = StaticUtil.getDataRowValue(dr, "roleID");
                if (imageKeyTemp != null && imageKeyTemp.Length > 0
                    && Convert.ToInt32(imageKeyTemp) > 0)
                {
                    if (!imageKeyTemp.StartsWith("|"))
                    {
                        imageKeyTemp = "|" + imageKeyTemp + "|";
                    }
                    subNode.ImageKey = imageKeyTemp;
                    subNode.SelectedImageKey = imageKeyTemp;
                }
                else
                {
                    // Without a role image, the icon index comes from the group type.
                    int gpsTypeImageIndex = StaticUtil.getAdcdTreeImageIndex(1,
                        Convert.ToInt32(lhgroup.type));
                    subNode.ImageIndex = gpsTypeImageIndex;
                    subNode.SelectedImageIndex = gpsTypeImageIndex;
                }
                subNode.Tag = lhgroup;
                node.Nodes.Add(subNode);
                // Each child is probed once so it gets a placeholder only when it has content.
                getLhTreeNodeSub(subNode, showControl, 1);
            }
            return false;
        }

        public static void getLhUserTree(
            System.Windows.Forms.TreeView treeview, string userAdcd,
            string dictValue, string gpsShowList)
        {
            if (StaticUtil.treeImageList == null)
            {
                createTreeImageList();
            }
            // Builds a user-defined tree eagerly: every level is loaded now, not on expansion.
            treeview.ImageList = StaticUtil.treeImageList;

            // Root entries have parentID 0 and belong to this region, project and dictionary
            // value; only entries with an alias for the project are kept.
            String sql = "select * from (select * from lhusertree where setAdcd='" + userAdcd
               + "' and projectId='" + StaticUtil.softID + "' and dictValue='" + dictValue
               + "' and parentID='0' and delFlg='0') lhuserTree "
               + "inner join lhalias on lhuserTree.adcd=lhalias.adcd and lhuserTree.groupId=lhalias.groupId and lhalias.projectId='"
               + StaticUtil.softID +
               "' and lhalias.delflg='0' order by lhuserTree.sort";
            DataTable dt = LHSql.GetDataTable(sql);
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    // The same joined row fills both the alias object, used for text and icon, and
                    // the user-tree object, used as the node Tag.
                    LHAlias lhgroup = new LHAlias();
                    lhgroup.id = new LhaliasId();
                    StaticUtil.instanceObjFromRow(lhgroup, dr);
                    StaticUtil.instanceObjFromRow(lhgroup.id, dr);

                    LHUserTree lhUserTree = new LHUserTree();
                    lhUserTree.id = new LhusertreeId();
                    StaticUtil.instanceObjFromRow(lhUserTree, dr);
                    StaticUtil.instanceObjFromRow(lhUserTree.id, dr);

                    TreeNode subNode = new TreeNode();
                    subNode.Text = lhgroup.alias;
                    subNode.Tag = lhUserTree;
                    String imageKeyTemp = "";
                    // A positive alias roleId selects the keyed role image.
                    if (lhgroup.roleId != null && lhgroup.roleId.Length > 0 && Convert.ToInt32(lhgroup.roleId) > 0)
                    {
                        imageKeyTemp = lhgroup.roleId;
                        if (!imageKeyTemp.StartsWith("|"))
                        {
                            imageKeyTemp = "|" + imageKeyTemp + "|";
                        }
                    }

                    //有区划就用区划作为节点名，否则用groupID
                    if (lhgroup.id.adcd.Length == 15)
                    {
                        // A 15-character adcd makes the region code the node Name; otherwise the
                        // group ID is used.
                        subNode.Name = lhgroup.id.adcd;
                        int levelTemp = Convert.ToInt32(StaticUtil.getLevelBydcd(lhgroup.id.adcd));
                        if (imageKeyTemp.Length > 0)
                        {
                            subNode.ImageKey = imageKeyTemp;
                            subNode.SelectedImageKey = imageKeyTemp;
                        }
                        else
                        {
                            subNode.ImageIndex = levelTemp;
                            subNode.SelectedImageIndex = levelTemp;
                        }

                    }
                    else
                    {
                        subNode.Name = lhgroup.id.groupId;
                        if (imageKeyTemp.Length > 0)
                        {
                            subNode.ImageKey = imageKeyTemp;
                            subNode.SelectedImageKey = imageKeyTemp;
                        }
                        else
                        {
                            int gpsTypeImageIndex = StaticUtil.getAdcdTreeImageIndex(
                        1, Convert.ToInt32(StaticUtil.getDataRowValue(dr, "type")));
                            subNode.ImageIndex = gpsTypeImageIndex;
                            subNode.SelectedImageIndex = gpsTypeImageIndex;
                        }
                    }

                    // gpsShowList is a string of flags: a 1 at position i shows terminal type i,
                    // for i from 0 to 7. For 10100000 types 0 and 2 are shown; an empty string
                    // means no terminals.
                    List<int> tempList = new List<int>();
                    if (String.IsNullOrWhiteSpace(gpsShowList))
                    {
                        tempList = null;
                    }
                    else 
                    {
                        if (gpsShowList.Length > 0 && gpsShowList.Substring(0, 1).Equals("1"))
                        {
                            tempList.Add(0);
                        }
                        if (gpsShowList.Length > 1 && gpsShowList.Substring(1, 1).Equals("1"))
                        {
                            tempList.Add(1);
                        }
                        if (gpsShowList.Length > 2 && gpsShowList.Substring(2, 1).Equals("1"))
                        {
                            tempList.Add(2);
                        }
                        if (gpsShowList.Length > 3 && gpsShowList.Substring(3, 1).Equals("1"))
                        {
                            tempList.Add(3);
                        }
                        if (gpsShowList.Length > 4 && gpsShowList.Substring(4, 1).Equals("1"))
                        {
                            tempList.Add(4);
                        }
                        if (gpsShowList.Length > 5 && gpsShowList.Substring(5, 1).Equals("1"))
                        {
                            tempList.Add(5);
                        }
                        if (gpsShowList.Length > 6 && gpsShowList.Substring(6, 1).Equals("1"))
                        {
                            tempList.Add(6);
                        }
                        if (gpsShowList.Length > 7 && gpsShowList.Substring(7, 1).Equals("1"))
                        {
                            tempList.Add(7);
                        }
                    }
                    // Children are loaded recursively before the node is added to the tree.
                    getLhUserTreeSub(subNode, userAdcd, dictValue, tempList);

                    treeview.Nodes.Add(subNode);
                }
            }
            // A tree with a single root opens it.
            if (treeview.Nodes.Count == 1)
            {
                treeview.Nodes[0].Expand();
            }
        }

        /// <summary>
        /// 用户树的下级节点
        /// </summary>
        /// <param name="node"></param>
        /// <param name="userAdcd"></param>
        /// <param name="dictValue"></param>
        /// <param name="gpsShowList"></param>
        private static void getLhUserTreeSub(
            TreeNode node, string userAdcd, string dictValue, List<int> gpsShowList)
        {
            // Without a Name there is nothing to match children against.
            if (node == null || node.Name == null || node.Name.Length == 0)
            {
                return;
            }
            string tempNodeName = node.Name;

            // Terminals are added first with full details and no online-status icons.
            getGpsByTreeNode(node, StaticUtil.softID, gpsShowList,0, false, false);

            // Children are matched by parentID equal to this node's Name, which is either a region
            // code or a group ID.
            String sql = "select * from (select * from lhusertree where setAdcd='" + userAdcd
                + "' and projectId='" + StaticUtil.softID + "' and dictValue='" + dictValue
                + "' and parentID='" + node.Name + "' and delFlg='0') lhuserTree "
                +
                "inner join lhalias on lhuserTree.adcd=lhalias.adcd and lhuserTree.groupId=lhalias.groupId and lhalias.projectId='"
                + StaticUtil.softID +
                "' and lhalias.delflg='0' order by lhuserTree.sort";
            DataTable dt = LHSql.GetDataTable(sql);
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    LHAlias lhgroup = new LHAlias();
                    lhgroup.id = new LhaliasId();
                    StaticUtil.instanceObjFromRow(lhgroup, dr);
                    StaticUtil.instanceObjFromRow(lhgroup.id, dr);

                    LHUserTree lhUserTree = new LHUserTree();
                    lhUserTree.id = new LhusertreeId();
                    StaticUtil.instanceObjFromRow(lhUserTree, dr);
                    StaticUtil.instanceObjFromRow(lhUserTree.id, dr);

                    TreeNode subNode = new TreeNode();
                    subNode.Text = lhgroup.alias;
                    subNode.Tag = lhUserTree;
                    //有区划就用区划作为节点名，否则用groupID
                    if (lhgroup.id.adcd.Length == 15)
                    {
                        subNode.Name = lhgroup.id.adcd;
                        int levelTemp = Convert.ToInt32(StaticUtil.getLevelBydcd(lhgroup.id.adcd));
                        String imageKeyTemp = StaticUtil.getDataRowValue(dr, "roleID");
                        if (imageKeyTemp != null && imageKeyTemp.Length > 0 && Convert.ToInt32(imageKeyTemp) > 0)
                        {
                            if (!imageKeyTemp.StartsWith("|"))
                            {
                                imageKeyTemp = "|" + imageKeyTemp + "|";
                            }
                            subNode.ImageKey = imageKeyTemp;
                            subNode.SelectedImageKey = imageKeyTemp;
                        }
                        else
                        {
                            subNode.ImageIndex = levelTemp;
                            subNode.SelectedImageIndex = levelTemp;
                        }

                    }
                    else
                    {
                        subNode.Name = lhgroup.id.groupId;
                        String imageKeyTemp = StaticUtil.getDataRowValue(dr, "roleID");
                        if (imageKeyTemp != null && imageKeyTemp.Length > 0 && Convert.ToInt32(imageKeyTemp) > 0)
                        {
                            if (!imageKeyTemp.StartsWith("|"))
                            {
                                imageKeyTemp = "|" + imageKeyTemp + "|";
                            }
                            subNode.ImageKey = imageKeyTemp;
                            subNode.SelectedImageKey = imageKeyTemp;
                        }
                        else
                        {
                            int gpsTypeImageIndex = StaticUtil.getAdcdTreeImageIndex(
                        1, Convert.ToInt32(StaticUtil.getDataRowValue(dr, "type")));
                            subNode.ImageIndex = gpsTypeImageIndex;
                            subNode.SelectedImageIndex = gpsTypeImageIndex;
                        }
                    }

                    // Depth-first: each child's subtree is complete before the child is attached.
                    getLhUserTreeSub(subNode, userAdcd, dictValue, gpsShowList);
                    node.Nodes.Add(subNode);
                }
            }
        }

        /// <summary>
        /// 树图片：区划和组织类型的图片，以及每个角色的正常、灰色、红色图片
        /// </summary>
        private static void createTreeImageList()
        {
            // Builds the shared 20x20 image list: indices 0 to 6 are region levels, followed by
            // group-type images, then three keyed images per role.
            StaticUtil.treeImageList = new ImageList();
            StaticUtil.treeImageList.ImageSize = new System.Drawing.Size(20, 20);
            
            StaticUtil.treeImageList.Images.Add(Properties.Resources.guojia);//0
            StaticUtil.treeImageList.Images.Add(Properties.Resources.sheng);//1
            StaticUtil.treeImageList.Images.Add(Properties.Resources.zhou);//2
            StaticUtil.treeImageList.Images.Add(Properties.Resources.xian);//3
            StaticUtil.treeImageList.Images.Add(Properties.Resources.xiang);//4
            StaticUtil.treeImageList.Images.Add(Properties.Resources.cun);//5
            StaticUtil.treeImageList.Images.Add(Properties.Resources.diming);//6

            StaticUtil.treeImageList.Images.Add(Properties.Resources.danwei);
            StaticUtil.treeImageList.Images.Add(Properties.Resources.bumen);
            StaticUtil.treeImageList.Images.Add(Properties.Resources.fenzu);
            StaticUtil.treeImageList.Images.Add(Properties.Resources.hequ);
            StaticUtil.treeImageList.Images.Add(Properties.Resources.huku);
            StaticUtil.treeImageList.Images.Add(Properties.Resources.liuyu);
            StaticUtil.treeImageList.Images.Add(Properties.Resources.shuixi);

            // Every role with an image source is loaded, regardless of project.
            string sql = "select * from lhrole LEFT JOIN lhsource on lhrole.sourceID=lhsource.sourceID ";
            DataTable dt = LHSql.GetDataTable(sql);

            foreach(DataRow dr in dt.Rows) {
                // Roles whose stored content does not decode to an image get no keys.
                Image image = StaticUtil.Base64StringToImage(StaticUtil.getDataRowValue(dr, "content"));
                if(image!=null){                    
                    StaticUtil.treeImageList.Images.Add(image);
                    // Keys follow |id|, |idgray| and |idred|, the keys getGpsByTreeNode builds for
                    // normal, offline and flagged terminals.
                    StaticUtil.treeImageList.Images.SetKeyName(StaticUtil.treeImageList.Images.Count - 1, 
                        "|" + StaticUtil.getDataRowValue(dr, "roleID") + "|");

                    Bitmap grayImage = StaticUtil.changeImageToGray(new Bitmap(image));
                    StaticUtil.treeImageList.Images.Add(grayImage);
                    StaticUtil.treeImageList.Images.SetKeyName(StaticUtil.treeImageList.Images.Count - 1, 
                        "|" + StaticUtil.getDataRowValue(dr, "roleID") + "gray|");

                    Bitmap redImage = StaticUtil.changeImageToRed(new Bitmap(image));
                    StaticUtil.treeImageList.Images.Add(redImage);
                    StaticUtil.treeImageList.Images.SetKeyName(StaticUtil.treeImageList.Images.Count - 1, 
                        "|" + StaticUtil.getDataRowValue(dr, "roleID") + "red|");
                }
            }
        }

        /// <summary>
        /// 根据类型和级别查询别名表中的组列表
        /// </summary>
        /// <param name="projectid"></param>
        /// <param name="type"></param>
        /// <param name="level"></param>
        /// <returns></returns>
        private static string getGroupIDByAlias(string projectid, string type, string level)
        {
            // Returns quoted group IDs for an IN list, such as 'g1','g2', for aliases of a type at
            // or above a level; the level is compared as text.
            string groupList = "";
            string sql = "select groupID from lhalias where projectid='" + projectid + "' and type='"
                + type + "' and level>='" + level + "' and delFlg='0'";
            DataTable dt = LHSql.GetDataTable(sql);
            if (dt == null || dt.Rows.Count == 0)
            {
                return groupList;
            }

            foreach (DataRow row in dt.Rows)
            {
                groupList += "'" + StaticUtil.getDataRowValue(row, "groupID") + "',";
            }

            if (groupList.Length > 0)
            {
                groupList = groupList.Substring(0, groupList.Length - 1);
            }

            return groupList;
        }

        /// <summary>
        /// 查询某区划或组下指定终端类型的终端数量
        /// </summary>
        /// <param name="projectID"></param>
        /// <param name="adcd">区划或组ID</param>
        /// <param name="gpsShowList">终端类型列表</param>
        /// <param name="subFlg">0：只查本级，1：包含下级区划</param>
        /// <returns></returns>
        public static int getGpsCount(string projectID, string adcd, List<int> gpsShowList, int subFlg)
        {
            // Counts terminals under a region or group. Without any requested types the answer is
            // 0.
            if (gpsShowList == null || gpsShowList.Count == 0)
            {
                return 0;
            }

            //优先从缓存中取
            if (StaticUtil.gpsCountList != null)
            {
                // Cache keys are adcd@type@subFlg. If any requested type is cached, the cached
                // values are summed and uncached types count as 0. For types 1 and 2 with only
                // X@1@1 cached as 3, the result is 3.
                bool existFlag = false;
                int count = 0;
                foreach (int showtype in gpsShowList)
                {
                    String key = adcd + "@" + showtype + "@" + subFlg;

                    if (StaticUtil.gpsCountList.ContainsKey(key))
                    {
                        existFlag = true;
                        count = count + (int)StaticUtil.gpsCountList[key];
                    }
                }
                if (existFlag)
                {
                    return count;
                }
            }            

            String gpstypeSearch = "";
            if(gpsShowList!=null && gpsShowList.Count>0){
                foreach (int showtype in gpsShowList)
                {
                    gpstypeSearch += "or gpstype='" + showtype + "' ";
                }

                // Removes the leading "or" so the filter reads " and (gpstype='1' or gpstype='2' )
                // ".
                gpstypeSearch = gpstypeSearch.Substring(2);
                gpstypeSearch = " and (" + gpstypeSearch + ") ";
            }

            if (adcd.StartsWith("|"))
            {
                adcd = adcd.Substring(1, adcd.Length - 2);
            }

            string sql = "";
            // Region codes count exactly or by prefix according to subFlg; group IDs always count
            // direct members only.
            if (adcd.Length == 15)
            {
                if (subFlg == 0)
                {
                    sql = "select count(gpsid) from lhgpspower where projectID='" + projectID
                        + "' " + gpstypeSearch + " and adcd='" + adcd + "' and powerStatus=1";
                }
                else
                {
                    sql = "select count(gpsid) from lhgpspower where projectID='" + projectID
                        + "' " + gpstypeSearch + " and adcd like '" + StaticUtil.getFilterAdcd(adcd) + "%' and powerStatus=1"; 
                }
            }
            else
            {
                sql = "select count(gpsid) from lhgpspower where projectID='" + projectID
                        + "' " + gpstypeSearch + " and groupList like '%|" + adcd + "|%' and powerStatus=1"; 
            }
           
            // The count comes back as a database value and is converted to int.
            Object result = LHSql.GetSingleValue(sql);
            if (result != null && result.ToString().Length > 0)
            {
                return Convert.ToInt32(result);
            }
            return 0;
        }

        /// <summary>
        /// getGpsByTreeNode与getGpsCount的关系：
        /// 1、getGpsCount的算法与getGpsByTreeNode算法一致
        /// 2、getGpsByTreeNode的目的是拿到终端信息
        /// 3、getGpsCount的目的是拿到计数信息
        /// </summary>
        /// <param name="node"></param>
        /// <param name="projectID"></param>
        /// <param name="gpsTypeList"></param>
        /// <param name="getType">0：加载终端节点，1：只判断有没有终端</param>
        public static bool getGpsByTreeNode(
                TreeNode node, string projectID, List<int> gpsTypeList,
                int getType,bool showOnlineStatus=false,
                bool onlyShowTerimalOnRootFlg = false)
        {
            // Adds terminal nodes under a tree node, grouped by role and ordered by status. In
            // probe mode (getType 1) it adds a single placeholder instead. Returns whether any
            // terminal matched.
            if (gpsTypeList == null || gpsTypeList.Count == 0)
            {
                return false;
            }

            string adcd = node.Name;
            // By default a terminal belongs to this node when its pipe-wrapped groupList contains
            // the node Name, which covers region codes placed there such as autoRegistAuto's
            // |ADCD|.
            string adcdSearch = " and grouplist like '%|" + adcd + "|%' ";
            if (onlyShowTerimalOnRootFlg)
            {
                // With onlyShowTerimalOnRootFlg, all terminals whose region starts with this
                // node's prefix are shown instead.
                adcdSearch = " and adcd like '" + StaticUtil.getFilterAdcd(adcd) + "%' ";
            }

            string gpstypeSearch="";
            // gpsTypeList is non-empty here, so removing the leading "or" always leaves a valid
            // filter.
            foreach (int showtype in gpsTypeList)
            {
                gpstypeSearch += "or gpstype='" + showtype + "' ";
            }
            gpstypeSearch = gpstypeSearch.Substring(2);
            gpstypeSearch = " and (" + gpstypeSearch + ") ";

            string sql = "";
            if (getType == 0)
            {
                // Full mode joins each licence to its hardware record, ordered by region, type and
                // role list.
                sql = "select * from lhgpspower where projectid='" + projectID
                       + "' " + gpstypeSearch + adcdSearch + "  and powerStatus='1'";
                sql = "select * from (" + sql + ") aa inner join lhgpsinfo on aa.gpsid=lhgpsinfo.gpsid " + 
                    " order by aa.adcd, aa.gpstype desc,aa.roleList desc";
            }
            else if (getType == 1)
            {
                sql = "select gpsid from lhgpspower where projectid='" + projectID
                        + "' " + gpstypeSearch + adcdSearch + " and powerStatus='1'";
            }

            DataTable dt = LHSql.GetDataTable(sql);
            if (dt == null || dt.Rows.Count == 0)
            {
                return false;
            }

            if (getType == 1)
            {
                TreeNode subNode = new TreeNode();
                subNode.Name = "space";
                node.Nodes.Add(subNode);
                return true;
            }

            //按角色类型分组且根据角色序号排序
            String roleTypeSearch = gpstypeSearch.Replace("gpstype", "roletype");
            // Roles of this project with the same type values, ordered by type and sort, define
            // the role buckets.
            sql = "select * from lhrole where projectid='" + projectID
                + "' and delFlg='0' " + roleTypeSearch + " order by roleType,sort";

            DataTable dt2 = LHSql.GetDataTable(sql);
            if (dt2 == null || dt2.Rows.Count == 0)
            {
                // With no matching roles, true is returned although no terminal nodes were added.
                return true;
            }

            //按角色存放终端节点
            Hashtable roleNodeList = new Hashtable();
            // One bucket per role ID; terminals are placed by the first ID in their roleList.
            foreach (DataRow row in dt2.Rows)
            {
                roleNodeList.Add(StaticUtil.getDataRowValue(row, "roleId"),
                    new List<TreeNode>());
            }

            DataTable lhgpsStatusData = null;
            // Online means a gpsreal row for this project within the last hour; gpsid becomes the
            // primary key so Rows.Find can look it up.
            if (showOnlineStatus)
            {
                DateTime now = DateTime.Now;
                DateTime searchTime = now.AddHours(-1);
                sql = "select gpsid,outBorderFlg from gpsreal where sysID='" + projectID +
                    "' and tm>='" + searchTime.ToString("yyyy-MM-dd HH:mm:ss.fff") + "'";
                lhgpsStatusData = LHSql.GetDataTable(sql);
                lhgpsStatusData.PrimaryKey = new DataColumn[] { lhgpsStatusData.Columns["gpsid"] };
            }

            if (onlyShowTerimalOnRootFlg)
            {
                // The alias lookup is refreshed before group names are resolved for each terminal.
                StaticUtil.reflashLhaliasHashtable();
            }
            foreach (DataRow dr in dt.Rows)
            {
                String roleListTemp = StaticUtil.getDataRowValue(dr, "roleList");
                TreeNode subNode = new TreeNode();
                subNode.Name = StaticUtil.getDataRowValue(dr, "gpsID");
                String myIndexKeyTemp = getFirstRoleIdFromRoleList(roleListTemp);
                String roleType = "";
                // The type name is added only when more than one type is shown, taken from
                // StaticUtil.terminalList by gpsType.
                if (gpsTypeList.Count > 1)
                {
                    String myGpsType = StaticUtil.getDataRowValue(dr, "gpsType");

                    roleType = StaticUtil.terminalList[Convert.ToInt32(myGpsType)];
                }

                //显示终端所属的组
                String belongTo = "";
                if (onlyShowTerimalOnRootFlg)
                {
                    String belongGroupTemp = StaticUtil.getDataRowValue(dr, "groupList");
                    String[] belongGroupArr = belongGroupTemp.Split('|');
                    // Group names from groupList are joined with 、 and end with -; when none
                    // resolve, the region name is used. For |g1|g2| the prefix is A、B-.
                    foreach (String belongGroup in belongGroupArr)
                    {
                        if (!String.IsNullOrWhiteSpace(belongGroup) && !belongGroup.Equals("|"))
                        {
                            string aliasTemp = StaticUtil.getAdcdOrGroupName(belongGroup);
                            belongTo = belongTo + aliasTemp + "、";
                        }
                    }
                    if (belongTo.Length > 0)
                    {
                        belongTo = belongTo.Substring(0, belongTo.Length - 1) + "-";
                    }
                    else
                    {
                        String tempAdcd = StaticUtil.getDataRowValue(dr, "adcd");
                        belongTo = StaticUtil.getAdcdOrGroupName(tempAdcd) + "-";
                    }
                }

                String owner = belongTo + roleType;                
                // Role names are added only when more than one role bucket exists. For owner X,
                // groups A and type T the text becomes X (A-T-roleNames).
                if (roleNodeList.Count > 1)
                {
                    if (owner.Length > 0)
                    {
                        owner = owner + "-" + getRoleNameFromRoleList(roleListTemp);
                    }
                    else
                    {
                        owner = getRoleNameFromRoleList(roleListTemp);
                    }
                }
                if (owner.Length > 0)
                {
                    owner = " (" + owner + ")";
                }
                subNode.Text = StaticUtil.getDataRowValue(dr, "owner") + owner;

                // The first role's normal icon is the default; online status may switch it to the
                // gray or red variant below.
                subNode.ImageKey = "|" + myIndexKeyTemp + "|";
                subNode.SelectedImageKey = "|" + myIndexKeyTemp + "|";
                LHGpsInfoAndPower entobj = new LHGpsInfoAndPower();
                entobj = StaticUtil.instanceObjFromRow(entobj, dr) as LHGpsInfoAndPower;

                subNode.Tag = entobj;

                //设置终端在线状态图标
                if (showOnlineStatus)
                {
                    // Not reported within the hour gives gray; reported with outBorderFlg 0 gives
                    // red; otherwise the normal icon stays.
                    DataRow gpsOnlineRow = lhgpsStatusData.Rows.Find(subNode.Name);
                    if (gpsOnlineRow == null)
                    {
                        subNode.ImageKey = "|" + myIndexKeyTemp + "gray|";
                        subNode.SelectedImageKey = "|" + myIndexKeyTemp + "gray|";
                    }
                    else
                    {
                        string outBorderFlg = StaticUtil.getDataRowValue(gpsOnlineRow, "outBorderFlg");
                        if (!String.IsNullOrWhiteSpace(outBorderFlg) && outBorderFlg.Equals("0"))
                        {
                            subNode.ImageKey = "|" + myIndexKeyTemp + "red|";
                            subNode.SelectedImageKey = "|" + myIndexKeyTemp + "red|";
                        }
                    }
                }

                List<TreeNode> roleNodeListTemp =
                    roleNodeList[myIndexKeyTemp] as List<TreeNode>;
                // Terminals whose first role is not one of the project's shown roles have no
                // bucket and are left out of the tree.
                if (roleNodeListTemp != null)
                {
                    roleNodeListTemp.Add(subNode);
                }
            }

            // Despite their names, these lists hold gray (not reported), normal, and red-flagged
            // nodes respectively, sorted by image key suffix.
            List<TreeNode> subGpsLicenseNodeList = new List<TreeNode>();
            List<TreeNode> subGpsOffLineNodeList = new List<TreeNode>();
            List<TreeNode> subGpsDemageeNodeList = new List<TreeNode>();

            ICollection keys = roleNodeList.Keys;
            foreach (string key in keys)
            {
                List<TreeNode> nodeList = roleNodeList[key] as List<TreeNode>;
                if (nodeList != null && nodeList.Count > 0)
                {
                    foreach (TreeNode tempNode in nodeList)
                    {
                        if (showOnlineStatus)
                        {
                            if (tempNode.ImageKey.EndsWith("gray|"))
                            {
                                subGpsLicenseNodeList.Add(tempNode);
                            }
                            else if (tempNode.ImageKey.EndsWith("red|"))
                            {
                                subGpsDemageeNodeList.Add(tempNode);
                            }
                            else
                            {
                                subGpsOffLineNodeList.Add(tempNode);
                            }
                        }
                        else
                        {
                            subGpsOffLineNodeList.Add(tempNode);
                        }
                    }
                }
            }

            //过界异常车辆在最前显示
            foreach (TreeNode nd in subGpsDemageeNodeList)
            {
                // Red-flagged terminals are added first.
                node.Nodes.Add(nd);
            }

            foreach (TreeNode nd in subGpsOffLineNodeList)
            {
                // Normal terminals follow; without online status every terminal lands here.
                node.Nodes.Add(nd);
            }

            foreach (TreeNode nd in subGpsLicenseNodeList)
            {
                // Terminals not reported within the hour are listed last.
                node.Nodes.Add(nd);
            }
            return true;
        }

        private static String getFirstRoleIdFromRoleList(String roleList)
        {
            // Returns the first non-empty ID, so |5|7| gives 5 and an empty list gives an empty
            // string.
            String[] roleIdArr = roleList.Split('|');
            foreach (String roleId in roleIdArr)
            {
                if (!String.IsNullOrWhiteSpace(roleId) && !roleId.Equals("|"))
                {
                    return roleId;
                }
            }
            return "";
        }

        private static String getRoleNameFromRoleList(String roleList)
        {
            // One query per ID; names are joined with 、 and unknown IDs dropped. For |5|7| the
            // result is like A、B.
            String sql = "";
            String roleNames = "";
            String[] roleIdArr = roleList.Split('|');
            foreach (String roleId in roleIdArr)
            {
                if (!String.IsNullOrWhiteSpace(roleId) && !roleId.Equals("|"))
                {
                    sql = "select roleName from lhrole where roleid='" + roleId + "'";

                    Object value = LHSql.GetSingleValue(sql);
                    if (value != null && value.ToString().Length > 0)
                    {
                        roleNames = roleNames + value.ToString() + "、";
                    }
                }
            }

            if (roleNames.Length > 0)
            {
                roleNames = roleNames.Substring(0, roleNames.Length - 1);
            }

            return roleNames;
        }

        public static String getRoleIdFromRoleList(String roleList)
        {
            // Same parsing as getFirstRoleIdFromRoleList, available to other classes.
            String[] roleIdArr = roleList.Split('|');
            foreach (String roleId in roleIdArr)
            {
                if (!String.IsNullOrWhiteSpace(roleId) && !roleId.Equals("|"))
                {
                    return roleId;
                }
            }
            return "";
        }

        /// <summary>
        /// 程序已运行时询问是否继续启动
        /// </summary>
        /// <returns></returns>
        private static bool RunningInstance()
        {
            // Every other process with the same name triggers its own prompt; the first No stops
            // startup, so two other copies can mean two prompts.
            Process current = Process.GetCurrentProcess();
            Process[] processes = Process.GetProcessesByName(current.ProcessName);

            //遍历与当前进程名称相同的进程列表
            foreach (Process process in processes)
            {
                if (process.Id != current.Id)
                {
                    if (MessageBox.Show("程序已运行,是否继续启动本程序？", "系统提示", 
                        MessageBoxButtons.YesNo) == DialogResult.No)
                    {
                        return false;
                    }
                }
            }
            return true;
        }
    }
}
