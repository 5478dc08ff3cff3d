using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using OpenthermDataProject;
using Pt32WifiMqtt.AppSpecificProtocol;
using Pt32WifiMqtt.AppSpecificProtocol.Messages;
using Pt32WifiMqtt.AppSpecificProtocol.Responses.ThermSettings;
using SharedProjectQuamemex.CustomTypes;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.Helpers.ComProtocolHelpers;
using SharedProjectQuamemex.NewComProtocol;
using SharedProjectQuamemex.NewComProtocol.CallbacksServices;
using SharedProjectQuamemex.NewComProtocol.Messages;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;
using SharedProjectQuamemex.QuamemexModels;
using SharedProjectQuamemex.Repositories;
using SharedProjectQuamemex.RepositoriesAsync;
using SharedProjectQuamemex.WiFiEtherConfiguration.Data;
using SharedProjectQuamemex.WifiEtherNewProtocolStd;
using SharedProjectQuamemex.WifiEtherNewProtocolStd.Responses;
using WebModels.Enums;
using Xunit;

namespace UnitTests
{
    /// <summary>
    /// The protocol rules the PT32 jobs rest on, in this process without an App: frames, reply
    /// lookup, reply matching with its retries, multi-message packing and splitting, counters and
    /// the temperature encodings. (Singletons that keep Application.Current are left alone.)
    /// </summary>
    public class ProtocolRulesTests
    {
        private class Write : MessageSendingData, IMessageAbleToBeChained
        {
            private readonly byte[] _payload;
            public Write(byte t2, params byte[] payload) { SecondTypeByte = t2; _payload = payload; }
            public override byte FirstTypeByte => 0x4C;
            public override byte SecondTypeByte { get; }
            public int ExpectedResponsePayloadLength => _payload.Length;
            public override byte[] GetPayload() => _payload;
            public override bool Equals(MessageBase other) => ReferenceEquals(this, other);
            /// <summary>
            /// Hashing by the second type byte agrees with reference equality: equal objects share
            /// a hash, while distinct writes may collide.
            /// </summary>
            public override int GetHashCode() => SecondTypeByte;
        }

        private class Reply : ResponseBase
        {
            public Reply(byte t1, byte t2, params byte[] payload) { FirstTypeByte = t1; SecondTypeByte = t2; Payload = payload; }
            public override byte FirstTypeByte { get; }
            public override byte SecondTypeByte { get; }
            public override uint CorrectResponsePayloadLength => (uint)Payload.Length;
        }

        /// <summary>
        /// Container over the three real reply tables (OpenTherm, the Wi-Fi/Ethernet module and
        /// PT32 Wi-Fi); the limits are passed through as given, null by default.
        /// </summary>
        private class Container : MessagesContainerBase
        {
            public Container(AppSpecificDataBase limits = null)
                : base(new List<PossibleResponsesBase> { new OtPossibleResponses(), new WifiEtherPossibleResponses(), new Pt32WifiPossibleResponses() }, null, limits)
            {
            }
        }

        /// <summary>Only the multi-message limits of an app.</summary>
        private class Limits : AppSpecificDataBase
        {
            /// <summary>
            /// A multi-message may carry at most 200 bytes of request payload and expect at most
            /// 100 bytes of replies; the packing test below depends on the 100.
            /// </summary>
            public override int MaxMultimessageMessagePayloadLength => 200;
            public override int MaxMultimessageResponsePayloadLength => 100;
            public override MessageBase MessageToBeSendAfterHolidayChanged => null;
            public override Dictionary<Type, Action<MessageBase>> CounterChangerTypesAndResetActions => null;
            public override bool IsUsingMessagesIdentification => false;
            public override bool IsEthernetPossible => false;
            public override Func<Task> FuncToDoIfFromDevice => null;
            public override List<MessageBase> MessagesToBeSendAfterAllOtherLoadedFromDevice => null;
            public override MessagesContainerBase MessagesContainer { get; set; }
            public override AppPropertyChangedNotGenericBase AppPropertyChangedHandlerNotGen { get; set; }
            public override AppWidthDataBaseNotGeneric AppWidthDataNotGen => null;
            public override AppDataObjectBase AppDataObject { get; set; }
            public override List<DeviceType> DeviceTypesInTheApp => null;
            public override AppType AppType => AppType.WifiDevicesWithoutThermometer;
            public override DayDataModel SelectedDayData => null;
            public override ConfigRepositoryBase<ComProtocolConfig> ComProtocolConfigRepository => null;
            public override ConfigRepositoryBase<SharedConfig> SharedConfigRepository => null;
            public override ConfigRepositoryBase<WifiEtherConfig> WifiEtherConfigRepository => null;
            public override DeviceDataInDbRepository UsedDevicesRepositoryBase => null;
            public override TimeTempRepositoryAsync TimeTempRepo => null;
            public override IProgramRepository ProgramRepository => null;
            public override Task Init() => Task.CompletedTask;
            public override List<MessageBase> GetMessagesToBeSendBeforeDisconnect() => null;
        }

