using System;
using System.Text;
using System.Web;
using System.Windows.Forms;
using LHModule.Nvideo;
using MisaFen;

namespace ShowVideo
{
    static class Program
    {
        /// <summary>
        /// ShowVideo.exe 终端编号 名称 中心服务地址 [newVideo]：从中心服务取该终端的视频连接并显示
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            if (args.Length < 3)
            {
                MessageBox.Show("参数错误，用法：ShowVideo.exe 终端编号 名称 服务器地址 [newVideo]", "系统提示");
                return;
            }
            bool newFlg = args.Length > 3 && args[3] == "newVideo";
            string url = "http://" + args[2] + "/SolvoriaCenter/servlet/GetVideoLinkList";
            string json = StaticUtil.requestServlet(url, "gpsid=" + HttpUtility.UrlEncode(args[0], Encoding.UTF8) + (newFlg ? "&newVideo=1" : ""));
            if (!json.StartsWith("["))
            {
                MessageBox.Show("获取视频连接信息失败，请检查网络。", "系统提示");
                return;
            }
            Application.Run(newFlg ? new FrmNvideo(args[1], json, true) : new FrmNvideo(args[1], json));
        }
    }
}
