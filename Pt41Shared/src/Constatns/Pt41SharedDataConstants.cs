/*
 * Fixed limits and defaults for zones, sensors, daily time-temperature slots and the valve/boiler
 * hysteresis setting.
 */
namespace Pt41Shared.Constatns
{
    public class Pt41SharedDataConstants
    {
        public const int IndexOfZoneWithPump = 7;
        public const int IndexOfZoneWithBoiler = 8;
        public const int DefaultZonesCount = 8;
        public const int SensorsCountInOneUnit = 8;
        public const double MaxTemperature = 99.5;
        public const int TimeTempCountInDay = 6;
        /// <summary>
        /// Hysteresis runs 0 to 5 in 0.5 steps, giving 11 values; the default 2 equals
        /// Pt41SharedConfig's starting value.
        /// </summary>
        public const double HistersisValveBoilerMin = 0;
        public const double HistersisValveBoilerMax = 5;
        public const double HistersisValveBoileStep = 0.5;
        public const double HistersisValveBoilerDefault = 2;
        public const byte MaxZonesCount = 32;
    }
}
