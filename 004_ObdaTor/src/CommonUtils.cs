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
        /// 写数据同步日志（与writeLogToFile同一文件，行首标明“数据同步”）
        /// </summary>
        public static void writeDataLogToLogFile(string text)
        {
            writeLogToFile("数据同步：" + text);
        }

        /// <summary>
        /// 转义JSON字符串值中的特殊字符（上传时用；下载时按replaceJsonSpecailCharacterForDown还原）
        /// </summary>
        public static string replaceJsonSpecailCharacter(string value)
        {
            if (value == null)
            {
                return null;
            }
            return value.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\r", "\\r").Replace("\n", "\\n").Replace("\t", "\\t");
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

        /// <summary>
        /// 数值文本去掉末尾多余的0（null、DBNull为""）
        /// </summary>
        public static string formatZeroNumber(object value)
        {
            return formatZeroNumber(objectToString(value));
        }

        /// <summary>
        /// 输入过滤（KeyPress）：只允许数字
        /// </summary>
        public static void onlyInputNumber(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            e.Handled = !char.IsControl(e.KeyChar) && !(e.KeyChar >= '0' && e.KeyChar <= '9');
        }

        /// <summary>
        /// 输入过滤（KeyPress）：不限制
        /// </summary>
        public static void onlyInputAll(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// 输入过滤（KeyPress）：只允许英文字母
        /// </summary>
        public static void onlyInputEnglishChar(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            char c = char.ToLower(e.KeyChar);
            e.Handled = !char.IsControl(e.KeyChar) && !(c >= 'a' && c <= 'z');
        }

        /// <summary>
        /// 输入过滤（KeyPress）：只允许英文字母和数字
        /// </summary>
        public static void onlyInputEnglishCharAndNumber(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            char c = char.ToLower(e.KeyChar);
            e.Handled = !char.IsControl(e.KeyChar) && !(c >= 'a' && c <= 'z') && !(c >= '0' && c <= '9');
        }

        /// <summary>
        /// 输入过滤（KeyPress）：只允许小写英文字母和数字
        /// </summary>
        public static void onlyInputLowEnglishCharAndNumber(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            char c = e.KeyChar;
            e.Handled = !char.IsControl(c) && !(c >= 'a' && c <= 'z') && !(c >= '0' && c <= '9');
        }

        /// <summary>
        /// SQL字符串值：加单引号并转义，空值为null
        /// </summary>
        public static string addSigleQuote(string value)
        {
            return string.IsNullOrEmpty(value) ? "null" : "'" + value.Replace("'", "''") + "'";
        }

        /// <summary>
        /// SQL的in条件：('a','b')
        /// </summary>
        public static string combineInCondition(List<string> values)
        {
            List<string> quoted = new List<string>();
            foreach (string value in values)
            {
                quoted.Add("'" + (value ?? "").Replace("'", "''") + "'");
            }
            return "(" + (quoted.Count > 0 ? string.Join(",", quoted) : "''") + ")";
        }

        /// <summary>
        /// 数据表转为HTML表格，表头为headers（与列顺序对应）
        /// </summary>
        public static string dataTableToHtmlString(System.Data.DataTable dt, List<string> headers)
        {
            StringBuilder sb = new StringBuilder("<html><head><meta charset='utf-8' /></head><body><table border='1'><tr>");
            foreach (string header in headers)
            {
                sb.Append("<th>").Append(System.Net.WebUtility.HtmlEncode(header)).Append("</th>");
            }
            sb.Append("</tr>");
            foreach (System.Data.DataRow row in dt.Rows)
            {
                sb.Append("<tr>");
                foreach (object value in row.ItemArray)
                {
                    sb.Append("<td>").Append(System.Net.WebUtility.HtmlEncode(objectToString(value) ?? "")).Append("</td>");
                }
                sb.Append("</tr>");
            }
            return sb.Append("</table></body></html>").ToString();
        }

        /// <summary>
        /// 把HTML表格写成Excel可打开的xls文件
        /// </summary>
        public static void exportExcelByHtml(string fileName, string html)
        {
            File.WriteAllText(fileName, html, Encoding.UTF8);
        }
    }
}
