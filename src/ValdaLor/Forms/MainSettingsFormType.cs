namespace ValdaLor.Forms
{
    /// <summary>
    /// The tab MainSettingsForm opens on, by its place among the tabs.
    /// </summary>
    public static class MainSettingsFormType
    {
        public const int CustomerSetting = 0;
        public const int SMSGateway = 7;
    }
}
