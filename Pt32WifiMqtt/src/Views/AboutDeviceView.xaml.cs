/*
 * Builds the device information screen in code on top of the compiled XAML. After loading the
 * XAML, it reads the view model from the binding context. It then appends rows to TopStack: a
 * header, a settings grid, the app version, network data, battery and signal indicators, pair and
 * relay-test buttons, active-time controls, and export/import buttons. Most rows show or hide
 * themselves through bindings to the shared ComProtocolConfig.Instance,
 * Pt32SpecificData.GetInstance() or the selected device, so their visibility follows those
 * sources. Every command comes from the view model.
 */
namespace Pt32WifiMqtt.Views;
using System;
using Pt32WifiMqtt.Data;
using Pt32WifiMqtt.ViewModels;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.SharedConstants;
using SharedProjectQuamemex.ValueConverters;
using SharedProjectQuamemex.VisualElementsNoSkiaEfModels;
using SharedProjectQuamemex.VisualElementsNoSkiaEfModels.ViewGenerators;
using WebModels.Enums;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LocalizationManager = SharedProjectQuamemex.LocalizationManager;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class AboutDeviceView : ScrollView
{
    public AboutDeviceView()
    {
        InitializeComponent();
        // The cast needs InitializeComponent to have left an AboutDeviceViewModel in
        // BindingContext. Another type throws InvalidCastException, and null fails at the first
        // CurrentApp access below.
        AboutDeviceViewModel _viewModel = (AboutDeviceViewModel)BindingContext;
        Grid grid = SharedProjectQuamemex.Helpers.ViewHelper.GetDetailHeaderLabelLayout(new Binding()
        {
            Source = SharedProjectQuamemex.SharedConstants.SharedVisualConstants.InfoImageSource
        }, SharedProjectQuamemex.LocalizationManager.SharedStrings.AboutDevice, true);
        // The language value is bound to ComProtocolConfig.SelectedDeviceLanguage through the
        // converter from LanguagesOfDeviceHelper. The last argument is a factory whose binding
        // yields true for every device type except Comp5x5.
        var grid2 = SettingsPageViewsGenerator.GenerateAboutDeviceGrid(ConstSettingsViewModel.LanguagesPickerItems, _viewModel.CurrentApp.SharedConfig, _viewModel.CurrentApp.AppSpecificData.LanguagesOfDeviceHelper, ViewHelper.GetBinding(ComProtocolConfig.Instance, nameof(ComProtocolConfig.SelectedDeviceLanguage), _viewModel.CurrentApp.AppSpecificData.LanguagesOfDeviceHelper.GetConverter()), false, () => ViewHelper.GetBinding(_viewModel.CurrentApp.AppWidthDataBaseNotGeneric.SelectedDevice, nameof(_viewModel.CurrentApp.AppWidthDataBaseNotGeneric.SelectedDevice.DeviceType), new FunctionsConverter<DeviceType, bool> { ConvertValueFunc = type => type != DeviceType.Comp5x5 }));
        StackLayout stackLayout = new StackLayout()
        {
            Orientation = StackOrientation.Horizontal,
        };
        Label label = new Label()
        {
            Text = LocalizationManager.SharedStrings.Batery,
            VerticalOptions = LayoutOptions.Center,
        };
        Image image = new Image()
        {
            HorizontalOptions = LayoutOptions.EndAndExpand,
            HeightRequest = 50,
            WidthRequest = 50,
        };
        // The binding path is a plain string, so it must match the property name on
        // AppWidthDataNotGen exactly. A mismatch does not throw; the image just stays empty.
        image.SetBinding(Image.SourceProperty, ViewHelper.GetBinding(Pt32SpecificData.GetInstance().AppWidthDataNotGen, "BateryImageSource"));

        stackLayout.Children.Add(label);
        stackLayout.Children.Add(image);

        StackLayout stackLayout2 = new StackLayout()
        {
            Orientation = StackOrientation.Horizontal,
        };
        Label label2 = new Label()
        {
            Text = LocalizationManager.SharedStrings.Signal,
            VerticalOptions = LayoutOptions.Center,
        };
        Image image2 = new Image()
        {
            HorizontalOptions = LayoutOptions.EndAndExpand,
            HeightRequest = 50,
            WidthRequest = 50,
        };
        // This is also a string path, with the same exact-name requirement as the battery image
        // above.
        image2.SetBinding(Image.SourceProperty, ViewHelper.GetBinding(Pt32SpecificData.GetInstance().AppWidthDataNotGen, "SignalImageSource"));

        stackLayout2.Children.Add(label2);
        stackLayout2.Children.Add(image2);
        // The signal row and the Pair button both take their visibility from
        // IsSignalPt32ImageVisible on the selected device, so they appear and disappear together.
        stackLayout2.SetBinding(IsVisibleProperty, ViewHelper.GetBinding(_viewModel.CurrentApp.AppWidthDataBaseNotGeneric.SelectedDevice,
            nameof(_viewModel.CurrentApp.AppWidthDataBaseNotGeneric.SelectedDevice.IsSignalPt32ImageVisible)));

        WrapButton wrapButton = new WrapButton()
        {
            Style = SharedProjectQuamemex.SharedConstants.SharedVisualConstants.BlueButtonStyle,
            Text = LocalizationManager.SharedStrings.TestRele,
            Command = _viewModel.TestReleCommand,
        };

        // The converter inverts IsOpt, so the relay test button is visible only while IsOpt is
        // false.
        wrapButton.SetBinding(IsVisibleProperty, ViewHelper.GetBinding(Pt32SpecificData.GetInstance().Pt32AppWidthDataNotGen, nameof(Pt32AppWidthDataNoGeneric.IsOpt),
                new FunctionsConverter<bool, bool> { ConvertValueFunc = isOpt => !isOpt }));

        WrapButton wrapButton2 = new WrapButton()
        {
            Style = SharedProjectQuamemex.SharedConstants.SharedVisualConstants.BlueButtonStyle,
            Text = LocalizationManager.SharedStrings.Pair,
            Command = _viewModel.PairCommand,
        };

        wrapButton2.SetBinding(IsVisibleProperty, ViewHelper.GetBinding(_viewModel.CurrentApp.AppWidthDataBaseNotGeneric.SelectedDevice,
            nameof(_viewModel.CurrentApp.AppWidthDataBaseNotGeneric.SelectedDevice.IsSignalPt32ImageVisible)));

        Button resetActiveTime = new Button()
        {
            Text = LocalizationManager.SharedStrings.ResetActiveTime,
            Command = _viewModel.ResetActivityTimeCommand,
            Style = SharedProjectQuamemex.SharedConstants.SharedVisualConstants.BlueButtonStyle,
        };
        // This button appears only while a device is connected. Its parent activeTimeStack also
        // needs IsActiveBoilerTimeInDeviceDetailVisible, so both must be true for it to show.
        resetActiveTime.SetBinding(IsVisibleProperty, ViewHelper.GetBinding(ComProtocolConfig.Instance, nameof(ComProtocolConfig.IsAnyDeviceConnected)));

        Button actualiseActiveTime = new Button()
        {
            Text = LocalizationManager.SharedStrings.ActualiseActiveTime,
            Command = _viewModel.ActualiseActivityTimeCommand,
            Style = SharedProjectQuamemex.SharedConstants.SharedVisualConstants.BlueButtonStyle,
        };
        // This uses the same connection gate as the reset button, so the two buttons always share
        // visibility.
        actualiseActiveTime.SetBinding(IsVisibleProperty, ViewHelper.GetBinding(ComProtocolConfig.Instance, nameof(ComProtocolConfig.IsAnyDeviceConnected)));

        StackLayout activeTimeStack = new StackLayout();
        activeTimeStack.SetBinding(IsVisibleProperty, ViewHelper.GetBinding(Pt32SpecificData.GetInstance().Pt32AppWidthDataNotGen,
            "IsActiveBoilerTimeInDeviceDetailVisible"));
        // Hours come from the truncated TotalHours, so they do not wrap at 24. For example, 1 day
        // 3 h 5 min gives TotalHours 27.08, which becomes "27:05". D2 is only a minimum width, so
        // 125 hours gives "125:00".
        ViewHelper.AddLabelAndDescription(activeTimeStack, LocalizationManager.SharedStrings.ActiveTime,
            ViewHelper.GetBinding(ComProtocolConfig.Instance,
            nameof(ComProtocolConfig.UtActiveFor),
            new FunctionsConverter<TimeSpan, string> { ConvertValueFunc = span => $"{(int)span.TotalHours:D2}:{span.Minutes:D2}" }),
            null, false);
        activeTimeStack.Children.Add(actualiseActiveTime);
        activeTimeStack.Children.Add(resetActiveTime);

        // The order of Children.Add calls is the vertical order on screen. The header comes first,
        // then the settings grid, version, network data, battery, signal, Pair, relay test and
        // active time.
        TopStack.Children.Add(grid);
        TopStack.Children.Add(grid2);
        // The version binding uses Pt32SpecificData.GetInstance() itself as the source, with a
        // string path to AppVersion.
        ViewHelper.AddLabelAndDescription(TopStack, LocalizationManager.SharedStrings.AppVersion, ViewHelper.GetBinding(Pt32SpecificData.GetInstance(), "AppVersion"), null, true);
        Grid grid3 = SettingsPageViewsGenerator.GetNetworkDataGrid(_viewModel.ActualiseNetworkDataCommand);
        TopStack.Children.Add(grid3);
        TopStack.Children.Add(stackLayout);
        TopStack.Children.Add(stackLayout2);

        TopStack.Children.Add(wrapButton2);
        TopStack.Children.Add(wrapButton);
        TopStack.Children.Add(activeTimeStack);
        // The export and import buttons get no visibility binding here, so they stay visible
        // regardless of connection state.
        Button button = new Button()
        {
            Style = SharedProjectQuamemex.SharedConstants.SharedVisualConstants.BlueButtonStyle,
            Text = LocalizationManager.SharedStrings.Export,
            Command = _viewModel.ExportCommand,
        };
        Button button2 = new Button()
        {
            Style = SharedProjectQuamemex.SharedConstants.SharedVisualConstants.BlueButtonStyle,
            Text = LocalizationManager.SharedStrings.Import,
            Command = _viewModel.ImportFileCommand,
        };

        // These two buttons are added last, so they sit below the active-time block.
        TopStack.Children.Add(button);
        TopStack.Children.Add(button2);
    }
}
