using System;

namespace MiviZo
{
    /// <summary>
    /// What keeps a person from being deleted, one bit a reason; Free (OK) when nothing does.
    /// </summary>
    [Flags]
    public enum PersonDeleteState
    {
        Free = 0,
        OK = 0,
        Admin = 1 << 0,
        Pay = 1 << 1,
        Receive = 1 << 2,
        Service = 1 << 3,
        Work = 1 << 4,
        PersonClass = 1 << 5,
        CoachPersonClass = 1 << 6,
        CoachClass = 1 << 7,
        Reminder = 1 << 8,
        Queue = 1 << 9,
        Home = 1 << 10,
        Charge = 1 << 11,
        Factor = 1 << 12,
        Section = 1 << 13,
        Schedule = 1 << 14
    }
}
