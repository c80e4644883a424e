/*
 * Acts as the callback object that an embedded browser page calls into. It turns string arguments
 * from script into queries and saves against the local database (LHSql) and the server (SoldeTec),
 * and into drawing calls on the shared globe LHGis.lhEarthMap. Most results go back as JSON text
 * from Newtonsoft.Json, with "" or "-1" meaning no data or failure. Globe features live in layers
 * named by a shared prefix plus "_pnt_" (points, lines, polygons) or "_icn_" (icons) plus the
 * caller's layer id, and the create helpers reuse an existing layer. A drag is shared through
 * static fields set by startMoveLhEarthFeature and cleared by stopMoveLhEarthFeature, while child
 * windows are tracked per instance, so lhgis_closeSubWindow must reach the instance that opened
 * them.
 */
using MisaFen;
using MisaFen.entobj;
using LhEarthLib.GIS.Behind;
using LhEarthLib.GIS.Behind.Enums;
using LhEarthLib.GIS.Features;
using LhEarthLib.GIS.Features.Icon;
using LhEarthLib.GIS.Features.Renderable;
using LhEarthLib.GIS.Layers;
using ObdaTor;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text.RegularExpressions;

namespace WFEOWebBroswer
{

    /// <summary>
    /// js脚本的回调类
    /// </summary>
    public class DefaultWBObjectForScripting
    {
        /// <summary>
        /// Placemark being dragged after startMoveLhEarthFeature. It is static, so all instances
        /// and pages share one drag at a time, and stopMoveLhEarthFeature can end it from any
        /// instance.
        /// </summary>
        public static LhPointPlacemark currentLhPointPlacemark;
        /// <summary>
        /// Icon counterpart of currentLhPointPlacemark. A start call sets at most one of the two,
        /// and a stop call clears both.
        /// </summary>
        public static LhUserIcon currentLhUserIcon;
        /// <summary>
        /// Next id handed out by lhgis_newWindow. It only ever increases, so an id is never reused
        /// after its window closes, and it counts from 0 separately in each instance.
        /// </summary>
        private int nChildWindowCnt;
        /// <summary>
        /// Host of the page, passed to the one-argument constructor. closeMainForm acts on it only
        /// when it is a Form or a Control.
        /// </summary>
        private object mainObject;
        /// <summary>
        /// One floating web control shared by every instance. showFormOnLhEarth creates it on first
        /// use and reuses it afterwards.
        /// </summary>
        private static WebUC formWebUC;
        /// <summary>
        /// Open child windows keyed by the id that lhgis_newWindow returned. Entries leave only
        /// through lhgis_closeSubWindow on this same instance.
        /// </summary>
        private Dictionary<int, WFWebBroswer> listWindow = new Dictionary<int, WFWebBroswer>();

        /// <summary>
        /// True between a start-move and its matching stop. stopMoveLhEarthFeature does nothing
        /// while it is false, so an extra stop call is harmless.
        /// </summary>
        public static bool featureIsMoving = false;
        /// <summary>
        /// Value key under which each drawn feature stores the left-click parameter from script
        /// through SetValue.
        /// </summary>
        public static readonly string _gislparamkey = "fwkgis_lparam";
        /// <summary>
        /// Value key for the right-click parameter, stored beside the left-click one on every drawn
        /// point and icon.
        /// </summary>
        public static readonly string _gisrparamkey = "fwkgis_rparam";
        public static readonly string _gisremarkparamkey = "fwkgis_remark";
        /// <summary>
        /// Application base directory. Image paths sent from script are appended to it, so script
        /// passes paths relative to the program folder.
        /// </summary>
        public static string CurBinDebugPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;

        /// <summary>
        /// Instance with no host, so closeMainForm does nothing. lhgis_newWindow gives each child
        /// window an instance built this way.
        /// </summary>
        public DefaultWBObjectForScripting()
        {
        }

        public DefaultWBObjectForScripting(object _mainObject)
        {
            mainObject = _mainObject;
        }

        #region 普通功能接口
        /// <summary>
        /// 结束当前程序
        /// </summary>
        public void closeMainForm()
        {
            // An instance built without a host has nothing to close.
            if (mainObject!=null)
            {
                // A Form host closes as a window. A Control host has no window of its own, so it
                // is removed from its parent's control collection instead.
                if (mainObject is Form)
                {
                    ((Form)mainObject).Close();
                }
                else if (mainObject is Control)
                {
                    (mainObject as Control).Parent.Controls.Remove(mainObject as Control);
                }
            }
        }

        /// <summary>
        /// 获取系统当前执行目录
        /// </summary>
        /// <returns></returns>
        public string getCurrentRunPath()
        {
            // Folder of the running executable as WinForms reports it, not the process's current
            // working directory.
            return Application.StartupPath;
        }

        /// <summary>
        /// 获取打开项目的上级行政区划
        /// </summary>
        /// <returns></returns>
        public string getParentADCD()
        {
            // Level 0 has no parent, so the project's own code is returned. Otherwise
            // StaticUtil.getAdcdByLevel cuts StaticUtil.ADCD to one level higher; with ADCDLevel 2
            // it asks for the level-1 form of the code.
            if (StaticUtil.ADCDLevel == 0)
            {
                return StaticUtil.ADCD;
            }
            else
            {
                return StaticUtil.getAdcdByLevel(StaticUtil.ADCD, StaticUtil.ADCDLevel - 1);
            } 
        }

        /// <summary>
        /// 执行exe程序
        /// </summary>
        /// <param name="fullName"></param>
        /// <param name="args"></param>
        public void runEXE(string fullName, string args)
        {
            StaticUtil.runEXEInAppFolder(fullName, args);
        }

        /// <summary>
        /// 获取项目基本信息
        /// </summary>
        /// <returns></returns>
        public string getProjectInfo()
        {
            // An unloaded project gives "" rather than the JSON text "null", so script should test
            // for an empty string. The other getters below follow the same rule.
            if (StaticUtil.lhproject==null)
            {
                return "";
            }
            return JsonConvert.SerializeObject(StaticUtil.lhproject);
        }

        //获取单位信息
        public string getUserInfo()
        {
            if (StaticUtil.lhgpsInfo==null)
            {
                return "";
            }
            return JsonConvert.SerializeObject(StaticUtil.lhgpsInfo);
        }

        /// <summary>
        /// 获取用户权限信息
        /// </summary>
        /// <returns></returns>
        public string getUserPower()
        {
            if (StaticUtil.lhgpsPowner == null)
            {
                return "";
            }
            return JsonConvert.SerializeObject(StaticUtil.lhgpsPowner);
        }

        /// <summary>
        /// 获取用户权限信息
        /// </summary>
        /// <returns></returns>
        public string getSystemPower()
        {
            // Copies the session values held in StaticUtil into the private systemPower class, so
            // that only these eight fields are serialised.
            systemPower sp = new systemPower();
            sp.ADCD = StaticUtil.ADCD;
            sp.ADCDLevel = StaticUtil.ADCDLevel;
            sp.adcdName = StaticUtil.adcdName;
            sp.currentUserID = StaticUtil.currentUserID;
            sp.currentUserName = StaticUtil.currentUserName;
            sp.currentVersion = StaticUtil.currentVersion;
            sp.dataADCD = StaticUtil.dataADCD;
            sp.softID = StaticUtil.softID;
            return JsonConvert.SerializeObject(sp);
        }

        /// <summary>
        /// 获取
        /// </summary>
        /// <returns></returns>
        public string getUserRoleList()
        {
            if (StaticUtil.lhrolelist == null)
            {
                return "";
            }
            return JsonConvert.SerializeObject(StaticUtil.lhrolelist);
        }

        public string getUserGroupList()
        {
            if (StaticUtil.lhgrouplist == null)
            {
                return "";
            }
            return JsonConvert.SerializeObject(StaticUtil.lhgrouplist);
        }

        public string getModulePower()
        {
            // Returned exactly as StaticUtil builds it, with no JSON conversion here.
            return StaticUtil.getModulePower();
        }

        public string getCurrentModule()
        {
            if (StaticUtil.currentModule == null)
            {
                return "";
            }
            MisaFen.LHModule module = new MisaFen.LHModule();
            // Reads the module row again from the local lhmodule table by its id, so the JSON
            // shows the stored row rather than the in-memory StaticUtil.currentModule. Rows[0]
            // expects that row to exist.
            string sql = "select * from lhmodule where moduleId='"+StaticUtil.currentModule.moduleId+"'";
            DataRow row = LHSql.GetDataTable(sql).Rows[0];
            // instanceObjFromRow fills the new LHModule from the row's columns before it is
            // serialised.
            StaticUtil.instanceObjFromRow(module,row);
            return JsonConvert.SerializeObject(module);
        }

