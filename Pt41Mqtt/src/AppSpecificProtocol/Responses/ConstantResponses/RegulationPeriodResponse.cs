/*
 * Stores the controller's 212/82 reply as Pt41SharedConfig.RegulationPeriodSeconds. The value is
 * written only when VerifyPayload accepts the payload.
 */
using System;
using SharedProjectQuamemex.NewComProtocol;
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;
using Pt41Shared;
namespace Pt41Mqtt.AppSpecificProtocol.Responses.ConstantResponses
{
    public class RegulationPeriodResponse : ConstantResponseBase
    {
        public override byte FirstTypeByte
        {
            get { return 212; }
        }

        public override byte SecondTypeByte
        {
            get { return 82; }
        }

        public override Action<byte[]> SaveAction
        {
            get { return SaveRegulationPeriod; }
        }

        private void SaveRegulationPeriod(byte[] payload)
        {
            if (VerifyPayload(payload))
            {
                // Integer halving turns byte 60 into 30 seconds, and byte 61 also into 30. This
                // undoes the doubling in SendRegulationPeriodMessage.
                Pt41SharedConfig.Instance.RegulationPeriodSeconds = payload[0]/2;
            }
        }
    }
}
