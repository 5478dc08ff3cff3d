/*
 * Builds a panel with a row of tappable program-name labels at the top and, for each day of the
 * program being edited, a row holding a day label and a time graph. The constructor takes the view
 * model from the binding context and draws both parts once. It then redraws the top row whenever
 * the shared config reports a change to ConnectedZonesCount. Each drawing method clears its
 * container and rebuilds it on the main thread, so repeated calls replace the children instead of
 * adding to them.
 */
using Pt41Mqtt.ViewModels;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.SharedConstants;
using SharedProjectQuamemex.SkiasVisuals;
using SharedProjectQuamemex.ValueConverters;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Pt41Mqtt.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProgramDetailView : Grid
    {
        private readonly ProgramDetailViewModel _viewModel;

        public ProgramDetailView()
        {
            InitializeComponent();
            // This runs after InitializeComponent and before the draw calls, because both draw
            // methods read _viewModel.
            _viewModel = (ProgramDetailViewModel)BindingContext;

            DrawTopScroll();
            DrawDays();

            ((SharedProjectQuamemex.CustomTypes.ConfigBase)Pt41Shared.Pt41SharedConfig.Instance).AddPropertyChanged("ConnectedZonesCount", (o, args) =>
            {
                // Only the name row is rebuilt here; the days grid keeps its children until
                // DrawDays is called again.
                DrawTopScroll();
            });
        }

        public void DrawDays()
        {
            Device.BeginInvokeOnMainThread(
                () =>
                {
                    DaysGrid.Children.Clear();

                    // Each day's grid row is (int)d.Day, with the text in column 0 and the graph
                    // in column 1, so two entries with the same Day would share a row.
                    foreach (var d in Data.Pt41SpecificData.GetInstance().AppData.SelectedProgramForEditing.DayDatas)
                    {
                        //text ("MO")
                        ViewHelper.AddElementToGrid(new Label()
                        {
                            Text = d.DayShortcur,
                            TextColor = Color.White,
                            LineBreakMode = LineBreakMode.NoWrap,
                            HorizontalTextAlignment = TextAlignment.Center,
                            VerticalTextAlignment = TextAlignment.Center,
                            FontSize = 30,
                        }, DaysGrid, (int)d.Day, 0, 1, 1);

                        //graph
                        XYTimeGraph xyGraph = new XYTimeGraph();
                        xyGraph.Margin = 10;
                        xyGraph.HeightRequest = 65;
                        Grid.SetColumn(xyGraph, 1);
                        var style = SharedVisualConstants.NotSelectableXYGraphStyle;
                        xyGraph.Style = style;

                        xyGraph.Day = d.Day;
                        // The graph's Program is bound to SelectedProgramForEditing, so a newly
                        // selected program reaches the existing graphs without a redraw.
                        xyGraph.SetBinding(XYTimeGraph.ProgramProperty, ViewHelper.GetBinding(Data.Pt41SpecificData.GetInstance().AppData, nameof(Data.AppWidthData.SelectedProgramForEditing)));
                        ViewHelper.AddElementToGrid(xyGraph, DaysGrid, (int)d.Day, 1, 1, 1);
                        // Every day's graph sends taps to the same view model command.
                        xyGraph.TappedCommand = _viewModel.ProgramPressedCommand;
                    }
                });
        }

        public void DrawTopScroll()
        {
            Device.BeginInvokeOnMainThread(
            () =>
            {
                topStackForNames.Children.Clear();
                foreach (var phProgram in _viewModel.GetPossibleZonesToBeDisplayed())
                {
                    var label = new Label();
                    label.Style = SharedVisualConstants.LabelWhiteStyle;
                    label.SetBinding(Label.TextProperty, ViewHelper.GetBinding(phProgram, nameof(phProgram.Name)));
                    // The colour follows the shared SelectedProgramId: if it is 3, the label whose
                    // program Id is 3 turns blue and every other label stays white.
                    label.SetBinding(Label.TextColorProperty, ViewHelper.GetBinding(ComProtocolConfig.Instance, nameof(ComProtocolConfig.Instance.SelectedProgramId), new FunctionsConverter<int, Color>()
                    {
                        ConvertValueFunc = (i) =>
                        {
                            return phProgram.Id == i ? SharedVisualConstants.BlueColor : SharedVisualConstants.WhiteColor;
                        }
                    }));
                    label.GestureRecognizers.Add(new TapGestureRecognizer()
                    {
                        Command = new Command(() =>
                        {
                            // Setting the shared id recolours all the labels through the binding
                            // above.
                            ComProtocolConfig.Instance.SelectedProgramId = phProgram.Id;
                        })
                    });
                    topStackForNames.Children.Add(label);
                }
            });
        }
    }
}
