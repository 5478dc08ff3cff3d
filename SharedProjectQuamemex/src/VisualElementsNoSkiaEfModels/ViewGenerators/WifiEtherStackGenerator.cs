/*
 * Builds the Xamarin.Forms view trees in code for setting up a device's Wi-Fi/Ethernet module: a
 * panel for choosing USB or Wi-Fi while no device is connected, a status panel once one is, an
 * advanced settings form, and a list of scanned networks. Most elements bind to the shared
 * singletons ComProtocolConfig.Instance and WifiEtherConfig.Instance, so their visibility and
 * values follow those objects' property changes rather than being set once. Callers pass in the
 * commands and binding factories that differ per page. Actions used by several views are lazily
 * created static commands cached in private fields. The networks list is filled later, each time
 * the caller raises the event it passes in by reference.
 */
using System;
using System.Collections.Generic;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.LocalizationManager;
using SharedProjectQuamemex.NewComProtocol;
using SharedProjectQuamemex.NewComProtocol.CallbacksServices;
using SharedProjectQuamemex.Pages;
using SharedProjectQuamemex.SharedCommand;
using SharedProjectQuamemex.SharedConstants;
using SharedProjectQuamemex.ValueConverters;
using SharedProjectQuamemex.Views;
using SharedProjectQuamemex.WifiEtherNewProtocolStd.Messages;
using SharedProjectQuamemex.WifiEtherNewProtocolStd.Models;
using SharedProjectQuamemex.WifiEtherNewProtocolStd.Responses;
using SharedProjectQuamemex.WiFiEtherConfiguration.Data;
using Xamarin.Forms;
using SharedHelpers;
using WebModels.Enums;
using SharedProjectQuamemex.ViewModels;

namespace SharedProjectQuamemex.VisualElementsNoSkiaEfModels.ViewGenerators
{
    public static class WifiEtherStackGenerator
    {
        /// <summary>
        /// Cast on every access, so it reads whatever Application.Current is at that moment; the
        /// cast throws if the running application is not an AppBase.
        /// </summary>
        private static AppBase currentApp => (AppBase)Application.Current;
        /// <summary>
        /// Backing fields for the lazily built command properties below; each stays null until its
        /// property is first read, then holds the one instance reused by every view that binds it.
        /// </summary>
        static Command _doTestCommand;
        static Command _connectToAnotherNetworkCommand;
        static Command _connectToMqttServerCommand;
        static Command _startApModeCommand;
        static Command _factoryResetWiFiModuleCommand;

        /// <summary>
        /// Picks the intro text for the Wi-Fi option from the running app type; any other app type
        /// gets an empty string, so the label is still added but shows nothing.
        /// </summary>
        static string GetConfigureUsingWifiText()
        {
            switch (currentApp.AppSpecificData.AppType)
            {
                case AppType.PictureHeater:
                    return SharedStrings.ConfigureUsingWifiIntroTextPh;
                case AppType.Pt32:
                    return SharedStrings.ConfigureUsingWifiIntroTextPt32;
                case AppType.Pt41:
                    return SharedStrings.ConfigureUsingWifiIntroTextPt41;
                default:
                    return "";
            }
        }

