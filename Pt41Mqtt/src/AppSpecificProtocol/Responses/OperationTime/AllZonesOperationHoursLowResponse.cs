/*
 * Merges the low byte of each zone's operation hours from the 32-byte 227/172 reply into
 * OperationTime, then saves all zones asynchronously. The stored high part and minutes are kept,
 * so this reply and the high-byte reply can arrive in either order.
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
    public class AllZonesOperationHoursLowResponse : ResponseSavingDataAsync
    {
        public override byte FirstTypeByte
        {
            get { return 227; }
        }

        public override byte SecondTypeByte
        {
            get { return 172; }
        }

        public override uint CorrectResponsePayloadLength
        {
            get { return 32; }
        }

        public override Func<byte[], Task> SaveAsyncFunction
        {
            get { return SaveLowHours; }
        }

        private async Task SaveLowHours(byte[] payload)
        {
            if (VerifyPayload(payload))
            {
                // Zones in Id order line up with payload bytes, so the i-th zone by Id takes byte
                // i.
                var list = Pt41SpecificData.GetInstance().Repositories.ZoneRepository.GetAll().OrderBy(x => x.Id).ToList();
                var j = 0;
                foreach (var zone in list)
                {
                    var oldMinutes = (int)zone.OperationTime.TotalMinutes % 60;
                    // Integer division by 256 isolates the high part already stored.
                    var oldHighHours = (int)zone.OperationTime.TotalHours / 256;
                    var newLowHours = payload[j++];
                    // For example, a stored 600 h 15 min has high part 2. A low byte of 10 then
                    // gives 2*256 + 10 = 522 h 15 min.
                    zone.OperationTime = new TimeSpan(oldHighHours*256 + newLowHours, oldMinutes, 0);
                }
                // All zones are saved together once the loop has finished.
                await Pt41SpecificData.GetInstance().Repositories.ZoneRepository.SaveItemsAsync(list);
            }
        }
    }
}
