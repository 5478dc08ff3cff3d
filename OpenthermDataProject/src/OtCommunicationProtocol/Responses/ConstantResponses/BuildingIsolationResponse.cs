/*
 * Stores the building isolation reported by the device into OtConfig.
 */
using System;
using OpenthermDataProject;
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;

namespace OpenthermDataProject.OtCommunicationProtocol.Responses.ConstantResponses
{
	public class BuildingIsolationResponse : ConstantResponseBase
	{
		public override byte FirstTypeByte => 212;

		public override byte SecondTypeByte => 66;

		public override Action<byte[]> SaveAction => new Action<byte[]>(obj =>
		{
			if (VerifyPayload(obj))
			{
				// The first byte is cast straight to the enum. Values with no matching member are
				// kept as they are, without error.
				OtConfig.Instance.BuildingIsolation = (BuildIsolationHelper.BuildinIsolation)obj[0];
			}
		});
	}
}
