/*
 * Shows one row per device of the selected user with its desired and actual temperature, output
 * state and auto or manual mode, filled from replies that arrive over an MQTT connection.
 * OnNavigatedTo rebuilds the list of per-device item models, all marked as error, and then calls
 * DrawLayout, which the button added in the constructor also calls. DrawLayout creates the MQTT
 * client on first use and connects it. It publishes a settings request to each device's publish
 * topic, waits two seconds and asks again of devices still in error. Replies land in the message
 * handler, which finds the item model by the number in the topic, fills its fields and clears its
 * error flag. The rows built on the main thread are bound to those models.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Pt32WifiMqtt.AppSpecificProtocol.Messages;
using Pt32WifiMqtt.Data;
using Pt32WifiMqtt.ViewModels;
using MQTTnet;
using MQTTnet.Client;
using SharedHelpers;
using SharedProjectQuamemex.CustomTypes;
using SharedProjectQuamemex.ExtensionMethods;
using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.Models;
using SharedProjectQuamemex.NewComProtocol;
using SharedProjectQuamemex.SharedConstants;
using SharedProjectQuamemex.ValueConverters;
using SharedProjectQuamemex.VisualElementsNoSkiaEfModels;
using WebModels.Enums;
using WebModels.Helpers;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using AppVisualConstants = Pt32WifiMqtt.AppSpecificConstants.VisualConstants;

namespace Pt32WifiMqtt.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    // ReSharper disable once RedundantExtendsListEntry
    public partial class AllDevicesView : INavigateToView
    {
        /// <summary>
        /// One item model per device of the selected user, in the same order. It is rebuilt by
        /// OnNavigatedTo and read by DrawLayout and the message handler, so DrawLayout needs
        /// OnNavigatedTo to have run first.
        /// </summary>
        private List<Pt32AllItemsModel> _allItemsModels;
        
        private readonly MqttFactory _factory = new MqttFactory();
        /// <summary>
        /// Built once in the constructor and reused by every ConnectAsync call.
        /// </summary>
        private readonly IMqttClientOptions _options;

        private readonly AllDevicesViewModel _viewModel;
        /// <summary>
        /// Created on the first DrawLayout and kept for the life of the view, so its Connected and
        /// message handlers are attached only once.
        /// </summary>
        private IMqttClient _mqttClient;

        public AllDevicesView()
        {
            InitializeComponent();
            // The view model is the BindingContext set by the XAML, so this cast must follow
            // InitializeComponent.
            _viewModel = (AllDevicesViewModel) BindingContext;
                
            
            // A TLS connection to the configured broker and port with a username and password,
            // with untrusted certificates not accepted.
            _options = new MqttClientOptionsBuilder()
                .WithTcpServer(ServerConstants.MqttBrokerIpAddress, ServerConstants.MqttBrokerPort)
                .WithCredentials("<mqtt-user>", "<mqtt-password>")
                .WithTls(new MqttClientOptionsBuilderTlsParameters
                {
                    AllowUntrustedCertificates = false
                })
                .Build();
            
            
            // Reruns DrawLayout, so each press marks every item as error and requests fresh data
            // from every device.
            var actualizeButton = new WrapButton()
            {
                Style = SharedVisualConstants.BlueButtonStyle,
                Text = SharedProjectQuamemex.LocalizationManager.SharedStrings.Actualize,
                Command = new Command(() => { DrawLayout(); })
            };
            RootStack.Children.Add(actualizeButton);
        }

        /// <summary>
        /// It is async void so both the button command and OnNavigatedTo can start it without
        /// awaiting. Exceptions end in the empty catch, and finally hides the loading dialog.
        /// </summary>
        private async void DrawLayout()
        {
            DialogsManager.MyShowLoading(SharedProjectQuamemex.LocalizationManager.SharedStrings.Working);
            try
            {

                // Marking every item as error first means a device that does not answer during
                // this pass stays red, with its temperatures and icons hidden.
                foreach (var item in _allItemsModels)
                {
                    item.IsError = true;
                }
                
                // The first call builds the client and wires its handlers. Later calls reconnect
                // only if the link is down, and an already connected client goes straight to
                // publishing.
                if (_mqttClient == null)
                {
                    _mqttClient = _factory.CreateMqttClient();

                    // Runs on each successful connect, including a reconnect from a later refresh,
                    // and handles every device of the selected user.
                    _mqttClient.Connected += async (sender, args) =>
                    {
                        foreach (var device in _viewModel.CurrentApp.AppWidthDataBaseNotGeneric.SelectedUser.UsersDevices)
                        {
                            // Subscribing before publishing means the reply topic is already being
                            // listened to when the request goes out.
                            await _mqttClient.SubscribeAsync(device.GetSubscribeTopic());
                            await _mqttClient.PublishAsync(new MqttApplicationMessageBuilder()
                                .WithTopic(device.GetPublishTopic())
                                .WithPayload(new GetThermSettingsMessage().GetDataToBeSendWithIdentificationIfActivated()
                                    .Base64Encode())
                                .Build());
                        }
                    };

                    _mqttClient.ApplicationMessageReceived += (sender, args) =>
                    {
                        // The payload is ASCII Base64 text, and decoding it yields the raw message
                        // bytes that the checks and field reads below index into.
                        var incommingData = EncodingHelper.Base64Decode(args.ApplicationMessage.Payload.FromBytesToAscii());

                        // Only messages of 12 or 13 bytes whose first two bytes hold the expected
                        // values are used. A null decode result or any other shape is dropped.
                        if(incommingData == null  
                            || incommingData.Length != 12 && incommingData.Length != 13 
                            || incommingData[1] != 2
                            || incommingData[0] != 128)
                            return;

                        // The device is identified by the number carried in the topic, not by the
                        // payload, and topics without one are ignored.
                        var uniqueNumber = TopicsHelper.GetUniqueNumberFromTopic(args.ApplicationMessage.Topic);
                        if (uniqueNumber == null) 
                            return;
                        
                        // A reply whose number matches no device in the current list is dropped.
                        var allItemModel =_allItemsModels.FirstOrDefault(p => p.AssociatedDevice.UniqueIdentifier == uniqueNumber.Value);
                        if(allItemModel == null)
                            return;

                        // The whole part of the actual temperature comes from byte 4 and the
                        // tenths from byte 6, and bit 7 of byte 8 flips the sign. With 21 in byte
                        // 4, tenths of 0.5 and bit 7 set, the value is -21.5.
                        allItemModel.ActualTemp = incommingData[4] + ComProtocolHelper.GetTenthsFromByte(incommingData[6]);
                        if (BitHelper.IsBitSetToTrue(7, incommingData[8]))
                        {
                            allItemModel.ActualTemp *= -1;
                        }
                        // Bit 0 of byte 8 gives the mode, bit 6 of byte 10 the output state, and
                        // byte 9 the desired temperature.
                        allItemModel.IsAuto = BitHelper.IsBitSetToTrue(0, incommingData[8]);
                        allItemModel.IsOutputOn = BitHelper.IsBitSetToTrue(6, incommingData[10]);
                        allItemModel.DesiredTemp = ComProtocolHelper.GetTempFromByte(incommingData[9]);
                        // The error flag is cleared only after every field is written. Through the
                        // bindings, this removes the red background and shows the row's
                        // temperatures and icons.
                        allItemModel.IsError = false;
                    };

                    // Connecting raises Connected, which subscribes and sends the first request
                    // for each device.
                    await _mqttClient.ConnectAsync(_options);
                }
                else if (!_mqttClient.IsConnected)
                {
                    await _mqttClient.ConnectAsync(_options);
                }

                

                // On a refresh that connects, the Connected handler has already sent one request per
                // device, so this pass sends a second; otherwise it is the only request.
                if (_mqttClient.IsConnected)
                {
                    foreach (var device in _viewModel.CurrentApp.AppWidthDataBaseNotGeneric.SelectedUser.UsersDevices)
                    {
                        await _mqttClient.PublishAsync(new MqttApplicationMessageBuilder()
                            .WithTopic(device.GetPublishTopic())
                            .WithPayload(new GetThermSettingsMessage().GetDataToBeSendWithIdentificationIfActivated()
                                .Base64Encode())
                            .Build());
                    }
                    // Gives the devices two seconds to answer before checking which are still
                    // marked as error.
                    await Task.Delay(2000);   
                    
                    // Each device still in error gets one more request. Its reply, if any, can
                    // arrive after this method has finished, and the handler still updates its
                    // row.
                    var errorDevices = _allItemsModels.Where(x => x.IsError).ToList();
                    foreach (var errorDevice in errorDevices)
                    {
                        await _mqttClient.PublishAsync(new MqttApplicationMessageBuilder()
                            .WithTopic(errorDevice.AssociatedDevice.GetPublishTopic())
                            .WithPayload(new GetThermSettingsMessage().GetDataToBeSendWithIdentificationIfActivated()
                                .Base64Encode())
                            .Build());
                    }
                }


                // UI elements are built on the main thread, because after the awaits above the
                // method may not be running on it.
                Device.BeginInvokeOnMainThread(() =>
                {
                    // Rows are built only when TopStack is empty, which OnNavigatedTo ensures by
                    // clearing it. A press of the button reuses the existing rows, whose bindings
                    // show the new values.
                    if (TopStack.Children.Count == 0)
                    {
                        foreach (var item in _allItemsModels)
                        {
                            var rowStack = new StackLayout
                            {
                                Orientation = StackOrientation.Horizontal,
                                BackgroundColor = SharedVisualConstants.PageBackgroundColor
                            };
                            // The whole row turns red while its item is in error.
                            rowStack.SetBinding(VisualElement.BackgroundColorProperty, ViewHelper.GetBinding(item,
                                nameof(Pt32AllItemsModel.IsError),
                                new FunctionsConverter<bool, Color>
                                {
                                    ConvertValueFunc =
                                        isError => isError
                                            ? SharedVisualConstants.RedColor
                                            : SharedVisualConstants.PageBackgroundColor
                                }));
                            var solidColorView = new ContentView
                            {
                                BackgroundColor = SharedVisualConstants.GreyColorElementsAndUnselected,
                                WidthRequest = 10
                            };

                            var deviceTypeImage = new Image
                            {
                                WidthRequest = SharedVisualConstants.ConstantHeigthListItem
                            };
                            // Picks the icon by device type. OT boiler and MiPortal share one
                            // image, and any other type falls back to the Pt32 image.
                            deviceTypeImage.SetBinding(Image.SourceProperty, ViewHelper.GetBinding(item.AssociatedDevice,
                                nameof(DeviceModelBase.DeviceType),
                                new FunctionsConverter<DeviceType, ImageSource>
                                {
                                    ConvertValueFunc = deviceType => deviceType switch
                                    {
                                        DeviceType.Pt32 => AppVisualConstants.Pt32ImageSource,
                                        DeviceType.Bt725 => AppVisualConstants.Bt725ImageSource,
                                        DeviceType.OTBoiler => AppVisualConstants.OtImageSource,
                                        DeviceType.MiPortal => AppVisualConstants.OtImageSource,
                                        _ => AppVisualConstants.Pt32ImageSource
                                    }
                                }));
                            
                            // The device name sits above the temperatures inside tempLabelsHolder
                            // and stays visible even while the row is in error.
                            var nameLabel = ViewHelper.GetLabel(ViewHelper.GetBinding(item.AssociatedDevice,
                                nameof(DeviceModelBase.Name)));
                            var tempStack = new StackLayout
                            {
                                Orientation = StackOrientation.Horizontal
                            };
                            var tempLabelsHolder = new StackLayout
                            {
                                Padding = new Thickness(5, 0, 5, 0),
                                Children = { nameLabel, tempStack }
                            };
                            rowStack.Children.Add(solidColorView);
                            rowStack.Children.Add(deviceTypeImage);
                            rowStack.Children.Add(tempLabelsHolder);

                            // The narrow strip at the row's left edge is green when the output is
                            // on and red when it is off.
                            solidColorView.SetBinding(VisualElement.BackgroundColorProperty, ViewHelper.GetBinding(item,
                                nameof(Pt32AllItemsModel.IsOutputOn),
                                new FunctionsConverter<bool, Color>
                                {
                                    ConvertValueFunc =
                                        isOutputOn => isOutputOn
                                            ? SharedVisualConstants.GreenColor
                                            : SharedVisualConstants.RedColor
                                }));

                            var desiredTemp = new Label
                            {
                                Style = SharedVisualConstants.LabelWhiteStyle
                            };
                            var actualTemp = new Label
                            {
                                Style = SharedVisualConstants.LabelBlueStyle
                            };

                            // Desired and actual values sit side by side. A desired 21.5 and an
                            // actual 7.5 read 21.5°C/07.5°C, because the 00.0 format pads to two
                            // whole digits.
                            desiredTemp.SetBinding(Label.TextProperty, ViewHelper.GetBinding(item,
                                nameof(Pt32AllItemsModel.DesiredTemp),
                                new FunctionsConverter<double, string>
                                {
                                    ConvertValueFunc = desiredTemp => desiredTemp.ToString("00.0") + "°C/"
                                }));

                            actualTemp.SetBinding(Label.TextProperty, ViewHelper.GetBinding(item,
                                nameof(Pt32AllItemsModel.ActualTemp),
                                new FunctionsConverter<double, string>
                                {
                                    ConvertValueFunc = actualTemp => actualTemp.ToString("00.0") + "°C"
                                }));

                            tempStack.Children.Add(desiredTemp);
                            tempStack.Children.Add(actualTemp);

                            var iconsStack = new StackLayout
                            {
                                Orientation = StackOrientation.Horizontal
                            };
                            var automaticImage = new Image
                            {
                                WidthRequest = SharedVisualConstants.ConstantHeigthListItem / 1.5,
                                HeightRequest = SharedVisualConstants.ConstantHeigthListItem / 1.5,
                                Source = AppVisualConstants.AutoWhiteImageSource
                            };
                            iconsStack.Children.Add(automaticImage);

                            // This icon and manualImage below are bound to IsAuto with opposite
                            // values, so exactly one of the two shows.
                            automaticImage.SetBinding(IsVisibleProperty,
                                ViewHelper.GetBinding(item, nameof(Pt32AllItemsModel.IsAuto)));

                            var manualImage = new Image
                            {
                                WidthRequest = SharedVisualConstants.ConstantHeigthListItem / 1.5,
                                HeightRequest = SharedVisualConstants.ConstantHeigthListItem / 1.5,
                                Source = AppVisualConstants.ManuWhiteImageSource
                            };
                            iconsStack.Children.Add(manualImage);

                            rowStack.Children.Add(iconsStack);

                            manualImage.SetBinding(IsVisibleProperty,
                                ViewHelper.GetBinding(item, nameof(Pt32AllItemsModel.IsAuto),
                                    new FunctionsConverter<bool, bool>
                                    {
                                        ConvertValueFunc = isAuto => !isAuto
                                    }));

                            // Icons and temperatures are hidden while the item is in error, which
                            // leaves only the name on the red row.
                            iconsStack.SetBinding(IsVisibleProperty, ViewHelper.GetBinding(item,
                                nameof(Pt32AllItemsModel.IsError),
                                new FunctionsConverter<bool, bool>
                                {
                                    ConvertValueFunc = isError => !isError
                                }));

                            tempStack.SetBinding(IsVisibleProperty, ViewHelper.GetBinding(item,
                                nameof(Pt32AllItemsModel.IsError),
                                new FunctionsConverter<bool, bool>
                                {
                                    ConvertValueFunc = isError => !isError
                                }));

                            // Tapping a row passes that row's device to the view model's selection
                            // command.
                            rowStack.GestureRecognizers.Add(new TapGestureRecognizer
                            {
                                Command = _viewModel.DeviceSelectedCommand,
                                CommandParameter = item.AssociatedDevice
                            });

                            TopStack.Children.Add(rowStack);
                        }

                    }
                });
            }
            catch
            {
                // ignored
            }
            finally
            {
                // Runs even after a swallowed exception, so the loading dialog shown at the start
                // is closed each time.
                DialogsManager.MyHideLoading();
            }
        }

        
        /// <summary>
        /// Runs on the main thread, so clearing TopStack and replacing _allItemsModels both finish
        /// before DrawLayout starts.
        /// </summary>
        public void OnNavigatedTo(bool isNavigatingBack)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                TopStack.Children.Clear();
                var devices = _viewModel.CurrentApp.AppWidthDataBaseNotGeneric.SelectedUser.UsersDevices;

                // A new list is made on each visit, so the handler updates only these models, and
                // each one starts in error until its device answers.
                _allItemsModels = new List<Pt32AllItemsModel>();
                foreach (var device in devices)
                {
                    _allItemsModels.Add(new Pt32AllItemsModel(device) {IsError = true});
                }

                // DrawLayout finds TopStack empty and builds fresh rows bound to the new models.
                DrawLayout();
            });
        }
        
        /// <summary>
        /// Does nothing, so the data refreshes only through OnNavigatedTo and the button.
        /// </summary>
        public void OnNavigatedToTheSame()
        {
            
        }

        /// <summary>
        /// Does nothing, so the MQTT client stays connected and its subscriptions stay in place
        /// after leaving the view.
        /// </summary>
        public void OnNavigatedFrom(bool isNavigatingBack)
        {
            
        }
    }
}
