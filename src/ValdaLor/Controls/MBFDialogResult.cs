/*
 * Result of MessageBoxFa, with None for any other close.
 */
namespace ValdaLor.Controls
{
    public enum MBFDialogResult
    {
        None,
        OK,
        Yes,
        No,
        Cancel
    }
}
