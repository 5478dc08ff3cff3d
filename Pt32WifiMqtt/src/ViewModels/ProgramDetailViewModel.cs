/*
 * Handles taps on a program's day graph. The tapped graph's day becomes
 * ComProtocolConfig.SelectedDay, then the app navigates from ProgramDetailView to DayDetailView.
 */
using Pt32WifiMqtt.Data;
using Pt32WifiMqtt.Views;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.Models;
using SharedProjectQuamemex.Pages;
using SharedProjectQuamemex.SkiasVisuals;
using Xamarin.Forms;

namespace Pt32WifiMqtt.ViewModels
{
    public class ProgramDetailViewModel : Pt32ViewModelBase
    {
        private Command<XYTimeGraph> _graphTappedCommand;
        public Command<XYTimeGraph> GraphTappedCommand
        {
            get
            {
                return _graphTappedCommand ?? (_graphTappedCommand = new Command<XYTimeGraph>((graph) =>
                {
                    // The day is read from the command parameter, so the binding must pass the
                    // tapped XYTimeGraph.
                    SharedProjectQuamemex.Data.ComProtocolConfig.Instance.SelectedDay = graph.DayData.Day;

                    CurrentApp.NavigationManager.NavigateToView(typeof(ProgramDetailView), typeof(DayDetailView), false);
                },
                (XYTimeGraph data) =>
                {
                    return true;
                }));
            }
        }

        public ProgramDetailViewModel()
        {
        }
    }
}
