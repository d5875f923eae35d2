// Stand-in for System.Management's WMI object (see ManagementObjectSearcher): the properties
// the stand-in reads from the machine; a name it doesn't have is refused as WMI refuses a
// property the class lacks, and it has no methods to invoke.
using System.Collections.Generic;

namespace System.Management
{
    public class ManagementObject
    {
        private readonly Dictionary<string, object> properties;

        public ManagementObject(Dictionary<string, object> properties)
        {
            this.properties = new Dictionary<string, object>(properties, StringComparer.OrdinalIgnoreCase);
        }

        public object this[string propertyName]
        {
            get
            {
                object value;
                if (!properties.TryGetValue(propertyName, out value))
                {
                    throw new ManagementException("Not found");
                }
                return value;
            }
        }

        public object InvokeMethod(string methodName, object inParameters, object options)
        {
            throw new ManagementException("Invalid method");
        }
    }
}
