/*
 * Builds the day detail screen in code behind, on top of the layout loaded from XAML. It adds a
 * generated top scroll, then a temperature table, then a time picker overlay. Tapping a time label
 * in the table sends an offset. That offset picks an entry, binds the picker's SelectedTime to
 * that entry's Time and shows the picker. OK and Cancel go to view model commands.
 */
using System.Linq;
using Pt41Mqtt.ViewModels;
using Pt41Mqtt.Views;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.QuamemexModels;
using SharedProjectQuamemex.SharedConstants;
using SharedProjectQuamemex.SkiasVisuals;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SharedProjectQuamemex.VisualElementsNoSkiaEfModels.ViewGenerators;
using System;
using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.LocalizationManager;
using SharedProjectQuamemex.VisualElementsNoSkiaEfModels;

namespace Pt41Mqtt.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DayDetailView : Grid
    {
        private readonly DayDetailGridGenerator _dayDetailGenerator;
        private readonly DayDetailViewModel _viewModel;
        private SkiaTimePicker _timePicker;
        private Command<int> _timeLabelPressedCommand;



        public DayDetailView()
        {
            InitializeComponent();
            _viewModel = (DayDetailViewModel)BindingContext;
            _dayDetailGenerator = new DayDetailGridGenerator();

            var topScroll = _dayDetailGenerator.GeneratoTopScroll(_viewModel.CurrentApp.AppData, null);
            topScroll.AddElementToGrid(this, 0, 0);
            // The property creates the command on first read, so the generator receives a ready
            // command.
            var tableGrid = _dayDetailGenerator.GetTempTableGrid(_viewModel.TimeTempTouchEndedCommand, TimeLabelPressedCommand);
            gridForTables.Children.Add(tableGrid);

            // The picker is added last so it draws above the top scroll and the table.
            AddSkiaTimePickerGrid();
        }

        private void AddSkiaTimePickerGrid()
        {            
            var grid = new Grid() { Padding = 10 };
            // Whether the overlay is shown follows the view model's IsTimePickerVisible flag.
            grid.SetBinding(IsVisibleProperty, new Binding()
            {
                Source = _viewModel,
                Path = nameof(_viewModel.IsTimePickerVisible)
            });

            _timePicker = new SkiaTimePicker()
            {
                Style = SharedVisualConstants.GetSkiaTimePickerStyle(),
                OkPressedCommad = _viewModel.TimePickerOkPressedCommand,
                CancelPressedCommand = _viewModel.TimePickerCancelPressedCommand,
                MinutesIncrement = 10
            };
            grid.Children.Add(_timePicker);
            grid.AddElementToGrid(this, 0, 0, 3, 1);
        }

        public Command<int> TimeLabelPressedCommand => _timeLabelPressedCommand ??
            (_timeLabelPressedCommand = new Command<int>(TimeLabelPressedCommandExecute, TimeLabelPressedCommandCanExecute));


        private bool TimeLabelPressedCommandCanExecute(int param)
        {
            return true;
        }

        private void TimeLabelPressedCommandExecute(int param)
        {
            // The offset is relative to the smallest Id: for Ids 5 to 10, param 2 selects Id 7.
            // Min throws on an empty list, and with no matching Id the source is null.
            var min = _viewModel.CurrentApp.AppData.SelectedDayData.TimeTemperatureEntries.Min(x => x.Id);
            var binding = new Binding()
            {
                Source = _viewModel.CurrentApp.AppData.SelectedDayData.TimeTemperatureEntries.FirstOrDefault(x => x.Id == min + param),
                Path = "Time"
            };
            // Each tap replaces the previous binding.
            _timePicker.SetBinding(SkiaTimePicker.SelectedTimeProperty, binding);
            _viewModel.IsTimePickerVisible = true;

        }

        private void OnSizeChanged(object sender, EventArgs e)
        {
            // The picker stays at most 350 wide and is never wider than this view.
            _timePicker.WidthRequest = Math.Min(350, Width);
            _timePicker.HeightRequest = Math.Min(450, Width);
        }
    }
}