        public static StackLayout GetDeviceNotConnectedTypeStack(bool canConfigureUsingWifi, Command usbButtonCommand, Command wifiButtonCommand)
        {
            StackLayout stack = new StackLayout();
            // Visible only while no device is connected: the converter inverts
            // IsAnyDeviceConnected, so true hides the panel and false shows it.
            stack.SetBinding(StackLayout.IsVisibleProperty, new Binding
            {
                Source = ComProtocolConfig.Instance,
                Path = nameof(ComProtocolConfig.IsAnyDeviceConnected),
                Converter = new BoolToObjectConverter<bool> { FalseObject = true, TrueObject = false}
            });

            // Filled first but added to the outer stack last, after the USB section and a
            // separator, so on desktop the USB option appears above the Wi-Fi one.
            StackLayout innerStack = new StackLayout();

            if (canConfigureUsingWifi)
            {
                Label configureUsingWifiIntroText = new Label
                {
                    Style = SharedVisualConstants.LabelWhiteStyle,
                    Text = GetConfigureUsingWifiText()
                };
                
                // Runs the caller's wifiButtonCommand; the USB button below does the same with
                // usbButtonCommand, so this method only lays the options out.
                WrapButton configureUsingWifiCmd = new WrapButton
                {
                    Style = SharedVisualConstants.ButtonStyle,
                    Text = SharedStrings.ConfigureUsingWifiButtonText,
                    Command = wifiButtonCommand,
                    HorizontalOptions = LayoutOptions.Center,
                    Margin = new Thickness(0, 30, 0, 0)
                };
                
                innerStack.Children.Add(configureUsingWifiIntroText);
                innerStack.Children.Add(configureUsingWifiCmd);
            }

            // The USB option is offered only on the desktop idiom; with canConfigureUsingWifi
            // false on a phone or tablet the returned stack has no children at all.
            if (Device.Idiom == TargetIdiom.Desktop)
            {
                StackLayout usbInnerStack = new StackLayout();
                Label configureUsingUsbIntroText = new Label
                {
                    Style = SharedVisualConstants.LabelWhiteStyle,
                    Text = SharedStrings.ConfigureUsingUsbIntroText
                };
                WrapButton configureUsingUsbCmd = new WrapButton
                {
                    Style = SharedVisualConstants.ButtonStyle,
                    Text = SharedStrings.ConfigureUsingUsbButtonText,
                    Command = usbButtonCommand,
                    HorizontalOptions = LayoutOptions.Center,
                    Margin = new Thickness(0, 30, 0, 0)
                };
                usbInnerStack.Children.Add(configureUsingUsbIntroText);
                usbInnerStack.Children.Add(configureUsingUsbCmd);
                stack.Children.Add(usbInnerStack);
            }
            
            if (canConfigureUsingWifi)
            {
                // A 2-unit-high grey ContentView draws the divider before the Wi-Fi section; it is
                // added even without the USB section, so on non-desktop it sits at the top.
                stack.Children.Add(new ContentView {HeightRequest = 2, BackgroundColor = SharedVisualConstants.GreyColorElementsAndUnselected});
                stack.Children.Add(innerStack);    
            }            

            

            return stack;
        }

