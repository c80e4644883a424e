 


namespace MisaFen
{
    /// <summary>
    /// 一体化设备所属关系
    /// </summary>
    public class LHUserTree
    {
        //一体化设备可能进行授与给用户其它组的所属关系（子组拥有父组的设备其本身没有所属关系，除非是转让给他人，专也赋于他人拥有其父组的位授权）
        public LhusertreeId id { get; set; }
        /// <summary>
        /// sort is held as text, so ordering it as a string puts "10" before "9"; numbers of
        /// different length sort numerically only when padded, as "09" and "10".
        /// </summary>
        public string sort { get; set; }
        /// <summary>
        /// delFlg is a string with no allowed values defined in this type, so any check against it
        /// compares exact text, including case and spacing.
        /// </summary>
        public string delFlg { get; set; }//删除标识

        /// <summary>
        /// The three modify fields match those of LHGroup and LHGpsInfo by name and are all
        /// strings; modifytm is never parsed here, so its time format is whatever the writer
        /// stores.
        /// </summary>
        public string modifyUserId { get; set; }
        public string modifyUserName { get; set; }
        public string modifytm { get; set; }//更改时间
    }

    /// <summary>
    /// 用户组
    /// </summary>
    public class LHGroup
    {
        //一体化设备隶属关系标识（是否隶属）组ID  为Group组的Id
        public string groupId { get; set; }
        //父组ID
        public string parentId { get; set; }
        //父组Adcd  多级区划
        public string parentAdcd { get; set; }
        //组名称
        public string name { get; set; }
        //类型  有 部门=1  集体 = 2    数据字典 DT006 
        public string type { get; set; }
        //排序
        public string sort { get; set; }
        //adcd   行政区划（各地行政区划）
        public string adcd { get; set; }
        //工程项目类型
        public string projectType { get; set; }
        //备注
        public string remark { get; set; }
        //删除标志
        public string delFlg { get; set; }
        //最后修改人
        public string modifyUserId { get; set; }
        //最后修改人姓名
        public string modifyUserName { get; set; }
        //最后修改时间
        public string modifytm { get; set; }
        //部门主管组织机构代码
        public string unitCode { get; set; }
        //工程编号
        public string pmid { get; set; }
        //预留字段1
        public string s1 { get; set; }
        //预留字段2
        public string s2 { get; set; }
        //预留字段3
        public string s3 { get; set; }
        //预留字段4
        public string s4 { get; set; }
        //预留字段5
        public string s5 { get; set; }
        //预留字段6
        public string s6 { get; set; }
        //预留字段7
        public string s7 { get; set; }
        //预留字段8
        public string s8 { get; set; }
        //预留字段9
        public string s9 { get; set; }
        //预留字段10
        public string s10 { get; set; }


     

    }


    /// <summary>
    /// 用户组和终端
    /// </summary>
    public class LhusertreeId
    {
        //一体化设备隶属关系标识（是否隶属）终端ID  为一体化设备gpsid
        public string adcd { get; set; }
        //一体化设备隶属关系标识（是否隶属）组ID
        public string groupId { get; set; }
        //一体化设备隶属关系标识（是否隶属）父组ID = Group组的Id  如果隶属则为@“root” ，如果不是则为真正的父组Id
        public string parentId { get; set; }
        //一体化设备可能赋与给组各的是哪个部门（区划）adcd
        public string setAdcd { get; set; }
        //一体化工程Id
        public string projectId { get; set; }
        //字典项值
        public string dictValue { get; set; }
        

    }
}
