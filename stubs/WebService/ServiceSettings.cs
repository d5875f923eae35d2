// Stand-in glue for the hidden setting keys. MiviZo.Properties.Settings' getters read
// this[Resources2.StringTable.Lookup(key)], and the string table's data is not in the source,
// so the key a getter asks for is no property of the generated class and reading it throws
// SettingsPropertyNotFoundException. This registers, under the very key each getter asks for
// (the same Lookup call the getter makes), the setting it belongs to, pointed at the loopback
// stand-in service (LoopbackService) on this machine: when the assembly loads at its default
// port, and again wherever a test starts it. No run reads the vendor addresses.
using System;
using System.Configuration;
using System.Runtime.CompilerServices;
using MiviZo.Properties;
using StringTable = Resources2.StringTable;

namespace WebServiceStandIn
{
    public static class ServiceSettings
    {
        [ModuleInitializer]
        internal static void PointAtDefaultPort()
        {
            PointAt(LoopbackService.DefaultPort);
        }

        // Each setting's name with the key its getter asks for.
        private static readonly string[,] Keys =
        {
            { "JalleNex_ir_valdalor_product_WebService", StringTable.Lookup(-1271501576 << 2 ^ -791656870) },
            { "JalleNex_ir_valdalor_product_system_SystemWebService", StringTable.Lookup(950988412 ^ 950474868) },
            { "JalleNex_ir_valdalor_product_desk_DeskWebService", StringTable.Lookup(746483386 ^ 746035402) },
            { "JalleNex_ir_valdalor_product_sms_SMSWebService", StringTable.Lookup(unchecked(-(576519863)) ^ -575998055) },
            { "JalleNex_ir_valdalors_WebService", StringTable.Lookup(746483386 ^ 746035606) },
            { "JalleNex_ir_valdalors_desk_DeskWebService", StringTable.Lookup(-1568227802 >> 6 ^ -24908396) },
            { "JalleNex_ir_valdalors_sms_SMSWebService", StringTable.Lookup(unchecked(-814538896 + -1069752709) ^ -1884943787) },
            { "JalleNex_ir_valdalors_system_SystemWebService", StringTable.Lookup(906454158 ^ 906927234) }
        };

        // Each setting keeps its path (WebService.asmx, SystemWebService.asmx, ...) on this
        // machine. All keys are registered before the first value is set: setting a value loads
        // every registered one from the provider, which would put back a value set earlier.
        public static void PointAt(int port)
        {
            Settings settings = Settings.Default;
            for (int i = 0; i < Keys.GetLength(0); i++)
            {
                if (settings.Properties[Keys[i, 1]] == null)
                {
                    settings.Properties.Add(new SettingsProperty(settings.Properties[Keys[i, 0]]) { Name = Keys[i, 1] });
                }
            }
            for (int i = 0; i < Keys.GetLength(0); i++)
            {
                string vendorUrl = (string)settings.Properties[Keys[i, 0]].DefaultValue;
                settings[Keys[i, 1]] = new UriBuilder(vendorUrl) { Scheme = "http", Host = "127.0.0.1", Port = port }.Uri.ToString();
            }
        }
    }
}
