namespace MisaFen
{
    public class LHEnum
    {
        /// <summary>
        /// 终端类型，值与lhgpsinfo.gpsType一致
        /// </summary>
        public enum LHGpsTypeEnum
        {
            PERSON = 0
        }

        /// <summary>
        /// 区划级别，值与StaticUtil.getLevelBydcd一致
        /// </summary>
        public enum LHHeAdcdLevelEnum
        {
            GUO = 0, SHENG, SHI, XIAN, XIANG, CUN, ZU = 6
        }
    }
}
