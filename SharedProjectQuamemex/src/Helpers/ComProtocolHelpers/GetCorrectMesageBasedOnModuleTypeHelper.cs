/*
 * Picks which concrete protocol message to build for the hardware and app in use.
 * Configuration-state and connect messages depend on whether WifiEtherConfig reports a Samsung
 * module on board, and service-password messages depend on whether the running app's type is Dhw.
 * Callers receive a MessageBase and need not know which variant was chosen.
 */
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;
using SharedProjectQuamemex.Pages;
using SharedProjectQuamemex.NewComProtocol.Messages;
using SharedProjectQuamemex.WifiEtherNewProtocolStd.Messages;
using WebModels.Enums;
using Xamarin.Forms;
using SharedProjectQuamemex.WiFiEtherConfiguration.Data;

namespace SharedProjectQuamemex.Helpers.ComProtocolHelpers
{
    public class GetCorrectMesageBasedOnModuleTypeHelper
    {
        /// <summary>
        /// Read on every call, so it reflects Application.Current at that moment; the cast throws
        /// if the current application is not an AppBase.
        /// </summary>
        private static AppBase CurrentApp => (AppBase)Application.Current;

        public static MessageBase GetConfigurationStateMessage()
        {
            if (WifiEtherConfig.Instance.IsSamsungModuleOnBoard)
            {
                return new WifiModulConfiguraionStateSamsungMessage();
            }
            else
            {
                return new WifiModulConfiguraionStateMessage();
            }
        }

        /// <summary>
        /// Dhw apps get the Pt32 password messages and every other app type gets the six-character
        /// ones; GetSendServicePasswordMessage follows the same rule.
        /// </summary>
        public static MessageBase GetVerifyServicePasswordMessage(string servicePassword)
        {
            if (CurrentApp.AppSpecificData.AppType == AppType.Dhw)
            {
                return new SendVerifyPt32ServicePasswordMessage(servicePassword);
            }
            else
            {
                return new SendVerifySixCharsServicePasswordMessage(servicePassword);
            }
        }

        public static MessageBase GetSendServicePasswordMessage(string newServicePassword)
        {
            if (CurrentApp.AppSpecificData.AppType == AppType.Dhw)
            {
                return new SendPt32ServicePasswordMessage(newServicePassword);
            }
            else
            {
                return new SendSixCharsServicePasswordMessage(newServicePassword);
            }
        }

        /// <summary>
        /// Only the Samsung variant receives shouldExpectResponse; the other branch does not use
        /// the argument.
        /// </summary>
        public static MessageBase GetConnectMessage(bool shouldExpectResponse)
        {
            if (WifiEtherConfig.Instance.IsSamsungModuleOnBoard)
            {
                ConnectSamsungModulMessage result = new ConnectSamsungModulMessage();
                result.ShouldExpectResponse = shouldExpectResponse;
                return result;
            }
            else
            {
                return new ConnectToWifiNetworkOnlyMessage();
            }
        }
    }
}
