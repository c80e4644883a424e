using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using MisaFen;
using Xunit;

namespace LHPlatform.Tests
{
    /// <summary>
    /// 框架核心：启动步骤、许可检查、配置读写、行到对象的映射与LHSql
    /// </summary>
    public class CoreTests
    {
        public CoreTests()
        {
            TestEnv.UseTestDatabase();
        }

        [Fact]
        public void StartReadsSeedAndEndsAtMachineAuthorizationRefusal()
        {
            Assert.Equal("hzz", StaticUtil.softID);
            Assert.Equal("330100000000000", StaticUtil.ADCD);
            Assert.Equal(2, StaticUtil.ADCDLevel);
            Assert.Equal("127.0.0.1:18739", StaticUtil.lhproject.serverForPower);
            Assert.False(string.IsNullOrEmpty(StaticUtil.regcode));
            Assert.Equal(StaticUtil.regcode, MachineInfo.GetEncryptRegCode());

            using (DialogWatcher watcher = new DialogWatcher())
            {
                Assert.False(SoldeTec.judgeMachinePowerForNet());
                Assert.Equal(new[] { "机器未注册，是否注册？", "未经注册，系统打开失败！" }, watcher.Messages);
            }
        }

        [Fact]
        public void AuthorizationRowsOfThisMachinePassTheLicenceCheckOnlyWhenActive()
        {
            try
            {
                TestEnv.AuthorizeThisMachine();
                Assert.True(SoldeTec.judgeMachinePowerForNet());
                Assert.Equal("9001", StaticUtil.lhmachine.gpsId);

                LHSql.ExecuteNoneResult("update lhgpspower set powerStatus='0' where gpsid='9001'");
                using (DialogWatcher watcher = new DialogWatcher())
                {
                    Assert.False(SoldeTec.judgeMachinePowerForNet());
                    Assert.Contains("未经注册，系统打开失败！", watcher.Messages);
                }
            }
            finally
            {
                TestEnv.RemoveAuthorization();
            }
        }

        [Fact]
        public void ConfigIsReadAndUpdatedByElementName()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "<?xml version=\"1.0\"?><configuration><DataBaseType>0</DataBaseType></configuration>");
            Assert.Equal("0", StaticUtil.ReadConfig(file, "DataBaseType"));
            Assert.Equal("", StaticUtil.ReadConfig(file, "Version"));
            StaticUtil.UpdateConfig(file, "Version", "2.1");
            StaticUtil.UpdateConfig(file, "DataBaseType", "1");
            Assert.Equal("2.1", StaticUtil.ReadConfig(file, "Version"));
            Assert.Equal("1", StaticUtil.ReadConfig(file, "DataBaseType"));
            Assert.Equal("", StaticUtil.ReadConfig(file + ".missing", "Version"));
        }

        [Fact]
        public void RowMappingFillsEveryPropertyFromItsColumnAndSkipsTheKeyObject()
        {
            DataTable dt = LHSql.GetDataTable("select * from lhproject where projectID='hzz'");
            LHProject project = (LHProject)StaticUtil.instanceObjFromRow(new LHProject(), dt.Rows[0]);
            Assert.Equal("hzz", project.projectId);
            Assert.Equal("0", project.delFlg);
            Assert.Equal("1", project.loginStyleId);

            dt = LHSql.GetDataTable("select * from lhpower where roleID='13'");
            LHPower power = (LHPower)StaticUtil.instanceObjFromRow(new LHPower(), dt.Rows[0]);
            Assert.Null(power.id);
            Assert.Equal("2", power.mainStyleId);
        }

        [Fact]
        public void SaveInstanceInsertsThenUpdatesByKeysGivenSeparately()
        {
            LHGpsPower power = new LHGpsPower();
            power.id = new LhgpspowerId { gpsId = "9101", projectId = "hzz" };
            power.roleList = "|13|";
            power.powerStatus = "0";
            try
            {
                Assert.True(LHSql.SaveInstanceToDB(power, "lhgpspower", "gpsId", "projectId"));
                power.roleList = "|14|";
                Assert.True(LHSql.SaveInstanceToDB(power, "lhgpspower", "gpsId", "projectId"));
                DataTable dt = LHSql.GetDataTable("select * from lhgpspower where gpsid='9101'");
                Assert.Equal(1, dt.Rows.Count);
                Assert.Equal("|14|", dt.Rows[0]["roleList"]);
                Assert.Equal("hzz", dt.Rows[0]["projectId"]);
            }
            finally
            {
                LHSql.ExecuteNoneResult("delete from lhgpspower where gpsid='9101'");
            }
        }

        [Fact]
        public void SaveInstanceEscapesValuesAndFailedStatementsReportMinusOne()
        {
            LHGroup group = new LHGroup { groupId = "9201", name = "O'Brien 组" };
            try
            {
                Assert.True(LHSql.SaveInstanceToDB(group, "lhgroup", "groupId"));
                Assert.Equal("O'Brien 组", LHSql.GetSingleValue("select name from lhgroup where groupId='9201'"));
            }
            finally
            {
                LHSql.ExecuteNoneResult("delete from lhgroup where groupId='9201'");
            }
            Assert.Equal(-1, LHSql.ExecuteNoneResult("select * from no_such_table"));
            Assert.Null(LHSql.GetSingleValue("select no_such_column from lhproject"));
        }

        [Fact]
        public void SqlFileRunsStatementsEndingInSemicolonAndSkipsComments()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "-- test\ncreate table if not exists t_sqlfile (a varchar(10));\ninsert t_sqlfile\n values ('x');\ninsert t_sqlfile\nvalues ('y');\n");
            try
            {
                using (DialogWatcher watcher = new DialogWatcher())
                {
                    Assert.True(LHSql.ExecuteSqlFile(file), string.Join(",", watcher.Messages));
                }
                Assert.Equal("x,y", LHSql.GetSingleValue("select group_concat(a order by a) from t_sqlfile"));
            }
            finally
            {
                LHSql.ExecuteNoneResult("drop table t_sqlfile");
            }
        }
    }
}
