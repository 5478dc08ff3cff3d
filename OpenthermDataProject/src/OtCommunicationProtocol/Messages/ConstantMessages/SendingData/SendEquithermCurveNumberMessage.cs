/*
 * Sends the equitherm curve number, or zero when equitherm is off, as a one-byte payload.
 */
using OpenthermDataProject;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;
using SharedProjectQuamemex.NewComProtocol.Messages.ConstantMessages.SendingData;

namespace OpenthermDataProject.OtCommunicationProtocol.Messages.ConstantMessages.SendingData
{
	public class SendEquithermCurveNumberMessage : ConstantMessageSendingDataBase
	{
		public override byte FirstTypeByte => 75;
		public override byte SecondTypeByte => 67;

		public override byte[] GetPayload()
		{
			// A zero byte stands for "equitherm off". EquithermCurveNumberResponse reads zero the
			// same way, so an active curve must never be sent as 0.
			if (!OtConfig.Instance.IsEquithermSelected)
			{
				return new byte[1];
			}
			else
				return new byte[] { (byte)OtConfig.Instance.EquithermCurveNumber };
		}
	}
}
