/*
 * Icons MessageBoxFa maps to system icons; None leaves the picture empty.
 */
namespace ValdaLor.Controls
{
    public enum MessageBoxFaIcon
    {
        None,
        Error,
        Information,
        Question
    }
}