        /// <summary>
        /// Builds the advanced settings form: firmware version, port, security coding, DHCP choice
        /// with manual address fields, and buttons for AP setup, config query, factory reset and
        /// load/save. Load and save run the caller's commands, dhcpIndexBinding drives the DHCP
        /// picker, and isEtheretBindingFunc, when given, controls the visibility of the security
        /// and AP elements.
        /// </summary>
        public static ContentView GetAdvancedWifiSettingsStack(Command loadSettingsFromDeviceCommand, Command saveSettingsToDeviceCommand, Binding dhcpIndexBinding,
            Func<Binding> isEtheretBindingFunc)
        {
            ContentView view = new ContentView();

            StackLayout mainStack = new StackLayout();

            StackLayout innerStack = new StackLayout();

            StackLayout firmWareNumberStack = new StackLayout {Orientation = StackOrientation.Horizontal};

            Label deviceVersionLbl = new Label {Style = SharedVisualConstants.LabelWhiteStyle, Text = SharedStrings.DeviceVersion};
            firmWareNumberStack.Children.Add(deviceVersionLbl);

            Label firmwareNumberLbl = new Label { Style = SharedVisualConstants.LabelWhiteStyle };
            // The firmware number is held as a uint and turned into text by
            // BitHelper.GetBytesStringFromUint with 2 and '.' as arguments; the label updates
            // whenever WifiEtherFirmwareNumber changes.
            firmwareNumberLbl.SetBinding(Label.TextProperty, new Binding
            {
                Source = WifiEtherConfig.Instance,
                Path = nameof(WifiEtherConfig.WifiEtherFirmwareNumber),
                Converter = new FunctionsConverter<uint, string>
                {
                    ConvertValueFunc = x => BitHelper.GetBytesStringFromUint(x, 2, '.')
                }
            });

            firmWareNumberStack.Children.Add(firmwareNumberLbl);

            innerStack.Children.Add(firmWareNumberStack);

            Label portNumberLbl = new Label { Style = SharedVisualConstants.LabelWhiteStyle, Text = SharedStrings.Port };
            innerStack.Children.Add(portNumberLbl);

            EntryStyled networkPortNumberEntry = new EntryStyled {IsOnWhiteBackground = false};            
            // Source is the device selected when this view is built; the binding keeps pointing at
            // that object even if another device is selected later. StringToUInt16Converter
            // converts between the entry text and the PortNumber value.
            networkPortNumberEntry.SetBinding(Entry.TextProperty, new Binding
            {
                Source = currentApp.AppWidthDataBaseNotGeneric.SelectedDevice,
                Path = "PortNumber",
                Converter = new StringToUInt16Converter()
            });
            innerStack.Children.Add(networkPortNumberEntry);

            Label networkSecurityCodingLbl = new Label { Style = SharedVisualConstants.LabelWhiteStyle, Text = WiFiEtherStrings.NetworkSecurity };
            innerStack.Children.Add(networkSecurityCodingLbl);
           
            // The picker type depends on which module is on board, checked once at build time: a
            // Samsung module gets a SamsungCodings picker bound to SamsungCoding, any other module
            // an Rm04Codings picker bound to Rm04Coding. Each helper is constructed with a value
            // of its enum and supplies the binding converter.
            Picker securityCodingPicker = null;
            if (WifiEtherConfig.Instance.IsSamsungModuleOnBoard)
            {
                var helper = new SamsungCodingHelper(SamsungCodings.WPA2_TKIP);
                var binding = ViewHelper.GetBinding(WifiEtherConfig.Instance, nameof(WifiEtherConfig.SamsungCoding), helper.GetConverter());
                securityCodingPicker = ViewHelper.GetPicker<SamsungCodings>(binding, helper);

            }
            else
            {
                var helper = new Rm04CodingHelper(Rm04Codings.WPA2_PSK_AES);
                Binding binding = ViewHelper.GetBinding(WifiEtherConfig.Instance, nameof(WifiEtherConfig.Rm04Coding), helper.GetConverter());
                securityCodingPicker = ViewHelper.GetPicker<Rm04Codings>(binding, helper);
            }
            innerStack.Children.Add(securityCodingPicker);

            Label networkSettingsLbl = new Label { Style = SharedVisualConstants.LabelWhiteStyle, Text = WiFiEtherStrings.NetworkSettings };
            innerStack.Children.Add(networkSettingsLbl);

            Picker dhcpPicker = new Picker
            {
                ItemsSource = SharedDataConstants.UseDhcpList,
                Style = SharedVisualConstants.PickerStyle
            };
            // The index binding comes from the caller, so how a selected index of UseDhcpList maps
            // to DHCP on or off is defined there.
            dhcpPicker.SetBinding(Picker.SelectedIndexProperty, dhcpIndexBinding);
            innerStack.Children.Add(dhcpPicker);

            // The manual address fields hide themselves while IsDhcpUsed is true; see
            // GetManualConfigStack.
            innerStack.Children.Add(GetManualConfigStack());


            // Its command is created anew on each call to this method, unlike the cached static
            // commands, and opens ApSettingsView through the app's navigation manager.
            WrapButton navigateToApViewButton = new WrapButton {
                Style = SharedVisualConstants.ButtonStyle,
                Command = new Command(() => { currentApp.NavigationManager.NavigateToView(typeof(ApSettingsView)); }),
                Text = SharedStrings.ConfigureApMode
            };
            innerStack.Children.Add(navigateToApViewButton);

            // Without a function the three elements stay visible. The function is invoked once per
            // element so that each SetBinding receives its own Binding object.
            if (isEtheretBindingFunc != null)
            {
                networkSecurityCodingLbl.SetBinding(VisualElement.IsVisibleProperty, isEtheretBindingFunc.Invoke());
                securityCodingPicker.SetBinding(VisualElement.IsVisibleProperty, isEtheretBindingFunc.Invoke());
                navigateToApViewButton.SetBinding(VisualElement.IsVisibleProperty, isEtheretBindingFunc.Invoke());
            }


            // Uses the cached DoTestCommand, the same instance as the config button in
            // GetDeviceConnectedStack.
            WrapButton loadConfigButton = GetLoadConfigButton();
            innerStack.Children.Add(loadConfigButton);

            // Shares the cached FactoryResetWiFiModuleCommand with the factory reset button in
            // GetDeviceConnectedStack.
            WrapButton factoryResetWiFiButton = new WrapButton
            {
                Style = SharedVisualConstants.ButtonStyle,
                Text = SharedStrings.FactoryResetOfWifiButtonText,
                Command = FactoryResetWiFiModuleCommand
            };

            innerStack.Children.Add(factoryResetWiFiButton);

            // Two equal star columns put load and save side by side at half width each, in row 0,
            // columns 0 and 1.
            Grid buttonsGrid = new Grid
            {
                ColumnDefinitions = new ColumnDefinitionCollection
                {
                    new ColumnDefinition {Width = GridLength.Star},
                    new ColumnDefinition {Width = GridLength.Star},
                }
            };
            WrapButton loadSettingsFromWifiEtherBtn = new WrapButton
            {
                Style = SharedVisualConstants.ButtonStyle,
                Text = WiFiEtherStrings.LoadSettingsFromWifiEther,
                Command = loadSettingsFromDeviceCommand
            };
            WrapButton saveSettingsIntoWifiEtherBtn = new WrapButton
            {
                Style = SharedVisualConstants.ButtonStyle,
                Text = WiFiEtherStrings.SaveSettingsToWifiEther,
                Command = saveSettingsToDeviceCommand
            };
            ViewHelper.AddElementToGrid(loadSettingsFromWifiEtherBtn, buttonsGrid, 0, 0);
            ViewHelper.AddElementToGrid(saveSettingsIntoWifiEtherBtn, buttonsGrid, 0, 1);
            innerStack.Children.Add(buttonsGrid);
            
            mainStack.Children.Add(innerStack);
            view.Content = mainStack;
            return view;
        }

