namespace ValdaLor.SettingsUC
{
    /// <summary>
    /// The thermal slip and its width (FishWidth).
    /// </summary>
    public class ThermalSettings : PageSettings
    {
        public ThermalSettings() : base(2, "عرض فیش", info => info.FishWidth, (info, size) => info.FishWidth = size)
        {
        }
    }
}
