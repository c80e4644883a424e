/*
 * Static helpers shared by the module: a name lookup against lhadcd, tolerant conversions from
 * objects and strings to numbers, dates and text, trimming of trailing zeros in decimal strings,
 * and appending text to a file. The conversions swallow parse failures and return a caller-given
 * default, an empty string or the current time instead of throwing. escapeSqlValue is also called
 * by the HTML builders in this module before they splice values into SQL.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace LHModule1
{
    public class CommonUtils
    {
        public static String applicationPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;   //程序当前路径

        /// <summary>
        /// Static initializers run once, when the type is first used, so this year and the screen
        /// sizes below are captured at that moment and are not refreshed later.
        /// </summary>
        public static int currentYear = DateTime.Now.Year;//当前系统年份

        public static int screenWidth = Screen.PrimaryScreen.Bounds.Width;//获得屏幕工作区大小

        public static int screenHeight = Screen.PrimaryScreen.Bounds.Height;

       
       
        /// <summary>
        /// Looks up the name column of lhadcd for an exact adcd match and returns the first row's
        /// name, or an empty string when the query yields null or no rows.
        /// </summary>
        public static string getAdnmByAdcd(string adcd)
        {
            String sql = "select name from lhadcd where adcd='" + escapeSqlValue(adcd) + "'";
            System.Data.DataTable dt = MisaFen.LHSql.GetDataTable(sql);
            if (dt != null && dt.Rows.Count > 0)
            {
                return dt.Rows[0]["name"].ToString();
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// SQL字符串值中的单引号转义
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        internal static string escapeSqlValue(string value)
        {
            // Doubles each apostrophe so the value stays inside a single-quoted SQL literal; for
            // example, O'Neil becomes O''Neil. A null value passes through as null.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 对象转换为double格式，异常时返回默认0
        /// </summary>
        /// <param name="value"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public static double objectToDouble(Object value, double defaultValue = 0)
        {
            if (value == null)
            {
                return defaultValue;
            }
            double result;
            try
            {
                // Parses the value's ToString text with double.Parse under the current culture;
                // any failure returns defaultValue.
                result = double.Parse(value.ToString());
                return result;
            }
            catch (Exception ex)
            {
                return defaultValue;
            }

        }

        /// <summary>
        /// 对象转换为字符串格式，当对象为null时返回null
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static String objectToString(Object value)
        {
            if (value == null)
            {
                return null;
            }
            return value.ToString();
        }

        public static int objectToInt(Object value, int defaultValue = 0)
        {
            if (value == null)
            {
                return defaultValue;
            }
            // Delegates to stringToInt, so a non-null object whose text is not an integer also
            // yields defaultValue.
            return stringToInt(value.ToString(), defaultValue);
        }

        public static int stringToInt(string value, int defaultValue)
        {
            int result = defaultValue;
            // Null, empty and whitespace-only input return defaultValue without attempting a
            // parse. Text such as "12.5", or a number outside the int range, reaches int.Parse,
            // throws, and also gives defaultValue.
            if (value == null || "".Equals(value.Trim()))
            {
                return defaultValue;
            }

            try
            {
                result = int.Parse(value);
            }
            catch (Exception ex)
            {
                result = defaultValue;
            }
            return result;
        }

        /// <summary>
        /// "yyyyMMdd"转换为对应的formatStyle
        /// 
        /// </summary>
        /// <param name="dateStr"></param>
        /// <param name="formatStyle"></param>
        /// <returns></returns>
        public static string dateStringToString(string dateStr, string formatStyle)
        {
            string dateString = "";

            if (dateStr == null || dateStr == "")
            {
                return dateString;
            }

            try
            {
                // Convert.ToDateTime parses with the current culture; text it cannot read leaves
                // dateString empty, so callers get "" both for missing and for unparseable dates.
                dateString = Convert.ToDateTime(dateStr).ToString(formatStyle); ;
            }
            catch (Exception ex)
            {
            }
            return dateString;

        }

        /// <summary>
        /// "yyyyMMdd"转换为DateTime格式
        /// </summary>
        /// <param name="dateStr"></param>
        /// <returns></returns>
        public static DateTime dateStringToDate(string dateStr)
        {

            if (dateStr == null || dateStr == "")
            {
                // Missing or unparseable text falls back to DateTime.Now, so callers cannot tell a
                // fallback from a real date.
                return DateTime.Now;
            }

            try
            {
                DateTime result = Convert.ToDateTime(dateStr);
                return result;
            }
            catch (Exception ex)
            {
            }
            return DateTime.Now;

        }

        /// <summary>
        /// 浮点型转整型（可能会有误差）
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static String formatNumber(String value)
        {
            if (value == null || value == "")
            {
                return "";
            }

            string formatValue;
            try
            {
                double number = double.Parse(value);
                // Whole numbers lose their fraction through an int cast; for example, "3.0" gives
                // "3".
                if (number % 1 == 0)
                {
                    formatValue = ((int)number).ToString();
                }
                else
                {
                    // Otherwise trailing zeros are stripped from the text after the single dot, so
                    // "12.500" gives "12.5". Text without exactly one dot is returned unchanged.
                    string[] values = value.Split('.');
                    if (values.Length == 2)
                    {
                        string pureNumber = values[1];
                        while (pureNumber.EndsWith("0"))
                        {
                            pureNumber = pureNumber.Substring(0, pureNumber.Length - 1);
                        }
                        formatValue = values[0] + "." + pureNumber;
                    }
                    else
                    {
                        formatValue = value;
                    }

                }
               

                

            }
            catch (Exception ex)
            {
                // Unparseable input shows a message box and returns an empty string.
                MessageBox.Show("数据转换异常");
                return "";
            }
            return formatValue;
        }

       

        public static void writeInfoToFile(String text, String filePath)
        {
            FileStream fs = null;
            System.Text.Encoding encoding = System.Text.Encoding.UTF8;
            byte[] content = encoding.GetBytes(text + "\n\r");
            try
            {
                // OpenWrite opens or creates the file without truncating it, and moving Position
                // to Length turns the write into an append.
                fs = File.OpenWrite(filePath);
                fs.Position = fs.Length;
                fs.Write(content, 0, content.Length);
            }
            catch (Exception e)
            {
                Console.WriteLine("文件打开失败{0}", e.ToString());
            }
            finally
            {
                // The stream is closed in finally whether or not the write succeeded; failures to
                // open or write are only printed to the console.
                if (fs != null)
                {
                    fs.Close();
                }
            }

            Console.ReadLine();
        }

    }
}
