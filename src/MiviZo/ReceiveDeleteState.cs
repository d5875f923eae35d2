/*
 * Bit flags that combine, with 0 meaning none is set. For example, 1 | 4 = 5 is HasService
 * together with HasFactor.
 */
using System;

namespace MiviZo
{
    [Flags]
    public enum ReceiveDeleteState
    {
        OK = 0,
        HasService = 1,
        HasPersonClassDetail = 2,
        HasFactor = 4
    }
}
