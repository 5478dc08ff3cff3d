/*
 * Reads a variable-length reply with type bytes 0xB7 and 0x88 that holds an ASCII user name, and
 * extracts a numeric unique identifier from it for the app's selected device. No payload length is
 * enforced here. Null or empty input, and names without a numeric second part, are ignored.
 */
using SharedProjectQuamemex.NewComProtocol;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;
using System;
using SharedProjectQuamemex.Pages;
using Xamarin.Forms;
using SharedHelpers;

namespace SharedProjectQuamemex.WifiEtherNewProtocolStd.Responses
{
    public class MqttUsernameResponse : ResponsesWithDynamicResponseLength, ISavingDataSync,
                                        ISamsungModuleConfigurationMessage
    {
        public override byte FirstTypeByte => 0xB7;
        public override byte SecondTypeByte => 0x88;

        public Action<byte[]> SaveAction => SaveMqttUserName;

        void SaveMqttUserName(byte[] obj)
        {
            AppBase app = (AppBase) Application.Current;
            if (obj == null || obj.Length == 0)
            {
                return;
            }


            string uniqueId = EncodingHelper.FromBytesToAscii(obj);
            if (string.IsNullOrEmpty(uniqueId))
            {
                return;
            }

            // Takes the text after the first '_' up to the next one: "abc_123" and "abc_123_x"
            // both give 123, while "abc" or "abc_x" save nothing.
            string[] defaultTopicIdSplit = uniqueId.Split('_');
            int uniqueIdAsInt;

            if (defaultTopicIdSplit.Length > 1 && int.TryParse(defaultTopicIdSplit[1], out uniqueIdAsInt))
            {
                app.AppWidthDataBaseNotGeneric.SelectedDevice.UniqueIdentifier = uniqueIdAsInt;
            }
        }
    }
}
