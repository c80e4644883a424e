/*
 * Appends time-stamped lines to a per-day text file in a Log folder beside the executable, and
 * also inserts audit rows into the lhlog database table through LHSql. WriteLine lets only one
 * thread of this process write at a time by holding one static mutex. It creates the folder and
 * the day's file when needed, and returns false instead of throwing. SaveLog reads role, device
 * and version details from StaticUtil, looks up a server address with one query and then issues
 * one insert. LHSql in turn calls WriteLine when its own statements fail, so both directions of
 * the call exist.
 */
using System;
using System.IO;
using System.Threading;

namespace MisaFen
{
    public class LHLog
    {
        #region 变量
        /// <summary>
        /// Fixed once, when the class is first used: the start-up path plus \Log, so the log
        /// location follows the install folder, not the current directory.
        /// </summary>
        private static string m_Path = System.Windows.Forms.Application.StartupPath + "\\Log";// 写日志文件的路径
        /// <summary>
        /// Unnamed, so it orders writers only within this process; another process writing the same
        /// file is not held back by it.
        /// </summary>
        private static Mutex m_WriteMutex = new Mutex();
        #endregion

        #region 公共方法

        /// <summary>
        /// 写日志，有缺省级别
        /// </summary>
        /// <param name="dataText">日志内容</param>
        /// <returns></returns>
        public static bool WriteLine(string dataText)
        {            
            // Callers outside the class reach the writer only through this overload, which always
            // passes level 3.
            return WriteLine(dataText, 3);
        }
        #endregion

        #region 私有方法
        /// <summary>
        /// 写日志，分等级
        /// </summary>
        /// <param name="dataText">日志内容</param>
        /// <param name="theLevel">等级</param>
        /// <returns></returns>
        private static bool WriteLine(string dataText, int theLevel)
        {
            // Declared outside the try so that the finally block can close whatever was opened
            // when an exception interrupts the write.
            FileStream fileStream = null;
            StreamWriter sw = null;
            bool result = true;
            // 写日志独占方式

            
            
            m_WriteMutex.WaitOne();
            // WaitOne above blocks until no other thread of this process is writing; the matching
            // ReleaseMutex sits in finally, so a failed write still frees the next caller.
            try
            {
                if (!Directory.Exists(m_Path))
                {
                    Directory.CreateDirectory(m_Path);
                }

                // 检查日期
                string filePath = m_Path + "\\runerror_" + DateTime.Now.ToString("yyyMMdd") + ".log";
                FileStream fs;
                // One file per day: the name is runerror_ plus the current date, so the first
                // write after midnight starts a new file. The file is created and closed here
                // first so that the append below opens a file that already exists.
                if (!File.Exists(filePath))
                {
                    fs = File.Create(filePath);
                    fs.Close();
                }

                // FileShare.None keeps other handles out while the line is written; Append already
                // places the position at the end, where the Seek leaves it.
                fileStream = new FileStream(filePath, FileMode.Append, FileAccess.Write, FileShare.None);
                fileStream.Seek(0, SeekOrigin.End);
                // StreamWriter writes the UTF-8 byte-order mark only when the stream is at
                // position zero, so only a new, empty file gets one.
                sw = new StreamWriter(fileStream, System.Text.Encoding.UTF8);

                // Each line holds the date, the culture's long time pattern, a comma and then the
                // caller's text; a text with line breaks spans several lines in the file.
                string currentTime = DateTime.Now.ToString("yyy-MM-dd ") + System.DateTime.Now.ToString("T");
                // 组织写入内容
                string lineText = currentTime + ", " + dataText;

                sw.WriteLine(lineText);

                // Closing the writer flushes it and also closes the stream under it; nulling both
                // tells the finally block that nothing is left to close.
                if (sw != null)
                {
                    sw.Close();
                    sw = null;
                }

                if (fileStream != null)
                {
                    fileStream.Close();
                    fileStream = null;
                }
            }
            catch (System.Exception)
            {
                // Any failure, such as the file being held by another process or the folder not
                // being creatable, shows only as the false result.
                result = false;
            }
            finally
            {
                // Runs after success and after failure; the inner try swallows errors while
                // closing, so ReleaseMutex below is always reached.
                try
                {
                    if (sw != null)
                    {
                        sw.Close();
                        sw = null;
                    }

                    if (fileStream != null)
                    {
                        fileStream.Close();
                        fileStream = null;
                    }
                }
                catch { }
                m_WriteMutex.ReleaseMutex();
            }

            return result;
        }


