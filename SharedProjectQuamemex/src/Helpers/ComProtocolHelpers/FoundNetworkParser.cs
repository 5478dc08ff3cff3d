/*
 * Parses the replies of a Wi-Fi network scan into WifiEtherModel lists, with one parser for the
 * Samsung module and one for the Rm04 module. The Samsung reply is a run of fixed 39-byte ASCII
 * records. The Rm04 reply is either a newer layout of fixed-size records located after a 13,13
 * byte pair, or an older comma-separated text that LoadOldPreData splits into groups of five
 * fields.
 */
using System;
using System.Collections.Generic;
using SharedHelpers;
using SharedHelpers.ExtensionMethods;
using SharedProjectQuamemex.Helpers.FileHelpers;
using SharedProjectQuamemex.LocalizationManager;
using SharedProjectQuamemex.NewComProtocol;
using SharedProjectQuamemex.WifiEtherNewProtocolStd.Models;

namespace SharedProjectQuamemex.Helpers.ComProtocolHelpers
{

    public static class FoundNetworkParser
    {

        public static List<WifiEtherModel> LoadWifiEtherListFromBytesSamsung(byte[] payload)
        {

            var networkData = new List<WifiEtherModel>();
            if (payload != null)
            {
                // A null reply or one shorter than a record gives an empty list, and bytes beyond
                // a whole number of records are ignored, so 80 bytes yield two records.
                if (payload.Length >= 39)
                {
                    var pocetPrvkov = payload.Length/39;
                    for (var k = 0; k < pocetPrvkov; k++)
                    {
                        var pompDataArrya = payload.GetSubArray(k*39, 39);
                        var tempws = pompDataArrya.GetSubArray(0, 32);
                        var tempwsstring = tempws.GetAsciiString();
                        // Bytes 33-34 hold the coding bitmask as two ASCII hex digits; a non-hex
                        // pair makes byte.Parse throw FormatException, which is not caught here.
                        var codingByte =
                            byte.Parse(pompDataArrya.GetSubArray(33, 2).GetAsciiString(),
                                System.Globalization.NumberStyles.HexNumber);
                        List<byte> codings = CodingHelper.GetCodingsBytesSamsung(codingByte);

                        // Byte 36 is an ASCII digit turned into its value by subtracting '0' (48)
                        // and then scaled by 20, so '3' gives 60.
                        var sig1 = pompDataArrya[36] - 48;

                        networkData.Add(new WifiEtherModel( sig1 * 20, codings, tempws));
                    }
                }
            }

            return networkData;
        }

