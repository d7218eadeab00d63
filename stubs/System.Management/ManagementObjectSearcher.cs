// Stand-in for Windows' management service (WMI), which Mono does not implement: only the members
// that ErrorLog calls. Win32_Processor is answered from /proc/cpuinfo; any other class has no objects.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace System.Management
{
    public class ManagementObject
    {
        private readonly Dictionary<string, object> properties = new Dictionary<string, object>();

        public object this[string propertyName]
        {
            get { return properties[propertyName]; }
            set { properties[propertyName] = value; }
        }
    }

    public class ManagementObjectCollection : List<ManagementObject>
    {
    }

    public class ManagementObjectSearcher
    {
        private readonly string queryString;

        /// <summary>
        /// Scope is ignored here, unlike System.Management, which queries the namespace it names.
        /// </summary>
        public ManagementObjectSearcher(string scope, string queryString)
        {
            this.queryString = queryString;
        }

        public ManagementObjectCollection Get()
        {
            ManagementObjectCollection objects = new ManagementObjectCollection();
            // Only the last word is read; WMI parses the whole query.
            string className = queryString.Substring(queryString.LastIndexOf(' ') + 1);
            if (className.Equals("Win32_Processor", StringComparison.OrdinalIgnoreCase))
            {
                string modelName = File.ReadLines("/proc/cpuinfo").FirstOrDefault(line => line.StartsWith("model name"));
                objects.Add(new ManagementObject { ["Name"] = modelName == null ? string.Empty : modelName.Substring(modelName.IndexOf(':') + 1).Trim() });
            }

            return objects;
        }
    }
}
