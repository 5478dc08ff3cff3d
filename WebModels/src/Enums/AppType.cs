namespace WebModels.Enums
{
    /// <summary>
    /// The app a push registration belongs to. The PT32 app names itself WifiDevicesWithoutThermometer.
    /// </summary>
    public enum AppType
    {
        Pt32 = 1,
        WifiDevicesWithoutThermometer = Pt32,
        Pt41 = 2,
        PictureHeater = 3,
        Dhw = 4,
    }
}
