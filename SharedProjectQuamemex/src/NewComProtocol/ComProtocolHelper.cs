using System;
using System.Linq;
using SharedProjectQuamemex.Helpers.ComProtocolHelpers;
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;
using SharedProjectQuamemex.Pages;
using Xamarin.Forms;

namespace SharedProjectQuamemex.NewComProtocol
{
    /// <summary>
    /// Frame parsing and the value encodings of the protocol. Temperatures are half degrees
    /// (byte = t * 2), a temperature correction is tenths of a degree offset by 100 (100 = 0.0),
    /// tenths sit in bits 0-3 and a whole-degree current temperature has its sign in bit 7.
    /// </summary>
    public static class ComProtocolHelper
    {
        /// <summary>
        /// Messages carry no identification here (see MessageBase), so there is none to read.
        /// </summary>
        public static byte[] GetIdentificationFromResponseIfIncluded(byte[] data)
        {
            return null;
        }

        public static byte[] GetDataWithoutIdentification(byte[] data)
        {
            return data;
        }

        public static ResponseBase GetResponseFromData(byte[] data)
        {
            return GetResponseFromData(data, ((AppBase)Application.Current).AppSpecificData.MessagesContainer);
        }

        /// <summary>
        /// Looks the reply up by type and payload length, then by type among the replies registered
        /// with length 0 (any length), then among the dynamic-length replies; null when unknown.
        /// The returned reply keeps the payload.
        /// </summary>
        public static ResponseBase GetResponseFromData(byte[] data, MessagesContainerBase container)
        {
            if (data == null || data.Length < 4 || container == null)
            {
                return null;
            }
            int length = data[3] + ((data[2] & 1) == 1 ? 256 : 0);
            // Everything after the header is payload: a reply of unknown length (a network scan)
            // may be longer than its header can say.
            byte[] payload = MessagesParser.GetPayloadFromReceivedData(data);
            Func<ResponseBase> factory;
            if (!container.PossibleResponses.TryGetValue(ResponseBase.GetTypeUint(data[0], data[1], (uint)length), out factory)
                && !container.PossibleResponses.TryGetValue(ResponseBase.GetTypeUint(data[0], data[1], 0), out factory))
            {
                if (container.PossibleDynamicLengthResponses.TryGetValue((ushort)(data[0] << 8 | data[1]), out Func<ResponsesWithDynamicResponseLength> dynamicFactory))
                {
                    factory = dynamicFactory;
                }
            }
            ResponseBase response = factory?.Invoke();
            if (response != null)
            {
                response.Payload = payload;
            }
            return response;
        }

        public static byte GetByteFromTemp(double temp)
        {
            return (byte)Math.Max(0, Math.Min(255, Math.Round(temp * 2)));
        }

        public static double GetTempFromByte(byte data)
        {
            return data / 2.0;
        }

        public static byte GetByteFromTempCorrection(double correction)
        {
            return (byte)Math.Max(0, Math.Min(255, Math.Round(correction * 10) + 100));
        }

        public static double GetCorrectionTempFromByte(this byte data)
        {
            return (data - 100) / 10.0;
        }

        /// <summary>
        /// Tenths of a degree from bits 0-3, as a fraction: 5 gives 0.5.
        /// </summary>
        public static double GetTenthsFromByte(byte data)
        {
            return (data & 0x0F) / 10.0;
        }

        /// <summary>
        /// Whole degrees in bits 0-6, bit 7 set for a negative value.
        /// </summary>
        public static int GetCurrentTempIntPartFromPayload(byte data)
        {
            int value = data & 0x7F;
            return (data & 0x80) != 0 ? -value : value;
        }
    }
}