        /// <summary>
        /// Builds the static addressing fields: IP address, network mask, default gateway and DNS
        /// server. Each entry binds twice to the same WifiEtherConfig property, once for its text
        /// and once through IpAddressToColorConverter for its background, so the colour follows
        /// every edit of the text.
        /// </summary>
        static StackLayout GetManualConfigStack()
        {
            StackLayout manualConfigStack = new StackLayout();
            // Shown only when DHCP is off: IsDhcpUsed true maps to hidden and false to visible.
            manualConfigStack.SetBinding(StackLayout.IsVisibleProperty,
                    new Binding
                    {
                        Source = WifiEtherConfig.Instance,
                        Path = nameof(WifiEtherConfig.IsDhcpUsed),
                        Converter = new BoolToObjectConverter<bool> { FalseObject = true, TrueObject = false}
                    });
                
            Label ipAddressText = new Label { Style = SharedVisualConstants.LabelWhiteStyle, Text = SharedStrings.IPAddress };
            manualConfigStack.Children.Add(ipAddressText);
            EntryStyled ipAdressEntry = new EntryStyled {IsOnWhiteBackground = false};
            ipAdressEntry.SetBinding(Entry.TextProperty, new Binding
            {
                Source = WifiEtherConfig.Instance,
                Path = nameof(WifiEtherConfig.StaticIpAddres)
            });
            ipAdressEntry.SetBinding(StackLayout.BackgroundColorProperty, new Binding
            {
                Source = WifiEtherConfig.Instance,
                Path = nameof(WifiEtherConfig.StaticIpAddres),
                Converter = new IpAddressToColorConverter()
            });                

            manualConfigStack.Children.Add(ipAdressEntry);

            Label networkMaskTxt = new Label { Style = SharedVisualConstants.LabelWhiteStyle, Text = WiFiEtherStrings.NetworkMask };
            manualConfigStack.Children.Add(networkMaskTxt);
            EntryStyled networkMaskEntry = new EntryStyled {IsOnWhiteBackground = false};
            networkMaskEntry.SetBinding(Entry.TextProperty, new Binding
            {
                Source = WifiEtherConfig.Instance,
                Path = nameof(WifiEtherConfig.WifiEtherNetworkMask)
            });
            networkMaskEntry.SetBinding(StackLayout.BackgroundColorProperty, new Binding
            {
                Source = WifiEtherConfig.Instance,
                Path = nameof(WifiEtherConfig.WifiEtherNetworkMask),
                Converter = new IpAddressToColorConverter()
            });   
            
            manualConfigStack.Children.Add(networkMaskEntry);

            Label defaultGatewayTxt = new Label { Style = SharedVisualConstants.LabelWhiteStyle, Text = SharedStrings.DefaultGateway };
            manualConfigStack.Children.Add(defaultGatewayTxt);
            EntryStyled defaultGatewayEntry = new EntryStyled {IsOnWhiteBackground = false};
            defaultGatewayEntry.SetBinding(Entry.TextProperty, new Binding
            {
                Source = WifiEtherConfig.Instance,
                Path = nameof(WifiEtherConfig.WifiEtherDefaultGateway)
            });
            defaultGatewayEntry.SetBinding(StackLayout.BackgroundColorProperty, new Binding
            {
                Source = WifiEtherConfig.Instance,
                Path = nameof(WifiEtherConfig.WifiEtherDefaultGateway),
                Converter = new IpAddressToColorConverter()
            });   

            manualConfigStack.Children.Add(defaultGatewayEntry);

            Label dnsServerTxt = new Label { Style = SharedVisualConstants.LabelWhiteStyle, Text = WiFiEtherStrings.DNSServer };
            manualConfigStack.Children.Add(dnsServerTxt);
            EntryStyled dnsServerEntry = new EntryStyled {IsOnWhiteBackground = false};
            dnsServerEntry.SetBinding(Entry.TextProperty, new Binding
            {
                Source = WifiEtherConfig.Instance,
                Path = nameof(WifiEtherConfig.DnsServerAddress)
            });
            dnsServerEntry.SetBinding(StackLayout.BackgroundColorProperty, new Binding
            {
                Source = WifiEtherConfig.Instance,
                Path = nameof(WifiEtherConfig.DnsServerAddress),
                Converter = new IpAddressToColorConverter()
            });   

            manualConfigStack.Children.Add(dnsServerEntry);

            return manualConfigStack;
        }

