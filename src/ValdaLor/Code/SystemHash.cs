/*
 * Runs a licence check on a background thread: it waits for the RunningTask flag to clear, then
 * reads the serial, activation code, saved fingerprint list and activation flag from the local
 * Setting table. It builds a hardware fingerprint from WMI data, the serial and the product name,
 * hashed through ApiCredentials. If the fingerprint is new, it is appended to the '#'-separated
 * list and the machine is registered through one of two web-service proxies. Finally the
 * activation code is decrypted and checked against the serial. Each step opens and closes the
 * shared DatabaseHelper.LocalConnection itself, so a step that finds it already open skips its
 * database work.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Text;
using System.Management;
using System.Threading;
using System.Windows.Forms;
using App.Config;
using App.Database;
using ValdaLor.Controls;
using System.Text.RegularExpressions;

namespace ValdaLor.Code
{
    public class SystemHash
    {
        /// <summary>
        /// Public gate polled by the worker thread in CheckHash every 20 ms; the check does not
        /// touch the database while this is true.
        /// </summary>
        public static bool RunningTask = false;

        /// <summary>
        /// Returns at once; the work runs on a new thread, so the message boxes and exit calls in
        /// ReactivationCheck happen off the caller's thread.
        /// </summary>
        public static void CheckHash()
        {
            Thread _Thread = new Thread(() =>
            {
                // When the product name equals Constant.ValdaLor and GetSystemSerial returns that
                // same constant, the thread ends before any check. An exception from
                // GetSystemSerial counts as that result.
                if (Licensing2.ApiCredentials.ProductName == Constant.ValdaLor)
                {
                    string mcheck = "";
                    try
                    {
                        mcheck = Licensing2.ApiCredentials.GetSystemSerial();
                    }
                    catch
                    {
                        mcheck = Constant.ValdaLor;
                    }
                    if (mcheck == Constant.ValdaLor)
                        return;
                }
                while (RunningTask == true)
                    System.Threading.Thread.Sleep(20);

                Utils.OpenConnectionLocal();
                string query = "SELECT Serial, ACode, Lcheck, LastCheck, Acted FROM Setting";
                OleDbCommand cmd = new OleDbCommand(query, DatabaseHelper.LocalConnection);
                OleDbDataReader reader = cmd.ExecuteReader();
                // Only the first row of Setting is used. Read's result is not checked, so an empty
                // table makes the column reads below throw.
                reader.Read();
                string mserial = reader["Serial"].ToString();
                string ACode = reader["ACode"].ToString();
                string mems = reader["Lcheck"].ToString();
                // bool.Parse accepts only "True" or "False", in any case and with surrounding
                // white space; any other text in Acted throws here.
                bool macted = bool.Parse(reader["Acted"].ToString());
                reader.Close();
                DatabaseHelper.LocalConnection.Close();
                // The fingerprint must be computed after the connection is closed, because
                // UpdateTimePackage returns early if it finds the connection open.
                string mhashcode = GetComputerHashCode(mserial);
                UpdateTimePackage(mserial, mhashcode, mems, macted);
                ReactivationCheck(mserial, ACode);
            });
            _Thread.Start();
        }

        /// <summary>
        /// i selects the proxy: 1 is the first web service, 2 the second, and any other value sends
        /// nothing and returns false. Exceptions from the proxy propagate, which is what lets
        /// UpdateTimePackage fall back from 1 to 2.
        /// </summary>
        private static bool AddSystem(int i, string mserial, string ip)
        {

            bool r = false;
            if (i == 1)
            {
                r = new JalleNex.ir.valdalor.product_system.SystemWebService().AddSystem(
                    Constant.mlogin, mserial
                    , Licensing2.ApiCredentials.ProductName
                    , ip);

            }
            else if (i == 2)
            {
                r = new JalleNex.ir.valdalors_system.SystemWebService().AddSystem(
                    Constant.mlogin, mserial
                    , Licensing2.ApiCredentials.ProductName
                    , ip);

            }

            if (r == true)
            {
                try
                {
                    // If the connection is already open, the method returns true without running
                    // Constant.AddClient locally.
                    if (DatabaseHelper.LocalConnection.State == ConnectionState.Open)
                        return true;
                    DatabaseHelper.LocalConnection.Open();
                    // Errors from the local AddClient statement are swallowed, so the result still
                    // reflects only the web service's answer.
                    DatabaseHelper.ExecuteOnLocal(Constant.AddClient);
                    DatabaseHelper.LocalConnection.Close();
                }
                catch { }
            }
            return r;

        }
        /// <summary>
        /// Decides whether the current fingerprint is new and whether the server must be told.
        /// savedCodes is the Lcheck text, e.g. "A#B". With CurHashCode "C", Lcheck becomes "A#B#C".
        /// With empty savedCodes, Split gives one empty entry, so the list becomes just "C".
        /// </summary>
        private static void UpdateTimePackage(string mserial, string CurHashCode, string savedCodes, bool acted)
        {
            bool addlocal = false;
            string CurHashCode2 = savedCodes;
            string[] rs = savedCodes.Split(new char[] { '#' });
            if (!rs.Any(h => h == CurHashCode))
            {
                // An already open connection ends the method here, skipping both the save and the
                // server registration.
                if (DatabaseHelper.LocalConnection.State == ConnectionState.Open)
                    return;
                DatabaseHelper.LocalConnection.Open();
                try
                {
                    // The statement has no WHERE clause, so every row of Setting gets the new
                    // list.
                    string query = "UPDATE Setting SET Lcheck = @LC";
                    OleDbCommand cmd1 = new OleDbCommand(query, DatabaseHelper.LocalConnection);
                    if (CurHashCode2 == "")
                        CurHashCode2 = CurHashCode;
                    else
                        CurHashCode2 = CurHashCode2 + "#" + CurHashCode;

                    // CurHashCode2 is assigned before ExecuteNonQuery. A failed save is swallowed,
                    // so the server still receives the extended list.
                    cmd1.Parameters.AddWithValue("LC",CurHashCode2);
                    cmd1.ExecuteNonQuery();

                }
                catch { }
                DatabaseHelper.LocalConnection.Close();
            }
            else
            {
                // addlocal marks a fingerprint already in the saved list.
                addlocal = true;
            }
            // Registers when the fingerprint was new or the saved Acted flag is false. The whole
            // '#'-separated list, not the single hash, is passed as the ip argument.
            if (!addlocal || !acted)
            {
                try
                {
                    // Only an exception moves on to the second service; a false result from the
                    // first does not.
                    AddSystem(1, mserial, CurHashCode2);
                }
                catch
                {
                    try
                    {
                        AddSystem(2, mserial, CurHashCode2);
                    }
                    catch
                    {
                    }
                }
            }
            
        }
        /// <summary>
        /// Builds "serial-product-" followed by one block per WMI class. qName[i] pairs with
        /// propertyNames[i], so the two arrays must stay the same length and order. Each instance
        /// adds its cleaned property values joined by '|' and then '-'; two instances of a class
        /// with three properties give "a|b|c-d|e|f-". A class with no instances adds only Length-1
        /// pipes and no dash, e.g. "||" for three properties.
        /// </summary>
        private static string GetComputerHashCode(string mserial)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(mserial + "-" + Licensing2.ApiCredentials.ProductName + "-");
            string[] qName = new string[] { "Win32_Processor", "Win32_BIOS", "Win32_DiskDrive", "Win32_BaseBoard", "Win32_VideoController" };
            string[] pName1 = { "ProcessorID", "Description", "DeviceID", "Tag", "Name" };
            string[] pName2 = { "Version", "SerialNumber", "Caption", "FileSystem", "Size",
                Resources2.StringTable.Lookup(359606), Resources2.StringTable.Lookup(359626), Resources2.StringTable.Lookup(359648),
                Resources2.StringTable.Lookup(359664), Resources2.StringTable.Lookup(359694), Resources2.StringTable.Lookup(359714),
                Resources2.StringTable.Lookup(359728) };
            string[] pName3 = { "CreationClassName", "Product", "Model", "Version", "Manufacturer", "Status", Resources2.StringTable.Lookup(359858) };
            string[] pName4 = { "VolumeName", "InstallDate", "Capacity", "Name", Resources2.StringTable.Lookup(359902), Resources2.StringTable.Lookup(359916) };
            string[] pName5 = { Resources2.StringTable.Lookup(359926), Resources2.StringTable.Lookup(11330), Resources2.StringTable.Lookup(359964), "Tag", Resources2.StringTable.Lookup(69298) };

            string[][] propertyNames = new string[][] { pName1, pName2, pName3, pName4, pName5 };

            for (int i = 0; i < qName.Length; i++)
            {
                string qname = qName[i];
                ManagementObjectSearcher s = new ManagementObjectSearcher("Select * from " + qname);
                ManagementObjectCollection ms = s.Get();
                // Count runs the query once; the foreach calls Get again and enumerates a second
                // query result.
                if (ms.Count > 0)
                    foreach (ManagementObject queryObj in s.Get())
                    {
                        for (int j = 0; j < propertyNames[i].Length; j++)
                        {
                            if (j > 0)
                                sb.Append("|");
                            // A property the instance lacks throws and adds nothing, but its '|'
                            // separator has already been written, so positions stay aligned.
                            try
                            {
                                sb.Append(CleanManagementValue(queryObj[propertyNames[i][j]]));
                            }
                            catch   {   }
                        }
                        sb.Append("-");
                    }
                else
                {
                    for (int j = 1; j < propertyNames[i].Length; j++)
                    {
                        sb.Append("|");
                    }
                }
            }
            // The object found by GetHardDiskDriver adds one more pipe-joined block with no
            // trailing dash. Nothing is added when it is null.
            string[] HdservicesName = { "Name", "Service", "CompatibleIDs", "PNPDeviceID", Resources2.StringTable.Lookup(360016) };
            ManagementObject hdIDE = GetHardDiskDriver();
            if (hdIDE != null)
            {
                for (int j = 0; j < HdservicesName.Length; j++)
                {
                    if (j > 0)
                        sb.Append("|");
                    try
                    {
                        sb.Append(CleanManagementValue(hdIDE[HdservicesName[j]]));
                    }
                    catch   {   }
                }
            }

            // The resulting text is hashed with a key from the string table; this hash is what
            // UpdateTimePackage stores and compares.
            return Licensing2.ApiCredentials.EncryptWithSHA256Managed(sb.ToString(), Resources2.StringTable.Lookup(360038));

        }
        /// <summary>
        /// Normalises one WMI value. null gives "". Otherwise Constant.ValdaLor occurrences and all
        /// white space are removed, then the checks below run in order and the first match wins.
        /// </summary>
        private static string CleanManagementValue(object val)
        {
            if (val == null)
                return "";

            string v = val.ToString();
            v = v.Replace(Constant.ValdaLor, "");
            v = System.Text.RegularExpressions.Regex.Replace(v, @"\s+", "");
            v = v.Trim();

            // Exact, case-insensitive matches against a fixed set of values all collapse to
            // Constant.ValdaLor, so any of them yields the same fingerprint token.
            if (v.ToLower() == Constant.ACPIIOAPIC.ToLower())
                return Constant.ValdaLor;
            if (v.ToLower() == Constant.ValdaLor.ToLower())
                return Constant.ValdaLor;
            if (v.ToLower() == Constant.PCI_CPU_None.ToLower())
                return Constant.ValdaLor;
            if (v.ToLower() == Constant.ACPI_MSI.ToLower())
                return Constant.ValdaLor;
            if (v.ToLower() == Constant.ACPIFACP.ToLower())
                return Constant.ValdaLor;
            if (v.ToLower() == Constant.ACPIX_17F_12_1_110.ToLower())
                return Constant.ValdaLor;
            if (v.ToLower() == Constant.ACPIDSDT.ToLower())
                return Constant.ValdaLor;
            if (v.ToLower() == Constant.ACPIFACS.ToLower())
                return Constant.ValdaLor;
            if (v.ToLower() == Constant.ACPIAPIC.ToLower())
                return Constant.ValdaLor;
            if (v.ToLower() == Constant.AMIAMIBIOS8.ToLower())
                return Constant.ValdaLor;
            if (v.ToLower() == Constant.HP.ToLower())
                return Constant.ValdaLor;
            if (v.ToLower() == Constant.HP_1.ToLower())
                return Constant.ValdaLor;
            if (v.ToLower() == Constant.General_Standard.ToLower())
                return Constant.ValdaLor;
            if (v.ToLower() == Constant.PCI_standby_NONE.ToLower())
                return Constant.ValdaLor;
            if (v.ToLower() == Constant.HPWT.ToLower())
                return Constant.ValdaLor;
            // These exact matches map to their own replacement constants instead of the common
            // token.
            if (v.ToLower() == Constant.To_Be_Filled_By_O.ToLower())
                return Constant.Ally;
            if (v.ToLower() == Constant.P16000.ToLower())
                return Constant.P16000_;
            if (v.ToLower() == Constant.System_Product_Name.ToLower())
                return Constant.mbdName         ;
            if (v.ToLower() == Constant.To_Be_Filled_By_O_E_M .ToLower())
                return Constant.mbdVendor;
            if (v.ToLower() == Constant.Betty.ToLower())
                return Constant.mbdSerial;
            if (v.ToLower() == Constant.DefaultString.ToLower())
                return Constant.mbdVersion;
            if (v.ToLower() == Constant.Intel.ToLower())
                return Constant.cpuVendor;
            if (v.ToLower() == Constant.Intel_R.ToLower())
                return Constant.cpuVersion;
            if (v.ToLower() == Constant.COMPAL.ToLower())
                return Constant.diskFirmwareRev;
            if (v.ToLower() == Constant.QuadroK600.ToLower())
                return Constant.vmodel;
            if (v.ToLower() == Constant.TUF.ToLower())
                return Constant.vSerial;
            // Suffix matches run only after every exact match has failed, so a value that is also
            // an exact match never reaches them.
            if (v.ToLower().EndsWith(Constant.dCode.ToLower()))
                return Constant.dCode;
            if (v.ToLower().EndsWith(Constant.dCode5.ToLower()))
                return Constant.dCode5;

            // Remaining values have fixed substrings removed. These Replace calls are
            // case-sensitive, and the pattern at the next line is lowercased first, so only its
            // lowercase form is stripped.
            v = v.Replace(Constant.HardDisk, "").Trim();
            v = v.Replace(Constant.PreconfiguredUSBSPortDevice.ToLower(), "").Trim();
            v = v.Replace(Constant.NVIDIA, "").Trim();
            v = v.Replace(Constant.Q,"").Trim();
            v = v.Replace(Constant.ASUS, "").Trim();
            v = v.Replace(Constant.ATA, "").Trim();

            return v;
        }
        /// <summary>
        /// Looks for the system drive's disk. driveRoot is the first two characters of the system
        /// directory, e.g. "C:".
        /// </summary>
        static ManagementObject GetHardDiskDriver()
        {
            try
            {
                string driveRoot = Environment.SystemDirectory.Substring(0, 2);
                // Each result's VolumeName has its backslashes doubled so it can be embedded in
                // the WQL ASSOCIATORS query as a quoted key.
                using (ManagementObjectSearcher mos_dom0 = new ManagementObjectSearcher(Resources2.StringTable.Lookup(360728)))
                {
                    foreach (ManagementObject mo_dom0 in mos_dom0.Get())
                    {
                        string TheVolumeName = mo_dom0["VolumeName"].ToString();
                        TheVolumeName = TheVolumeName.Replace(@"\", @"\\");
                        string Queryvalue2 = @"ASSOCIATORS OF {Win32_LogicalDisk.DeviceID='" + TheVolumeName + @"'} WHERE AssocClass = Win32_LogicalDiskToPartition";
                        using (ManagementObjectSearcher mos_twopon = new ManagementObjectSearcher(Queryvalue2))
                        {
                            foreach (ManagementObject mo_twopon in mos_twopon.Get())
                            {
                                string StrTemp1 = mo_twopon["Name"].ToString();
                                StrTemp1 = StrTemp1.Replace(@"\", @"\\");
                                string Queryvalue3 = @"ASSOCIATORS OF {Win32_DiskPartition.DeviceID='" + StrTemp1 + @"'} WHERE AssocClass = Win32_DiskDriveToDiskPartition";

                                using (ManagementObjectSearcher mos_one2dom = new ManagementObjectSearcher(Queryvalue3))
                                {
                                    foreach (ManagementObject mo_one2dom in mos_one2dom.Get())
                                    {
                                        // Matches when a related disk drive's DeviceID equals
                                        // driveRoot case-insensitively. The outermost object, not
                                        // the drive, is returned.
                                        if (mo_one2dom["DeviceID"].ToString().ToUpper() == driveRoot.ToUpper())
                                            return mo_dom0;
                                    }
                                }
                            }
                        }
                    }
                }

            }
            catch { }
            return null;
        }
        /// <summary>
        /// Validates the stored activation code against the 7-character serial. Each failed check
        /// shows a message and calls Utils.ExitApp. The 64-character code has '-' turned into '+'
        /// and is decrypted with ClubConfiguration.SettingText09. The plain text must be 37
        /// alphanumeric characters with 12 leading digits. Its first 7 characters must equal the
        /// serial, and the 25 characters from index 12 must equal GetCuur().
        /// </summary>
        public static void ReactivationCheck(string uCode, string aCode)
        {
            string cCode = "";
            try
            {
                if (uCode == null || uCode.Length != 7)
                {
                    MessageBoxFa.Show(Constant.AppStart, Constant.msgxxwx, MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
                    Utils.ExitApp();
                }
                if (aCode == null || aCode.Length != 64)
                {
                    MessageBoxFa.Show(Constant.Please, Constant.msgxaPL, MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
                    Utils.ExitApp();
                }

                // The '+' restores a character that the stored form keeps as '-' before the text
                // is decrypted.
                aCode = aCode.Replace("-", "+");

                try
                {
                    cCode = Licensing2.ApiCredentials.Decrypt(aCode, ClubConfiguration.SettingText09);
                }
                catch
                {
                    MessageBoxFa.Show(Constant.ErrorAct, Constant.msgxxVS, MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
                    Utils.ExitApp();
                }
                if (cCode.Length != 37)
                {
                    MessageBoxFa.Show(Constant.InvalidCond, Constant.msgxxTU, MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
                    Utils.ExitApp();
                }
                // Substring(0, 12) is only reached after the length check above; the alphanumeric
                // pattern rejects any character outside the two letter ranges and digits.
                if (!System.Text.RegularExpressions.Regex.IsMatch(cCode, @"^[a-zA-Z0-9]+$") || !System.Text.RegularExpressions.Regex.IsMatch(cCode.Substring(0, 12), @"^[0-9]+$"))
                {
                    MessageBoxFa.Show(Constant.InvalidAti, Constant.msgxxST, MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
                    Utils.ExitApp();
                }

                if (uCode != cCode.Substring(0, 7))
                {
                    MessageBoxFa.Show(Constant.CompatAA, Constant.msgxxmx, MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
                    Utils.ExitApp();
                }
                if (cCode.Substring(12) != Licensing2.ApiCredentials.GetCuur())
                {
                    MessageBoxFa.Show(Constant.StatusAP, Constant.msgxxoy, MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
                    Utils.ExitApp();
                }
            }
            catch
            {
                MessageBoxFa.Show(Constant.ErrorAct, Constant.msgxxVS, MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
                Utils.ExitApp();
            }
        }
    }
}
