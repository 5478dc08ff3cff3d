/*
 * Requests the minimum UT temperature, using the same type bytes as MinUtTempResponse.
 */
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;

namespace OpenthermDataProject.OtCommunicationProtocol.Messages.ConstantMessages.GettingData
{
	public class GetMinUtTempMessage : ConstantMessageGettingDataBase
	{
		public override byte FirstTypeByte => 213;
		public override byte SecondTypeByte => 73;
	}
}
