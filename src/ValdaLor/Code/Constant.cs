namespace ValdaLor.Code
{
    /// <summary>
    /// The texts SystemHash works with: the product's own token, the login it gives the
    /// machine-registration service, the command that marks the install as registered, the
    /// generic hardware values the fingerprint folds into fixed tokens, and the activation
    /// messages. Their real values are not in the source, so each holds its own name, the
    /// plainest stand-in, except AddClient, which is run as SQL.
    /// </summary>
    public static class Constant
    {
        public const string ValdaLor = "ValdaLor";
        public const string mlogin = "mlogin";

        // Run on the local database once the service has confirmed the machine: the only place
        // Setting.Acted, which UpdateTimePackage reads, is set.
        public const string AddClient = "UPDATE Setting SET Acted = True";

        public const string ACPIIOAPIC = "ACPIIOAPIC";
        public const string PCI_CPU_None = "PCI_CPU_None";
        public const string ACPI_MSI = "ACPI_MSI";
        public const string ACPIFACP = "ACPIFACP";
        public const string ACPIX_17F_12_1_110 = "ACPIX_17F_12_1_110";
        public const string ACPIDSDT = "ACPIDSDT";
        public const string ACPIFACS = "ACPIFACS";
        public const string ACPIAPIC = "ACPIAPIC";
        public const string AMIAMIBIOS8 = "AMIAMIBIOS8";
        public const string HP = "HP";
        public const string HP_1 = "HP_1";
        public const string General_Standard = "General_Standard";
        public const string PCI_standby_NONE = "PCI_standby_NONE";
        public const string HPWT = "HPWT";
        public const string To_Be_Filled_By_O = "To_Be_Filled_By_O";
        public const string Ally = "Ally";
        public const string P16000 = "P16000";
        public const string P16000_ = "P16000_";
        public const string System_Product_Name = "System_Product_Name";
        public const string mbdName = "mbdName";
        public const string To_Be_Filled_By_O_E_M = "To_Be_Filled_By_O_E_M";
        public const string mbdVendor = "mbdVendor";
        public const string Betty = "Betty";
        public const string mbdSerial = "mbdSerial";
        public const string DefaultString = "DefaultString";
        public const string mbdVersion = "mbdVersion";
        public const string Intel = "Intel";
        public const string cpuVendor = "cpuVendor";
        public const string Intel_R = "Intel_R";
        public const string cpuVersion = "cpuVersion";
        public const string COMPAL = "COMPAL";
        public const string diskFirmwareRev = "diskFirmwareRev";
        public const string QuadroK600 = "QuadroK600";
        public const string vmodel = "vmodel";
        public const string TUF = "TUF";
        public const string vSerial = "vSerial";
        public const string dCode = "dCode";
        public const string dCode5 = "dCode5";
        public const string HardDisk = "HardDisk";
        public const string PreconfiguredUSBSPortDevice = "PreconfiguredUSBSPortDevice";
        public const string NVIDIA = "NVIDIA";
        public const string Q = "Q";
        public const string ASUS = "ASUS";
        public const string ATA = "ATA";

        public const string AppStart = "AppStart";
        public const string msgxxwx = "msgxxwx";
        public const string Please = "Please";
        public const string msgxaPL = "msgxaPL";
        public const string ErrorAct = "ErrorAct";
        public const string msgxxVS = "msgxxVS";
        public const string InvalidCond = "InvalidCond";
        public const string msgxxTU = "msgxxTU";
        public const string InvalidAti = "InvalidAti";
        public const string msgxxST = "msgxxST";
        public const string CompatAA = "CompatAA";
        public const string msgxxmx = "msgxxmx";
        public const string StatusAP = "StatusAP";
        public const string msgxxoy = "msgxxoy";
    }
}
