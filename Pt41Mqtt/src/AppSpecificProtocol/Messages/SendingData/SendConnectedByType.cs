/*
 * Builds the one-byte message with type bytes 99/156 that reports the app's connection state to
 * the controller. It can also ask the controller to reset operation hours, and that choice is
 * fixed when the message is constructed.
 */
using Pt41Mqtt.Domain;
using SharedHelpers;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.NewComProtocol;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;

namespace Pt41Mqtt.AppSpecificProtocol.Messages.SendingData
{
    public class SendConnectedByType : MessageSendingData, IMessageAbleToBeChained
    {
        public SendConnectedByType(bool shouldResetOperationHours)
        {
            _shouldResetOperationHours = shouldResetOperationHours;
        }

        public override byte FirstTypeByte
        {
            get { return 99; }
        }

        public override byte SecondTypeByte
        {
            get { return 156; }
        }

        public override byte[] GetPayload()
        {
            // The byte starts at 0, and this method sets only bit 0 and bit 2 through BitHelper.
            byte payload = 0;
            // Bit 0 follows ComProtocolConfig.IsUsbConnected as it stands when the payload is
            // built.
            BitHelper.SetBitAccordingBool(0, ref payload, ComProtocolConfig.Instance.IsUsbConnected);
            // Bit 2 carries the reset request passed to the constructor.
            BitHelper.SetBitAccordingBool(2, ref payload, _shouldResetOperationHours);
            return new byte[] { payload };
        }
        private readonly bool _shouldResetOperationHours;

        /// <summary>
        /// Expects one byte back, the length that ConnectedByResponse (227/156) declares.
        /// </summary>
        public int ExpectedResponsePayloadLength
        {
            get {  return 1; }
        }
    }
}
