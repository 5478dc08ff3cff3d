/*
 * Extension methods that turn byte arrays into strings, either by keeping printable ASCII bytes or
 * by writing digit values as decimal text. Both give an empty string for null.
 */
using System.Collections.Generic;

namespace SharedHelpers.ExtensionMethods
{
    public static class ByteArrayExtensions
    {
        public static string GetAsciiString(this byte[] data)
        {
            if (data == null)
            {
                return string.Empty;
            }

            var listOfChars = new List<char>();
            for (int i = 0; i < data.Length; i++)
            {
                // Bytes 32 through 127 are kept and all others dropped, so {0x41, 0x0D, 0x42}
                // gives "AB".
                if (data[i] >= 32 && data[i] <= 127)
                {
                    listOfChars.Add((char)data[i]);
                }
            }

            if (listOfChars.Count == 0)
            {
                return string.Empty;
            }

            return new string(listOfChars.ToArray());
        }

        public static string GetStringFromNumbers(this byte[] data)
        {
            if (data == null)
            {
                return string.Empty;
            }

            var result = "";
            for (int i = 0; i < data.Length; i++)
            {
                // Stops at the first byte above 9 and returns the digits collected so far: {1, 2,
                // 0xFF, 3} gives "12".
                if (data[i] > 9)
                {
                    return result;
                }

                result += data[i].ToString();
            }

            return result;
        }
    }
}
