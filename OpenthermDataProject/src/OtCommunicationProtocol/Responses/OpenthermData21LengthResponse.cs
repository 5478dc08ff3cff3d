/*
 * Parses the full 21-byte data block. The first 20 bytes go through
 * OpenthermDataWithActualTuvTempResponse, then byte 20 is decoded as pressure.
 */
using System;
using OpenthermDataProject;
using SharedHelpers;

namespace OpenthermDataProject.OtCommunicationProtocol.Responses
{
	public class OpenthermData21LengthResponse : OpenthermDataWithActualTuvTempResponse
	{
		public override uint CorrectResponsePayloadLength => 21U;

		public override Action<byte[]> SaveAction => new Action<byte[]>(SaveData);

		private void SaveData(byte[] bytes)
		{
			if (!VerifyPayload(bytes, 21U))
				return;

			// The leading 20 bytes, the length the base class verifies, are parsed first. Example
			// for the pressure: byte 20 = 15 gives 1.5 bar.
			base.SaveAction.Invoke(ArrayHelper.GetSubArray(bytes, 0, 20));

			OtConfig.Instance.PressureInBar = bytes[20] / 10d;
		}
	}
}