        /// <summary>
        /// Builds the frame that lists scanned networks. The grid starts empty, and the handler
        /// attached to networksFound rebuilds it each time the caller raises that event.
        /// networksFound is taken by ref so the subscription is added to the caller's own delegate;
        /// each call of this method adds one more handler there.
        /// </summary>
        public static ContentView GetAvaiableNetworksStack(Command findNetworksButtonCommand, ref EventHandler<List<WifiEtherModel>> networksFound, Command networkSelectedCommand,
        Func<WifiEtherModel, Binding> networkTextColorBindingFunc)
        {
            ContentView networksView = new ContentView { BackgroundColor = SharedVisualConstants.PageBackgroundColor };

            StackLayout innerStack = new StackLayout();

            WrapButton findNetworkBtn = new WrapButton { Style = SharedVisualConstants.ButtonStyle, Text = SharedStrings.ActualiseNetworkList, Command = findNetworksButtonCommand };
            innerStack.Children.Add(findNetworkBtn);

            // Columns for SSID, security and signal: the first two share the width equally and the
            // third takes only what the signal text needs.
            var networksGrid = new Grid
            {
                ColumnDefinitions = new ColumnDefinitionCollection
                {
                    new ColumnDefinition {Width = GridLength.Star},
                    new ColumnDefinition {Width = GridLength.Star},
                    new ColumnDefinition {Width = GridLength.Auto},
                }
            };

            Frame networkGridFrame = new Frame
            {
                BackgroundColor = SharedVisualConstants.PageBackgroundColor,
                BorderColor = SharedVisualConstants.GreyColorElementsAndUnselected,
                Content = networksGrid
            };

            networksFound += (sender, foundNetworks) =>
            {
                // The event can be raised from any thread, so all grid changes are posted to the
                // main thread, where UI elements must be changed.
                Device.BeginInvokeOnMainThread(() =>
                {
                    // Old rows are removed before the null check, so raising the event with null
                    // leaves an empty list.
                    networksGrid.Children.Clear();
                    if (foundNetworks == null)
                        return;

                    RowDefinitionCollection rowDefinitions = new RowDefinitionCollection();
                    // The loop runs Count + 1 times: one Auto row for the header plus one per
                    // network. For 3 networks it adds 4 rows, with the header in row 0 and the
                    // networks in rows 1 to 3.
                    for (var i = 0; i <= foundNetworks.Count; i++)
                    {
                        rowDefinitions.Add(new RowDefinition {Height = GridLength.Auto});
                    }

                    networksGrid.RowDefinitions = rowDefinitions;

                    Label headerNetwork = new Label {Text = SharedStrings.SSID};
                    headerNetwork.BackgroundColor = SharedVisualConstants.GreyColorElementsAndUnselected;
                    headerNetwork.TextColor = Color.White;

                    Label headerSecurity = new Label {Text = WiFiEtherStrings.NetworkSecurity};
                    headerSecurity.BackgroundColor = SharedVisualConstants.GreyColorElementsAndUnselected;
                    headerSecurity.TextColor = SharedVisualConstants.WhiteColor;

                    Label headerSignal = new Label {Text = "Sig.(%)"};
                    headerSignal.BackgroundColor = SharedVisualConstants.GreyColorElementsAndUnselected;
                    headerSignal.TextColor = SharedVisualConstants.WhiteColor;

                    // The headers get no Grid.SetRow call, so they stay in the default row 0.
                    networksGrid.Children.Add(headerNetwork);
                    networksGrid.Children.Add(headerSecurity);
                    networksGrid.Children.Add(headerSignal);

                    Grid.SetColumn(headerNetwork, 0);
                    Grid.SetColumn(headerSecurity, 1);

                    Grid.SetColumn(headerSignal, 2);

                    // Network rows start at 1 because row 0 holds the headers.
                    int rowIndex = 1;
                    foreach (var network in foundNetworks)
                    {
                        // One recognizer is shared by all three labels of a row, so tapping the
                        // SSID, security or signal text runs networkSelectedCommand with the same
                        // WifiEtherModel as parameter.
                        var ssidTapGesture = new TapGestureRecognizer
                            {Command = networkSelectedCommand, CommandParameter = network};

                        var networkLabel = new Label {Text = network.SSID};
                        // networkTextColorBindingFunc is called separately for each label so that
                        // every label gets its own Binding; the caller decides the colour for each
                        // network.
                        networkLabel.SetBinding(Label.TextColorProperty, networkTextColorBindingFunc(network));
                        networkLabel.GestureRecognizers.Add(ssidTapGesture);

                        Grid.SetRow(networkLabel, rowIndex);
                        networksGrid.Children.Add(networkLabel);

                        var security = new Label {Text = network.SecurityCodingFromDevice, FontSize = 11};
                        security.GestureRecognizers.Add(ssidTapGesture);
                        security.SetBinding(Label.TextColorProperty, networkTextColorBindingFunc(network));
                        Grid.SetRow(security, rowIndex);
                        Grid.SetColumn(security, 1);
                        networksGrid.Children.Add(security);

                        // SignalStrength is shown as its ToString text under the "Sig.(%)" header.
                        var signal = new Label {Text = network.SignalStrength.ToString()};
                        signal.GestureRecognizers.Add(ssidTapGesture);
                        signal.SetBinding(Label.TextColorProperty, networkTextColorBindingFunc(network));
                        Grid.SetRow(signal, rowIndex);
                        Grid.SetColumn(signal, 2);
                        networksGrid.Children.Add(signal);

                        rowIndex++;
                    }

                });
            };


            innerStack.Children.Add(networkGridFrame);

            networksView.Content = innerStack;
            return networksView;
        }

