/*
 * Relays change notifications from the connection config, the shared configs, the selected device,
 * the page layout manager and the navigation manager to the app's data objects. Most handlers do
 * this by re-raising PropertyChanged for computed properties so that bindings read them again.
 * Init calls InitBase first and then only adds subscriptions, so calling it a second time would
 * attach every handler again. The only state kept here is _oldProgramSelected: it records which
 * zone currently has SelectedProgramPropChanged attached, and it moves to the new zone each time
 * the selected program id changes. Some handlers also send queued messages or save changed zones
 * to the repository.
 */
using System.Linq;
using SharedProjectQuamemex.QuamemexModels;
using Xamarin.Forms;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.Models;
using SharedProjectQuamemex.NewComProtocol.CallbacksServices;
using SharedProjectQuamemex.CustomTypes;
using Pt41Mqtt.Domain;
using Pt41Shared;
using Pt41Shared.Domain;
using SharedProjectQuamemex.DataSenders;
using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.LocalizationManager;
using SharedProjectQuamemex.WiFiEtherConfiguration.Data;

namespace Pt41Mqtt.Data
{
    /// <summary>
    /// T is only passed on to the base class; the handlers here work through the App instance and
    /// the Pt41SpecificData singleton.
    /// </summary>
    public class AppPropertyChangedHandlers<T> : AppPropertyChangedHandlesBase<T> where T : ProgramModel
    {  
        /// <summary>
        /// The zone that SelectedProgramPropChanged is attached to, kept so the handler can be
        /// detached before it is attached to the next selection; otherwise an earlier selection
        /// would go on refreshing the detail state.
        /// </summary>
        private ProgramModel _oldProgramSelected;

        /// <summary>
        /// Read once when the object is built, so it must be created after Application.Current
        /// holds the App.
        /// </summary>
        private App currentApp = (App) Application.Current;

        public AppPropertyChangedHandlers(AppWidthDataBase<T> appData) : base(appData)
        {
        }

