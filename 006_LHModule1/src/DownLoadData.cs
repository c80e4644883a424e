/*
 * Downloads records from a remote service. downLoadDatas builds a JSON query from the database
 * name, table, adcd, time range, project id and gpsid, posts it through HttpUtil.HttpPost as a
 * form field named data, and turns the reply into a list of dictionaries. GlobalConstant supplies
 * the endpoint and the ids, so initGlobalConstant needs to have expanded DownLoadAddress into a
 * full address first. HTTP failures, a code other than "1", and data that cannot be parsed all
 * yield null rather than an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Newtonsoft.Json.Linq;

namespace LHModule1
{
    public class DownLoadData
    {
        /// <summary>
        /// 下载网页端数据，sql语句支持，>  支持   <
        /// </summary>
        /// <param name="values">依次为gpsid、开始时间、结束时间</param>
        /// <param name="tableName">表名</param>
        /// <returns></returns>
        public static System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, string>> downLoadDatas(string[] values, string tableName)
        {
            // values must hold at least three items, in the order gpsid, begin time, end time,
            // because combineFindSql reads indices 0 to 2 directly.
            string json = combineFindSql(values, tableName);
            System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, string>> records = downloadData(json);
            return records;
        }

        private static string combineFindSql(string[] values, string tableName)
        {
            StringBuilder sb = new StringBuilder();
            // The JSON is assembled by plain concatenation, so each value must be free of double
            // quotes and backslashes for the text to remain valid JSON.
            sb.Append("{\"database\": \"");
            sb.Append(GlobalConstant.DbName);
            sb.Append("\",\"tablename\":\"");
            sb.Append(tableName);
            sb.Append("\",\"adcd\":\"");
            sb.Append(GlobalConstant.Adcd);
            sb.Append("\",\"begintm\":\"");
            sb.Append(values[1]);
            sb.Append("\",\"endtm\":\"");
            sb.Append(values[2]);
            sb.Append("\",\"sysid\":\"");
            sb.Append(GlobalConstant.ProjectID);
            sb.Append("\",\"gpsid\":\"");
            sb.Append(values[0]);
            sb.Append("\"}");
            return sb.ToString();
        }

        private static List<Dictionary<String, String>> downloadData(String json)
        {
            List<Dictionary<String, String>> listRecord = null;
            Dictionary<string, string> values = new Dictionary<string, string>();
            values.Add("data", json);
            String downUrl = GlobalConstant.DownLoadAddress;
            String responseResult = HttpUtil.HttpPost(downUrl, values);
            if (responseResult == null)
            {
                return null;
            }
            JToken responseJson = JToken.Parse(responseResult);
            String resultCode = responseJson["code"].ToString();

            // Only a response whose code field reads "1" is parsed; any other code returns
            // listRecord, which is still null.
            if ("1".Equals(resultCode))
            {
                //解析数据
                listRecord = parseDataJson(responseJson["data"].ToString());                   
                return listRecord;
            }

            return listRecord;
        }

        private static List<Dictionary<string, string>> parseDataJson(String json)
        {

            try
            {
                JToken dataJson = JToken.Parse(json);
                // The data payload is re-parsed from its string form, and only the first entry of
                // its tables array is read; the rows sit in that entry's record field.
                string tables = dataJson["tables"].ToString();
                JArray tablesArray = JArray.Parse(tables);
                //解析表
                JToken tableJson = tablesArray.ElementAt(0);
                List<Dictionary<string, string>> result = new List<Dictionary<string, string>>();
                string record = tableJson["record"].ToString();
                if (record == null || record.Trim().Length == 0)
                {
                    return null;
                }
                JArray recordArrays = JArray.Parse(tableJson["record"].ToString());
                if (recordArrays.Count > 0)
                {
                    foreach (JToken recordJson in recordArrays)
                    {
                        Dictionary<string, string> singleLocation = new Dictionary<string, string>();
                        // Each property of a row becomes one entry keyed by its lower-cased name.
                        // Fields whose names differ only in case therefore collide, Dictionary.Add
                        // throws, and the catch turns the whole result into null.
                        foreach (JProperty jsonItem in recordJson)
                        {

                            singleLocation.Add(jsonItem.Name.ToLower(), jsonItem.Value.ToString());

                        }
                        result.Add(singleLocation);
                    }
                    // An empty record array falls through to the final return and also yields
                    // null.
                    return result;
                }
            }
            catch(Exception ex)
            {
              
            }
            return null;
          

        }
            


    }

}
