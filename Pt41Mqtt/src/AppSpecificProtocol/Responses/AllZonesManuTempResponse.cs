/*
 * Decodes the E3/A7 response, a 32-byte payload with one manual temperature byte per zone, and
 * saves the values to every zone. Nothing is stored if the payload fails verification or if a
 * manual temperature send is still queued.
 */
using System;
using System.Threading.Tasks;
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;
using Pt41Mqtt.AppSpecificProtocol.Messages.SendingData;
using Pt41Mqtt.Data;
using SharedProjectQuamemex.DataSenders;
using System.Linq;
using SharedProjectQuamemex.NewComProtocol;

namespace Pt41Mqtt.AppSpecificProtocol.Responses
{
    public class AllZonesManuTempResponse : ResponseSavingDataAsync
    {
        public override byte FirstTypeByte => 0xE3;
        public override byte SecondTypeByte => 0xA7;
        public override uint CorrectResponsePayloadLength => 32;
        public override Func<byte[], Task> SaveAsyncFunction => SaveZonesManuTemp;

        private async Task SaveZonesManuTemp(byte[] payload)
        {
            if (!VerifyPayload(payload))
                return;

            // While SendAllZonesManuTempMessage is waiting, the device still holds the old value,
            // so saving it would overwrite the user's unsent edit.
            if (MessagesWaitingToBeSendManager.GetInstance().GetIsMessageWaitingByType(typeof(SendAllZonesManuTempMessage)))
                return;

            // Sorted by Id, so payload[0] goes to the lowest Id, payload[1] to the next, and so
            // on.
            var allZones = Pt41SpecificData.GetInstance().Repositories.ZoneRepository.GetAll().OrderBy(x => x.Id).ToList();
            var index = 0;
            foreach (var zone in allZones)
            {
                zone.ManuTemp = ComProtocolHelper.GetTempFromByte(payload[index++]);
            }
            await Pt41SpecificData.GetInstance().Repositories.ZoneRepository.SaveItemsAsync(allZones);
        }
    }
}
