/*
 * Builds the factory-reset request from two flags fixed at construction. GetPayload turns each
 * flag into 1 or 0, and the message reports through ICounterChanger that it changes the counter.
 */
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;

namespace SharedProjectQuamemex.NewComProtocol.Messages
{
    /// <summary>
    /// Resets the device to factory settings: 0x46 0x52, payload [keep network settings 1/0, keep
    /// programs 1/0]; answered with OkResponse.
    /// </summary>
    public class FactoryResetMessage : MessageSendingData, ICounterChanger
    {
        private readonly bool _shouldKeepNetworkSettings;
        private readonly bool _shouldKeepPrograms;

        public FactoryResetMessage(bool shouldKeepNetworkSettings, bool shouldKeepPrograms)
        {
            _shouldKeepNetworkSettings = shouldKeepNetworkSettings;
            _shouldKeepPrograms = shouldKeepPrograms;
        }

        public override byte FirstTypeByte => 0x46;
        public override byte SecondTypeByte => 0x52;

        public override byte[] GetPayload()
        {
            // Byte order follows the constructor: the network flag comes first, then the programs
            // flag. For example, (true, false) gives the payload [1, 0].
            return new byte[] { (byte)(_shouldKeepNetworkSettings ? 1 : 0), (byte)(_shouldKeepPrograms ? 1 : 0) };
        }

        public bool ShouldChangeCounter => true;
    }
}
