using System;
using System.Globalization;
using Formatting;

namespace ValdaLor.Forms
{
    /// <summary>
    /// One column of an import: its name, whether it may be empty, a hint, an optional reader
    /// that turns the cell text into the value, its type and the value an empty cell gets.
    /// </summary>
    public class ExcelField
    {
        public string Name { get; set; }
        public bool Optional { get; set; }
        public string Text { get; set; }
        public Func<string, object> Converter { get; set; }
        public ExcelDataType DataType { get; set; }
        public object DefaultValue { get; set; }

        public ExcelField(string name, bool optional) : this(name, optional, "", null, ExcelDataType.String, "")
        {
        }

        public ExcelField(string name, bool optional, string text, Func<string, object> converter, ExcelDataType dataType, object defaultValue)
        {
            Name = name;
            Optional = optional;
            Text = text;
            Converter = converter;
            DataType = dataType;
            DefaultValue = defaultValue;
        }

        /// <summary>
        /// The cell's value in the field's type: a number, a date (Persian yyyy/MM/dd or the
        /// sheet's own date), minutes of the day from HH:mm, or text. Throws on a cell that does
        /// not read, or an empty cell the field needs.
        /// </summary>
        public object Read(object cell)
        {
            string text = DateFormatter.ReplaceNumbers(cell == null ? "" : cell.ToString()).Trim();
            if (text == "")
            {
                if (!Optional)
                {
                    throw new FormatException(Name);
                }
                return DefaultValue;
            }
            if (Converter != null)
            {
                return Converter(text);
            }
            switch (DataType)
            {
                case ExcelDataType.Double:
                    return cell is double ? (double)cell : double.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture);
                case ExcelDataType.Date:
                    return cell is DateTime ? ((DateTime)cell).Date : DateFormatter.ParseDate(text);
                case ExcelDataType.Time:
                    TimeSpan time = cell is DateTime ? ((DateTime)cell).TimeOfDay : TimeSpan.Parse(text, CultureInfo.InvariantCulture);
                    return (int)time.TotalMinutes;
                default:
                    return text;
            }
        }
    }
}
