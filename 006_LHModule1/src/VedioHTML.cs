/*
 * Builds an HTML card for a video device. getVedioHtml loads one lhgpsinfo row by gpsid, and
 * combineHtmlCode lays out a 400-pixel table with a button and rows for the device number (from
 * imei), name (owner), longitude, latitude, height in meters, region code and status. An empty
 * string is returned when the query yields null or no rows. Every value passes through htmlEncode
 * before it is inserted.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;

namespace LHModule1
{
    class VedioHTML
    {
        public static string getVedioHtml(String gpsID)
        {
            // The gpsid is apostrophe-escaped so it stays inside the SQL literal; only the first
            // matching row is used.
            String sql = "select gpsid,imei,owner,lon,lat,height,adcd,status from lhgpsinfo where gpsid='" + CommonUtils.escapeSqlValue(gpsID) + "'";
            System.Data.DataTable dt = MisaFen.LHSql.GetDataTable(sql);
            if (dt == null || dt.Rows.Count == 0)
            {
                return "";
            }
            DataRow onlineMember = dt.Rows[0];
            // The arguments follow combineHtmlCode's parameter order: gpsid, imei, owner, lon,
            // lat, height, adcd, status.
            return combineHtmlCode(onlineMember["gpsid"].ToString(), onlineMember["imei"].ToString(),
                onlineMember["owner"].ToString(), onlineMember["lon"].ToString(), onlineMember["lat"].ToString(), onlineMember["height"].ToString(), onlineMember["adcd"].ToString(), onlineMember["status"].ToString());
        }

        private static string combineHtmlCode(String gpsid, String imei, String owner, String lon, String lat, String height, String adcd, String status)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<html><head><meta charset='utf-8' /><title></title></head><body>");
            sb.Append("<table width='400'  cellspacing='1' bgcolor='gray'>");
            // The header row holds the title and the button; each remaining row pairs a shaded
            // label cell with a white value cell.
            sb.Append("<tr bgcolor='#3365BA' style='color: #FFFFFF;font-size: 18px;font-weight: bold;'>");
            sb.Append("<td >视频监控</td>");
            // The onclick value is the gpsid and owner joined by '&', which is written as &amp; so
            // the HTML stays valid.
            sb.Append("<td><input  type='button' id='showVedio' value='查看实时视频' onclick='");
            sb.Append(htmlEncode(gpsid));
            sb.Append("&amp;");
            sb.Append(htmlEncode(owner));
            sb.Append("' style='height:22px;line-height:16px;'/>");
            sb.Append("</td>");
            sb.Append("</tr>");
            sb.Append("<tr>");
            // The device number row shows the imei column, and the name row below it shows owner.
            sb.Append("<td bgcolor='#E1E7F3' align='center' width='100'>视频编号</td>");
            sb.Append("<td width='300' bgcolor='white'>");
            sb.Append(htmlEncode(imei));
            sb.Append("</td>");
            sb.Append("</tr>");
            sb.Append("<tr>");
            sb.Append("<td bgcolor='#E1E7F3' align='center' width='100'>视频名称</td>");
            sb.Append("<td width='300' bgcolor='white'>");
            sb.Append(htmlEncode(owner));
            sb.Append("</td>");
            sb.Append("</tr>");
            sb.Append("<tr>");
            sb.Append("<td bgcolor='#E1E7F3' align='center'>经度</td>");
            sb.Append("<td bgcolor='white'>");
            sb.Append(htmlEncode(lon));
            sb.Append("</td>");
            sb.Append("</tr>");
            sb.Append("<tr>");
            sb.Append("<td bgcolor='#E1E7F3' align='center'>纬度</td>");
            sb.Append("<td bgcolor='white'>");
            sb.Append(htmlEncode(lat));
            sb.Append("</td>");
            sb.Append("</tr>");
            sb.Append("<tr>");
            sb.Append("<td bgcolor='#E1E7F3' align='center'>设备高度(米)</td>");
            sb.Append("<td bgcolor='white'>");
            sb.Append(htmlEncode(height));
            sb.Append("</td>");
            sb.Append("</tr>");
            sb.Append("<tr>");
            sb.Append("<td bgcolor='#E1E7F3' align='center'>行政区划编码</td>");
            sb.Append("<td bgcolor='white'>");
            sb.Append(htmlEncode(adcd));
            sb.Append("</td>");
            sb.Append("</tr>");
            sb.Append("<tr>");
            sb.Append("<td bgcolor='#E1E7F3' align='center'>设备状态</td>");
            sb.Append("<td bgcolor='white'>");
            sb.Append(htmlEncode(status));
            sb.Append("</td>");
            sb.Append("</tr>");
            sb.Append("</table></body></html>");

            return sb.ToString();
        }

        private static string htmlEncode(string value)
        {
            // After HtmlEncode, apostrophes become &#39; because the attributes are single-quoted.
            // Null stays null, and StringBuilder.Append writes nothing for it.
            return value == null ? null : System.Net.WebUtility.HtmlEncode(value).Replace("'", "&#39;");
        }
    }
}
