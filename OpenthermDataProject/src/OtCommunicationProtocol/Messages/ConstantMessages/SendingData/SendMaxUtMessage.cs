/*
 * Sends OtConfig.MaxUtTemp, cast to one byte, as the payload.
 */
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;

namespace OpenthermDataProject.OtCommunicationProtocol.Messages.ConstantMessages.SendingData
{
	public class SendMaxUtMessage : ConstantMessageSendingDataBase
	{
		public override byte FirstTypeByte => 85;
		public override byte SecondTypeByte => 88;

		public override byte[] GetPayload()
		{
			return new byte[] { (byte)OtConfig.Instance.MaxUtTemp };
		}
	}
}
