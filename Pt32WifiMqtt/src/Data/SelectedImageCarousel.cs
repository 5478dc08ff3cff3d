/*
 * Numbers four carousel selections, Auto through Summer, as 0 to 3.
 */
namespace Pt32WifiMqtt.Data
{
    public enum SelectedImageCarousel
    {
        Auto = 0,
        Manu = 1,
        Off = 2,
        Summer = 3
    }
}
