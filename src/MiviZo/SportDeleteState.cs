/*
 * Bit flags for whether a sport can be deleted: 0 is OK, and 3 combines both reasons.
 */
using System;

namespace MiviZo
{
    [Flags]
    public enum SportDeleteState
    {
        OK = 0,
        NotAllowToDelete = 1,
        HasClass = 2
    }
}
