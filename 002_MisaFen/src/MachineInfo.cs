using System;
using System.Linq;
using System.Net.NetworkInformation;

namespace MisaFen
{
    /// <summary>
    /// 本机注册码与DES加密
    /// </summary>
    public static class MachineInfo
    {
        /// <summary>
        /// 本机的加密注册码（计算机名与第一块网卡的物理地址），存为lhgpsinfo.imei
        /// </summary>
        public static string GetEncryptRegCode()
        {
            string mac = NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                .Select(n => n.GetPhysicalAddress().ToString())
                .Where(a => a.Length > 0).OrderBy(a => a).FirstOrDefault();
            return Evbeza.Usually.Encode(Environment.MachineName + "|" + mac);
        }

        /// <summary>
        /// DES加密，密钥取前8位
        /// </summary>
        public static string EncryptDES(string text, string key)
        {
            return Evbeza.Usually.EncodeByKey(text, key.Substring(0, 8));
        }
    }
}