        public override void Init()
        {
            InitBase();

            // The handler is attached to the SelectedDevice object present at this moment, so port
            // and IP edits on that object are copied into the communication config.
            Pt41SpecificData.GetInstance().Pt41AppWidthDataNotGen.SelectedDevice.PropertyChanged += (sender, args) =>
            {
                if (args.PropertyName == nameof(DeviceDataInDbModel.PortNumber))
                    ComProtocolConfig.Instance.PortNumber = Pt41SpecificData.GetInstance().Pt41AppWidthDataNotGen
                        .SelectedDevice.PortNumber;
                if (args.PropertyName == nameof(DeviceDataInDbModel.IpAddress))
                    ComProtocolConfig.Instance.IpAddressOfDevice =
                       Pt41SpecificData.GetInstance().Pt41AppWidthDataNotGen.SelectedDevice.IpAddress;
            };

            // Both connection flags feed the computed IsNoUsbDeviceConnected, so a change to
            // either one makes it re-evaluate.
            ComProtocolConfig.Instance.AddPropertyChanged(nameof(ComProtocolConfig.Instance.IsAnyDeviceConnected), (o, args) =>
            {
                Pt41SpecificData.GetInstance().Pt41AppWidthDataNotGen.RaisePropertyChanged(nameof(Pt41AppWidthDataNoGeneric.IsNoUsbDeviceConnected));
            });

            ComProtocolConfig.Instance.AddPropertyChanged(nameof(ComProtocolConfig.Instance.IsUsbConnected), (o, args) =>
            {
                Pt41SpecificData.GetInstance().Pt41AppWidthDataNotGen.RaisePropertyChanged(nameof(Pt41AppWidthDataNoGeneric.IsNoUsbDeviceConnected));
            });

            // A new selected zone id changes every AppData property derived from the selection, so
            // all of them are raised again, along with the title.
            ComProtocolConfig.Instance.AddPropertyChanged(nameof(ComProtocolConfig.Instance.SelectedProgramId), (o, args) =>
            {
                currentApp.AppData.RaisePropertyChanged(nameof(currentApp.AppData.AreZoneDetailElementsEnabled));
                currentApp.AppData.RaisePropertyChanged(nameof(currentApp.AppData.SelectedProgramForEditing));
                currentApp.AppData.RaisePropertyChanged(nameof(currentApp.AppData.SelectedTempProgramForEditing));
                currentApp.AppData.RaisePropertyChanged(nameof(currentApp.AppData.SelectedDayData));
                currentApp.AppData.RaisePropertyChanged(nameof(currentApp.AppData.SelectedDayDataTemp));
                currentApp.AppWidthDataBaseNotGeneric.RaisePropertyChanged(nameof(currentApp.AppWidthDataBaseNotGeneric.Title));

                // Called directly to also refresh CurrentDayData, the zone backgrounds and
                // IsOutputOn.
                SelectedZoneIndexChanged(o, args);


                // Detach from the previous zone first, so only the current selection drives
                // SelectedProgramPropChanged.
                if (_oldProgramSelected != null)
                    _oldProgramSelected.PropertyChanged -= SelectedProgramPropChanged;

                // Read after the id change, so this is the newly selected zone; the null checks
                // cover the case where no zone is found.
                _oldProgramSelected = currentApp.AppData.SelectedProgramForEditing;

                if (_oldProgramSelected != null)
                    _oldProgramSelected.PropertyChanged += SelectedProgramPropChanged;
            });

            // The day detail's title names the selected day.
            ComProtocolConfig.Instance.AddPropertyChanged(nameof(ComProtocolConfig.Instance.SelectedDay), (o, args) =>
                currentApp.AppWidthDataBaseNotGeneric.RaisePropertyChanged(nameof(currentApp.AppWidthDataBaseNotGeneric.Title)));

            // ShouldHaveBlueBackground reads ColumnCount, so after a layout change every zone's
            // background is re-evaluated.
            currentApp.MainPageBase.MainPageManager.PropertyChanged += async (o, args) =>
            {
                if (args.PropertyName == nameof(currentApp.MainPageBase.MainPageManager.ColumnCount)) //the app is changing the page orientation
                {
                    // Awaited first, so backgrounds are raised again only after the queued
                    // messages have been sent.
                    await MessagesWaitingToBeSendManager.GetInstance().SendTheMessages(null);

                    foreach (var zone in Pt41SpecificData.GetInstance().Repositories.ZoneRepository.GetAll())
                        zone.RaisePropertyChanged(nameof(zone.ShouldHaveBlueBackground));
                }
            };

            currentApp.NavigationManager.PropertyChanged += async (o, args) =>
            {
                // Any messages queued while the previous item was shown are sent when the item
                // changes.
                if (args.PropertyName == nameof(currentApp.NavigationManager.CurrentlyShownItem)) //the user has changed the item on the UI
                    await MessagesWaitingToBeSendManager.GetInstance().SendTheMessages(null);
            };

            // A language change renames the boiler and pump zones and saves them.
            SharedConfig.Instance.AddPropertyChanged(nameof(SharedConfig.Instance.LanguageIndex), AppLanguageChanged);

            // The language picked in About device goes to the device, as in the PT32 app.
            ComProtocolConfig.Instance.AddPropertyChanged(nameof(ComProtocolConfig.SelectedDeviceLanguage), async (o, args) =>
            {
                await currentApp.DataSenderManager.SendMessage(new SharedProjectQuamemex.NewComProtocol.Messages.ConstantMessages.SendingData.SendLanguageMessage());
            });

            Pt41SharedConfig.Instance.AddPropertyChanged(nameof(Pt41SharedConfig.Instance.ConnectedZonesCount),
                ConnectedZonesCountChanged);

            Pt41SharedConfig.Instance.AddPropertyChanged(nameof(Pt41SharedConfig.Instance.KeepingTemp), async (sender, args) =>
            {
                // Only zones in keeping-temperature mode follow the new value. DesiredTemp ignores
                // writes while keeping temperature is active, and the getter reads the config
                // value directly, so those zones are told that it changed.
                var zones = Pt41SpecificData.GetInstance().Repositories.ZoneRepository.GetAll().Where(x => x.IsTempManagedByKeepingTemp).ToList();
                // Only the filtered zones are notified and saved; when none match, an empty list
                // is saved.
                foreach (var zone in zones) zone.RaisePropertyChanged(nameof(ZoneModel.DesiredTemp));

                await Pt41SpecificData.GetInstance().Repositories.ZoneRepository.SaveItemsAsync(zones);
            });

            WifiEtherConfig.Instance.AddPropertyChanged(nameof(WifiEtherConfig.Instance.ConnectedWifiEtherDeviceType), (o, args) =>
            {
            });

            WifiEtherConfig.Instance.AddPropertyChanged(nameof(WifiEtherConfig.Instance.WifiEtherFirmwareNumber), (o, args) =>
            {
            });
        }

