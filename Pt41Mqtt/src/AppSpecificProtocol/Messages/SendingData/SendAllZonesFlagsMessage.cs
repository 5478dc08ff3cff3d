/*
 * Sends every zone's flags as one 32-byte chainable message with type bytes 99/168. Each zone is
 * packed into a single byte by the GetFlagsByte extension, and the message reports
 * ShouldChangeCounter as true.
 */
using System.Linq;
using Pt41Mqtt.Data;
using Pt41Mqtt.Domain;
using Pt41Mqtt.ExtemsionMethods;
using SharedProjectQuamemex.NewComProtocol;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;

namespace Pt41Mqtt.AppSpecificProtocol.Messages.SendingData
{
    public class SendAllZonesFlagsMessage : MessageSendingData, IMessageAbleToBeChained, ICounterChanger
    {
        public override byte FirstTypeByte
        {
            get { return 99; }
        }

        public override byte SecondTypeByte
        {
            get { return 168; }
        }

        public int ExpectedResponsePayloadLength
        {
            get { return 32; }
        }

        public override byte[] GetPayload()
        {
            // The table has a fixed size of 32 bytes, and any slot past the last zone stays 0.
            var payload = new byte[32];
            // Zones are taken in Id order, so slot i holds the flags of the i-th zone by Id, the
            // same layout the reading side uses.
            var list = Pt41SpecificData.GetInstance().Repositories.ZoneRepository.GetAll().OrderBy(x => x.Id);
            int i = 0;
            foreach (var zone in list)
            {
                payload[i++] = zone.GetFlagsByte();
            }
            return payload;
        }

        public bool ShouldChangeCounter
        {
            get { return true; }
        }
    }
}
