/*
 * Decodes response 212/'K' into the clima-mode flag: the flag is true only when payload byte 0 is
 * the ASCII letter 'K', and any other byte makes it false.
 */
using System;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;

namespace Pt32WifiMqtt.AppSpecificProtocol.Responses
{
    public class IsClimaModelSelectedResponse : ConstantResponseBase
    {
        public override byte FirstTypeByte => 212;

        public override byte SecondTypeByte => (byte)'K';

        public override Action<byte[]> SaveAction => (obj) =>
        {
            if (VerifyPayload(obj))
            {
                var isClimaModeSelected = obj[0] == 'K';
                ComProtocolConfig.Instance.IsClimaModeSelected = isClimaModeSelected;
            }
        };
    }
}
