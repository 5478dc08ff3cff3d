/*
 * Decodes the E3/AA response, a 32-byte payload with one tenths-flags byte per zone, into each
 * zone and saves all zones. There is no queued-send check, because tenths flags are never sent to
 * the device.
 */
using System;
using System.Threading.Tasks;
using Pt41Mqtt.Data;
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;
using Pt41Mqtt.ExtemsionMethods;
using System.Linq;
using Pt41Mqtt.Domain;

namespace Pt41Mqtt.AppSpecificProtocol.Responses
{
    public class AllZonesTenthsFlagsResponse : ResponseSavingDataAsync
    {
        public override byte FirstTypeByte => 0xE3;
        public override byte SecondTypeByte => 0xAA;
        public override uint CorrectResponsePayloadLength => 32;
        public override Func<byte[], Task> SaveAsyncFunction => SaveAllZonesTenthsFlags;

        private async Task SaveAllZonesTenthsFlags(byte[] payload)
        {
            if (!VerifyPayload(payload))
                return;

            var allZones = Pt41SpecificData.GetInstance().Repositories.ZoneRepository.GetAll().OrderBy(x => x.Id).ToList();
            var index = 0;
            foreach (var zone in allZones)
            {
                // LoadDataFromTenthRespFlags unpacks this zone's byte. Zones are taken in
                // ascending Id order, so the first zone reads payload[0].
                zone.LoadDataFromTenthRespFlags(payload[index++]);
            }

            await Pt41SpecificData.GetInstance().Repositories.ZoneRepository.SaveItemsAsync(allZones);
        }
    }
}
