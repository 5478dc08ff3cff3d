/*
 * Merges the high byte of each zone's operation hours from the 32-byte 227/171 reply into the
 * stored OperationTime, then saves all zones asynchronously. Total hours are split as high*256 +
 * low. Each of the three operation-time replies keeps the parts the others write, so the high, low
 * and minutes replies can arrive in any order.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Pt41Mqtt.Data;
using Pt41Mqtt.Domain;
using SharedProjectQuamemex.NewComProtocol;
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;

namespace Pt41Mqtt.AppSpecificProtocol.Responses.OperationTime
{
    public class AllZonesOperationHoursHighResponse : ResponseSavingDataAsync
    {
        public override byte FirstTypeByte
        {
            get { return 227; }
        }

        public override byte SecondTypeByte
        {
            get { return 171; }
        }

        public override uint CorrectResponsePayloadLength
        {
            get { return 32; }
        }

        public override Func<byte[], Task> SaveAsyncFunction
        {
            get { return SaveHighHours; }
        }

        private async Task SaveHighHours(byte[] payload)
        {
            if (VerifyPayload(payload))
            {
                // Zones in Id order line up with payload bytes, so the i-th zone by Id takes byte
                // i.
                var list = Pt41SpecificData.GetInstance().Repositories.ZoneRepository.GetAll().OrderBy(x => x.Id).ToList();
                var j = 0;
                foreach (var zone in list)
                {
                    // The stored minutes and low-hour byte are recovered so that only the high
                    // part changes.
                    var oldMinutes = (int)zone.OperationTime.TotalMinutes % 60;
                    var oldLowHours = (int)zone.OperationTime.TotalHours % 256;
                    var newHighHours = payload[j++] * 256;
                    // For example, a stored 600 h 15 min has low hours 88 and minutes 15. A high
                    // byte of 3 then gives 768 + 88 = 856 h 15 min.
                    zone.OperationTime = new TimeSpan(newHighHours + oldLowHours, oldMinutes, 0);
                }
                // All zones are saved together, after every OperationTime has been updated.
                await Pt41SpecificData.GetInstance().Repositories.ZoneRepository.SaveItemsAsync(list);
            }
        }
    }
}
