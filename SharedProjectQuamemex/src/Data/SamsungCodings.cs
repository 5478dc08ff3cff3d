/*
 * Numbers Wi-Fi security types; every value except OPEN is its own single bit.
 */
namespace SharedProjectQuamemex.Data
{
    public enum SamsungCodings
    {
        OPEN = 0,
        WEP = 0x0002,
        WEP_SHARED = 0x0004,
        WPA_TKIP = 0x0008,
        WPA_CCMP = 0x0010,
        WPA2_TKIP = 0x0020,
        WPA2_CCMP = 0x0040,
        EAP = 0x0080
    }
}
