/*
 * Decodes the 16-byte core of the OpenTherm data block into OtConfig and ComProtocolConfig. It is
 * the base of a chain of subclasses. Each subclass accepts a longer payload, passes its leading
 * bytes down to this parser, and then decodes its own extra bytes. Payloads of the wrong length
 * are ignored, and nothing is written.
 */
using System;
using OpenthermDataProject;
using SharedHelpers;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;

namespace OpenthermDataProject.OtCommunicationProtocol.Responses
{
	public class GetOpenthermDataResponse : ResponseSavingDataSync
	{
		public override byte FirstTypeByte => 128;
		public override byte SecondTypeByte => 54;
		public override uint CorrectResponsePayloadLength => 16U;
		/// <summary>
		/// Every field is written only after the length check, so a short or long payload leaves
		/// all previous values intact.
		/// </summary>
		public override Action<byte[]> SaveAction => bytes =>
		{
			if (!VerifyPayload(bytes, 16U))
				return;

			// Bytes 0 and 1 are hundreds and units of hours, byte 2 is minutes. Example: 1, 5, 30
			// gives 100 + 5 + 0.5 = 105.5 hours.
			double timeInHour = bytes[1] + (bytes[0] * 100) + (bytes[2] / 60d);
			OtConfig.Instance.TuvActiveFor = TimeSpan.FromHours(timeInHour);

			// Byte 3 is the whole degrees, byte 4 is tenths, and bit 3 of byte 5 flips the sign.
			// Example: 12, 5 with the bit set gives -12.5.
			var temp = bytes[3] + (bytes[4] / 10d);

			if (BitHelper.IsBitSetToTrue(3, bytes[5]))
				temp *= -1;


			OtConfig.Instance.OutdoorTemp = temp;

			// The bit is inverted, so a cleared bit 0 means a communication error. Bit 1 is
			// likewise inverted for IsOtPlus.
			OtConfig.Instance.IsOtCommunicationError = !BitHelper.IsBitSetToTrue(0, bytes[5]);
			OtConfig.Instance.IsOtPlus = !BitHelper.IsBitSetToTrue(1, bytes[5]);
			OtConfig.Instance.IsEquithermSelected = BitHelper.IsBitSetToTrue(2, bytes[5]);
			OtConfig.Instance.IsOutdoorTempMeasureError = BitHelper.IsBitSetToTrue(4, bytes[5]);

			OtConfig.Instance.DesiredTempBeforeRestriction = bytes[6];

			OtConfig.Instance.ActualUtTempInBoiler = bytes[7];

			OtConfig.Instance.PercentageOfModulation = bytes[8];

			OtConfig.Instance.TuvFlow = bytes[9];

			OtConfig.Instance.BackWaterTemp = bytes[10];

			OtConfig.Instance.IsPressureMeasureError = BitHelper.IsBitSetToTrue(2, bytes[11]);
			OtConfig.Instance.IsFlowError = BitHelper.IsBitSetToTrue(3, bytes[11]);
			OtConfig.Instance.IsBackWaterMeasureError = BitHelper.IsBitSetToTrue(4, bytes[11]);
			OtConfig.Instance.IsHeatingToTuv = BitHelper.IsBitSetToTrue(5, bytes[11]);
			OtConfig.Instance.IsHeatingToUt = BitHelper.IsBitSetToTrue(6, bytes[11]);

			// The byte holds half-degrees. Example: 101 gives (int)50.5 = 50. Zero keeps the old
			// desired temperature and only marks TUV inactive.
			if (bytes[12] != 0)
				OtConfig.Instance.TuvDesiredTemp = (int)(bytes[12] / 2d);
			OtConfig.Instance.IsTuvActive = bytes[12] != 0;

			// Both limits are half-degree bytes, so 80 gives 40.0. They go into ComProtocolConfig
			// rather than OtConfig.
			ComProtocolConfig.Instance.MinTuvTemp = bytes[13] / 2d;
			ComProtocolConfig.Instance.MaxTuvTemp = bytes[14] / 2d;

			OtConfig.Instance.DesiredUtTempInBoiler = bytes[15];
		};
	}
}
