/*
 * Translates the Wi-Fi security coding kept in the WifiEtherConfig singleton to and from single
 * bytes, branching on IsSamsungModuleOnBoard so that Samsung boards use SamsungCodings and the
 * others use Rm04Codings. GetCodingByte and SaveCoding read and write the configured value, and
 * GetByteFromName maps an enum name to its byte. GetCodingsBytesSamsung splits a device bitmask
 * into coding values, and GetWifiCodingTexts turns such a list into names.
 */
using System;
using System.Collections.Generic;
using SharedHelpers.ExtensionMethods;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.LocalizationManager;
using SharedProjectQuamemex.WiFiEtherConfiguration.Data;

namespace SharedProjectQuamemex.Helpers.ComProtocolHelpers
{
    public static class CodingHelper
    {
        /// <summary>
        /// Byte returned for each Samsung coding by GetCodingByte; a configured coding missing from
        /// this table makes the indexer throw KeyNotFoundException.
        /// </summary>
        private static readonly Dictionary<SamsungCodings, byte> SamsungCodingdict =
            new Dictionary<SamsungCodings, byte>()
        {
            { SamsungCodings.OPEN, 0 },
            { SamsungCodings.WEP, 1 },
            { SamsungCodings.WEP_SHARED, 2 },
            { SamsungCodings.WPA_TKIP, 3 },
            { SamsungCodings.WPA_CCMP, 4 },
            { SamsungCodings.WPA2_TKIP, 5 },
            { SamsungCodings.WPA2_CCMP, 6 },
            { SamsungCodings.EAP, 9 },
        };

        public static byte GetCodingByte()
        {
            if (WifiEtherConfig.Instance.IsSamsungModuleOnBoard)
            {
                return SamsungCodingdict[WifiEtherConfig.Instance.SamsungCoding];
            }
            return (byte) WifiEtherConfig.Instance.Rm04Coding;
        }

        public static void SaveCoding(byte data)
        {
            if (WifiEtherConfig.Instance.IsSamsungModuleOnBoard)
            {
                WifiEtherConfig.Instance.SamsungCoding = (SamsungCodings) data;
            }
            else
            {
                WifiEtherConfig.Instance.Rm04Coding = (Rm04Codings) data;
            }
        }

        public static byte GetByteFromName(string codingName)
        {
            if (WifiEtherConfig.Instance.IsSamsungModuleOnBoard)
            {
                // Names that do not parse fall back to 0; Enum.TryParse here is case-sensitive and
                // also accepts numeric strings.
                return Enum.TryParse(codingName, out SamsungCodings res) ? (byte) res : (byte) 0;
            }
            return Enum.TryParse(codingName, out Rm04Codings resRm04) ? (byte) resRm04 : (byte) 0;
        }

        public static String GetWifiCodingTexts(List<byte> samsungCodings)
        {
            string finalString = "";
            if (samsungCodings == null)
            {
                return finalString;
            }

            foreach (byte coding in samsungCodings)
            {
                // Each name is followed by a space, so a non-empty result ends in one, and an
                // empty list gives an empty string.
                finalString += Enum.GetName(typeof(SamsungCodings), (SamsungCodings) coding) + " ";
            }

            return finalString;
        }

        public static List<byte> GetCodingsBytesSamsung(byte dataFromDevice)
        {
            List<byte> codings = new List<byte>();
            foreach (SamsungCodings codingAll in Enum.GetValues(typeof(SamsungCodings)))
            {
                // A value matches when any of its bits is set in the device byte, so a multi-bit
                // value is listed even if only one of its bits is present, and a zero value is
                // never listed.
                if (((byte) codingAll & dataFromDevice) != 0)
                {
                    codings.Add((byte) codingAll);
                }
            }

            return codings;
        }
    }
}
