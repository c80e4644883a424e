/*
 * Fetches one item described by a DownloadObj and installs it: over HTTP with WebClient, or from a
 * local path through a one-shot timer. When the install finishes it raises downloadedEvent; when
 * it fails it raises errorEvent. Callers call setData and then beginDownload, and these share
 * downloadObj, fileName and clientPath with the handlers. After an HTTP download, the completion
 * handler branches on the file name: a vc2013 runtime, projectData.exe (database data),
 * projectInstall.exe (application plus desktop shortcut) or any other .exe. Items of type 1 are
 * also marked as downloaded in lhplugin.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using Solvoria.download;
using MisaFen;
using System.IO;

namespace Solvoria.LoginForm
{
    public partial class DownloadProgress : UserControl
    {
        /// <summary>
        /// One client per control; the progress and completion handlers are attached each time the
        /// HTTP branch of beginDownload runs.
        /// </summary>
        WebClient myWebClient = new WebClient();
        public event EventHandler downloadedEvent;
        public event EventHandler errorEvent;
        private DownloadObj downloadObj;
        private string fileName;
        private string clientPath;
        /// <summary>
        /// Only created for the local-path branch, so the copy and install happen on a later UI
        /// message rather than inside beginDownload.
        /// </summary>
        private Timer initTimer;
        public DownloadProgress()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must run before beginDownload, which reads downloadObj; switches the row from the
        /// installed look to the progress bar.
        /// </summary>
        public void setData(DownloadObj _downloadObj)
        {
            downloadObj = _downloadObj;
            titleLab.Text = downloadObj.name;
            hasInstallPanel.Visible = false;
            progressBar1.Visible = true;
        }

        /// <summary>
        /// fileName is the text after the last '/' for http URLs and after the last '\' otherwise,
        /// e.g. a URL ending in "/pkg/setup.exe" gives "setup.exe".
        /// </summary>
        public void beginDownload()
        {
            fileName = "";
            if (downloadObj.url.StartsWith("http"))
            {
                fileName = downloadObj.url.Substring(downloadObj.url.LastIndexOf('/') + 1);
            }
            else
            {
                fileName = downloadObj.url.Substring(downloadObj.url.LastIndexOf('\\') + 1);
            }
            // clientPath becomes StartupPath\copyPath\fileName, creating the folder if needed, or
            // StartupPath\fileName when copyPath is null or empty.
            if (downloadObj.copyPath != null && downloadObj.copyPath.Length > 0)//有拷贝目录就创建并拷贝到目录下
            {
                DirectoryInfo dirinfo = new DirectoryInfo(Application.StartupPath + "\\" + downloadObj.copyPath + "\\");
                if (!dirinfo.Exists)
                {
                    dirinfo.Create();
                }
                clientPath = Application.StartupPath + "\\" + downloadObj.copyPath + "\\" + fileName;
            }
            else
            {
                clientPath = Application.StartupPath + "\\" + fileName;
            }
            if (downloadObj.url.StartsWith("http"))
            {
                myWebClient.Proxy = WebRequest.DefaultWebProxy;
                myWebClient.DownloadProgressChanged += new DownloadProgressChangedEventHandler(c_DownloadProgressChanged);
                myWebClient.DownloadFileCompleted += new AsyncCompletedEventHandler(client_DownloadFileCompleted);
                // Processes named like the file without ".exe", plus any irsetup process, are
                // ended before the download writes to clientPath.
                string strprcocessname = fileName.Replace(".exe", "");
                StaticUtil.killProgram(strprcocessname);
                StaticUtil.killProgram("irsetup");
                myWebClient.DownloadFileAsync(new Uri(downloadObj.url), clientPath);
                progressLab.Visible = true;
            }
            else
            {
                // A 1 ms interval; the tick stops the timer first, so its body runs once.
                initTimer = new Timer();
                initTimer.Interval = 1;
                initTimer.Tick += new EventHandler(initTimer_Tick);
                initTimer.Start();
            }
        }

        void initTimer_Tick(object sender, EventArgs e)
        {
            initTimer.Stop();
            // Without copyPath nothing is copied and the file at StartupPath\fileName is run as it
            // is.
            if (downloadObj.copyPath != null && downloadObj.copyPath.Length > 0)//有拷贝目录就创建并拷贝到目录下
            {
                StaticUtil.copyFile(downloadObj.url, clientPath);
            }            
            // Paths containing vc2013 run with "/q"; others run with no arguments, and the wait
            // for exit comes before the row shows as installed.
            if (clientPath.IndexOf("vc2013") > 0)
            {
                StaticUtil.runEXEWaitForExit(clientPath, "/q");
            }
            else
            {
                StaticUtil.runEXEWaitForExit(clientPath, "");
            }
            hasInstallPanel.Visible = true;
            progressBar1.Visible = false;
            progressLab.Visible = false;
            downloadedEvent(this, new EventArgs());
        }

        void client_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            try
            {
                // A failed download shows the URL in a message and raises errorEvent instead of
                // downloadedEvent.
                if (e.Error != null)//文件名不存在 
                {
                    progressLab.Visible = false;
                    MessageBox.Show("文件不存在或下载错误，请重试或联系系统管理员！文件名：" + downloadObj.url);
                    errorEvent(this, new EventArgs());
                }
                else
                {
                    if (myWebClient != null) { myWebClient.CancelAsync(); }
                    // If no file exists at clientPath, neither event is raised.
                    if (File.Exists(clientPath))
                    {
                        if (clientPath.IndexOf("vc2013") > 0)
                        {
                            StaticUtil.runEXEWaitForExit(clientPath, "/q");
                        }
                        else if (downloadObj.url.EndsWith("projectData.exe"))
                        {
                            // Order matters: the old projectData folder is removed, the installer
                            // unpacks a new one, it is renamed, the old database is dropped, and
                            // only then is the folder moved into the MySQL data directory under
                            // the database name.
                            StaticUtil.deleteAllFolder(Application.StartupPath + "\\projectData");//删除projectData目录
                            StaticUtil.runEXEWaitForExit(clientPath, "");
                            // dbName is downloadID with adcd appended unless adcd is blank or
                            // "-1", e.g. "p1" and "3301" give "p13301", so the folder goes to
                            // mysql\data\p13301.
                            string dbName = downloadObj.downloadID;
                            if (!string.IsNullOrWhiteSpace(downloadObj.adcd) && !downloadObj.adcd.Equals("-1")) { dbName += downloadObj.adcd; }

                            StaticUtil.renameFolder(Application.StartupPath + "\\projectData", Application.StartupPath + "\\" + dbName + "Data");//改名，数据库名文件夹
                            string sql = "drop database " + escapeSqlName(dbName);
                            LHSql.ExecuteNoneResult(sql);//删除数据库

                            string destDir = Application.StartupPath + "\\mysql\\data\\" + dbName;
                            StaticUtil.moveFolder(Application.StartupPath + "\\" + dbName + "Data", destDir);//移动到相应目录

                            // Every occurrence of "lhbase" in the connection string is replaced,
                            // pointing later statements at the new database.
                            string newConn = LHSql.ConnectionString.Replace("lhbase", dbName);//当前的连接字符串替换数据库名称

                            LHSql.SaveInstanceToDB(downloadObj.lhproject, "lhproject", new String[] { "projectID" }, newConn);//保存lhproject信息到数据库

                            string adcd = downloadObj.adcd;//获取区域编码

                            // A missing or "-1" area code falls back to fifteen zeros before level
                            // and name are looked up.
                            if (string.IsNullOrWhiteSpace(adcd) || adcd.Equals("-1")) { adcd = "000000000000000"; }//未安装区域自动写地球编码
                            // The update has no WHERE clause, so every row of lhsystemset in the
                            // new database gets these values.
                            sql = "update lhsystemset set adcd='" + escapeSqlValue(adcd) + "',xzjb='" + escapeSqlValue(StaticUtil.getLevelBydcd(adcd)) + "',name='" + escapeSqlValue(StaticUtil.getAdcdNameByProject(adcd, downloadObj.lhproject.projectId))
                                                              + "',softID='" + escapeSqlValue(downloadObj.lhproject.projectId) + "',showGPSFlg='-1'";//根据项目编号，项目区域信息，专题编号搞到一条记录的某个字段中
                            LHSql.ExecuteNoneResult(sql, newConn);
                        }
                        else if (downloadObj.url.EndsWith("projectInstall.exe"))
                        {
                            StaticUtil.runEXEWaitForExit(clientPath, "");
                            // LHApplication.exe is copied to downloadID\bin under
                            // lhproject.exePath, or under downloadID when that is blank, and the
                            // desktop shortcut points at the copy.
                            string exePath = Application.StartupPath + "\\" + downloadObj.downloadID + "\\bin\\LHApplication.exe";
                            string exeName = downloadObj.lhproject.exePath;
                            if (String.IsNullOrWhiteSpace(exeName))
                            {
                                exeName = downloadObj.downloadID;
                            }
                            string exeBinPath = Application.StartupPath + "\\" + downloadObj.downloadID + "\\bin\\" + exeName + ".exe";
                            StaticUtil.copyFile(exePath, exeBinPath);//拷贝出来到对应目录下bin目录
                            string icoPath = createIcoForProject(downloadObj.lhproject);
                            StaticUtil.CreateShortcutOnDesktop(downloadObj.name, exeBinPath, null, icoPath);
                        }
                        else if (clientPath.ToLower().EndsWith(".exe"))
                        {
                            StaticUtil.runEXEWaitForExit(clientPath, "");
                        }
                        // Type 1 items are copied to temp; LhEarthSdk files also run from there
                        // and are copied to, and run in, the folder of each project returned by
                        // the query, skipping the one equal to clientPath.
                        if (downloadObj.type == 1)
                        {
                            string tempPath = Application.StartupPath + "\\temp\\" + fileName;
                            StaticUtil.copyFile(clientPath, tempPath);
                            string sql = "";
                            if (fileName.StartsWith("LhEarthSdk"))
                            {
                                StaticUtil.runEXEWaitForExit(tempPath, "");
                                sql = "select projID from projectlist where loadtype=4 and pluginList like '%7%'";
                                DataTable copyTDt = LHSql.GetDataTable(sql);
                                if (copyTDt != null && copyTDt.Rows.Count > 0)
                                {
                                    foreach (DataRow tempDr in copyTDt.Rows)
                                    {
                                        string projID = StaticUtil.getDataRowValue(tempDr, "projID");
                                        string copyPath = Application.StartupPath + "\\" + projID + "\\" + fileName;
                                        if (!clientPath.Equals(copyPath))
                                        {
                                            StaticUtil.copyFile(clientPath, copyPath);
                                            StaticUtil.runEXEWaitForExit(copyPath, "");
                                        }
                                    }
                                }
                            }
                            sql = "update lhplugin set downloadFlg=1 where pluginID='" + escapeSqlValue(downloadObj.downloadID) + "'";
                            LHSql.ExecuteNoneResult(sql);
                        }
                        hasInstallPanel.Visible = true;
                        progressBar1.Visible = false;
                        progressLab.Visible = false;
                        downloadedEvent(this, new EventArgs());
                    }
                }
            }
            catch (Exception)
            {
                progressLab.Visible = false;
                MessageBox.Show("文件不存在或下载错误，请重试或联系系统管理员！");
                errorEvent(this, new EventArgs());
            }
        }

        /// <summary>
        /// Writes the base64 content stored in lhsource to projectId\bin\projectId.ico and returns
        /// that path, or "" when no content is found.
        /// </summary>
        private string createIcoForProject(LHProject lhproject)
        {
            string sql = "select content from lhsource where sourceId = '" + escapeSqlValue(lhproject.sourceId) + "'";
            object obj = LHSql.GetSingleValue(sql);
            if (obj != null && obj.ToString().Length > 0)
            {
                string path = Application.StartupPath + "\\" + lhproject.projectId + "\\bin\\" + lhproject.projectId + ".ico";
                StaticUtil.Base64StringToIco(obj.ToString(), path);
                return path;
            }
            return "";
        }

        /// <summary>
        /// Doubles backslashes and single quotes for use inside a quoted literal, e.g. a'b\c
        /// becomes a''b\\c; null stays null and so adds nothing when concatenated.
        /// </summary>
        private static string escapeSqlValue(string value)
        {
            if (value == null)
            {
                return null;
            }
            return value.Replace("\\", "\\\\").Replace("'", "''");
        }

        /// <summary>
        /// Wraps a name in backticks and doubles any inner ones, e.g. ab`c becomes `ab``c`.
        /// </summary>
        private static string escapeSqlName(string name)
        {
            if (name == null)
            {
                return null;
            }
            return "`" + name.Replace("`", "``") + "`";
        }

        /// <summary>
        /// Sizes use integer division down to whole megabytes, e.g. 5,500,000 bytes shows as 5M.
        /// </summary>
        void c_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            progressBar1.Value = e.ProgressPercentage;//下载进度
            progressLab.Text = "已下载：" + e.BytesReceived / 1024 / 1024 + "M  共：" + e.TotalBytesToReceive / 1024 / 1024 + "M";
        }
    }
}
