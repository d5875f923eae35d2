using System.Collections.Generic;

namespace ValdaLor.Forms
{
    /// <summary>
    /// One sheet row read for an import: its values in the order of the fields, whether they
    /// all read, and what the import did with it.
    /// </summary>
    public class ExcelRow
    {
        public int Number { get; set; }
        public List<object> Values { get; } = new List<object>();
        public bool IsValid { get; set; } = true;
        public AddDBResult AddResult { get; set; }
        public string Desc { get; set; } = "";
    }
}
