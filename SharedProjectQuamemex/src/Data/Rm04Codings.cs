namespace SharedProjectQuamemex.Data
{
    /// <summary>
    /// Wi-Fi security codes for the Rm04 side; values are fixed numbers exchanged as codes, so the
    /// gap at 1 must stay and none may be renumbered.
    /// </summary>
    public enum Rm04Codings
    {
        /// <summary> Wifi device coding </summary>
        OPEN = 0,
        /// <summary> Wifi device coding </summary>
        WEP = 2,
        /// <summary> Wifi device coding </summary>
        WPA_PSK_TKIP = 3,
        /// <summary> Wifi device coding </summary>
        WPA_PSK_AES = 4,
        /// <summary> Wifi device coding </summary>
        WPA2_PSK_TKIP = 5,
        /// <summary> Wifi device coding </summary>
        WPA2_PSK_AES = 6,
        /// <summary> Wifi device coding </summary>
        WPA_AUTO_TKIP = 7,
        /// <summary> Wifi device coding </summary>
        WPA_AUTO_AES = 8
    }
}