        /// <summary>
        /// Asks the device for its current configuration and shows the reply in an info dialog. The
        /// loading overlay is hidden inside the response callback only after the awaited dialog
        /// call completes; if the first response item is not a GetCurrentDeviceConfigResponse, no
        /// dialog appears and the overlay is just hidden.
        /// </summary>
        public static Command DoTestCommand => _doTestCommand ?? (_doTestCommand = new Command(async () =>
        {
            DialogsManager.MyShowLoading(SharedStrings.Working);            
            await currentApp.DataSenderManager.SendMessage(new GetCurrentDeviceConfigMessage(), async (x) => 
            {                
                // Only the first entry of MsgRspDataItems is inspected; the pattern match both
                // checks its type and names it rsp.
                if (((x.MsgRspDataItems[0].Response)is GetCurrentDeviceConfigResponse rsp) )
                {
                    await DialogsManager.ShowOkMeesage(rsp.AlertTitle, rsp.Message, DialogsManager.DialogType.Info);
                }
                DialogsManager.MyHideLoading();                
            });
        },
            () => true));               

        /// <summary>
        /// Each call creates a new button, but all of them share the cached DoTestCommand.
        /// </summary>
        static WrapButton GetLoadConfigButton()
        {
            WrapButton loadConfigButton = new WrapButton {
                Style = SharedVisualConstants.ButtonStyle,
                Command = DoTestCommand,
                Text = WiFiEtherStrings.GetConfigOfDeviceWifiEther
            };
            return loadConfigButton;
        }

