/*
 * Picks how ExcelField.Read turns a cell; String returns the text.
 */
namespace ValdaLor.Forms
{
    public enum ExcelDataType
    {
        String,
        Double,
        Date,
        Time
    }
}
