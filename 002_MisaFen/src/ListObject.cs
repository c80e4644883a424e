namespace MisaFen
{
    /// <summary>
    /// 下拉框选项：ID为值，name为显示文字
    /// </summary>
    public class ListObject
    {
        public ListObject(string id, string name)
        {
            this.ID = id;
            this.name = name;
        }

        public string ID { get; set; }

        public string name { get; set; }

        public override string ToString()
        {
            return name;
        }
    }
}