        /// <summary>
        /// IsVisible and ShouldBeVisibleInProgramsScroll compare each zone's Id with
        /// ConnectedZonesCount, so every zone is raised again; raising the count from 3 to 5, for
        /// example, makes the zones with Ids 4 and 5 visible.
        /// </summary>
        private void ConnectedZonesCountChanged(object arg1, System.ComponentModel.PropertyChangedEventArgs arg2)
        {
            var zones = Pt41SpecificData.GetInstance().Repositories.ZoneRepository.GetAll();

            foreach (var zone in zones)
            {
                zone.RaisePropertyChanged(nameof(zone.IsVisible));
                zone.RaisePropertyChanged(nameof(zone.ShouldBeVisibleInProgramsScroll));
            }
        }

        /// <summary>
        /// Has the shape of a PropertyChanged handler but is called directly from the
        /// SelectedProgramId handler; its arguments are not used.
        /// </summary>
        private void SelectedZoneIndexChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            currentApp.AppData.RaisePropertyChanged(nameof(currentApp.AppData.SelectedProgramForEditing));
            currentApp.AppData.RaisePropertyChanged(nameof(currentApp.AppData.SelectedDayData));
            currentApp.AppData.RaisePropertyChanged(nameof(currentApp.AppData.CurrentDayData));
            currentApp.AppData.RaisePropertyChanged(nameof(currentApp.AppData.AreZoneDetailElementsEnabled));

            var zones = Pt41SpecificData.GetInstance().Repositories.ZoneRepository.GetAll();

            // ShouldHaveBlueBackground compares each zone's Id with SelectedProgramId, so every
            // zone is raised again, not only the old and new selection.
            foreach (var zone in zones) 
                zone.RaisePropertyChanged(nameof(zone.ShouldHaveBlueBackground));

            // With no selected zone, the output is reported as off.
            ComProtocolConfig.Instance.IsOutputOn = Pt41SpecificData.GetInstance().AppData.SelectedProgramForEditing?.StateOfZone == ZoneState.OtuputOn;
        }

        /// <summary>
        /// Attached only to the selected zone. The first three properties are inputs of
        /// AreZoneDetailElementsEnabled; a StateOfZone change keeps IsOutputOn in step while the
        /// zone stays selected.
        /// </summary>
        private void SelectedProgramPropChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ZoneModel.WasSwitchedOffByUser))
            {
                currentApp.AppData.RaisePropertyChanged(nameof(currentApp.AppData.AreZoneDetailElementsEnabled));
                return;
            }

            if (e.PropertyName == nameof(ZoneModel.IsTempManagedByKeepingTemp))
            {
                currentApp.AppData.RaisePropertyChanged(nameof(currentApp.AppData.AreZoneDetailElementsEnabled));
                return;
            }

            if (e.PropertyName == nameof(ZoneModel.ConnectedDevType))
            {
                currentApp.AppData.RaisePropertyChanged(nameof(currentApp.AppData.AreZoneDetailElementsEnabled));
                return;
            }

            if(e.PropertyName == nameof(ZoneModel.StateOfZone))
                ComProtocolConfig.Instance.IsOutputOn = Pt41SpecificData.GetInstance().AppData.SelectedProgramForEditing.StateOfZone == ZoneState.OtuputOn;

        }

        private async void AppLanguageChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            var zones = Pt41SpecificData.GetInstance().Repositories.ZoneRepository.GetAll();

            // ZoneModel.Name already returns the localized text for Boiler and Pump zones, so this
            // assignment stores the new-language name in the zone before it is saved.
            var boilers = zones.Where(x => x.ConnectedDevType == ConnectedDeviceType.Boiler).ToList();

            var pumps = zones.Where(x => x.ConnectedDevType == ConnectedDeviceType.Pump).ToList();

            foreach (var boiler in boilers) boiler.Name = Pt41SharedStrings.Boiler;

            foreach (var pump in pumps) pump.Name = Pt41SharedStrings.Pump;

            // The toast is shown before the two saves are awaited.
            DialogsManager.ShowToast(SharedStrings.LangChangedToastText);

            await Pt41SpecificData.GetInstance().Repositories.ZoneRepository.SaveItemsAsync(boilers);
            await Pt41SpecificData.GetInstance().Repositories.ZoneRepository.SaveItemsAsync(pumps);
        }
    }
}
