namespace ValdaLor.SettingsUC
{
    /// <summary>
    /// The A5 layout and its logo size (LogoSizeA5).
    /// </summary>
    public class A5Settings : PageSettings
    {
        public A5Settings() : base(1, "اندازه لوگو", info => info.LogoSizeA5, (info, size) => info.LogoSizeA5 = size)
        {
        }
    }
}
