/*
 * Copies table rows from a central server into the local database in batches, and keeps counts of
 * authorized devices current. startSyncClient starts syncClient on a background thread. syncClient
 * runs a fixed startup sequence, then loops for good: every minute it checks the device counts,
 * and every tenth pass it repeats the table sync and the log upload. Each table's key columns,
 * batch size and last-seen modifytm come from lhsyncindex, and syncSoldeTecSingle moves that
 * stored time forward after every saved batch. The counts live in StaticUtil.gpsCountList and are
 * rebuilt only when max(modifytm) of lhgpspower or lhalias changes. syncSoldeTecDataWithPrompt
 * runs the same sync on the UI thread behind a modal progress dialog.
 */
using System;
using System.Collections.Generic;
using MisaFen;
using System.Data;
using Newtonsoft.Json;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using MisaFen.Module;
using System.Threading;
using System.Collections;
using System.Globalization;

namespace PririRio.sync
{
    /// <summary>
    /// Keeps no sync position of its own: the point each table has reached is stored in the
    /// lhsyncindex row, so a new instance resumes where the last saved batch stopped.
    /// </summary>
    public class SoldeTecSync
    {

        /// <summary>
        /// One-shot timer created by syncSoldeTecDataWithPrompt. Because ShowDialog blocks, the
        /// Tick handler runs inside the dialog's own message loop, so the sync starts only after
        /// the dialog is on screen.
        /// </summary>
        private System.Windows.Forms.Timer initTimer;
        /// <summary>
        /// Set only by syncSoldeTecDataWithPrompt and never cleared. While it is non-null, every
        /// syncSoldeTecSingle call writes its progress text into it, including calls made later by
        /// the background loop.
        /// </summary>
        private MessageForm messageFrom;
        /// <summary>
        /// Text form of the last max(modifytm) read from lhgpspower. checkAndGetGpsCount compares
        /// the fresh value against it as a string to decide whether the counts must be rebuilt.
        /// </summary>
        private string lhgpspowerModifytm;
        /// <summary>
        /// Text form of the last max(modifytm) read from lhalias. It is the second trigger for
        /// rebuilding the counts and is refreshed whenever either table's maximum changes.
        /// </summary>
        private string lhaliasModifytm;


        /// <summary>
        /// 启动定时同步数据线程
        /// </summary>
        /// <param name="connectString"></param>
        public void startSyncClient(string connectString)
        {
            // The anonymous delegate captures connectString, and the thread then owns the whole
            // startup sequence and the endless loop in syncClient.
            Thread thread = new Thread(new ThreadStart(delegate()
            {
                syncClient(connectString);
            }));
            // A background thread does not keep the process alive, so the infinite loop in
            // syncClient ends when the application's foreground threads exit.
            thread.IsBackground = true;
            thread.Start();
        }


        /// <summary>
        /// 同步系统表数据
        /// </summary>
        /// <param name="tableName">参数表名</param>
        /// <param name="allFlg">是否同步全部数据</param>
        public void syncSysTable(string tableName, bool allFlg)
        {
            // Offline calls return before anything is read or deleted, so a full resync with
            // allFlg never empties a table while there is no network.
            if (!StaticUtil.isNetwork())
            {
                return;
            }
            // A table name with no row in lhsyncindex makes the method a no-op. The name is
            // escaped only for this lookup.
            string sqlQuery = "select * from lhsyncindex where tableName='" + escapeSqlValue(tableName) + "'";
            DataTable tempDataTable = LHSql.GetDataTable(sqlQuery);

            if (tempDataTable == null || tempDataTable.Rows.Count == 0)
            {
                return;
            }

            // Only the first matching row is used. pkey holds a comma-separated list of key
            // columns, which syncSoldeTecSingle later splits for its per-record save.
            DataRow drSysTable = tempDataTable.Rows[0];
            string pkey = drSysTable["pkey"].ToString();
            // oncecount is the batch size and must hold an integer. Convert.ToInt32 throws on
            // anything else, and this overload has no catch.
            string oncecount = drSysTable["oncecount"].ToString();
            string modifytm = drSysTable["modifytm"].ToString();

            // For a full resync the start time is moved back to a fixed early timestamp so the
            // server returns every record. The local rows are deleted before any download begins.
            if (allFlg)
            {
                modifytm = "2016-01-01 00:00:00.000";
                sqlQuery = "delete from " + tableName;
                LHSql.ExecuteNoneResult(sqlQuery);
            }

           // Always targets LHSql.ConnectionString. A startNumber of 0 starts the progress counter
           // shown in the dialog.
           this.syncSoldeTecSingle(tableName, pkey, Convert.ToInt32(oncecount), modifytm, LHSql.ConnectionString, 0);
        }


        /// <summary>
        /// 同步系统表数据
        /// </summary>
        /// <param name="tableName">参数表名</param>
        /// <param name="startTm">指定同步开始时间（如果参数同步时间》参数指定时间，将采用参数指定时间）</param>
        public void syncSysTable(string tableName, string startTm)
        {
            if (!StaticUtil.isNetwork())
            {
                return;
            }
            // Same lookup as the other overload. An unknown table name, or no network, ends the
            // call without downloading anything.
            string sqlQuery = "select * from lhsyncindex where tableName='" + escapeSqlValue(tableName) + "'";
            DataTable tempDataTable = LHSql.GetDataTable(sqlQuery);

            if (tempDataTable == null || tempDataTable.Rows.Count == 0)
            {
                return;
            }

            DataRow drSysTable = tempDataTable.Rows[0];
            string pkey = drSysTable["pkey"].ToString();
            string oncecount = drSysTable["oncecount"].ToString();
            string modifytm = drSysTable["modifytm"].ToString();

            // Keeps the earlier of the two times, so a caller can move the sync point back but
            // never skip ahead. If the stored time is earlier than startTm, the stored time is
            // used; otherwise startTm is used. Both strings must parse with DateTime.Parse under
            // the current culture, or the call throws.
            if (DateTime.Parse(modifytm) < DateTime.Parse(startTm))
            {
                startTm = modifytm;
            }
            // Leaves the lhsyncindex row as it is. Only saveSyncTime, after a batch has been
            // saved, moves the stored time.
            this.syncSoldeTecSingle(tableName, pkey, Convert.ToInt32(oncecount), startTm, LHSql.ConnectionString, 0);
        }


        

