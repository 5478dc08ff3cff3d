/*
 * Extension methods that fit strings to fixed lengths. They pad or cut text, or turn characters
 * into bytes either as raw character codes or as single digit values.
 */
using System;

namespace SharedHelpers.ExtensionMethods
{
    public static class StringExtensions
    {
        /// <summary>
        /// Returns exactly length characters: longer text is cut and shorter text is padded. "ab"
        /// with 4 and '_' gives "ab__", and null becomes all padding.
        /// </summary>
        public static string GetSubstringWithLength(this string text, int length, char charToBeAdded)
        {
            if (string.IsNullOrEmpty(text))
            {
                text = string.Empty;
            }

            if (text.Length > length)
            {
                text = text.Substring(0, length);
            }
            else
            {
                while (text.Length < length)
                {
                    text += charToBeAdded;
                }
            }

            return text;
        }

        public static byte[] GetAscciConvertedBytes(this string text, int maxLength)
        {
            if (string.IsNullOrEmpty(text))
            {
                return new byte[0];
            }

            var length = Math.Min(maxLength, text.Length);
            byte[] result = new byte[length];
            for (int i = 0; i < length; i++)
            {
                // The cast keeps only the low 8 bits of each UTF-16 character; no encoding step is
                // applied.
                result[i] = (byte)text[i];
            }

            return result;
        }

        /// <summary>
        /// Parses each character as one digit, so "1a3" gives {1, 0, 3}: characters that are not
        /// digits leave 0. Null or empty text gives null, whereas GetAscciConvertedBytes gives an
        /// empty array.
        /// </summary>
        public static byte[] GetNumbersBytes(this string text, int maxLength)
        {
            if (string.IsNullOrEmpty(text))
            {
                return null;
            }

            var length = Math.Min(maxLength, text.Length);
            var res = new byte[length];
            for (int i = 0; i < length; i++)
            {
                byte data;
                if (byte.TryParse(text[i].ToString(), out data))
                {
                    res[i] = data;
                }
            }

            return res;
        }
    }
}
