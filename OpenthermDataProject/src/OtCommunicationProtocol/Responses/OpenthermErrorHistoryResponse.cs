/*
 * Converts an error-history payload of 6-byte records into OpenThermError entries and hands the
 * whole list to OtData at once. Each record is day, zero-based month, years since 2000, hour,
 * minute and error code.
 */
using System;
using System.Collections.Generic;
using OpenthermDataProject.Models;
using SharedHelpers;
using SharedProjectQuamemex.NewComProtocol;
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;

namespace OpenthermDataProject.OtCommunicationProtocol.Responses
{
	public class OpenthermErrorHistoryResponse : ResponsesWithDynamicResponseLength, ISavingDataSync
	{
		public override byte FirstTypeByte => 128;
		public override byte SecondTypeByte => 44;

		public Action<byte[]> SaveAction => new Action<byte[]>(Save);

		private void Save(byte[] payload)
		{
			// A null or empty payload, or a length that is not a multiple of 6, is ignored, and
			// OtData keeps its previous list.
			if (payload == null || payload.Length == 0 || payload.Length % 6 != 0)
				return;

			var list = new List<OpenThermError>();

			for (int i = 0; i < payload.Length / 6; i++)
			{
				var te = new OpenThermError();
				list.Add(te);

				var subArr = ArrayHelper.GetSubArray(payload, i * 6, 6);

				// Example: record 15, 2, 21, 8, 30, 7 gives 15 March 2021 08:30 with error 7.
				// Out-of-range fields make the DateTime constructor throw
				// ArgumentOutOfRangeException.
				te.Date = new DateTime(2000 + subArr[2], subArr[1]+1, subArr[0], subArr[3], subArr[4], 0);
				te.ErrorNumber = subArr[5];
			}

			OtData.GetInstance().SetOpenThermErrors(list);
		}
	}
}