        public static List<WifiEtherModel> LoadWifiEtherListFromBytesRm04(byte[] value)
        {
            if (value == null)
            {
                throw new ArgumentNullException(nameof(value));
            }

            // Starts at 4, where the older layout's text begins; the newer layout keeps this value
            // when no 13,13 pair is found.
            int indexOfPreamble = 4;
            // Both layouts drop this many bytes from the end before parsing. The layout is chosen
            // by whether the fifth byte from the end is 10, and a reply shorter than five bytes
            // throws IndexOutOfRangeException at that test.
            var commonParamsLengths = 4;

            //new data ends with 10
            if (value[value.Length - 5] == (byte)10)
            {
                // Finds the first pair of consecutive 13 bytes; records are taken from three bytes
                // after it.
                for (int i = 0; i < value.Length - 1; i++)
                {
                    if (value[i] == 13 && value[i + 1] == 13)
                    {
                        indexOfPreamble = i;
                        break;
                    }
                }

                if (indexOfPreamble == -1)
                {
                    return new List<WifiEtherModel>();
                }

                var indexOfActualSearchedWifiParams = indexOfPreamble + 3;

                var filteredValues = new byte[value.Length - indexOfActualSearchedWifiParams - commonParamsLengths];
                Array.Copy(value, indexOfActualSearchedWifiParams, filteredValues, 0,
                    value.Length - indexOfActualSearchedWifiParams - commonParamsLengths);

                var models = new List<WifiEtherModel>();

                // These buffers are allocated once and overwritten for every record.
                var networkMessage = new byte[ProtocolConstants.NumberOdBytesInSerachNetworkMessage];
                var networkSsid = new byte[ProtocolConstants.NumberOdBytesInSsidSerachNetworkMessage];
                var networkSecurity = new byte[ProtocolConstants.NumberOdBytesInSecuritySerachNetworkMessage];
                var networkSignal = new byte[ProtocolConstants.NumberOdBytesInSignalSerachNetworkMessage];
                var networkMode = new byte[ProtocolConstants.NumberOdBytesInWifiModeSerachNetworkMessage];

                // Only whole records count, and the loop starts at 1, so the first record slot is
                // not parsed; bytes for 3.5 records give records 1 and 2.
                var numberOfResponsesInValue = filteredValues.Length / ProtocolConstants.NumberOdBytesInSerachNetworkMessage;
                for (int i = 1; i < numberOfResponsesInValue; i++)
                {
                    try
                    {
                        Array.Copy(filteredValues,
                            i * ProtocolConstants.NumberOdBytesInSerachNetworkMessage, networkMessage, 0,
                            ProtocolConstants.NumberOdBytesInSerachNetworkMessage);

                        Array.Copy(networkMessage, ProtocolConstants.StartPositionSsidSerachNetworkMessage, networkSsid, 0,
                            ProtocolConstants.NumberOdBytesInSsidSerachNetworkMessage);

                        Array.Copy(networkMessage, ProtocolConstants.StartPositionSecuritySerachNetworkMessage, networkSecurity, 0,
                            ProtocolConstants.NumberOdBytesInSecuritySerachNetworkMessage);

                        Array.Copy(networkMessage, ProtocolConstants.StartPositionSignalSerachNetworkMessage, networkSignal, 0,
                            ProtocolConstants.NumberOdBytesInSignalSerachNetworkMessage);

                        Array.Copy(networkMessage, ProtocolConstants.StartPositionWifiModeSerachNetworkMessage, networkMode, 0,
                            ProtocolConstants.NumberOdBytesInWifiModeSerachNetworkMessage);

                        // The signal bytes are ASCII digits read by ArrayHelper, and the mode text
                        // is trimmed of whitespace.
                        var model =  new WifiEtherModel(ArrayHelper.ByteArrayInAsciiToInt(networkSignal), networkSecurity.GetAsciiString(), networkMode.GetAsciiString().Trim(), networkSsid);
                        models.Add(model);
                    }

                    catch (Exception e)
                    {
                        // A record that fails to parse is logged together with the whole reply in
                        // hex and then skipped, so the remaining records still load.
                        Logger.GetInstance().LogToFile(LogType.Info, $"unable to detect network bytes {ArrayHelper.ByteArrayToHexString(value, ' ')} {e}");
                    }
                }

                return models;
            }
            else
            {

                //data not ending with 10 - older rm04 version
                var filteredValues = new byte[value.Length - indexOfPreamble - commonParamsLengths];
                // The older text starts right after the first four bytes, and the last four bytes
                // are dropped.
                Array.Copy(value, indexOfPreamble, filteredValues, 0,
                    value.Length - indexOfPreamble - commonParamsLengths);
                return LoadOldPreData(filteredValues);
            }
        }

        private static List<WifiEtherModel> LoadOldPreData(byte[] value)
        {
            var list = new List<WifiEtherModel>();
            var answer = value.GetAsciiString();
            var ans1 = answer.Split(',');
            // A group at i reads fields i+1, i+3, i+4 and i+5, so its signal comes from the first
            // field of the next group; the loop stops once fewer than six fields remain, so 11
            // fields give groups at 0 and 5.
            for (int i = 0; i < ans1.Length - 5; i += 5)
            {
                {
                    // The signal is the first two characters of its field parsed as int, which
                    // throws on non-digits; security becomes the localized Yes only when the field
                    // is exactly "1", and the SSID has its quotes trimmed before conversion to
                    // bytes.
                    list.Add(new WifiEtherModel( int.Parse(ans1[i + 5].Substring(0, 2)),
                        ans1[i + 3] == "1" ? SharedStrings.Yes : SharedStrings.No, ans1[i + 1],
                        BitHelper.GetBytesFromAscii(ans1[i + 4].Trim('"'))));
                }
            }

            return list;
        }
    }
}
