/*
 * Decodes the eight-byte thermostat status payload into ComProtocolConfig, Pt32Config and
 * Pt32SpecificData, and may then show a dialog when the device is held permanently on or off. The
 * two longer variants in this folder strip their extra bytes and delegate here, so the byte layout
 * below is shared by all three. The helper methods expose the same on and off flags as booleans
 * and as a text.
 */
using Pt32WifiMqtt.AppSpecificConstants;
using Pt32WifiMqtt.Data;
using SharedHelpers;
using SharedProjectQuamemex;
using LocalizationManager = SharedProjectQuamemex.LocalizationManager;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.NewComProtocol;
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;
using System;
using Xamarin.Forms;

namespace Pt32WifiMqtt.AppSpecificProtocol.Responses.ThermSettings
{
    public class ThermStatusResponse : ResponseSavingDataSync
    {
        public override byte FirstTypeByte { get { return 0x80; } }
        public override byte SecondTypeByte { get { return 0x02; } }


        public override uint CorrectResponsePayloadLength => 8;
        public override Action<byte[]> SaveAction
        {
            // The lambda is async, so Invoke returns at the first awaited dialog. Every field has
            // already been written by then.
            get => new Action<byte[]>(async data =>
            {
                if (VerifyPayload(data))
                {
                    // data[0] gives the whole part and data[2] adds a fraction, then bit 7 of
                    // data[4] flips the sign. For example, 21 plus 0.5 with bit 7 set gives -21.5.
                    // data[1] is not read.
                    Pt32Config.Instance.CurrentTemp = data[0] + ComProtocolHelper.GetTenthsFromByte(data[2]);
                    ComProtocolConfig.Instance.SelectedProgramId = data[3];

                    if (BitHelper.IsBitSetToTrue(7, data[4]))
                    {
                        Pt32Config.Instance.CurrentTemp *= -1;
                    }

                    // data[4] packs auto mode (bit 0), holiday (bit 1), permanently on (bit 4),
                    // permanently off (bit 5) and negative temperature (bit 7).
                    ComProtocolConfig.Instance.IsAutoModeSelected = BitHelper.IsBitSetToTrue(0, data[4]);
                    ComProtocolConfig.Instance.IsHolidaySelected = BitHelper.IsBitSetToTrue(1, data[4]);

                    // data[6] packs bad battery (bit 0), bad signal (bit 1), off (bit 2), freeze
                    // protection (bit 3), output (bit 6) and measurement error (bit 7).
                    ComProtocolConfig.Instance.IsOffSelected = BitHelper.IsBitSetToTrue(2, data[6]);
                    ComProtocolConfig.Instance.IsOutputOn = BitHelper.IsBitSetToTrue(6, data[6]);
                    Pt32Config.Instance.IsTempMeasuredError = BitHelper.IsBitSetToTrue(7, data[6]);


                    // data[5] is taken as the holiday temperature only while a holiday is active;
                    // otherwise HolidayDesiredTemp keeps its previous value.
                    if (BitHelper.IsBitSetToTrue(1, data[4]))
                    {
                        ComProtocolConfig.Instance.HolidayDesiredTemp = ComProtocolHelper.GetTempFromByte(data[5]);
                    }

                    // This must follow the IsHolidaySelected assignment above, because an active
                    // holiday also counts as planned.
                    ComProtocolConfig.Instance.IsHolidayPlaned = BitHelper.IsBitSetToTrue(0, data[7]) ||
                                                                 ComProtocolConfig.Instance.IsHolidaySelected;
                    // A set bit 1 of data[7] means summer mode and is stored inverted. Bit 2 is
                    // early start and bit 6 is geofence temperature.
                    ComProtocolConfig.Instance.IsNormalNotSummerMode = !BitHelper.IsBitSetToTrue(1, data[7]);
                    ComProtocolConfig.Instance.IsEarlyStartActive = BitHelper.IsBitSetToTrue(2, data[7]);
                    ComProtocolConfig.Instance.IsGeofenceTempActivated = BitHelper.IsBitSetToTrue(6, data[7]);



                    //use this boolean when reading from sms
                    if (!ComProtocolConfig.Instance.IsOffSelected && !BitHelper.IsBitSetToTrue(1, data[7]) && data[5] != 0)
                    {
                        // data[5] becomes the desired temperature only when the device is not off,
                        // not in summer mode and the byte is nonzero, so a zero byte never
                        // overwrites it. The same byte may also have been stored as the holiday
                        // temperature above.
                        Pt32SpecificData.GetInstance().Pt32WifiConfig.DesiredTemp =
                            ComProtocolHelper.GetTempFromByte(data[5]);
                    }

                    Pt32SpecificData.GetInstance().Pt32AppWidthDataNotGen.IsBateryBad =
                        BitHelper.IsBitSetToTrue(0, data[6]);
                    // The signal state is left unchanged when no device is selected or when the
                    // device is a Pt32Gsm.
                    if (Pt32SpecificData.GetInstance().AppWidthDataNotGen.SelectedDevice != null && Pt32SpecificData.GetInstance().AppWidthDataNotGen.SelectedDevice?.DeviceType != WebModels.Enums.DeviceType.Pt32Gsm)
                    {
                        Pt32SpecificData.GetInstance().Pt32AppWidthDataNotGen.IsSignalBad =
                            BitHelper.IsBitSetToTrue(1, data[6]);
                    }

                    ComProtocolConfig.Instance.IsFreezeProtectionActive = BitHelper.IsBitSetToTrue(3, data[6]);

                    // Permanently on is checked first, so when both bits are set only the on-mode
                    // dialog appears.
                    if (IsPremanentlyOn(data))
                    {
                        await DialogsManager.ShowOkImageDialog(LocalizationManager.SharedStrings.DeviceIsNotWorkingAutoTitle, LocalizationManager.SharedStrings.DeviceIsInOnMode,VisualConstants.ModeOnImageSource, DialogsManager.DialogType.Info);
                    }
                    else if (IsPremanentlyOff(data))
                    {
                        await DialogsManager.ShowOkImageDialog(LocalizationManager.SharedStrings.DeviceIsNotWorkingAutoTitle, LocalizationManager.SharedStrings.DeviceIsInOffMode,VisualConstants.ModeOffImageSource, DialogsManager.DialogType.Info);
                    }
                }
            });
        }

        /// <summary>
        /// Reads bit 4 of data[4], and IsPremanentlyOff reads bit 5, so both need at least five
        /// bytes of data.
        /// </summary>
        public bool IsPremanentlyOn(byte[] data)
        {
            return BitHelper.IsBitSetToTrue(4, data[4]);
        }
        public bool IsPremanentlyOff(byte[] data)
        {
            return BitHelper.IsBitSetToTrue(5, data[4]);
        }

        public bool ShouldShowAlert(byte[] data)
        {
            return IsPremanentlyOff(data) || IsPremanentlyOn(data);
        }

        /// <summary>
        /// Returns a fixed English text, preferring the on state, or null when neither bit is set.
        /// </summary>
        public string GetMesssage(byte[] data)
        {
            if (IsPremanentlyOn(data))
            {
                return "always on";
            }
            if (IsPremanentlyOff(data))
            {
                return "always off";
            }
            return null;
        }

        /// <summary>
        /// Returns null whatever the data contains.
        /// </summary>
        public string GetAlertTitle(byte[] data)
        {
            return null;
        }
    }
}
