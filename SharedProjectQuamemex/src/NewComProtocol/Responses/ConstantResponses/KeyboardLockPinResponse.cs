/*
 * Stores a keyboard lock reply in the shared config once its length is checked. The digit bytes
 * are turned into a string by GetStringFromNumbers.
 */
using System;
using SharedHelpers.ExtensionMethods;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;

namespace SharedProjectQuamemex.NewComProtocol.Responses.ConstantResponses
{
    /// <summary>
    /// Keyboard lock PIN: 0xCC 0x00, 4 bytes, one digit value (0-9) each.
    /// </summary>
    public class KeyboardLockPinResponse : ResponseSavingDataSync
    {
        public override byte FirstTypeByte => 0xCC;
        public override byte SecondTypeByte => 0x00;
        public override uint CorrectResponsePayloadLength => 4;

        public override Action<byte[]> SaveAction => payload =>
        {
            // A null payload or one that is not exactly 4 bytes long is ignored, so the stored PIN
            // stays as it was.
            if (VerifyPayload(payload))
            {
                ComProtocolConfig.Instance.KeyboardLockKey = payload.GetStringFromNumbers();
            }
        };
    }
}
