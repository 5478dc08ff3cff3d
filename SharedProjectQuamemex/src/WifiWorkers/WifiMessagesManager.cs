/*
 * Builds the two fixed message batches for a Wi-Fi/Ethernet module: one writes the whole
 * configuration to the device and one reads it back. The batches are handed to the current app's
 * DataSenderManager. Every member is static and uses no instance state. The current application
 * must be an AppBase.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using SharedHelpers;
using SharedProjectQuamemex;
using SharedProjectQuamemex.CustomTypes;
using SharedProjectQuamemex.NewComProtocol;
using SharedProjectQuamemex.NewComProtocol.CallbacksServices;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;
using SharedProjectQuamemex.WifiEtherNewProtocolStd.Messages;
using SharedProjectQuamemex.Pages;
using SharedProjectQuamemex.ViewModels;
using SharedProjectQuamemex.WiFiEtherConfiguration.Data;
using SharedProjectQuamemex.WifiEtherNewProtocolStd.Messages;
using WebModels;
using Xamarin.Forms;
using static SharedProjectQuamemex.Data.WifiConverterDeviceTypeHelper;

namespace SharedProjectQuamemex.WifiWorkers
{

    public class WifiMessagesManager
    {
        public WifiMessagesManager()
        {
        }

        /// <summary>
        /// Builds a new list on each call. The setters come first, then EndSendingConstantsMessage
        /// after all of them, and TestMessage last.
        /// </summary>
        public static List<MessageBase> GetSendAllDeviceMessages()
        {
            return new List<MessageBase>()
            {
                new SendCommunicationTypeMessage(),
                new SendIpAddressMessage(),
                new SendNetworkMaskMessage(),
                new SendDefGatewayMessage(),
                new SendDnsMessage(),
                new SendPortNumberMessage(),
                new SendIsDhcpMessage(),
                new SendWifiCoddingTypeMessage(),
                new SendSssidMessage(),
                new SendWifiPasswordMessage(),
                new SendMqttServerIpAddress(),
                new SendApPasswordMessage(),
                new SendApSSIDMessage(),
                new EndSendingConstantsMessage(),
                new TestMessage(),
            };
        }

        /// <summary>
        /// Builds a new list of thirteen getters on each call. The configuration-state request
        /// comes from GetConfigurationStateMessage instead of a fixed type. It is followed by
        /// GetWifiPasswordMessage as the final entry.
        /// </summary>
        public static List<MessageBase> GetGetAllFromDeviceMessages()
        {
            return new List<MessageBase>()
            {
                new GetCommunicationTypeNetworkMessage(),
                new GetStaticIpAddressMessage(),
                new GetNetworkMaskMessage(),
                new GetDefaultGatewayMessage(),
                new GetDnsMessage(),
                new GetPortNumberMessage(),
                new GetIsDhcpUsedMessage(),
                new GetWifiCodingMessage(),
                new GetSsidMessage(),
                new GetMqttServerIpAddressMessage(),
                new GetApPasswordMessage(),
                SharedProjectQuamemex.Helpers.ComProtocolHelpers.GetCorrectMesageBasedOnModuleTypeHelper.GetConfigurationStateMessage(),
                new GetWifiPasswordMessage()
            };
        }

        /// <summary>
        /// Reads the whole configuration from the device. The caller's callback is passed unchanged
        /// to SendMessages, and this method finishes when that send task completes.
        /// </summary>
        public static async Task GetConfigFromDevice(Action<CallbackData> callback)
        {
            // The cast throws if the running application is not an AppBase, and then nothing is
            // sent.
            var currentApp = (AppBase)Xamarin.Forms.Application.Current;

            var messages = WifiMessagesManager.GetGetAllFromDeviceMessages();

            await currentApp.DataSenderManager.SendMessages(messages, callback, false);
        }

        /// <summary>
        /// Writes the whole configuration to the device through the same SendMessages path used by
        /// GetConfigFromDevice, using the send batch instead.
        /// </summary>
        public static async Task SendAllToDevice(Action<CallbackData> callback)
        {
            var currentApp = (AppBase)Xamarin.Forms.Application.Current;

            var messages = WifiMessagesManager.GetSendAllDeviceMessages();

            await currentApp.DataSenderManager.SendMessages(messages, callback, false);
        }
    }
}
