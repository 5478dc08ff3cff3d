/*
 * Builds the thermostat setting payload from shared config: the selected program, a byte of mode
 * flags and a desired temperature. SendThermStatusMessageOpt reuses that payload and appends a TUV
 * temperature byte, so changes to SendThermSettingMessage.GetPayload affect both messages. Both
 * messages change the counter, can be chained and expect a 10-byte response.
 */
using OpenthermDataProject;
using Pt32WifiMqtt.Data;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.NewComProtocol;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;
using SharedHelpers;

namespace Pt32WifiMqtt.AppSpecificProtocol.Messages
{
    public class SendThermSettingMessage : MessageSendingData, ICounterChanger, IMessageAbleToBeChained
    {
        /// <summary>
        /// When true, bit 4 of the flag byte is set, and DesiredTemp is sent even while geofence
        /// temperature is active.
        /// </summary>
        protected readonly bool _shouldActivateGeofencing;

        public SendThermSettingMessage(bool shouldActivateGeofencing = false)
        {
            _shouldActivateGeofencing = shouldActivateGeofencing;
        }

        public bool ShouldChangeCounter => true;
        public override byte FirstTypeByte => 0x00;
        public override byte SecondTypeByte => 0x02;
        public int ExpectedResponsePayloadLength => 10;
        public override byte[] GetPayload()
        {
            // This stays 0 when the device is switched off, so an off request always sends the
            // encoded value of 0.
            double desiredTemp = 0;

            if (!ComProtocolConfig.Instance.IsOffSelected)
            {
                desiredTemp = Pt32Config.Instance.DesiredTemp;
                // When geofence temperature is active and geofencing is not being requested, the
                // regular mode temperature is sent instead: AutoTemp for carousel index 0, and
                // ManuTemp for any other index.
                if (ComProtocolConfig.Instance.IsGeofenceTempActivated && !_shouldActivateGeofencing)
                {
                    desiredTemp = Pt32Config.Instance.ImageCarouselSelectedIndex == 0 ? Pt32Config.Instance.AutoTemp : Pt32Config.Instance.ManuTemp;
                }
            }

            // Bit 0 carries auto mode. Bits 3 and 4 are set below for a planned holiday and for
            // geofencing activation.
            byte config2Byte = (byte) (ComProtocolConfig.Instance.IsAutoModeSelected ? 0x01 : 0x00);

            if (ComProtocolConfig.Instance.IsHolidayPlaned)
            {
                BitHelper.SetBitToOne(3,ref config2Byte);
            }

            // Bit 4 is written in both directions, so it always mirrors the constructor flag.
            BitHelper.SetBitAccordingBool(4, ref config2Byte, _shouldActivateGeofencing);
            
            // The payload order is program id, flag byte, then temperature byte; SelectedProgramId
            // is cast to a byte.
            return new byte[] { (byte) ComProtocolConfig.Instance.SelectedProgramId, config2Byte, ComProtocolHelper.GetByteFromTemp(desiredTemp) };
        }


    }

    public class SendThermStatusMessageOpt : MessageSendingData, ICounterChanger, IMessageAbleToBeChained
    {
        private readonly bool _shouldActivateGeofencing;

        public SendThermStatusMessageOpt(bool shouldActivateGeofencing = false)
        {
            _shouldActivateGeofencing = shouldActivateGeofencing;
        }
        public bool ShouldChangeCounter => true;
        public override byte FirstTypeByte => 0x00;
        public override byte SecondTypeByte => 0x02;
        public int ExpectedResponsePayloadLength => 10;
        public override byte[] GetPayload()
        {
            // Appends TuvDesiredTemp when IsTuvActive is true, or 0 otherwise, to the three base
            // bytes, giving four bytes in total.
            return ArrayHelper.Concat(new SendThermSettingMessage(_shouldActivateGeofencing).GetPayload(), new byte[] { ComProtocolHelper.GetByteFromTemp(OtConfig.Instance.IsTuvActive ? OtConfig.Instance.TuvDesiredTemp : 0)});
        }
    }
}
