/*
 * Compares firmware versions packed into a uint as two bytes, taken in BitHelper.GetBytesFromUint
 * order, and converts them to and from text. Every comparison ends in GetIsFirmwareHigher(uint,
 * byte, int): the OrEqual variants lower the minimum second byte by one to turn greater into
 * greater-or-equal, and GetIsFirmwareLower negates the OrEqual check.
 */
using SharedHelpers;

namespace SharedProjectQuamemex.Helpers.ComProtocolHelpers
{
    public class FirmwareVersionHelper
    {
        public static bool GetIsFirmwareHigher(uint firmware, uint thanThis)
        {
            return GetIsFirmwareHigher(firmware, BitHelper.GetBytesFromUint((uint) thanThis, 2)[0],
                (int) BitHelper.GetBytesFromUint((uint) thanThis, 2)[1]);
        }

        public static bool GetIsFirmwareHigherOrEqual(uint firmware, uint thanThis)
        {
            // The subtraction is done in int, so a minimum second byte of 0 becomes -1 and any
            // second byte passes once the first bytes match.
            return GetIsFirmwareHigher(firmware, BitHelper.GetBytesFromUint((uint) thanThis, 2)[0],
                 BitHelper.GetBytesFromUint((uint) thanThis, 2)[1]-1);
        }

        public static bool GetIsFirmwareHigherOrEqual(uint firmware, byte firstFirwareByteMin,
            int secondFirmwareByteMin)
        {
            return GetIsFirmwareHigher(firmware, firstFirwareByteMin, (int) secondFirmwareByteMin - 1);
        }

        public static bool GetIsFirmwareLower(uint firmware, byte firstFirmwareByteMax,
            int secondFirmwareByteMax)
        {
            return !GetIsFirmwareHigherOrEqual(firmware, firstFirmwareByteMax, (int) secondFirmwareByteMax);
        }

        public static bool GetIsFirmwareHigher(uint firmware, byte firstFirwareByteMin,
            int secondFirmwareByteMin)
        {
            var arrayPom = BitHelper.GetBytesFromUint(firmware, 2);
            byte firstByte = arrayPom[0];
            // First bytes above 160 are shifted down by 144 on both sides before comparing, so 161
            // compares as 17; only the local copy of the parameter changes.
            if (firstByte > 160)
            {
                firstByte -= 144;
            }

            if (firstFirwareByteMin > 160)
            {
                firstFirwareByteMin -= 144;
            }

            byte secondByte = arrayPom[1];
            if (firstByte < firstFirwareByteMin)
            {
                return false;
            }

            // A higher first byte wins outright, and equal first bytes fall back to the second
            // byte: {2,5} against minimum {2,4} gives true, while against {2,5} it gives false.
            return firstByte != firstFirwareByteMin || secondByte > (int) secondFirmwareByteMin;
        }

        public static string GetFirmwareStringFromUint(uint firmware)
        {
            return BitHelper.GetBytesStringFromUint(firmware, 2, '.');
        }

        public static uint GetFirmwareUintFromStringComaSeparated(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return 0;
            }

            // Only five-character text is accepted, with hex pairs at positions 0-1 and 3-4 and an
            // unchecked middle character, so "01.0A" gives bytes {1,10}; any other input returns
            // 0.
            if (name.Length != 5)
            {
                return 0;
            }

            if (!byte.TryParse(name.Substring(0, 2), System.Globalization.NumberStyles.HexNumber, null,
                out byte module))
            {
                return 0;
            }

            if (!byte.TryParse(name.Substring(3, 2), System.Globalization.NumberStyles.HexNumber, null,
                out byte module1))
            {
                return 0;
            }

            return BitHelper.GetUintFromBytes(new byte[] {module, module1});
        }
    }
}