        /// <summary>
        /// 获取终端（系统用户，水利物联网终端，水文站，水位站，人员，泵站）信息列表
        /// </summary>
        /// <param name="adcd"></param>
        /// <param name="gpstype">终端类型 
        /// -2 所有GPS终端和人员信息 ,
        /// -1 所有GPS终端和GPS人员信息 , 
        /// 0 手机，平板， 
        /// 1GPS车辆 , 2GPS船 , 3GPS人员 , 4GPS物体 , 5未知物体 , 
        /// 6 水文站 , 7 水位站 , 8 雨量站 , 9 水质站 , 10 水文风色站 , 
        /// 100 视频站 , 101 自动闸门 , 102 网格模拟雨量站</param>
        /// <returns></returns>
        public string getTerminalList(string adcd, string gpstype, string subFlg)
        {
            // gpstype and subFlg arrive as strings and go through Convert.ToInt32, so non-numeric
            // text throws a FormatException back to the script caller. A null list gives "".
            List<LHGpsInfoAndPower> list = StaticUtil.getGpsListByAdcd(adcd, Convert.ToInt32(gpstype), Convert.ToInt32(subFlg));
            if (list == null)
            {
                return "";
            }
            return JsonConvert.SerializeObject(list);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="gpstype"></param>
        /// <param name="roleIdList"></param>
        /// <param name="subflg">-1:只查询显示级别及下面子级别。 0：只查询显示级别 1：显示级别和所有上级别；2；显示级别和所有上级别及下级别</param>
        /// <returns></returns>
        public string getLhTerminalList(string gpstype,string roleIdList, string subFlg)
        {
            // Same lookup as getTerminalList, but fixed to the session's ADCD and narrowed by
            // roleIdList.
            List<LHGpsInfoAndPower> list = StaticUtil.getGpsListByAdcd(StaticUtil.ADCD, Convert.ToInt32(gpstype), roleIdList, Convert.ToInt32(subFlg));
            if (list == null)
            {
                return "";
            }
            return JsonConvert.SerializeObject(list);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="lhgpsinfoJson"></param>
        /// <param name="roleId"></param>
        /// <param name="groupId"></param>
        /// <returns>成功：返回保存后数据ID，或者空字符串；失败：返回-1</returns>
        public string addLhUser(string lhgpsinfoJson, string roleId, string groupId)
        {
            // Add mode: gpsId must be blank and roleId is required. The checks and the two-table
            // save are in saveOrUpdateLhUser.
            return saveOrUpdateLhUser(lhgpsinfoJson, roleId, groupId, true);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="lhgpsinfoJson"></param>
        /// <param name="roleId"></param>
        /// <param name="groupId"></param>
        /// <returns>成功：返回保存后数据ID，或者空字符串；失败：返回-1</returns>
        public string updateLhUser(string lhgpsinfoJson, string roleId, string groupId)
        {
            // Update mode: gpsId must name an existing record. roleId may be blank, and then the
            // stored role list is left as it was.
            return saveOrUpdateLhUser(lhgpsinfoJson, roleId, groupId, false);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="lhgpsinfoJson"></param>
        /// <param name="roleId"></param>
        /// <param name="groupId"></param>
        /// <param name="addFlg">true:新增方法  false：修改方法</param>
        /// <returns>成功：返回保存后数据ID，或者空字符串；失败：返回-1</returns>
        private string saveOrUpdateLhUser (string lhgpsinfoJson, string roleId, string groupId, bool addFlg)
        {
            // The outer try turns JSON parse errors, and any other exception outside the inner
            // block, into a message box and "-1".
            try
            {
                // A null result from deserialising ends with "-1" before any field is read.
                LHGpsInfo gpsInfo = JsonConvert.DeserializeObject<LHGpsInfo>(lhgpsinfoJson);
                if (gpsInfo == null)
                {
                    MessageBox.Show("保存人员信息失败，保存的对象不是LHGpsInfo的Json对象。");
                    return "-1";
                }
                // Checks run in a fixed order and stop at the first failure, each with its own
                // message box and "-1": imei, mac, roleId (add only), gpsId blank on add or
                // present on update, owner, adcd present, then adcd exactly 15 characters.
                if (string.IsNullOrWhiteSpace(gpsInfo.imei))
                {
                    MessageBox.Show("保存人员信息失败，帐号不能为空。");
                    return "-1";
                }
                if (string.IsNullOrWhiteSpace(gpsInfo.mac))
                {
                    MessageBox.Show("保存人员信息失败，密码不能为空。");
                    return "-1";
                }
                if (addFlg && string.IsNullOrWhiteSpace(roleId))
                {
                    MessageBox.Show("新增失败，角色ID不能为空。");
                    return "-1";
                }
                if (addFlg &&!string.IsNullOrWhiteSpace(gpsInfo.gpsId))
                {
                    MessageBox.Show("新增失败，请保持gpsId为空。");
                    return "-1";
                }
                if (!addFlg && string.IsNullOrWhiteSpace(gpsInfo.gpsId))
                {
                    MessageBox.Show("更新失败，gpsId为空，不是现有对象，不能更新。");
                    return "-1";
                }
                // The type is forced to "2" whatever the JSON held. The permission record gets the
                // same value later on.
                gpsInfo.gpsType = "2";
                if (string.IsNullOrWhiteSpace(gpsInfo.owner)) 
                {
                    MessageBox.Show("保存人员信息失败，名称不能为空。");
                    return "-1";
                }
                if (string.IsNullOrWhiteSpace(gpsInfo.adcd))
                {
                    MessageBox.Show("保存人员信息失败，所属行政区划不能为空。");
                    return "-1";
                }
                // Administrative codes are 15 characters throughout. getLhAdcdTreeSubInstance also
                // uses that length to tell a code from a group id.
                if (gpsInfo.adcd.Length != 15)
                {
                    MessageBox.Show("保存人员信息失败，所属行政区划必须是15位。");
                    return "-1";
                }
                // Status, registration time and the modifier fields are overwritten on every save,
                // so an update also resets regtm. The modifier is the logged-in
                // StaticUtil.lhgpsInfo.
                gpsInfo.status = "1";
                gpsInfo.regtm = StaticUtil.getCurrentDate2();
                gpsInfo.modifyUserId = StaticUtil.lhgpsInfo.gpsId;
                gpsInfo.modifyUserName = StaticUtil.lhgpsInfo.owner;
                gpsInfo.modifytm = StaticUtil.getCurrentDate2();
                // The server is written first and returns the record id. A blank id means the
                // server did not save, and the local tables are left alone.
                string id = SoldeTec.saveOrUpdateInstanceToServer(gpsInfo, "lhgpsinfo");
                if (string.IsNullOrWhiteSpace(id))
                {
                    MessageBox.Show("服务器保存失败，请检查网络或联系系统管理员。");
                    return "-1";
                }
                try
                {
                    // The id must parse as an int, or the inner catch reports a server failure and
                    // returns "-1". Only after that check is the id set on the object and the row
                    // written to the local lhgpsinfo table keyed by gpsId.
                    Convert.ToInt32(id);
                    gpsInfo.gpsId = id;
                    LHSql.SaveInstanceToDB(gpsInfo, "lhgpsinfo", "gpsId");
                    // Permission record keyed by the user id and the current project id
                    // (StaticUtil.softID).
                    LHGpsPower power = new LHGpsPower();
                    power.id = new LhgpspowerId();
                    power.id.gpsId = id;
                    power.id.projectId = StaticUtil.softID;


                    // Loads any existing permission row for this user and project, so its adcd,
                    // roleList and groupList are kept and only added to.
                    string sql = "select * from lhgpspower where gpsid='" + id + "' and projectId='" + StaticUtil.softID + "'";
                    DataTable dtPower = LHSql.GetDataTable(sql);
                    if (dtPower != null && dtPower.Rows.Count > 0)
                    {
                        StaticUtil.instanceObjFromRow(power, dtPower.Rows[0]);
                    }
                    power.gpsType = "2";
                    power.powerStatus = "1";
                    // adcd is filled from the user only when the stored permission row has none.
                    // An existing permission adcd wins over the user's.
                    if (string.IsNullOrWhiteSpace(power.adcd))
                    {
                        power.adcd = gpsInfo.adcd;
                    } 
                    // Role and group lists are strings of ids, each wrapped in bars. Adding role 3
                    // to "|2|" gives "|2||3|", and adding 3 again finds "|3|" and changes nothing.
                    // Searching "|13|" for "|3|" fails, so "|3|" is appended to it.
                    if (string.IsNullOrWhiteSpace(power.roleList))
                    {
                        power.roleList = "";
                    }
                    if (!string.IsNullOrWhiteSpace(roleId) && power.roleList.IndexOf("|"+roleId+"|")<0)
                    {
                        power.roleList = power.roleList + "|" + roleId + "|";
                    }
                    if (string.IsNullOrWhiteSpace(power.groupList))
                    {
                        power.groupList = "";
                    }
                    // Group ids follow the same bar-wrapped append rule, and a blank groupId
                    // leaves the list unchanged.
                    if (!string.IsNullOrWhiteSpace(groupId) && power.groupList.IndexOf("|" + groupId + "|") < 0)
                    {
                        power.groupList = power.groupList + "|" + groupId + "|";
                    }
                    power.modifytm = StaticUtil.getCurrentDate2();
                    power.modifyUserId = StaticUtil.lhgpsInfo.gpsId;
                    power.modifyUserName = StaticUtil.lhgpsInfo.owner;

                    // Server first, then the local lhgpspower table keyed by gpsId and projectId,
                    // the same order as for the user row. A failure here returns "-1" even though
                    // the lhgpsinfo record is already in both stores.
                    string resultPower = SoldeTec.saveOrUpdateInstanceToServer(power, "lhgpspower");
                    if (resultPower == null || resultPower.Length == 0)
                    {
                        MessageBox.Show("提交授权表失败，请重试或联系系统管理员！");
                        return "-1";
                    }
                    LHSql.SaveInstanceToDB(power, "lhgpspower", "gpsId", "projectId");
                    // On success the new or existing gpsId comes back as a string.
                    return id;
                }
                catch
                {
                    MessageBox.Show("服务器保存失败，请检查网络或联系系统管理员。");
                    return "-1";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("保存人员失败，保存的对象不是LHGpsInfo的Json对象。错误信息："+ex.Message);
                return "-1";
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="lhgroupJson"></param>
        /// <param name="grouptype">单位类型:0单位 1部门 2分组 3河渠 4湖库 5流域</param>
        /// <returns>成功：返回保存后数据ID，或者空字符串；失败：返回-1</returns>
        public string addLhGroup(string lhgroupJson,string grouptype)
        {
            // Add mode: groupId must be blank. Validation and the group-plus-alias save are in
            // saveOrUpdateLhGroup.
            return saveOrUpdateLhGroup(lhgroupJson, grouptype, true);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="lhgroupJson"></param>
        /// <param name="grouptype">单位类型:0单位 1部门 2分组 3河渠 4湖库 5流域</param>
        /// <returns>成功：返回保存后数据ID，或者空字符串；失败：返回-1</returns>
        public string updateLhGroup(string lhgroupJson, string grouptype)
        {
            // Update mode: groupId must be present.
            return saveOrUpdateLhGroup(lhgroupJson, grouptype, false);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="lhgroupJson"></param>
        /// <param name="grouptype">单位类型:0单位 1部门 2分组 3河渠 4湖库 5流域</param>
        /// <param name="addFlg">true:新增方法  false：修改方法</param>
        /// <returns></returns>
        private string saveOrUpdateLhGroup(string lhgroupJson, string grouptype, bool addFlg)
        {
            try
            {
                // A null deserialisation result returns "-1" with a message, as for users.
                LHGroup group = JsonConvert.DeserializeObject<LHGroup>(lhgroupJson);
                if (group == null)
                {
                    MessageBox.Show("保存单位、部门、分组、流域信息失败，保存的对象不是LHGroup的Json对象。");
                    return "-1";
                }
                // The grouptype parameter is required. It sets the type stored on both the group
                // and its alias.
                if (string.IsNullOrWhiteSpace(grouptype))
                {
                    MessageBox.Show("保存单位、部门、分组、流域信息失败，参数：类型不能为空。");
                    return "-1";
                }
                if (addFlg && !string.IsNullOrWhiteSpace(group.groupId))
                {
                    MessageBox.Show("新增失败，请保持groupId为空。");
                    return "-1";
                }
                if (!addFlg && string.IsNullOrWhiteSpace(group.groupId))
                {
                    MessageBox.Show("更新失败，groupId为空，不是现有对象，不能更新。");
                    return "-1";
                }
                // A blank type in the JSON takes the parameter's value. A different non-blank type
                // is rejected, so JSON "1" must come with parameter "1".
                if (string.IsNullOrWhiteSpace(group.type))
                {
                    group.type = grouptype;
                }
                else if (!group.type.Equals(grouptype))
                {
                    MessageBox.Show("保存单位、部门、分组、流域信息失败，保存的对象类型跟传入参数的对象类型不一致。");
                    return "-1";
                }
                if (string.IsNullOrWhiteSpace(group.name))
                {
                    MessageBox.Show("保存单位、部门、分组、流域信息失败，名称不能为空。");
                    return "-1";
                }
                if (string.IsNullOrWhiteSpace(group.adcd))
                {
                    MessageBox.Show("保存单位、部门、分组、流域信息失败，所属行政区划不能为空。");
                    return "-1";
                }
                // A blank sort becomes "0". Any other value must pass Convert.ToInt32 or the save
                // stops with a message.
                if (string.IsNullOrWhiteSpace(group.sort))
                {
                    group.sort = "0";
                }
                else
                {
                    try
                    {
                        Convert.ToInt32(group.sort);
                    }
                    catch
                    {
                        MessageBox.Show("保存单位、部门、分组、流域信息失败，排序序号不是数字。");
                        return "-1";
                    }
                }
                // delFlg "0" is written on every save, and the modifier fields come from the
                // logged-in user.
                group.delFlg = "0";
                group.modifyUserId = StaticUtil.lhgpsInfo.gpsId;
                group.modifyUserName = StaticUtil.lhgpsInfo.owner;
                group.modifytm = StaticUtil.getCurrentDate2();
                // As for users, the server is written first, and the returned id must be an
                // integer before the local lhgroup row is written.
                string id = SoldeTec.saveOrUpdateInstanceToServer(group, "lhgroup");
                if (string.IsNullOrWhiteSpace(id))
                {
                    MessageBox.Show("服务器保存失败，请检查网络或联系系统管理员。");
                    return "-1";
                }
                try
                {
                    Convert.ToInt32(id);
                    group.groupId = id;
                    LHSql.SaveInstanceToDB(group, "lhgroup", "groupId");

                    // Each save builds a fresh alias row instead of loading the stored one. On
                    // update, name, sort, type and level are rewritten from the group.
                    LHAlias alias = new LHAlias();
                    LhaliasId aliasId = new LhaliasId();
                    aliasId.groupId = id;
                    // The alias is keyed by the group id, a fixed adcd of "-1" and the project id,
                    // with roleId "0".
                    aliasId.adcd = "-1";
                    aliasId.projectId = StaticUtil.softID;
                    alias.id = aliasId;
                    alias.roleId = "0";
                    alias.delFlg = "0";
                    alias.type = grouptype;
                    // Level is derived from the group's administrative code by
                    // StaticUtil.getLevelBydcd.
                    alias.level = StaticUtil.getLevelBydcd(group.adcd);
                    alias.sort = group.sort;
                    alias.roleId = "0";
                    alias.alias = group.name;
                    alias.modifytm = StaticUtil.getCurrentDate2();
                    alias.modifyUserId = StaticUtil.lhgpsInfo.gpsId;
                    alias.modifyUserName = StaticUtil.lhgpsInfo.owner;
                    // Server, then the local lhalias table keyed by adcd, groupId and projectId. A
                    // failure here returns "-1" after the group row is already stored in both
                    // places.
                    string resultPower = SoldeTec.saveOrUpdateInstanceToServer(alias, "lhalias");
                    if (resultPower == null || resultPower.Length == 0)
                    {
                        MessageBox.Show("提交别名表失败，请重试或联系系统管理员！");
                        return "-1";
                    }
                    LHSql.SaveInstanceToDB(alias, "lhalias", "adcd", "groupId", "projectId");
                    return id;
                }
                catch
                {
                    MessageBox.Show("服务器保存失败，请检查网络或联系系统管理员。");
                    return "-1";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("保存单位、部门、分组、流域信息失败，保存的对象不是LHGroup的Json对象。错误信息：" + ex.Message);
                return "-1";
            }
        }

        /// <summary>
        /// 获取行政区划显示树(从根开始)
        /// </summary>
        /// <param name="adcdSubShowList">行政区划层级显示列表[bool,bool,bool,bool]</param>
        /// <param name="groupSubShowList">单位分组层级显示列表[bool,bool,bool,bool]</param>
        /// <param name="gpsShowList">终端显示列表[bool,bool,bool,bool,bool,bool,bool,bool,bool,bool,bool,bool]</param>
        /// <param name="projectId">项目标识</param>
        /// <param name="adcd">行政区划</param>
        /// <param name="minLevel">最小显示行政层级 [-1,0,1,2,3]</param>
        /// <param name="showCount">是否统计统计数量：0不统计  1统计</param>
        /// <param name="countUnit">树图中的级别的统计范围，逗号分隔的23个数字</param>
        /// <param name="showRoot">是否显示根节点 0：不显示  1：显示</param>
        /// <returns></returns>
        public string getLhAdcdTreeRoot(string adcdSubShowList, string groupSubShowList, string gpsShowList,
            string projectId, string adcd, string minLevel, string showCount, string countUnit, string showRoot)
        {
            // A blank projectId or adcd falls back to the session's project and code.
            if (string.IsNullOrWhiteSpace(projectId))
            {
                projectId = StaticUtil.softID;
            }
            if (string.IsNullOrWhiteSpace(adcd))
            {
                adcd = StaticUtil.ADCD;
            }
            // Only the exact string "1" turns counting on, and any other value, null included,
            // leaves it off. showRoot follows the same rule.
            bool showCountFlg = false;
            if (!string.IsNullOrWhiteSpace(showCount) && showCount.Equals("1"))
            {
                showCountFlg = true;
            }
            bool showRootFlg = false;
            if (!string.IsNullOrWhiteSpace(showRoot) && showRoot.Equals("1"))
            {
                showRootFlg = true;
            }
            // StaticUtil builds the root TreeNode and its children from the flag strings.
            // Convert.ToInt32(minLevel) throws on non-numeric text.
            TreeNode root = StaticUtil.setLhAdcdTreeData(null, adcdSubShowList, groupSubShowList,gpsShowList,  projectId, adcd, Convert.ToInt32(minLevel), showCountFlg, countUnit, showRootFlg);
            // Writes the tree image list to disk before returning, so the imgindex sent to the
            // page names a file solvoriajs\nodeimg\{index}.png that exists.
            saveTreeImage();
            LHTreeObj lhTree = new LHTreeObj();
            lhTree.id = root.Name;
            lhTree.name = root.Text;
            lhTree.imgindex = root.ImageIndex.ToString();
            lhTree.tag = root.Tag;
            // The Tag sets datatype: "0" for an administrative area, group type plus one ("1" to
            // "5" for types "0" to "4"), and 100 plus gpsType for terminals. Any other tag gives
            // "-1". A group of type "5" or another value leaves datatype unset here.
            if (root.Tag is LHAdcd)
            {
                lhTree.datatype = "0";
                lhTree.datatypename = "行政区划";
            }
            else if (root.Tag is LHGroup)
            {
                LHGroup gp = root.Tag as LHGroup;
                if (gp.type.Equals("0"))
                {
                    lhTree.datatype = "1";
                    lhTree.datatypename = "单位";
                }
                else if (gp.type.Equals("1"))
                {
                    lhTree.datatype = "2";
                    lhTree.datatypename = "部门";
                }
                else if (gp.type.Equals("2"))
                {
                    lhTree.datatype = "3";
                    lhTree.datatypename = "分组";
                }
                else if (gp.type.Equals("3"))
                {
                    lhTree.datatype = "4";
                    lhTree.datatypename = "河渠";
                }
                else if (gp.type.Equals("4"))
                {
                    lhTree.datatype = "5";
                    lhTree.datatypename = "湖库";
                }
            }
            else if (root.Tag is LHGpsInfoAndPower)
            {
                LHGpsInfoAndPower phone =root.Tag as LHGpsInfoAndPower;
                int type = Convert.ToInt32(phone.gpsType);
                // terminalList is indexed by the numeric gpsType, so gpsType "3" reads entry 3 and
                // gives datatype "103".
                string name = StaticUtil.terminalList[type];
                type = 100 + type;
                lhTree.datatype = type.ToString();
                lhTree.datatypename =name;
            }
            else
            {
                lhTree.datatype = "-1";
                lhTree.datatypename = "未知设备";
            }
            // havechilds tells the page whether the node can be expanded: "1" when the builder
            // attached children, "0" otherwise.
            if (root.Nodes != null && root.Nodes.Count>0)
            {
                lhTree.havechilds = "1";
            }
            else
            {
                lhTree.havechilds = "0";
            }
            return JsonConvert.SerializeObject(lhTree);
        }

        /// <summary>
        /// 获取行政区划下级显示树(根据Id获取下级)
        /// </summary>
        /// <param name="id">当前ID,不能为空</param>
        /// <param name="adcdSubShowList">行政区划层级显示列表[bool,bool,bool,bool]</param>
        /// <param name="groupSubShowList">单位分组层级显示列表[bool,bool,bool,bool]</param>
        /// <param name="gpsShowList">终端显示列表[bool,bool,bool,bool,bool,bool,bool,bool,bool,bool,bool,bool]</param>
        /// <param name="projectId">项目标识</param>
        /// <param name="adcd">行政区划</param>
        /// <param name="minLevel">最小显示行政层级 [-1,0,1,2,3]</param>
        /// <param name="showCount">是否统计统计数量：0不统计  1统计</param>
        /// <param name="countUnit">树图中的级别的统计范围，逗号分隔的23个数字</param>
        /// <param name="showOnlineStatus">"0"不显示终端在线状态，"1"显示终端在线状态（连接电脑的是红，离线是灰，在线是白，没有定位坐标的是橙色） </param>
        /// <returns></returns>
        public string getLhAdcdTreeSub(string id,string adcdSubShowList, string groupSubShowList, string gpsShowList, string projectId, string adcd, string minLevel, string showCount, string countUnit, string showOnlineStatus)
        {
            // Normal expansion: the last flag "0" lets showOnlineStatus choose between the plain
            // builder and the status-aware one.
            List<LHTreeObj> subList = getLhAdcdTreeSubInstance(id, adcdSubShowList, groupSubShowList, gpsShowList, projectId,
                adcd, minLevel, showCount, countUnit, showOnlineStatus, "0");
            return JsonConvert.SerializeObject(subList);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="id">当前ID,不能为空</param>
        /// <param name="gpsShowList">终端显示列表[bool,bool,bool,bool,bool,bool,bool,bool,bool,bool,bool,bool]</param>
        /// <param name="projectId">项目标识</param>
        /// <param name="adcd">行政区划</param>
        /// <param name="minLevel">最小显示行政层级 [-1,0,1,2,3]</param>
        /// <param name="showCount">是否统计统计数量：0不统计  1统计</param>
        /// <param name="countUnit">树图中的级别的统计范围，逗号分隔的23个数字</param>
        /// <param name="showOnlineStatus">"0"不显示终端在线状态，"1"显示终端在线状态（连接电脑的是红，离线是灰，在线是白，没有定位坐标的是橙色） </param>
        /// <returns></returns>
        public string getLhTerminalTree(string id, string gpsShowList, string projectId, string adcd, string minLevel, string showCount, string countUnit, string showOnlineStatus)
        {
            // Terminal tree: the administrative and group lists are passed empty. Flag "1" makes
            // the builder include the terminals of every node, and showOnlineStatus is then
            // ignored.
            List<LHTreeObj> subList = getLhAdcdTreeSubInstance(id,"","",gpsShowList, projectId,adcd, minLevel, showCount, countUnit, showOnlineStatus, "1");
            return JsonConvert.SerializeObject(subList);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="id">当前ID,不能为空</param>
        /// <param name="adcdSubShowList">行政区划层级显示列表[bool,bool,bool,bool]</param>
        /// <param name="groupSubShowList">单位分组层级显示列表[bool,bool,bool,bool]</param>
        /// <param name="gpsShowList">终端显示列表[bool,bool,bool,bool,bool,bool,bool,bool,bool,bool,bool]</param>
        /// <param name="projectId">项目标识</param>
        /// <param name="adcd">行政区划</param>
        /// <param name="minLevel">最小显示行政层级 [-1,0,1,2,3]</param>
        /// <param name="showCount">是否统计统计数量：0不统计  1统计</param>
        /// <param name="countUnit">树图中的级别的统计范围，逗号分隔的23个数字</param>
        /// <param name="showOnlineStatus">"0"不显示终端在线状态，"1"显示终端在线状态（连接电脑的是红，离线是灰，在线是白，没有定位坐标的是橙色） </param>
        /// <param name="onlyShowTerimalOnRootFlg">“0”只显示非根节点的终端；“1”显示根节点以及非根节点的终端</param>
        /// <returns></returns>
        public List<LHTreeObj> getLhAdcdTreeSubInstance(string id, string adcdSubShowList, string groupSubShowList, string gpsShowList, string projectId,
            string adcd, string minLevel, string showCount, string countUnit, string showOnlineStatus, string onlyShowTerimalOnRootFlg)
        {
            // This list is returned as it is when id is blank or the parent has no children, which
            // serialises to "[]".
            List<LHTreeObj> subList = new List<LHTreeObj>();
            if (string.IsNullOrWhiteSpace(projectId))
            {
                projectId = StaticUtil.softID;
            }
            if (string.IsNullOrWhiteSpace(adcd))
            {
                adcd = StaticUtil.ADCD;
            }
            bool showCountFlg = false;
            if (!string.IsNullOrWhiteSpace(showCount) && showCount.Equals("1"))
            {
                showCountFlg = true;
            }
            TreeNode parent = new TreeNode();
            // A blank id shows a message and returns the empty list. An id with no matching alias
            // row returns null instead, which the callers serialise as "null".
            if (string.IsNullOrWhiteSpace(id))
            {
                MessageBox.Show("查询下级时，当前级别的ID参数不能为空。");
                return subList;
            }
            // Single quotes are doubled before the ids go into the SQL text, so an id such as a'b
            // is matched as written.
            string safeId = id.Replace("'", "''");
            string safeProjectId = projectId == null ? projectId : projectId.Replace("'", "''");
            // A 15-character id is taken as an administrative code and looked up through its alias
            // with type '9'. Any other length is taken as a group id. The row found becomes the
            // Tag of a detached parent TreeNode, which the builders then fill with children.
            if (id.Length == 15)
            {
                string adcdSql = "select * from (select * from LHAlias where adcd='" + safeId + "' and projectId = '" + safeProjectId + "' and type='9' and delFlg=0) alias left join lhadcd on lhadcd.adcd=alias.adcd";
                DataTable dt = LHSql.GetDataTable(adcdSql);
                if (dt == null || dt.Rows.Count == 0)
                {
                    return null;
                }
                DataRow row = dt.Rows[0];
                parent.Name = row["adcd"].ToString();
                LHAdcd adcd1 = new LHAdcd();
                adcd1 = StaticUtil.instanceObjFromRow(adcd1, row) as LHAdcd;
                parent.Tag = adcd1;
            }
            else
            {
                string gpsSql = "select * from (select * from LHAlias where groupID='" + safeId + "' and projectId = '" + safeProjectId + "' and delFlg=0) adcd left join lhgroup on adcd.groupID=lhgroup.groupID";
                DataTable dt = LHSql.GetDataTable(gpsSql);
                if (dt == null || dt.Rows.Count == 0)
                {
                    return null;
                }
                DataRow row = dt.Rows[0];
                parent.Name = row["groupID"].ToString();
                LHGroup adcd1 = new LHGroup();
                adcd1 = StaticUtil.instanceObjFromRow(adcd1, row) as LHGroup;
                // The joined row carries the group's own code under column "adcd1", and that value
                // is copied onto the group after the row mapping.
                adcd1.adcd = StaticUtil.getDataRowValue(row, "adcd1");
                parent.Tag = adcd1;                
            }
            // Flag "1" overrides showOnlineStatus. Otherwise a blank or "0" status picks the plain
            // builder, and any other value picks the status builder.
            if (!string.IsNullOrWhiteSpace(onlyShowTerimalOnRootFlg) && onlyShowTerimalOnRootFlg.Equals("1"))
            {
                StaticUtil.getLhTreeNodeSubWithAllTerimalAandStatus(parent, adcdSubShowList, groupSubShowList,gpsShowList,  projectId, adcd, Convert.ToInt32(minLevel), showCountFlg, countUnit);
            }
            else if (string.IsNullOrWhiteSpace(showOnlineStatus) || showOnlineStatus.Equals("0"))
            {
                StaticUtil.getLhTreeNodeSub(parent, adcdSubShowList, groupSubShowList, gpsShowList, projectId, adcd, Convert.ToInt32(minLevel), showCountFlg, countUnit);
            }
            else
            {
                StaticUtil.getLhTreeNodeSubWithStatus(parent, adcdSubShowList, groupSubShowList, gpsShowList, projectId, adcd, Convert.ToInt32(minLevel), showCountFlg, countUnit);
            }
            if (parent.Nodes.Count == 0)
            {
                return subList;
            }
            foreach (TreeNode nd in parent.Nodes)
            {
                LHTreeObj lhTree = new LHTreeObj();
                lhTree.id = nd.Name;
                lhTree.name = nd.Text;
                // onlineStatus starts at "1" and changes only for nodes drawn by image key.
                lhTree.onlineStatus = "1";
                lhTree.imgindex = nd.ImageIndex.ToString();
                // Nodes given an image key instead of an index get their index looked up in
                // StaticUtil.treeImageList. The key's ending sets status: a key ending in "gray|"
                // gives "2", one ending in "red|" gives "0", and any other stays "1".
                if (lhTree.imgindex.Equals("-1"))
                {
                    string key = nd.ImageKey;
                    if (!string.IsNullOrWhiteSpace(key))
                    {
                        lhTree.imgindex = StaticUtil.treeImageList.Images.IndexOfKey(key).ToString();
                        if (key.EndsWith("gray|"))
                        {
                            lhTree.onlineStatus = "2";
                        }
                        else if (key.EndsWith("red|"))
                        {
                            lhTree.onlineStatus = "0";
                        } 
                    }
                }
                lhTree.tag = nd.Tag;
                // Same datatype mapping as the root, except that group type "5" is also mapped, to
                // "6".
                if (nd.Tag is LHAdcd)
                {
                    lhTree.datatype = "0";
                    lhTree.datatypename = "行政区划";
                }
                else if (nd.Tag is LHGroup)
                {
                    LHGroup gp = nd.Tag as LHGroup;
                    if (gp.type.Equals("0"))
                    {
                        lhTree.datatype = "1";
                        lhTree.datatypename = "单位";
                    }
                    else if (gp.type.Equals("1"))
                    {
                        lhTree.datatype = "2";
                        lhTree.datatypename = "部门";
                    }
                    else if (gp.type.Equals("2"))
                    {
                        lhTree.datatype = "3";
                        lhTree.datatypename = "分组";
                    }
                    else if (gp.type.Equals("3"))
                    {
                        lhTree.datatype = "4";
                        lhTree.datatypename = "河渠";
                    }
                    else if (gp.type.Equals("4"))
                    {
                        lhTree.datatype = "5";
                        lhTree.datatypename = "湖库";
                    }
                    else if (gp.type.Equals("5"))
                    {
                        lhTree.datatype = "6";
                        lhTree.datatypename = "流域";
                    }
                }
                else if (nd.Tag is LHGpsInfoAndPower)
                {
                    LHGpsInfoAndPower phone = nd.Tag as LHGpsInfoAndPower;
                    int type = Convert.ToInt32(phone.gpsType);
                    string name = StaticUtil.terminalList[type];
                    type = 100 + type;
                    lhTree.datatype = type.ToString();
                    lhTree.datatypename = name;
                }
                else
                {
                    lhTree.datatype = "-1";
                    lhTree.datatypename = "未知设备";
                }
                if (nd.Nodes != null && nd.Nodes.Count > 0)
                {
                    lhTree.havechilds = "1";
                }
                else
                {
                    lhTree.havechilds = "0";
                }
                subList.Add(lhTree);
            }
            return subList;
        }

        /// <summary>
        /// 获取行政区划显示树(从根开始)
        /// </summary>
        /// <param name="gpstype">终端类型 
        /// -2 所有GPS终端和人员信息 ,
        /// -1 所有GPS终端和GPS人员信息 , 
        /// 0 手机，平板， 
        /// 1GPS车辆 , 2GPS船 , 3GPS人员 , 4GPS物体 , 5未知物体 , 
        /// 6 水文站 , 7 水位站 , 8 雨量站 , 9 水质站 , 10 水文风色站 , 
        /// 100 视频站 , 101 自动闸门 , 102 网格模拟雨量站</param>
        /// <param name="minLevel">最小显示行政层级 [-1,0,1,2,3]</param>
        /// <param name="showCount">是否统计统计数量：0不统计  1统计</param>
        /// <param name="countUnit">树图中的级别的统计范围，逗号分隔的23个数字</param>
        /// <returns></returns>
        public string getAdcdTreeRoot(int gpstype, string minLevel, string showCount, string countUnit)
        {
            // Flag strings for the builder, one character per level or terminal type, with "1"
            // meaning show. Codes 0 to 7 switch on only their own position in the eight-character
            // terminal list, so 2 gives "00100000". Code 100, and any code outside -2 to 7 such as
            // 8, keep all eight types on.
            string adcdSubShowList = "1111111";//行政区划子级别是否显示
            string groupSubShowList = "111111";//分组子级别是否显示
            string gpsShowList = "11111111";//是否显示列表
            if (gpstype == 100)
            {
                adcdSubShowList = "1110001";
                groupSubShowList = "111000";
                gpsShowList = "11111111";
            }
            else if (gpstype == -2)
            {
                // -2 hides every terminal type and group level, and every administrative level
                // except the last position.
                adcdSubShowList = "0000001";
                groupSubShowList = "000000";
                gpsShowList = "00000000";
            }
            else if (gpstype == -1)
            {
                // -1 keeps the same levels as the single-type cases but hides every terminal.
                adcdSubShowList = "1110001";
                groupSubShowList = "111000";
                gpsShowList = "00000000";
            }
            else
            {
                adcdSubShowList = "1110001";
                groupSubShowList = "111000";
                if (gpstype == 0)
                {
                    gpsShowList = "10000000";
                }
                else if (gpstype == 1)
                {
                    gpsShowList = "01000000";
                }
                else if (gpstype == 2)
                {
                    gpsShowList = "00100000";
                }
                else if (gpstype == 3)
                {
                    gpsShowList = "00010000";
                }
                else if (gpstype == 4)
                {
                    gpsShowList = "00001000";
                }
                else if (gpstype == 5)
                {
                    gpsShowList = "00000100";
                }
                else if (gpstype == 6)
                {
                    gpsShowList = "00000010";
                }
                else if (gpstype == 7)
                {
                    gpsShowList = "00000001";
                }
                
            }
            // Always roots at the session's project and code, with the root node shown.
            return getLhAdcdTreeRoot(adcdSubShowList, groupSubShowList, gpsShowList, StaticUtil.softID, StaticUtil.ADCD, minLevel.ToString(), showCount, countUnit , "1");
        }


        /// <summary>
        /// 获取行政区划下级显示树(根据Id获取下级)
        /// </summary>
        /// <param name="id">当前ID,不能为空</param>
        /// <param name="gpstype">终端类型 
        /// -2 所有GPS终端和人员信息 ,
        /// -1 所有GPS终端和GPS人员信息 , 
        /// 0 手机，平板， 
        /// 1GPS车辆 , 2GPS船 , 3GPS人员 , 4GPS物体 , 5未知物体 , 
        /// 6 水文站 , 7 水位站 , 8 雨量站 , 9 水质站 , 10 水文风色站 , 
        /// 100 视频站 , 101 自动闸门 , 102 网格模拟雨量站</param>
        /// <param name="minLevel">最小显示行政层级 [-1,0,1,2,3]</param>
        /// <param name="showCount">是否统计统计数量：0不统计  1统计</param>
        /// <param name="countUnit">树图中的级别的统计范围，逗号分隔的23个数字</param>
        /// <returns></returns>
        public string getAdcdTreeSub(string id, string gpstype, string minLevel, string showCount, string countUnit)
        {
            // Same mapping as getAdcdTreeRoot, but gpstype is a string matched with Equals. "02"
            // or " 2" therefore falls through to the all-terminals default, and a null gpstype
            // throws.
            string adcdSubShowList = "1111111";//行政区划子级别是否显示
            string groupSubShowList = "111111";//分组子级别是否显示
            string gpsShowList = "11111111";//是否显示列表
            if (gpstype.Equals("100"))
            {
                adcdSubShowList = "1110001";
                groupSubShowList = "111000";
                gpsShowList = "11111111";
            }
            else if (gpstype.Equals("-2"))
            {
                adcdSubShowList = "0000001";
                groupSubShowList = "000000";
                gpsShowList = "00000000";
            }
            else if (gpstype.Equals("-1"))
            {
                adcdSubShowList = "1110001";
                groupSubShowList = "111000";
                gpsShowList = "00000000";
            }
            else
            {
                adcdSubShowList = "1110001";
                groupSubShowList = "111000";
                if (gpstype.Equals("0"))
                {
                    gpsShowList = "10000000";
                }
                else if (gpstype.Equals("1"))
                {
                    gpsShowList = "01000000";
                }
                else if (gpstype.Equals("2"))
                {
                    gpsShowList = "00100000";
                }
                else if (gpstype.Equals("3"))
                {
                    gpsShowList = "00010000";
                }
                else if (gpstype.Equals("4"))
                {
                    gpsShowList = "00001000";
                }
                else if (gpstype.Equals("5"))
                {
                    gpsShowList = "00000100";
                }
                else if (gpstype.Equals("6"))
                {
                    gpsShowList = "00000010";
                }
                else if (gpstype.Equals("7"))
                {
                    gpsShowList = "00000001";
                }

            }
            // Passes "0" as showOnlineStatus, so this path always uses the plain builder.
            return getLhAdcdTreeSub(id, adcdSubShowList, groupSubShowList, gpsShowList, StaticUtil.softID, StaticUtil.ADCD, minLevel.ToString(), showCount, countUnit, "0");
        }


        /// <summary>
        /// 保存树节点图标到本地目录
        /// </summary>
        private void saveTreeImage()
        {
            // Any failure while writing images is swallowed, and the tree data is still returned.
            try
            {
                int i = 0;
                // Each file is named by the image's position in the list, matching the imgindex
                // values in LHTreeObj. The relative path resolves against the process's current
                // directory, and the folder is created on first use. Existing files are
                // overwritten each time a tree root is fetched.
                foreach (System.Drawing.Image im in StaticUtil.treeImageList.Images)
                {
                    string filename = "solvoriajs\\nodeimg\\" + i + ".png";
                    FileInfo aa = new FileInfo(filename);
                    if (!aa.Directory.Exists)
                    {
                        aa.Directory.Create();
                    }
                    im.Save(filename);
                    i++;
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// 打开后电话聊天界面
        /// </summary>
        /// <param name="gpsid"></param>
        public static void showNetEaseMessageChat(string gpsid)
        {
            // Static, so it can be called without an instance. A blank id stops with a message.
            if (string.IsNullOrWhiteSpace(gpsid))
            {
                MessageBox.Show("创建聊天失败，聊天对象的编号不能为空！");
                return;
            }
            LHGpsInfo gpsinfo = new LHGpsInfo();
            gpsinfo.gpsId = gpsid;
            gpsinfo.owner = "";
            // Looks the terminal up by id with quotes doubled. When no row is found, the chat
            // still opens with only the id and an empty owner.
            string sql = "select * from lhgpsinfo where gpsid='" + gpsid.Replace("'", "''") + "'";
            DataTable dt = LHSql.GetDataTable(sql);
            if (dt != null && dt.Rows.Count > 0)
            {
                DataRow row = dt.Rows[0];
                StaticUtil.instanceObjFromRow(gpsinfo, row);
            }
            StaticUtil.showNetEaseMessageChat(gpsinfo,null);
        }

        #endregion

        #region 内嵌地球相关业务接口方法


        /// <summary>
        /// 隐藏地图图层
        /// </summary>
        public void hideMapAllLayer()
        {
            // Only layers whose id starts with the shared prefix used by lhgisCreateLayer and
            // lhgisCreateIconLayer are hidden, so layers created elsewhere on the globe stay as
            // they are.
            foreach (LhLayer itemLayer in  LHGis.lhEarthMap.Layers.ListLayer)
            {
                if (itemLayer.Id.StartsWith("wb_20170116"))
                {
                    itemLayer.Visible = false;
                }
            }
        }

        /// <summary>
        /// 显示地图图层
        /// </summary>
        public void showMapAllLayer()
        {
            // Reverses hideMapAllLayer over the same prefixed layers.
            foreach (LhLayer itemLayer in LHGis.lhEarthMap.Layers.ListLayer)
            {
                if (itemLayer.Id.StartsWith("wb_20170116"))
                {
                    itemLayer.Visible = true;
                }
            }
        }

        /// <summary>
        /// 在地球上显示自定义内容的气球
        /// </summary>
        /// <param name="lat"></param>
        /// <param name="lon"></param>
        /// <param name="html"></param>
        public void showHtmlBalloon(string lat,string lon,string html)
        {
            // jsIsBlank screens out script placeholders such as "undefined" before any parsing.
            if (jsIsBlank(html))
            {
                return;
            }
            try
            {
                // Blank or unparseable coordinates become 0 through stringToDouble, so lat "abc"
                // with lon "120" opens the balloon at latitude 0. Values outside ±90 or ±180
                // return silently.
                double latIndex = stringToDouble(lat, 0);
                if (latIndex < -90 || latIndex > 90)
                {
                    return;
                }
                double lonIndex = stringToDouble(lon, 0);
                if (lonIndex < -180 || lonIndex > 180)
                {
                    return;
                }
                if (string.IsNullOrWhiteSpace(html))
                {
                    return;
                }
                // The balloon is anchored at altitude 0.
                LHGis.lhEarthMap.ShowGlobeBrowserBalloon2(html, new LhCoordinate(latIndex, lonIndex, 0));
            }
            catch (Exception e)
            {

            }

        }

        /// <summary>
        /// 隐藏气球
        /// </summary>
        public void lhgis_closeballoon()
        {
            try
            {
                LHGis.lhEarthMap.CloseGlobeBrowserBalloon();
            }
            catch (Exception ex)
            {
                // Unlike most globe calls here, a failure is shown to the user rather than
                // swallowed.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Returns defaultValue for blank or unparseable text instead of throwing. double.Parse
        /// reads the text in the current culture.
        /// </summary>
        private double stringToDouble(string value, double defaultValue)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return defaultValue;
            }
            try
            {
                return double.Parse(value);
            }
            catch (Exception e)
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// 打开子窗口
        /// </summary>
        /// <param name="pParam"></param>
        /// <returns></returns>
        public string lhgis_newWindow(object pParam)
        {
            // pParam is JSON object text. url is required, and modal, title, resizable, topmost,
            // border, showintaskbar, fullscreen, width, height, centerscreen, left and top are
            // optional. A missing or non-integer value reads as -1 and leaves that setting at its
            // default.
            if (jsIsBlank(pParam))
            {
                return "";
            }
            JObject jo = null;
            try
            {
                // Malformed JSON shows a message and returns "", and no window is opened.
                jo = JObject.Parse(pParam.ToString());
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                MessageBox.Show("参数格式不对");
                return "";
            }
            if (jo == null)
            {
                return "";
            }
            string url = jsonDefaultString(jo, "url", "");
            if (string.IsNullOrWhiteSpace(url))
            {
                return "";
            }
            int model = jsonDefaultInt(jo, "modal", -1);
            // The child page gets its own scripting object with no host. closeMainForm from that
            // page does nothing, and its own child windows are tracked separately.
            WFWebBroswer frm = new WFWebBroswer(url,new DefaultWBObjectForScripting());
            if (StaticUtil.mainForm != null)
            {
                // When a main form is known it becomes the owner, so the child stays in front of
                // it and minimises with it.
                frm.Owner = StaticUtil.mainForm;
            }
            
            string title = jsonDefaultString(jo, "title", "");
            if (!string.IsNullOrWhiteSpace(title))
            {
                frm.Text = title;
            }
            // resizable 0 gives a fixed dialog border without minimise or maximise buttons. border
            // 0 is checked afterwards and removes the border entirely, overriding that style.
            int intIndex=jsonDefaultInt(jo,"resizable", -1);
            if (intIndex==0)
            {
                frm.FormBorderStyle = FormBorderStyle.FixedDialog;
                frm.MaximizeBox = false;
                frm.MinimizeBox = false;
            }  
            intIndex = jsonDefaultInt(jo, "topmost", -1);
            if (intIndex == 1)
            {
                frm.TopMost = true;
            } 
            intIndex = jsonDefaultInt(jo, "border", -1);
            if (intIndex == 0)
            {
                frm.FormBorderStyle = FormBorderStyle.None;
            }
            intIndex = jsonDefaultInt(jo, "showintaskbar", -1);
            // A modal window is always kept out of the taskbar, whatever showintaskbar says.
            if (intIndex == 0 || model == 1)
            {
                frm.ShowInTaskbar = false;
            } 
            // fullscreen 1 maximises the window and skips every size and position key.
            intIndex = jsonDefaultInt(jo, "fullscreen", -1);
            if (intIndex == 1)
            {
                frm.WindowState = FormWindowState.Maximized;
            }
            else
            {
                intIndex = jsonDefaultInt(jo, "width", -1);
                // Only positive sizes are applied, so 0 or a missing value keeps the form's
                // default size.
                if (intIndex>0)
                {
                    frm.Width = intIndex;
                }
                intIndex = jsonDefaultInt(jo, "height", -1);
                if (intIndex>0)
                {
                    frm.Height = intIndex;
                }
                intIndex = jsonDefaultInt(jo, "centerscreen", -1);
                if (intIndex==1)
                {
                    frm.StartPosition = FormStartPosition.CenterScreen;
                }
                else
                {
                    // Manual placement applies when either left or top is zero or more, and the
                    // missing one becomes 0: left 200 with no top places the window at (200, 0).
                    // centerscreen 1 takes precedence over both.
                    int left = jsonDefaultInt(jo, "left", -1);
                    int top = jsonDefaultInt(jo, "top", -1);
                    if (left>=0 || top >=0)
                    {
                        if (left<0)
                        {
                            left = 0;
                        }
                        if (top < 0)
                        {
                            top = 0;
                        }
                        frm.StartPosition = FormStartPosition.Manual;
                        frm.Location = new Point(left,top);
                    }
                }
            }
            
            // Registered before showing, so the id is valid for the whole time the window is open.
            listWindow.Add(nChildWindowCnt, frm);
            string id = nChildWindowCnt.ToString();
            nChildWindowCnt++;
            // modal 1 blocks in ShowDialog until the window closes, so script receives the id only
            // afterwards. Otherwise Show returns at once.
            if (model==1)
            {
                frm.ShowDialog();
            } 
            else
            {
                frm.Show();
            } 
            return id;
        }

        /// <summary>
        /// 关闭子窗口
        /// </summary>
        /// <param name="id"></param>
        public void lhgis_closeSubWindow(object id)
        {
            // id must be the integer text of a window this instance opened. Blank values, -1,
            // unknown ids and non-integer text are ignored.
            if (jsIsBlank(id))
            {
                return;
            }
            if (!IsInt(id.ToString()))
            {
                return;
            }
            int intId = int.Parse(id.ToString());
            if (intId==-1)
            {
                return;
            }
            if (!listWindow.Keys.Contains(intId))
            {
                return;
            }
            WFWebBroswer wb = listWindow[intId] ;
            if (wb==null)
            {
                return;
            }
            // Closes the window, drops it from the map, then disposes it, so a second call with
            // the same id finds nothing.
            wb.Close();
            listWindow.Remove(intId);
            wb.Dispose();
        }

        /// <summary>
        /// 在地球上显示一个可动态修改的内嵌浏览器
        /// </summary>
        /// <param name="url">网页地址(url和html两个参数只有一个能起效果)</param>
        /// <param name="type">显示方式(floatwindow:浮动界面；balloon：气球)</param>
        /// <param name="width">显示内容的范围宽</param>
        /// <param name="height">显示内容的范围高</param>
        public void showFormOnLhEarth(string url, string type, string width, string height)
        {
            // A blank url does nothing. Otherwise the shared formWebUC shows the url with the
            // given display type and the width and height strings.
            if (string.IsNullOrWhiteSpace(url))
            {
                return;
            }
            if (formWebUC == null)
            {
                formWebUC = new WebUC();
            }
            formWebUC.showWebUc(url, type, width, height);
        }

        /// <summary>
        /// 在地球上显示一个可动态修改的悬停浏览器
        /// </summary>
        /// <param name="pointX"></param>
        /// <param name="pointY"></param>
        /// <param name="html"></param>
        /// <param name="type"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        public void showHoverFormOnLhEarth(string pointX, string pointY, string html, string type, string width, string height)
        {
        }

        /// <summary>
        /// 隐藏悬停浏览器
        /// </summary>
        public void hideHoverFormOnLhEarth()
        {

        }

        /// <summary>
        /// 开始移动测点icon或point
        /// </summary>
        /// <param name="layerId"></param>
        /// <param name="featureId"></param>
        public void startMoveLhEarthFeature(string layerId, string featureId)
        {
            // The point layer with this id is searched first. If it exists but lacks the feature,
            // the icon layer is not tried and nothing moves.
            string pointLayerName = "wb_20170116_pnt_" + layerId;
            LhLayer currentPointLayer = LHGis.lhEarthMap.Layers.GetLayerById(pointLayerName);
            if (currentPointLayer != null)
            {
                LhFeature feature = currentPointLayer.GetFeature(featureId);
                if (feature != null && feature is LhPointPlacemark)
                {
                    LhPointPlacemark pnt = feature as LhPointPlacemark;
                    // Storing the feature in the static field lets stopMoveLhEarthFeature end the
                    // move later, possibly from another instance.
                    currentLhPointPlacemark = pnt;
                    featureIsMoving = true;
                    pnt.StartMove();
                }   
            }
            else
            {
                string iconLayerName = "wb_20170116_icn_" + layerId;
                currentPointLayer = LHGis.lhEarthMap.Layers.GetLayerById(iconLayerName);
                if (currentPointLayer != null)
                {
                    // Icon layers are searched only when no point layer with this id exists, and
                    // only an LhUserIcon feature starts moving.
                    LhFeature feature = currentPointLayer.GetFeature(featureId);
                    if (feature != null && feature is LhUserIcon)
                    {
                        LhUserIcon pnt = feature as LhUserIcon;
                        currentLhUserIcon = pnt;
                        featureIsMoving = true;
                        pnt.StartMove();
                    }
                }
            }
        }
        /// <summary>
        /// 停止移动图标
        /// </summary>
        public void stopMoveLhEarthFeature()
        {
            // A placemark is stopped in preference to an icon, and both fields are cleared so the
            // next start begins with no leftover feature. StopMove receives true.
            if (featureIsMoving)
            {
                featureIsMoving = false;
                if (currentLhPointPlacemark != null)
                {
                    currentLhPointPlacemark.StopMove(true);
                }
                else if (currentLhUserIcon != null)
                {
                    currentLhUserIcon.StopMove(true);
                }
                currentLhPointPlacemark = null;
                currentLhUserIcon = null;
            }
        }

        /// <summary>
        /// 清空图层中的点
        /// </summary>
        /// <param name="layerId"></param>
        public void removeFeatureByLayerId(string layerId)
        {
            // When a point layer with this id exists it is cleared and the method returns, so an
            // icon layer with the same id is left untouched.
            string layerNameForPoint = "wb_20170116_pnt_" + layerId;
            LhLayer layerForPoint = LHGis.lhEarthMap.Layers.GetLayerById(layerNameForPoint);
            if (layerForPoint != null)
            {
                layerForPoint.RemoveAllFeatures();
                return;
            }
            string layerNameForIcon = "wb_20170116_icn_" + layerId;
            LhLayer layerForIcon = LHGis.lhEarthMap.Layers.GetLayerById(layerNameForIcon);
            if (layerForIcon != null)
            {
                layerForIcon.RemoveAllFeatures();
            }
        }

        /// <summary>
        /// 查找gpstype类型（100:所有终端；0手机，1GPS车辆，2GPS船，3GPS人员，4）
        /// 和最小行政级别（0特期，1市，2县，3乡镇及街道）
        /// </summary>
        /// <param name="gpstype"></param>
        /// <returns></returns>
        public string findAllTerminalPoint(string gpstype, string minlevel)
        {
            // These defaults last only until a conversion fails. Any exception, including a
            // non-numeric gpstype or minlevel, ends with "".
            int gps = -1;
            int level = 7 ;
            try
            {
                gps = Convert.ToInt32(gpstype);
                level = Convert.ToInt32(minlevel);
                List<GpsLocationDTO> listDto = new List<GpsLocationDTO>();
                // Phones (type 0) and other terminals are gathered into one list. Code -1 gives
                // "[]", 0 gives phones only, 100 gives both, and any other value gives only
                // non-phones of that exact type.
                findPhonePoint(gps, level, listDto);
                findNotPhonePoint(gps, level, listDto);
                return JsonConvert.SerializeObject(listDto);
            }
            catch (Exception e)
            {
                
            }
            return "";
        }

        /// <summary>
        /// 查找GPS手机终端
        /// </summary>
        /// <param name="gpstype"></param>
        /// <returns></returns>
        private void findPhonePoint(int gpstype, int minlevel, List<GpsLocationDTO> list)
        {
            if (gpstype == -1)
            {
                return;
            }
            if (gpstype == 100 || gpstype == 0)
            {
                // Phones carry their live position from gpsreal. The query is limited to the
                // current project and to codes matching the getAdcdByType pattern followed by %.
                string adcd = getAdcdByType(minlevel);
                string sql = "select ginfo.*,re.latitude as latitude,re.longitude as longitude,re.tm as tm,re.outBorderFlg as outBorderFlg,gpower.roleList as roleList  from gpsreal re,lhgpsinfo ginfo,lhgpspower gpower where re.gpsid=ginfo.gpsid and ginfo.gpsid=gpower.gpsid and ginfo.gpstype=0 and re.sysID='" + StaticUtil.softID + "' and gpower.projectid='" + StaticUtil.softID + "' and ginfo.adcd like '" + adcd + "%'";
                DataTable dtGps = LHSql.GetDataTable(sql);
                if (dtGps != null && dtGps.Rows.Count > 0)
                {
                    for (int i = 0; i < dtGps.Rows.Count; i++)
                    {
                        // Flag 0 tells addSingleGpsinfoDtoToList that the row has the gpsreal
                        // position columns.
                        addSingleGpsinfoDtoToList(dtGps.Rows[i], list, 0);
                    }
                }
            }
                
        }

        /// <summary>
        /// 查找GPS手机终端以外的终端
        /// </summary>
        /// <param name="gpstype"></param>
        /// <returns></returns>
        private void findNotPhonePoint(int gpstype, int minlevel, List<GpsLocationDTO> list)
        {
            string sql = "";
            // -1 and 0 leave the non-phone part empty. 0 is handled entirely by findPhonePoint.
            if (gpstype == -1 || gpstype == 0)
            {
                return;
            }
            else if (gpstype == 100)
            {
                string adcd = getAdcdByType(minlevel);
                // For 100, every non-phone type is read from lhgpsinfo joined with lhgpspower.
                // These rows have no live position columns.
                sql = "select t1.*,t2.roleList as roleList from lhgpsinfo t1,lhgpspower t2 where t1.gpsid=t2.gpsid and t2.projectid='" + StaticUtil.softID + "' and t1.gpstype<>0 and t1.adcd like '" + adcd + "%'";
            }
            else
            {
                string adcd = getAdcdByType(minlevel);
                // gpstype is an int here, so it goes into the SQL unquoted as an exact type match.
                sql = "select t1.*, t2.roleList as roleList from lhgpsinfo t1,lhgpspower t2 where t1.gpsid=t2.gpsid and t2.projectid='" + StaticUtil.softID + "' and t1.gpstype=" + gpstype + " and t1.adcd like '" + adcd + "%'";
            }
            DataTable dtGps = LHSql.GetDataTable(sql);
            if (dtGps != null && dtGps.Rows.Count > 0)
            {
                for (int i = 0; i < dtGps.Rows.Count; i++)
                {
                    //GPS,水文，雨量等站点类
                    addSingleGpsinfoDtoToList(dtGps.Rows[i], list, 1);
                }
            }
        }

        /// <summary>
        /// 重一行GPSINFO值中获取信息生成GpsLocationDTO对象，并加入的指定List中，如果失败则舍弃
        /// </summary>
        /// <param name="row"></param>
        /// <param name="list"></param>
        /// <param name="gpstype">0手机，1GPS车辆，2GPS船，3GPS人员，4</param>
        private void addSingleGpsinfoDtoToList(DataRow row, List<GpsLocationDTO> list, int gpstype)
        {
            // A failure on one row, such as a missing column, drops that row silently and keeps
            // the rest.
            try
            {
                string roleList = row["roleList"].ToString();
                // Picks the first non-empty id in the bar-wrapped role list, so "|3||5|" gives "3"
                // and an empty list gives "".
                string[] arr = roleList.Split('|');
                string roleId = "";
                foreach (string tagId in arr)
                {
                    if (!string.IsNullOrWhiteSpace(tagId) && tagId.Length > 0 && !tagId.Equals("|"))
                    {
                        roleId = tagId;
                        break;
                    }
                }
                // sourceId comes from the first role's lhrole row, and is "0" when no value is
                // found.
                string sourceId = getSourceIdByRoleId(roleId);
                LHGpsInfo info = new LHGpsInfo();
                GpsLocationDTO qo = new GpsLocationDTO();
                StaticUtil.instanceObjFromRow(info, row);
                qo.lhGpsInfo = info;
                qo.sourceId = sourceId;
                // Only phone rows (flag 0) have latitude, longitude, outBorderFlg and tm columns
                // to copy. Other rows get empty outBorderFlg and tm, and their position is not
                // overwritten.
                if (gpstype == 0)
                {
                    info.lat = row["latitude"].ToString();
                    info.lon = row["longitude"].ToString();
                    qo.outBorderFlg = row["outBorderFlg"].ToString();
                    qo.tm = row["tm"].ToString();
                }
                else
                {
                    qo.outBorderFlg = "";
                    qo.tm = "";
                }
                list.Add(qo);
            }
            catch (Exception ex)
            {

            }
        }

        private string getSourceIdByRoleId(string roleid)
        {
            // Runs even for a blank roleid, and that case normally falls through to "0".
            string sql = "select sourceid from lhrole where roleid='" + roleid + "'";
            object tmpObj = LHSql.GetSingleValue(sql);
            if (tmpObj != null)
            {
                return tmpObj.ToString();
            }
            return "0";
        }

        /// <summary>
        /// Builds a SQL LIKE pattern over the 15-character code, where "_" matches any one
        /// character, and callers append "%". With ADCD "330100000000000", level 1 gives
        /// "330000000000000", 2 gives "33__00000000000", 3 gives "33____000000000", and 6 gives
        /// "33", matching every code that starts with 33. A code starting with "00" gets wildcards
        /// in its first two places too. Level 0 gives the all-zero code, and any other level gives
        /// "", which matches everything.
        /// </summary>
        private string getAdcdByType(int minlevel)
        {
            if (minlevel == 0)
            {
                return "000000000000000";
            }
            else if (minlevel == 1)
            {
                if (StaticUtil.ADCD.StartsWith("00"))
                {
                    return "__0000000000000";
                }
                return StaticUtil.ADCD.Substring(0, 2) + "0000000000000";
            }
            else if (minlevel == 2)
            {
                if (StaticUtil.ADCD.StartsWith("00"))
                {
                    return "____00000000000";
                }
                return StaticUtil.ADCD.Substring(0, 2) + "__00000000000";
            }
            else if (minlevel == 3)
            {
                if (StaticUtil.ADCD.StartsWith("00"))
                {
                    return "______000000000";
                }
                return StaticUtil.ADCD.Substring(0, 2) + "____000000000";
            }
            else if (minlevel == 4)
            {
                if (StaticUtil.ADCD.StartsWith("00"))
                {
                    return "_________000000";
                }
                return StaticUtil.ADCD.Substring(0, 2) + "_______000000";
            }
            else if (minlevel == 5)
            {
                if (StaticUtil.ADCD.StartsWith("00"))
                {
                    return "____________000";
                }
                return StaticUtil.ADCD.Substring(0, 2) + "__________000";
            }
            else if (minlevel == 6)
            {
                if (StaticUtil.ADCD.StartsWith("00"))
                {
                    return "";
                }
                return StaticUtil.ADCD.Substring(0, 2);
            }
            return "";
        }

        /// <summary>
        /// 定位到图层中的单个点
        /// </summary>
        /// <param name="layerId">图层ID</param>
        /// <param name="featureId">点ID</param>
        /// <param name="viewHeight">视点高度</param>
        public void flyToCurrnetPoint(string layerId, string featureId, string viewHeight)
        {
            // The point layer is tried first, and the icon layer only when no point layer exists.
            // The feature's lat and lon plus the viewHeight text are joined as "lat,lon,height"
            // for lhgisFlyto. When neither layer exists, nothing happens.
            string pointLayerName = "wb_20170116_pnt_" + layerId;
            LhLayer currentPointLayer = LHGis.lhEarthMap.Layers.GetLayerById(pointLayerName);
            LhPointPlacemark pointPlacemark = null;
            if (currentPointLayer != null)
            {
                // A feature that is not found gives the "no coordinates" message rather than a
                // flight.
                pointPlacemark = (LhPointPlacemark)currentPointLayer.GetFeature(featureId);
                if (pointPlacemark != null)
                {
                    string parameter = pointPlacemark.Coord.Lat + "," + pointPlacemark.Coord.Lon + "," + viewHeight;
                    lhgisFlyto(parameter);
                }
                else
                {
                    MessageBox.Show("没有经纬度信息，无法定位");
                }
            }
            else
            {
                string iconLayerName = "wb_20170116_icn_" + layerId;
                currentPointLayer = LHGis.lhEarthMap.Layers.GetLayerById(iconLayerName);
                if (currentPointLayer != null)
                {
                    LhUserIcon pointPlacemarkIcon = (LhUserIcon)currentPointLayer.GetFeature(featureId);
                    if (pointPlacemarkIcon != null)
                    {
                        string parameter = pointPlacemarkIcon.Coord.Lat + "," + pointPlacemarkIcon.Coord.Lon + "," + viewHeight;
                        lhgisFlyto(parameter);
                    }
                    else
                    {
                        MessageBox.Show("没有经纬度信息，无法定位");
                    }
                }

            }
        }

        /// <summary>
        /// 启动视频监控，传入监控设备对应的gpsId
        /// </summary>
        /// <param name="gpsid"></param>
        /// <param name="name"></param>
        public void showVedio(string gpsid, string name)
        {
            // The arguments are gpsid, name and the project's serverForPower joined by single
            // spaces. The program is ShowVideo.exe in the application base directory.
            string args = gpsid + " " + name + " " + StaticUtil.lhproject.serverForPower;
            StaticUtil.runEXE(AppDomain.CurrentDomain.BaseDirectory + "\\ShowVideo.exe", args);
        }

        #endregion

        #region 地球相关方法，新版失效
        /// <summary>
        /// 清空图层中的点
        /// </summary>
        /// <param name="pLayerid"></param>
        public void lhgisClearAllfeature(string pLayerid)
        {

            // Takes the full layer id with no prefix added, unlike removeFeatureByLayerId.
            LhLayer layer = LHGis.lhEarthMap.Layers.GetLayerById(pLayerid);
            if (layer == null)
            {
                return;
            }
            layer.RemoveAllFeatures();

        }

        /// <summary>
        /// 加载单个点到界面
        /// </summary>
        /// <param name="pParam"></param>
        public void lhgisDrawpoint(string pParam)
        {
            try
            {
                // pParam maps onto Pmentgispoint. Any error, such as bad JSON, an unknown colour
                // or an unparseable font size, is swallowed and nothing is drawn.
                Pmentgispoint entgispoint = JsonConvert.DeserializeObject<Pmentgispoint>(pParam);
                if (entgispoint == null)
                {
                    return;
                }
                #region 创建图层
                // Creates or reuses the "_pnt_" layer. The view heights apply only when the layer
                // is new.
                LhLayer currentLayer = lhgisCreateLayer(entgispoint.layerid, entgispoint.layerviewmaxheight.ToString(), entgispoint.layerviewminheight.ToString());
                #endregion
                #region 坐标
                // The constructor takes latitude, longitude, altitude in that order, the same
                // order lhgisFlyto and the update methods use.
                LhCoordinate point = new LhCoordinate(entgispoint.lat, entgispoint.lon, entgispoint.alt);
                LhPointPlacemark pointPlacemark = new LhPointPlacemark(point);
                pointPlacemark.Id = entgispoint.pointid;
                pointPlacemark.LabelText = entgispoint.title;
                if (!string.IsNullOrEmpty(entgispoint.imimgpath))
                {
                    // Slashes become backslashes and the path is appended to the application base,
                    // so "img/a.png" becomes the base folder plus "img\a.png".
                    pointPlacemark.ImagePath = CurBinDebugPath + entgispoint.imimgpath.Replace("/", "\\");
                }
                //存储自定义数据
                pointPlacemark.SetValue(_gislparamkey, entgispoint.lparam);//存储左键参数
                pointPlacemark.SetValue(_gisrparamkey, entgispoint.rparam);//存储右键参数
                //注解的文字样式
                if (!string.IsNullOrEmpty(entgispoint.titlecolor))
                {
                    // Colours use HTML notation through ColorTranslator.FromHtml, such as
                    // "#ff0000" or a named colour.
                    pointPlacemark.LabelColor = ColorTranslator.FromHtml(entgispoint.titlecolor);
                }
                // The font is set only when both family and size are given. Any non-empty isbold,
                // "0" included, makes it bold. float.Parse reads the size in the current culture.
                if ((!string.IsNullOrEmpty(entgispoint.fontfamily)) && (!string.IsNullOrEmpty(entgispoint.fontsize)))
                {
                    if (!string.IsNullOrEmpty(entgispoint.isbold))
                    {
                        pointPlacemark.LabelFont = new Font(entgispoint.fontfamily, float.Parse(entgispoint.fontsize), FontStyle.Bold);
                    }
                    else
                    {
                        pointPlacemark.LabelFont = new Font(entgispoint.fontfamily, float.Parse(entgispoint.fontsize), FontStyle.Regular);
                    }
                }
                // Added to the layer, then refreshed through UpdateFeature so that it shows at
                // once.
                currentLayer.AddFeature(pointPlacemark);
                //刷新图层
                currentLayer.UpdateFeature(pointPlacemark);
                #endregion
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// 更新单个点到界面
        /// </summary>
        /// <param name="pParam"></param>
        public void lhgisUpdatepoint(string pParam)
        {
            if (jsIsBlank(pParam))
            {
                return;
            }
            try
            {
                // Only an existing placemark in an existing "_pnt_" layer is updated. A missing
                // layerid, layer, pointid, or a non-placemark feature returns quietly.
                JObject jo = JObject.Parse(pParam);
                if (jo == null)
                {
                    return;
                }
                string layerId = jsonDefaultString(jo, "layerid", "");
                if (string.IsNullOrWhiteSpace(layerId))
                {
                    return;
                }
                LhLayer currentLayer = LHGis.lhEarthMap.Layers.GetLayerById("wb_20170116_pnt_" + layerId);
                if (currentLayer==null)
                {
                    return;
                }
                string ptId = jsonDefaultString(jo, "pointid", "");
                if (string.IsNullOrWhiteSpace(ptId))
                {
                    return;
                }
                LhFeature feature = currentLayer.GetFeature(ptId);
                if (feature == null || !(feature is LhPointPlacemark))
                {
                    return;
                }
                LhPointPlacemark pointPlacemark = (LhPointPlacemark)feature;
                bool changeCoord = false;
                // -999 marks a missing or non-numeric value. lat and lon are each taken only when
                // in range, and otherwise the old value is kept. alt is taken only when
                // non-negative and different. With {"lat":31} the point moves to latitude 31 at
                // its old longitude and altitude.
                double lat = jsonDefaultDouble(jo, "lat", -999);
                if (lat >= -90 && lat <= 90)
                {
                    changeCoord = true;
                }
                else
                {
                    lat = pointPlacemark.Coord.Lat;
                }

                double lon = jsonDefaultDouble(jo, "lon", -999);
                if (lon >= -180 && lon <= 180)
                {
                    changeCoord = true;
                }
                else
                {
                    lon = pointPlacemark.Coord.Lon;
                }

                double alt = jsonDefaultDouble(jo, "alt", -999);
                if (alt >= 0 && alt != pointPlacemark.Coord.Alt)
                {
                    changeCoord = true;
                }
                else
                {
                    alt = pointPlacemark.Coord.Alt;
                }
                // A new coordinate object is built only when some axis changed, so an update with
                // no position keys leaves Coord as it was.
                if (changeCoord)
                {
                    pointPlacemark.Coord = new LhCoordinate(lat, lon, alt);
                }
                
                // The title is always compared against the JSON value, so leaving out "title"
                // clears the label.
                string txt = jsonDefaultString(jo, "title", "");
                if (!txt.Equals(pointPlacemark.LabelText))
                {
                    pointPlacemark.LabelText = txt;
                }
                
                // An empty image path keeps the current image. Otherwise the same base-directory
                // rule as in lhgisDrawpoint applies, and the path is reassigned only when it
                // differs.
                txt = jsonDefaultString(jo, "imimgpath", "");
                if (!string.IsNullOrWhiteSpace(txt))
                {
                    txt = CurBinDebugPath + txt.Replace("/", "\\");
                    if (!txt.Equals(pointPlacemark.ImagePath))
                    {
                        pointPlacemark.ImagePath = txt;
                    }
                }
                //存储自定义数据
                pointPlacemark.SetValue(_gislparamkey, jsonDefaultString(jo, "lparam", ""));//存储左键参数  
                // Both click parameters are overwritten, and become "" when the JSON leaves them
                // out.
                pointPlacemark.SetValue(_gisrparamkey, jsonDefaultString(jo, "rparam", ""));//存储右键参数
                //注解的文字样式
                txt = jsonDefaultString(jo, "titlecolor", "");
                if (!string.IsNullOrEmpty(txt))
                {
                    pointPlacemark.LabelColor = ColorTranslator.FromHtml(txt);
                }
                string ft = jsonDefaultString(jo, "fontfamily", "");
                string ftsz = jsonDefaultString(jo, "fontsize", "");
                if ((!string.IsNullOrEmpty(ft)) && (!string.IsNullOrEmpty(ftsz)))
                {
                    // Here bold needs isbold to be exactly the integer 1, unlike lhgisDrawpoint
                    // where any non-empty value counts.
                    int blIndex = jsonDefaultInt(jo, "isbold", -1);
                    if (blIndex == 1)
                    {
                        pointPlacemark.LabelFont = new Font(ft, float.Parse(ftsz), FontStyle.Bold);
                    }
                    else
                    {
                        pointPlacemark.LabelFont = new Font(ft, float.Parse(ftsz), FontStyle.Regular);
                    }
                }
                //刷新
                pointPlacemark.Update();
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// 加载单个图标到界面
        /// </summary>
        /// <param name="pParam"></param>
        public void lhgisDrawicon(string pParam)
        {
            if (jsIsBlank(pParam))
            {
                return;
            }
            try
            {
                JObject jo = JObject.Parse(pParam);
                if (jo == null)
                {
                    return;
                }
                // Keys are read with the indexer, so layerid, layerviewmaxheight,
                // layerviewminheight, lat, lon, alt, id, imimgpath, lparam, rparam and title must
                // all be present. A titled icon also needs titlecolor, fontfamily, fontsize and
                // isbold. A missing key throws, the catch swallows it, and the icon is not drawn.
                LhLayer currentLayer = lhgisCreateIconLayer(jo["layerid"].ToString(), jo["layerviewmaxheight"].ToString(), jo["layerviewminheight"].ToString());
                LhCoordinate point = new LhCoordinate(double.Parse(jo["lat"].ToString()), double.Parse(jo["lon"].ToString()), double.Parse(jo["alt"].ToString()));
                LhUserIcon userIcon = new LhUserIcon(point);
                userIcon.Id = jo["id"].ToString();
                string imgPath = jo["imimgpath"].ToString();
                if (!string.IsNullOrEmpty(imgPath))
                {
                    // Empty imimgpath leaves the icon's default image. Otherwise the path is
                    // rooted at the application base with slashes turned into backslashes.
                    userIcon.IconPath = CurBinDebugPath + imgPath.Replace("/", "\\");
                }
                //存储自定义数据
                userIcon.SetValue(_gislparamkey, jo["lparam"].ToString());//存储左键参数
                userIcon.SetValue(_gisrparamkey, jo["rparam"].ToString());//存储右键参数
                string title = jo["title"].ToString();
                // A blank title hides the tooltip and skips every font key.
                if (string.IsNullOrWhiteSpace(title))
                {
                    userIcon.ShowToolTip = false;
                }
                else
                {
                    userIcon.ShowToolTip = true;
                    userIcon.ToolTipText = title;
                    string txt = jo["titlecolor"].ToString();
                    if (!string.IsNullOrEmpty(txt))
                    {
                        userIcon.ToolTipColor = ColorTranslator.FromHtml(txt);
                    }
                    txt = jo["fontfamily"].ToString();
                    // The default tooltip font is this family at size 14, bold. A size of zero or
                    // less falls back to 14. isbold "1" gives bold, any other non-blank value
                    // gives regular, and blank keeps bold.
                    string fontFamily = "宋体";
                    float fontSize = 14;
                    FontStyle fontStyle = FontStyle.Bold;
                    if (!string.IsNullOrEmpty(txt))
                    {
                        fontFamily = txt;
                    }
                    txt = jo["fontsize"].ToString();
                    if (!string.IsNullOrWhiteSpace(txt))
                    {
                        fontSize = float.Parse(txt);
                        if (fontSize <= 0)
                        {
                            fontSize = 14;
                        }
                    }
                    txt = jo["isbold"].ToString();
                    if (!string.IsNullOrWhiteSpace(txt))
                    {
                        if ("1".Equals(txt))
                        {
                            fontStyle = FontStyle.Bold;
                        }
                        else
                        {
                            fontStyle = FontStyle.Regular;
                        }
                    }
                    userIcon.ToolTipFont = new Font(fontFamily, fontSize, fontStyle);
                }
                // Added to the icon layer, then refreshed so that it shows at once.
                currentLayer.AddFeature(userIcon);
                //刷新图层
                currentLayer.UpdateFeature(userIcon);
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// 更新单个图标到界面
        /// </summary>
        /// <param name="pParam"></param>
        public void lhgisUpdateicon(string pParam)
        {
            if (jsIsBlank(pParam))
            {
                return;
            }
            try
            {
                JObject jo = JObject.Parse(pParam);
                if (jo == null)
                {
                    return;
                }
                // Same lookup rules as lhgisUpdatepoint, but on the "_icn_" layer and with the key
                // "id".
                string layerId = jsonDefaultString(jo, "layerid", "");
                if (string.IsNullOrWhiteSpace(layerId))
                {
                    return;
                }
                LhLayer currentLayer = LHGis.lhEarthMap.Layers.GetLayerById("wb_20170116_icn_" + layerId);
                if (currentLayer == null)
                {
                    return;
                }
                string iconId = jsonDefaultString(jo, "id", "");
                if (string.IsNullOrWhiteSpace(iconId))
                {
                    return;
                }
                LhFeature feature = currentLayer.GetFeature(iconId);
                if (feature == null || !(feature is LhUserIcon))
                {
                    return;
                }
                LhUserIcon userIcon = (LhUserIcon)feature;
                bool changeCoord = false;
                // Same -999 marker and per-axis keep-old rule as for points.
                double lat = jsonDefaultDouble(jo, "lat", -999);
                if (lat >= -90 && lat <= 90)
                {
                    changeCoord = true;
                }
                else
                {
                    lat = userIcon.Coord.Lat;
                }

                double lon = jsonDefaultDouble(jo, "lon", -999);
                if (lon >= -180 && lon <= 180)
                {
                    changeCoord = true;
                }
                else
                {
                    lon = userIcon.Coord.Lon;
                }

                double alt = jsonDefaultDouble(jo, "alt", -999);
                if (alt >= 0 && alt != userIcon.Coord.Alt)
                {
                    changeCoord = true;
                }
                else
                {
                    alt = userIcon.Coord.Alt;
                }
                if (changeCoord)
                {
                    userIcon.Coord = new LhCoordinate(lat, lon, alt);
                }

                // A missing title clears the tooltip text, and the branch below then hides the
                // tooltip.
                string title = jsonDefaultString(jo, "title", "");
                if (!title.Equals(userIcon.ToolTipText))
                {
                    userIcon.ToolTipText = title;
                }

                string txt = jsonDefaultString(jo, "imimgpath", "");
                if (!string.IsNullOrWhiteSpace(txt))
                {
                    txt = CurBinDebugPath + txt.Replace("/", "\\");
                    if (!txt.Equals(userIcon.IconPath))
                    {
                        userIcon.IconPath = txt;
                    }
                }
                //存储自定义数据
                userIcon.SetValue(_gislparamkey, jsonDefaultString(jo, "lparam", ""));//存储左键参数
                userIcon.SetValue(_gisrparamkey, jsonDefaultString(jo, "rparam", ""));//存储右键参数
                // Tooltip styling is touched only when a title remains. Colour and font change
                // only when their keys are given.
                if (string.IsNullOrWhiteSpace(title))
                {
                    userIcon.ShowToolTip = false;
                }
                else
                {
                    userIcon.ShowToolTip = true;
                    txt = jsonDefaultString(jo, "titlecolor", "");
                    if (!string.IsNullOrEmpty(txt))
                    {
                        userIcon.ToolTipColor = ColorTranslator.FromHtml(txt);
                    }
                    string ft = jsonDefaultString(jo, "fontfamily", "");
                    string ftsz = jsonDefaultString(jo, "fontsize", "");
                    if ((!string.IsNullOrEmpty(ft)) && (!string.IsNullOrEmpty(ftsz)))
                    {
                        // Bold needs isbold exactly 1, and the font changes only when both family
                        // and size are present.
                        int blIndex = jsonDefaultInt(jo, "isbold", -1);
                        if (blIndex == 1)
                        {
                            userIcon.ToolTipFont = new Font(ft, float.Parse(ftsz), FontStyle.Bold);
                        }
                        else
                        {
                            userIcon.ToolTipFont = new Font(ft, float.Parse(ftsz), FontStyle.Regular);
                        }
                    }
                }
                //刷新
                userIcon.Update();
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// 在图层上画线
        /// </summary>
        /// <param name="pParam"></param>
        public void lhgisDrawline(string pParam)
        {
            if (jsIsBlank(pParam))
            {
                return;
            }
            try
            {
                JObject jo = JObject.Parse(pParam);
                if (jo == null)
                {
                    return;
                }
                // layerid and id are required, and coords must give at least one pair, or the call
                // returns without drawing.
                string layerId = jsonDefaultString(jo, "layerid", "");
                if (string.IsNullOrWhiteSpace(layerId))
                {
                    return;
                }
                // Lines and polygons go into the "_pnt_" layer. The default heights "-1" and "-1"
                // set no altitude limits, since max is not greater than min.
                LhLayer currentLayer = lhgisCreateLayer(layerId, jsonDefaultString(jo, "layerviewmaxheight", "-1"), jsonDefaultString(jo, "layerviewminheight", "-1"));
                if (currentLayer == null)
                {
                    return;
                }
                // coords is space-separated "lon,lat" pairs; see convCoordinates.
                List<LhCoordinate> coords = convCoordinates(jsonDefaultString(jo, "coords", ""));
                if (coords == null)
                {
                    return;
                }
                string lineId = jsonDefaultString(jo, "id", "");
                if (string.IsNullOrWhiteSpace(lineId))
                {
                    return;
                }
                // linetype is matched case-insensitively through ToUpper, and an unknown value
                // becomes SOLID.
                int lineWidth = jsonDefaultInt(jo, "linewidth", 1);
                string txt = jsonDefaultString(jo, "linetype", "SOLID").ToUpper();
                LhLineStyle lineStyle;
                if ("SOLID".Equals(txt))
                {
                    lineStyle = LhLineStyle.SOLID;
                }
                else if ("DASH".Equals(txt))
                {
                    lineStyle = LhLineStyle.DASH;
                }
                else if ("DASHDOT".Equals(txt))
                {
                    lineStyle = LhLineStyle.DASHDOT;
                }
                else
                {
                    lineStyle = LhLineStyle.SOLID;
                }
                // The colour defaults to "#fff". Opacity is clamped to 0..255, so 300 becomes 255
                // and -5 becomes 0.
                txt = jsonDefaultString(jo, "linecolor", "#fff");
                Color lineColor = ColorTranslator.FromHtml(txt);
                int lineOpacity = jsonDefaultInt(jo, "lineOpacity", 255);
                if (lineOpacity < 0)
                {
                    lineOpacity = 0;
                }
                if (lineOpacity > 255)
                {
                    lineOpacity = 255;
                }
                // Highlight width, colour and opacity follow the same defaults and clamp as the
                // normal line.
                int highlightWidth = jsonDefaultInt(jo, "linehighlightwidth", 1);
                txt = jsonDefaultString(jo, "linehighlightcolor", "#fff");
                Color highlightColor = ColorTranslator.FromHtml(txt);
                int highlightOpacity = jsonDefaultInt(jo, "lineOpacityHilight", 255);
                if (highlightOpacity < 0)
                {
                    highlightOpacity = 0;
                }
                if (highlightOpacity > 255)
                {
                    highlightOpacity = 255;
                }
                // Width, style, colour and opacity are given to the polyline in both normal and
                // highlight form. Then the id is set and the line is added and refreshed.
                LhPolyline polyline = new LhPolyline(coords, lineWidth, lineStyle, lineColor, lineOpacity, highlightWidth, highlightColor, highlightOpacity);
                polyline.Id = lineId;
                currentLayer.AddFeature(polyline);
                //刷新图层
                currentLayer.UpdateFeature(polyline);
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// 在图层上画多边形
        /// </summary>
        /// <param name="pParam"></param>
        public void lhgisDrawPolygon(string pParam)
        {
            if (jsIsBlank(pParam))
            {
                return;
            }
            try
            {
                JObject jo = JObject.Parse(pParam);
                if (jo == null)
                {
                    return;
                }
                string layerId = jsonDefaultString(jo, "layerid", "");
                if (string.IsNullOrWhiteSpace(layerId))
                {
                    return;
                }
                LhLayer currentLayer = lhgisCreateLayer(layerId, jsonDefaultString(jo, "layerviewmaxheight", "-1"), jsonDefaultString(jo, "layerviewminheight", "-1"));
                if (currentLayer == null)
                {
                    return;
                }
                List<LhCoordinate> coords = convCoordinates(jsonDefaultString(jo, "coords", ""));
                if (coords == null)
                {
                    return;
                }
                string polygonId = jsonDefaultString(jo, "id", "");
                if (string.IsNullOrWhiteSpace(polygonId))
                {
                    return;
                }
                // Polygon keys use camel case (lineWidth, lineColor, lineWidthHilight,
                // lineColorHilight, fillColor, fillColorHilight). lhgisDrawline uses lower-case
                // keys, and only lineOpacity and lineOpacityHilight are spelled the same in both.
                int lineWidth = jsonDefaultInt(jo, "lineWidth", 1);
                string txt = jsonDefaultString(jo, "lineColor", "#fff");
                Color lineColor = ColorTranslator.FromHtml(txt);
                int lineOpacity = jsonDefaultInt(jo, "lineOpacity", 255);
                if (lineOpacity < 0)
                {
                    lineOpacity = 0;
                }
                if (lineOpacity > 255)
                {
                    lineOpacity = 255;
                }
                int lineWidthHilight = jsonDefaultInt(jo, "lineWidthHilight", 1);
                txt = jsonDefaultString(jo, "lineColorHilight", "#fff");
                Color lineColorHilight = ColorTranslator.FromHtml(txt);
                int lineOpacityHilight = jsonDefaultInt(jo, "lineOpacityHilight", 255);
                if (lineOpacityHilight < 0)
                {
                    lineOpacityHilight = 0;
                }
                if (lineOpacityHilight > 255)
                {
                    lineOpacityHilight = 255;
                }
                txt = jsonDefaultString(jo, "fillColor", "#fff");
                Color fillColor = ColorTranslator.FromHtml(txt);
                // Fill opacities are passed on without the 0..255 clamp that the line opacities
                // get.
                int fillOpacity = jsonDefaultInt(jo, "fillOpacity", 255);
                txt = jsonDefaultString(jo, "fillColorHilight", "#fff");
                Color fillColorHilight = ColorTranslator.FromHtml(txt);
                int fillOpacityHilight = jsonDefaultInt(jo, "fillOpacityHilight", 255);
                LhPolygon polygon = new LhPolygon(coords, lineWidth, lineColor, lineOpacity, lineWidthHilight, lineColorHilight, lineOpacityHilight,
                    fillColor, fillOpacity, fillColorHilight, fillOpacityHilight);
                polygon.Id = polygonId;
                currentLayer.AddFeature(polygon);
                //刷新图层
                currentLayer.UpdateFeature(polygon);
            }
            catch (Exception ex)
            {

            }
        }

        #region json功能扩展

        /// <summary>
        /// Treats null, whitespace, and the exact strings "NaN," and "undefined" as blank.
        /// </summary>
        private bool jsIsBlank(object str)
        {
            if (str == null)
            {
                return true;
            }
            string strTemp = str.ToString();
            if (string.IsNullOrWhiteSpace(strTemp))
            {
                return true;
            }
            if (strTemp.Equals("NaN,") || strTemp.Equals("undefined"))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// A blank key name or a missing key gives the default. A present key returns its token's
        /// text, so the number 5 comes back as "5".
        /// </summary>
        private string jsonDefaultString(JObject json, string sKey, string defaultValue = "")
        {
            if (json == null || string.IsNullOrWhiteSpace(sKey))
            {
                return defaultValue;
            }
            if (json.Property(sKey) == null)
            {
                return defaultValue;
            }
            return json[sKey].ToString();
        }

        /// <summary>
        /// Returns the default for a missing key, a null token, blank text or text that fails
        /// IsInt, so "12" gives 12 and "1.5" gives the default.
        /// </summary>
        private int jsonDefaultInt(JObject json, string sKey, int defaultValue = -1)
        {
            if (json == null || string.IsNullOrWhiteSpace(sKey))
            {
                return defaultValue;
            }
            if (json.Property(sKey) == null)
            {
                return defaultValue;
            }
            if (json[sKey]==null)
            {
                return defaultValue;
            }
            string jsStr = json[sKey].ToString();
            if (string.IsNullOrWhiteSpace(jsStr))
            {
                return defaultValue;
            }
            if (!IsInt(jsStr))
            {
                return defaultValue;
            }
            return int.Parse(jsStr);
        }

        /// <summary>
        /// 如果为NULL或者转换成功都返回默认值
        /// </summary>
        /// <param name="json"></param>
        /// <param name="sKey"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        private double jsonDefaultDouble(JObject json, string sKey, double defaultValue = -1)
        {
            // Returns defaultValue for a missing key, a null token, blank text or text that fails
            // IsNumeric. "3.5" gives 3.5, and "3e5" gives the default.
            if (json == null || string.IsNullOrWhiteSpace(sKey))
            {
                return defaultValue;
            }
            if (json.Property(sKey) == null)
            {
                return defaultValue;
            }
            if (json[sKey] == null)
            {
                return defaultValue;
            }
            string jsStr = json[sKey].ToString();
            if (string.IsNullOrWhiteSpace(jsStr))
            {
                return defaultValue;
            }
            if (!IsNumeric(jsStr))
            {
                return defaultValue;
            }
            return double.Parse(jsStr);
        }

        //判断输入是否是整数
        private bool IsInt(string value)
        {
            // An optional sign followed only by digits, with no decimal point or exponent: "-12"
            // matches and "1.0" does not.
            return Regex.IsMatch(value, @"^[+-]?\d*$");
        }
        //判断输入是否是是浮点数
        private bool IsNumeric(string value)
        {
            // An optional sign, digits, at most one point, then more digits. "-3.25" and ".5"
            // match, and "1e3" does not.
            return Regex.IsMatch(value, @"^[+-]?\d*[.]?\d*$");
        }
        #endregion

        /// <summary>
        /// Splits "a,b" and passes b as the first LhCoordinate argument, the one other calls fill
        /// with latitude. The text is therefore read as "lon,lat": "120.1,30.2" gives latitude
        /// 30.2, longitude 120.1 and altitude 0.
        /// </summary>
        private LhCoordinate convCoordinate(string pos)
        {
            if (string.IsNullOrEmpty(pos))
            {
                return null;
            }
            string[] sPositions = pos.Split(',');
            if (sPositions.Length < 2)
            {
                return null;
            }
            double Longitude = double.Parse(sPositions[1]);
            double Latitude = double.Parse(sPositions[0]);
            return new LhCoordinate(Longitude, Latitude, 0);
        }

        /// <summary>
        /// Pairs are split on single spaces, pieces without a comma are skipped, and a bad number
        /// throws. "120,30 121,31" gives two coordinates, each read as longitude then latitude.
        /// Text with no usable pair gives null, which the draw calls treat as nothing to draw.
        /// </summary>
        private List<LhCoordinate> convCoordinates(string pos)
        {
            if (string.IsNullOrEmpty(pos))
            {
                return null;
            }
            List<LhCoordinate> lstCoord = new List<LhCoordinate>();
            foreach (string sPos in pos.Split(' '))
            {
                string[] sPositions = sPos.Split(',');
                if (sPositions.Length >= 2)
                {
                    LhCoordinate Coord = new LhCoordinate(double.Parse(sPositions[1]), double.Parse(sPositions[0]), 0);
                    lstCoord.Add(Coord);
                }
            }
            if (lstCoord.Count <= 0)
            {
                return null;
            }
            return lstCoord;
        }

        /// <summary>
        /// 在图层上创建一个图层（pnt前缀图层）
        /// </summary>
        /// <param name="pLayerId"></param>
        /// <param name="pViewmaxheight"></param>
        /// <param name="pViewminheight"></param>
        /// <returns></returns>
        public LhLayer lhgisCreateLayer(string pLayerId, string pViewmaxheight, string pViewminheight)
        {
            // Works by name: an existing layer comes back as it is and the height strings are
            // ignored.
            string layerName = "wb_20170116_pnt_" + pLayerId;
            LhLayer existLayer = LHGis.lhEarthMap.Layers.GetLayerById(layerName);
            if (existLayer != null)
            {
                return existLayer;
            }
            LhRenderableLayer lineLayer = new LhRenderableLayer(layerName);
            //测试对象下可视的最大高度
            if ((!string.IsNullOrEmpty(pViewmaxheight)) && (!string.IsNullOrEmpty(pViewminheight)) && (double.Parse(pViewmaxheight) > double.Parse(pViewminheight)))
            {
                // Limits apply only when both strings are given and max exceeds min. max is then
                // set when above 0, and min when 0 or more, so "100000" with "-1" sets only the
                // maximum. A non-numeric height throws to the caller.
                if (double.Parse(pViewmaxheight) > 0)
                {
                    //设置图层最大显示
                    lineLayer.MaxActiveAltitude = double.Parse(pViewmaxheight);
                }
                //设置图层最小显示
                if (double.Parse(pViewminheight) >= 0)
                {
                    lineLayer.MinActiveAltitude = double.Parse(pViewminheight);
                }
            }
            //allowPick 属性可以设置图层是否被选中
            lineLayer.PickEnabled = true;

            //给图层添加名称
            lineLayer.Id = layerName;
            // Registered as a renderable layer, so GetLayerById finds it on later calls.
            LHGis.lhEarthMap.Layers.AddRenderableLayer(lineLayer);
            return lineLayer;
        }

        /// <summary>
        /// 在图层上创建图层(icn前缀的图层)
        /// </summary>
        /// <param name="pLayerId"></param>
        /// <param name="pViewmaxheight"></param>
        /// <param name="pViewminheight"></param>
        /// <returns></returns>
        public LhLayer lhgisCreateIconLayer(string pLayerId, string pViewmaxheight, string pViewminheight)
        {
            // Same reuse and height rules as lhgisCreateLayer, but for an LhIconLayer under the
            // "_icn_" name, registered through AddIconLayer.
            string layerName = "wb_20170116_icn_" + pLayerId;
            LhLayer existLayer = LHGis.lhEarthMap.Layers.GetLayerById(layerName);
            if (existLayer != null)
            {
                return existLayer;
            }
            LhIconLayer lineLayer = new LhIconLayer(layerName);
            //测试对象下可视的最大高度
            if ((!string.IsNullOrEmpty(pViewmaxheight)) && (!string.IsNullOrEmpty(pViewminheight)) && (double.Parse(pViewmaxheight) > double.Parse(pViewminheight)))
            {
                // Same limit rule: both strings given and max above min, then max when positive
                // and min when 0 or more.
                if (double.Parse(pViewmaxheight) > 0)
                {
                    //设置图层最大显示
                    lineLayer.MaxActiveAltitude = double.Parse(pViewmaxheight);
                }
                //设置图层最小显示
                if (double.Parse(pViewminheight) >= 0)
                {
                    lineLayer.MinActiveAltitude = double.Parse(pViewminheight);
                }
            }
            //allowPick 属性可以设置图层是否被选中
            lineLayer.PickEnabled = true;

            //给图层添加名称
            lineLayer.Id = layerName;
            LHGis.lhEarthMap.Layers.AddIconLayer(lineLayer);
            return lineLayer;
        }

        /// <summary>
        /// 使页面飞行到点
        /// </summary>
        /// <param name="pParam"></param>
        public void lhgisFlyto(object pParam)
        {
            // Expects "lat,lon,alt", and text containing "NaN," or "undefined" is ignored. Empty
            // parts are dropped, so "30,,120,500" reads as 30, 120, 500. Fewer than three numbers
            // throws.
            if (pParam.ToString().IndexOf("NaN,") > -1 || pParam.ToString().IndexOf("undefined") > -1)
            {
                return;
            }
            string[] parts = pParam.ToString().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            LhCoordinate coordinate = new LhCoordinate(double.Parse(parts[0]), double.Parse(parts[1]), double.Parse(parts[2]));
            // The fly speed is set to 2000 before every flight, and the coordinate's altitude is
            // taken as absolute.
            LHGis.lhEarthMap.SetFlySpeed(2000);
            LHGis.lhEarthMap.FlyTo(coordinate, LhLocationType.ABSOLUTE);
        }

        #endregion

        /// <summary>
        /// Shape of the getSystemPower result. Each property name becomes a JSON key.
        /// </summary>
        private class systemPower
        {
            public string softID { get; set; }
            public string ADCD { get; set; }
            public int ADCDLevel { get; set; }
            public string dataADCD { get; set; }
            public string adcdName { get; set; }
            public string currentVersion { get; set; }
            public string currentUserID { get; set; }
            public string currentUserName { get; set; }
        }
    }

}
