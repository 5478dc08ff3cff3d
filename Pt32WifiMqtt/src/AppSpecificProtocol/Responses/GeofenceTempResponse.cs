/*
 * Decodes response 213/'T' and stores the geofencing temperature, taken from payload byte 0
 * through GetTempFromByte, in Pt32Config.
 */
using System;
using Pt32WifiMqtt.Data;
using SharedProjectQuamemex.NewComProtocol;
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;

namespace Pt32WifiMqtt.AppSpecificProtocol.Responses
{
    public class GeofenceTempResponse : ConstantResponseBase
    {
        public override Action<byte[]> SaveAction => SaveGeofence;

        private void SaveGeofence(byte[] obj)
        {
            // Only payload byte 0 is read, and only after VerifyPayload accepts the payload.
            if (VerifyPayload(obj))
            {
                Pt32Config.Instance.GeofencingTemperature = ComProtocolHelper.GetTempFromByte(obj[0]);
            }
        }

        public override byte FirstTypeByte => 213;

        public override byte SecondTypeByte => (byte)'T';
    }
}
