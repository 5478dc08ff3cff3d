/*
 * Stores the controller's 206/82 reply in Pt41SharedConfig.IsClipAccordingCurrentActive. The value
 * is written only when VerifyPayload accepts the payload.
 */
using System;
using Pt41Mqtt.Data;
using Pt41Mqtt.Domain;
using Pt41Shared;
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;

namespace Pt41Mqtt.AppSpecificProtocol.Responses.ConstantResponses
{
    public class IsClipAccordingCurrentResponse : ConstantResponseBase
    {
        public override byte FirstTypeByte
        {
            get { return 206; }
        }

        public override byte SecondTypeByte
        {
            get { return 82; }
        }

        public override Action<byte[]> SaveAction
        {
            get {return SaveIsClipAccordingCurrent;}
        }

        private void SaveIsClipAccordingCurrent(byte[] payload)
        {
            if (VerifyPayload(payload))
            {
                // Only byte 65 counts as active. The sender's off value 78, and any other byte,
                // both give false.
                Pt41SharedConfig.Instance.IsClipAccordingCurrentActive = payload[0] == 65;
            }
        }
    }
}
