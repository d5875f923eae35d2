/*
 * The outcome recorded for each sheet row; a new ExcelRow starts at None.
 */
namespace ValdaLor.Forms
{
    public enum AddDBResult
    {
        None,
        Fail,
        Insert,
        Update,
        Ignored
    }
}
