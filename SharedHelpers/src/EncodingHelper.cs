/*
 * Converts between byte arrays and Base64 or single-byte text. The Base64 decoder reports every
 * failure as null instead of throwing.
 */
using System;
using System.Text;

namespace SharedHelpers
{
    public static class EncodingHelper
    {
        public static string Base64Encode(this byte[] bytesToBeEncoded)
        {
            if (bytesToBeEncoded == null)
            {
                // Null input throws a NullReferenceException here.
                throw new NullReferenceException("bytesToBeEncoded");
            }

            return Convert.ToBase64String(bytesToBeEncoded);
        }

        /// <summary>
        /// Null, empty and malformed Base64 all return null. The ArgumentNullException thrown for
        /// empty input is caught by the same handler.
        /// </summary>
        public static byte[] Base64Decode(string base64EncodedData)
        {
            try
            {
                if (!string.IsNullOrEmpty(base64EncodedData))
                {
                    return Convert.FromBase64String(base64EncodedData);
                }
                else
                {
                    throw new ArgumentNullException("base64EncodedData");
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static string FromBytesToAscii(this byte[] sub, bool skipNonAsciiText = false)
        {
            StringBuilder text = new StringBuilder();
            if (sub == null || sub.Length == 0)
            {
                return string.Empty;
            }

            foreach (var letter in sub)
            {
                // && binds tighter than ||. Without skipping, every byte is appended as the char
                // with the same code; with skipping, only printable bytes 0x20..0x7E are kept.
                if (skipNonAsciiText && letter >= 0x20 && letter <= 0x7e || !skipNonAsciiText)
                {
                    text.Append((char)letter);
                }
            }

            return text.ToString();
        }
    }
}
