/*
 * Decodes response 211/'J', a 10-byte payload holding the service worker's name, into Pt32Config.
 */
using System;
using Pt32WifiMqtt.Data;
using SharedHelpers.ExtensionMethods;
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;

namespace Pt32WifiMqtt.AppSpecificProtocol.Responses
{
    public class ServiceWorkerNameResponse : ResponseSavingDataSync
    {
        public override byte FirstTypeByte => 211;

        public override byte SecondTypeByte => (byte)'J';

        public override uint CorrectResponsePayloadLength => 10;

        public override Action<byte[]> SaveAction => SaveWorkerName;

        private void SaveWorkerName(byte[] payload)
        {
            if (VerifyPayload(payload))
            {
                // The payload is read as ASCII and trimmed, so padding spaces around the name are
                // not stored.
                Pt32Config.Instance.ServiceWorkerName = payload.GetAsciiString().Trim();
            }
        }
    }
}
