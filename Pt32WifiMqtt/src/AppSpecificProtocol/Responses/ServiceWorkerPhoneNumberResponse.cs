/*
 * Decodes response 211/'T', a 12-byte payload holding the service worker's phone number. It shares
 * its type bytes with GeofenceTempResponse, whose payload is handled differently.
 */
using System;
using Pt32WifiMqtt.Data;
using SharedHelpers.ExtensionMethods;
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;

namespace Pt32WifiMqtt.AppSpecificProtocol.Responses
{
    public class ServiceWorkerPhoneNumberResponse : ResponseSavingDataSync
    {
        public override byte FirstTypeByte => 211;

        public override byte SecondTypeByte => (byte) 'T';

        public override uint CorrectResponsePayloadLength => 12;

        public override Action<byte[]> SaveAction => SaveServiceWorkerNumber;

        private void SaveServiceWorkerNumber(byte[] payload)
        {
            if (VerifyPayload(payload))
            {
                // GetStringFromNumbers turns the payload into a string, which is trimmed before it
                // is stored in Pt32Config.
                Pt32Config.Instance.ServiceWorkerPhoneNumber = payload.GetStringFromNumbers().Trim();
            }
        }
    }
}