        /// <summary>
        /// Builds the panel shown while a device is connected. It holds two sub-stacks with
        /// opposite visibility bound to IsConnectedToWifiNetwork, so only one shows: a prompt to
        /// connect to the selected network, or the connection status with network, MQTT and AP mode
        /// actions. The config query and factory reset buttons sit below both and show whenever the
        /// panel does.
        /// </summary>
        public static StackLayout GetDeviceConnectedStack(Command goToWifiSettingsPageCommand)
        {            
            StackLayout mainStack = new StackLayout();            
            mainStack.HeightRequest = 250;
            // Visible only while ComProtocolConfig reports a connected device, the opposite
            // condition to the stack from GetDeviceNotConnectedTypeStack.
            mainStack.SetBinding(VisualElement.IsVisibleProperty, new Binding
            {
                Source = ComProtocolConfig.Instance,
                Path = nameof(ComProtocolConfig.IsAnyDeviceConnected)
            });

            StackLayout innerStack = new StackLayout();
            // Visible only while not connected to a Wi-Fi network: the converter negates
            // IsConnectedToWifiNetwork.
            innerStack.SetBinding(VisualElement.IsVisibleProperty, ViewHelper.GetBinding(WifiEtherConfig.Instance, nameof(IWiFiEtherConfig.IsConnectedToWifiNetwork), new FunctionsConverter<bool, bool> {ConvertValueFunc = x => !x}));
            WrapButton connectedToApButton = new WrapButton {
                Style = SharedVisualConstants.ButtonStyle,
                Text = SharedStrings.ConnectToSelectedNetwork,
                Command = goToWifiSettingsPageCommand
            };
            
            ViewHelper.AddLabel(innerStack, SharedStrings.DeviceNotConnectedWifiEther);
            innerStack.Children.Add(connectedToApButton);

            // Visible while connected to a Wi-Fi network, the inverse of innerStack.
            StackLayout connectedStack = new StackLayout {VerticalOptions = LayoutOptions.Fill};
            connectedStack.SetBinding(VisualElement.IsVisibleProperty, ViewHelper.GetBinding(WifiEtherConfig.Instance, nameof(IWiFiEtherConfig.IsConnectedToWifiNetwork)));           
            WrapButton defineNetworkButton = new WrapButton
            {
                Style = SharedVisualConstants.ButtonStyle,
                Text = SharedStrings.ConnectToAnotherNetwork,
                Command = ConnectToAnotherNetworkCommand
            };
            ViewHelper.AddLabel(connectedStack, ViewHelper.GetBinding(WifiEtherConfig.Instance, nameof(IWiFiEtherConfig.ConnectedToText)));
            connectedStack.Children.Add(defineNetworkButton);

            // The converter picks the status text: true gives DeviceConnectedToServerText and
            // false gives DeviceNotConnectedToServerText.
            ViewHelper.AddLabel(connectedStack, ViewHelper.GetBinding(WifiEtherConfig.Instance, nameof(IWiFiEtherConfig.IsConnectedToMqttServer), new FunctionsConverter<bool, string>{ConvertValueFunc = x => x ? SharedStrings.DeviceConnectedToServerText : SharedStrings.DeviceNotConnectedToServerText}));
            WrapButton connectToMqttText = new WrapButton
            {
                Style = SharedVisualConstants.ButtonStyle,
                Text = SharedStrings.ConnectToMqqtServer
            };
            connectToMqttText.Command = ConnectToMqttServerCommand;
            // The connect button shows only while not connected to the MQTT server, and the
            // disconnect button only while connected, so one of the two is visible at a time.
            // These bindings use currentApp.WifiEtherConfig as source, while the stack visibility
            // above uses WifiEtherConfig.Instance.
            connectToMqttText.SetBinding(VisualElement.IsVisibleProperty, ViewHelper.GetBinding(currentApp.WifiEtherConfig, nameof(IWiFiEtherConfig.IsConnectedToMqttServer), new FunctionsConverter<bool,bool>{ConvertValueFunc = x => !x}));

            WrapButton startApModeButton = new WrapButton
            {
                Style = SharedVisualConstants.ButtonStyle,
                Text = SharedStrings.StartApMode,
                Command = StartApModeCommand
            };
            
            WrapButton disconnectBtn = new WrapButton
            {
                Style = SharedVisualConstants.ButtonStyle,
                Text = SharedStrings.DisconnectFromMqqtServer,
                Command = ConnectCommands.DisconnectFromMqttServerCommand
            };            
            disconnectBtn.SetBinding(VisualElement.IsVisibleProperty, ViewHelper.GetBinding(currentApp.WifiEtherConfig, nameof(IWiFiEtherConfig.IsConnectedToMqttServer)));
            disconnectBtn.SetBinding(VisualElement.IsVisibleProperty, ViewHelper.GetBinding(currentApp.WifiEtherConfig, nameof(IWiFiEtherConfig.IsConnectedToMqttServer)));

            WrapButton factoryResetWiFiButton = new WrapButton
            {
                Style = SharedVisualConstants.ButtonStyle,
                Text = SharedStrings.FactoryResetOfWifiButtonText,
                Command = FactoryResetWiFiModuleCommand
            };

            // The final order in connectedStack is network status, change-network button, MQTT
            // status, MQTT connect, MQTT disconnect, AP mode. In mainStack it is the two
            // sub-stacks, then the config query button, then factory reset.
            connectedStack.Children.Add(connectToMqttText);
            mainStack.Children.Add(innerStack);
            mainStack.Children.Add(connectedStack);
            mainStack.Children.Add(GetLoadConfigButton());
            connectedStack.Children.Add(disconnectBtn);
            connectedStack.Children.Add(startApModeButton);
            mainStack.Children.Add(factoryResetWiFiButton);

            return mainStack;
            
        }

