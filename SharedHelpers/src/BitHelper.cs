/*
 * Bit-level helpers on single bytes, plus conversions between integers and byte arrays. Bit index
 * 0 is the least significant bit. The single-bit methods reject indexes above 7, and the two range
 * methods take an inclusive start and end bit and build the same mask. The integer conversions use
 * BitConverter, so byte order follows the machine, with low-order bytes first on little-endian
 * hardware. The FromBytes readers zero-fill missing high bytes and return 0 for a length out of
 * range.
 */
using System;
using System.Linq;

namespace SharedHelpers
{
    public class BitHelper
    {
        public static bool IsBitSetToFalse(int index, byte data)
        {
            return !IsBitSetToTrue(index, data);
        }

        public static bool IsBitSetToTrue(int index, byte data)
        {
            if (index > 7)
            {
                throw new IndexOutOfRangeException();
            }

            // 1 << index selects the bit to test; for example, index 3 tests 0x08.
            return ((byte)(1 << index) & data) != 0;
        }

        public static void SetBitToOne(int index, ref byte data)
        {
            if (index > 7)
            {
                throw new IndexOutOfRangeException();
            }

            var shifted = (byte)(1 << index);
            data = (byte)(shifted | data);
        }

        public static void SetBitToZero(int index, ref byte data)
        {
            if (index > 7)
            {
                throw new IndexOutOfRangeException();
            }

            // XOR with 255 inverts the single-bit mask (index 2 gives 0xFB), so the AND clears
            // only that bit.
            var shifted = (byte)((byte)255 ^ (byte)(1 << index));
            data = (byte)(shifted & data);
        }

        public static void SetBitAccordingBool(int index, ref byte data, bool value)
        {
            if (value == true)
            {
                SetBitToOne(index, ref data);
            }
            else
            {
                SetBitToZero(index, ref data);
            }
        }

        /// <summary>
        /// Takes the first bytesCount bytes of BitConverter's output. On a little-endian machine,
        /// 0x01020304 with 2 bytes gives {0x04, 0x03}, and with isHighByteFirst gives {0x03, 0x04}.
        /// A count outside 1..4 returns null.
        /// </summary>
        public static byte[] GetBytesFromUint(uint data, int bytesCount, bool isHighByteFirst = false)
        {
            if (bytesCount < 1 || bytesCount > 4)
            {
                return null;
            }

            var toSend = ArrayHelper.GetSubArray(BitConverter.GetBytes(data), 0, bytesCount).ToArray();
            if (isHighByteFirst)
            {
                toSend = toSend.Reverse().ToArray();
            }

            return toSend;
        }

        public static byte[] GetBytesFromLong(Int64 data, int bytesCount)
        {
            if (bytesCount < 1 || bytesCount > 8)
            {
                return null;
            }

            var toSend = ArrayHelper.GetSubArray(BitConverter.GetBytes(data), 0, bytesCount).ToArray();

            return toSend;
        }

        /// <summary>
        /// Appends zero bytes up to 4 before converting, so {0x34, 0x12} reads as 0x1234 on a
        /// little-endian machine. A length outside 1..4 returns 0, which looks the same as a real
        /// zero.
        /// </summary>
        public static uint GetUintFromBytes(byte[] data)
        {
            if (data.Length < 1 || data.Length > 4)
            {
                return 0;
            }

            var first = data;
            var second = new byte[4 - data.Length];

            return BitConverter.ToUInt32(ArrayHelper.Concat(first, second), 0);
        }

        public static Int64 GetLongFromBytes(byte[] data)
        {
            if (data.Length < 1 || data.Length > 8)
            {
                return 0;
            }

            var first = data;
            var second = new byte[8 - data.Length];

            return BitConverter.ToInt64(ArrayHelper.Concat(first, second), 0);
        }

        /// <summary>
        /// Writes the low bytes as hex joined by the separator. On a little-endian machine,
        /// 0x0A0B0C0D with 4 bytes gives "0D.0C.0B.0A".
        /// </summary>
        public static string GetBytesStringFromUint(uint data, int usedBytesCount, char separator = '.')
        {
            if (usedBytesCount < 1 || usedBytesCount > 4)
            {
                return string.Empty;
            }

            return ArrayHelper.ByteArrayToHexString(GetBytesFromUint(data, usedBytesCount), separator);
        }

        public static byte[] GetBytesFromInt(int data, int bytesCount)
        {
            if (bytesCount < 1 || bytesCount > 4)
            {
                return null;
            }

            var toSend = ArrayHelper.GetSubArray(BitConverter.GetBytes(data), 0, bytesCount).ToArray();

            return toSend;
        }

        /// <summary>
        /// The padding bytes are zero, so short input is never sign-extended: {0xFF} gives 255, not
        /// -1.
        /// </summary>
        public static int GetIntFromBytes(byte[] data)
        {
            if (data.Length < 1 || data.Length > 4)
            {
                return 0;
            }

            var first = data.ToArray();
            var second = new byte[4 - data.Length];

            return Convert.ToInt32(BitConverter.ToInt32(ArrayHelper.Concat(first, second), 0));
        }

        /// <summary>
        /// Null or empty text gives null, not an empty array.
        /// </summary>
        public static byte[] GetBytesFromAscii(string asciiText)
        {
            if (string.IsNullOrEmpty(asciiText))
            {
                return null;
            }

            return System.Text.Encoding.ASCII.GetBytes(asciiText);
        }

        public static void SetDataOnBitsAccordingValue(ref byte result, int startIndex, int endIndex, byte data)
        {
            if (startIndex < 0 || startIndex > 7)
            {
                throw new ArgumentException("start index must be 0 to 7");
            }

            if (endIndex < startIndex || endIndex > 7)
            {
                throw new ArgumentException("end index must be start index to 7");
            }

            // Subtraction binds tighter than the shift, so this is 0xFF >> (7 - endIndex). For
            // bits 2..4, 0xFF >> 3 is 0x1F, 0xFF << 2 cast to byte is 0xFC, and the combined mask
            // is 0x1C.
            byte maskRightEnd = (byte)(0xFF >> 7 - endIndex);
            byte maskLeftEnd = (byte)(0xFF << startIndex);
            byte mask = (byte)(maskRightEnd & maskLeftEnd);

            result &= (byte)~mask;

            // The value is shifted into place and then masked, so bits of data beyond the field
            // width are dropped. For bits 2..4, data 5 becomes 0x14, and data 13 also gives 0x14
            // because its top bit is lost.
            data <<= startIndex;
            data &= mask;
            result |= data;
        }

        public static byte GetDataOnBits(int startIndex, int endIndex, byte data)
        {
            if (startIndex < 0 || startIndex > 7)
            {
                throw new ArgumentException("start index must be 0 to 7");
            }

            if (endIndex < startIndex || endIndex > 7)
            {
                throw new ArgumentException("end index must be start index to 7");
            }

            byte maskRightEnd = (byte)(0xFF >> 7 - endIndex);
            byte maskLeftEnd = (byte)(0xFF << startIndex);
            byte mask = (byte)(maskRightEnd & maskLeftEnd);

            // Masks the field and shifts it down to bit 0, reversing SetDataOnBitsAccordingValue:
            // 0x14 with bits 2..4 gives 5.
            var value = (byte)((byte)(data & mask) >> startIndex);
            return value;
        }
    }
}
