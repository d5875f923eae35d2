/*
 * Holds a single integer SubID and nothing else.
 */
namespace ValdaLor.Code
{
    public class DBField
    {
        public int SubID { get; set; }
    }
}
