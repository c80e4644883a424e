using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using MisaFen;
using RalviZo;

namespace BaseDataModule
{
    /// <summary>
    /// 基础数据上传到数据中心（经RalviZo）：编辑过的要素、整个图层、手机端采集设置
    /// </summary>
    public class UploadDataCommon
    {
        /// <summary>
        /// type 1：上传pmidDic中选定的要素编辑（baselayerupload中uploadflag 0待上传，1上传中，2已上传）；
        /// type 2：上传tables的全部数据
        /// </summary>
        public static void uploadData(List<string> tables, int type, Dictionary<string, List<string>> pmidDic)
        {
            // 新建的图层先同步表结构（中心建表），才能上传
            if (BaseDataCommon.dataTaskList == null || tables.Any(t => !BaseDataCommon.dataTaskList.Any(d => t.Equals(d.tableName))))
            {
                BaseDataCommon.createLocalTable();
            }
            List<string> failed;
            if (type == 1)
            {
                foreach (KeyValuePair<string, List<string>> kv in pmidDic)
                {
                    PostgisSqlUtil.execute("update baselayerupload set uploadflag=1 where tablename=@t and pmid = any(@p)", "t", kv.Key, "p", kv.Value.ToArray());
                }
                failed = BaseDataUploadLayer.uploadData();
                foreach (string table in pmidDic.Keys)
                {
                    PostgisSqlUtil.execute(failed.Contains(table) ? "update baselayerupload set uploadflag=0 where uploadflag=1 and tablename=@t"
                        : "update baselayerupload set uploadflag=2,uploaddt=now() where uploadflag=1 and tablename=@t", "t", table);
                }
            }
            else
            {
                failed = BaseDataUploadLayer.uploadTableData(tables);
            }
            showUploadTips(failed);
        }

        /// <summary>
        /// 上传手机端采集字段设置：所选表的每个字段一条（选中的flag为0，未选的为1），中心按 行政区划、项目、表、字段 覆盖
        /// </summary>
        public static void uploadMobileSetTable(List<string> tables, Dictionary<string, List<string>> columnNames, Dictionary<string, List<string[]>> columnCnnames)
        {
            List<Dictionary<string, string>> records = new List<Dictionary<string, string>>();
            foreach (string table in tables)
            {
                List<string> selected = columnNames[table];
                foreach (DataRow row in PostgisSqlUtil.findAllColumnByTableName(table).Rows)
                {
                    string column = row["columnname"].ToString();
                    int index = selected.IndexOf(column);
                    Dictionary<string, string> record = new Dictionary<string, string>();
                    record.Add("adcd", StaticUtil.dataADCD);
                    record.Add("projectid", StaticUtil.softID);
                    record.Add("tablename", table);
                    record.Add("columnname", column);
                    record.Add("columncnname", index >= 0 ? columnCnnames[table][index][0] : row["columncnname"].ToString());
                    record.Add("orderid", index >= 0 ? columnCnnames[table][index][1] : row["orderid"].ToString());
                    record.Add("flag", index >= 0 ? "0" : "1");
                    record.Add("writetm", "");
                    records.Add(record);
                }
            }
            Dictionary<string, List<Dictionary<string, string>>> configData = new Dictionary<string, List<Dictionary<string, string>>>();
            configData.Add("mobilecolumnset", records);
            Dictionary<string, string> keys = new Dictionary<string, string>();
            keys.Add("mobilecolumnset", "adcd,projectid,tablename,columnname");
            MessageBox.Show(BaseDataUploadUtil.uploadConfigData(configData, keys) ? "上传成功！" : "上传失败！");
        }

        private static void showUploadTips(List<string> failed)
        {
            if (failed.Count > 0)
            {
                MessageBox.Show("表【" + string.Join("】，【", failed) + "】上传失败！");
            }
            else
            {
                MessageBox.Show("上传成功！");
            }
        }
    }
}
