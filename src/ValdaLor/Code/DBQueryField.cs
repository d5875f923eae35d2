/*
 * Pairs a field name with a value and the DBDataType declared for it; the constructor sets all
 * three.
 */
namespace ValdaLor.Code
{
    public class DBQueryField
    {
        public string Name { get; set; }
        public object Value { get; set; }
        public DBDataType DataType { get; set; }

        public DBQueryField(string name, object value, DBDataType type)
        {
            Name = name;
            Value = value;
            DataType = type;
        }
    }
}
