using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using SharedProjectQuamemex.CustomTypes;
using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.Helpers.ComProtocolHelpers;
using SharedProjectQuamemex.LocalizationManager;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;
using SharedProjectQuamemex.Pages;
using SharedProjectQuamemex.QuamemexModels;
using SharedProjectQuamemex.Repositories;
using SharedProjectQuamemex.RepositoriesAsync;
using SharedProjectQuamemex.WiFiEtherConfiguration.Data;
using SharedProjectQuamemex.WifiEtherNewProtocolStd.Messages;
using WebModels.Enums;

namespace SharedProjectQuamemex.Data
{
    /// <summary>
    /// What each app tells the shared code about itself: protocol limits, the messages it sends,
    /// its repositories and data objects, and the device types it serves.
    /// </summary>
    public abstract class AppSpecificDataBase
    {
        public abstract int MaxMultimessageMessagePayloadLength { get; }

        public abstract int MaxMultimessageResponsePayloadLength { get; }

        /// <summary>
        /// Sent after the holiday settings change; null sends nothing.
        /// </summary>
        public abstract MessageBase MessageToBeSendAfterHolidayChanged { get; }

        /// <summary>
        /// For each counter-changing message interface, the action that zeroes its counter.
        /// </summary>
        public abstract Dictionary<Type, Action<MessageBase>> CounterChangerTypesAndResetActions { get; }

        public abstract bool IsUsingMessagesIdentification { get; }

        public abstract bool IsEthernetPossible { get; }

        /// <summary>
        /// Run before the data is read from the device; null runs nothing.
        /// </summary>
        public abstract Func<Task> FuncToDoIfFromDevice { get; }

        public abstract List<MessageBase> MessagesToBeSendAfterAllOtherLoadedFromDevice { get; }

        public abstract MessagesContainerBase MessagesContainer { get; set; }

        public abstract AppPropertyChangedNotGenericBase AppPropertyChangedHandlerNotGen { get; set; }

        public abstract AppWidthDataBaseNotGeneric AppWidthDataNotGen { get; }

        public abstract AppDataObjectBase AppDataObject { get; set; }

        /// <summary>
        /// Only devices of these types are offered after a login.
        /// </summary>
        public abstract List<DeviceType> DeviceTypesInTheApp { get; }

        public abstract AppType AppType { get; }

        public abstract DayDataModel SelectedDayData { get; }

        public abstract ConfigRepositoryBase<ComProtocolConfig> ComProtocolConfigRepository { get; }

        public abstract ConfigRepositoryBase<SharedConfig> SharedConfigRepository { get; }

        public abstract ConfigRepositoryBase<WifiEtherConfig> WifiEtherConfigRepository { get; }

        public abstract DeviceDataInDbRepository UsedDevicesRepositoryBase { get; }

        public abstract TimeTempRepositoryAsync TimeTempRepo { get; }

        public abstract IProgramRepository ProgramRepository { get; }

        public LanguageOfDeviceHelper LanguagesOfDeviceHelper { get; set; }

        /// <summary>
        /// True while the device on USB answers as its bootloader (firmware update mode).
        /// </summary>
        public bool IsBootloaderConnected { get; set; }

        public abstract Task Init();

        public abstract List<MessageBase> GetMessagesToBeSendBeforeDisconnect();

        /// <summary>
        /// The user picked all devices after login; an app with a device overview shows it.
        /// </summary>
        public virtual void AllDevicesSelected()
        {
        }

        /// <summary>
        /// Switches the module to its own access point with the SSID and password in
        /// WifiEtherConfig.
        /// </summary>
        public async void ActivateApMode()
        {
            var currentApp = (AppBase)Xamarin.Forms.Application.Current;
            WifiEtherConfig.Instance.IsApModeSelected = true;
            DialogsManager.MyShowLoading(SharedStrings.Working);
            await currentApp.DataSenderManager.SendMessages(new List<MessageBase>
            {
                new SendApSSIDMessage(),
                new SendApPasswordMessage(),
                new SendCommunicationTypeMessage(),
                GetCorrectMesageBasedOnModuleTypeHelper.GetConnectMessage(true),
            }, data =>
            {
                DialogsManager.MyHideLoading();
                if (!data.IsError)
                {
                    DialogsManager.ShowSuccess(SharedStrings.Ok);
                }
            });
        }
    }
}
