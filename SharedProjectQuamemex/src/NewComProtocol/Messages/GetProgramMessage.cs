using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;
using SharedProjectQuamemex.QuamemexModels;

namespace SharedProjectQuamemex.NewComProtocol.Messages
{
    /// <summary>
    /// Reads one program: 0xD0 0x50, payload [program id]; reply 0xD0 0x50 with the program
    /// layout of SendProgramMessage (GetProgramResponse). Equal only for the same program.
    /// </summary>
    public class GetProgramMessage : MessageGettingData
    {
        public GetProgramMessage(ProgramModel program)
        {
            Program = program;
        }

        public ProgramModel Program { get; }

        public override byte FirstTypeByte => 0xD0;
        public override byte SecondTypeByte => 0x50;

        protected override byte[] GetPayloadBytes()
        {
            return new byte[] { (byte)Program.Id };
        }

        public override bool Equals(MessageBase other)
        {
            return base.Equals(other) && ((GetProgramMessage)other).Program?.Id == Program?.Id;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode() ^ (Program?.Id ?? 0);
        }
    }
}
