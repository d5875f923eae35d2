using System.Collections.Generic;
using App.Database;
using ValdaLor.Code;

namespace ValdaLor.Classes
{
    /// <summary>
    /// One line of the program's log (table log): what was done, its kind, a note, by whom and
    /// when.
    /// </summary>
    public class Log
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public int Type { get; set; }
        public string Desc { get; set; }

        public static int Insert(Log item)
        {
            return DatabaseHelper.NextIdAndUpdate(new List<DBQueryField>
            {
                new DBQueryField("ID", item.ID, DBDataType.Integer),
                new DBQueryField("Name", item.Name, DBDataType.String),
                new DBQueryField("Type", item.Type, DBDataType.Integer),
                new DBQueryField("Desc", item.Desc, DBDataType.String),
                new DBQueryField("userid", User.CurrentUser == null ? 0 : User.CurrentUser.ID, DBDataType.Integer),
                new DBQueryField("RegTime", 0, DBDataType.Now)
            }, "log");
        }
    }
}
