/*
 * Builds the icon buttons shown in the app's top bar. Each TopStackNavigationView pairs a list of
 * view types where it is visible with a command and an image. All the commands come from a single
 * HamburgerCommands instance created per call. Most icons have a fixed image, but the connect
 * icon's image is bound to the connection state, so it switches between connected and disconnected
 * pictures.
 */
using System.Collections.Generic;
using Pt41Mqtt.Views;
using SharedProjectQuamemex.CustomTypes;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.Helpers.NavigationHelpers;
using SharedProjectQuamemex.SharedConstants;
using SharedProjectQuamemex.ValueConverters;
using SharedProjectQuamemex.Views;
using Xamarin.Forms;

namespace Pt41Mqtt.Data
{
    public class TopStackItems
    {
        #region Methods

        public static List<TopStackNavigationView> GetTopStackImages()
        {
            // A new HamburgerCommands is created for each call, and every item in the returned
            // list shares it. Its constructor reads Application.Current, so this must run after
            // the App exists.
            var pt41Commands = new HamburgerCommands();
            var topStackViews = new List<TopStackNavigationView>();
            // No Source is set on this image, because the binding below supplies it.
            var connectImage = new Image
            {
                HeightRequest = SharedVisualConstants.TopStackItemWidth,
                WidthRequest = SharedVisualConstants.TopStackItemWidth,
                VerticalOptions = LayoutOptions.Center,
            };
            // The binding takes the ComProtocolConfig singleton as its source, and the path string
            // must match that property's name exactly. The converter maps true to
            // ConnectedImageSource and false to DisconnectedImageSource.
            connectImage.SetBinding(Image.SourceProperty,
                    new Binding
                    {
                        Source = ComProtocolConfig.Instance,
                                Path = "IsAnyDeviceConnected",
                                Converter = new BoolToObjectConverter<ImageSource>
                                {
                                        TrueObject = SharedVisualConstants.ConnectedImageSource, FalseObject = SharedVisualConstants.DisconnectedImageSource
                                }
                    });
            // The rename icon appears on the day, zone and program detail views. RenameZoneCommand
            // acts on SelectedProgramForEditing and does nothing when that is null.
            topStackViews.Add(new TopStackNavigationView(
                    new List<ViewVisibleDelimiter> { new ViewVisibleDelimiter((typeof(DayDetailView)), true),
                            new ViewVisibleDelimiter((typeof(ZoneDetailView)), true),
                            new ViewVisibleDelimiter((typeof(ProgramDetailView)), true) }, pt41Commands.RenameZoneCommand, new Image
                            {
                                    HeightRequest = SharedVisualConstants.TopStackItemWidth, WidthRequest = SharedVisualConstants.TopStackItemWidth,
                                    Source = SharedVisualConstants.EditImageSource,
                                    VerticalOptions = LayoutOptions.Center
                            }));
            // HamburgerCommands does not declare RenameDeviceCommand, so it comes from
            // TopStackCommandsBase. This item is visible on AboutDeviceView only.
            topStackViews.Add(new TopStackNavigationView(new List<ViewVisibleDelimiter> { new ViewVisibleDelimiter((typeof(AboutDeviceView)), true) }, pt41Commands.RenameDeviceCommand, new Image
            {
                HeightRequest = SharedVisualConstants.TopStackItemWidth,
                WidthRequest = SharedVisualConstants.TopStackItemWidth,
                Source = SharedVisualConstants.EditImageSource,
                VerticalOptions = LayoutOptions.Center
            }));
            // Zone copying appears only on ProgramDetailView, where the program being edited is
            // the copy source.
            topStackViews.Add(
                    new TopStackNavigationView(
                            new List<ViewVisibleDelimiter> { new ViewVisibleDelimiter((typeof(ProgramDetailView)), true) },
                            pt41Commands.CopyZoneCommand,
                            new Image
                            {
                                    HeightRequest = SharedVisualConstants.TopStackItemWidth, WidthRequest = SharedVisualConstants.TopStackItemWidth,
                                    Source = SharedVisualConstants.CopyZoneImageSource,
                                    VerticalOptions = LayoutOptions.Center
                            }));
            // Day copying appears only on DayDetailView. CopyDayCommand reads SelectedDayData
            // without a null check, so it depends on a day being selected in that view.
            topStackViews.Add(
                    new TopStackNavigationView(
                            new List<ViewVisibleDelimiter> { new ViewVisibleDelimiter((typeof(DayDetailView)), true) },
                            pt41Commands.CopyDayCommand,
                            new Image
                            {
                                    HeightRequest = SharedVisualConstants.TopStackItemWidth, WidthRequest = SharedVisualConstants.TopStackItemWidth,
                                    Source = SharedVisualConstants.CopyDayImageSource,
                                    VerticalOptions = LayoutOptions.Center
                            }));
            // The settings icon appears on five views. SettingsView is not among them, so the icon
            // never navigates to the view that is already showing.
            topStackViews.Add(
                    new TopStackNavigationView(
                            new List<ViewVisibleDelimiter>
                            {
                                    new ViewVisibleDelimiter((typeof(DayDetailView)), true), new ViewVisibleDelimiter((typeof(ProgramDetailView)), true),
                                    new ViewVisibleDelimiter((typeof(WifiEtherStack)), true), new ViewVisibleDelimiter((typeof(ZoneDetailView)), true),
                                    new ViewVisibleDelimiter((typeof(ZonesMainListScroll)), true)
                            },
                            pt41Commands.GoToSeetingsCommand,
                            new Image
                            {
                                    HeightRequest = SharedVisualConstants.TopStackItemWidth, WidthRequest = SharedVisualConstants.TopStackItemWidth,
                                    Source = SharedVisualConstants.SettingsImageSource,
                                    VerticalOptions = LayoutOptions.Center
                            }));
            // The connect icon appears on seven views and uses the bound connectImage instead of a
            // fixed Source. ConnectCommand, like RenameDeviceCommand, comes from
            // TopStackCommandsBase.
            topStackViews.Add(new TopStackNavigationView(new List<ViewVisibleDelimiter>
            {
                    new ViewVisibleDelimiter((typeof(DayDetailView)), true), new ViewVisibleDelimiter((typeof(ProgramDetailView)), true),
                    new ViewVisibleDelimiter((typeof(SettingsView)), true), new ViewVisibleDelimiter((typeof(ConstSettingsView)), true),
                    new ViewVisibleDelimiter((typeof(AboutDeviceView)), true), new ViewVisibleDelimiter((typeof(ZoneDetailView)), true),
                    new ViewVisibleDelimiter((typeof(ZonesMainListScroll)), true)
            }, pt41Commands.ConnectCommand, connectImage));

            // Each call returns a new list with new views and images.
            return topStackViews;
        }

        #endregion Methods
    }
}
