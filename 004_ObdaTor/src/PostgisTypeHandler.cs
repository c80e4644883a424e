using System;
using System.Text;
using System.Threading.Tasks;
using Npgsql;
using Npgsql.BackendMessages;
using Npgsql.PostgresTypes;
using Npgsql.TypeHandling;
using Npgsql.TypeMapping;

namespace ObdaTor
{
    /// <summary>
    /// 让Npgsql把PostGIS的geometry/geography列读成PostGIS自身的文本形式（十六进制EWKB字符串），
    /// 代码中 SELECT ST_GeomFromText(...) 或 select * 的结果按字符串使用并再拼回SQL（'...'::geometry）。
    /// 只读不写：这两种类型不作为参数发送。
    /// </summary>
    public class PostgisTypeHandler : NpgsqlTypeHandler<string>
    {
        private static readonly object registerLock = new object();
        private static bool registered;

        /// <summary>
        /// 向全局类型映射注册（只注册一次），须在第一次打开连接之前调用
        /// </summary>
        public static bool register()
        {
            lock (registerLock)
            {
                if (!registered)
                {
                    foreach (string typeName in new[] { "geometry", "geography" })
                    {
                        NpgsqlConnection.GlobalTypeMapper.AddMapping(new NpgsqlTypeMappingBuilder
                        {
                            PgTypeName = typeName,
                            TypeHandlerFactory = new Factory()
                        }.Build());
                    }
                    registered = true;
                }
            }
            return true;
        }

        /// <summary>
        /// 新建PostGIS扩展之后调用：Npgsql按连接串缓存了建扩展之前读到的类型（其中还没有geometry），重新读取并清掉连接池中的旧连接
        /// </summary>
        public static void reloadTypes(string connectionString)
        {
            using (NpgsqlConnection conn = new NpgsqlConnection(connectionString))
            {
                conn.Open();
                conn.ReloadTypes();
                NpgsqlConnection.ClearPool(conn);
            }
        }

        public PostgisTypeHandler(PostgresType postgresType) : base(postgresType) { }

        public override async ValueTask<string> Read(NpgsqlReadBuffer buf, int len, bool async, FieldDescription fieldDescription = null)
        {
            byte[] bytes = new byte[len];
            int pos = 0;
            while (pos < len)
            {
                pos += await buf.ReadBytes(bytes, pos, len - pos, async);
            }
            StringBuilder hex = new StringBuilder(len * 2);
            foreach (byte b in bytes)
            {
                hex.Append(b.ToString("X2"));
            }
            return hex.ToString();
        }

        public override int ValidateAndGetLength(string value, ref NpgsqlLengthCache lengthCache, NpgsqlParameter parameter)
        {
            throw new NotSupportedException("geometry/geography 不能作为参数写入");
        }

        public override Task Write(string value, NpgsqlWriteBuffer buf, NpgsqlLengthCache lengthCache, NpgsqlParameter parameter, bool async)
        {
            throw new NotSupportedException("geometry/geography 不能作为参数写入");
        }

        private class Factory : NpgsqlTypeHandlerFactory<string>
        {
            public override NpgsqlTypeHandler<string> Create(PostgresType pgType, NpgsqlConnection conn)
            {
                return new PostgisTypeHandler(pgType);
            }
        }
    }
}
