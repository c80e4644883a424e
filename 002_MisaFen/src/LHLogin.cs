 



namespace MisaFen
{
    /// <summary>
    /// 客户登录地址
    /// </summary>
    public class LHLogin
    {
        //一体化工程项目ID 
        public string projectId { get; set; }
        //一体化工程项目访问外网地址
        public string projectLink { get; set; }
        //一体化工程项目登录URL
        public string loginUrl { get; set; }
        //客户端类型
        public string loginType { get; set; }
        //请求方式为post 还是get
        public string requestMethod { get; set; }
        //最后一次修改人
        public string modifyUserId { get; set; }
        //最后一次修改人姓名
        public string modifyUserName { get; set; }
        //最后一次修改人时间
        public string modifytm { get; set; }

    }
}
