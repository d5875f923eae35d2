namespace ValdaLor.SettingsUC
{
    /// <summary>
    /// The A4 layout and its logo size (LogoSizeA4).
    /// </summary>
    public class A4Settings : PageSettings
    {
        public A4Settings() : base(0, "اندازه لوگو", info => info.LogoSizeA4, (info, size) => info.LogoSizeA4 = size)
        {
        }
    }
}
