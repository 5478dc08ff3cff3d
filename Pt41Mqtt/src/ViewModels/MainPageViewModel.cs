using Pt41Mqtt.AppSpecificProtocol.Messages.SendingData;
using Pt41Mqtt.Data;
using Pt41Mqtt.Domain;
using Pt41Shared.Domain;
using SharedProjectQuamemex.DataSenders;
using Xamarin.Forms;

namespace Pt41Mqtt.ViewModels
{
    /// <summary>
    /// View model of the main page and of the zone list.
    /// </summary>
    public class MainPageViewModel : ViewModelBase
    {
        private Command<ZoneModel> _isManagedByKeepingChangedCommand;
        /// <summary>
        /// The list's keeping-temperature switch has already written IsTempManagedByKeepingTemp
        /// (flags bit 7) into the zone; the flags of all zones go to the device and the zone is
        /// saved.
        /// </summary>
        public Command<ZoneModel> IsManagedByKeepingChangedCommand
        {
            get
            {
                return _isManagedByKeepingChangedCommand ?? (_isManagedByKeepingChangedCommand = new Command<ZoneModel>(async zone =>
                {
                    MessagesWaitingToBeSendManager.GetInstance().AddMessage(new SendAllZonesFlagsMessage());
                    await Pt41SpecificData.GetInstance().Repositories.ZoneRepository.SaveItemAsync(zone);
                }, zone => true));
            }
        }

        /// <summary>
        /// The pump and boiler rows have no temperature to set, so they do not open the zone
        /// detail; every other zone does (its device type is set there in service mode).
        /// </summary>
        public bool ShouldGoToZoneDetail(ZoneModel zone)
        {
            return zone.ConnectedDevType != ConnectedDeviceType.Pump && zone.ConnectedDevType != ConnectedDeviceType.Boiler;
        }

        public MainPageViewModel()
        {
        }
    }
}
