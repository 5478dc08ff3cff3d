/*
 * Copies the first payload byte into OtConfig.MinUtTemp when the payload verifies.
 */
using System;
using OpenthermDataProject;
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;

namespace OpenthermDataProject.OtCommunicationProtocol.Responses.ConstantResponses
{
	public class MinUtTempResponse : ConstantResponseBase
	{
		public override byte FirstTypeByte => 213;
		public override byte SecondTypeByte => 73;

		public override Action<byte[]> SaveAction => new Action<byte[]>(obj =>
		{
			if (VerifyPayload(obj))
			{
				OtConfig.Instance.MinUtTemp = obj[0];
			}
		});
	}
}
