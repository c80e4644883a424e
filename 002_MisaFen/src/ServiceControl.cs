/*
 * Installs, removes, starts and stops Windows services, centred on a MySQL server service. Install
 * and remove hand a mysqld-nt.exe command line to a hidden cmd.exe through StartCmd1, which does
 * not wait for it to finish; removal also runs sc delete. serviceManager first checks
 * IsExistService and then drives the service through ServiceController, waiting for the requested
 * state. Errors are swallowed or shown in a message box and are never returned to the caller.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.ServiceProcess;

namespace MisaFen
{
    public class ServiceControl
    {
        #region 安装或者卸载服务

        /// <summary>
        /// 安装或者卸载服务
        /// </summary>
        /// <param name="mysqlPath"></param>
        /// <param name="param">参数说明：install为安装，remove为卸载</param>
        /// <param name="serverName"></param>
        public static void regionMysqlService(string mysqlPath, string param, string serverName)
        {
            try
            {
                LHLog.WriteLine("3、安装或卸载服务:参数1:" + mysqlPath + "参数2：" + param + "参数3：" + serverName);
                System.Text.StringBuilder cmd = new System.Text.StringBuilder();//可变字符串，当需要字符串拼接的时候考虑使用，比如要循环拼接字符串或者谨慎使用“+”
                // mysqlPath D:\mysql\bin, param install and serverName MySQL give
                // D:\mysql\bin\mysqld-nt.exe -install MySQL. The text is used as a format string,
                // so a { or } in any argument makes AppendFormat throw into the catch below.
                cmd.AppendFormat(mysqlPath + "\\mysqld-nt.exe -" + param + " " + serverName);
                string commandStr = cmd.ToString();
                StartCmd1(mysqlPath, commandStr);

                // The message appears once both commands have been handed to cmd.exe, not once
                // they have finished, since StartCmd1 does not wait; install shows no message.
                if (param.Equals("remove"))
                {
                    StartCmd1("C:\\Windows\\System32", "sc delete " + serverName);
                    MessageBox.Show("卸载服务【" + serverName + "】完成！");
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show("注册/缷载MySql服务错误信息：" + exp.Message);
            }
            
        }
        #endregion

        #region 执行命令行
        /// <summary>
        /// 执行命令
        /// </summary>
        /// <param name="workingDirectory">工作目录</param>
        /// <param name="command">命令行</param>
        public static void StartCmd1(string workingDirectory, string command)
        {
            try
            {
                // Redirected input lets the command and a closing exit be typed into the shell.
                // Output and error are redirected but never read, and the method returns without
                // waiting, so the command's outcome is not known here.
                Process p = new Process();
                p.StartInfo.FileName = @"cmd.exe";  //启动cmd.exe 来处理任务  
                p.StartInfo.WorkingDirectory = workingDirectory;	//工作目录 	
                p.StartInfo.UseShellExecute = false; //不启用shell执行	
                p.StartInfo.RedirectStandardInput = true;	//开始重定向标准输入 
                p.StartInfo.RedirectStandardOutput = true;	//开始重定向标准输出	
                p.StartInfo.RedirectStandardError = true;	//开始重定向标准错误输出	
                p.StartInfo.CreateNoWindow = true;	//不创建新窗口	
                p.Start();	//启动线程	
                p.StandardInput.WriteLine(command);	//执行命令	
                p.StandardInput.WriteLine("exit"); //执行完退出	
            }
            catch (Exception)
            {

            }
        }
        #endregion

        #region 服务状态管理
        /// <summary>
        /// 启动/停止服务
        /// </summary>
        /// <param name="serverName"></param>
        /// <param name="optType">停止 stop| 启动 start </param>
        public static void serviceManager(string serverName,string optType)
        {
            try
            {
                // A service that does not exist is ignored silently.
                if (!IsExistService(serverName))
                {
                    return;
                }

                ServiceController service = new ServiceController(serverName);
                
                // Any optType other than exactly "start" is treated as a stop.
                if (optType == "start")
                {
                    if (service.Status != ServiceControllerStatus.Running)
                    {
                        service.Start();
                        service.Refresh();
                        // Polls every 500 ms until the service is Running or has fallen back to
                        // Stopped, with no time limit.
                        while (service.Status != ServiceControllerStatus.Running && service.Status != ServiceControllerStatus.Stopped)
                        {
                            System.Threading.Thread.Sleep(500);
                            service.Refresh();
                        }
                    }
                }
                else
                {
                    if (service.Status != ServiceControllerStatus.Stopped)
                    {
                        service.Stop();
                        // WaitForStatus without a timeout blocks until the service reports
                        // Stopped.
                        service.WaitForStatus(ServiceControllerStatus.Stopped);
                    }
                }
            }
            catch (Exception)
            { }
        }
        #endregion

        #region 检测服务是否已经存在

        /// <summary>
        /// 检查是否存在某个服务名称的服务。
        /// </summary>
        /// <param name="serviceName"></param>
        /// <returns></returns>
        public static bool IsExistService(string serviceName)
        {
            try
            {
                LHLog.WriteLine("2、检测服务【" + serviceName + "】是否存在");
                bool result = false;
                ServiceController[] services = System.ServiceProcess.ServiceController.GetServices();
                int total = services.Length;
                for (int i = 0; i <= total - 1; i++)
                {
                    // Compares upper-cased names, so case is ignored; the match is on the service
                    // name, not the display name. An exception while listing services gives false,
                    // the same as not found.
                    if (services[i].ServiceName.ToUpper() == serviceName.ToUpper())
                    {
                        result = true;
                        break;
                    }
                }

                return result;

            }
            catch (Exception)
            {

                return false;

            }
        }
        #endregion

    }
}
