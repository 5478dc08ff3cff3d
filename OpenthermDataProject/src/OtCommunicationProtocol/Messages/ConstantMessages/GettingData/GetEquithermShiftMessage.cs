/*
 * Requests the equitherm shift, using the same type bytes that EquithermShiftResponse answers to.
 */
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;

namespace OpenthermDataProject.OtCommunicationProtocol.Messages.ConstantMessages.GettingData
{
	public class GetEquithermShiftMessage : ConstantMessageGettingDataBase
	{
		public override byte FirstTypeByte => 203;

		public override byte SecondTypeByte => 80;
	}
}
