using System;
using System.Linq;
using System.Threading.Tasks;
using SharedHelpers;
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;
using SharedProjectQuamemex.QuamemexModels;
using SharedProjectQuamemex.RepositoriesAsync;

namespace SharedProjectQuamemex.NewComProtocol.Responses
{
    /// <summary>
    /// One program from the device: 0xD0 0x50, payload in the layout of SendProgramMessage.
    /// </summary>
    public class GetProgramResponse : ResponsesWithDynamicResponseLength
    {
        private const int HeaderLength = 2 + ProtocolConstants.ProgramNameLength;
        private const int EntryLength = 5;

        public override byte FirstTypeByte => 0xD0;
        public override byte SecondTypeByte => 0x50;

        /// <summary>
        /// Writes the received program into the stored one of the same id: flags and name first
        /// (a mode change resets the entries), then the entries in time order, and saves it. An
        /// unknown id or a malformed payload changes nothing.
        /// </summary>
        public async Task SaveDataFromProgramResponseAsync(byte[] payload, Func<ProgramModel, Task> saveProgramFunc, Func<int, ProgramModel> getProgramById, TimeTempRepositoryAsync timeTempRepo)
        {
            if (payload == null || payload.Length < HeaderLength)
            {
                return;
            }
            ProgramModel program = getProgramById(payload[0]);
            if (program == null)
            {
                return;
            }
            var entries = program.DayDatas.OrderBy(x => x.Day).SelectMany(x => x.TimeTemperatureEntries.OrderBy(y => y.Id)).ToList();
            if (payload.Length != HeaderLength + entries.Count * EntryLength)
            {
                return;
            }
            program.IsTimeMode = (payload[1] & 1) != 0;
            program.IsTuvModeSelected = (payload[1] & 2) != 0;
            program.Name = ArrayHelper.GetNameFromBytes(ArrayHelper.GetSubArray(payload, 2, ProtocolConstants.ProgramNameLength), ProtocolConstants.ProgramNameLength);
            for (int i = 0; i < entries.Count; i++)
            {
                int index = HeaderLength + i * EntryLength;
                entries[i].Time = new TimeSpan(payload[index], payload[index + 1], 0);
                entries[i].TimeOff = new TimeSpan(payload[index + 2], payload[index + 3], 0);
                entries[i].Temperature = ComProtocolHelper.GetTempFromByte(payload[index + 4]);
            }
            await saveProgramFunc(program);
            await timeTempRepo.SaveItemsAsync(entries);
        }
    }
}
