using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;

namespace ObdaTor
{
    /// <summary>
    /// 通用工具：日志、类型转换、对象复制、执行外部命令
    /// </summary>
    public class CommonUtils
    {
        private static readonly object logLock = new object();

        /// <summary>
        /// 写日志：追加到程序目录下 log\ObdaTor_yyyyMMdd.log
        /// </summary>
        public static void writeLogToFile(string text)
        {
            try
            {
                string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log");
                lock (logLock)
                {
                    Directory.CreateDirectory(dir);
                    File.AppendAllText(Path.Combine(dir, "ObdaTor_" + DateTime.Now.ToString("yyyyMMdd") + ".log"),
                        DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + text + Environment.NewLine, Encoding.UTF8);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 对象转换为int，null、DBNull或无法转换时返回默认值（"3.0"这类小数文本按数值取整）
        /// </summary>
        public static int objectToInt(object value, int defaultValue = 0)
        {
            if (value == null || value == DBNull.Value)
            {
                return defaultValue;
            }
            string str = value.ToString().Trim();
            int result;
            if (int.TryParse(str, out result))
            {
                return result;
            }
            double d;
            if (double.TryParse(str, out d) && d >= int.MinValue && d <= int.MaxValue)
            {
                return (int)d;
            }
            return defaultValue;
        }

        /// <summary>
        /// 对象转换为字符串，null或DBNull时返回null
        /// </summary>
        public static string objectToString(object value)
        {
            if (value == null || value == DBNull.Value)
            {
                return null;
            }
            return value.ToString();
        }

        /// <summary>
        /// 对象转换为字符串，null、DBNull或空白时返回默认值
        /// </summary>
        public static string objectToString2(object value, string defaultValue)
        {
            string str = objectToString(value);
            return string.IsNullOrWhiteSpace(str) ? defaultValue : str;
        }

        /// <summary>
        /// 对象转换为double，null、DBNull或无法转换时返回默认值
        /// </summary>
        public static double objectToDouble(object value, double defaultValue = 0)
        {
            if (value == null || value == DBNull.Value)
            {
                return defaultValue;
            }
            double result;
            return double.TryParse(value.ToString().Trim(), out result) ? result : defaultValue;
        }

        /// <summary>
        /// 去掉数值文本小数部分末尾多余的0："12.00"为"12"，"3.1400"为"3.14"；非数值原样返回，null返回""
        /// </summary>
        public static string formatZeroNumber(string value)
        {
            if (value == null)
            {
                return "";
            }
            double d;
            string str = value.Trim();
            if (str.Contains(".") && double.TryParse(str, out d))
            {
                return str.TrimEnd('0').TrimEnd('.');
            }
            return value;
        }

        /// <summary>
        /// 深复制一个可序列化对象
        /// </summary>
        public static T objectClone<T>(T obj)
        {
            if (obj == null)
            {
                return default(T);
            }
            using (MemoryStream ms = new MemoryStream())
            {
                BinaryFormatter bf = new BinaryFormatter();
                bf.Serialize(ms, obj);
                ms.Position = 0;
                return (T)bf.Deserialize(ms);
            }
        }

        /// <summary>
        /// 深复制一个列表（元素须可序列化）
        /// </summary>
        public static List<T> listClone<T>(List<T> list)
        {
            return list == null ? null : objectClone(list);
        }

        /// <summary>
        /// 执行外部程序；wait为true时等待结束，以退出码0为成功，errorMsg为程序的错误输出
        /// </summary>
        public static bool executeCommand(string exePath, out string errorMsg, bool wait, string args)
        {
            errorMsg = null;
            try
            {
                ProcessStartInfo info = new ProcessStartInfo(exePath, args ?? "");
                info.UseShellExecute = false;
                info.CreateNoWindow = true;
                info.RedirectStandardError = wait;
                using (Process p = Process.Start(info))
                {
                    if (!wait)
                    {
                        return true;
                    }
                    string err = p.StandardError.ReadToEnd();
                    p.WaitForExit();
                    errorMsg = string.IsNullOrWhiteSpace(err) ? null : err;
                    return p.ExitCode == 0;
                }
            }
            catch (Exception e)
            {
                errorMsg = e.Message;
                return false;
            }
        }
    }
}
