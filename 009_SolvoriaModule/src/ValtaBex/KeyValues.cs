/*
 * Plain key/value pair, one element of the dialog's JSON array.
 */
namespace ValtaBex
{
    public class KeyValues
    {
        //自定义附加信息keyvalue对象
        public string key { get; set; }
        public string value { get; set; }
    }
}
