namespace MisaFen
{
     //客户登录完整信息
    public class LHLoginFull:LHLogin
    { 
        //工程项目编号
        public string projectName { get; set; }
    }
}