        /// <summary>
        /// Builds a frame of two type bytes, the length's ninth bit in bit 0 of byte 2, its low
        /// eight bits in byte 3, then payload bytes 1, 2, 3 and so on; length 9 gives 80 02 00 09
        /// 01 … 09, and length 300 gives byte 2 = 1 and byte 3 = 44.
        /// </summary>
        private static byte[] Frame(byte t1, byte t2, int length) =>
            new byte[] { t1, t2, (byte)(length >> 8 & 1), (byte)length }.Concat(Enumerable.Range(1, length).Select(x => (byte)x)).ToArray();

        [Fact]
        public void FramesCarryTheTypeANineBitLengthAndThePayload()
        {
            // The password is padded with spaces (0x20) to six bytes, so byte 3 holds length 6.
            Assert.Equal(new byte[] { 0x53, 0x50, 0, 6, 0x31, 0x32, 0x33, 0x34, 0x20, 0x20 }, new SendSixCharsServicePasswordMessage("1234").GetDataWithoutIdentification());
            // A request without payload is only its type and a zero length; no identification
            // bytes are added here.
            Assert.Equal(new byte[] { 0x80, 0x02, 0, 0 }, new GetThermSettingsMessage().GetDataToBeSendWithIdentificationIfActivated());
            // 70 inner writes of 5 bytes: 350 bytes, bit 0 of byte 2 holds the ninth bit.
            var multi = new Multimessage(Enumerable.Range(0, 70).Select(i => (IMessageAbleToBeChained)new Write((byte)i, 7)).ToList());
            byte[] frame = multi.GetDataWithoutIdentification();
            // 350 = 256 + 94, so byte 2 is 1 and byte 3 is 94, after the multi-message type CD 4D.
            Assert.Equal(new byte[] { 0xCD, 0x4D, 1, 350 - 256 }, frame.Take(4).ToArray());
            // 4 header bytes plus 70 inner frames of 5 bytes each.
            Assert.Equal(354, frame.Length);
            // The payload starts after the 4 header bytes and inner frame i starts at 5·i, so
            // offset 15 is the fourth write: 4C, second byte 3, length 0 1, payload 7.
            Assert.Equal(new byte[] { 0x4C, 3, 0, 1, 7 }, MessagesParser.GetPayloadFromReceivedData(frame).Skip(15).Take(5).ToArray());
        }

        [Fact]
        public void RepliesAreFoundByTypeAndLengthThenAnyLengthThenDynamicLength()
        {
            var container = new Container();

            // Status 80 02 is registered under the lengths 8, 9 and 10, and each length yields its
            // own reply type.
            Assert.IsType<ThermStatusResponse>(ComProtocolHelper.GetResponseFromData(Frame(0x80, 0x02, 8), container));
            Assert.IsType<ThermStatusResponseOpt>(ComProtocolHelper.GetResponseFromData(Frame(0x80, 0x02, 9), container));
            Assert.IsType<ThermStatusResponseLengthTenResponse>(ComProtocolHelper.GetResponseFromData(Frame(0x80, 0x02, 10), container));
            // A scan is registered with length 0: any length, the whole rest of the frame kept.
            ResponseBase scan = ComProtocolHelper.GetResponseFromData(Frame(0xB7, 0x18, 78), container);
            Assert.IsType<FindNetWorksSamsungRespone>(scan);
            Assert.Equal(78, scan.Payload.Length);
            // B7 16 with 23 bytes maps to the current-configuration reply.
            Assert.IsType<GetCurrentDeviceConfigResponse>(ComProtocolHelper.GetResponseFromData(Frame(0xB7, 0x16, 23), container));
            // Length 7 matches no registration for 80 02, so the lookup returns null instead of a
            // near type.
            Assert.Null(ComProtocolHelper.GetResponseFromData(Frame(0x80, 0x02, 7), container));
            // Two bytes carry no length bytes, and this too yields null.
            Assert.Null(ComProtocolHelper.GetResponseFromData(new byte[] { 0x80, 0x02 }, container));
        }

