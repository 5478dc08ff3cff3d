/*
 * Decodes the E3/A9 response, a 32-byte payload holding the integer part of each zone's current
 * temperature. The integer part is joined with the decimal part the zone already holds, and all
 * zones are saved. There is no queued-send check, because the send set has no current-temperature
 * message.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Pt41Mqtt.Data;
using Pt41Mqtt.ExtemsionMethods;
using SharedProjectQuamemex.NewComProtocol;
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;

namespace Pt41Mqtt.AppSpecificProtocol.Responses
{
    public class AllZonesCurrentTempResponse : ResponseSavingDataAsync
    {
        public override byte FirstTypeByte => 0xE3;
        public override byte SecondTypeByte => 0xA9;
        public override uint CorrectResponsePayloadLength => 32;
        public override Func<byte[], Task> SaveAsyncFunction => SaveAllZonesCurrentTemp;

        private async Task SaveAllZonesCurrentTemp(byte[] payload)
        {
            if(!VerifyPayload(payload))
                return;

            var allZones = Pt41SpecificData.GetInstance().Repositories.ZoneRepository.GetAll().OrderBy(x => x.Id).ToList();
            var index = 0;
            foreach (var zone in allZones)
            {
                // Only whole degrees come from this payload. The decimal part is taken from the
                // zone's stored temperature, so the tenths currently stored are kept.
                var decPart = zone.GetCurrentTempDecimalPart();
                var intPart = ComProtocolHelper.GetCurrentTempIntPartFromPayload(payload[index++]);
                zone.CurrentTemperature = ZoneExtensions.GetCurrentTempFromParts(intPart, decPart);
            }

            await Pt41SpecificData.GetInstance().Repositories.ZoneRepository.SaveItemsAsync(allZones);
        }
    }
}
