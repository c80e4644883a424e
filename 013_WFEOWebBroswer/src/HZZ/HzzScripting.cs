/*
 * Builds JSON lists of river/lake responsible people and of river/lake groups for an area code or
 * group id. People come from SoldeTec.getGpsListByCodeAndSoftID, and groups come from the tree
 * lookups getLhAdcdTreeSub and getLhAdcdTreeSubInstance. Results go into private shaping classes
 * and are returned through JsonConvert.SerializeObject, so an empty result list gives "[]".
 * getHeZhangList and getSubHeZhangList both use getHeZhangInstanceList, which attaches each
 * person's responsible group, upper-level names and contacts. getHeHuList walks the group tree
 * recursively through getHehuOnwerListByGroup, filling one owner slot per level, and may first
 * jump to a group found by unitCode in the lhgroup table.
 */
using MisaFen;
using MisaFen.entobj;

using Newtonsoft.Json;

using System;
using System.Collections.Generic;
using System.Data;

using static MisaFen.LHEnum;

namespace WFEOWebBroswer.HZZ
{
    public class HzzScripting : DefaultWBObjectForScripting
    {
        /// <summary>
        /// Person record extended with the responsibility details that getHeZhangInstanceList adds.
        /// The contact fields hold several values joined with 、 when a group has more than one
        /// contact. roleName is either copied from the person's first role or set to the literal
        /// 河长.
        /// </summary>
        class hezhangClass : LHGpsInfoAndPower
        {
            /// <summary>
            /// 责任河段名称
            /// </summary>
            public string zerenHuku { get; set; }
            /// <summary>
            /// 责任河段Id
            /// </summary>
            public string zerenHukuId { get; set; }
            /// <summary>
            /// 上级河长姓名
            /// </summary>
            public string parentHezhang { get; set; }
            /// <summary>
            /// 联系部门
            /// </summary>
            public string linkDepart { get; set; }
            /// <summary>
            /// 联系人
            /// </summary>
            public string linkman { get; set; }
            /// <summary>
            /// 联系人id
            /// </summary>
            public string linkmanId { get; set; }
            /// <summary>
            /// 联系人手机号
            /// </summary>
            public string linkmanPhone { get; set; }
            /// <summary>
            /// 巡河人员角色
            /// </summary>
            public string roleName { get; set; }
        }

        /// <summary>
        /// Group row copied from an LHGroup, with the people found under filter "230" and under
        /// filter "253" for that group, plus optional GIS data. It is built only by
        /// getHeHuListSingle.
        /// </summary>
        class hehuClass : LHGroup
        {
            /// <summary>
            /// Holds whatever list the lookup returned, assigned as is, with no null check, so it
            /// can serialize as null.
            /// </summary>
            public List<LHGpsInfoAndPower> hezhangList { get; set; }
            public List<LHGpsInfoAndPower> lianxirenList { get; set; }
            /// <summary>
            /// Stays null unless pmid is non-blank and StaticUtil.ilhgisInterface is set; otherwise
            /// it holds the result of getInstanceByPmid.
            /// </summary>
            public object gisData { get; set; }
        }
        /// <summary>
        /// One output row of getHeHuList: a group's fields plus one responsible person per level
        /// slot. getHehuOnwerListByGroup fills the slots from the starting level downward. Each
        /// slot takes only the first person found at that level, and levels it never reaches stay
        /// null.
        /// </summary>
        class hehuOwnerClass : LHGroup
        {
            /// <summary>
            /// 国级责任人
            /// </summary>
            public LHGpsInfoAndPower guoHz{ get; set; }
            /// <summary>
            /// 省级责任人
            /// </summary>
            public LHGpsInfoAndPower shenHz { get; set; }
            /// <summary>
            /// 市级责任人
            /// </summary>
            public LHGpsInfoAndPower zhouHz { get; set; }
            /// <summary>
            /// 县级责任人
            /// </summary>
            public LHGpsInfoAndPower xianHz { get; set; }
            /// <summary>
            /// 乡级责任人
            /// </summary>
            public LHGpsInfoAndPower xiangHz { get; set; }
            /// <summary>
            /// 村级责任人
            /// </summary>
            public LHGpsInfoAndPower cunHz { get; set; }
            /// <summary>
            /// 组级责任人
            /// </summary>
            public LHGpsInfoAndPower zuHz { get; set; }
        }