        [Fact]
        public void RepliesMatchTheirRequestAndAWrongEchoOrNoReplyIsRetriedThenAnError()
        {
            var status = new GetThermSettingsMessage();
            var statusOt = new GetThermSettingsMessageOtp();
            var pin = new Write(0x00, 1, 2, 3, 4);
            CallbackData done = null;
            var items = new[] { status, statusOt, (MessageBase)pin }.Select(x => new MessagesResponseDataItem { Message = x }).ToList();
            // The batch holds three requests; done captures the CallbackData that RaiseCallback
            // passes on.
            var batch = new MessagesResponsesCallbackData(items, x => done = x);

            // t1 | 0x80, same t2; of two requests of one type the one expecting that length.
            Assert.Same(statusOt, batch.GetMessageResponseItem(new Reply(0x80, 0x02, new byte[9]), true, false).Message);
            // The same type with 10 bytes goes to the plain status request, and 9 bytes went to
            // the OT variant.
            Assert.Same(status, batch.GetMessageResponseItem(new Reply(0x80, 0x02, new byte[10]), true, false).Message);
            // 0x4C | 0x80 = 0xCC with the same second byte 00, so this echo belongs to pin.
            Assert.Same(pin, batch.GetMessageResponseItem(new Reply(0xCC, 0x00, 1, 2, 3, 4), true, false).Message);
            // CC 01 points to second type byte 01, which no request in the batch has, so no item
            // is returned.
            Assert.Null(batch.GetMessageResponseItem(new Reply(0xCC, 0x01, 1), true, false));
            // A reply naming its request in the payload (an OK of a multi-message).
            Assert.Same(pin, batch.GetMessageResponseItem(new Reply(0x38, 0x00, 0x4C, 0x00), false, true).Message);

            // A write echoed with other bytes of its length is sent again (up to 3 times, an error
            // after 2 wrong data replies); the same bytes are taken.
            Assert.True(new Reply(0xCC, 0x00, 1, 2, 3, 5).ShouldTryAgainBecauseOfPayload(pin));
            // An echo with the identical bytes is accepted without a resend.
            Assert.False(new Reply(0xCC, 0x00, 1, 2, 3, 4).ShouldTryAgainBecauseOfPayload(pin));
            // For the status request a 10-byte reply asks for no retry.
            Assert.False(new Reply(0x80, 0x02, new byte[10]).ShouldTryAgainBecauseOfPayload(status));

            batch.ProcessResponse(items[0], new Reply(0x80, 0x02, new byte[10]), false);
            batch.ProcessResponse(items[1], new Reply(0x80, 0x02, new byte[9]), false);
            // Two of the three requests are answered; pin has neither a reply nor used-up retries,
            // so the batch is not done.
            Assert.False(batch.GetIsDoneCorrectly());
            // No reply after two resends: done, with an error for the whole batch.
            items[2].RetriesCountBecauseOfNoResponse = 1;
            // After one no-reply retry pin still counts as waiting.
            Assert.Single(batch.GetMessagesWithoutResponse());
            items[2].RetriesCountBecauseOfNoResponse = 2;
            // At two retries pin is given up, so no item waits any longer.
            Assert.Empty(batch.GetMessagesWithoutResponse());
            // Done here means finished, not free of errors.
            Assert.True(batch.GetIsDoneCorrectly());
            batch.RaiseCallback();
            Assert.True(done.IsError);
            // The batch error comes from pin alone; the answered items keep IsError false.
            Assert.False(done.MsgRspDataItems[0].IsError);
            Assert.True(done.MsgRspDataItems[2].IsError);
        }

