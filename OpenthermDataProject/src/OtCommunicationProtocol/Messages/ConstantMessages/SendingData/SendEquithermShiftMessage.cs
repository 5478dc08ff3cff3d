/*
 * Sends the equitherm curve correction as one encoded byte, or zero when automatic shift is
 * chosen.
 */
using OpenthermDataProject;
using SharedProjectQuamemex.NewComProtocol;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;

namespace OpenthermDataProject.OtCommunicationProtocol.Messages.ConstantMessages.SendingData
{
	public class SendEquithermShiftMessage : ConstantMessageSendingDataBase
	{
		public override byte FirstTypeByte => 75;
		public override byte SecondTypeByte => 80;

		public override byte[] GetPayload()
		{
			/// posílám nulu a nechci tedy nastavovat co se posílá.
			if (OtConfig.Instance.IsEquithermAutoSelected)
				return new byte[1];
			else
			{
				// GetByteFromTemp encodes the correction. EquithermShiftResponse decodes it with
				// GetTempFromByte and treats a zero byte as automatic.
				return new byte[] { ComProtocolHelper.GetByteFromTemp(OtConfig.Instance.EquithermCurveCorrection) };
			}
		}
	}
}
