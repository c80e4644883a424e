 

//一体化设备信息（gps设备）
namespace MisaFen
{
    /// <summary>
    /// 一体化设备类型  数据字典DT007  gpsType
    /// </summary>
    public class LHGpsInfo
    {
        //gps编号
        public string gpsId { get; set; }

        //设备识别码
        public string imei { get; set; }

        //MAC
        public string mac { get; set; }

        //gps设备类型
        public string gpsType { get; set; }

        //一体化设备名称
        public string name { get; set; }

        //使用者姓名
        public string owner { get; set; }

        //使用者电话
        public string ownerPhone { get; set; }

        //使用者头像路径
        public string headPic { get; set; }

        //设备(经纬度)位置
        public string position { get; set; }

        //所属行政区划
        public string adcd { get; set; }

        //所属单位填报单位
        public string unit { get; set; }

        //纬度
        public string lat { get; set; }

        //经度
        public string lon { get; set; }

        //高程
        public string height { get; set; }

        //标签
        public string tag { get; set; }

        //设备照片
        public string headImg { get; set; }

        //gps设备状态   01正常 02停用 03未启用 04损坏 05报废
        public string status { get; set; }

        //备注
        public string remark { get; set; }


        //客户通讯号
        public string gpsphon { get; set; }

        //断连保持(心跳包)百保时间
        public string alongBss { get; set; }

        //设备注册时间
        public string regtm { get; set; }

        //人员性别
        public string sex { get; set; }

        //人员身份证号码
        public string idnumber { get; set; }

        //出生年月
        public string birthday { get; set; }

        //最后修改人
        public string modifyUserId { get; set; }

        //最后修改人姓名
        public string modifyUserName { get; set; }

        //最后修改人修改时间
        public string modifytm { get; set; }
        //客户端登录时间
        public string whcd { get; set; }
        //政治面貌 数据字典DT011
        public string zzmm { get; set; }
        //民族 数据字典 DT015
        public string mz { get; set; }
        //籍贯
        public string jg { get; set; }
        //地址
        public string dz { get; set; }
        //职称 数据字典DT012
        public string zc { get; set; }
        //婚姻状况 数据字典 DT013
        public string hyzk { get; set; }
        //手机号
        public string phoneNo { get; set; }
        //邮箱
        public string email { get; set; }
        //微信
        public string wx { get; set; }
        //qq
        public string qq { get; set; }
        //预留字段 s1
        public string s1 { get; set; }
        //预留字段 s2
        public string s2 { get; set; }
        //预留字段 s3
        public string s3 { get; set; }
        //预留字段 s4
        public string s4 { get; set; }
        //预留字段 s5
        public string s5 { get; set; }
        //预留字段 s6
        public string s6 { get; set; }
        //预留字段 s7
        public string s7 { get; set; }
        //预留字段 s8
        public string s8 { get; set; }
        //预留字段 s9
        public string s9 { get; set; }
        //预留字段 s10
        public string s10 { get; set; }



        
    }
}
