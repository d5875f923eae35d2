using System;

namespace MiviZo
{
    /// <summary>
    /// IsSystem for a built-in type; bit 2 when a service uses the type.
    /// </summary>
    [Flags]
    public enum ServiceTypeDeleteState
    {
        OK = 0,
        IsSystem = 1,
        HasService = 2
    }
}
