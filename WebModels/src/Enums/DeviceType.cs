namespace WebModels.Enums
{
    /// <summary>
    /// Type of a device as the device reports it (one byte) and as the server stores it (a number).
    /// 0xFF means unset. The parts name some devices in more than one way; those names are aliases
    /// of one value, matched by the firmware lines that the code tests for them:
    /// the 19.x line (PT32GSM, Pt32, Pt32Wifi, Pt32_Wifi), the 17.x line (PT32WIFIGH, Pt33, Pt32Gsm,
    /// Pt14Wifi, PT32WIFI2, Pt59AvThermostat, and Pump1SpeedsGarage, whose presence in an app's list
    /// offers the list of all devices) and the two OpenTherm models (FT22_WIFI_v3 = PtOpt,
    /// FT32GH = Opt6930).
    /// </summary>
    public enum DeviceType
    {
        Pt32 = 1,
        PT32GSM = Pt32,
        Pt32Wifi = Pt32,
        Pt32_Wifi = Pt32,

        Pt33 = 2,
        PT32WIFIGH = Pt33,
        Pt32Gsm = Pt33,
        Pt14Wifi = Pt33,
        PT32WIFI2 = Pt33,
        Pt59AvThermostat = Pt33,
        Pump1SpeedsGarage = Pt33,

        PtOpt = 3,
        FT22_WIFI_v3 = PtOpt,

        Opt6930 = 4,
        FT32GH = Opt6930,

        Pt1000 = 5,
        PfcD4 = 6,
        Opentherm = 7,
        OTBoiler = 8,
        MiPortal = 9,
        Bt725 = 10,
        Atlantic = 11,
        Comp5x5 = 12,
        AriaPlus = 13,

        Pt41 = 14,
        Pt41OrDt41 = Pt41,

        Quamemex = 15,
        QuamemexMirrorFromHell = 16,
        EtherControl = 17,
        ValmeTixRemoteWithSpi = 19,
    }
}
