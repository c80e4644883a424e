/*
 * Holds module-wide settings as static fields: service addresses, database and table names, the
 * icon folder, ids read from StaticUtil, and altitude ranges in meters for the map layers. The ids
 * are copied once, when the type is first initialized, so later changes in StaticUtil are not seen
 * here.
 */
using System;

namespace LHModule1
{
    public class GlobalConstant
    {
        public const string AppDownloadAddress = "http://203.0.113.10:8740/GetWeatherInfo/apks/FeedbackManager.apk";

        public const string AppSourceDownloadAddress = "http://203.0.113.10:8740/GetWeatherInfo/apks/FeedbackManager.apk";

        public static string ProjectID = MisaFen.StaticUtil.softID;

        public static string Adcd = MisaFen.StaticUtil.ADCD;

        public static string HistoryTrackTableName = "gpspath";

        public static string IconPath = AppDomain.CurrentDomain.BaseDirectory + "Resources\\Icons\\";

        /// <summary>
        /// Holds only a path until initGlobalConstant prefixes it with the scheme and the search
        /// server host.
        /// </summary>
        public static string DownLoadAddress = "/datasynweb/querySLFHGPSPath";

        public static string DbName = "gpscenterslfh";



        /** 各个图层的显示范围，单位米     */
        public static int ynsboundlayerMinActiveAltitude = 0;
        public static int ynsboundlayerMaxActiveAltitude = 9999999;

        /// <summary>
        /// The town, county and city bands meet end to end: 20000–60000, 60000–100000 and
        /// 100000–1500000.
        /// </summary>
        public static int cityboundlayerMinActiveAltitude = 100000;
        public static int cityboundlayerMaxActiveAltitude = 1500000;

        public static int citypointlayerMinActiveAltitude = 100000;
        public static int citypointlayerMaxActiveAltitude = 1500000;

        public static int countyboundlayerMinActiveAltitude = 60000;
        public static int countyboundlayerMaxActiveAltitude = 100000;

        public static int countypointlayerMinActiveAltitude = 60000;
        public static int countypointlayerMaxActiveAltitude = 100000;

        public static int locationlayerMinActiveAltitude = 0;
        public static int locationlayerMaxActiveAltitude = 1500000;

        public static int historytracklayerMinActiveAltitude = 0;
        public static int historytracklayerMaxActiveAltitude = 9999999;

        public static int cityonlinepeoplelayerMinActiveAltitude = 100000;
        public static int cityonlinepeoplelayerMaxActiveAltitude = 1500000;

        public static int countyonlinepeoplelayerMinActiveAltitude = 60000;
        public static int countyonlinepeoplelayerMaxActiveAltitude = 100000;

        public static int townonlinepeoplelayerMinActiveAltitude = 20000;
        public static int townonlinepeoplelayerMaxActiveAltitude = 60000;

        public static int historytrackpointlayerMinActiveAltitude = 0;
        public static int historytrackpointlayerMaxActiveAltitude = 9999999; //移动端临时值

        public static int historyTrackPointDistance = 200;
        /** 各个图层的显示范围，单位米     */

         public static void initGlobalConstant(){
            GlobalConstant.DownLoadAddress = "http://" + MisaFen.StaticUtil.lhproject.serverForSearch+GlobalConstant.DownLoadAddress;
        }
    }
}
