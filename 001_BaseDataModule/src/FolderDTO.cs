namespace BaseDataModule
{
    /// <summary>
    /// 图层目录（layerfolder表的一行），挂在目录树结点的Tag上
    /// </summary>
    public class FolderDTO
    {
        public string folderid;
        public string foldername;
        public string level;
        public string orderid;
        public string parentid;
    }
}
