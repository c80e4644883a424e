/*
 * Computes the great-circle distance in meters between two latitude/longitude points with the
 * haversine formula on a sphere of radius EARTH_RADIUS. CalcTwoPointDistance takes its inputs in
 * degrees and converts them with the radian helper before calling HaverSin, and the helpers are
 * public so they can be used on their own.
 */
using System;

namespace LHModule1
{
    public class CalcLonLat
    {

        /// <summary>
        /// Sphere radius in meters; the result of CalcTwoPointDistance scales linearly with it.
        /// </summary>
        private static double EARTH_RADIUS = 6378137;

        //根据经纬度，计算两点距离  实际地表距离
        //@param lat1 位置1纬度
        //@param lon1 位置1经度
        //@param lat2 位置2纬度
        //@param lon2 位置2经度
        //@return
        public static double CalcTwoPointDistance(double lat1, double lon1, double lat2, double lon2)
        {
            //（1）数据准备：将两个坐标先均换算成弧度：

            lat1 = ConvertDegreesToRadians(lat1);
            lon1 = ConvertDegreesToRadians(lon1);
            lat2 = ConvertDegreesToRadians(lat2);
            lon2 = ConvertDegreesToRadians(lon2);

            //（2）根据半正矢公式可以推导得到：

            //（第一步）首先求出经度差绝对值，纬度差绝对值

            double delta_lon = Math.Abs(lon1 - lon2);
            // Worked example: from (lat 0, lon 0) to (lat 0, lon 1), x = 0 + 1 × 1 ×
            // HaverSin(0.017453) ≈ 7.615e-5, its square root is ≈ 0.0087266, and the distance is ≈
            // 2 × 6378137 × 0.0087266 ≈ 111319 m.
            double delta_lat = Math.Abs(lat1 - lat2);

            //（第二步）根据haversine ( θ ) = sin2( θ/2 )

            //haverSin(3-2)是x的函数

            double x = HaverSin(delta_lat) + Math.Cos(lat1) * Math.Cos(lat2) * HaverSin(delta_lon);
            // 地球半径
            double distanceMeter = 2 * EARTH_RADIUS * Math.Asin(Math.Sqrt(x));//米

            //m  ：即单位为米

            return distanceMeter;

        }
        /// <summary>
        /// Returns sin²(θ/2); for example, θ = 0.017453 rad (1°) gives ≈ 7.615e-5.
        /// </summary>
        public static double HaverSin(double theta)
        {
            double v = Math.Sin(theta / 2);
            return v * v;
        }

        public static double ConvertDegreesToRadians(double degrees)
        {
            double radians = degrees * Math.PI / 180;
            return (radians);
        }



        public static double ConvertRadiansToDegrees(double radian)
        {
            return radian * 180.0 / Math.PI;

        }

    }
}
