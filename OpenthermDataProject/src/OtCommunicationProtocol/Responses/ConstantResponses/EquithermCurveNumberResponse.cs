/*
 * Stores the equitherm curve number and derives from it whether equitherm is selected.
 */
using System;
using OpenthermDataProject;
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;

namespace OpenthermDataProject.OtCommunicationProtocol.Responses.ConstantResponses
{
	public class EquithermCurveNumberResponse : ConstantResponseBase
	{
		public override byte FirstTypeByte => 203;
		public override byte SecondTypeByte => 67;


		public override Action<byte[]> SaveAction => new Action<byte[]>(obj =>
		{
			if (VerifyPayload(obj))
			{
				// Zero means "not selected", matching what SendEquithermCurveNumberMessage sends.
				// The number is still stored, so a 0 overwrites any previous curve.
				OtConfig.Instance.IsEquithermSelected = (obj[0] == 0) ? false : true;
				OtConfig.Instance.EquithermCurveNumber = obj[0];
			}
		});
	}
}
