/*
 * Stores the one-byte language reply in the shared config, casting the byte to the device language
 * enum after the length check.
 */
using System;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;

namespace SharedProjectQuamemex.NewComProtocol.Responses.ConstantResponses
{
    /// <summary>
    /// Device language: 0xCC 0x47, 1 byte (LanguageOfDeviceHelper.DeviceLanguage value).
    /// </summary>
    public class LanguageResponse : ConstantResponseBase
    {
        public override byte FirstTypeByte => 0xCC;
        public override byte SecondTypeByte => 0x47;

        public override Action<byte[]> SaveAction => payload =>
        {
            // Only a non-null payload of exactly 1 byte is saved; anything else leaves the
            // language unchanged.
            if (VerifyPayload(payload))
            {
                ComProtocolConfig.Instance.SelectedDeviceLanguage = (LanguageOfDeviceHelper.DeviceLanguage)payload[0];
            }
        };
    }
}
