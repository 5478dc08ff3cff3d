/*
 * Sends whether clima mode is selected as one byte: 0x4B when it is selected and 0x4E otherwise.
 * The message is offered only when AppWidthDataNotGen.IsOpt is false.
 */
using Pt32WifiMqtt.Data;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;

namespace Pt32WifiMqtt.AppSpecificProtocol.Messages.ConstantMessages.SendingData
{
    public class SendIsClimaModeMessage : ConstantMessageSendingDataBase
    {
        public override bool CanBeUsed => !Pt32SpecificData.GetInstance().AppWidthDataNotGen.IsOpt;
        public override byte FirstTypeByte => 0x54;
        public override byte SecondTypeByte => 0x4B;
        public override byte[] GetPayload()
        {
            return new byte[] { (byte)(ComProtocolConfig.Instance.IsClimaModeSelected ? 0x4B : 0x4E) };
        }
    }
}
