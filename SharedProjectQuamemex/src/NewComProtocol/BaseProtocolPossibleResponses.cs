/*
 * Supplies the reply factories and message sets for the part of the protocol every device shares.
 * Fixed-length replies and dynamic-length replies are registered in two separate dictionaries.
 * Each dictionary entry builds a fresh reply. Constant replies decode their byte and write it into
 * the ComProtocolConfig singleton, and counter replies hand their value to the app's database
 * object. Program reads and writes are built from whatever list the injected function returns at
 * call time, and the base counter message opens a session.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SharedProjectQuamemex.CustomTypes;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.NewComProtocol.Messages;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;
using SharedProjectQuamemex.NewComProtocol.Responses;
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;
using SharedProjectQuamemex.NewComProtocol.Responses.ConstantResponses;
using SharedProjectQuamemex.Pages;
using SharedProjectQuamemex.QuamemexModels;
using Xamarin.Forms;

namespace SharedProjectQuamemex.NewComProtocol
{
    /// <summary>
    /// The part of the protocol every device speaks: counters, programs, status replies,
    /// multimessages and the shared constants. The programs to read and write come from the
    /// function, so the current list is used each time.
    /// </summary>
    public class BaseProtocolPossibleResponses : PossibleResponsesBase
    {
        /// <summary>
        /// Called on every message-set build, so programs added or removed later are included; it
        /// must not return null, because Select is applied to its result.
        /// </summary>
        private readonly Func<List<ProgramModel>> _getPrograms;

        public BaseProtocolPossibleResponses(Func<List<ProgramModel>> getPrograms)
        {
            _getPrograms = getPrograms;
        }

        /// <summary>
        /// Hard cast: an Application.Current that is not an AppBase throws InvalidCastException.
        /// </summary>
        private static AppBase CurrentApp => (AppBase)Application.Current;

        private static ComProtocolConfig Config => ComProtocolConfig.Instance;

        public override Dictionary<uint, Func<ResponseBase>> GetPossibleResponsesWithLength()
        {
            var d = new Dictionary<uint, Func<ResponseBase>>();
            // The three counters differ only in the byte passed and the database property that
            // receives the value.
            AddToDict(d, () => new CounterResponse(0x43, x => CurrentApp.AppWidthDataBaseNotGeneric.BaseCounterTmpLoadedFromDevice = x));
            AddToDict(d, () => new CounterResponse(0x50, x => CurrentApp.AppWidthDataBaseNotGeneric.ProgramCounterTmpLoadedFromDevice = x));
            AddToDict(d, () => new CounterResponse(0x4B, x => CurrentApp.AppWidthDataBaseNotGeneric.ConstantsCounterTmpLoadedFromDevice = x));
            AddToDict(d, () => new OkResponse());
            AddToDict(d, () => new NotOkResponse());
            AddToDict(d, () => new HardwareIdResponse());
            AddToDict(d, () => new UtClockManageResponse());
            AddToDict(d, () => new UniqueNumberMqttPasswordResponse());
            AddToDict(d, () => new LanguageResponse());
            AddToDict(d, () => new KeyboardLockPinResponse());
            // For these flags, 1 means true and any other byte means false.
            AddToDict(d, () => new ConstantValueResponse(0xCC, 0x4B, x => Config.IsKeyboardLocked = x == 1));
            AddToDict(d, () => new ConstantValueResponse(0xC5, 0x4F, x => Config.IsEvenOddModeSelected = x == 1));
            AddToDict(d, () => new ConstantValueResponse(0xC1, 0x53, x => Config.IsAutoSummerTimeChageActive = x == 1));
            // Inverted flag: only 0 means normal mode, so any nonzero byte reads as summer mode.
            AddToDict(d, () => new ConstantValueResponse(0xD3, 0x4D, x => Config.IsNormalNotSummerMode = x == 0));
            AddToDict(d, () => new ConstantValueResponse(0xC5, 0x53, x => Config.IsEarlyStartSelected = x == 1));
            // Half degrees: byte 45 gives 22.5.
            AddToDict(d, () => new ConstantValueResponse(0xCD, 0x58, x => Config.TempRangeMax = ComProtocolHelper.GetTempFromByte(x)));
            AddToDict(d, () => new ConstantValueResponse(0xCD, 0x4E, x => Config.TempRangeMin = ComProtocolHelper.GetTempFromByte(x)));
            // Tenths: byte 15 gives 1.5.
            AddToDict(d, () => new ConstantValueResponse(0xC8, 0x54, x => Config.HysteresisTemperature = x / 10.0));
            AddToDict(d, () => new ConstantValueResponse(0xC8, 0x4D, x => Config.MinMinutesNumberHysteresis = x));
            AddToDict(d, () => new ConstantValueResponse(0xD0, 0x4D, x => Config.MinMinutesNumberPi = x));
            AddToDict(d, () => new ConstantValueResponse(0xD0, 0x42, x => Config.PiBandwidth = x / 10.0));
            AddToDict(d, () => new ConstantValueResponse(0xD0, 0x49, x => Config.PiIntervalLength = x));
            // The maintenance date is assembled from three replies, each changing one part. A
            // month outside 1..12 is ignored. The day is clamped to the new month, so 31 Jan with
            // month 2 in 2023 becomes 28 Feb.
            AddToDict(d, () => new ConstantValueResponse(0xC4, 0x4D, x =>
            {
                if (x >= 1 && x <= 12)
                {
                    var date = Config.MaintenanceDate;
                    Config.MaintenanceDate = new DateTime(date.Year, x, Math.Min(date.Day, DateTime.DaysInMonth(date.Year, x)));
                }
            }));
            // A day beyond the stored month's length is dropped: 31 while April is stored is
            // ignored. If the day reply is handled before the month reply, a valid day can be
            // lost.
            AddToDict(d, () => new ConstantValueResponse(0xC4, 0x44, x =>
            {
                var date = Config.MaintenanceDate;
                if (x >= 1 && x <= DateTime.DaysInMonth(date.Year, date.Month))
                {
                    Config.MaintenanceDate = new DateTime(date.Year, date.Month, x);
                }
            }));
            // Year is 2000 plus the byte, with no range check. The day is clamped, so 29 Feb 2024
            // with byte 23 becomes 28 Feb 2023.
            AddToDict(d, () => new ConstantValueResponse(0xC4, 0x59, x =>
            {
                var date = Config.MaintenanceDate;
                Config.MaintenanceDate = new DateTime(2000 + x, date.Month, Math.Min(date.Day, DateTime.DaysInMonth(2000 + x, date.Month)));
            }));
            return d;
        }

        /// <summary>
        /// Program and multimessage replies vary in length, so they are looked up by type bytes
        /// alone.
        /// </summary>
        public override Dictionary<ushort, Func<ResponsesWithDynamicResponseLength>> GetPossibleResponsesWithDynamicLength()
        {
            var d = new Dictionary<ushort, Func<ResponsesWithDynamicResponseLength>>();
            AddToDict(d, () => new GetProgramResponse());
            AddToDict(d, () => new MultiResponse());
            return d;
        }

        public override HashSet<MessageBase> GetAllDataFromDeviceMessages()
        {
            // One read per current program; messages that are equal under their equality collapse
            // into one entry of the set.
            return new HashSet<MessageBase>(_getPrograms().Select(x => (MessageBase)new GetProgramMessage(x)));
        }

        /// <summary>
        /// The base counter tells whether the device and the app still hold the same data.
        /// </summary>
        public override HashSet<MessageBase> GetInitialMessages()
        {
            return new HashSet<MessageBase> { CounterHelper.GetBaseCounterMessage() };
        }

        public override HashSet<MessageBase> SendAllDataToDeviceMessages()
        {
            return new HashSet<MessageBase>(_getPrograms().Select(x => (MessageBase)new SendProgramMessage(x)));
        }

        /// <summary>
        /// An empty set: nothing beyond the counter check is sent when the counters match.
        /// </summary>
        public override HashSet<MessageBase> GetMessagesToBeSendIfCounterIsTheSame()
        {
            return new HashSet<MessageBase>();
        }
    }
}
