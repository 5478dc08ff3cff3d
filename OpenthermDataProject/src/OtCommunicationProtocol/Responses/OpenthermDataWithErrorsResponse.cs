/*
 * Parses a 17-byte data block: the first 16 bytes go to the core parser, then byte 16 becomes
 * OptErrorNumber.
 */
using System;
using OpenthermDataProject;
using SharedHelpers;

namespace OpenthermDataProject.OtCommunicationProtocol.Responses
{
	public class OpenthermDataWithErrorsResponse : GetOpenthermDataResponse
	{
		public override uint CorrectResponsePayloadLength => 17U;

		public override Action<byte[]> SaveAction => new Action<byte[]>(SaveData);

		private void SaveData(byte[] bytes)
		{
			if (!VerifyPayload(bytes, 17U))
				return;

			// Trimming to 16 bytes is required, because the core parser rejects any other length.
			base.SaveAction.Invoke(ArrayHelper.GetSubArray(bytes, 0, 16));

			OtConfig.Instance.OptErrorNumber = bytes[16];
		}
	}
}
