/*
 * Decodes response 196/'R' into the regulation-type flags in ComProtocolConfig.
 */
using System;
using Pt32WifiMqtt.Data;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;
using SharedProjectQuamemex.NewComProtocol.Responses.ConstantResponses;

namespace Pt32WifiMqtt.AppSpecificProtocol.Responses
{
    public class RegulationTypeResponse : ConstantResponseBase
    {
        public override byte FirstTypeByte => 196;

        public override byte SecondTypeByte => (byte)'R';

        public override Action<byte[]> SaveAction => (obj) =>
        {
            if (VerifyPayload(obj))
            {
                // On OPT devices the payload byte is ignored and PI is forced on. The hysteresis
                // and PID flags are left as they were.
                if (Pt32SpecificData.GetInstance().Pt32AppWidthDataNotGen.IsOpt)
                {
                    ComProtocolConfig.Instance.IsPiSelected = true;
                    return;
                }

                // Each known RegulationType value sets exactly one of the three flags and clears
                // the other two, so they stay mutually exclusive. For example, a byte equal to
                // RegulationType.Pid leaves only IsPidSelected true. A byte that matches no case
                // changes no flags.
                switch (obj[0])
                {
                    case (byte)RegulationType.Hysteresis:
                        ComProtocolConfig.Instance.IsHysteresisSelected = true;
                        ComProtocolConfig.Instance.IsPiSelected = false;
                        ComProtocolConfig.Instance.IsPidSelected = false;
                        break;
                    case (byte)RegulationType.PiSelected:
                        ComProtocolConfig.Instance.IsHysteresisSelected = false;
                        ComProtocolConfig.Instance.IsPiSelected = true;
                        ComProtocolConfig.Instance.IsPidSelected = false;
                        break;
                    case (byte)RegulationType.Pid:
                        ComProtocolConfig.Instance.IsHysteresisSelected = false;
                        ComProtocolConfig.Instance.IsPiSelected = false;
                        ComProtocolConfig.Instance.IsPidSelected = true;
                        break;
                }
            }
        };
    }
}
