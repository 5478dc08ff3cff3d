using System.Collections.Generic;
using System.Linq;
using Pt41Mqtt.Data;
using Pt41Mqtt.Domain;
using Pt41Mqtt.Views;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.SkiasVisuals;
using Xamarin.Forms;

namespace Pt41Mqtt.ViewModels
{
    /// <summary>
    /// Week program of the selected zone: tapping a day graph opens that day for editing.
    /// </summary>
    public class ProgramDetailViewModel : ViewModelBase
    {
        private Command<XYTimeGraph> _programPressedCommand;
        public Command<XYTimeGraph> ProgramPressedCommand
        {
            get
            {
                return _programPressedCommand ?? (_programPressedCommand = new Command<XYTimeGraph>((graph) =>
                {
                    // Set before navigating, because the day view reads the day from the shared
                    // config.
                    ComProtocolConfig.Instance.SelectedDay = graph.DayData.Day;
                    CurrentApp.NavigationManager.NavigateToView(typeof(ProgramDetailView), typeof(DayDetailView), false);
                }, graph => true));
            }
        }

        /// <summary>
        /// The zones that have a program: connected zones with a thermostat or sensor, by id.
        /// </summary>
        public List<ZoneModel> GetPossibleZonesToBeDisplayed()
        {
            return Pt41SpecificData.GetInstance().Repositories.ZoneRepository.GetAll()
                .Where(x => x.ShouldBeVisibleInProgramsScroll).OrderBy(x => x.Id).ToList();
        }

        public ProgramDetailViewModel()
        {
        }
    }
}
