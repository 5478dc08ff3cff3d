/*
 * Holds one network entry from a scan: raw SSID bytes, signal strength, candidate security codings
 * and the chosen coding. SelectedCoding raises PropertyChanged through Set. One constructor takes
 * coding bytes directly and trims the SSID. The other takes a device text and turns it into coding
 * bytes with GetSecurityCodingsRm04. SSID is computed on every read from SSIDBytes, which is fixed
 * after construction.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Text;
using SharedHelpers.ExtensionMethods;
using SharedProjectQuamemex.Helpers.ComProtocolHelpers;

namespace SharedProjectQuamemex.WifiEtherNewProtocolStd.Models
{
    public class WifiEtherModel : INotifyPropertyChanged
    {

        /// <summary>
        /// Trims the SSID at the first 0xff byte, then preselects the first coding when the list
        /// has any. SecurityCodingFromDevice is filled from CodingHelper text rather than passed
        /// in.
        /// </summary>
        public WifiEtherModel(int signalStrength, List<byte> securityCodings, byte[] ssidBytes)
        {
            if(ssidBytes != null && ssidBytes.Length > 0)
            {
                List<byte> ssidBytesList = new List<byte>();
                for (int i = 0; i < ssidBytes.Length; i++)
                {
                    
                    // Bytes from the first 0xff onward are dropped. For example, {0x41, 0x42,
                    // 0xff, 0x43} becomes {0x41, 0x42}, and an array starting with 0xff becomes
                    // empty.
                    if (ssidBytes[i] == 0xff)
                    {
                        break;
                    }
                    ssidBytesList.Add(ssidBytes[i]);
                }
                ssidBytes = ssidBytesList.ToArray();
            }
            SSIDBytes = ssidBytes;
            SignalStrength = signalStrength;
            SecurityCoding = securityCodings;
            if(SecurityCoding != null && securityCodings.Count > 0)
            {
                SelectedCoding = SecurityCoding[0];
            }
            SecurityCodingFromDevice = CodingHelper.GetWifiCodingTexts(securityCodings);
        }

        /// <summary>
        /// Keeps the SSID bytes untrimmed and stores the device's coding text as given. The coding
        /// list, and SelectedCoding when non-empty, come from parsing that text.
        /// </summary>
        public WifiEtherModel(int signalStrength,string securityCodingFromDevice,string networkType,byte[] ssidBytes)
        {
            SSIDBytes = ssidBytes;
            SignalStrength = signalStrength;
            WifiType = networkType;
            SecurityCoding = GetSecurityCodingsRm04(securityCodingFromDevice);
            SecurityCodingFromDevice = securityCodingFromDevice;
        }
        

        public string SSID
        {
            get
            {
                if(SSIDBytes == null || SSIDBytes.Length == 0)
                {
                    return string.Empty;
                }
                // Decodes as UTF-8 first and falls back to the ASCII helper only if decoding
                // throws. Null or empty bytes give an empty string.
                try
                {
                    return Encoding.UTF8.GetString(SSIDBytes);
                }
                catch
                {
                    return SSIDBytes.GetAsciiString();
                }
            }
        }

        public int SignalStrength { get; set; }

        byte _selectedCoding;
        public byte SelectedCoding
        {
            get
            {
                return _selectedCoding;
            }
            set
            {
                Set(ref _selectedCoding, value);
            }
        }
        public byte[] SSIDBytes { get; }

        public List<byte> SecurityCoding { get; set; }

        public string WifiType { get; set; }
        /// <summary>
        /// Maps substrings of the text to codings in a fixed order: AES with WPA gives 0x08, TKIP
        /// with WPA gives 0x07, and WEP gives 0x02. For example, "WPA2 AES/TKIP" yields {0x08,
        /// 0x07} and selects 0x08. AES or TKIP without WPA adds nothing. An empty result leaves
        /// SelectedCoding unchanged. The matching is case-sensitive, and the text must not be null.
        /// </summary>
        public List<byte> GetSecurityCodingsRm04(string stringFromDevice)
        {
            List<byte> codings = new List<byte>();
            bool containsAES = stringFromDevice.Contains("AES");
            bool containsTKIP = stringFromDevice.Contains("TKIP");
            bool containsWEP = stringFromDevice.Contains("WEP");
            bool containsWPA = stringFromDevice.Contains("WPA");
            if(containsAES)
            {
                if(containsWPA)
                {
                    codings.Add(0x08);
                }
            }
            if (containsTKIP)
            {
                if (containsWPA)
                {
                    codings.Add(0x07);
                }
            }
            if(containsWEP)
            {
                codings.Add(0x02);
            }
            if(codings.Count != 0)
            {
                SelectedCoding = codings[0];
            }
            return codings;
        }
        
        public string SecurityCodingFromDevice { get; set; }
        /// <summary>
        /// Returns false and leaves storage untouched when the name is null or the value is equal.
        /// Otherwise it stores the value, raises PropertyChanged and returns true.
        /// </summary>
        public bool Set<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            if (propertyName == null)
            {
                return false;
            }
            if (Equals(storage, value))
            {
                return false;
            }
            storage = value;
            RaisePropertyChanged(propertyName);
            return true;
        }
        public event PropertyChangedEventHandler PropertyChanged;
        public void RaisePropertyChanged([CallerMemberName]string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
