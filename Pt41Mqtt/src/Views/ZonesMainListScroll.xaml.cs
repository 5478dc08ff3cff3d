/*
 * Builds the scrollable list of heating zones in code: each zone from the shared zone repository
 * becomes one tappable row whose colours, texts, image, switch and visibility are bound to that
 * zone's properties, so rows update without being rebuilt. The whole list is rebuilt from scratch
 * in CreateLayout, once at construction and again, on the main thread, whenever the shared config
 * reports a change of ConnectedZonesCount. Each row's text column holds two sub-stacks, one for
 * sensor-type zones (temperatures and mode) and one for pump or boiler zones (operation time); the
 * zone's device type decides which is visible. Tapping a row first flushes queued outgoing
 * messages and then may navigate to the zone detail view.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Pt41Mqtt.Data;
using Pt41Mqtt.Domain;
using Pt41Mqtt.VisualElements;
using Pt41Mqtt.ViewModels;
using Pt41Mqtt.AppSpecificValueConverters;
using Pt41Mqtt.AppSpecificConstants;

using Pt41Shared;
using Pt41Shared.Domain;

using SharedProjectQuamemex.ValueConverters;
using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.Helpers.NavigationHelpers;
using SharedProjectQuamemex.SharedConstants;
using SharedProjectQuamemex.DataSenders;
using SharedProjectQuamemex.NewComProtocol.CallbacksServices;
using SharedProjectQuamemex.Data;

namespace Pt41Mqtt.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ZonesMainListScroll : ScrollView
    {
        /// <summary>
        /// Taken from the BindingContext set up by InitializeComponent; a context that is not a
        /// MainPageViewModel makes the cast throw, and a null context leaves this null so
        /// CreateLayout fails once a zone row is built.
        /// </summary>
        readonly MainPageViewModel _viewModel;

        /// <summary>
        /// Holds the grid of every row built by the last CreateLayout run, in zone order; it is
        /// cleared at the start of each rebuild so it never holds grids from an earlier layout.
        /// </summary>
        private List<Grid> elementGrids = new List<Grid>();

        public ZonesMainListScroll()
        {
            // Must run before the cast below, because the XAML it loads is what supplies the
            // BindingContext and the ZonesStack used by CreateLayout.
            InitializeComponent();
            _viewModel = (MainPageViewModel)BindingContext;
            CreateLayout();
            // Rebuilds the rows whenever the number of connected zones changes, since rows are
            // created per zone rather than through a bound item source.
            Pt41SharedConfig.Instance.AddPropertyChanged("ConnectedZonesCount", OnZonesCountChanged);
        }

        private void OnZonesCountChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // The change notification may arrive off the UI thread, and CreateLayout clears and
            // adds view children, so it is marshalled to the main thread.
            Device.BeginInvokeOnMainThread(CreateLayout);
        }

        /// <summary>
        /// Replaces all rows: old children and grid references are dropped, then one padded frame
        /// with a four-column grid is added to ZonesStack per zone, in repository order.
        /// </summary>
        public void CreateLayout()
        {
            elementGrids.Clear();

            this.ZonesStack.Children.Clear();

            // Starts at -1 because it is incremented at the top of the loop, so the first zone is
            // index 0.
            int i = -1;
            int count = Pt41SpecificData.GetInstance().Repositories.ZoneRepository.GetCount();
            foreach (ZoneModel zone in Pt41SpecificData.GetInstance().Repositories.ZoneRepository.GetAll())
            {
                i = i + 1;

                // The frame's grey background shows only through this padding, so padding works as
                // the separator line between rows; middle rows get 1 above and 1 below, giving a
                // 2-unit line between neighbours, and the outer rows get 2 on their outer edge to
                // match. With a single zone the first-row branch wins, so it gets 2 on top and 1
                // below.
                Thickness paddingToBeSet = new Thickness(0, 1, 0, 1);

                if (i == 0)
                {
                    paddingToBeSet = new Thickness(0, 2, 0, 1); // dve jednotky nahore, jedna dole
                }
                else if (i == count - 1)
                {
                    paddingToBeSet = new Thickness(0, 1, 0, 2); // jedna jednotka nahore,dve dole
                }

                ContentView frame = new ContentView
                {
                    Padding = paddingToBeSet,
                    BackgroundColor = SharedVisualConstants.GreyColorElementsAndUnselected,
                };

                // Hides the whole row, separator padding included, when the zone reports itself
                // not visible.
                frame.SetBinding(VisualElement.IsVisibleProperty, new Binding()
                {
                    Source = zone,
                    Path = "IsVisible"
                });


                // Passes the zone itself as the parameter, so ZoneSelectedCommandExecute knows
                // which row was tapped.
                frame.GestureRecognizers.Add(new TapGestureRecognizer
                {
                    Command = ZoneSelectedCommand,
                    CommandParameter = zone
                });

                // Selected-looking rows get the blue background; all others use the page
                // background, which covers the grey frame except at its padding.
                Binding backBinding = new Binding()
                {
                    Source = zone,
                    Path = "ShouldHaveBlueBackground",
                    Converter = new BoolToObjectConverter<Color>()
                    {
                        TrueObject = SharedVisualConstants.SelectedBlueBgColor,
                        FalseObject = SharedVisualConstants.PageBackground
                    }
                };
                Grid grid = new Grid();
                grid.SetBinding(VisualElement.BackgroundColorProperty, backBinding);
                
                // Row height follows the main page height through the converter, configured with a
                // minimum of 45 and a ratio of 0.05, so rows resize when the page height changes.
                Binding bindingHeight = new Binding()
                {
                    Source = this._viewModel.CurrentApp.MainPage,
                    Path = "Height",
                    Converter = new RootHeightToReguestedHeightConverter()
                    {
                        MinHeight = 45,
                        ParentRatio = 0.05
                    }
                };
                grid.SetBinding(VisualElement.HeightRequestProperty, bindingHeight);

                // Column order is colour strip, image, text, switch; only the text column is
                // star-sized, so it takes whatever width the three auto columns leave.
                grid.ColumnDefinitions = new ColumnDefinitionCollection
                {
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Auto) },
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Auto) },
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Auto) },
                };

                // A 10-unit wide strip at the row's left edge whose colour shows the zone state.
                StackLayout spacingLayout = new StackLayout
                {
                    WidthRequest = 10,
                };

                spacingLayout.SetBinding(VisualElement.BackgroundColorProperty, new Binding
                {
                    Source = zone,
                    Path = "ColorToBeShown",
                    Converter = new ZoneStateToColorConverter()
                });

                Image image = new Image();

                // On iOS the image gets a fixed height of 50; other platforms size it from its
                // source.
                if (Device.RuntimePlatform == Device.iOS)
                {
                    image.HeightRequest = 50;
                }

                image.SetBinding(Image.SourceProperty, new Binding
                {
                    Source = zone,
                    Path = "ImageSource"
                });

                StackLayout textLayout = new StackLayout
                {
                    VerticalOptions = LayoutOptions.Center
                };

                Label lbl = new Label
                {
                    FontAttributes = FontAttributes.Bold,
                    Style = SharedVisualConstants.LabelWhiteStyle
                };
                Binding bindingText = new Binding()
                {
                    Source = zone,
                    Path = "Name"
                };
                lbl.SetBinding(Label.TextProperty, bindingText);

                textLayout.Children.Add(lbl);

                StackLayout lblSensorLayout = this.GetSensorStack(zone);
                StackLayout lblOper2 = this.GetOperationStackForPumpBoiler(zone);

                textLayout.Children.Add(lblSensorLayout);
                textLayout.Children.Add(lblOper2);

                // Switch for temperature keeping; the two-way binding below keeps the zone's
                // IsTempManagedByKeepingTemp in sync, and the view model's command is given the
                // zone as parameter when the state changes.
                ImageSwitch tempKeeping = new ImageSwitch();
                if (Device.RuntimePlatform == Device.iOS)
                {
                    tempKeeping.HeightRequest = 50;
                }
                tempKeeping.StateChangedCommand = _viewModel.IsManagedByKeepingChangedCommand;
                tempKeeping.StateChangedCommandParam = zone;
                tempKeeping.OffImage = VisualConstants.AttenuationOffImageSource;
                tempKeeping.OnImage = VisualConstants.AttenuationOnImageSource;

                Binding bindingIsOn = new Binding()
                {
                    Source = zone,
                    Path = "IsTempManagedByKeepingTemp",
                    Mode = BindingMode.TwoWay
                };
                Binding bindingIsVisible = new Binding()
                {
                    Source = zone,
                    Path = "IsKeepingTempSetable",
                };

                tempKeeping.SetBinding(ImageSwitch.IsOnProperty, bindingIsOn);
                tempKeeping.SetBinding(VisualElement.IsVisibleProperty, bindingIsVisible);

                // Children are added first and then assigned columns; all stay in the default row
                // 0.
                grid.Children.Add(spacingLayout);
                grid.Children.Add(image);
                grid.Children.Add(textLayout);
                grid.Children.Add(tempKeeping);

                Grid.SetColumn(spacingLayout, 0);
                Grid.SetColumn(image, 1);
                Grid.SetColumn(textLayout, 2);
                Grid.SetColumn(tempKeeping, 3);

                frame.Content = grid;

                this.elementGrids.Add(grid);

                this.ZonesStack.Children.Add(frame);
            }
        }

        /// <summary>
        /// Builds the "desired / measured MODE" line, shown only when the zone's device type is in
        /// VisualConstants.OnSwitchEnabledTrueValues.
        /// </summary>
        private StackLayout GetSensorStack(ZoneModel viewModelZone)
        {
            // Spacing is 0 so the asterisk sits right after the desired temperature; the gaps
            // around the slash come from its padding and the mode text's leading space.
            StackLayout layout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Spacing = 0
            };

            Binding visibleBinding = new Binding()
            {
                Source = viewModelZone,
                Path = "ConnectedDevType",
                Converter = new ObjectToBoolConverter<ConnectedDeviceType, bool>()
                {
                    ReturnTrue = true,
                    ReturnFalse = false,
                    TrueObjects = VisualConstants.OnSwitchEnabledTrueValues
                }
            };
            layout.SetBinding(VisualElement.IsVisibleProperty, visibleBinding);

            Label label1 = new Label
            {
                Style = SharedVisualConstants.LabelWhiteStyle,
                FontAttributes = FontAttributes.Bold
            };
            // Formats with one decimal and a degree sign, so 21 shows as "21.0°" and 21.55 rounds
            // to one decimal.
            Binding bindingText1 = new Binding()
            {
                Source = viewModelZone,
                Path = "DesiredTemp",
                StringFormat = "{0:F1}°"
            };
            label1.SetBinding(Label.TextProperty, bindingText1);

            Label labelPost = new Label
            {
                Style = SharedVisualConstants.LabelWhiteStyle,
                FontAttributes = FontAttributes.Bold,
                Text = "*"
            };
            // The asterisk after the desired temperature appears only while the zone is in
            // temporary auto.
            labelPost.SetBinding(VisualElement.IsVisibleProperty, ViewHelper.GetBinding(viewModelZone, "IsTemporaryAuto"));

            Label labelCenter = new Label
            {
                Style = SharedVisualConstants.LabelWhiteStyle,
                FontAttributes = FontAttributes.Bold,
                Padding = new Thickness(5, 0, 5, 0),
                Text = "/"
            };

            Label label2 = new Label
            {
                Style = SharedVisualConstants.LabelBlueStyle,
                FontAttributes = FontAttributes.Bold
            };
            // Shown as given by the zone, without a format string, unlike the desired temperature.
            Binding bindingText2 = new Binding()
            {
                Source = viewModelZone,
                Path = "DisplayedTemp",
            };
            label2.SetBinding(Label.TextProperty, bindingText2);

            layout.Children.Add(label1);
            layout.Children.Add(labelPost);
            layout.Children.Add(labelCenter);
            layout.Children.Add(label2);

            Label labelMode = new Label
            {
                Style = SharedVisualConstants.LabelWhiteStyle
            };
            // Maps the bool to text: true gives " MANU", false gives " AUTO", each with a leading
            // space because the stack has no spacing.
            labelMode.SetBinding(Label.TextProperty, new Binding()
            {
                Source = viewModelZone,
                Path = "IsManuMode",
                Converter = new FunctionsConverter<bool, string>()
                {
                    ConvertValueFunc = isManu => isManu ? " MANU" : " AUTO"
                }
            });
            layout.Children.Add(labelMode);

            return layout;
        }

        /// <summary>
        /// Builds the operation-time line, shown only when the zone's device type is in
        /// VisualConstants.DevicesWithBlueBackground; it is placed under the sensor line in the
        /// same text column.
        /// </summary>
        private StackLayout GetOperationStackForPumpBoiler(ZoneModel viewModelZone)
        {
            StackLayout layout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal
            };

            Binding visibleBinding = new Binding()
            {
                Source = viewModelZone,
                Path = "ConnectedDevType",
                Converter = new ObjectToBoolConverter<ConnectedDeviceType, bool>()
                {
                    ReturnTrue = true,
                    ReturnFalse = false,
                    TrueObjects = VisualConstants.DevicesWithBlueBackground
                }
            };
            layout.SetBinding(VisualElement.IsVisibleProperty, visibleBinding);

            Label lbl = new Label
            {
                Text = Pt41SharedStrings.OperationTime + ":"
            };

            Label lbl2 = new Label
            {
                Style = SharedVisualConstants.LabelBlueStyle
            };
            Binding bindingText2 = new Binding()
            {
                Source = viewModelZone,
                Path = "OperationTimeText",
            };
            lbl2.SetBinding(Label.TextProperty, bindingText2);

            layout.Children.Add(lbl);
            layout.Children.Add(lbl2);

            return layout;
        }

        /// <summary>
        /// Created on first access and cached in the field below, so every row's tap recognizer
        /// shares one command instance.
        /// </summary>
        public Command<ZoneModel> ZoneSelectedCommand
        {
            get
            {
                return _zoneSelectedCommand ?? (_zoneSelectedCommand = new Command<ZoneModel>(ZoneSelectedCommandExecute, ZoneSelectedCommandCanExecute));
            }
        }

        Command<ZoneModel> _zoneSelectedCommand;
        /// <summary>
        /// Always true, so taps are never disabled.
        /// </summary>
        bool ZoneSelectedCommandCanExecute(ZoneModel param)
        {
            return true;
        }
        /// <summary>
        /// Runs on every tap: queued messages are sent without awaiting, even when the view model
        /// then decides not to open the detail view.
        /// </summary>
        void ZoneSelectedCommandExecute(ZoneModel param)
        {
            MessagesWaitingToBeSendManager.GetInstance().SendTheMessagesFireForget(null);
            if (_viewModel.ShouldGoToZoneDetail(param))
            {
                // The selected zone's Id is stored in shared config before navigation, so it is
                // already set when the detail view is shown.
                ComProtocolConfig.Instance.SelectedProgramId = param.Id;
                _viewModel.CurrentApp.NavigationManager.NavigateToView(new NavigationItem(typeof(ZonesMainListScroll), typeof(ZoneDetailView), false), false, false);
            }
        }
    }

}
