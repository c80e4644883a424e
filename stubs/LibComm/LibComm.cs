// Stand-in for the LibComm helper library (cannot be had): running a file, checking whether a
// process is running, waiting while the UI keeps responding, a letters/digits check and a log.
using System;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace LibComm
{
    public static class FileOperation
    {
        /// <summary>Starts fileName with args (from the file's folder); waits for it to end when wait is true. False when it cannot be started.</summary>
        public static bool Run(string fileName, string args, bool wait)
        {
            try
            {
                ProcessStartInfo info = new ProcessStartInfo(fileName, args ?? "");
                info.UseShellExecute = false;
                info.WorkingDirectory = System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(fileName));
                using (Process p = Process.Start(info))
                {
                    if (wait && p != null) p.WaitForExit();
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>True while a process with this name (without ".exe") runs.</summary>
        public static bool IsRunning(string processName)
        {
            return Process.GetProcessesByName(processName).Length > 0;
        }
    }

    public static class Others
    {
        /// <summary>Waits the given number of seconds, handling window messages meanwhile.</summary>
        public static void Delay(int seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        /// <summary>True when the text is made only of digits and English letters.</summary>
        public static bool IsNumOrEn(string text)
        {
            return !string.IsNullOrEmpty(text) && Regex.IsMatch(text, "^[A-Za-z0-9]+$");
        }
    }

    public static class Log
    {
        private static readonly object logLock = new object();

        /// <summary>Appends a time-stamped line to Log/LibComm_yyyyMMdd.log in the program's folder.</summary>
        public static void AddLog(string message)
        {
            try
            {
                string dir = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log");
                lock (logLock)
                {
                    System.IO.Directory.CreateDirectory(dir);
                    System.IO.File.AppendAllText(System.IO.Path.Combine(dir, "LibComm_" + DateTime.Now.ToString("yyyyMMdd") + ".log"),
                        DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + message + Environment.NewLine);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
