using System.Collections.Generic;
using System.Linq;
using SharedHelpers;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;
using SharedProjectQuamemex.QuamemexModels;

namespace SharedProjectQuamemex.NewComProtocol.Messages
{
    /// <summary>
    /// Writes one program: 0x50 0x50; echoed with reply 0xD0 0x50. Payload: [id], [flags: b0 time
    /// mode, b1 hot-water (TUV) mode], name (ProtocolConstants.ProgramNameLength ASCII bytes,
    /// space-padded), then the 7 days Monday..Sunday, each with its entries in id order, 5 bytes
    /// each: [hours (24 = end of day), minutes, off hours, off minutes, temperature (ComProtocolHelper.GetByteFromTemp)].
    /// Equal only for the same program.
    /// </summary>
    public class SendProgramMessage : MessageSendingData, ICounterChanger, IProgramCounterChanger
    {
        public SendProgramMessage(ProgramModel program)
        {
            Program = program;
        }

        public ProgramModel Program { get; }

        public override byte FirstTypeByte => 0x50;
        public override byte SecondTypeByte => 0x50;

        public bool ShouldChangeCounter => true;

        public bool ShouldChangeProgramCounter => true;

        public override byte[] GetPayload()
        {
            var data = new List<byte> { (byte)Program.Id, (byte)((Program.IsTimeMode ? 1 : 0) | (Program.IsTuvModeSelected ? 2 : 0)) };
            data.AddRange(ArrayHelper.GetBytesFromName(Program.Name, ProtocolConstants.ProgramNameLength));
            foreach (var entry in Program.DayDatas.OrderBy(x => x.Day).SelectMany(x => x.TimeTemperatureEntries.OrderBy(y => y.Id)))
            {
                data.AddRange(new[] { (byte)(int)entry.Time.TotalHours, (byte)entry.Time.Minutes, (byte)(int)entry.TimeOff.TotalHours, (byte)entry.TimeOff.Minutes, ComProtocolHelper.GetByteFromTemp(entry.Temperature) });
            }
            return data.ToArray();
        }

        public override bool Equals(MessageBase other)
        {
            return base.Equals(other) && ((SendProgramMessage)other).Program?.Id == Program?.Id;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode() ^ (Program?.Id ?? 0);
        }
    }
}
