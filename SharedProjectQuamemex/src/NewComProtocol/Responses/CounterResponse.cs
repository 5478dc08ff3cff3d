/*
 * Turns a 4-byte counter reply into a uint and hands it to the callback the owner passes in; the
 * second type byte is set per instance, so this one class serves each counter it is built for.
 */
using System;
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;

namespace SharedProjectQuamemex.NewComProtocol.Responses
{
    /// <summary>
    /// Reply with one counter: 0xC3 and the counter's second byte (0x43 base, 0x50 program, 0x4B
    /// constants), 4 bytes, big-endian.
    /// </summary>
    public class CounterResponse : ResponseSavingDataSync
    {
        private readonly byte _secondTypeByte;
        private readonly Action<uint> _saveCounter;

        public CounterResponse(byte secondTypeByte, Action<uint> saveCounter)
        {
            _secondTypeByte = secondTypeByte;
            _saveCounter = saveCounter;
        }

        public override byte FirstTypeByte => 0xC3;
        public override byte SecondTypeByte => _secondTypeByte;
        public override uint CorrectResponsePayloadLength => 4;

        public override Action<byte[]> SaveAction => payload =>
        {
            if (VerifyPayload(payload))
            {
                // Big-endian: payload 00 00 01 2C gives 0x12C = 300. A payload that fails
                // VerifyPayload (null or not 4 bytes long) calls nothing.
                _saveCounter((uint)(payload[0] << 24 | payload[1] << 16 | payload[2] << 8 | payload[3]));
            }
        };
    }
}
