/*
 * Splits received data: the outer payload follows a 4-byte header, and a multimessage payload
 * holds back-to-back inner responses, each a 4-byte header whose last byte gives the payload
 * length.
 */
using System;
using System.Collections.Generic;
using SharedHelpers;

namespace SharedProjectQuamemex.Helpers.ComProtocolHelpers
{
    public static class MessagesParser
    {
        public static byte[] GetPayloadFromReceivedData(byte[] data)
        {
            return ArrayHelper.GetSubArrayToEnd(data, 4);
        }

        public static List<byte[]> GetInnerResponsesPayloadsFomMultimessagePayload(byte[] payload)
        {
            List<byte[]> result = new List<byte[]>();
            int i = 0;
            bool num = payload != null;
            if (num)
            {
                num = (payload.Length >= i + 4);
            }
            while (num)
            {
                try
                {
                    // Example: 10 bytes with byte 3 = 2 give bytes 0–5, i = 6; byte 9 = 0 gives
                    // bytes 6–9, i = 10, ending the loop. Null or short input returns an empty
                    // list; an exception keeps chunks read so far.
                    byte sizeToRead = payload[i + 3];
                    result.Add(ArrayHelper.GetSubArray(payload, i, sizeToRead + 4));
                    i += sizeToRead + 4;
                    num = (payload.Length >= i + 4);
                }
                catch (Exception)
                {
                    break;
                }
            }
            return result;
        }
    }
}
