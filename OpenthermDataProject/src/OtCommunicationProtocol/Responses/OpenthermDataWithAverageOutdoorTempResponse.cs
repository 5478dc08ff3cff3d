/*
 * Parses a 19-byte data block. The first 17 bytes go through OpenthermDataWithErrorsResponse, then
 * the average outdoor temperature and its flags are decoded from byte 5 and bytes 17 to 18.
 */
using System;
using OpenthermDataProject;
using SharedHelpers;

namespace OpenthermDataProject.OtCommunicationProtocol.Responses
{
	public class OpenthermDataWithAverageOutdoorTempResponse : OpenthermDataWithErrorsResponse
	{
		public override uint CorrectResponsePayloadLength => 19;

		public override Action<byte[]> SaveAction => new Action<byte[]>(SaveData);

		private void SaveData(byte[] bytes)
		{
			if (!VerifyPayload(bytes, 19U))
				return;

			// Only 17 bytes are passed down, so bytes 17 and 18 are handled here alone.
			base.SaveAction.Invoke(ArrayHelper.GetSubArray(bytes, 0, 17));

			OtConfig.Instance.NotEnoughAverageTempSamplesLoaded = BitHelper.IsBitSetToTrue(6, bytes[5]);
			OtConfig.Instance.IsUsingAverageTemp = BitHelper.IsBitSetToTrue(7, bytes[5]);

			// When bit 7 of byte 5 is clear, AverageOutdoorTemp keeps its previous value.
			// Otherwise bytes 17 and 18 are degrees and tenths, with bit 5 of byte 5 as the sign.
			// Example: 3, 4 with the bit set gives -3.4.
			if (OtConfig.Instance.IsUsingAverageTemp)
			{
				double temp = bytes[17] + (bytes[18] / 10d);

				if (BitHelper.IsBitSetToTrue(5, bytes[5]))
					temp *= -1;

				OtConfig.Instance.AverageOutdoorTemp = temp;
			}
		}
	}
}
