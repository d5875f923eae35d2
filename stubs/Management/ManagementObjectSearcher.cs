// Stand-in for System.Management's WMI query (Mono's throws NotImplementedException): answers
// "Select * from <class>" for the hardware classes SystemHash reads, from what Linux shows of
// the machine (/proc/cpuinfo, /sys). Another class or query is refused as WMI refuses an
// invalid one.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace System.Management
{
    public class ManagementObjectSearcher : IDisposable
    {
        private readonly string query;

        public ManagementObjectSearcher(string query)
        {
            this.query = query;
        }

        public ManagementObjectCollection Get()
        {
            string[] words = query.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length != 4 || words[0].ToLower() != "select" || words[1] != "*" || words[2].ToLower() != "from")
            {
                throw new ManagementException("Invalid query");
            }
            switch (words[3].ToLower())
            {
                case "win32_processor":
                    return new ManagementObjectCollection(Processors());
                case "win32_bios":
                    return Dmi(new[] { "Manufacturer", "bios_vendor", "Version", "bios_version", "SerialNumber", "product_serial" });
                case "win32_baseboard":
                    return Dmi(new[] { "Manufacturer", "board_vendor", "Product", "board_name", "Version", "board_version", "SerialNumber", "board_serial" });
                // Name here is the kernel's block device name, where WMI gives a \\.\PHYSICALDRIVE
                // path, and Size is a boxed long, where WMI gives a UInt64.
                case "win32_diskdrive":
                    return new ManagementObjectCollection(Directories("/sys/block", "*").Where(d => Directory.Exists(d + "/device")).Select(d => new ManagementObject(new Dictionary<string, object>
                    {
                        { "Name", Path.GetFileName(d) },
                        { "Model", Read(d + "/device/model") },
                        { "Size", long.Parse(Read(d + "/size")) * 512 }
                    })));
                // Name here is the kernel driver's name, where WMI gives the video adapter's name.
                case "win32_videocontroller":
                    return new ManagementObjectCollection(Directories("/sys/class/drm", "card?").Select(d => new ManagementObject(new Dictionary<string, object>
                    {
                        { "DeviceID", Path.GetFileName(d) },
                        { "Name", Read(d + "/device/uevent")?.Split('\n').Select(l => l.Split('=')).Where(l => l[0] == "DRIVER").Select(l => l[1]).FirstOrDefault() }
                    })));
                default:
                    throw new ManagementException("Invalid class");
            }
        }

        public void Dispose()
        {
        }

        // One object for each "processor" block of /proc/cpuinfo.
        private static IEnumerable<ManagementObject> Processors()
        {
            // Gives one object per logical CPU here, where Win32_Processor gives one per processor
            // socket.
            string[] blocks = File.ReadAllText("/proc/cpuinfo").Split(new[] { "\n\n" }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string block in blocks.Where(b => b.StartsWith("processor")))
            {
                Dictionary<string, string> info = block.Split('\n').Where(l => l.Contains(':')).GroupBy(l => l.Substring(0, l.IndexOf(':')).Trim())
                    .ToDictionary(g => g.Key, g => g.First().Substring(g.First().IndexOf(':') + 1).Trim());
                string value;
                yield return new ManagementObject(new Dictionary<string, object>
                {
                    { "DeviceID", "CPU" + info["processor"] },
                    { "Name", info.TryGetValue("model name", out value) ? value : null },
                    { "Manufacturer", info.TryGetValue("vendor_id", out value) || info.TryGetValue("CPU implementer", out value) ? value : null }
                });
            }
        }

        // The firmware's one object, from /sys/class/dmi/id (absent on machines without DMI); the
        // pairs are property name, file name.
        private static ManagementObjectCollection Dmi(string[] pairs)
        {
            if (!Directory.Exists("/sys/class/dmi/id"))
            {
                return new ManagementObjectCollection(new ManagementObject[0]);
            }
            Dictionary<string, object> properties = new Dictionary<string, object>();
            for (int i = 0; i < pairs.Length; i += 2)
            {
                properties[pairs[i]] = Read("/sys/class/dmi/id/" + pairs[i + 1]);
            }
            return new ManagementObjectCollection(new[] { new ManagementObject(properties) });
        }

        private static string[] Directories(string path, string pattern)
        {
            return Directory.Exists(path) ? Directory.GetDirectories(path, pattern) : new string[0];
        }

        // A file's text, or null where it is missing or unreadable (the serials need root).
        private static string Read(string path)
        {
            try
            {
                return File.ReadAllText(path).Trim();
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
