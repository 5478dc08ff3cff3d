/*
 * Sends the boiler type from OtConfig as a one-byte payload.
 */
using OpenthermDataProject;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;

namespace OpenthermDataProject.OtCommunicationProtocol.Messages.ConstantMessages.SendingData
{
	public class SendBoilerTypeMessage : ConstantMessageSendingDataBase
	{
		public override byte FirstTypeByte => 84;
		public override byte SecondTypeByte => 79;

		/// <summary>
		/// The enum value is cast to a single byte, so it is read from OtConfig whenever GetPayload
		/// runs.
		/// </summary>
		public override byte[] GetPayload()
		{
			return new byte[] { (byte)OtConfig.Instance.BoilerType };
		}
	}
}
