/*
 * Builds an HTML info card for a tracked person. Each public entry point picks one of three
 * queries keyed by gpsid, all of which return columns aliased to the same names.
 * getLocationHtmlCodeCommon then turns the first row into a 500-pixel table through
 * combineLocationHtmlCode. Region names come from CommonUtils.getAdnmByAdcd, and times are
 * reformatted by CommonUtils.dateStringToString. An empty string is returned when no row is found.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;

namespace LHModule1
{
    public class LocationHTML
    {

        /// <summary>
        /// Fallback picture used when a person has no head picture.
        /// </summary>
        static string iconPath = GlobalConstant.IconPath + "default.png";

        public static string getLocationHtmlCode(String gpsid, int gpstype)
        {
            String sql = "";
            // gpstype 0 reads the latest position from gpsreal joined to lhgpsinfo and limited to
            // the current project id. Any other value reads the coordinates stored on lhgpsinfo
            // itself, with modifytm standing in for the time.
            if (gpstype == 0)
            {
                sql = "select ginfo.gpsid as gpsid, ginfo.owner as owner,ginfo.ownerPhone as ownerPhone,ginfo.headPic as headPic,ginfo.position as position,ginfo.adcd as adcd,ginfo.unit as unit,re.latitude as lat,re.longitude as lon,re.tm as tm from gpsreal re,lhgpsinfo ginfo where re.gpsid=ginfo.gpsid and ginfo.gpsid='" + CommonUtils.escapeSqlValue(gpsid) + "' and re.sysID='"+CommonUtils.escapeSqlValue(GlobalConstant.ProjectID)+"'";
            }
            else
            {
                sql = "select gpsid,owner,ownerPhone,headPic,position,adcd,unit,lat,lon,modifytm as tm from lhgpsinfo where gpsid='" + CommonUtils.escapeSqlValue(gpsid) + "'";
            }
            return getLocationHtmlCodeCommon(sql);
        }


        private static String getLocationHtmlCodeCommon(String sql)
        {
            System.Data.DataTable dt = MisaFen.LHSql.GetDataTable(sql);
            // Only the first row is used; a null table or an empty result gives an empty string.
            if (dt != null && dt.Rows.Count > 0)
            {
                DataRow onlineMember = dt.Rows[0];
                string imgPath;
                // A blank headPic, including one that is whitespace only, falls back to the
                // default icon.
                if (string.IsNullOrWhiteSpace(onlineMember["headPic"].ToString()))
                {
                    imgPath = iconPath;
                }
                else
                {
                    imgPath = onlineMember["headPic"].ToString();
                }
                string region = CommonUtils.getAdnmByAdcd(onlineMember["adcd"].ToString());
                // Times that fail to parse come back as an empty string and show as a blank cell.
                string tm = CommonUtils.dateStringToString(onlineMember["tm"].ToString(), "MM-dd HH:mm");
                string html =
                    combineLocationHtmlCode(onlineMember["owner"].ToString(),
                                                imgPath,
                                                region,
                                                onlineMember["lat"].ToString(),
                                                onlineMember["ownerPhone"].ToString(),
                                                onlineMember["lon"].ToString(),
                                                onlineMember["position"].ToString(),
                                                tm,
                                                onlineMember["unit"].ToString(),
                                                onlineMember["gpsid"].ToString());
                return html;
            }
            else
            {
                return "";
            }
        }

        public static String getLocationHtmlCodeForPath(String gpsid,String tm)
        {
            // Matches the history table gpspath on gpsid and on the exact tm text, so tm must be
            // written exactly as it is stored.
            String sql = "select ginfo.gpsid as gpsid,ginfo.owner as owner,ginfo.ownerPhone as ownerPhone,ginfo.headPic as headPic,ginfo.position as position,ginfo.adcd as adcd,ginfo.unit as unit,re.latitude as lat,re.longitude as lon,re.tm as tm from gpspath re,lhgpsinfo ginfo where re.gpsid=ginfo.gpsid and ginfo.gpsid='" + CommonUtils.escapeSqlValue(gpsid) + "' and re.tm='"+CommonUtils.escapeSqlValue(tm)+"'";
            return getLocationHtmlCodeCommon(sql);
        }

        /// <summary>
        /// The parameter order differs from the column order: lat sits between region and phone,
        /// and lon between phone and job, which matches how the two-column layout pairs them row by
        /// row.
        /// </summary>
        private static String combineLocationHtmlCode(String name, String imgPath, String region,
            String lat, String phone, String lon, String job, String tm, String dept, string gpsid)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<html><head><meta charset='utf-8' /><title></title></head>");
            // Layout: the left columns show name, region, phone, position and unit; a middle cell
            // spanning five rows holds the image; the right columns show a heading followed by
            // latitude, longitude and time.
            sb.Append("<body><table width='500' height='150'  cellspacing='1' bgcolor='gray' style='font-size: 14px;'>");

            sb.Append("<tr height='30'>");
            sb.Append("<td colspan='2' bgcolor='#3365BA' align='center' ><font color='white' size='4' >");
            sb.Append(htmlEncode(name));
            sb.Append("</font></td>");
            sb.Append("<td rowspan='5' bgcolor='#E1E7F3' align='center'><img src='");
            sb.Append(htmlEncode(imgPath));
            sb.Append("' align='center' /></td>");
            sb.Append("<td colspan='2' bgcolor='#FE9800' align='center' ><font color='white' size='4' >来报信息</font></td>");
            sb.Append("</tr>");

            sb.Append("<tr height='30'>");
            sb.Append("<td width='40' bgcolor='#E1E7F3' align='center' >区域</td>");
            sb.Append("<td width='140' bgcolor='white' align='center' >");
            sb.Append(htmlEncode(region));
            sb.Append("</td>");
            sb.Append("<td width='40' bgcolor='#FFFFCC' align='center' >纬度</td>");
            sb.Append("<td width='140' bgcolor='white' align='center' >");
            sb.Append(htmlEncode(lat));
            sb.Append("</td>");
            sb.Append("</tr>");

            sb.Append("<tr height='30'>");
            sb.Append("<td width='40' bgcolor='#E1E7F3' align='center' >手机</td>");
            sb.Append("<td width='140' bgcolor='white' align='center' >");
            sb.Append(htmlEncode(phone));
            sb.Append("</td>");
            sb.Append("<td width='40' bgcolor='#FFFFCC' align='center' >经度</td>");
            sb.Append("<td width='140' bgcolor='white' align='center' >");
            sb.Append(htmlEncode(lon));
            sb.Append("</td>");
            sb.Append("</tr>");

            sb.Append("<tr height='30'>");
            sb.Append("<td width='40' bgcolor='#E1E7F3' align='center' >职务</td>");
            sb.Append("<td width='140' bgcolor='white' align='center' >");
            sb.Append(htmlEncode(job));
            sb.Append("</td>");
            sb.Append("<td width='40' bgcolor='#FFFFCC' align='center' >时间</td>");
            sb.Append("<td width='140' bgcolor='white' align='center' >");
            sb.Append(htmlEncode(tm));
            sb.Append("</td>");
            sb.Append("</tr>");

            sb.Append("<tr height='30'>");
            sb.Append("<td width='40' bgcolor='#E1E7F3' align='center' >单位</td>");
            sb.Append("<td width='140' bgcolor='white' align='center' >");
            sb.Append(htmlEncode(dept));
            sb.Append("</td>");
            sb.Append("<td colspan='2' bgcolor='white' align='center' >");
            // Both buttons, identified by the ids sendMessage and sendVoice, carry the gpsid as
            // their onclick text rather than script.
            sb.Append("<input id='sendMessage' value='发送消息' onclick='");
            sb.Append(htmlEncode(gpsid));
            sb.Append("' style='height:22px;line-height:16px;' type='button'/>");
            sb.Append("&nbsp;&nbsp;<input id='sendVoice' value='发送语音' onclick='");
            sb.Append(htmlEncode(gpsid));
            sb.Append("' style='height:22px;line-height:16px;' type='button'/>");
            sb.Append("</td>");
            sb.Append("</tr>");
            sb.Append("</table></body></html>");

            return sb.ToString();
        }

        private static string htmlEncode(string value)
        {
            // After HtmlEncode, apostrophes also become &#39; because every attribute here is
            // single-quoted. Null stays null, and Append adds nothing for it.
            return value == null ? null : System.Net.WebUtility.HtmlEncode(value).Replace("'", "&#39;");
        }
    }
}
