using System;
using System.Collections.Generic;
using System.Reflection;
using MisaFen;
using PririRio.sync;
using Xunit;

namespace LHPlatform.Tests
{
    /// <summary>
    /// 与中心服务（替代品）的同步、上报、网络登录和登录日志上传
    /// </summary>
    public class CenterTests
    {

        public CenterTests()
        {
            TestEnv.UseTestDatabase();
        }

        [Fact]
        public void SyncBringsARowThatExistsOnlyInTheCenterIntoTheLocalTable()
        {
            LHSql.ExecuteNoneResult("insert lhrole (roleId,projectId,roleName,delFlg,modifytm) values (9301,'hzz','同步角色','0','"
                + StaticUtil.getCurrentDate2() + "')", TestEnv.CenterDb);
            try
            {
                new SoldeTecSync().syncSysTable("Lhrole", false);
                Assert.Equal("同步角色", LHSql.GetSingleValue("select roleName from lhrole where roleId=9301"));
            }
            finally
            {
                LHSql.ExecuteNoneResult("delete from lhrole where roleId=9301", TestEnv.CenterDb);
                LHSql.ExecuteNoneResult("delete from lhrole where roleId=9301");
            }
        }

        [Fact]
        public void SyncWithNothingNewLeavesTheTableAndItsIndexAsTheyWere()
        {
            string before = LHSql.GetSingleValue("select modifytm from lhsyncindex where tableName='Lhstyle'").ToString();
            new SoldeTecSync().syncSysTable("Lhstyle", false);
            Assert.Equal(before, LHSql.GetSingleValue("select modifytm from lhsyncindex where tableName='Lhstyle'").ToString());
            Assert.Equal(2, LHSql.GetDataTable("select * from lhstyle").Rows.Count);
        }

        [Fact]
        public void InstancesAndListsAreSavedOnTheCenter()
        {
            try
            {
                LHGroup group = new LHGroup { groupId = "9401", name = "中心单位", parentId = "330100000000000" };
                Assert.Equal("9401", SoldeTec.saveOrUpdateInstanceToServer(group, "lhgroup"));
                group.name = "中心单位改名";
                Assert.Equal("9401", SoldeTec.saveOrUpdateInstanceToServer(group, "lhgroup"));
                Assert.Equal("中心单位改名", LHSql.GetSingleValue("select name from lhgroup where groupId='9401'", TestEnv.CenterDb));

                List<LHGroup> list = new List<LHGroup> { new LHGroup { groupId = "9402", name = "甲" }, new LHGroup { groupId = "9403", name = "乙" } };
                Assert.Equal("2", SoldeTec.saveOrUpdateInstanceListToServer(list, "lhgroup"));
                Assert.Equal("乙", LHSql.GetSingleValue("select name from lhgroup where groupId='9403'", TestEnv.CenterDb));

                Assert.Equal("", SoldeTec.saveOrUpdateInstanceToServer(group, "no_such_table"));
            }
            finally
            {
                LHSql.ExecuteNoneResult("delete from lhgroup where groupId in ('9401','9402','9403')", TestEnv.CenterDb);
            }
        }

        [Fact]
        public void NetworkLoginChecksTheAccountOnTheCenterAndSavesItsPowerLocally()
        {
            StaticUtil.lhproject.loginType = "1";
            using (DialogWatcher watcher = new DialogWatcher())
            {
                Assert.False(SoldeTec.loginMethod("center01", "wrong"));
                Assert.StartsWith("网络帐号的用户ID或密码错误，请重新输入。", watcher.Messages[0]);
            }
            try
            {
                Assert.True(SoldeTec.loginMethod("center01", "center01pw"));
                Assert.Equal("900001", StaticUtil.lhgpsInfo.gpsId);
                Assert.Equal("|15|", StaticUtil.lhgpsPowner.roleList);
                Assert.Equal("1", LHSql.GetSingleValue("select powerStatus from lhgpspower where gpsid='900001' and projectId='hzz'"));
            }
            finally
            {
                LHSql.ExecuteNoneResult("delete from lhgpspower where gpsid='900001'");
                LHSql.ExecuteNoneResult("delete from lhgpsinfo where gpsid='900001'");
            }
        }

        [Fact]
        public void LoginLogIsUploadedToTheCenterAndClearedLocally()
        {
            string tm = StaticUtil.getCurrentDate2();
            Assert.Equal(1, LHSql.ExecuteNoneResult("insert lhlog (gpsID,tm,remark) values ('9501','" + tm + "','登录')"));
            try
            {
                typeof(SoldeTecSync).GetMethod("uploadloginInfo", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(new SoldeTecSync(), null);
                Assert.Equal(0, LHSql.GetDataTable("select * from lhlog where gpsID='9501'").Rows.Count);
                Assert.Equal("登录", LHSql.GetSingleValue("select remark from lhlog where gpsID='9501'", TestEnv.CenterDb));
            }
            finally
            {
                LHSql.ExecuteNoneResult("delete from lhlog where gpsID='9501'");
                LHSql.ExecuteNoneResult("delete from lhlog where gpsID='9501'", TestEnv.CenterDb);
            }
        }

        [Fact]
        public void LicenceRequestsToTheCenterAreRefused()
        {
            Assert.Equal("-1", SoldeTec.getGpsPowerStatus(StaticUtil.regcode, "hzz"));
            Assert.Equal("-2", StaticUtil.requestServlet("http://127.0.0.1:18739/SolvoriaCenter/servlet/GetTerminalPowerForProject",
                "imei=" + Uri.EscapeDataString(StaticUtil.regcode) + "&projectid=hzz"));
        }
    }
}
