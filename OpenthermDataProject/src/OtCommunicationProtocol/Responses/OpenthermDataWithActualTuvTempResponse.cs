/*
 * Parses a 20-byte data block. The first 19 bytes go through the average-outdoor-temperature
 * parser, then the actual TUV temperature is read.
 */
using System;
using OpenthermDataProject;
using SharedHelpers;

namespace OpenthermDataProject.OtCommunicationProtocol.Responses
{
	public class OpenthermDataWithActualTuvTempResponse : OpenthermDataWithAverageOutdoorTempResponse
	{
		public override uint CorrectResponsePayloadLength => 20U;

		public override Action<byte[]> SaveAction => new Action<byte[]>(SaveData);

		private void SaveData(byte[] bytes)
		{
			if (!VerifyPayload(bytes, 20U))
				return;

			base.SaveAction.Invoke(ArrayHelper.GetSubArray(bytes, 0, 19));


			// Bit 7 of byte 11 is the only bit of that byte the core parser leaves unread, since
			// it takes bits 2 to 6. Byte 19 is taken in whole degrees.
			OtConfig.Instance.IsActualTuvTempMeasureError = BitHelper.IsBitSetToTrue(7, bytes[11]);
			OtConfig.Instance.ActualTuvTemp = bytes[19];
		}
	}
}
