/*
 * Stores the boiler type reported by the device into OtConfig.
 */
using System;
using OpenthermDataProject;
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;

namespace OpenthermDataProject.OtCommunicationProtocol.Responses.ConstantResponses
{
	public class BoilerTypeResponse : ConstantResponseBase
	{
		public override byte FirstTypeByte => 212;
		public override byte SecondTypeByte => 79;

		public override Action<byte[]> SaveAction => new Action<byte[]>(obj =>
		{
			if (VerifyPayload(obj))
			{
				// The first byte is cast straight to the enum. C# accepts values that no member
				// defines without throwing.
				OtConfig.Instance.BoilerType = (BoilerTypeHelper.BoilerType)obj[0];
			}
		});
	}
}
