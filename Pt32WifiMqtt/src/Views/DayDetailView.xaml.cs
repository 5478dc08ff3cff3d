/*
 * Builds a day-detail screen on top of a Grid: a top scroll strip, two table grids and an overlay
 * time picker. Each table shows only while its matching program (temperature or TUV) is selected
 * for editing in the shared app data. Pressing a time label in either table calls back into this
 * view. The view then binds the picker to that entry's Time and shows the picker through the view
 * model. The picker is created at the end of the constructor, so the label command must not run
 * before construction finishes.
 */
using Pt32WifiMqtt.Data;
using Pt32WifiMqtt.ViewModels;
using SharedProjectQuamemex.QuamemexModels;
using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.SharedConstants;
using SharedProjectQuamemex.SkiasVisuals;
using SharedProjectQuamemex.ValueConverters;
using SharedProjectQuamemex.VisualElementsNoSkiaEfModels.ViewGenerators;
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Pt32WifiMqtt.Views {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DayDetailView : Grid {

        readonly DayDetailGridGenerator _dayDetailGenerator;
        readonly DayDetailViewModel _viewModel;
        SkiaTimePicker _timePicker;
        /// <summary>
        /// Created on first access and then reused, so both tables get the same command instance.
        /// </summary>
        Command<int> _timeLabelPressedCommand;
        public Command<int> TimeLabelPressedCommand =>
            _timeLabelPressedCommand ?? (_timeLabelPressedCommand = new Command<int>(TimeLabelPressedCommandExecute, TimeLabelPressedCommandCanExecute));


        public DayDetailView() {
            InitializeComponent();
            // Read after InitializeComponent so a BindingContext set by the XAML is available; a
            // context of another type throws InvalidCastException here.
            _viewModel = (DayDetailViewModel)BindingContext;
            _dayDetailGenerator = new DayDetailGridGenerator();
            _dayDetailGenerator.GeneratoTopScroll(Pt32SpecificData.GetInstance().AppData).AddElementToGrid(this, 0, 0);

            var tempTableGrid = _dayDetailGenerator.GetTempTableGrid(_viewModel.TimeTempTouchEndedCommand, TimeLabelPressedCommand);
            var tuvTableGrid = _dayDetailGenerator.GetTuvTableGrid(_viewModel.TimeTempTouchEndedCommand, TimeLabelPressedCommand);

            // The table is visible only while the selected program is non-null.
            tempTableGrid.SetBinding(IsVisibleProperty, Pt32SpecificData.GetInstance().AppData.GetBinding("SelectedTempProgramForEditing", new IsNullValueConverter { ReturnTrueIfNotNull = true }));
            tuvTableGrid.SetBinding(IsVisibleProperty, Pt32SpecificData.GetInstance().AppData.GetBinding("SelectedTuvProgramForEditing", new IsNullValueConverter { ReturnTrueIfNotNull = true }));

            gridForTables.Children.Add(tempTableGrid);
            gridForTables.Children.Add(tuvTableGrid);
            // Added after the tables, so the picker grid is drawn above them.
            AddSkiaTimePickerGrid();
        }

        private bool TimeLabelPressedCommandCanExecute(int param) => true;

        private void TimeLabelPressedCommandExecute(int param) {
            // The param is an offset from the smallest Id: with Ids 5 to 10 and param 2, the entry
            // with Id 7 is picked. Min throws if the day has no entries.
            var min = Pt32SpecificData.GetInstance().AppData.SelectedDayData.TimeTemperatureEntries.Min(x => x.Id);

            var item = Pt32SpecificData.GetInstance().AppData.SelectedDayData.TimeTemperatureEntries.FirstOrDefault(x => x.Id == min + param);
            var itemBinding = new Binding { Source = item, Path = nameof(TimeTemperatureEntryModel.Time) };
            // In TUV mode the picker steps by whole hours and allows up to 24; otherwise it steps
            // by 10 minutes and allows up to 23.
            _timePicker.MinutesIncrement = Pt32SpecificData.GetInstance().AppData.SelectedProgramForEditing.IsTuvModeSelected ? 60 : 10;
            _timePicker.MaxHoursNumber = Pt32SpecificData.GetInstance().AppData.SelectedProgramForEditing.IsTuvModeSelected ? 24 : 23;
            _timePicker.SetBinding(SkiaTimePicker.SelectedTimeProperty, itemBinding);
            // Setting this flag shows the picker, because the picker grid's IsVisible is bound to
            // it.
            _viewModel.IsTimePickerVisible = true;
        }
        void AddSkiaTimePickerGrid() {
            var gridWithTimePicker = new Grid { Padding = 10 };
            gridWithTimePicker.SetBinding(IsVisibleProperty, new Binding { Source = _viewModel, Path = nameof(DayDetailViewModel.IsTimePickerVisible) });
            _timePicker = new SkiaTimePicker {
                Style = SharedVisualConstants.GetSkiaTimePickerStyle(),
                OkPressedCommad = _viewModel.TimePickerOkPressedCommand,
                CancelPressedCommand = _viewModel.TimePickerCancelPressedCommand,
                MinutesIncrement = 10,
            };
            gridWithTimePicker.Children.Add(_timePicker);

            gridWithTimePicker.AddElementToGrid(this, 0, 0, 3);
        }

        private void OnSizeChanged(object sender, EventArgs e) {
            // Both sizes are capped from the view's Width: a 300-wide view gives a 300 by 300
            // picker.
            _timePicker.WidthRequest = Math.Min(350, this.Width);
            _timePicker.HeightRequest = Math.Min(450, this.Width);
        }
    }
}
