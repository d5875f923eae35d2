// Stand-in for System.Management's WMI error (see ManagementObjectSearcher).
namespace System.Management
{
    public class ManagementException : SystemException
    {
        public ManagementException(string message) : base(message)
        {
        }
    }
}
