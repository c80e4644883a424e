/*
 * Holds application-wide settings as static fields: project and region codes copied from
 * StaticUtil, table and database names, icon folders under the application base directory, server
 * paths, and a minimum and maximum altitude for each map layer. The layer ranges meet at their
 * edges: town 20000–60000, county 60000–100000, city 100000–1500000. For example, an altitude of
 * 80000 lies inside only the county ranges and the layers that start at zero. initGlobalConstant
 * turns three server paths into full http addresses. getGpsTypeNameByType maps device type codes
 * to display labels.
 */
using System;
using System.Windows.Forms;
using MisaFen;

namespace DALRADEX
{
    public class GlobalConstant
    {
        /// <summary>
        /// Copied once, when the class is first initialized; if StaticUtil.softID is reassigned
        /// later, this field keeps the old value.
        /// </summary>
        public static string ProjectID = StaticUtil.softID;

        /// <summary>
        /// Copied at type initialization in the same way as ProjectID, so it reflects
        /// StaticUtil.ADCD only as it was at that moment.
        /// </summary>
        public static string Adcd = StaticUtil.ADCD;

        public static string HistoryTrackTableName = "gpspath";

        public static string HistoryTrackMutiTableName = "gpsmuti";

        /// <summary>
        /// Built from the application base directory, so the path does not depend on the current
        /// working directory; the relative folder is appended directly to that base directory.
        /// </summary>
        public static string IconPath = AppDomain.CurrentDomain.BaseDirectory + "Resources\\Icons\\";

        public static string locationIconPath = AppDomain.CurrentDomain.BaseDirectory + "sources\\lhsource\\";

        /// <summary>
        /// Relies on IconPath being assigned first, because static initializers run in textual
        /// order; placed above IconPath, it would see null and become just "default.png".
        /// </summary>
        public static string headPictuePath = GlobalConstant.IconPath + "default.png";
        /// <summary>
        /// 最新位置下载和历史轨迹位置下载地址
        /// </summary>
        public static string DownLoadAddress = "/datasynweb/querySLFHGPSPath";

        /// <summary>
        /// 数据库名
        /// </summary>
        public static string DbName = "gpscenterslfh";

        /// <summary>
        /// 上传头像地址
        /// </summary>
        public static string UploadHeadPictureAddress = "/SolvoriaCenter/servlet/UploadFileStream";

        /// <summary>
        /// 访问头像资源地址
        /// </summary>
        public static string AccessHeadPictureAddress = "/SolvoriaCenter/";

        /// <summary>
        /// APP下载地址
        /// </summary>
        public const string AppDownloadAddress = "http://203.0.113.10:8740/GetWeatherInfo/apks/GarrotroFeedbackManager.apk";

        /// <summary>
        /// APP上传下载地址
        /// </summary>
        public const string AppSourceDownloadAddress = "http://203.0.113.10:8740/GetWeatherInfo/apks/GarrotroFeedbackManager.apk";

        /// <summary>
        /// 省边界地图层最小显示级别：整个中国--->无限级别
        /// </summary>
        public static int ynsboundlayerMinActiveAltitude = 0;
        /// <summary>
        /// 省边界地图层最大显示级别：整个中国--->无限级别
        /// </summary>
        public static int ynsboundlayerMaxActiveAltitude = 9999999;

        /// <summary>
        /// 市边界地图层最小显示级别
        /// </summary>
        public static int cityboundlayerMinActiveAltitude = 100000;
        /// <summary>
        /// 市边界地图层最大显示级别
        /// </summary>
        public static int cityboundlayerMaxActiveAltitude = 1500000;

        /// <summary>
        /// 市集结中地图层最小显示级别
        /// </summary>
        public static int citypointlayerMinActiveAltitude = 100000;
        /// <summary>
        /// 市集结中地图层最大显示级别
        /// </summary>
        public static int citypointlayerMaxActiveAltitude = 1500000;

        /// <summary>
        /// 区县边界地图层最小显示级别
        /// </summary>
        public static int countyboundlayerMinActiveAltitude = 60000;
        /// <summary>
        /// 区县边界地图层最大显示级别
        /// </summary>
        public static int countyboundlayerMaxActiveAltitude = 100000;

