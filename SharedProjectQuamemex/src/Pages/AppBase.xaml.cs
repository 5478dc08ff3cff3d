/*
 * Abstract Xamarin.Forms application base that loads its XAML, registers the shared texts and adds
 * a label style to the app resources, then leaves configuration, pages, navigation and screen
 * hooks to subclasses. OnResumeBase and OnSleepBase drive the connection held by DataSenderManager
 * across app lifecycle changes. On resume it clears the message response manager, hides the
 * loading dialog and restarts the sender when it is MQTT. On sleep, UWP closes a connected USB
 * link. Other platforms stop MQTT, either at once while initial data is still transferring or only
 * after a batch of counter messages has been sent.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.CustomTypes;
using SharedProjectQuamemex.DataSenders;
using SharedProjectQuamemex.EventDrivenDataSenders;
using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.Helpers.FileHelpers;
using SharedProjectQuamemex.Helpers.NavigationHelpers;
using SharedProjectQuamemex.NewComProtocol.CallbacksServices;
using SharedProjectQuamemex.NewComProtocol.Messages;
using SharedProjectQuamemex.SharedConstants;
using SharedProjectQuamemex.WiFiEtherConfiguration.Data;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SharedProjectQuamemex.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public abstract partial class AppBase : Application
    {
        public bool IsDbReady { get; set; }
        public DataSenderManager DataSenderManager { get; set; }
        public int TesterModeCounter { get; set; }

        public abstract EventDrivenDataSenders.IUsbDataSender UsbDataSender { get; }
        public abstract MainPageBase MainPageBase { get; }
        public abstract WifiEtherConfig WifiEtherConfig { get; }
        public abstract ComProtocolConfig ComProtocolConfig { get; }
        public abstract SharedConfig SharedConfig { get; }
        public abstract AppSpecificDataBase AppSpecificData { get; }
        public abstract ViewListGetterBase ViesGetter { get; set; }
        public abstract NavigationManager NavigationManager { get; set; }
        public abstract AppWidthDataBaseNotGeneric AppWidthDataBaseNotGeneric{ get; }

        public AppBase()
        {
            InitializeComponent();
            // Registers the shared texts before any page reads them.
            LocalizationManager.SharedStrings.Init();
            // Added after InitializeComponent so the label style sits alongside whatever the XAML
            // declares and every page can use it from application resources.
            Resources.Add(SharedVisualConstants.LabelWhiteStyle);
        }

        public async Task OnResumeBase()
        {
            // UWP skips the whole resume handling, so no responses are cleared and no sender is
            // restarted there.
            if (Device.RuntimePlatform == Device.UWP)
            {
                return;
            }

            // Runs before the MQTT sender restarts, so responses held from before the sleep are
            // not matched against new traffic.
            MessagesResponsesManager.GetInstance().ClearAll(true);

            DialogsManager.MyHideLoading();

            // Both null checks are needed because the manager or its sender may not exist yet;
            // only an MQTT inner sender is restarted, and any other sender is left as it is.
            if (this.DataSenderManager != null && this.DataSenderManager.DataSender != null)
            {
                if (this.DataSenderManager.DataSender.InnerDataSender is MqttDataSender mqttDataSender)
                {
                    await mqttDataSender.StartMqttSender();
                }
            }
        }

        protected async Task OnSleepBase()
        {
            Logger.GetInstance().LogToFile(LogType.Info, "ON SLEEP");

            // On UWP, sleep only closes a connected USB link and then returns, skipping all the
            // MQTT handling below.
            if (Device.RuntimePlatform == Device.UWP)
            {
                if (ComProtocolConfig.Instance == null)
                {
                    return;
                }

                if (ComProtocolConfig.Instance.IsUsbConnected && this.DataSenderManager != null)
                {
                    Logger.GetInstance().LogToFile(LogType.Info, "Closing usb");

                    await this.DataSenderManager.Disconnect(false);

                    Logger.GetInstance().LogToFile(LogType.Info, "Closing usb DONE");
                }

                return;
            }

            // Off UWP, sleep does nothing unless the app-width data exists and the current inner
            // sender is MQTT.
            if (this.AppWidthDataBaseNotGeneric == null)
            {
                return;
            }

            if (DataSenderManager == null || DataSenderManager.DataSender == null || !(DataSenderManager.DataSender.InnerDataSender is MqttDataSender))
            {
                return;
            }

            // While initial data is still transferring, MQTT is stopped at once without sending
            // the counters, and the flag is reset.
            if (this.AppWidthDataBaseNotGeneric.IsTransferingInitialData)
            {
                await StopMqttSender();
                this.AppWidthDataBaseNotGeneric.IsTransferingInitialData = false;
                return;
            }
            else
            {
                // Otherwise the base, program and constants counters are requested first; MQTT is
                // stopped only inside the callback passed to SendMessages, so the sender stays up
                // until that callback runs.
                var listToSend = new List<NewComProtocol.Messages.AbstractClassesInterfaces.MessageBase>()
                {
                    Helpers.CounterHelper.GetBaseCounterMessage(),
                    new GetProgramCounterMessage(),
                    new GetConstantsCounterMessage()
                };

                await this.DataSenderManager.SendMessages(listToSend,
                    async data =>
                {
                    await StopMqttSender();
                    return;
                }
                    , false);
            }
        }

        /// <summary>
        /// Callers in this file reach it only after checking that DataSenderManager and its
        /// DataSender are non-null and that the inner sender is MQTT.
        /// </summary>
        protected async Task StopMqttSender()
        {
            if (DataSenderManager.DataSender.InnerDataSender is MqttDataSender mqttDataSender)
            {
                await mqttDataSender.StopMqttSender();
            }
        }

        public abstract void NewDeviceCreated();

        public abstract void ActualiseScreen();

        public abstract string AppName { get; }
    }
}
