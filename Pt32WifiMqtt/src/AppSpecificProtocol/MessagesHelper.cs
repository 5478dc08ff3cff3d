/*
 * Picks between the OPT and non-OPT variants of the thermostat status request, the send message
 * and the response, based on the IsOpt flag of the app's data object. The flag is read on every
 * call, so changing it changes what later calls return, while the app object itself is captured
 * only once.
 */
using SharedProjectQuamemex.NewComProtocol;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;
using WebModels.Enums;
using Xamarin.Forms;
using Pt32WifiMqtt.AppSpecificProtocol.Messages;
using Pt32WifiMqtt.AppSpecificProtocol.Responses.ThermSettings;
using SharedProjectQuamemex.QuamemexModels;
using SharedProjectQuamemex.Pages;

namespace Pt32WifiMqtt.AppSpecificProtocol
{
    public static class MessagesHelper
    {
        /// <summary>
        /// Cast and stored when the class is first used, so Application.Current must already be an
        /// AppBase by then or the cast throws.
        /// </summary>
        static AppBase app = (AppBase)Application.Current;
        public static MessageBase GetGetThermStatusMessage()
        {
            if (app.AppWidthDataBaseNotGeneric.IsOpt)
            {
                return new GetThermSettingsMessageOtp();
            }
            return new GetThermSettingsMessage();
        }

        public static MessageBase GetSendThermStatusMessage(bool shouldActivateGeofencing = false)
        {
            if (app.AppWidthDataBaseNotGeneric.IsOpt)
            {
                return new SendThermStatusMessageOpt(shouldActivateGeofencing);
            }
            return new SendThermSettingMessage(shouldActivateGeofencing);
        }

        public static ResponseBase GetThermStatusResponse(DeviceType deviceType)
        {
            if (app.AppWidthDataBaseNotGeneric.IsOpt)
            {
                return new ThermStatusResponseOpt();
            }
            return new ThermStatusResponse();
        }
    }
}