        /// <summary>
        /// Marks the device as no longer connected to a Wi-Fi network and then navigates to network
        /// selection. The previous state is saved first because the flag is cleared immediately.
        /// Only when the module is in Ethernet mode and was connected does it also show a loading
        /// overlay and call ConnectToApFromNetworkConfig, whose callback hides the overlay and, in
        /// apps without Ethernet, navigates to FindNetworksView.
        /// </summary>
        public static Command ConnectToAnotherNetworkCommand => _connectToAnotherNetworkCommand ?? (_connectToAnotherNetworkCommand = new Command(() =>
            {
                AppBase app = (AppBase)Application.Current;
                bool isConnected = WifiEtherConfig.Instance.IsConnectedToWifiNetwork;
                WifiEtherConfig.Instance.IsConnectedToWifiNetwork = false;

                // & on two bools evaluates both sides and is true only when both are. For example,
                // Ethernet and connected shows the overlay, while Wi-Fi and connected skips it.
                if (WifiEtherConfig.Instance.WifiEtherCommunicationType == WifiConverterDeviceTypeHelper.WifiEtherDeviceType.Eth & isConnected)
                {
                    DialogsManager.MyShowLoading(SharedStrings.Disconnect);
                    ConnectToWifiNetworkHelper.ConnectToApFromNetworkConfig(b =>
                    {
                        DialogsManager.MyHideLoading();
                        if (!currentApp.AppSpecificData.IsEthernetPossible)
                        {
                            app.NavigationManager.NavigateToView(typeof(FindNetworksView));
                        }
                    });
                }
                // This navigation runs once the call above returns, independent of the callback:
                // apps that allow Ethernet go to WifiOrEthernetView to choose the medium, and the
                // others go straight to FindNetworksView.
                if (currentApp.AppSpecificData.IsEthernetPossible)
                {
                    app.NavigationManager.NavigateToView(typeof(WifiOrEthernetView));
                }
                else
                {
                    app.NavigationManager.NavigateToView(typeof(FindNetworksView));
                }
                
            },
                () => true));

        /// <summary>
        /// Creates a fresh UsingServerViewModel on every execution and runs its YesPressedCommand
        /// with true; the connection steps themselves belong to that view model.
        /// </summary>
        public static Command ConnectToMqttServerCommand => _connectToMqttServerCommand ?? (_connectToMqttServerCommand = new Command(() =>
            {
                UsingServerViewModel viewModel = new UsingServerViewModel();
                viewModel.YesPressedCommand.Execute(true);
            },
                () => true));

        /// <summary>
        /// Hands AP mode activation to currentApp.AppSpecificData.ActivateApMode; the command can
        /// always execute.
        /// </summary>
        public static Command StartApModeCommand => _startApModeCommand ?? (_startApModeCommand = new Command(() =>
        {
            currentApp.AppSpecificData.ActivateApMode();
        },
        () => true));

        /// <summary>
        /// Factory-resets the Wi-Fi module after a yes/no confirmation; answering no does nothing.
        /// The overlay is hidden as soon as the reply arrives. On success the app disconnects,
        /// returns to the root page and shows a success message; on an error reply it shows a
        /// generic error and stays on the current page.
        /// </summary>
        public static Command FactoryResetWiFiModuleCommand => _factoryResetWiFiModuleCommand ?? (_factoryResetWiFiModuleCommand = new Command(async () =>
            {
                if (await DialogsManager.ShowYesNoAnswer(SharedStrings.Confirm, SharedStrings.FactoryResetWifiModuleConfirm, DialogsManager.DialogType.Error) )
                {
                    DialogsManager.MyShowLoading(SharedStrings.Working);
                     await currentApp.DataSenderManager.SendMessage(new FactoryResetWifiMessage(), async (x) => 
                    {
                        DialogsManager.MyHideLoading();
                        if (!x.IsError)
                        {
                            // Disconnect is awaited before BackToRoot, so navigation and the
                            // success message happen only after the disconnect call completes.
                            await currentApp.DataSenderManager.Disconnect(false);
                            currentApp.NavigationManager.BackToRoot();
                            DialogsManager.ShowSuccess("OK");
                        }
                        else
                        {
                            DialogsManager.ShowError(SharedStrings.Error);
                        }
                    });
                }                
            },
            () => true));
    }
}
