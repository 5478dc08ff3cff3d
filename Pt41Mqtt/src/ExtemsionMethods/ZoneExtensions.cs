/*
 * Converts zone readings between the device's flag bytes and ZoneModel properties. A temperature
 * is carried as a whole part and a tenths digit: GetCurrentTempDecimalPart splits the tenths off,
 * and GetCurrentTempFromParts joins them back. LoadDataFromTenthRespFlags and
 * LoadDataFromFlagsRespFlags decode two response bytes into the same ConnectedDevType. The tenths
 * flags can set Pump or Boiler, and the flags byte leaves those two types untouched. GetFlagsByte
 * builds the outgoing flags byte from the fields the flags response reads.
 */
using System;
using Pt41Mqtt.AppSpecificProtocol.Messages.GettingsData;
using Pt41Mqtt.AppSpecificProtocol.Messages.SendingData;
using Pt41Mqtt.Data;
using Pt41Mqtt.Domain;
using Pt41Shared;
using Pt41Shared.Domain;
using SharedHelpers;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;

namespace Pt41Mqtt.ExtemsionMethods
{
    public static class ZoneExtensions
    {
        /// <summary>
        /// The sign is taken from intPart and the tenths are added to the absolute value, so the
        /// tenths always push the result away from zero. For example, (-3, 5) gives 3.5 and then
        /// -3.5, and (21, 4) gives 21.4.
        /// </summary>
        public static double GetCurrentTempFromParts(int intPart, double decimalPart)
        {
            bool isNegative = intPart < 0;
            double result = Math.Abs(intPart) + decimalPart/10;
            if(isNegative) return result * (-1);
            return result;
        }

        /// <summary>
        /// Returns the tenths digit of CurrentTemperature, as GetCurrentTempFromParts takes it. For
        /// example, -2.3 gives 3.
        /// </summary>
        public static double GetCurrentTempDecimalPart(this ZoneModel zone)
        {
            return Math.Round(Math.Abs(zone.CurrentTemperature - Math.Truncate(zone.CurrentTemperature)) * 10);
        }

        public static void LoadDataFromTenthRespFlags(this ZoneModel zone, byte flags)
        {
            // The value BitHelper takes from bits 0 to 3 is used as the tenths digit of the
            // current temperature.
            byte dataOnBits = BitHelper.GetDataOnBits(0, 3, flags);
            if (SharedProjectQuamemex.Helpers.ComProtocolHelpers.FirmwareVersionHelper.GetIsFirmwareHigherOrEqual(Pt41SpecificData.GetInstance().AppWidthDataNotGen.SelectedDevice.FirmwareVersion, (byte) 32, (byte) 3))
            {
                zone.IsTemporaryAutoFromDevice = BitHelper.IsBitSetToTrue(4, flags);
            }
            
            // Only the whole degrees of the stored temperature are kept, so this byte must be
            // applied after the whole part has been loaded. The tenths from the byte then replace
            // the old tenths; for example, 21.7 with tenths 4 becomes 21.4.
            int intPart = (int)Math.Truncate(zone.CurrentTemperature);
            zone.CurrentTemperature = GetCurrentTempFromParts(intPart, dataOnBits);


            if (BitHelper.IsBitSetToTrue(5, flags))
            {
                // Ids 7, 15, 23 and so on can become a pump, and ids 8, 16, 24 and so on can
                // become a boiler. For any other id this bit changes nothing.
                if ((zone.Id - 7) % 8 == 0 && zone.Id >= 7)
                {
                    zone.ConnectedDevType = ConnectedDeviceType.Pump;
                    zone.Name = Pt41SharedStrings.Pump;
                }
                if (zone.Id % 8 == 0 && zone.Id >= 8)
                {
                    zone.ConnectedDevType = ConnectedDeviceType.Boiler;
                    zone.Name = Pt41SharedStrings.Boiler;
                }
            }
            else
            {
                // Without bit 5, only a zone that was a pump or a boiler goes back to a plain zone
                // and gets the name "Zone" plus its id. Other types and custom names stay as they
                // are.
                if (zone.ConnectedDevType == ConnectedDeviceType.Boiler || zone.ConnectedDevType == ConnectedDeviceType.Pump)
                {
                    zone.ConnectedDevType = ConnectedDeviceType.Zone;
                    zone.Name = $"{Pt41SharedStrings.Zone} {zone.Id}";
                }
            }
            
            bool isStateOfZone = BitHelper.IsBitSetToTrue(6, flags);
            zone.StateOfZone = isStateOfZone ? ZoneState.On : ZoneState.Off;


            // Bit 7 takes precedence over bit 6, so the state set just above is overwritten.
            if (BitHelper.IsBitSetToTrue(7, flags))
            {
                zone.StateOfZone = ZoneState.StateNotSpecified;
            }
        }

        public static void LoadDataFromFlagsRespFlags(this ZoneModel zone, byte flags)
        {
            // A cleared bit 0 means manual mode, and a set bit 4 means the zone has no priority.
            // GetFlagsByte writes these same polarities back.
            zone.IsManuMode = !BitHelper.IsBitSetToTrue(0, flags);
            zone.WasSwitchedOffByUser = BitHelper.IsBitSetToTrue(2, flags);
            zone.HasPriority = !BitHelper.IsBitSetToTrue(4, flags);

            // A pump or boiler type, which comes from the tenths flags, is never overwritten here;
            // a connected thermostat (set in service mode, no flag bit carries it) stays one.
            if (BitHelper.IsBitSetToTrue(5, flags))
            {
                if (zone.ConnectedDevType != ConnectedDeviceType.Boiler && zone.ConnectedDevType != ConnectedDeviceType.Pump)
                {
                    // Bit 5 marks a zone as having nothing connected. A pump or a boiler is
                    // excluded from this.
                    zone.ConnectedDevType = ConnectedDeviceType.NothingConnected;
                }
            }
            else
            {
                if (zone.ConnectedDevType != ConnectedDeviceType.Boiler && zone.ConnectedDevType != ConnectedDeviceType.Pump && zone.ConnectedDevType != ConnectedDeviceType.Thermostat)
                {
                    zone.ConnectedDevType = ConnectedDeviceType.Zone;
                }
            }

            zone.IsTempManagedByKeepingTemp = BitHelper.IsBitSetToTrue(7, flags);
        }

        /// <summary>
        /// Manual mode sets bit 1 and auto mode sets bit 0, so exactly one of the two is always
        /// set. Bits 3 and 6 are never set. Bit 5 is set only for NothingConnected, so a pump,
        /// boiler, thermostat or plain zone all send it cleared.
        /// </summary>
        public static byte GetFlagsByte(this ZoneModel zone)
        {
            byte flags = 0;
            
            if(zone.IsManuMode)
            {
                BitHelper.SetBitToOne(1, ref flags);
            }
            else
            {
                BitHelper.SetBitToOne(0, ref flags);
            }
            
            if(zone.WasSwitchedOffByUser)
            {
                BitHelper.SetBitToOne(2, ref flags);
            }

            if(!zone.HasPriority)
            {
                BitHelper.SetBitToOne(4, ref flags);
            }

            if(zone.ConnectedDevType == ConnectedDeviceType.NothingConnected)
            {
                BitHelper.SetBitToOne(5, ref flags);
            }

            if (zone.IsTempManagedByKeepingTemp)
            {
                BitHelper.SetBitToOne(7, ref flags);
            }
            
            return flags;
        }
    }
}
