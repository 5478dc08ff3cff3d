/*
 * Builds the program editing panel: a row of tappable program name labels above a grid of day
 * rows, each with a day label and a time graph. Tapping a name writes its Id to the shared
 * SelectedProgramIdForEditing, and the label colours follow that value through their bindings. The
 * graphs bind to the selected program in the shared app data. Both drawing methods queue their
 * work on the main thread and clear their container first, so calling them again rebuilds the
 * panel rather than adding to it.
 */
using Pt32WifiMqtt.Data;
using Pt32WifiMqtt.ViewModels;
using SharedProjectQuamemex;
using SharedProjectQuamemex.QuamemexModels;
using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.SharedConstants;
using SharedProjectQuamemex.SkiasVisuals;
using SharedProjectQuamemex.ValueConverters;
using SharedProjectQuamemex.VisualElementsNoSkiaEfModels;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Pt32WifiMqtt.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProgramDetailView : StackLayout
    {
        private readonly ProgramDetailViewModel _viewModel;

        public ProgramDetailView()
        {
            InitializeComponent();
            // The cast needs InitializeComponent to have run first, and it throws if the XAML
            // binding context is not a ProgramDetailViewModel. The queued drawing lambdas read
            // this field later.
            this._viewModel = (ProgramDetailViewModel)this.BindingContext;
            this.DrawTopScroll();
            // Seven auto-height rows, one per day. DrawDays uses (int)dayData.Day as the row
            // index, so Day values must fall in 0–6.
            DaysGrid.RowDefinitions = new RowDefinitionCollection();
            for (int i = 0; i < 7; i++)
            {
                DaysGrid.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });
            }
            DrawDays();
        }

        public void DrawTopScroll()
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                // Clearing first lets repeated calls replace the labels instead of appending
                // duplicates.
                topStackForNames.Children.Clear();
                foreach (Pt32WifiProgram pt32WifiProgram in Pt32SpecificData.GetInstance().Repositories.ProgramRepository.GetAll().ToList())
                {
                    Label label = new Label()
                    {
                        Margin = new Thickness(10, 10, 10, 15),
                    };
                    label.SetBinding(Label.TextProperty, ViewHelper.GetBinding(pt32WifiProgram, nameof(pt32WifiProgram.Name)));
                    // The converter compares each label's own program Id with the selected Id. For
                    // example, if the selected Id is 3, program 3 is shown blue and every other
                    // program white.
                    label.SetBinding(Label.TextColorProperty, ViewHelper.GetBinding(Pt32Config.Instance, nameof(Pt32Config.Instance.SelectedProgramIdForEditing),
                            new FunctionsConverter<int, Color>
                            {
                                ConvertValueFunc = (i) => { return pt32WifiProgram.Id == i ? SharedVisualConstants.BlueColor : SharedVisualConstants.WhiteColor; }
                            }));
                    label.GestureRecognizers.Add(new TapGestureRecognizer()
                    {
                        Command = new Command(() =>
                        {
                            Pt32Config.Instance.SelectedProgramIdForEditing = pt32WifiProgram.Id;
                        })
                    });
                    // Only the program with Id 10 gets a visibility binding. All other labels stay
                    // visible.
                    if (pt32WifiProgram.Id == 10)
                    {
                        // The converter ignores the DeviceType value it receives and returns
                        // IsOpt. Visibility is re-evaluated whenever the selected device's
                        // DeviceType changes.
                        label.SetBinding(IsVisibleProperty, ViewHelper.GetBinding(_viewModel.CurrentApp.AppWidthDataBaseNotGeneric.SelectedDevice, "DeviceType",
                            new FunctionsConverter<WebModels.Enums.DeviceType, bool>
                            {
                                ConvertValueFunc = ((deviceType) => { return _viewModel.CurrentApp.AppWidthDataBaseNotGeneric.IsOpt; })
                            }));
                    }
                    topStackForNames.Children.Add(label);
                }
            });
        }

        public void DrawDays()
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                DaysGrid.Children.Clear();
                foreach (DayDataModel dayData in Pt32SpecificData.GetInstance().AppData.SelectedProgramForEditing.DayDatas)
                {
                    // Column 0 holds the day's short name, placed in the day's row.
                    ViewHelper.AddElementToGrid(new Label { Text = dayData.DayShortcur, TextColor = Color.White, LineBreakMode = LineBreakMode.NoWrap, HorizontalTextAlignment = TextAlignment.Center, VerticalTextAlignment = TextAlignment.Center, FontSize = 30 }, DaysGrid, (int)dayData.Day, 0, 1, 1);
                    XYTimeGraph graph = new XYTimeGraph
                    {
                        Margin = 10,
                        HeightRequest = 65,
                        Style = SharedVisualConstants.NotSelectableXYGraphStyle,
                        Day = dayData.Day
                    };
                    Grid.SetColumn(graph, 1);
                    // The day rows are built from the program selected at draw time. Each graph's
                    // Program then follows SelectedProgramForEditing through this binding.
                    graph.SetBinding(XYTimeGraph.ProgramProperty, ViewHelper.GetBinding(Pt32SpecificData.GetInstance().AppData, "SelectedProgramForEditing"));
                    ViewHelper.AddElementToGrid(graph, DaysGrid, (int)dayData.Day, 1, 1, 1);
                    // All graphs share the view model's command.
                    graph.TappedCommand = _viewModel.GraphTappedCommand;
                }
            });
        }
    }
}
