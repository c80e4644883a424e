using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MisaFen;
using Npgsql;
using ObdaTor;

namespace LHPlatform.Tests
{
    /// <summary>
    /// 测试环境：测试库lhsoft_test（.ci/services按sql目录建好），本机中心服务替代品
    /// </summary>
    public static class TestEnv
    {
        /// <summary>
        /// 测试库：lhsoft_test，或环境变量LHTEST_DB指定的库（.ci/services 库名 可建一个）
        /// </summary>
        public static readonly string DbName = Environment.GetEnvironmentVariable("LHTEST_DB") ?? "lhsoft_test";

        public static readonly string ConnStr = "Server=127.0.0.1;Port=3306;Database=" + DbName
            + ";Uid=lhsoft;Pwd=solvoria@password_placeholder;CharSet=utf8mb4;";

        /// <summary>
        /// 中心替身的MariaDB库和基础数据PostGIS库
        /// </summary>
        public const string CenterDb = "Server=127.0.0.1;Port=3306;Database=solvoriacenter;Uid=center;Pwd=center;CharSet=utf8mb4;";
        public const string CenterPg = "Server=127.0.0.1;Port=5430;User Id=gisuser;Database=datacenterhzz";

        /// <summary>
        /// 指向测试库并按程序自己的启动步骤读取系统设置和项目信息
        /// </summary>
        public static void UseTestDatabase()
        {
            LHSql.databaseType = 0;
            LHSql.ConnectionString = ConnStr;
            StaticUtil.dbRealConnectString = ConnStr;
            SoldeTec.readDataSetAndWriteConfig();
            SoldeTec.getCurrentProjectInfo();
        }

        /// <summary>
        /// 授权本机（测试自己写入测试库的授权行，许可检查之后的测试由此开始）
        /// </summary>
        public static string AuthorizeThisMachine(string roleList = "|13|")
        {
            string gpsid = "9001";
            RemoveAuthorization();
            LHSql.ExecuteNoneResult("insert lhgpsinfo (gpsid,imei,gpsType,name,owner,adcd,status) values ('" + gpsid + "','"
                + StaticUtil.regcode + "','1','电脑','测试电脑','" + StaticUtil.ADCD + "','1')");
            LHSql.ExecuteNoneResult("insert lhgpspower (gpsid,projectId,gpsType,adcd,roleList,groupList,powerStatus) values ('"
                + gpsid + "','" + StaticUtil.softID + "','1','" + StaticUtil.ADCD + "','" + roleList + "','|" + StaticUtil.ADCD + "|','1')");
            return gpsid;
        }

        /// <summary>
        /// PostGIS库名由PublicConstants/PgsqlHelper在类型初始化时按softID+数据行政区划定下：按给定的行政区划再初始化一次
        /// </summary>
        public static void NamePostGisDatabase(string dataAdcd)
        {
            StaticUtil.dataADCD = dataAdcd;
            foreach (Type type in new[] { typeof(PublicConstants), typeof(ObdaTor.PgsqlHelper), typeof(BaseDataModule.PgsqlHelper) })
            {
                type.TypeInitializer.Invoke(null, null);
            }
        }

        public static void DropPostGisDatabase()
        {
            NpgsqlConnection.ClearAllPools();
            Pg(ObdaTor.PgsqlHelper.postgresConnectionString, "DROP DATABASE IF EXISTS \"" + PublicConstants.dataBaseName + "\" WITH (FORCE)");
        }

        /// <summary>
        /// 测试用自己的PostGIS库（按给定的数据行政区划命名，先删除）；返回程序原来的数据行政区划，测试结束时交给LeavePostGisDatabase
        /// </summary>
        public static string UsePostGisDatabase(string dataAdcd)
        {
            UseTestDatabase();
            string programDataAdcd = StaticUtil.dataADCD;
            NamePostGisDatabase(dataAdcd);
            DropPostGisDatabase();
            return programDataAdcd;
        }

        /// <summary>
        /// 删除测试的PostGIS库，程序回到原来的数据行政区划与库名
        /// </summary>
        public static void LeavePostGisDatabase(string programDataAdcd)
        {
            DropPostGisDatabase();
            NamePostGisDatabase(programDataAdcd);
        }

        /// <summary>
        /// 处理界面消息，直到get取到的值满足ok或超时；返回最后取到的值
        /// </summary>
        public static T Until<T>(Func<T> get, Func<T, bool> ok, int milliseconds = 20000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            T value = get();
            while (!ok(value) && watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
                value = get();
            }
            return value;
        }

        /// <summary>
        /// 在PostGIS上执行一条语句（参数依次为@p0、@p1……），连接为空时用程序当前的库
        /// </summary>
        public static object Pg(string connection, string sql, params object[] values)
        {
            using (NpgsqlConnection conn = new NpgsqlConnection(connection ?? ObdaTor.PgsqlHelper.strConnectionString))
            using (NpgsqlCommand cmd = new NpgsqlCommand(sql, conn))
            {
                for (int i = 0; i < values.Length; i++)
                {
                    cmd.Parameters.AddWithValue("p" + i, values[i]);
                }
                conn.Open();
                return cmd.ExecuteScalar();
            }
        }

        public static void RemoveAuthorization()
        {
            LHSql.ExecuteNoneResult("delete from lhgpspower where gpsid='9001'");
            LHSql.ExecuteNoneResult("delete from lhgpsinfo where gpsid='9001'");
        }
    }

    /// <summary>
    /// 窗体（含MessageBox）出现时记录其文字并交给应答函数处理；应答函数未处理的模态对话框按“否”关闭
    /// </summary>
    public sealed class DialogWatcher : IDisposable
    {
        public readonly List<string> Messages = new List<string>();
        private readonly Func<Form, string, bool> handler;
        private readonly HashSet<Form> handled = new HashSet<Form>();
        private readonly Timer timer = new Timer();

        public DialogWatcher(Func<Form, string, bool> handler = null)
        {
            this.handler = handler;
            handled.UnionWith(Application.OpenForms.Cast<Form>());
            timer.Interval = 100;
            timer.Tick += (s, e) => Check();
            timer.Start();
        }

        /// <summary>
        /// MessageBox的正文，其它窗体的标题
        /// </summary>
        public static string TextOf(Form form)
        {
            FieldInfo field = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            return field != null ? (string)field.GetValue(form) : form.Text;
        }

        private void Check()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (!form.Visible || handled.Contains(form))
                {
                    continue;
                }
                handled.Add(form);
                string text = TextOf(form);
                Messages.Add(text);
                bool answered = false;
                try
                {
                    answered = handler != null && handler(form, text);
                }
                catch (Exception e)
                {
                    Messages.Add("应答出错：" + e);
                }
                if (!answered && form.Modal)
                {
                    form.DialogResult = DialogResult.No;
                }
            }
        }

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
        }
    }
}
