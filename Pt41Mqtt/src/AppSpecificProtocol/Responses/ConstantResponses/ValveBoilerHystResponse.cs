/*
 * Stores the controller's 200/86 reply as Pt41SharedConfig.HysteresisValveBoiler. The value is
 * written only when VerifyPayload accepts the payload.
 */
using System;
using Pt41Shared;
using SharedProjectQuamemex.NewComProtocol;
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;

namespace Pt41Mqtt.AppSpecificProtocol.Responses.ConstantResponses
{
    public class ValveBoilerHystResponse : ConstantResponseBase
    {
        public override byte FirstTypeByte
        {
            get { return 200; }
        }

        public override byte SecondTypeByte
        {
            get { return 86; }
        }

        public override Action<byte[]> SaveAction
        {
            get { return SaveValveBoilerHyst; }
        }

        private void SaveValveBoilerHyst(byte[] payload)
        {
            if (VerifyPayload(payload))
            {
                // Dividing by 2d keeps half steps, so byte 5 becomes 2.5. This is the inverse of
                // the doubling in SendValveBoilerHystMessage.
                Pt41SharedConfig.Instance.HysteresisValveBoiler = payload[0] / 2d;
            }
        }
    }
}
