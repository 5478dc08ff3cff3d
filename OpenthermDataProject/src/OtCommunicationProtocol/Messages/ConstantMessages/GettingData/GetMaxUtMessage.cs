/*
 * Requests the maximum UT temperature, using the same type bytes as MaxUtResponse.
 */
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;

namespace OpenthermDataProject.OtCommunicationProtocol.Messages.ConstantMessages.GettingData
{
	public class GetMaxUtMessage : ConstantMessageGettingDataBase
	{
		public override byte FirstTypeByte => 213;
		public override byte SecondTypeByte => 88;
	}
}
