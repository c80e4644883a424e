using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Text;
using System.Web;

namespace RalviZo
{
    /// <summary>
    /// 基础数据配置（样式、表汉化等）上传到数据中心
    /// </summary>
    public class BaseDataUploadUtil
    {
        private static string UPLOAD_DATA_ADDRESS = "/datasynweb/upload";

        /// <summary>
        /// 各配置表的记录一次上传，中心按各表的主键字段（逗号分隔）覆盖同键记录
        /// </summary>
        /// <param name="configData">表名 → 记录</param>
        /// <param name="keyAndFieldsDic">表名 → 确定一条记录的字段</param>
        /// <returns>中心全部保存成功为true</returns>
        public static bool uploadConfigData(Dictionary<string, List<Dictionary<string, string>>> configData, Dictionary<string, string> keyAndFieldsDic)
        {
            JArray tables = new JArray();
            foreach (KeyValuePair<string, List<Dictionary<string, string>>> kv in configData)
            {
                string pk;
                keyAndFieldsDic.TryGetValue(kv.Key, out pk);
                JArray records = new JArray();
                foreach (Dictionary<string, string> record in kv.Value)
                {
                    records.Add(JObject.FromObject(record));
                }
                tables.Add(new JObject { { "tablename", kv.Key }, { "pk", pk ?? "" }, { "filecolumn", "" }, { "sharding", "" }, { "msg_rule", "" }, { "record", records } });
            }
            if (tables.Count == 0)
            {
                return true;
            }
            string json = new JObject { { "database", BaseDataCommon.dbName }, { "tables", tables } }.ToString(Formatting.None);
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            // 与图层数据上传相同：data先按UTF-8编码一次
            parameters.Add("data", HttpUtility.UrlEncode(json, Encoding.UTF8));
            return BaseDataCommon.post(UPLOAD_DATA_ADDRESS, parameters) != null;
        }
    }
}