        [Fact]
        public async Task ASendIsStampedWhileRepliesOnAnotherThreadEndTheirBatches()
        {
            // A manager of its own, not the singleton that an App would keep.
            var manager = (MessagesResponsesManager)Activator.CreateInstance(typeof(MessagesResponsesManager), true);
            var sent = new Write(0x01, 1);
            // Both loops run for about one second of wall-clock time.
            var stop = DateTime.Now.AddSeconds(1);
            // The copy's sends are stamped on the sending thread while replies come in and new
            // batches are added on others.
            Task stamping = Task.Run(() => { while (DateTime.Now < stop) manager.SendingMessageToDevice(sent); });
            while (DateTime.Now < stop)
            {
                var write = new Write(0x00, 1, 2, 3, 4);
                // With a null callback only the manager's bookkeeping is exercised.
                manager.AddMessagesWithCallback(new List<MessageBase> { write }, null);
                // The echo CC 00 1 2 3 4 matches the write just added (4C 00), ending its batch
                // while the other task keeps stamping sends.
                await manager.ResponseReceived(new Reply(0xCC, 0x00, 1, 2, 3, 4), true, false, false);
            }
            // Awaiting the task brings up any exception thrown on that thread; the test passes
            // when neither loop throws.
            await stamping;
        }

        [Fact]
        public void ChainableRequestsArePackedFirstFitWithinTheLimitsAndRepliesSplit()
        {
            // The config singleton is filled only when empty and stays set for later tests.
            WifiEtherConfig.Instance ??= new WifiEtherConfig();
            var container = new Container(new Limits());
            // Replies of 4 + 20 bytes: four fit in 100 bytes, the fifth starts a second frame; an
            // unchainable request goes alone after them.
            var writes = Enumerable.Range(0, 5).Select(i => (MessageBase)new Write((byte)i, new byte[20])).ToList();
            var alone = new SendSixCharsServicePasswordMessage("1234");
            List<MessageBase> sent = container.GetListOfMessagesWithMultimessages(writes.Concat(new[] { alone }).ToList());

            // Expected result: four writes (4 × 24 = 96 reply bytes), then the fifth alone (96 +
            // 24 = 120 would exceed 100), then the password request unpacked.
            Assert.Equal(3, sent.Count);
            Assert.Equal(4, ((Multimessage)sent[0]).InnerMessages.Count);
            Assert.Same(writes[4], ((Multimessage)sent[1]).InnerMessages.Single());
            Assert.Same(alone, sent[2]);
            // A 97-byte write expects 97 + 4 = 101 reply bytes, over the 100 limit even in an
            // empty multi-message.
            Assert.False(new Multimessage(new List<IMessageAbleToBeChained>()).CanAddMessage(new Write(9, new byte[97]), new Limits()));

            // The multi reply is a run of inner frames, each length in its byte 3.
            byte[] payload = Frame(0xCC, 0x00, 4).Concat(Frame(0x80, 0x02, 9)).Concat(new byte[] { 0x38 }).ToArray();
            // The inner lengths are read from byte 3, here 4 and 9, so 8 + 13 bytes are taken; the
            // single trailing 0x38 is too short for a frame and is not returned.
            List<byte[]> inner = MessagesParser.GetInnerResponsesPayloadsFomMultimessagePayload(payload);
            Assert.Equal(2, inner.Count);
            Assert.Equal(Frame(0x80, 0x02, 9), inner[1]);
        }

        [Fact]
        public void CountersAndTemperaturesAreReadAsTheDeviceWritesThem()
        {
            Assert.True(CounterHelper.AreCountersTheSame(7, 7));
            Assert.False(CounterHelper.AreCountersTheSame(7, 8));
            // Equal counters match except zero: 0 and 0 count as different.
            Assert.False(CounterHelper.AreCountersTheSame(0, 0));

            // Half degrees.
            Assert.Equal(43, ComProtocolHelper.GetByteFromTemp(21.5));
            // 43 / 2 = 21.5, the inverse of 21.5 × 2 = 43.
            Assert.Equal(21.5, ComProtocolHelper.GetTempFromByte(43));
            // A negative temperature gives 0.
            Assert.Equal(0, ComProtocolHelper.GetByteFromTemp(-3));
            // Correction: tenths over 100.
            Assert.Equal(87, ComProtocolHelper.GetByteFromTempCorrection(-1.3));
            Assert.Equal(-1.3, ((byte)87).GetCorrectionTempFromByte(), 3);
            // The measured temperature: whole degrees with the sign in bit 7, tenths in bits 0-3.
            Assert.Equal(-5, ComProtocolHelper.GetCurrentTempIntPartFromPayload(0x85));
            Assert.Equal(19, ComProtocolHelper.GetCurrentTempIntPartFromPayload(19));
            // Bits 0-3 of 0x85 are 5, read as 0.5 degrees.
            Assert.Equal(0.5, ComProtocolHelper.GetTenthsFromByte(0x85), 3);
        }
    }
}
