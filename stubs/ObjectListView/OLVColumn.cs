// Stand-in for ObjectListView's OLVColumn (outside code that no registry serves in this form):
// a column whose cell is the row object's aspect: its getter if one is set, else the property
// (or dotted property path) named by AspectName; a name the object lacks shows an empty cell.
using System.Reflection;
using System.Windows.Forms;

namespace ValdaLor.Controls
{
    public delegate object AspectGetterDelegate(object rowObject);

    public delegate string AspectToStringConverterDelegate(object value);

    public class OLVColumn : ColumnHeader
    {
        public string AspectName { get; set; }
        public AspectGetterDelegate AspectGetter { get; set; }
        public AspectToStringConverterDelegate AspectToStringConverter { get; set; }

        public object GetValue(object rowObject)
        {
            if (AspectGetter != null)
            {
                return AspectGetter(rowObject);
            }
            return GetAspect(rowObject, AspectName);
        }

        public string GetStringValue(object rowObject)
        {
            object value = GetValue(rowObject);
            if (AspectToStringConverter != null)
            {
                return AspectToStringConverter(value);
            }
            return value == null ? "" : value.ToString();
        }

        internal static object GetAspect(object rowObject, string aspectName)
        {
            if (string.IsNullOrEmpty(aspectName))
            {
                return null;
            }
            object value = rowObject;
            foreach (string part in aspectName.Split('.'))
            {
                if (value == null)
                {
                    return null;
                }
                PropertyInfo property = value.GetType().GetProperty(part);
                if (property != null)
                {
                    value = property.GetValue(value, null);
                    continue;
                }
                FieldInfo field = value.GetType().GetField(part);
                if (field == null)
                {
                    return null;
                }
                value = field.GetValue(value);
            }
            return value;
        }
    }
}
