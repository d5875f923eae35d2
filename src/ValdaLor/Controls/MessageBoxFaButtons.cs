/*
 * MessageBoxFa button sets: OK alone, Yes/No, or Yes/No/Cancel.
 */
namespace ValdaLor.Controls
{
    public enum MessageBoxFaButtons
    {
        OK,
        YesNo,
        YesNoCancel
    }
}
