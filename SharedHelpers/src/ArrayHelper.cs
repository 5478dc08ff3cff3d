/*
 * Static helpers for slicing, joining, comparing and padding arrays, and for converting between
 * byte arrays, hex text and fixed-width ASCII names. GetSubArray is the core copy routine. The
 * tail, truncation and prefix/suffix checks all go through it, and it throws ArgumentException
 * when the requested range runs past the end. HasDataOnTheEnd, StartsWithData, AnyStartsWithData
 * and the don't-care AreArraysEqual catch every exception and return false instead. Methods that
 * produce arrays allocate new ones; only ReplaceAtEnd writes into its argument.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SharedHelpers.ExtensionMethods;

namespace SharedHelpers
{
    public static class ArrayHelper
    {
        /// <summary>
        /// Returns the elements from index to the end. An index equal to Length gives an empty
        /// array without calling GetSubArray, and a larger index throws. For example, 5 elements
        /// with index 2 gives a copy of elements 2..4, which is length 3.
        /// </summary>
        public static T[] GetSubArrayToEnd<T>(T[] data, int index)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }

            if ((index == data.Length))
            {
                return new T[0];
            }

            if ((index > data.Length))
            {
                throw new ArgumentException("index");
            }

            return GetSubArray<T>(data, index, data.Length - index);
        }

        /// <summary>
        /// Truncates to at most length elements and always returns a new array. A 10-element array
        /// with length 4 gives its first 4 elements; a 3-element array gives a full copy of all 3.
        /// </summary>
        public static T[] GetArrayWithMaxLength<T>(T[] data, int length)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }

            if (data.Length <= length)
            {
                var toReturn = new T[data.Length];
                Array.Copy(data, toReturn, data.Length);
                return toReturn;
            }

            return GetSubArray<T>(data, 0, length);
        }

        /// <summary>
        /// Copies length elements, starting at index, into a fresh array. The bounds check compares
        /// index + length with data.Length. For 5 elements, index 2 with length 3 passes, while
        /// length 4 throws an ArgumentException that lists all three values. It can also be called
        /// as an extension method.
        /// </summary>
        public static T[] GetSubArray<T>(this T[] data, int index, int length)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }

            if (data.Length < index + length)
            {
                throw new ArgumentException(string.Format("index {0} length {1} data length {2}", index, length, data.Length));
            }

            T[] result = new T[length];
            Array.Copy(data, index, result, 0, length);
            return result;
        }

        /// <summary>
        /// Keeps only bytes 32..127 via GetAsciiString and parses the resulting text as a decimal
        /// int. Digit bytes separated by dropped control bytes are therefore joined. Text that is
        /// not a number makes Convert.ToInt32 throw FormatException.
        /// </summary>
        public static int ByteArrayInAsciiToInt(byte[] signalBytes)
        {
            return Convert.ToInt32(signalBytes.GetAsciiString());
        }

        /// <summary>
        /// Compares element by element with IEquatable&lt;T&gt;.Equals. A null on either side gives
        /// false, even when both are null. Arrays of different length are unequal without any
        /// element being checked.
        /// </summary>
        public static bool AreArraysEqual<T>(T[] compare, T[] compareWith) where T : IEquatable<T>
        {
            if (compare == null || compareWith == null)
            {
                return false;
            }

            if (compare.Length != compareWith.Length)
            {
                return false;
            }

            for (int i = 0; i < compare.Length; i++)
            {
                if (!compare[i].Equals(compareWith[i]))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// BitConverter.ToString writes each byte as two uppercase hex digits joined by '-', and
        /// each '-' is then replaced by the separator. With the default separator, {0x01, 0xAB}
        /// gives "01 AB". Null gives an empty string.
        /// </summary>
        public static string ByteArrayToHexString(byte[] byteArray, char separator = ' ')
        {
            if (byteArray == null)
            {
                return string.Empty;
            }

            return BitConverter.ToString(byteArray).Replace('-', separator);
        }

        /// <summary>
        /// Joins the given arrays in order and skips null entries. The result starts empty and
        /// grows by one Array.Resize per non-null part, so a call with no arguments gives an empty
        /// array.
        /// </summary>
        public static T[] Concat<T>(params T[][] x)
        {
            var res = new T[0];
            for (var i = 0; i < x.Length; i++)
            {
                if (x[i] != null)
                {
                    var len = res.Length;
                    Array.Resize(ref res, len + x[i].Length);
                    Array.Copy(x[i], 0, res, len, x[i].Length);
                }
            }

            return res;
        }

        /// <summary>
        /// Reads the text two characters at a time as hex bytes, so "0AFF" gives {0x0A, 0xFF}.
        /// Null, empty or odd-length text gives null. A pair that is not valid hex becomes 0
        /// through Hex2Dec rather than failing.
        /// </summary>
        public static byte[] StringToHexArray(string text)
        {
            if (string.IsNullOrEmpty(text) || text.Length % 2 != 0)
            {
                return null;
            }

            var byteArray = new byte[text.Length / 2];
            for (int i = 0; i < text.Length / 2; i++)
            {
                byteArray[i] = Hex2Dec(text.Substring(i * 2, 2));
            }

            return byteArray;
        }

        /// <summary>
        /// TryParse leaves res at 0 on failure, so invalid hex or a value above 0xFF returns 0 with
        /// no error.
        /// </summary>
        public static byte Hex2Dec(string s)
        {
            byte res = 0;
            Byte.TryParse(s, System.Globalization.NumberStyles.HexNumber, null, out res);
            return res;
        }

        /// <summary>
        /// Works like Hex2Dec for values up to 32 bits; a failed parse also returns 0.
        /// </summary>
        public static uint Hex2Dec4(string s)
        {
            uint res = 0;
            UInt32.TryParse(s, System.Globalization.NumberStyles.HexNumber, null, out res);
            return res;
        }

        /// <summary>
        /// True when data ends with the footer. A footer longer than data returns false before any
        /// slicing. An empty footer matches any non-null data, because the zero-length slice equals
        /// it.
        /// </summary>
        public static bool HasDataOnTheEnd<T>(T[] data, T[] messagesFooter) where T : IEquatable<T>
        {
            if (data == null || messagesFooter == null)
            {
                return false;
            }

            try
            {
                if (data.Length < messagesFooter.Length)
                {
                    return false;
                }

                var lastFooter = ArrayHelper.GetSubArray(data, data.Length - messagesFooter.Length, messagesFooter.Length);
                return ArrayHelper.AreArraysEqual(lastFooter, messagesFooter);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// True when data begins with correctStart. A prefix longer than data makes GetSubArray
        /// throw, and the catch turns that into false. Empty data is always false, even for an
        /// empty prefix.
        /// </summary>
        public static bool StartsWithData<T>(T[] data, T[] correctStart) where T : IEquatable<T>
        {
            if (data == null || data.Length == 0 || correctStart == null)
            {
                return false;
            }

            try
            {
                var actualStart = ArrayHelper.GetSubArray(data, 0, correctStart.Length);
                if (actualStart == null)
                {
                    return false;
                }

                return ArrayHelper.AreArraysEqual(actualStart, correctStart);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Tries each candidate prefix in list order and stops at the first match. A null list
        /// makes the foreach throw, which is caught and gives false. A null entry fails only that
        /// candidate, through StartsWithData.
        /// </summary>
        public static bool AnyStartsWithData<T>(T[] data, List<T[]> datas) where T : IEquatable<T>
        {
            if (data == null || data.Length == 0)
            {
                return false;
            }

            try
            {
                foreach (var d in datas)
                {
                    if (ArrayHelper.StartsWithData(data, d))
                    {
                        return true;
                    }
                }

                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// The listed positions are set to a space in byte copies of both arrays before comparing,
        /// so differences there are ignored: {1,2,3} and {1,9,3} with position 1 compare equal. A
        /// position that is negative or past the end of either array returns false at once. A null
        /// or empty list falls back to the plain comparison.
        /// </summary>
        public static bool AreArraysEqual<T>(T[] first, T[] second, List<int> dontCarePositions) where T : IEquatable<T>
        {
            if (first == null || second == null)
            {
                return false;
            }


            try
            {
                if (dontCarePositions == null || dontCarePositions.Count == 0)
                {
                    return ArrayHelper.AreArraysEqual(first, second);
                }

                var firstArray = new byte[first.Length];
                var secondArray = new byte[second.Length];
                first.CopyTo(firstArray, 0);
                second.CopyTo(secondArray, 0);


                foreach (var d in dontCarePositions)
                {
                    if (first.Length > d && second.Length > d && d >= 0)
                    {
                        firstArray[d] = (byte)' ';
                        secondArray[d] = (byte)' ';
                    }
                    else
                    {
                        return false;
                    }
                }

                return ArrayHelper.AreArraysEqual<byte>(firstArray, secondArray);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Overwrites the last nextData.Length elements of data in place. For 6 bytes of data and 2
        /// of nextData, positions 4 and 5 are replaced. Null input, or a nextData longer than data,
        /// leaves data untouched and raises no error.
        /// </summary>
        public static void ReplaceAtEnd(byte[] data, byte[] nextData)
        {
            if (data == null || nextData == null || nextData.Length > data.Length)
            {
                return;
            }

            var toBeSkippedIndex = data.Length - nextData.Length;
            int index = 0;
            for (int i = toBeSkippedIndex; i < data.Length; i++)
            {
                data[i] = nextData[index++];
            }
        }

        /// <summary>
        /// Returns a new array of exactly lengthToBeReached bytes, with data copied to the front
        /// and paddingByte filling the rest. For example, 3 bytes with length 5 get 2 padding
        /// bytes. Null data counts as empty and gives all padding; data longer than the target
        /// throws.
        /// </summary>
        public static byte[] GetDataWithPadding(byte[] data, byte paddingByte, int lengthToBeReached)
        {
            if (data == null)
            {
                data = new byte[0];
            }

            byte[] result = new byte[lengthToBeReached];
            if (data.Length > lengthToBeReached)
            {
                throw new ArgumentException("data must be shorter then needed length");
            }

            Array.Copy(data, result, data.Length);
            for (int i = data.Length; i < lengthToBeReached; i++)
            {
                result[i] = paddingByte;
            }

            return result;
        }

        /// <summary>
        /// Builds a fixed-width name field. It ASCII-encodes the name (Encoding.ASCII turns
        /// non-ASCII characters into '?'), cuts it to nameLength, then pads it with spaces, so
        /// "ABC" with 5 gives the bytes of "ABC  ". Null counts as empty and yields nameLength
        /// spaces.
        /// </summary>
        public static byte[] GetBytesFromName(string programName, int nameLength)
        {
            if (programName == null)
            {
                programName = "";
            }

            var name = Encoding.ASCII.GetBytes(programName);
            var toBesend = GetArrayWithMaxLength(name, nameLength);
            toBesend = GetDataWithPadding(toBesend, (byte)' ', nameLength);
            return toBesend;
        }

        /// <summary>
        /// Decodes the bytes as ASCII. Text longer than nameLength is cut and not trimmed. Text
        /// that fits has surrounding whitespace trimmed, which removes the space padding added by
        /// GetBytesFromName.
        /// </summary>
        public static string GetNameFromBytes(byte[] nameBytes, int nameLength)
        {
            var name = Encoding.ASCII.GetString(nameBytes);
            if (name.Length > nameLength)
            {
                return name.Substring(0, nameLength);
            }
            else
            {
                return name.Trim();
            }
        }

        /// <summary>
        /// Picks the byte that holds a bit number counted across the whole array, at 8 bits per
        /// byte, so bit 10 lives in data[1]. Null data or a bit beyond the array throws.
        /// </summary>
        public static byte GetCorrectByte(byte[] data, byte bitPosition)
        {
            int result = bitPosition / 8;
            if (data != null && data.Length > result)
            {
                return data[result];
            }

            throw new Exception("not valit bit");
        }
    }
}