        #region 向日志服务器发送日志数据
        // 参数 type: 日志类型，1-程序运行日志 2-报警日志 3-操作日志  
        // 参数 moduleID: 模块ID 
        // 参数 optType: 操作类型（自定义枚举，参考版本号升级功能ChromFrameVersion.cs）
        // 参数 content: 日志的内容
        public static bool SaveLog(int type, int moduleID, int optType, string content)
        {
            // Returns false only when an exception escapes this body, for example from a null role
            // list; the LHSql helpers it calls catch their own database errors.
            try
            {
                // 获取登录人的角色
                string username = StaticUtil.lhgpsPowner.roleList;

                // With a leading '|', the first non-empty segment is used: "|admin|user|" splits
                // into "", "admin", "user", "" and yields "admin". A list without a leading '|' is
                // used whole.
                if (username.StartsWith("|"))
                {
                    string[] rolelist = username.Split('|');

                    foreach (string subrole in rolelist)
                    {
                        if (subrole == null || subrole.Length == 0)
                        {
                            continue;
                        }

                        username = subrole;
                        break;
                    }
                }

                

                string remotecustomerLhServerIP = ""; 
                string sql = "select ip from lhserverip where name='local'"; 

                // No matching row, SQL NULL or a failed query all leave the address empty:
                // GetSingleValue returns null on failure, and DBNull converts to "".
                object tempIP = LHSql.GetSingleValue(sql);
                if (tempIP != null && tempIP.ToString().Length > 0)
                {
                    remotecustomerLhServerIP = tempIP.ToString();
                }

                //记录日志     
                sql="insert into lhlog(gpsID,tm,latitude,longitude,status,multiType,relativePath,multiPath,multiTitle,multiRemark,outBorderFlg,locationStatus,usesatellite,visiblesatellite,snr,acc,upLoadstatus,adcd,roleID,writetm,workFor,remark,battery,netState,phoneState,gpstype,ver,sysID,filePath,owner,ownerPhone) values('"
                + LHSql.EscapeValue(Convert.ToString(StaticUtil.lhgpsInfo.gpsId)) + "','"
                + StaticUtil.getCurrentDate2() + "','"
                + 0 + "','"
                + 0 + "','"
                + 0 + "','"
                + 9 + "','"
                + "" + "','"
                + moduleID + "','"
                +optType + "','"
                +LHSql.EscapeValue(content) + "','"
                +0 + "','"
                +type + "','"
                +0 + "','"
                +0 + "','"
                +0 + "','"
                +0 + "','"
                +0 + "','"
                + LHSql.EscapeValue(Convert.ToString(StaticUtil.ADCD)) + "','"
                + LHSql.EscapeValue(username) + "','"
                + StaticUtil.getCurrentDate2() + "','"
                + LHSql.EscapeValue(remotecustomerLhServerIP) + "','"
                + "" + "','"
                + "" + "','" 
                + "" + "','"
                + "" + "','"
                +LHSql.EscapeValue(Convert.ToString(StaticUtil.lhgpsInfo.gpsType))+ "','"
                + LHSql.EscapeValue(Convert.ToString(StaticUtil.currentVersion)) + "','"
                +LHSql.EscapeValue(Convert.ToString(StaticUtil.softID)) + "','"            
                + "" + "','"
                + LHSql.EscapeValue(Convert.ToString(StaticUtil.lhgpsInfo.owner)) + "','"
                + LHSql.EscapeValue(Convert.ToString(StaticUtil.lhgpsInfo.ownerPhone)) + "')";
          
                // In the row above, moduleID goes to multiPath, optType to multiTitle, content to
                // multiRemark, type to locationStatus and the looked-up address to workFor. Both
                // tm and writetm take getCurrentDate2, multiType is fixed at 9, and most other
                // columns get 0 or ''. Every value is a quoted string; only the text values pass
                // through EscapeValue.
                LHSql.ExecuteNoneResult(sql);

                // Reached even when the insert failed, since ExecuteNoneResult reports failure as
                // -1 and does not throw.
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
            
        }
        #endregion

        #endregion
    }
}
