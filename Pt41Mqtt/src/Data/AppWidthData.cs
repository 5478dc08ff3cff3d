/*
 * Computes the Pt41 app's selection-based view state. The selected zone is looked up in the zone
 * repository on every read, using ComProtocolConfig.SelectedProgramId, and the other properties
 * are derived from it. Nothing is cached, so changes reach the UI only when
 * AppPropertyChangedHandlers raises these property names.
 */
using System.Collections.ObjectModel;
using System.Linq;
using SharedProjectQuamemex.QuamemexModels;
using Xamarin.Forms;
using SharedProjectQuamemex.Data;
using static SharedProjectQuamemex.CustomTypes.DayOfWeek;
using SharedProjectQuamemex.Models;
using Pt41Mqtt.Domain;
using Pt41Shared.Domain;
using SharedProjectQuamemex;

namespace Pt41Mqtt.Data
{
    public class AppWidthData : AppWidthDataBase<ZoneModel>
    {
        private App currentApp => (App) Xamarin.Forms.Application.Current;

        public ObservableCollection<ConfigurationModel> Configurations = new ObservableCollection<ConfigurationModel>();

        public AppWidthData()
        {
        }

        /// <summary>
        /// False when no zone is selected, when the zone was switched off by the user, when keeping
        /// temperature manages it, or when it is a Switch device.
        /// </summary>
        public bool AreZoneDetailElementsEnabled
        {
            get
            {
                if (SelectedProgramForEditing == null)
                    return false;

                return !SelectedProgramForEditing.WasSwitchedOffByUser && !SelectedProgramForEditing.IsTempManagedByKeepingTemp && SelectedProgramForEditing.ConnectedDevType !=
                       ConnectedDeviceType.Switch;
            }
        }

        public override ZoneModel SelectedProgramForEditing => Pt41SpecificData.GetInstance().Repositories.ZoneRepository.GetById(ComProtocolConfig.Instance.SelectedProgramId);

        /// <summary>
        /// The temp program is the selected zone only when neither TUV mode nor time mode is on.
        /// </summary>
        public override ZoneModel SelectedTempProgramForEditing => SelectedProgramForEditing != null && !SelectedProgramForEditing.IsTuvModeSelected && !SelectedProgramForEditing.IsTimeMode ? SelectedProgramForEditing : null;

        /// <summary>
        /// TUV and time programs have no editing target in this app, so both always return null.
        /// </summary>
        public override ZoneModel SelectedTuvProgramForEditing => null;

        public override ZoneModel SelectedTimeProgramForEditing => null;

        /// <summary>
        /// Day of the selected zone's entry that is currently active; this needs a selected zone
        /// that has such an entry.
        /// </summary>
        public MyDayOfWeek CurrentDayData => SelectedProgramForEditing.DayDatas.First(x => x.IsCurrentlyActive).Day;
    }
}
