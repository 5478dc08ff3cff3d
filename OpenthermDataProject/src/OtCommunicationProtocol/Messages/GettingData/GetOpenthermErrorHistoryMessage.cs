/*
 * Requests the error history, using the type bytes that OpenthermErrorHistoryResponse answers to.
 */
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;

namespace OpenthermDataProject.OtCommunicationProtocol.Messages.GettingData
{
	public class GetOpenthermErrorHistoryMessage : MessageGettingData
	{
		public override byte FirstTypeByte => 128;

		public override byte SecondTypeByte => 44;
	}
}
