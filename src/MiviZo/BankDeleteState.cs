/*
 * One bit for each reason a bank cannot be deleted; the bits combine, and OK means none.
 */
using System;

namespace MiviZo
{
    [Flags]
    public enum BankDeleteState
    {
        OK = 0,
        SystemBank = 1 << 0,
        Payment = 1 << 1,
        Receive = 1 << 2,
        Cost = 1 << 3,
        Transfer = 1 << 4,
        Income = 1 << 5,
        Factor = 1 << 6
    }
}
