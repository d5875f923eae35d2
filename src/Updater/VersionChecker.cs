using System;
using System.Net;

namespace Updater
{
    /// <summary>
    /// Asks the update service for the newest version of the program.
    /// </summary>
    public static class VersionChecker
    {
        /// <summary>
        /// Where the update service answers with the newest version number.
        /// </summary>
        public static string Address = "http://127.0.0.1:8780/version";

        public static bool CheckUpdates(Version current)
        {
            try
            {
                using (WebClient client = new WebClient())
                {
                    return new Version(client.DownloadString(Address).Trim()) > current;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
