/*
 * Two named states, OK as 0 and IDError as 1.
 */
namespace ValdaLor.Classes
{
    public enum UserDeleteState
    {
        OK = 0,
        IDError = 1
    }
}
