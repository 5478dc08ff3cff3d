/*
 * Offers the connection types, WiFi and/or Ethernet, that the connected converter supports, for
 * EnumHelperBase. The dictionary is built on first read from WifiEtherConfig and kept for the life
 * of the helper.
 */
using System.Collections.Generic;
using SharedProjectQuamemex.Helpers.ComProtocolHelpers;
using SharedProjectQuamemex.WiFiEtherConfiguration.Data;

namespace SharedProjectQuamemex.Data
{
    public class WifiConverterDeviceTypeHelper:EnumHelperBase<WifiConverterDeviceTypeHelper.WifiEtherDeviceType>
    {
        public enum WifiEtherDeviceType
        {
            WifiWireless=1,
            Eth=2,
            APMODE=3
        }

        private Dictionary<WifiEtherDeviceType,string> _converterDict;

        public WifiConverterDeviceTypeHelper(WifiEtherDeviceType defaultValue) : base(defaultValue)
        {
        }

        public sealed override Dictionary<WifiEtherDeviceType, string> ConverterDict
        {
            get
            {
                // Built only once, so a later change of connected device type or language is not
                // reflected until a new helper is made.
                if (_converterDict == null)
                {
                    _converterDict = GetDict();
                }

                return _converterDict;
            }
        }

        private Dictionary<WifiEtherDeviceType, string> GetDict()
        {
            FirmwareVersionHelper.GetIsFirmwareHigher(WifiEtherConfig.Instance.WifiEtherFirmwareNumber, 2, 0);

            Dictionary<WifiEtherDeviceType, string> tmpDict = new Dictionary<WifiEtherDeviceType, string>();

                // Both gives WifiWireless and Eth. EthernetOnly gives Eth alone. Any other
                // PreDeviceType gives WifiWireless alone.
                switch (WifiEtherConfig.Instance.ConnectedWifiEtherDeviceType)
                {
                    case WifiEtherConfig.PreDeviceType.Both:
                        tmpDict.Add(WifiEtherDeviceType.WifiWireless,LocalizationManager.SharedStrings.WifiWireless);
                        tmpDict.Add(WifiEtherDeviceType.Eth,LocalizationManager.SharedStrings.Ethernet);
                        break;
                    case WifiEtherConfig.PreDeviceType.EthernetOnly:
                        tmpDict.Add(WifiEtherDeviceType.Eth,LocalizationManager.SharedStrings.Ethernet);
                        break;
                    default:
                        tmpDict.Add(WifiEtherDeviceType.WifiWireless,LocalizationManager.SharedStrings.WifiWireless);
                        break;
                }

            return tmpDict;
        }
    }
}