        /// <summary>
        /// 取某个地区及子孙地区的河长列表【key:groupId 或 adcd】
        /// </summary>
        /// <param name="adcdOrGroupId">groupId 或 adcd</param>
        public string getHeZhangList(string adcdOrGroupId)
        {
            // A blank key falls back to StaticUtil.ADCD, so callers can pass an empty string to
            // get the configured area.
            if (string.IsNullOrWhiteSpace(adcdOrGroupId))
            {
                adcdOrGroupId = StaticUtil.ADCD;
            }
            System.Collections.Generic.List<hezhangClass> hezhangList = new List<hezhangClass>();
            // First pass: people matching filter "228,229" under the key. Each row takes its role
            // name from the person's first roleListInstance entry and carries no responsible-group
            // or contact details.
            List<LHGpsInfoAndPower> hezhangPersonList = SoldeTec.getGpsListByCodeAndSoftID(StaticUtil.softID,adcdOrGroupId, (int)LHGpsTypeEnum.PERSON, "228,229",0);
            if (hezhangPersonList != null && hezhangPersonList.Count > 0)
            {
                foreach (LHGpsInfoAndPower hezhangpowergps in hezhangPersonList)
                {
                    hezhangClass hezhang = getHezhangValueFromGps(hezhangpowergps);
                    hezhang.roleName = hezhangpowergps.roleListInstance[0].roleName;
                    hezhangList.Add(hezhang);
                }
            }
            // Second pass appends the filter-"230" rows after the first-pass rows in order.
            // Nothing merges a person who appears in both passes.
            List<hezhangClass> hzList = getHeZhangInstanceList(adcdOrGroupId);
            if (hzList!=null && hzList.Count>0)
            {
                foreach (var item in hzList)
                { 
                    hezhangList.Add(item);
                }
            }
            return JsonConvert.SerializeObject(hezhangList);
        }
        /// <summary>
        /// 取下级行政区划河湖河长 -- 一般用于县级及以上
        /// </summary>
        public string getSubHeZhangList(string groupId)
        {
            // Unlike the other public methods, groupId is passed on even when blank. The child
            // tree comes back as JSON text and is deserialized so that each item's id can serve as
            // the key for getHeZhangInstanceList.
            string result = getLhAdcdTreeSub(groupId, "",
                "00011", "",StaticUtil.softID,
                "", "6", "", "", "");
            List<LHTreeObj> groupList = Newtonsoft.Json.JsonConvert.DeserializeObject<List<LHTreeObj>>(result);
            List<hezhangClass> hzList = new List<hezhangClass>();
            foreach (LHTreeObj item in groupList)
            {
                string adcd = item.id;
                // The per-child lists are concatenated in tree order into one flat list.
                List<hezhangClass> hezhangList = getHeZhangInstanceList(adcd);
                if (hezhangList != null && hezhangList.Count>0)
                {
                    foreach (var ll in hezhangList)
                    {
                        hzList.Add(ll);
                    }
                }
            }
            return JsonConvert.SerializeObject(hzList);
        }

