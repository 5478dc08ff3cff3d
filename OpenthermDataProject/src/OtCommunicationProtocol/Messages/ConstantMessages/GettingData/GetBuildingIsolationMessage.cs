/*
 * Requests the stored building isolation, using the same type bytes that BuildingIsolationResponse
 * answers to.
 */
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;

namespace OpenthermDataProject.OtCommunicationProtocol.Messages.ConstantMessages.GettingData
{
	public class GetBuildingIsolationMessage : ConstantMessageGettingDataBase
	{
		public override byte FirstTypeByte => 212;
		public override byte SecondTypeByte => 66;
	}
}
