/*
 * Decodes the E3/A8 response, a 32-byte payload with one flag byte per zone, and writes the
 * unpacked flags into each zone before saving all zones. Verification failure or a queued flags
 * send stops it before any zone is changed.
 */
using System;
using System.Threading.Tasks;
using Pt41Mqtt.AppSpecificProtocol.Messages.SendingData;
using Pt41Mqtt.Data;
using Pt41Mqtt.ExtemsionMethods;
using SharedProjectQuamemex.DataSenders;
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;
using System.Linq;
using Pt41Mqtt.Domain;

namespace Pt41Mqtt.AppSpecificProtocol.Responses
{
    public class AllZonesFlagsResponse : ResponseSavingDataAsync
    {
        public override byte FirstTypeByte => 0xE3;
        public override byte SecondTypeByte => 0xA8;
        public override uint CorrectResponsePayloadLength => 32;
        public override Func<byte[], Task> SaveAsyncFunction => SaveAllZonesFlagsResponse;

        private async Task SaveAllZonesFlagsResponse(byte[] payload)
        {
            if (!VerifyPayload(payload))
                return;

            // While a send of the flags is still queued, the device value is older than the local
            // one; storing it would overwrite the user's pending edit.
            if (MessagesWaitingToBeSendManager.GetInstance().GetIsMessageWaitingByType(typeof(SendAllZonesFlagsMessage)))
                return;

            // Zones are sorted by Id so that byte positions match. The first byte goes to the
            // lowest Id, the second to the next, and so on.
            var dataSource = Pt41SpecificData.GetInstance().Repositories.ZoneRepository.GetAll().OrderBy(x => x.Id).ToList();
            var index = 0;
            foreach (var item in dataSource)
            {
                // LoadDataFromFlagsRespFlags unpacks the single byte into the zone's individual
                // flag properties.
                item.LoadDataFromFlagsRespFlags(payload[index++]);
            }

            await Pt41SpecificData.GetInstance().Repositories.ZoneRepository.SaveItemsAsync(dataSource);
        }
    }
}
