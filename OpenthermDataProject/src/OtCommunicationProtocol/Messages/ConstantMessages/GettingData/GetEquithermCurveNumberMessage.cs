/*
 * Requests the equitherm curve number, using the same type bytes that EquithermCurveNumberResponse
 * answers to.
 */
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;

namespace OpenthermDataProject.OtCommunicationProtocol.Messages.ConstantMessages.GettingData
{
	public class GetEquithermCurveNumberMessage : ConstantMessageGettingDataBase
	{
		public override byte FirstTypeByte => 203;
		public override byte SecondTypeByte => 67;
	}
}
