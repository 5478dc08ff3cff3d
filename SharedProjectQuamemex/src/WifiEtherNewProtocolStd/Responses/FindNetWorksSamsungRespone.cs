/*
 * Parses a list of found networks from a reply with type bytes 0xB7 and 0x18, using the Samsung
 * variant of FoundNetworkParser, and reports success through GetMesssage. SaveAction fills the
 * public FoundNetworks field, so it must run before anything reads the list.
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
    public class FindNetWorksSamsungRespone : ResponseBase, ISavingDataSync, IResponseShowingMessageBasedOnPayload
    {
        /// <summary>
        /// Null until LoadWifiEtherListFromBytes runs; each call replaces the list with a new one.
        /// </summary>
        public List<WifiEtherModel> FoundNetworks;
        public override byte FirstTypeByte => (byte)0xB7;
        public override byte SecondTypeByte => 0x18;
        public override uint CorrectResponsePayloadLength => 0;

        public void LoadWifiEtherListFromBytes(byte[] value)
        {
            FoundNetworks = FoundNetworkParser.LoadWifiEtherListFromBytesSamsung(value);
        }

        public Action<byte[]> SaveAction => LoadWifiEtherListFromBytes;



        /// <summary>
        /// Always reports NetworksFound as a success; it does not look at data or FoundNetworks.
        /// </summary>
        public ResponseWithMessageData GetMesssage(byte[] data)
        {
            return
                new ResponseWithMessageData(MessageType.Succes, WiFiEtherStrings.NetworksFound);
        }
    }
}