        /// <summary>
        /// 获取指定地区的一个河湖，如果一个地区有多条河湖，需要单独获取
        /// </summary>
        public string getHeHuListSingle(string adcd)
        {
            if (string.IsNullOrWhiteSpace(adcd))
            {
                adcd = StaticUtil.ADCD;
            }
            System.Collections.Generic.List<hehuClass> hehuList = new List<hehuClass>();
            // One row is produced per tree entry whose tag is an LHGroup; other entries are
            // skipped.
            List<LHTreeObj> hetree = getLhAdcdTreeSubInstance(adcd, "00011","", "", StaticUtil.softID ,"", "6", "", "",
                        "0","0");
            if (hetree != null && hetree.Count > 0)
            {
                foreach (LHTreeObj heobj in hetree)
                {
                    hehuClass h = new hehuClass();
                    LHGroup g = heobj.tag as LHGroup;
                    if (g != null)
                    {
                        // Field-by-field copy of the group. Any LHGroup member not assigned here
                        // keeps the new object's initial value.
                        h.adcd = g.adcd;
                        h.groupId = g.groupId;
                        h.name = g.name;
                        h.parentId = g.parentId;
                        h.s1 = g.s1;
                        h.s2 = g.s2;
                        h.s3 = g.s3;
                        h.s4 = g.s4;
                        h.s5 = g.s5;
                        h.s6 = g.s6;
                        h.s7 = g.s7;
                        h.s8 = g.s8;
                        h.s9 = g.s9;
                        h.s10 = g.s10;
                        h.type = g.type;
                        h.unitCode = g.unitCode;
                        h.pmid = g.pmid;
                        // Both people lookups use the group's own groupId, not the key passed in.
                        List<LHGpsInfoAndPower> hzList = SoldeTec.getGpsListByCodeAndSoftID(StaticUtil.softID, h.groupId, (int)LHGpsTypeEnum.PERSON, "230",0);
                        h.hezhangList = hzList;
                        List<LHGpsInfoAndPower> lxrList = SoldeTec.getGpsListByCodeAndSoftID(StaticUtil.softID, h.groupId, (int)LHGpsTypeEnum.PERSON, "253", 0);
                        h.lianxirenList = lxrList;
                        if (!string.IsNullOrWhiteSpace(h.pmid))
                        {
                            if (StaticUtil.ilhgisInterface != null)
                            {
                                var gisData = StaticUtil.ilhgisInterface.getInstanceByPmid(h.pmid);
                                h.gisData = gisData;
                            }
                        }
                        hehuList.Add(h);
                    }
                }
            }
            return JsonConvert.SerializeObject(hehuList);
        }

