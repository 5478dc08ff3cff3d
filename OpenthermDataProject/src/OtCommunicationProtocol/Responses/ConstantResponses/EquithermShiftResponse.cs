using System;
using OpenthermDataProject;
using SharedProjectQuamemex.NewComProtocol;
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;

namespace OpenthermDataProject.OtCommunicationProtocol.Responses.ConstantResponses
{
	/// <summary>
	/// A zero shift byte means automatic correction, so no manual correction value is stored.
	/// </summary>
	public class EquithermShiftResponse : ConstantResponseBase
	{
		public override byte FirstTypeByte => 203;
		public override byte SecondTypeByte => 80;

		public override Action<byte[]> SaveAction => new Action<byte[]>(obj =>
		{
			if (VerifyPayload(obj))
			{
				OtConfig.Instance.IsEquithermAutoSelected = (obj[0] == 0);

				/// pokud je hodnota nula tak ji nechci nijak nastavovat. Teprve až když je nastveno IsEquithermAutoSelected tak by se tělo mělo přenastavit sám.
				/// Pak teprve je ta hodnota validní.
				if (obj[0] != 0)
					OtConfig.Instance.EquithermCurveCorrection = ComProtocolHelper.GetTempFromByte(obj[0]);
			}
		});
	}
}
