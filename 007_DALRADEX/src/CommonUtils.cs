namespace DALRADEX
{
    public class CommonUtils
    {
        /// <summary>
        /// 角色列表（|1||2|格式）中的第一个角色ID，没有时为空字符串
        /// </summary>
        public static string getRoleId(string roleList)
        {
            foreach (string roleId in (roleList ?? "").Split('|'))
            {
                if (!string.IsNullOrWhiteSpace(roleId))
                {
                    return roleId;
                }
            }
            return "";
        }
    }
}