        /// <summary>
        /// 前端获取河湖列表 -- 包括责任人信息
        /// </summary>
        public string getHeHuList(string adcd)
        {
            if (string.IsNullOrWhiteSpace(adcd))
            {
                adcd = StaticUtil.ADCD;
            }
            System.Collections.Generic.List<hehuOwnerClass> hehuownerList = new List<hehuOwnerClass>();
            // Entries come back in tree order; each LHGroup entry becomes a row and may split into
            // more rows during the owner walk.
            List<LHTreeObj> hetree = getLhAdcdTreeSubInstance(adcd, "00011", "", "", StaticUtil.softID, "", "6", "", "", "", "0");
            if (hetree!=null && hetree.Count>0)
            {
                foreach(LHTreeObj te in hetree)
                {
                    hehuOwnerClass hehu = new hehuOwnerClass();
                    LHGroup g = te.tag as LHGroup;
                    if (g!=null)
                    {
                        hehu.adcd = g.adcd;
                        hehu.groupId = g.groupId;
                        hehu.name = g.name;
                        hehu.parentId = g.parentId;
                        hehu.s1 = g.s1;
                        hehu.s2 = g.s2;
                        hehu.s3 = g.s3;
                        hehu.s4 = g.s4;
                        hehu.s5 = g.s5;
                        hehu.s6 = g.s6;
                        hehu.s7 = g.s7;
                        hehu.s8 = g.s8;
                        hehu.s9 = g.s9;
                        hehu.s10 = g.s10;
                        hehu.type = g.type;
                        hehu.unitCode = g.unitCode;
                        // The row is added before its owners are filled. The walk below changes
                        // this same object and may append further rows after it, so a split-off
                        // row always follows the row it came from.
                        hehuownerList.Add(hehu);
                        
                        // Without a unitCode, the walk starts from this group at the level derived
                        // from its own adcd. With one, getHehuOnwerListByUnitCode resolves a
                        // different starting group but still fills this same row.
                        if (string.IsNullOrWhiteSpace(g.unitCode))
                        {
                            string level = hehu.adcd;
                            int lev = Convert.ToInt32(StaticUtil.getLevelBydcd(level));
                            getHehuOnwerListByGroup(g, hehu, lev, hehuownerList);
                        }
                        else
                        {
                            getHehuOnwerListByUnitCode(g.unitCode, hehu, hehuownerList);
                        }
                        
                        
                    }
                    
                }
                
            }
            return JsonConvert.SerializeObject(hehuownerList);
        }
        /// <summary>
        /// Resolves a unitCode to a starting group and walks owners from there into the given row.
        /// With no matching row it returns at once, and the row keeps its null owner slots.
        /// </summary>
        void getHehuOnwerListByUnitCode(string unitCode,hehuOwnerClass hehu,List<hehuOwnerClass> hehuownerList)
        {
            // Single quotes are doubled before the value goes into the SQL text, so O'B becomes
            // 'O''B'. A null unitCode becomes an empty string.
            string sql = "select * from lhgroup where unitCode='"+(unitCode ?? "").Replace("'", "''")+"'";
            // Keeps only groups that have an lhalias entry with adcd '-1', projectId equal to
            // StaticUtil.softID and delFlg '0', ordered by the group's adcd.
            sql= "select * from ( "+sql+" ) lhgroup inner join lhalias on lhalias.adcd='-1' and lhalias.groupId=lhgroup.groupId and lhalias.projectId='"+(StaticUtil.softID ?? "").Replace("'", "''")+"' and lhalias.delFlg='0' order by lhgroup.adcd";
            DataTable dt = LHSql.GetDataTable(sql);
            if (dt==null || dt.Rows.Count==0)
            {
                return;
            }
            LHGroup gg = new LHGroup();
            // Only the first row, the lowest adcd in the query's ordering, is used; further
            // matches are ignored.
            MisaFen.StaticUtil.instanceObjFromRow(gg, dt.Rows[0]);
            string level = gg.adcd;
            // The starting level comes from the matched group's adcd, not from the row being
            // filled.
            int lev = Convert.ToInt32(StaticUtil.getLevelBydcd(level));
            getHehuOnwerListByGroup(gg, hehu, lev, hehuownerList);


        }
        /// <summary>
        /// 取河湖责任人列表
        /// </summary>
        void getHehuOnwerListByGroup(LHGroup lhgroup, hehuOwnerClass hehu,int level,List<hehuOwnerClass> hehuownerList)
        {
            // Recursion stops once the level passes ZU, the last slot checked below, which bounds
            // the depth of the walk.
            if (level > ((int)LHHeAdcdLevelEnum.ZU))
            {
                return;
            }
            // Only the first person returned for filter "230" fills the slot for this level. A
            // level that matches none of the seven enum values fills nothing, but the walk still
            // goes on to the children.
            List<LHGpsInfoAndPower> hzList = SoldeTec.getGpsListByCodeAndSoftID(StaticUtil.softID, lhgroup.groupId, (int)LHGpsTypeEnum.PERSON, "230",0);
            if (hzList != null && hzList.Count > 0)
            {
                if (level==((int)LHHeAdcdLevelEnum.GUO))
                {
                    hehu.guoHz = hzList[0];
                }
                else if (level == ((int)LHHeAdcdLevelEnum.SHENG))
                {
                    hehu.shenHz = hzList[0];
                }
                else if (level == ((int)LHHeAdcdLevelEnum.SHI))
                {
                    hehu.zhouHz = hzList[0];
                }
                else if (level == ((int)LHHeAdcdLevelEnum.XIAN))
                {
                    hehu.xianHz = hzList[0];
                }
                else if (level == ((int)LHHeAdcdLevelEnum.XIANG))
                {
                    hehu.xiangHz = hzList[0];
                }
                else if (level == ((int)LHHeAdcdLevelEnum.CUN))
                {
                    hehu.cunHz = hzList[0];
                }
                else if (level == ((int)LHHeAdcdLevelEnum.ZU))
                {
                    hehu.zuHz = hzList[0];
                }
               
            }

            // The children of this group are fetched next, and the level is incremented once for
            // all of them.
            List<LHTreeObj> subList = getLhAdcdTreeSubInstance(lhgroup.groupId, "","00011", "",StaticUtil.softID ,"", "6", "", "", "",
              "0");
            level++;
            if (subList!=null && subList.Count>0)
            {
               
                // The first child continues the current row, so one row follows a single path down
                // the tree. Each other child starts a new row, which is appended at once and
                // filled only from its own level downward, so its higher slots stay null. Example:
                // a group at XIAN with children A, B and C puts A's owners into the current row's
                // XIANG slot, and adds two new rows for B and C. A child whose tag is not an
                // LHGroup is skipped, and so is everything below it.
                for (int iii=0;iii<subList.Count;iii++)
                {
                    LHTreeObj item = subList[iii];
                    if (iii==0)
                    {
                        LHGroup grp = item.tag as LHGroup;
                        if (grp!=null)
                        {
                            getHehuOnwerListByGroup(grp, hehu, level, hehuownerList);
                        }
                    }
                    else
                    {
                        hehuOwnerClass hehu1 = new hehuOwnerClass();
                        LHGroup g = item.tag as LHGroup;
                        if (g != null)
                        {
                            hehu1.adcd = g.adcd;
                            hehu1.groupId = g.groupId;
                            hehu1.name = g.name;
                            hehu1.parentId = g.parentId;
                            hehu1.s1 = g.s1;
                            hehu1.s2 = g.s2;
                            hehu1.s3 = g.s3;
                            hehu1.s4 = g.s4;
                            hehu1.s5 = g.s5;
                            hehu1.s6 = g.s6;
                            hehu1.s7 = g.s7;
                            hehu1.s8 = g.s8;
                            hehu1.s9 = g.s9;
                            hehu1.s10 = g.s10;
                            hehu1.type = g.type;
                            hehu1.unitCode = g.unitCode;
                            hehuownerList.Add(hehu1);
                            getHehuOnwerListByGroup(g, hehu1, level, hehuownerList);

                        }
                    }
                    
                }
                
            }
            
        }
        /// <summary>
        /// 根据地区获取河长列表
        /// </summary>
        List<hezhangClass> getHeZhangInstanceList(string adcdOrGroupId)
        {
            // Called from getSubHeZhangList with tree ids that may be blank; the default here
            // covers that case.
            if (string.IsNullOrWhiteSpace(adcdOrGroupId))
            {
                adcdOrGroupId = StaticUtil.ADCD;
            }
            List<hezhangClass> hezhangList = new List<hezhangClass>();
            
            // Returns an empty list, never null, when no people match.
            List<LHGpsInfoAndPower> hezhangAllPersonList = SoldeTec.getGpsListByCodeAndSoftID(StaticUtil.softID, adcdOrGroupId, (int)LHGpsTypeEnum.PERSON, "230", 0);
            if (hezhangAllPersonList == null || hezhangAllPersonList.Count == 0)
            {
                return hezhangList;
            }
            foreach (var hezhangpowergps in hezhangAllPersonList)
            {
                bool hasHuku = false;
                if (hezhangpowergps.groupListInstance != null && hezhangpowergps.groupListInstance.Count > 0)
                {
                    foreach (var huku in hezhangpowergps.groupListInstance)
                    {
                        // Only groups of type "3" or "4" can produce responsibility rows. A person
                        // with none of these, or none that pass the key rule below, falls through
                        // to one plain row.
                        if (huku.type.Equals("3") || huku.type.Equals("4"))
                        {
                            // A key exactly 15 characters long accepts every qualifying group of
                            // the person, so one person can give several rows, one per group. Any
                            // other key accepts only the group whose groupId equals it.
                            if (adcdOrGroupId.Length == 15 ||adcdOrGroupId.Equals(huku.groupId))
                            {
                                hasHuku = true;
                                hezhangClass hezhang = getHezhangValueFromGps(hezhangpowergps);
                                
                                hezhang.zerenHuku = huku.name;
                                hezhang.zerenHukuId = huku.groupId;
                                string parentHezhang = "";
                                // Parent names are looked up only when parentId is non-blank, is
                                // not 15 characters long and parses to a positive integer.
                                if (!string.IsNullOrWhiteSpace(huku.parentId) && huku.parentId.Length!=15 && Convert.ToInt32(huku.parentId) > 0)
                                {
                                    List<LHGpsInfoAndPower> parentHList = SoldeTec.getGpsListByCodeAndSoftID(StaticUtil.softID, huku.parentId, (int)LHGpsTypeEnum.PERSON, "230", 0);
                                    if (parentHList != null && parentHList.Count > 0)
                                    {
                                        foreach (var phz in parentHList)
                                        {
                                            parentHezhang += phz.owner + "、";
                                        }
                                    }
                                }
                                if (parentHezhang.Length > 0)
                                {
                                    // Removes the trailing separator: owners A and B build "A、B、",
                                    // which becomes "A、B". With no owners the string stays empty.
                                    parentHezhang = parentHezhang.Substring(0, parentHezhang.Length-1);
                                }
                                hezhang.parentHezhang = parentHezhang;
                                string linkmanid = "";
                                string linkman = "";
                                string linkmanPhone = "";
                                string linkmanDepart = "";
                                // Contacts are looked up under the responsible group's id. The
                                // four strings are built in the same loop, so the nth item of each
                                // belongs to the same contact; a null value still adds its 、,
                                // which keeps later items aligned.
                                List<LHGpsInfoAndPower> linkmanlist = SoldeTec.getGpsListByCodeAndSoftID(StaticUtil.softID, huku.groupId, (int)LHGpsTypeEnum.PERSON, "253", 0);
                                if (linkmanlist != null && linkmanlist.Count > 0)
                                {
                                    foreach (var phz in linkmanlist)
                                    {
                                        linkmanid += phz.gpsId + "、";
                                        linkman += phz.owner + "、";
                                        linkmanPhone += phz.ownerPhone + "、";
                                        linkmanDepart += phz.unit + "、";
                                    }
                                }
                                // Each joined string is trimmed separately, so an empty one is
                                // left as "" rather than cut.
                                if (linkmanid.Length > 0)
                                {
                                    linkmanid = linkmanid.Substring(0, linkmanid.Length - 1);
                                }
                                if (linkman.Length > 0)
                                {
                                    linkman = linkman.Substring(0, linkman.Length - 1);
                                }
                                if (linkmanPhone.Length > 0)
                                {
                                    linkmanPhone = linkmanPhone.Substring(0, linkmanPhone.Length - 1);
                                }
                                if (linkmanDepart.Length > 0)
                                {
                                    linkmanDepart = linkmanDepart.Substring(0, linkmanDepart.Length - 1);
                                }
                                hezhang.linkmanId = linkmanid;
                                hezhang.linkman = linkman;
                                hezhang.linkmanPhone = linkmanPhone;
                                hezhang.linkDepart=linkmanDepart;
                                hezhang.roleName = "河长";
                                hezhangList.Add(hezhang);
                            }
                        }
                    }
                    
                }
                // A person with no accepted group still appears once, with only the copied person
                // fields and the role name.
                if (!hasHuku)
                {
                    hezhangClass hezhang = getHezhangValueFromGps(hezhangpowergps);
                    
                    hezhang.roleName = "河长";
                    hezhangList.Add(hezhang);
                }

            }
            return hezhangList;
        }
        /// <summary>
        /// Builds a new row by copying the listed person fields. Members not assigned here, such as
        /// groupListInstance and roleListInstance, keep the new object's initial values, and the
        /// responsibility fields are left for the caller to set.
        /// </summary>
        hezhangClass getHezhangValueFromGps(LHGpsInfoAndPower person)
        {
            hezhangClass hezhang = new hezhangClass();
            hezhang.adcd = person.adcd;
            hezhang.alongBss = person.alongBss;
            hezhang.birthday = person.birthday;
            hezhang.dz = person.dz;
            hezhang.email = person.email;
            hezhang.gpsId = person.gpsId;
            hezhang.gpsphon = person.gpsphon;
            hezhang.gpsType = person.gpsType;
            hezhang.groupList = person.groupList;
            hezhang.headImg = person.headImg;
            hezhang.hyzk = person.hyzk;
            hezhang.idnumber = person.idnumber;
            hezhang.imei = person.imei;
            hezhang.jg = person.jg;
            hezhang.msgAccid = person.msgAccid;
            hezhang.msgName = person.msgName;
            hezhang.msgToken = person.msgToken;
            hezhang.mz = person.mz;
            hezhang.owner = person.owner;
            hezhang.ownerPhone = person.ownerPhone;
            hezhang.phoneNo = person.phoneNo;
            hezhang.position = person.position;
            hezhang.powerStatus = person.powerStatus;
            hezhang.projectId = person.projectId;
            hezhang.qq = person.qq;
            hezhang.roleList = person.roleList;
            hezhang.sex = person.sex;
            hezhang.status = person.status;
            hezhang.unit = person.unit;
            hezhang.whcd = person.whcd;
            hezhang.wx = person.wx;
            hezhang.zc = person.zc;
            hezhang.zzmm = person.zzmm;
            return hezhang;
        }
    }
}
