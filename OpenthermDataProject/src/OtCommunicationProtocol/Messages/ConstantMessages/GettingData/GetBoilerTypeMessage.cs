/*
 * Requests the stored boiler type, using the same type bytes that BoilerTypeResponse answers to.
 */
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;

namespace OpenthermDataProject.OtCommunicationProtocol.Messages.ConstantMessages.GettingData
{
	public class GetBoilerTypeMessage : ConstantMessageGettingDataBase
	{
		public override byte FirstTypeByte => 212;
		public override byte SecondTypeByte => 79;
	}
}
