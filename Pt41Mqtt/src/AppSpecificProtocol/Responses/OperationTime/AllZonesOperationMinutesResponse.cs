/*
 * Writes the minutes byte from the 32-byte 227/173 reply into each zone's OperationTime while
 * keeping the whole hours, then saves all zones asynchronously. Together with the high and low
 * hour replies, this rebuilds the full operation time per zone.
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
    public class AllZonesOperationMinutesResponse : ResponseSavingDataAsync
    {
        public override byte FirstTypeByte
        {
            get { return 227; }
        }

        public override byte SecondTypeByte
        {
            get { return 173; }
        }

        public override uint CorrectResponsePayloadLength
        {
            get { return 32; }
        }

        public override Func<byte[], Task> SaveAsyncFunction
        {
            get { return SaveOperationMinutes; }
        }

        private async Task SaveOperationMinutes(byte[] payload)
        {
            if (VerifyPayload(payload))
            {
                // Zones in Id order line up with payload bytes, so the i-th zone by Id takes byte
                // i.
                var list = Pt41SpecificData.GetInstance().Repositories.ZoneRepository.GetAll().OrderBy(x => x.Id).ToList();
                var j = 0;
                foreach (var zone in list)
                {
                    // Whole hours are kept, while the old minutes and any seconds are dropped.
                    var oldHours = (int)zone.OperationTime.TotalHours;
                    var newMinutes = payload[j++];
                    // For example, a stored 522 h 15 min with minutes byte 40 becomes 522 h 40
                    // min.
                    zone.OperationTime = new TimeSpan(oldHours, newMinutes, 0);
                }
                // All zones are saved together after the loop.
                await Pt41SpecificData.GetInstance().Repositories.ZoneRepository.SaveItemsAsync(list);
            }
        }
    }
}
