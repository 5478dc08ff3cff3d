/*
 * Builds the list of icons for the top navigation bar, each pairing an image with a command from
 * one shared TopStackCommands instance and with the views it is tied to. Seven entries are added
 * in a fixed order: OpenTherm status, rename program, rename device, copy program, copy day,
 * settings and connection state. Two images are bound to live data, so their picture or visibility
 * follows the connection and OpenTherm state; the rest show fixed images.
 */
using System.Collections.Generic;
using OpenthermDataProject;
using OpenthermDataProject.Views;
using Pt32WifiMqtt.AppSpecificConstants;
using Pt32WifiMqtt.Views;
using SharedProjectQuamemex.CustomTypes;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.Helpers.NavigationHelpers;
using SharedProjectQuamemex.SharedConstants;
using SharedProjectQuamemex.ValueConverters;
using SharedProjectQuamemex.Views;
using Xamarin.Forms;

namespace Pt32WifiMqtt.Data
{
    public class TopStackItems
    {
        public static List<TopStackNavigationView> GetTopStackImages()
        {
            // A new TopStackCommands is made on each call, so the entries of one list share
            // command instances, while separate calls get separate ones.
            var topStackCommands = new TopStackCommands();
            var images = new List<TopStackNavigationView>();
            var imageConnected = new Image();
            // The image switches between the connected and disconnected pictures as
            // ComProtocolConfig.Instance.IsAnyDeviceConnected changes.
            imageConnected.SetBinding(Image.SourceProperty, new Binding()
            {
                Source = ComProtocolConfig.Instance,
                Path = "IsAnyDeviceConnected",
                Converter = new BoolToObjectConverter<ImageSource>()
                {
                    TrueObject = SharedVisualConstants.ConnectedImageSource,
                    FalseObject = SharedVisualConstants.DisconnectedImageSource
                }
            });
            imageConnected.VerticalOptions = LayoutOptions.Center;
            var errOt = new Image();
            // Shows the alert image while OtConfig reports IsOptError and the info-circle image
            // otherwise.
            errOt.SetBinding(Image.SourceProperty, new Binding()
            {
                Source = OtConfig.Instance,
                Path = "IsOptError",
                Converter = new BoolToObjectConverter<ImageSource>()
                {
                    TrueObject = VisualConstants.AlertImageSource,
                    FalseObject = VisualConstants.InfoCircleImageSource
                }
            });
            // The icon is visible only while the app's IsOpt flag is set, so without OPT the
            // OpenTherm button stays hidden whatever the error state.
            errOt.SetBinding(VisualElement.IsVisibleProperty,
                ViewHelper.GetBinding(Pt32SpecificData.GetInstance().Pt32AppWidthDataNotGen,
                    "IsOpt"));

            errOt.VerticalOptions = LayoutOptions.Center;
            // Its only delimiter names FirstPageGrid; tapping runs GoToOpenthermInfoCommand.
            images.Add(new TopStackNavigationView(new List<ViewVisibleDelimiter>()
                {new ViewVisibleDelimiter(typeof (FirstPageGrid), true, true)}, topStackCommands.GoToOpenthermInfoCommand,
                errOt));
            var renameProgramImage = new Image()
            {
                Source = SharedVisualConstants.EditImageSource
            };
            renameProgramImage.VerticalOptions = LayoutOptions.Center;
            // The rename-program entry uses the shared edit image and names ProgramDetailView,
            // where the copy-program entry also appears.
            images.Add(new TopStackNavigationView(new List<ViewVisibleDelimiter>()
                {new ViewVisibleDelimiter(typeof (ProgramDetailView), true, true)}, topStackCommands.RenameProgramCommand,
                renameProgramImage));
            var renameDeviceImage = new Image()
            {
                Source = SharedVisualConstants.EditImageSource
            };
            renameDeviceImage.VerticalOptions = LayoutOptions.Center;
            // RenameDeviceCommand, like ConnectCommand below, is not declared in TopStackCommands
            // and comes from TopStackCommandsBase.
            images.Add(new TopStackNavigationView(new List<ViewVisibleDelimiter>()
                {new ViewVisibleDelimiter(typeof (AboutDeviceView), true, true)}, topStackCommands.RenameDeviceCommand,
                renameDeviceImage));

            var imageCopyProgram = new Image()
            {
                Source = SharedVisualConstants.CopyZoneImageSource
            };
            imageCopyProgram.VerticalOptions = LayoutOptions.Center;
            // Unlike the other entries, this one gives its FirstPageGrid delimiter false as the
            // first flag, while ProgramDetailView keeps true.
            images.Add(new TopStackNavigationView(new List<ViewVisibleDelimiter>()
            {
                new ViewVisibleDelimiter(typeof (ProgramDetailView), true, true),
                new ViewVisibleDelimiter(typeof (FirstPageGrid), false, true)
            }, topStackCommands.CopyProgramCommand, imageCopyProgram));


            var imageCopyDay = new Image()
            {
                Source = SharedVisualConstants.CopyDayImageSource
            };
            imageCopyDay.VerticalOptions = LayoutOptions.Center;
            images.Add(new TopStackNavigationView(
                new List<ViewVisibleDelimiter>() { new ViewVisibleDelimiter(typeof(DayDetailView), true, true) },
                topStackCommands.CopyDayCommand, imageCopyDay));

            var imageSettings = new Image()
            {
                Source = SharedVisualConstants.SettingsImageSource
            };
            imageSettings.VerticalOptions = LayoutOptions.Center;
            // Settings is tied to the main grid, day detail and program detail views.
            images.Add(new TopStackNavigationView(
                new List<ViewVisibleDelimiter>
                {
                    new ViewVisibleDelimiter(typeof (FirstPageGrid), true, true),
                    new ViewVisibleDelimiter(typeof (DayDetailView), true, true),
                    new ViewVisibleDelimiter(typeof (ProgramDetailView), true, true)
                }, topStackCommands.GoToSeetingsCommand, imageSettings));


            // The connection icon has the longest delimiter list, fourteen view types, each with
            // both flags true; a new view must be added here to be paired with this entry.
            images.Add(new TopStackNavigationView(
                new List<ViewVisibleDelimiter>()
                {
                    new ViewVisibleDelimiter(typeof (DayDetailView), true, true),
                    new ViewVisibleDelimiter(typeof (FirstPageGrid), true, true),
                    new ViewVisibleDelimiter(typeof (ProgramDetailView), true, true),
                    new ViewVisibleDelimiter(typeof (ConstSettingsView), true, true),
                    new ViewVisibleDelimiter(typeof (UserDetailView), true, true),
                    new ViewVisibleDelimiter(typeof (EditUserScrollView), true, true),
                    new ViewVisibleDelimiter(typeof (HolidayDetailView), true, true),
                    new ViewVisibleDelimiter(typeof (AboutDeviceView), true, true),
                    new ViewVisibleDelimiter(typeof (SettingsView), true, true),
                    new ViewVisibleDelimiter(typeof (Pt32OtInfoView), true, true),
                    new ViewVisibleDelimiter(typeof (TuvDataView), true, true),
                    new ViewVisibleDelimiter(typeof (GeofencingView), true, true),
                    new ViewVisibleDelimiter(typeof (Pt32HolidayView), true, true),
                    new ViewVisibleDelimiter(typeof (OpenthermErrorHistoryView), true, true),
                }, topStackCommands.ConnectCommand, imageConnected));
            // The list order matches the order of the Add calls.
            return images;
        }
    }

}
