/*
 * Parses found networks from a reply with type bytes 0xB7 and 0x18 through the Rm04 variant of
 * FoundNetworkParser and reports success. It has the same type bytes and shape as
 * FindNetWorksSamsungRespone; only the parser method differs.
 */
using SharedProjectQuamemex.CustomTypes;
using SharedProjectQuamemex.Helpers.ComProtocolHelpers;
using SharedProjectQuamemex.NewComProtocol;
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;
using SharedProjectQuamemex.WifiEtherNewProtocolStd.Models;
using SharedProjectQuamemex.WiFiEtherConfiguration.Data;
using System;
using System.Collections.Generic;

namespace SharedProjectQuamemex.WifiEtherNewProtocolStd.Responses
{
    public class FindNetworksResponse : ResponseBase, ISavingDataSync, IResponseShowingMessageBasedOnPayload
    {
        /// <summary>
        /// Null until SaveAction runs; each call replaces it with a fresh list.
        /// </summary>
        public List< WifiEtherModel> FoundNetworks;
        public override byte FirstTypeByte => (byte)0xB7;
        public override byte SecondTypeByte => 0x18;
        public override uint CorrectResponsePayloadLength => 0;

        public void LoadWifiEtherListFromBytes(byte[] value)
        {
            FoundNetworks = FoundNetworkParser.LoadWifiEtherListFromBytesRm04(value);
        }

        public Action<byte[]> SaveAction => LoadWifiEtherListFromBytes;

        /// <summary>
        /// Returns NetworksFound as success without reading data or FoundNetworks.
        /// </summary>
        public ResponseWithMessageData GetMesssage(byte[] data)
        {
            return
                new ResponseWithMessageData(MessageType.Succes, WiFiEtherStrings.NetworksFound);
        }
    }
}
