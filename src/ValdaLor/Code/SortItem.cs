namespace ValdaLor.Code
{
    /// <summary>
    /// One column a list can be sorted by: its name in SQL, its caption, and whether the sort
    /// runs ascending.
    /// </summary>
    public class SortItem
    {
        public string DBName { get; set; }
        public string FaName { get; set; }
        public bool Asc { get; set; }

        public SortItem(string dbName, string faName, bool asc)
        {
            DBName = dbName;
            FaName = faName;
            Asc = asc;
        }

        public override string ToString()
        {
            return FaName;
        }
    }
}
