/*
 * Sets the limits of the temperature range slider in the shared ComProtocolConfig according to the
 * selected device. A PfcD4 device in the temperature-based early start mode gets a 5 to 85 scale
 * with its current min and max taken from OtConfig. Any other case gets a 3 to 39 scale and keeps
 * the stored min and max, resetting each only when it falls outside its allowed band.
 */
using OpenthermDataProject;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.Models;
using WebModels.Enums;

namespace Pt32WifiMqtt.Helpers
{
    public static class MinMaxTempRangeSliderHelper
    {
        /// <summary>
        /// selectedDevice is dereferenced at once, so it must not be null.
        /// </summary>
        public static void SetMinMaxSliderValues(DeviceModelBase selectedDevice)
        {
            if (selectedDevice.DeviceType == DeviceType.PfcD4 && ComProtocolConfig.Instance.Pt59EarlyStartMode == Pt59PZModeHelper.Pt59PzMode.TempBased)
            {
                ComProtocolConfig.Instance.TempRangeTotalMin = 5;
                ComProtocolConfig.Instance.TempRangeTotalMax = 85;
                ComProtocolConfig.Instance.TempRangeMaxLow = 50;
                ComProtocolConfig.Instance.TempRangeMinHigh = 13;
                // These values are copied as they are, without checking them against the bounds
                // set above.
                ComProtocolConfig.Instance.TempRangeMin = OtConfig.Instance.MinUtTemp;
                ComProtocolConfig.Instance.TempRangeMax = OtConfig.Instance.MaxUtTemp;
            }
            else
            {
                ComProtocolConfig.Instance.TempRangeTotalMin = 3;
                ComProtocolConfig.Instance.TempRangeTotalMax = 39;
                ComProtocolConfig.Instance.TempRangeMaxLow = 10;
                ComProtocolConfig.Instance.TempRangeMinHigh = 15;
                // The minimum is kept only within 3 to 10; a stored minimum of 12 exceeds
                // TempRangeMaxLow and is reset to 3.
                if (ComProtocolConfig.Instance.TempRangeMin < ComProtocolConfig.Instance.TempRangeTotalMin
                    || ComProtocolConfig.Instance.TempRangeMin > ComProtocolConfig.Instance.TempRangeMaxLow)
                {
                    ComProtocolConfig.Instance.TempRangeMin = 3;
                }

                // The maximum is kept only within 15 to 39; a stored 40 or 14 is reset to 39.
                if (ComProtocolConfig.Instance.TempRangeMax > ComProtocolConfig.Instance.TempRangeTotalMax
                    || ComProtocolConfig.Instance.TempRangeMax < ComProtocolConfig.Instance.TempRangeMinHigh)
                {
                    ComProtocolConfig.Instance.TempRangeMax = 39;
                }
            }
        }
    }
}
