/*
 * Flags for reasons an income type can't be deleted; OK is 0.
 */
using System;

namespace MiviZo
{
    [Flags]
    public enum IncomeTypeDeleteState
    {
        OK = 0,
        IsSystem = 1,
        HasReferedRecord = 2
    }
}