        private   void syncClient(string connectString)
        {
            try
            {
               
                // 打开终端程序时,先同步权限表
                MisaFen.StaticUtil.syncPower();

                // The table sync runs first so that the image export, the device pruning and the
                // count calculation all work on freshly downloaded rows.
                this.syncSoldeTecData(connectString);
                // Writes image files only when the sources directory is missing. Later image
                // changes arrive through the Lhsource branch of syncSoldeTecSingle.
                this.createAllSourceImages();
                this.deletePassword();

                // Trims lhgpsinfo and lhgpspower to the server's device list before the counts are
                // calculated, so removed devices are not counted.
                this.deleteGps();
                // Stores the license contract name and machine code in lhsystemset. At startup,
                // only this call and the prompt path update them.
                this.getLhearthLicense();
                this.uploadloginInfo();
                // 打开终端程序时,计算一次该行政区及该行政区下各分组授权设备数
                this.getGpsCountForAdcdAndGroup();

                // Records the local address once per start, in the lhserverip row named local.
                this.getLocalInternetIP();



                // Counts one-minute passes. The first repeat sync runs on the tenth pass, before
                // that pass sleeps, so about nine minutes after startup. After the reset to 0, it
                // runs every tenth pass, about every ten minutes.
                int countForLicense = 0;
                while (true)
                {
                    countForLicense++;
                    if (countForLicense > 9)
                    {
                        this.syncSoldeTecData(connectString);
                        this.deletePassword();
                        // saveLoginInfo runs before uploadloginInfo in each repeat cycle. At
                        // startup only the upload runs.
                        SoldeTec.saveLoginInfo();
                        uploadloginInfo();
                        countForLicense = 0;
                    }
                    // The sleep comes before the check, so the first count comparison happens one
                    // minute after startup. When nothing has changed, each check costs only the
                    // max() queries.
                    Thread.Sleep(60000);
                    this.checkAndGetGpsCount();
                }
            }
            catch (Exception ex)
            {
                // An exception from a step that does not catch its own errors ends the loop for
                // good. After this message box the thread returns and no further syncing or
                // counting happens.
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }


        // 获取数据授权表某行政区及该行政区下分组的授权数量
        private void getGpsCountForAdcdAndGroup()
        {
            // StaticUtil.softID must be non-null here, because Equals is called on it.
            if (StaticUtil.softID.Equals("lhpower"))
            {
                // 授权中心不记录设备数量
                return;
            }

            // 首先获取当前最大修改时间
            string sqlQuery = "select max(modifytm) from lhgpspower";
            // Records the current maxima before the computation, so any change that lands while
            // counting differs at the next minute check and triggers another rebuild.
            lhgpspowerModifytm = LHSql.GetSingleValue(sqlQuery).ToString();
            sqlQuery = "select max(modifytm) from lhalias";
            lhaliasModifytm = LHSql.GetSingleValue(sqlQuery).ToString();


            this.getGpsCountForAdcd();
        }

        // 计算当前权限表对应行政区及该行政区下分组的授权数量
        private void getGpsCountForAdcd()
        {
            // 计算所有的行政区划及与数据分组

            try
            {

                // 获取正常的数据授权表
                string sqlQuery = "select gpstype,adcd,groupList from lhgpspower where powerStatus='1'";
                // Fills StaticUtil.gpsCountList with authorized-device counts. Region entries come
                // from type-9 aliases, group entries from aliases whose adcd is '-1'. Every count
                // uses this in-memory table of active rows (powerStatus '1'), except for groups
                // with more than 200 subgroups. Any exception is swallowed by the empty catch and
                // leaves a partly filled table.
                DataTable gpsPowerDT = LHSql.GetDataTable(sqlQuery);

                // 取出授权人的行政区划
                List<LHAlias> adcdList = new List<LHAlias>();

                // 1.获取授权行政区划
                string filterAdcd = StaticUtil.getFilterAdcd(StaticUtil.ADCD);
                // Region entries are this project's undeleted type-9 aliases whose adcd starts
                // with the filter prefix built from the user's ADCD.
                sqlQuery = "select * from lhalias where projectId='" + StaticUtil.softID
                            + "' and groupid='0' and delFlg='0' and type='9' and adcd like '"
                            + filterAdcd + "%'";
                DataTable tempDataTable = LHSql.GetDataTable(sqlQuery);
                foreach (DataRow dr in tempDataTable.Rows)
                {
                    LHAlias alias = new LHAlias();
                    alias.id = new LhaliasId();

                    // Fills both the alias and its id from the same row. The id supplies the adcd
                    // and groupId that the counting loop reads.
                    StaticUtil.instanceObjFromRow(alias, dr);
                    StaticUtil.instanceObjFromRow(alias.id, dr);

                    adcdList.Add(alias);
                }

                // 2.获取授权分组
                // 加入删除限制
                sqlQuery = "select * from (select * from lhalias where projectId='" + StaticUtil.softID + "' and delFlg='0' and adcd='-1') "
                            + " lhalias INNER join lhgroup on lhalias.groupid=lhgroup.groupID and lhgroup.parentAdcd='" + StaticUtil.ADCD + "'";
                // Group entries are this project's undeleted aliases with adcd '-1' whose lhgroup
                // row has the user's ADCD as parentAdcd. Both kinds go into one list and are told
                // apart by type.
                tempDataTable = LHSql.GetDataTable(sqlQuery);
                foreach (DataRow dr in tempDataTable.Rows)
                {
                    LHAlias alias = new LHAlias();
                    alias.id = new LhaliasId();

                    StaticUtil.instanceObjFromRow(alias, dr);
                    StaticUtil.instanceObjFromRow(alias.id, dr);

                    adcdList.Add(alias);
                }

                // 获取查找父类小组所使用的表
                sqlQuery = "select groupId,parentId,adcd from lhgroup";

                // 获取授权组内的所有分组ID （小于本级的）

                sqlQuery = "select * from (" + sqlQuery + ") lhgroup inner join lhalias on lhgroup.groupid=lhalias.groupid and lhalias.projectId='" + StaticUtil.softID + "' and lhalias.delFlg='0'";
                // Every group row joined with this project's active aliases. getGroupAllGroupId
                // searches it by parentId to find each group's descendants.
                DataTable groupDataTable = LHSql.GetDataTable(sqlQuery);

                // 重新计算前清空原有数量
                StaticUtil.gpsCountList = null;
                // The counts are rebuilt from scratch. Only counts above zero are added, so a key
                // missing afterwards means zero devices.
                StaticUtil.gpsCountList = new Hashtable();

                foreach (LHAlias item in adcdList)
                {
                    // A type that is not numeric throws here. The outer catch then abandons the
                    // whole rebuild and leaves only the entries added so far.
                    int type = Convert.ToInt32(item.type);
                    if (type == 9)
                    {
                        // 遍历现地、上报，获取数量
                        for (int i = 0; i < 4; i++)
                        {
                            // 行政区划
                            string adcd = item.id.adcd;

                            // Region codes shorter or longer than 15 characters are skipped for
                            // every gps type.
                            if (adcd.Length != 15)
                            {
                                // 确保行政区划正确（后台在赋权时会限制行政区划的数量不得少于15位）
                                continue;
                            }

                            // Keys have the form code@gpstype@scope. For a 15-character code X and
                            // type 2, "X@2@0" counts devices registered on X itself and "X@2@1"
                            // counts devices under X's prefix.
                            string adcdKey = adcd + "@" + i;

                            // 计算行政区划的值
                            DataRow[] drs = gpsPowerDT.Select("gpstype='" + i + "' and adcd='" + adcd + "'");
                            if (drs.Length > 0)
                            {
                                string tempKey = adcdKey + "@0";

                                // A clash means the same region or group reached this point twice.
                                // The first count is kept and the clash is only logged.
                                if (StaticUtil.gpsCountList.ContainsKey(tempKey))
                                {
                                    LHLog.WriteLine("计算人员总数时主键错误： key为：" + tempKey);
                                }
                                else
                                {
                                    StaticUtil.gpsCountList.Add(tempKey, drs.Length);
                                }
                            }

                            // 遍历子行政区划的授权人数
                            // @后面的“0”为不包含下级行政区  “1”为包含
                            string subFilterAdcd = StaticUtil.getFilterAdcd(adcd);

                            // The @1 count matches every active row whose adcd starts with the
                            // prefix from getFilterAdcd. It is computed on its own, not added to
                            // the @0 count.
                            drs = gpsPowerDT.Select("gpstype='" + i + "' and adcd like '" + subFilterAdcd + "%'");
                            if (drs.Length > 0)
                            {
                                string tempKey = adcdKey + "@1";

                                if (StaticUtil.gpsCountList.ContainsKey(tempKey))
                                {
                                    LHLog.WriteLine("计算人员总数时主键错误： key为：" + tempKey);
                                }
                                else
                                {
                                    StaticUtil.gpsCountList.Add(tempKey, drs.Length);
                                }
                            }
                        }
                          
                    }
                    else
                    {
                        for (int i = 0; i < 4; i++)
                        {
                            // 数据分组
                            string groupId = item.id.groupId;
                            // A fresh table is built for each gps type, so the duplicate guard in
                            // getGroupAllGroupId applies only within one walk.
                            Hashtable grouplistHS = new Hashtable();

                            // 遍历某个数据分组下级的所有分组
                            getGroupAllGroupId(ref groupDataTable, ref grouplistHS, groupId, StaticUtil.getLevelBydcd(StaticUtil.ADCD), null);
                            // Keys are the root group and every descendant reached. Each value
                            // lists that group followed by all of its own descendants.
                            foreach (string tempGroupId in grouplistHS.Keys)
                            {
                                // tempGroupId分组Id
                                // 获取当前分组的@0数据
                                string tempKeyPre = tempGroupId + "@" + i;

                                // The pipe delimiters make the match cover whole ids only. A
                                // groupList of "|12|345|" matches 12 and 345 but not 45.
                                DataRow[] drs = gpsPowerDT.Select("gpstype='" + i + "' and groupList like '%|" + tempGroupId + "|%'");
                                if (drs.Length > 0)
                                {
                                    string tempKey = tempKeyPre + "@0";

                                    if (StaticUtil.gpsCountList.ContainsKey(tempKey))
                                    {
                                        LHLog.WriteLine("计算人员总数时主键错误： key为：" + tempKey);
                                    }
                                    else
                                    {
                                        StaticUtil.gpsCountList.Add(tempKey, drs.Length);
                                    }
                                }


                                // 当前分组下属分组ID
                                List<string> subGroupList = grouplistHS[tempGroupId] as List<string>;

                                // The subgroup list always starts with the group itself, so the
                                // string built here always ends in "or ", which the Substring
                                // below cuts off.
                                string tempStr = "";
                                foreach (string subGroupId in subGroupList)
                                {
                                    tempStr = tempStr + "groupList like '%|" + subGroupId + "|%' or ";
                                }
                                // Removes the trailing three characters "or ". With one subgroup 7
                                // the filter becomes "(groupList like '%|7|%' )".
                                tempStr = "(" + tempStr.Substring(0, tempStr.Length - 3) + ")";
                                int countOfGps = 0;
                                // Above 200 subgroups, the same OR filter is sent to the database
                                // as a count query instead of DataTable.Select. Both paths count
                                // only active rows of gps type i, so the two results agree.
                                if (subGroupList.Count > 200)
                                {
                                    // 根据实际总数进行计算
                                    sqlQuery = "select count(*) from lhgpspower where gpstype='" + i + "' and powerStatus='1' and " + tempStr;
                                    countOfGps = Convert.ToInt32(LHSql.GetSingleValue(sqlQuery));
                                }
                                else
                                {
                                    //  小于200，则本地计算
                                    // 获取分组下的授权数量
                                    drs = gpsPowerDT.Select("gpstype='" + i + "' and " + tempStr);
                                    // Each matching row counts once, even when its groupList names
                                    // several of the subgroups.
                                    countOfGps = drs.Length;
                                }

                                

                                // Zero counts are not stored. Lookups treat a missing @1 key as no
                                // devices.
                                if (countOfGps > 0)
                                {
                                    string tempKey = tempKeyPre + "@1";

                                    if (StaticUtil.gpsCountList.ContainsKey(tempKey))
                                    {
                                        LHLog.WriteLine("计算人员总数时主键错误： key为：" + tempKey);
                                    }
                                    else
                                    {
                                        StaticUtil.gpsCountList.Add(tempKey, countOfGps);
                                    }
                                }                                
                            }                             
                        }
                    }
                }
            }
            catch
            {
            }
            
        }

        // 优化服务器获取数据分组可访问的所有的分组
        private void getGroupAllGroupId(ref DataTable lhgroupDT, ref Hashtable grouplistHS, string groupId, string currentLevel, List<List<string>> parentList)
        {
            // A group reached a second time, through a cycle in parentId or a shared child, is
            // logged and skipped. This also ends recursion on cyclic data.
            if (grouplistHS.ContainsKey(groupId))
            {
                LHLog.WriteLine("递归算人员总数有错误，错误groupId：" + groupId);
                return;
            }

            // This group's descendant list. The same reference is stored in grouplistHS and pushed
            // onto parentList, so deeper calls can append to it.
            List<string> tempGroupList = new List<string>();

            // 添加自身
            tempGroupList.Add(groupId);
            grouplistHS.Add(groupId, tempGroupList);

            // Children are found through parentId and followed only when their level is not below
            // currentLevel under the DataTable's comparison.
            DataRow[] drs = lhgroupDT.Select("parentId='" + groupId + "' and level>='" + currentLevel + "'");
            if (drs != null && drs.Length > 0)
            {
                foreach (DataRow dr in drs)
                {
                    string tempGroupId = dr["groupId"].ToString();

                    // Skips a child that appears in more than one row, so each id is listed once.
                    if (!tempGroupList.Contains(tempGroupId))
                    {
                        tempGroupList.Add(tempGroupId);
                    }

                    #region 统计上级分组
                    // Adds the child to every ancestor's list on the stack. For a chain A→B→C, C
                    // is added to B's list and, through parentList, to A's list, so each list ends
                    // up holding all descendants.
                    if (parentList != null)
                    {
                        foreach (List<string> tempList in parentList)
                        {
                            if (tempList != null)
                            {
                                if (!tempList.Contains(tempGroupId))
                                {
                                    tempList.Add(tempGroupId);
                                }
                            }   
                        }
                    }
                    else
                    {
                        // The outermost call passes null, and the stack is created at the first
                        // child. Since it is a local parameter, the new list reaches the recursive
                        // calls but not the caller.
                        parentList = new List<List<string>>();
                    }

                    // Pushes this group's list while its child is walked. The RemoveAt after the
                    // recursive call pops it, so the stack always matches the current path.
                    parentList.Add(tempGroupList);
                    #endregion                
                            
                    // The child's own adcd sets the level floor for its descendants, so each
                    // branch is filtered against its parent's level.
                    string tempAdcd = StaticUtil.getDataRowValue(dr, "adcd");
                    string tempLevel = StaticUtil.getLevelBydcd(tempAdcd);
                    getGroupAllGroupId(ref lhgroupDT,ref  grouplistHS, tempGroupId, tempLevel, parentList);

                    parentList.RemoveAt(parentList.Count - 1);
                    
                }
            }
        }

        private void checkAndGetGpsCount()
        {
            // Rebuilds when lhgpspower's maximum differs from the stored value. If it does, both
            // baselines are refreshed before the single rebuild.
            string sqlQuery = "select max(modifytm) from lhgpspower";
            string tempModifyTm = LHSql.GetSingleValue(sqlQuery).ToString();
            // When getGpsCountForAdcdAndGroup returned early, lhgpspowerModifytm is still null.
            // Equals then returns false, so the counts are built on the first minute check anyway.
            if (!tempModifyTm.Equals(lhgpspowerModifytm))
            {
                lhgpspowerModifytm = tempModifyTm;
               
                sqlQuery = "select max(modifytm) from lhalias";
                lhaliasModifytm = LHSql.GetSingleValue(sqlQuery).ToString();

                // 采取同步修改权限时重新计算

                getGpsCountForAdcd();
            }
            else
            {
                // Reached only when lhgpspower is unchanged. A change in lhalias alone also
                // triggers the rebuild, but a change only in lhgroup does not.
                sqlQuery = "select max(modifytm) from lhalias";
                tempModifyTm = LHSql.GetSingleValue(sqlQuery).ToString();
                if (!tempModifyTm.Equals(lhaliasModifytm))
                {
                    lhaliasModifytm = tempModifyTm;
                    // 采取同步修改权限时重新计算
                    getGpsCountForAdcd();
                }
                
            }
        }

        /// <summary>
        /// 从地震授权服务器获取当前唯一标识
        /// </summary>
        private void getLhearthLicense()
        {
            // Used only when no project is loaded. Otherwise the project's serverForPower replaces
            // it.
            string serverCenter = "203.0.113.10:8739";
            if (StaticUtil.lhproject != null)
            {
                serverCenter = StaticUtil.lhproject.serverForPower;
            }
            string url = "http://" + serverCenter + "/SolvoriaCenter/servlet/GetLicenseForEarthStatus";

            // Sends the data region code and project id as form fields.
            string postData = "adcd=" + StaticUtil.dataADCD;
            postData = postData + "&projectid=" + StaticUtil.softID;
            string reponseData = StaticUtil.requestServlet(url, postData, false);
            if (reponseData.Length > 0)
            {
                // An empty reply, or one that does not begin with OK, leaves lhsystemset
                // untouched.
                if (reponseData.StartsWith("OK"))
                {
                    string contractName = "";
                    string bendi = "";
                    if (reponseData.Length > 4)
                    {
                        // Drops the first three and the last two characters to isolate the JSON.
                        // The final character is checked separately as a flag below.
                        string jsonStr = reponseData.Substring(3, reponseData.Length - 5);
                        LHLicense objLicense = JsonConvert.DeserializeObject<LHLicense>(jsonStr);

                        contractName = objLicense.contractName;
                        bendi = objLicense.id.adcd;

                        // The license's adcd is appended only when a contract name exists, so a
                        // blank name is stored as it is.
                        if (!string.IsNullOrWhiteSpace(contractName))
                        {
                            contractName = contractName + "&ADCD:" + bendi;
                        }
                    }

                    string macChar = "";
                    // The machine code is written only when the reply ends in "1". Otherwise an
                    // empty string is written, which clears any earlier value.
                    if (reponseData.EndsWith("1"))
                    {
                        string tempStr = StaticUtil.softID + StaticUtil.dataADCD;
                        // Encodes softID followed by dataADCD with Evbeza.Usually.Encode.
                        macChar = Evbeza.Usually.Encode(tempStr);
                    }

                    // Has no WHERE clause, so every row of lhsystemset receives the same machineID
                    // and loginName.
                    string sqlUpate = "update lhsystemset set machineID='" + escapeSqlValue(macChar) + "',loginName='" + escapeSqlValue(contractName) + "'";
                    LHSql.ExecuteNoneResult(sqlUpate);
                }
            }
        }

        /// <summary>
        /// 从中心服务器获取当前分组的GPS设备列表
        /// </summary>
        private void deleteGps()
        {
            // 剔除授权中心情况
            if (string.IsNullOrWhiteSpace(StaticUtil.softID) 
                || StaticUtil.softID.Equals("lhpower"))
            {
                // The license center keeps the full device list and is never pruned.
                return;
            }

            // Both the data region code and the project id are needed to ask the server for its
            // list.
            if (string.IsNullOrWhiteSpace(StaticUtil.dataADCD) || string.IsNullOrWhiteSpace(StaticUtil.softID))
            {
                return;
            }

            string serverCenter = "203.0.113.10:8739";
            if (StaticUtil.lhproject != null)
            {
                serverCenter = StaticUtil.lhproject.serverForPower;
            }
            string url = "http://" + serverCenter + "/SolvoriaCenter/servlet/GetGpsidList";

            string postData = "adcd=" + StaticUtil.dataADCD;
            postData = postData + "&projectid=" + StaticUtil.softID;
            // The server list is the only source of devices to keep. Anything missing from it is
            // deleted locally.
            string reponseData = StaticUtil.requestServlet(url, postData, false);
            if (reponseData.Length > 0)
            {
                if (reponseData.StartsWith("OK"))
                {
                    // Strips the OK prefix. A list of fewer than two characters counts as no list
                    // and deletes nothing, so an empty reply never wipes the tables.
                    reponseData = reponseData.Substring(2);
                    if (reponseData.Length < 2)
                    {
                        return;
                    }

                    // 添加终端信息的终端Id
                    if (StaticUtil.lhmachine != null)
                    {
                        // The terminal's own gpsId is added so its rows survive the prune.
                        reponseData = reponseData + "," + StaticUtil.lhmachine.gpsId;
                    }

                    // The current device's gpsId is also kept, but added only when it differs from
                    // the terminal's id, or when there is no terminal record.
                    if (StaticUtil.lhgpsInfo != null && (StaticUtil.lhmachine == null || !StaticUtil.lhgpsInfo.gpsId.Equals(StaticUtil.lhmachine.gpsId)))
                    {
                        reponseData = reponseData + "," + StaticUtil.lhgpsInfo.gpsId;
                    }

                    // Turns the raw list into SQL literals. If no usable ids remain, the method
                    // returns before any delete runs.
                    string gpsIdList = buildInList(reponseData);
                    if (gpsIdList.Length == 0)
                    {
                        return;
                    }

                    // Removes every device not in the list, then every authorization row for those
                    // devices.
                    string sql = "delete from lhgpsinfo where gpsid not in (" + gpsIdList + ")";
                    LHSql.ExecuteNoneResult(sql);

                    sql = "delete from lhgpspower where gpsid not in (" + gpsIdList + ")";
                    LHSql.ExecuteNoneResult(sql);
                }
            }
        }

        /// <summary>
        /// 删除设备的登录密码（用于PAD设备）
        /// </summary>
        private void deletePassword()
        {
            // Runs at startup and on every repeat cycle, so a mac value restored by a sync for
            // gpsType 2 is cleared again within one cycle. The license center is excluded.
            if (!StaticUtil.softID.Equals("lhpower"))
            {
                string sql = "update lhgpsinfo set mac='' where gpsType=2";
                LHSql.ExecuteNoneResult(sql);
            }
        }

        private double formatStringToDouble(string source)
        {
            try
            {
                // Parses under the current culture. Any failure returns 0, so unparsable text and
                // an actual zero both give 0.
                return double.Parse(source);
            }
            catch
            {
                return 0;
            }
        }

        private int formatStringToInt(string source)
        {
            try
            {
                // Any conversion failure, including null or overflow, returns 0.
                return Convert.ToInt32(source);
            }
            catch
            {
                return 0;
            }
        }

        private string getTotalTM(string source)
        {
            try
            {
                // Normalizes a parsable time to fixed-width text with milliseconds. Unparsable
                // input is replaced by the current time rather than reported.
                DateTime dt = DateTime.Parse(source);
                return dt.ToString("yyyy-MM-dd HH:mm:ss.fff");
            }
            catch
            {
                return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
            }
        }

        private void uploadloginInfo()
        {
            // Offline calls leave lhlog untouched for a later attempt.
            if (!StaticUtil.isNetwork())
            {
                // 当前状态为离线状态
                return;
            }

            // Without a serverForGpsupload there is nowhere to send logs, so the entries stay.
            if (StaticUtil.lhproject == null || string.IsNullOrWhiteSpace(StaticUtil.lhproject.serverForGpsupload))
            {
                return;
            }


            try
            {
                // 清空3天前的登录信息
                DateTime tempdt = DateTime.Now;
                // Entries older than three days are deleted before the upload, whether or not they
                // were ever sent.
                tempdt = tempdt.AddDays(-3);
                string startTm = tempdt.ToString("yyyy-MM-dd HH:mm:ss.fff");
                // Compares times as text. This matches time order only while lhlog.tm uses the
                // same fixed-width format.
                string updateSql = "delete from lhlog where tm < '" + startTm + "'";
                MisaFen.LHSql.ExecuteNoneResult(updateSql);


                // Oldest first. The whole table goes out in one request.
                updateSql = "select * from lhlog order by tm asc";
                DataTable loginInfoDataTable = MisaFen.LHSql.GetDataTable(updateSql);
                if (loginInfoDataTable.Rows.Count > 0)
                {
                    string posPath = "http://" + StaticUtil.lhproject.serverForGpsupload + "/soldetec/api/v1/hzzzhxxglxt/commitGps";

                    List<LHLogInfo> lhLogList = new List<LHLogInfo>();
                    foreach (DataRow dr in loginInfoDataTable.Rows)
                    {
                        LHLogInfo tempInfo = new LHLogInfo();
                        // instanceObjFromRow returns the filled object, which is cast back to
                        // LHLogInfo.
                        tempInfo = StaticUtil.instanceObjFromRow(tempInfo, dr) as LHLogInfo;


                        // status, gpsType and writetm are overwritten for every entry, whatever
                        // the stored row holds.
                        tempInfo.status = 0;


                        // A blank roleID is sent as "0".
                        if (string.IsNullOrWhiteSpace(tempInfo.roleID))
                        { 
                            tempInfo.roleID = "0";
                        }

                        tempInfo.gpsType = "1";

                        tempInfo.writetm = "";

                        // A blank owner is filled from the current device, when device info is
                        // loaded.
                        if (string.IsNullOrWhiteSpace(tempInfo.owner) && StaticUtil.lhgpsInfo!=null)
                        {
                            tempInfo.owner = StaticUtil.lhgpsInfo.owner;
                            tempInfo.ownerPhone = StaticUtil.lhgpsInfo.ownerPhone;
                        }

                        lhLogList.Add(tempInfo);
                    }
                    // The list is serialized as one JSON array under the data field.
                    string postData = "data=" + JsonConvert.SerializeObject(lhLogList);

                    string reponseData = StaticUtil.requestServlet(posPath, postData, false);

                    // Only an exact reply of "1" counts as success. Any other reply keeps the
                    // rows, until they age past three days.
                    if (!string.IsNullOrWhiteSpace(reponseData) && reponseData.Equals("1"))
                    {
                        // Deletes every row of lhlog, not only the rows that were read above.
                        updateSql = "delete from lhlog";
                        MisaFen.LHSql.ExecuteNoneResult(updateSql);
                    }

                }
            }
            catch(Exception ex)
            {
                // The catch keeps a failed upload from ending the caller's loop. The error is only
                // shown.
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }

            
        }


        private void getLocalInternetIP()
        {
            try
            {
                // An empty or null address skips the update, and any exception is swallowed.
                string localIp = StaticUtil.GetAddressIP();
                if (localIp != null && localIp.Length > 0)
                {
                    // Updates only an existing row named local. If no such row exists, nothing is
                    // stored.
                    string sqlUpdate = "update lhserverip set ip='" + escapeSqlValue(localIp) + "' where name='local'";
                    MisaFen.LHSql.ExecuteNoneResult(sqlUpdate);
                }
            }
            catch
            {
            }

        }

        public void syncSoldeTecDataWithPrompt(string connectString, string message)
        {
            // The timer is started before ShowDialog blocks. A 1 ms interval makes Tick fire as
            // soon as the dialog's message loop runs.
            initTimer = new System.Windows.Forms.Timer();
            initTimer.Interval = 1;
            initTimer.Tick += new EventHandler(initTimer_Tick);
            initTimer.Start();

            // Stored in the field so syncSoldeTecSingle can write progress into the dialog while
            // it runs.
            this.messageFrom = new MessageForm();
            this.messageFrom.setMessage(message);
            // Returns only when initTimer_Tick calls Close after the sync has finished.
            this.messageFrom.ShowDialog();
        }

        void initTimer_Tick(object sender, EventArgs e)
        {
            // Stops the timer first, so Tick fires once even though the sync takes far longer than
            // the interval.
            this.initTimer.Stop();
            // Runs on the UI thread in this order: the full table sync, then the license fetch,
            // then the flag update. Each step uses the default connection.
            syncSoldeTecData(LHSql.ConnectionString);
            getLhearthLicense();

            // Sets showGPSFlg on every row of lhsystemset once the sync and the license fetch have
            // returned.
            string updateSql = "update lhsystemset set showGPSFlg='1'";
            LHSql.ExecuteNoneResult(updateSql);
            // Closing the dialog makes ShowDialog return to the caller of
            // syncSoldeTecDataWithPrompt.
            this.messageFrom.Close();
        }

        /// <summary>
        /// 通过WebService方式更新
        /// </summary>
        /// <param name="connectString"></param>
        public void syncSoldeTecData(string connectString)
        {
            try
            {
                // Offline calls return at once and leave every stored sync time unchanged.
                if (!StaticUtil.isNetwork())
                {
                    // 当前状态为离线状态
                    return;
                }
                
                // 获取需要向服务器更新的表
                string sqlQuery = "select * from lhsyncindex order by sort";

                // The sort column fixes the order in which tables are downloaded. The index is
                // read through the given connection string.
                DataTable syncIndexDataTable = LHSql.GetDataTable(sqlQuery, connectString);
                foreach (DataRow item in syncIndexDataTable.Rows)
                {
                    string tablename =  item["tableName"].ToString();
                    string pkey = item["pkey"].ToString();
                    string count = item["oncecount"].ToString();
                    string modifytm = item["modifytm"].ToString();

                    // Each table resumes from its own stored modifytm. Errors inside a table are
                    // caught by syncSoldeTecSingle, but a non-numeric oncecount throws here and
                    // stops the remaining tables.
                    this.syncSoldeTecSingle(tablename,pkey, Convert.ToInt32(count), modifytm, connectString,0);                    
                }
            }
            catch(Exception ex)
            {
                // 获取更新表时出错
                MisaFen.LHLog.WriteLine(ex.Message);
            }
        }

        private string getTableChineseName(string tableName)
        {
            switch (tableName)
            {
                // Names must match exactly, with a capital first letter, the same way the switch
                // in syncSoldeTecSingle matches them.
                case "Lhadcd":
                    return "行政区划信息";
                case "Lhalias":
                    return "行政区划别名信息";
                case "Lhgpsinfo":
                    return "设备信息";
                case "Lhgpspower":
                    return "授权信息";
                case "Lhgroup":
                    return "单位信息";
                case "Lhmodule":
                    return "模块信息";
                case "Lhpower":
                    return "权限信息";
                case "Lhproject":
                    return "项目信息";
                case "Lhrole":
                    return "角色信息";
                case "Lhsource":
                    return "资源信息";
                case "Lhstyle":
                    return "样式信息";
                case "Lhsoftver":
                    return "版本信息";
                case "Lhsoftveradcd":
                    return "升级信息";
                case "Lhplugin":
                    return "插件信息";
                case "Lhdict":
                    return "字典表信息";
                case "Lhchinese":
                    return "汉化信息";
                case "Lhusertree":
                    return "用户树信息";
                // An unknown table gets an empty display name, so the progress message shows empty
                // brackets.
                default:
                    return "";
            }
        }

        private void syncSoldeTecSingle(string tablename, string pkey, int count,string modifytm,string connectString,int startNumber)
        {
            try
            {

                // Returns without syncing when no project is loaded, since the server address
                // comes from the project.
                if (StaticUtil.lhproject == null ) 
                {
                    return;
                }

                // startNumber holds the total saved so far across the recursive batches of this
                // table.
                if (this.messageFrom != null)
                {
                    this.messageFrom.setMessage("同步[" + getTableChineseName(tablename) + "]中，已同步[" + startNumber + "]条，请稍后......");
                }
               

                string server = StaticUtil.lhproject.serverForPower;

                // Split once and passed to every SaveInstanceToDB call, so each record is saved by
                // these key columns.
                string[] keyList = pkey.Split(',');

                    string url = "http://" + server + "/SolvoriaCenter/servlet/GetNewData";

                    // Requests records after modifytm, in batches of at most count. Callers other
                    // than the license center also send the project id and a region filter.
                    string postData = "tablename=" + tablename;
                    postData = postData + "&modifytm=" + modifytm;
                    postData = postData + "&count=" + count;
                    if (!StaticUtil.softID.Equals("lhpower"))
                    {
                        postData = postData + "&projectid=" + StaticUtil.softID;
                        postData = postData + "&filteradcd=" + StaticUtil.getFilterAdcd(StaticUtil.dataADCD);
                    }

                    string reponseData = StaticUtil.requestServlet(url, postData, false);
                    // Replaces every occurrence of the text null, including inside string values,
                    // with two single quotes. Newtonsoft.Json reads those as an empty string.
                    reponseData = reponseData.Replace("null", "''");

                    reponseData = reponseData.Replace("\r\n", "");
                    // Replies under five characters, such as an empty array, are treated as no
                    // data. This is what ends the recursion.
                    if (reponseData.Length < 5)
                    {
                        return;
                    }

                    // Holds the last record's modifytm from this batch. It becomes both the stored
                    // point and the next request's start.
                    string lastmodifytm = "";
                    // Picks the model type by exact table name. A table not listed here is
                    // downloaded but nothing is saved, and its stored time does not move.
                    switch (tablename)
                    {

                        case "Lhadcd":
                            List<LHAdcd> lhadcdList = JsonConvert.DeserializeObject<List<LHAdcd>>(reponseData);
                            // 2017-03-24 保存到数据库按主键保存(可解决批量插入经常出错)
                            foreach (LHAdcd lhadcd in lhadcdList)
                            {
                                // Saves one record at a time by its key columns.
                                LHSql.SaveInstanceToDB(lhadcd, tablename, keyList, connectString);
                            }

                            startNumber = startNumber + lhadcdList.Count;
                            // Takes the last element's time, not the largest, as the new point.
                            lastmodifytm = lhadcdList[lhadcdList.Count - 1].modifytm;
                            // Saved after every batch, so a failure in a later batch resumes from
                            // here on the next sync.
                            saveSyncTime(lastmodifytm, tablename, connectString);
                            // A full batch means more records may remain. With a count of 500 and
                            // batches of 500, 500 and 120, there are three requests, startNumber
                            // goes 500, 1000, 1120, and the recursion stops after the short batch.
                            if (lhadcdList.Count >= count)
                            {
                                // 当更新条数大于设定值时，继续更新直到完成 
                                this.syncSoldeTecSingle(tablename, pkey, count, lastmodifytm, connectString, startNumber);
                            }
                            break;
                        case "Lhalias":
                            List<LHAlias> lhaliasList = JsonConvert.DeserializeObject<List<LHAlias>>(reponseData);
                            // 2017-03-24 保存到数据库按主键保存(可解决批量插入经常出错)
                            foreach (LHAlias lhalias in lhaliasList)
                            {
                                LHSql.SaveInstanceToDB(lhalias, tablename, keyList, connectString);
                            }

                            startNumber = startNumber + lhaliasList.Count;
                            lastmodifytm = lhaliasList[lhaliasList.Count - 1].modifytm;
                            saveSyncTime(lastmodifytm, tablename, connectString);
                            if (lhaliasList.Count >= count)
                            {
                                // 当更新条数大于设定值时，继续更新直到完成 
                                this.syncSoldeTecSingle(tablename, pkey, count, lastmodifytm, connectString, startNumber);
                            }
                            break;
                        case "Lhgpsinfo":
                            List<LHGpsInfo> lhgpsinfoList = JsonConvert.DeserializeObject<List<LHGpsInfo>>(reponseData);
                            // 2017-03-24 保存到数据库按主键保存(可解决批量插入经常出错)
                            foreach (LHGpsInfo lhgpsinfo in lhgpsinfoList)
                            {
                                LHSql.SaveInstanceToDB(lhgpsinfo, tablename, keyList, connectString);
                            }

                            startNumber = startNumber + lhgpsinfoList.Count;
                            lastmodifytm = lhgpsinfoList[lhgpsinfoList.Count - 1].modifytm;
                            saveSyncTime(lastmodifytm, tablename, connectString);
                            if (lhgpsinfoList.Count >= count)
                            {
                                // 当更新条数大于设定值时，继续更新直到完成 
                                this.syncSoldeTecSingle(tablename, pkey, count, lastmodifytm, connectString, startNumber);
                            }
                            break;
                        case "Lhgpspower":
                            List<LHGpsPower> lhgpspowerList = JsonConvert.DeserializeObject<List<LHGpsPower>>(reponseData);
                            // 2017-03-24 保存到数据库按主键保存(可解决批量插入经常出错)
                            foreach (LHGpsPower lhgpspower in lhgpspowerList)
                            {
                                LHSql.SaveInstanceToDB(lhgpspower, tablename, keyList, connectString);
                            }

                            startNumber = startNumber + lhgpspowerList.Count;
                            lastmodifytm = lhgpspowerList[lhgpspowerList.Count - 1].modifytm;
                            saveSyncTime(lastmodifytm, tablename, connectString);
                            if (lhgpspowerList.Count >= count)
                            {
                                // 当更新条数大于设定值时，继续更新直到完成 
                                this.syncSoldeTecSingle(tablename, pkey, count, lastmodifytm, connectString, startNumber);
                            }
                            break;
                        case "Lhgroup":
                            List<LHGroup> lhgroupList = JsonConvert.DeserializeObject<List<LHGroup>>(reponseData);
                            // 2017-03-24 保存到数据库按主键保存(可解决批量插入经常出错)
                            foreach (LHGroup lhgroup in lhgroupList)
                            {
                                LHSql.SaveInstanceToDB(lhgroup, tablename, keyList, connectString);
                            }

                            startNumber = startNumber + lhgroupList.Count;
                            lastmodifytm = lhgroupList[lhgroupList.Count - 1].modifytm;
                            saveSyncTime(lastmodifytm, tablename, connectString);
                            if (lhgroupList.Count >= count)
                            {
                                // 当更新条数大于设定值时，继续更新直到完成 
                                this.syncSoldeTecSingle(tablename, pkey, count, lastmodifytm, connectString, startNumber);
                            }
                            break;
                        case "Lhmodule":
                            List<LHModule> lhmoduleList = JsonConvert.DeserializeObject<List<LHModule>>(reponseData);
                            // 2017-03-24 保存到数据库按主键保存(可解决批量插入经常出错)
                            foreach (LHModule lhmodule in lhmoduleList)
                            {
                                LHSql.SaveInstanceToDB(lhmodule, tablename, keyList, connectString);
                            }

                            startNumber = startNumber + lhmoduleList.Count;
                            lastmodifytm = lhmoduleList[lhmoduleList.Count - 1].modifytm;
                            saveSyncTime(lastmodifytm, tablename, connectString);
                            if (lhmoduleList.Count >= count)
                            {
                                // 当更新条数大于设定值时，继续更新直到完成 
                                this.syncSoldeTecSingle(tablename, pkey, count, lastmodifytm, connectString, startNumber);
                            }
                            break;
                        case "Lhpower":
                            List<LHPower> lhpowerList = JsonConvert.DeserializeObject<List<LHPower>>(reponseData);
                            // 2017-03-24 保存到数据库按主键保存(可解决批量插入经常出错)
                            foreach (LHPower lhpower in lhpowerList)
                            {
                                LHSql.SaveInstanceToDB(lhpower, tablename, keyList, connectString);
                            }

                            startNumber = startNumber + lhpowerList.Count;
                            lastmodifytm = lhpowerList[lhpowerList.Count - 1].modifytm;
                            saveSyncTime(lastmodifytm, tablename, connectString);
                            if (lhpowerList.Count >= count)
                            {
                                // 当更新条数大于设定值时，继续更新直到完成 
                                this.syncSoldeTecSingle(tablename, pkey, count, lastmodifytm, connectString, startNumber);
                            }
                            break;
                        case "Lhproject":
                            List<LHProject> lhprojectList = JsonConvert.DeserializeObject<List<LHProject>>(reponseData);
                            // 2017-03-24 保存到数据库按主键保存(可解决批量插入经常出错)
                            foreach (LHProject lhproject in lhprojectList)
                            {
                                LHSql.SaveInstanceToDB(lhproject, tablename, keyList, connectString);
                            }

                            startNumber = startNumber + lhprojectList.Count;
                            lastmodifytm = lhprojectList[lhprojectList.Count - 1].modifytm;
                            saveSyncTime(lastmodifytm, tablename, connectString);
                            if (lhprojectList.Count >= count)
                            {
                                // 当更新条数大于设定值时，继续更新直到完成 
                                this.syncSoldeTecSingle(tablename, pkey, count, lastmodifytm, connectString, startNumber);
                            }
                            break;
                        case "Lhrole":
                            List<LHRole> lhroleList = JsonConvert.DeserializeObject<List<LHRole>>(reponseData);
                            // 2017-03-24 保存到数据库按主键保存(可解决批量插入经常出错)
                            foreach (LHRole lhrole in lhroleList)
                            {
                                LHSql.SaveInstanceToDB(lhrole, tablename, keyList, connectString);
                            }

                            startNumber = startNumber + lhroleList.Count;
                            lastmodifytm = lhroleList[lhroleList.Count - 1].modifytm;
                            saveSyncTime(lastmodifytm, tablename, connectString);
                            if (lhroleList.Count >= count)
                            {
                                // 当更新条数大于设定值时，继续更新直到完成 
                                this.syncSoldeTecSingle(tablename, pkey, count, lastmodifytm, connectString, startNumber);
                            }
                            break;
                        case "Lhsource":
                            List<LHSource> lhsourceList = JsonConvert.DeserializeObject<List<LHSource>>(reponseData);
                            // 2017-03-24 保存到数据库按主键保存(可解决批量插入经常出错)
                            foreach (LHSource lhsource in lhsourceList)
                            {
                                LHSql.SaveInstanceToDB(lhsource, tablename, keyList, connectString);

                                // The 1.png path is built only to reach its directory, which is
                                // created on first use.
                                string tempfilename = "sources\\lhsource\\" + 1 + ".png";
                                FileInfo tempfile = new FileInfo(tempfilename);
                                if (!tempfile.Directory.Exists)
                                {
                                    tempfile.Directory.Create();
                                }
                                // Each image is named by its sourceId, so a re-synced source
                                // overwrites its earlier file.
                                tempfilename = "sources\\lhsource\\" + lhsource.sourceId + ".png";
                                Image sourceImage = StaticUtil.Base64StringToImage(lhsource.content);
                                // Image.Save(string) writes the image in its own format, or PNG
                                // when no encoder exists, whatever the file name says.
                                sourceImage.Save(tempfilename);
                            }

                            startNumber = startNumber + lhsourceList.Count;
                            lastmodifytm = lhsourceList[lhsourceList.Count - 1].modifytm;
                            saveSyncTime(lastmodifytm, tablename, connectString);
                            if (lhsourceList.Count >= count)
                            {
                                // 当更新条数大于设定值时，继续更新直到完成 
                                this.syncSoldeTecSingle(tablename, pkey, count, lastmodifytm, connectString, startNumber);
                            }
                            break;
                        case "Lhstyle":
                            List<LHStyle> lhstyleList = JsonConvert.DeserializeObject<List<LHStyle>>(reponseData);
                            // 2017-03-24 保存到数据库按主键保存(可解决批量插入经常出错)
                            foreach (LHStyle lhstyle in lhstyleList)
                            {
                                LHSql.SaveInstanceToDB(lhstyle, tablename, keyList, connectString);
                            }

                            startNumber = startNumber + lhstyleList.Count;
                            lastmodifytm = lhstyleList[lhstyleList.Count - 1].modifytm;
                            saveSyncTime(lastmodifytm, tablename, connectString);
                            if (lhstyleList.Count >= count)
                            {
                                // 当更新条数大于设定值时，继续更新直到完成 
                                this.syncSoldeTecSingle(tablename, pkey, count, lastmodifytm, connectString,startNumber);
                            }
                            break;
                        case "Lhsoftver":
                            List<LHSoftVer> lhsoftverList = JsonConvert.DeserializeObject<List<LHSoftVer>>(reponseData);
                            // 2017-03-24 保存到数据库按主键保存(可解决批量插入经常出错)
                            foreach (LHSoftVer oper in lhsoftverList)
                            {
                                LHSql.SaveInstanceToDB(oper, tablename, keyList, connectString);
                            }

                            startNumber = startNumber + lhsoftverList.Count;
                            lastmodifytm = lhsoftverList[lhsoftverList.Count - 1].modifytm;
                            saveSyncTime(lastmodifytm, tablename, connectString);
                            if (lhsoftverList.Count >= count)
                            {
                                // 当更新条数大于设定值时，继续更新直到完成 
                                this.syncSoldeTecSingle(tablename, pkey, count, lastmodifytm, connectString, startNumber);
                            }
                            break;
                        case "Lhsoftveradcd":
                            List<LHSoftVerAdcd> lhsoftveradcdList = JsonConvert.DeserializeObject<List<LHSoftVerAdcd>>(reponseData);
                            // 2017-03-24 保存到数据库按主键保存(可解决批量插入经常出错)
                            foreach (LHSoftVerAdcd oper in lhsoftveradcdList)
                            {
                                LHSql.SaveInstanceToDB(oper, tablename, keyList, connectString);
                            }

                            startNumber = startNumber + lhsoftveradcdList.Count;
                            lastmodifytm = lhsoftveradcdList[lhsoftveradcdList.Count - 1].modifytm;
                            saveSyncTime(lastmodifytm, tablename, connectString);
                            if (lhsoftveradcdList.Count >= count)
                            {
                                // 当更新条数大于设定值时，继续更新直到完成 
                                this.syncSoldeTecSingle(tablename, pkey, count, lastmodifytm, connectString, startNumber);
                            }
                            break;
                        case "Lhplugin":
                            List<LHPlugin> lhpluginList = JsonConvert.DeserializeObject<List<LHPlugin>>(reponseData);
                            // 2017-03-24 保存到数据库按主键保存(可解决批量插入经常出错)
                            foreach (LHPlugin oper in lhpluginList)
                            {
                                LHSql.SaveInstanceToDB(oper, tablename, keyList, connectString);
                            }

                            startNumber = startNumber + lhpluginList.Count;
                            lastmodifytm = lhpluginList[lhpluginList.Count - 1].modifytm;
                            saveSyncTime(lastmodifytm, tablename, connectString);
                            if (lhpluginList.Count >= count)
                            {
                                // 当更新条数大于设定值时，继续更新直到完成 
                                this.syncSoldeTecSingle(tablename, pkey, count, lastmodifytm, connectString, startNumber);
                            }
                            break;
                        case "Lhdict":
                            List<LHDict> lhdictList = JsonConvert.DeserializeObject<List<LHDict>>(reponseData);
                            // 2017-03-24 保存到数据库按主键保存(可解决批量插入经常出错)
                            foreach (LHDict oper in lhdictList)
                            {
                                LHSql.SaveInstanceToDB(oper, tablename, keyList, connectString);
                            }

                            startNumber = startNumber + lhdictList.Count;
                            lastmodifytm = lhdictList[lhdictList.Count - 1].modifytm;
                            saveSyncTime(lastmodifytm, tablename, connectString);
                            if (lhdictList.Count >= count)
                            {
                                // 当更新条数大于设定值时，继续更新直到完成 
                                this.syncSoldeTecSingle(tablename, pkey, count, lastmodifytm, connectString, startNumber);
                            }
                            break;
                        case "Lhchinese":
                            List<LHChinese> lhchineseList = JsonConvert.DeserializeObject<List<LHChinese>>(reponseData);
                            // 2017-03-24 保存到数据库按主键保存(可解决批量插入经常出错)
                            foreach (LHChinese oper in lhchineseList)
                            {
                                LHSql.SaveInstanceToDB(oper, tablename, keyList, connectString);
                            }

                            startNumber = startNumber + lhchineseList.Count;
                            lastmodifytm = lhchineseList[lhchineseList.Count - 1].modifytm;
                            saveSyncTime(lastmodifytm, tablename, connectString);
                            if (lhchineseList.Count >= count)
                            {
                                // 当更新条数大于设定值时，继续更新直到完成 
                                this.syncSoldeTecSingle(tablename, pkey, count, lastmodifytm, connectString, startNumber);
                            }
                            break;
                        case "Lhusertree":
                            List<LHUserTree> lhusertreeList = JsonConvert.DeserializeObject<List<LHUserTree>>(reponseData);
                            // 2017-03-24 保存到数据库按主键保存(可解决批量插入经常出错)
                            foreach (LHUserTree oper in lhusertreeList)
                            {
                                LHSql.SaveInstanceToDB(oper, tablename, keyList, connectString);
                            }

                            startNumber = startNumber + lhusertreeList.Count;
                            lastmodifytm = lhusertreeList[lhusertreeList.Count - 1].modifytm;
                            saveSyncTime(lastmodifytm, tablename, connectString);
                            if (lhusertreeList.Count >= count)
                            {
                                // 当更新条数大于设定值时，继续更新直到完成 
                                this.syncSoldeTecSingle(tablename, pkey, count, lastmodifytm, connectString, startNumber);
                            }
                            break;
                        // A table name not listed above falls through here. Nothing is saved and
                        // no sync time is stored.
                        default:
                            break;
                    }
                
            }
            catch (Exception ex)
            {
                // After an error, the stored time stays at the last saved batch, so the next sync
                // retries from there.
                MisaFen.LHLog.WriteLine("同步数据时出错，表名：" + tablename + "，同步时间：" + modifytm + "，错误信息：" + ex.Message);
            }
        }

        private void createAllSourceImages()
        {
            // 判断目录是否存在
            string tempfilename = "sources\\lhsource\\1.png";
            FileInfo tempfile = new FileInfo(tempfilename);
            // Exports images only when the directory is missing. After that, images change only
            // through the Lhsource branch of syncSoldeTecSingle.
            if (!tempfile.Directory.Exists)
            {
                tempfile.Directory.Create();

                // Reads every stored source. Each content value is Base64 image data.
                string sql = "select * from lhsource";
                DataTable sourceTable = MisaFen.LHSql.GetDataTable(sql);

                foreach (DataRow dr in sourceTable.Rows)
                {
                    string sourceId = StaticUtil.getDataRowValue(dr, "sourceID");
                    string content = StaticUtil.getDataRowValue(dr, "content");

                    // Files are named by the sourceID column, matching the names the Lhsource sync
                    // writes.
                    tempfilename = "sources\\lhsource\\" + sourceId + ".png";

                    Image sourceImage = StaticUtil.Base64StringToImage(content);
                    sourceImage.Save(tempfilename);
                }
            }
        }

        private void saveSyncTime(string lastmodifytm,string tablename,string connectString)
        {
            // An empty time is never stored, so the table keeps its previous sync point.
            if (lastmodifytm.Length > 0)
            {
                // Both the time and the table name are escaped for their quoted literals. The
                // update goes through the given connection string.
                string sqlSync = "update lhsyncindex set modifytm = '" + escapeSqlValue(lastmodifytm) + "' where tableName = '" + escapeSqlValue(tablename) + "'";
                LHSql.ExecuteNoneResult(sqlSync, connectString);
            }
        }

        // 转义SQL字符串中的单引号
        private static string escapeSqlValue(string value)
        {
            if (value == null)
            {
                // Passes null through, so callers that concatenate it get an empty piece of SQL.
                return value;
            }
            // Doubling each single quote keeps the value intact inside a single-quoted SQL
            // literal, so O'Neil becomes O''Neil.
            return value.Replace("'", "''");
        }

        // 将逗号分隔的设备ID列表转换为SQL的IN列表（数字原样保留，其余按字符串转义）
        private static string buildInList(string values)
        {
            List<string> items = new List<string>();
            foreach (string part in values.Split(','))
            {
                // Trims each piece and skips empty ones, so "12, ,abc" yields "12,'abc'".
                string item = part.Trim();
                if (item.Length == 0)
                {
                    continue;
                }
                long number;
                // Integers that parse under the invariant culture, including a leading sign, are
                // kept without quotes.
                if (long.TryParse(item, NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
                {
                    items.Add(item);
                    continue;
                }
                if (item.Length >= 2 && item.StartsWith("'") && item.EndsWith("'"))
                {
                    // A value already wrapped in single quotes is unwrapped and its doubled quotes
                    // are undone, so it is not quoted twice. 'a''b' becomes a'b, then 'a''b' again
                    // below.
                    item = item.Substring(1, item.Length - 2).Replace("''", "'");
                }
                // Every other value becomes an escaped, single-quoted literal.
                items.Add("'" + escapeSqlValue(item) + "'");
            }
            // Returns an empty string when nothing usable remains. deleteGps checks for this
            // before deleting.
            return string.Join(",", items.ToArray());
        }

    }
}
