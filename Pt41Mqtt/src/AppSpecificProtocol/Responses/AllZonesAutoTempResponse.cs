/*
 * Decodes the E3/A6 response, a 32-byte payload with one auto temperature byte per zone, and saves
 * the values to every zone in the repository. Nothing is stored if the payload fails verification
 * or if a send of auto temperatures is still queued.
 */
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;
using System;
using System.Threading.Tasks;
using Pt41Mqtt.AppSpecificProtocol.Messages.SendingData;
using Pt41Mqtt.Data;
using SharedProjectQuamemex.DataSenders;
using SharedProjectQuamemex.NewComProtocol;
using System.Linq;

namespace Pt41Mqtt.AppSpecificProtocol.Responses
{
    public class AllZonesAutoTempResponse : ResponseSavingDataAsync
    {
        public override byte FirstTypeByte => 0xE3;
        public override byte SecondTypeByte => 0xA6;
        public override uint CorrectResponsePayloadLength => 32;

        public override Func<byte[], Task> SaveAsyncFunction => SaveAllZonesAutoTemp;

        private async Task SaveAllZonesAutoTemp(byte[] payload)
        {
            if (!VerifyPayload(payload))
                return;

            // A queued SendAllZonesAutoTempMessage means the local value is newer than the
            // device's, so the device value is discarded and the pending change is kept.
            if (MessagesWaitingToBeSendManager.GetInstance().GetIsMessageWaitingByType(typeof(SendAllZonesAutoTempMessage)))
                return;

            // Byte i belongs to the i-th zone in ascending Id order; with Ids starting at 1, zone
            // 1 reads payload[0] and zone 2 reads payload[1].
            var allZones = Pt41SpecificData.GetInstance().Repositories.ZoneRepository.GetAll().OrderBy(x => x.Id).ToList();
            var index = 0;
            foreach (var zone in allZones)
            {
                zone.AutoTemp = ComProtocolHelper.GetTempFromByte(payload[index++]);
            }
            await Pt41SpecificData.GetInstance().Repositories.ZoneRepository.SaveItemsAsync(allZones);
        }
    }
}