        /// <summary>
        /// 区县集结地图层最小显示级别
        /// </summary>
        public static int countypointlayerMinActiveAltitude = 60000;
        /// <summary>
        /// 区县集结地图层最大显示级别
        /// </summary>
        public static int countypointlayerMaxActiveAltitude = 100000;

        /// <summary>
        /// 在线人员地图图层最小显示级别
        /// </summary>
        public static int locationlayerMinActiveAltitude = 0;
        /// <summary>
        /// 在线人员地图图层最大显示级别
        /// </summary>
        public static int locationlayerMaxActiveAltitude = 1500000;

        /// <summary>
        /// 历史轨迹地图图层最小显示级别
        /// </summary>
        public static int historytracklayerMinActiveAltitude = 0;
        /// <summary>
        /// 历史轨迹地图图层最大显示级别
        /// </summary>
        public static int historytracklayerMaxActiveAltitude = 9999999;

        /// <summary>
        /// 市在线人数图层最小显示级别
        /// </summary>
        public static int cityonlinepeoplelayerMinActiveAltitude = 100000;
        /// <summary>
        /// 市在线人数图层最大显示级别
        /// </summary>
        public static int cityonlinepeoplelayerMaxActiveAltitude = 1500000;

        /// <summary>
        /// 区县在线人数图层最小显示级别
        /// </summary>
        public static int countyonlinepeoplelayerMinActiveAltitude = 60000;
        /// <summary>
        /// 区县在线人数图层最大显示级别
        /// </summary>
        public static int countyonlinepeoplelayerMaxActiveAltitude = 100000;

        /// <summary>
        /// 乡镇在线人数图层最小显示级别
        /// </summary>
        public static int townonlinepeoplelayerMinActiveAltitude = 20000;
        /// <summary>
        /// 乡镇在线人数图层最大显示级别
        /// </summary>
        public static int townonlinepeoplelayerMaxActiveAltitude = 60000;

        /// <summary>
        /// 轨迹点图层最小显示级别
        /// </summary>
        public static int historytrackpointlayerMinActiveAltitude = 0;
        /// <summary>
        /// 轨迹点图层最大显示级别
        /// </summary>
        public static int historytrackpointlayerMaxActiveAltitude = 9999999;

        /// <summary>
        /// Maps a type code held as a string to its display label, testing the codes "0" through
        /// "7" in turn.
        /// </summary>
        public static string getGpsTypeNameByType(string type)
        {
            // Each comparison is an exact string match with the constant on the left, so a null
            // type does not throw; "3" gives "视频监控", but "03" or " 3" falls through.
            if ("0".Equals(type))
            {
                return "手机";
            }
            else if ("1".Equals(type))
            {
                return "电脑";
            }
            else if ("2".Equals(type))
            {
                return "网络帐号";
            }
            else if ("3".Equals(type))
            {
                return "视频监控";
            }
            else if ("4".Equals(type))
            {
                return "监测站";
            }
            else if ("5".Equals(type))
            {
                return "对讲机";
            }
            else if ("6".Equals(type))
            {
                return "座机";
            }
            else if ("7".Equals(type))
            {
                return "视频会议终端";
            }
            // Any code outside "0"–"7", including null or an empty string, yields an empty label
            // rather than an error.
            return "";
        }

        /// <summary>
        /// 历史轨迹点的最小时间间隔(显示轨迹点时间间隔)
        /// </summary>
        public static int historyTrackPointDistance = 200;

        /// <summary>
        /// Rewrites the three server paths in place, so until it runs they hold only the path part
        /// that begins with a slash.
        /// </summary>
        public static void initGlobalConstant()
        {
            GlobalConstant.DownLoadAddress = "http://" + StaticUtil.lhproject.serverForSearch + GlobalConstant.DownLoadAddress;
            // Upload and access both use the serverForPower host, so head pictures are sent to and
            // read from the same server.
            GlobalConstant.UploadHeadPictureAddress = "http://" + StaticUtil.lhproject.serverForPower + GlobalConstant.UploadHeadPictureAddress;
            GlobalConstant.AccessHeadPictureAddress = "http://" + StaticUtil.lhproject.serverForPower + GlobalConstant.AccessHeadPictureAddress;
        }
    }
}
