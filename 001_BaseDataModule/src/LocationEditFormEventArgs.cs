using System;

namespace BaseDataModule
{
    /// <summary>
    /// 要素编辑菜单的事件参数：要素pmid与所在表
    /// </summary>
    public class LocationEditFormEventArgs : EventArgs
    {
        public string Pmid { get; private set; }
        public string TableName { get; private set; }

        public LocationEditFormEventArgs(string pmid, string tableName)
        {
            this.Pmid = pmid;
            this.TableName = tableName;
        }
    }
}
