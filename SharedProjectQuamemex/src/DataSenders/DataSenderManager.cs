/*
 * Manages the link to a device over USB, TCP or MQTT and the message traffic on it, on top of one
 * DataSender whose connect, disconnect and receive callbacks the constructor wires to this class.
 * Connect picks an inner sender, either the logged-in user's MQTT link or the user's choice, and
 * ConnectAsync opens it. OnConnected then sets the shared ComProtocolConfig and WifiEtherConfig
 * flags and sends the initial messages. The response to those messages decides in
 * CounterReceivedCallback whether data flows from device to app or the other way. SendMessages
 * registers each batch's callback with MessagesResponsesManager before sending, and Disconnect can
 * send closing messages before DataSenderDisconnected clears the shared flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Plugin.Connectivity;
using SharedHelpers;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.EventDrivenDataSenders;
using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.LocalizationManager;
using SharedProjectQuamemex.NewComProtocol;
using SharedProjectQuamemex.NewComProtocol.CallbacksServices;
using SharedProjectQuamemex.NewComProtocol.Messages;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;
using SharedProjectQuamemex.Pages;
using SharedProjectQuamemex.WiFiEtherConfiguration.Data;
using WebModels.Enums;
using WebModels.Models;
using Device = Xamarin.Forms.Device;
using TargetIdiom = Xamarin.Forms.TargetIdiom;
using Application = Xamarin.Forms.Application;
using Logger = SharedProjectQuamemex.Helpers.FileHelpers.Logger;
using LogType = SharedProjectQuamemex.Helpers.FileHelpers.LogType;

namespace SharedProjectQuamemex.DataSenders
{
	/// <summary>
	/// Connection state is kept in the ComProtocolConfig and WifiEtherConfig singletons rather than
	/// in fields here, so the send and disconnect paths read IsAnyDeviceConnected there to decide
	/// what to do.
	/// </summary>
	public class DataSenderManager
	{
		/// <summary>
		/// Returned by GetDataSenderFromUserSelection when the user picks USB; the manager never
		/// creates it.
		/// </summary>
		public IUsbDataSender UsbDataSender;
		
		/// <summary>
		/// Read once when the instance is built, so Application.Current must already be an AppBase
		/// by then, or the cast throws.
		/// </summary>
		private readonly AppBase _currentApp = (AppBase) Application.Current;
		/// <summary>
		/// Optional; OnConnected runs it when a USB link opens while the bootloader flag is set,
		/// instead of the normal initial transfer.
		/// </summary>
		private readonly Action _bootloaderConnectedAction;
		private bool _shouldAskUserAboutDirection;
		/// <summary>
		/// Static, so responses from every manager instance are processed one at a time; WaitOne
		/// blocks the receiving thread rather than awaiting.
		/// </summary>
		private static readonly Semaphore SavingSemaphore = new Semaphore(1, 1);
		/// <summary>
		/// Static hook invoked at the end of every DataSenderDisconnected call, whether or not the
		/// user asked for the disconnect.
		/// </summary>
		public static Action ActionToBeDoneAfterDisconnected;
		/// <summary>
		/// Stored by Connect and copied into WifiEtherConfig.IsWifiEtherDeviceConnected by
		/// OnConnected, where it selects the reduced initial exchange.
		/// </summary>
		private bool _isConnectingWifiEtherDevice;
		/// <summary>
		/// Set by Connect even when it returns early because a device is already connected; when
		/// false, OnConnected sends no initial messages.
		/// </summary>
		private bool _shouldSendInitialData;
		/// <summary>
		/// Set by Disconnect and consumed by the next DataSenderDisconnected, which then detaches
		/// and drops the inner sender; a link that drops without it keeps its inner sender.
		/// </summary>
		private bool _wasDisconnectedWantedByUser;

		/// <summary>
		/// Raised at the end of both transfer directions even after a serious error; on the
		/// equal-counters path with extra messages it fires only when those return no error.
		/// </summary>
		public event EventHandler DataTransferEndSucesfullyCallback;
		
		public DataSender DataSender = new DataSender();

		public DataSenderManager(IUsbDataSender usbDataSender, Action bootloaderConnectedAction = null)
		{
			UsbDataSender = usbDataSender;
			_bootloaderConnectedAction = bootloaderConnectedAction;
			// These delegates route the wrapper's connect, disconnect and receive events into this
			// class.
			DataSender.OnConnected = OnConnected;
			DataSender.OnDisconnected = DataSenderDisconnected;
			DataSender.OnMessageReceived = MessageReceived;
		}
		
		private async void OnConnected(object sender, EventArgs e)
		{
			try
			{
				// Without an inner sender there is nothing to configure. A non-USB link clears the
				// bootloader flag, because only the USB branch below can enter firmware update
				// mode.
				if (DataSender.InnerDataSender == null)
					return;
				if (DataSender.InnerDataSender.SenderType != InnerDataSenderType.Usb)
				{
					_currentApp.AppSpecificData.IsBootloaderConnected = false;
				}
				// A USB link with the bootloader flag set shows the firmware mode, runs the
				// bootloader action and skips every flag and initial message below.
				if (DataSender.InnerDataSender.SenderType == InnerDataSenderType.Usb && _currentApp.AppSpecificData.IsBootloaderConnected)
				{
					DialogsManager.ShowToast(SharedStrings.FirmwareUpdateMode);
					DialogsManager.MyHideLoading();
					_bootloaderConnectedAction?.Invoke();
					return;
				}
				
				DialogsManager.MyShowLoading(SharedStrings.Connecting);
				if (DataSender.InnerDataSender.SenderType == InnerDataSenderType.Usb)
					ComProtocolConfig.Instance.IsInServiceMode = true;
				
				_currentApp.AppSpecificData.AppWidthDataNotGen.IsTransferingInitialData = true;
				ComProtocolConfig.Instance.IsAnyDeviceConnected = true;
				_currentApp.AppWidthDataBaseNotGeneric.InnerDataSenderType = DataSender.InnerDataSender.SenderType;
				
				ComProtocolConfig.Instance.IsUsbConnected = DataSender.InnerDataSender.SenderType == InnerDataSenderType.Usb;
				WifiEtherConfig.Instance.IsConnectedToMqttServer = DataSender.InnerDataSender.SenderType == InnerDataSenderType.Mqtt;
				WifiEtherConfig.Instance.IsWifiEtherDeviceConnected = _isConnectingWifiEtherDevice;

				// A plain device gets the app's initial messages, whose response drives
				// CounterReceivedCallback. A WiFi/Ethernet device only gets
				// UniqueNumberMqttPasswordMessage, and the transfer flag is cleared when that
				// message answers.
				if (_shouldSendInitialData)
				{
					if (!WifiEtherConfig.Instance.IsWifiEtherDeviceConnected)
					{
						SendMessagesFireForget(_currentApp.AppSpecificData.MessagesContainer.InitialMessages, 
							CounterReceivedCallback);
					}
					else
					{
						SendMessagesFireForget(new List<MessageBase>{new UniqueNumberMqttPasswordMessage()}, data =>
						{
							_currentApp.AppWidthDataBaseNotGeneric.IsTransferingInitialData = false;
						});	
					}
				}
			}
			catch
			{
				// Any failure during setup drops the link without sending closing messages.
				await Disconnect(false);
			}
		}

		#region DataSender events

		/// <summary>
		/// Runs on every drop of the link, wanted or not, and resets all shared connection flags so
		/// the send methods treat the app as offline.
		/// </summary>
		public void DataSenderDisconnected(object sender, bool isRestarting)
		{
			try
			{
				MessagesWaitingToBeSendManager.GetInstance().ClearMessages();
				Logger.GetInstance().LogToFile(LogType.Info,"on disconnected");
				_currentApp.AppWidthDataBaseNotGeneric.InnerDataSenderType = InnerDataSenderType.None;
				ComProtocolConfig.Instance.IsInServiceMode = false;
				ComProtocolConfig.Instance.IsAnyDeviceConnected = false;
				WifiEtherConfig.Instance.IsConnectedToMqttServer = false;
				ComProtocolConfig.Instance.IsUsbConnected = false;
				WifiEtherConfig.Instance.IsWifiEtherDeviceConnected = false;
				// Only a disconnect started through Disconnect detaches the handlers and forgets
				// the inner sender; for MQTT the data handler is cleared too.
				if (_wasDisconnectedWantedByUser)
				{
					_wasDisconnectedWantedByUser = false;
					if (DataSender.InnerDataSender != null)
					{
						DataSender.InnerDataSender.OnDisconnected = null;
						DataSender.InnerDataSender.OnConnected = null;
						if (DataSender.InnerDataSender is MqttDataSender mqttDataSender)
							mqttDataSender.OnDataReceived = null;
					}					
					DataSender.InnerDataSender = null;
				}
				// While the sender is restarting, the pending entries in MessagesResponsesManager
				// are kept; otherwise all are cleared.
				if (!isRestarting)
				{
					MessagesResponsesManager.GetInstance().ClearAll(true);
				}
				
				ActionToBeDoneAfterDisconnected?.Invoke();
			}
			catch (Exception ex)
			{
				//dont care about this exception
			}
		}
		
		private async void MessageReceived(object sender, byte[] bytes)
		{
			try
			{
				// The lock is held across the awaited processing, so a second response waits until
				// the first is done; Release in finally frees it even when processing throws.
				SavingSemaphore.WaitOne();
				await Helpers.ComProtocolHelpers.MessagesProcessor.ProcessResponse(bytes, false);
			}
			catch (Exception ex)
			{
				//// dont care 
			}
			finally
			{
				SavingSemaphore.Release();
			}
		}
		
		#endregion

		#region sending messages
		public async void SendMessagesFireForget(List<MessageBase> messages, Action<CallbackData> callback = null, bool isResending = false)
		{
			await SendMessages(messages, callback, isResending);
		}
		
		public async Task SendMessages(List<MessageBase> messages, Action<CallbackData> callback = null, bool isResending = false)
		{
			// Multimessages are expanded first. An empty result calls the callback at once with
			// null data; in Disconnect's callback that skips saving counters but still closes the
			// link.
			messages = _currentApp.AppSpecificData.MessagesContainer.GetListOfMessagesWithMultimessages(messages);
			if (messages == null || messages.Count == 0)
			{
				callback?.Invoke(null);
				return;
			}
			// The batch and its callback are registered before the first send, so responses
			// arriving during the loop can be matched.
			MessagesResponsesManager.GetInstance().AddMessagesWithCallback(messages, callback);
			if (ComProtocolConfig.Instance.IsAnyDeviceConnected)
			{
				foreach (var message in messages)
				{
					// Messages go out one after another, each awaited. Over MQTT each new message
					// first polls every 300 ms until the response manager allows another; resends
					// skip this wait.
					if (DataSender.InnerDataSender is MqttDataSender && !isResending)
					{
						while (!MessagesResponsesManager.GetInstance().CanSendMessageMqtt())
						{
							await Task.Delay(300);	
						}
					}
					await SendMessagePrivate(message);
				}
			}
			else
			{
				// When offline, counters tied to these messages are reset and all pending
				// responses cleared instead of sending.
				ResetCountersBasedOnMessages(messages);
				MessagesResponsesManager.GetInstance().ClearAll(true);
			}
		}

		/// <summary>
		/// Recurses into messages that carry inner messages, then runs each registered key type's
		/// reset action on every message that implements it. Matching uses GetInterfaces, so only
		/// interface keys can match, and a message implementing two keys gets both actions.
		/// </summary>
		public void ResetCountersBasedOnMessages(List<MessageBase> messages)
		{
			//multi messages
			var multiMessages = messages.Where(x => x is ICounterChangesInside).ToList();
			foreach (var multiMessage in multiMessages)
			{
				ResetCountersBasedOnMessages(((ICounterChangesInside) multiMessage).GetAllMessages());
			}
			
			//reset counters
			foreach (var counterChangerTypeAndResetAction in _currentApp.AppSpecificData.CounterChangerTypesAndResetActions)
			{
				var messagesToReset =
					messages.Where(x => x.GetType().GetInterfaces().Contains(counterChangerTypeAndResetAction.Key));
				foreach (var messageToReset in messagesToReset)
				{
					counterChangerTypeAndResetAction.Value?.Invoke(messageToReset);
				}
			}
		}


		public async Task SendMessage(MessageBase message, Action<CallbackData> callback = null)
		{
			await SendMessages(new List<MessageBase>{message}, callback);
		}
		
		/// <summary>
		/// Sends without awaiting; unlike SendMessages, nothing is registered for a response.
		/// </summary>
		public async void SendMessagePrivateFireForget(MessageBase message)
		{
			await SendMessagePrivate(message);
		}
		
		public async Task SendMessagePrivate(MessageBase message)
		{
			// Null or unusable messages are dropped silently.
			if (message == null || !message.CanBeUsed) return;
			if (ComProtocolConfig.Instance.IsAnyDeviceConnected)
			{
				try
				{
					//actions to be done when sending stuff
					var messageActionsWhenSendingList = new List<IMessageWithActionWhenSending>();
					// Send-time actions run before the data goes out, for the message itself and
					// for a Multimessage's direct inner messages only.
					if (message is IMessageWithActionWhenSending messageActionsWhenSending)
					{
						messageActionsWhenSendingList.Add(messageActionsWhenSending);	
					}
					if (message is Multimessage multimessage)
					{
						messageActionsWhenSendingList.AddRange(multimessage.InnerMessages
							.Where(x => x is IMessageWithActionWhenSending).Cast<IMessageWithActionWhenSending>());			
					}
					foreach (var messageWhenSending in messageActionsWhenSendingList)
					{
						messageWhenSending.ActionWhenSending?.Invoke();
					}
					// The second argument is true whenever the app's device types include
					// EtherControl.
					await DataSender.SendData(message, _currentApp.AppSpecificData.DeviceTypesInTheApp.Contains(DeviceType.EtherControl));
				}
				catch (Exception ex)
				{
					// A send failure is logged and shown, and it clears every pending response,
					// not only this message's.
					Logger.GetInstance().LogToFile(LogType.Error, ex.Message);
					DialogsManager.ShowError(SharedStrings.Error);
					MessagesResponsesManager.GetInstance().ClearAll(true);
				}
			}
			else
			{
				//reset counter
				if (message is ICounterChanger counterChanger && counterChanger.ShouldChangeCounter)
				{
					// When offline, a message that would change the counter zeroes the shared
					// counter instead, and any loading indicator is hidden.
					ComProtocolConfig.Instance.Counter = 0;
				}
				DialogsManager.MyHideLoading();
			}
		}
		#endregion
		

		public async Task Disconnect(bool shouldSendMessages)
		{
			try
			{
				// Set before anything else, including the bootloader return, so the next
				// DataSenderDisconnected treats the drop as wanted.
				_wasDisconnectedWantedByUser = true;
				if (_currentApp.AppSpecificData.IsBootloaderConnected)
				{
					return;
				}
				if (ComProtocolConfig.Instance.IsAnyDeviceConnected)
				{
					DialogsManager.MyShowLoading(SharedStrings.DisconnectingLoading);
					if (shouldSendMessages)
					{
						// The app's own closing messages go first, then the counter queries, with
						// EndConfigurationMessage last. Counters are saved only on a non-error
						// response, and the link is closed whenever the callback runs.
						var messages = _currentApp.AppSpecificData.GetMessagesToBeSendBeforeDisconnect();
							messages.Add(CounterHelper.GetBaseCounterMessage());
							messages.Add(new GetProgramCounterMessage());
							messages.Add(new GetConstantsCounterMessage());
							messages.Add(new EndConfigurationMessage());

						await SendMessages(messages, async data =>
						{
							if (data != null && !data.IsError)
							{
								_currentApp.AppWidthDataBaseNotGeneric.SaveCounters();
							}

							await DisconnectWithRetries();
							DialogsManager.MyHideLoading();
							DialogsManager.ShowSuccess(SharedStrings.Disconnected);
						});
					}
					else
					{
						// Without closing messages, DisconnectConnection is called once, without
						// the retry loop.
						await DataSender.DisconnectConnection();
						DialogsManager.MyHideLoading();
						DialogsManager.ShowSuccess(SharedStrings.Disconnected);
					}
				}
			}
			catch
			{
				//// mala sance ze se to rozbiji, tak aby to user nikdy nepoznal
			}
		}

		/// <summary>
		/// Makes up to three DisconnectConnection calls, and after each one polls
		/// IsAnyDeviceConnected up to eight times, 300 ms apart. Example: if the flag clears on the
		/// second poll of the first try, both loops end and no retry follows.
		/// </summary>
		private async Task DisconnectWithRetries()
		{
			int retryCount = 0;
			while (retryCount <= 2)
			{
				if (!ComProtocolConfig.Instance.IsAnyDeviceConnected)
				{
					break;
				}

				await DataSender.DisconnectConnection();
				//wait max 2.5s 
				for (int i = 0; i < 8; i++)
				{
					if (!ComProtocolConfig.Instance.IsAnyDeviceConnected)
						break;
					await Task.Delay(300);
				}

				retryCount++;
			}
		}

		/// <summary>
		/// Does nothing if a device is already connected. A logged-in user gets MQTT, replacing
		/// even a passed-in sender, unless a WiFi/Ethernet device is being set up or
		/// shouldUseMqttIfUserConnected is false; otherwise the given sender is used, or the user
		/// chooses one.
		/// </summary>
		public async Task Connect(bool shouldAskUserAboutDirection, bool isConnectingWifiEtherDevice, IDataSender dataSender = null, bool shouldSendInitialData = true, bool shouldUseMqttIfUserConnected = true)
		{
			_shouldSendInitialData = shouldSendInitialData;
			if (ComProtocolConfig.Instance.IsAnyDeviceConnected)
				return;
			_shouldAskUserAboutDirection = shouldAskUserAboutDirection;
			_isConnectingWifiEtherDevice = isConnectingWifiEtherDevice;
			DialogsManager.MyShowLoading(SharedStrings.Connecting);
			if (_currentApp.AppWidthDataBaseNotGeneric.SelectedUser.IsLoggedIn
			    && !_isConnectingWifiEtherDevice && shouldUseMqttIfUserConnected)  
				dataSender = MqttDataSender.GetInstance();
			dataSender ??= await GetDataSenderFromUserSelection();
			// Null means the user cancelled or picked nothing usable, so loading is hidden and no
			// connection is tried.
			if (dataSender == null)
			{
				DialogsManager.MyHideLoading();
				return;
			}
			// A device taken from the server's list brings no first-transfer flag: its stored row
			// holds it, and a device that this phone has not stored has had no transfer.
			_currentApp.AppWidthDataBaseNotGeneric.SelectedDevice.WasFirstTransferDone = _currentApp.AppSpecificData.UsedDevicesRepositoryBase.GetAll()
				.Any(x => x.Name == _currentApp.AppWidthDataBaseNotGeneric.SelectedDevice.Name && x.WasFirstTransferDone);
			await ConnectAsync(dataSender, isConnectingWifiEtherDevice);
		}

		/// <summary>
		/// Receives the response to the initial messages. An error clears the transfer flag and
		/// reports a device that is not responding. Differing counters pick a direction, and equal
		/// counters finish at once or after MessagesToBeSendIfCounterIsTheSame.
		/// </summary>
		private async void CounterReceivedCallback(CallbackData data)
		{
			DialogsManager.MyHideLoading();
			if (data.IsError)
			{
				_currentApp.AppWidthDataBaseNotGeneric.IsTransferingInitialData = false;
				TimersManagerBase.DeviceNotResponding();
				return;
			}
			
			if (!CounterHelper.AreCountersTheSame(_currentApp.AppWidthDataBaseNotGeneric.BaseCounterTmpLoadedFromDevice, ComProtocolConfig.Instance.Counter))
			{
				bool shouldLoadFromDevice;
				// An imported file always wins: its data is pushed to the device and the flag is
				// cleared, so the next mismatch goes by WasFirstTransferDone. Otherwise a device
				// that has had its first transfer is read, and a new one gets the app's data.
				if (_currentApp.AppWidthDataBaseNotGeneric.WasFileImported)
				{
					shouldLoadFromDevice = false;
					_currentApp.AppWidthDataBaseNotGeneric.WasFileImported = false;
				}
				else
				{
					shouldLoadFromDevice = _currentApp.AppSpecificData.AppWidthDataNotGen.SelectedDevice.WasFirstTransferDone;
				}
        
				if (shouldLoadFromDevice)
				{
					DialogsManager.MyShowLoading(SharedStrings.GetingDataFromDeviceLoading);
					// FuncToDoIfFromDevice runs before the read; when a follow-up list is set,
					// SendAnotherCallback sends it after the main read and before finishing.
					if (_currentApp.AppSpecificData.FuncToDoIfFromDevice != null)
						await _currentApp.AppSpecificData.FuncToDoIfFromDevice();

					if (_currentApp.AppSpecificData.MessagesToBeSendAfterAllOtherLoadedFromDevice != null)
						await SendMessages(_currentApp.AppSpecificData.MessagesContainer.MessagesToBeSendFromDeviceToPc, SendAnotherCallback);
					else
						await SendMessages(_currentApp.AppSpecificData.MessagesContainer.MessagesToBeSendFromDeviceToPc,AllDataLoadedFromDevice);
				}
				else
				{
					DialogsManager.MyShowLoading(SharedStrings.SendingDataToDeviceLoading);
					await SendMessages(_currentApp.AppSpecificData.MessagesContainer.MessagesToBeSendFromPcToDevice, AllDataSendToDevice);
				}
			}
			else
			{
				if (_currentApp.AppSpecificData.MessagesContainer.MessagesToBeSendIfCounterIsTheSame.Count == 0)
				{
					DataTransferEndSucesfullyCallback?.Invoke(this, null);
					_currentApp.AppWidthDataBaseNotGeneric.IsTransferingInitialData = false;
					DialogsManager.ShowSuccess(SharedStrings.Connected);
				}
				else
				{
					DialogsManager.MyShowLoading(SharedStrings.Connecting);
					// Here the success event depends on the response, but the transfer flag is
					// cleared and Connected is shown either way.
					await _currentApp.DataSenderManager.SendMessages(_currentApp.AppSpecificData.MessagesContainer.MessagesToBeSendIfCounterIsTheSame, dataObj =>
					{
						if (!dataObj.IsError)
						{
							DataTransferEndSucesfullyCallback?.Invoke(this, null);
						}
						_currentApp.AppWidthDataBaseNotGeneric.IsTransferingInitialData = false;
						DialogsManager.MyHideLoading();
						DialogsManager.ShowSuccess(SharedStrings.Connected);
					});
				}
			}
		}

		private async void SendAnotherCallback(CallbackData data)
		{
			// With an empty follow-up list, the first batch's data decides the outcome; otherwise
			// only the follow-up batch's data reaches AllDataLoadedFromDevice.
			var toBeSend = _currentApp.AppSpecificData.MessagesToBeSendAfterAllOtherLoadedFromDevice;
			if (toBeSend == null || toBeSend.Count == 0)
			{
				AllDataLoadedFromDevice(data);
			}
			else
			{
				await SendMessages(toBeSend, AllDataLoadedFromDevice);
			}
		}

		private async Task<IDataSender> GetDataSenderFromUserSelection()
		{
			// Builds the list of choices and skips the dialog when one remains. USB stays only on
			// UWP or a TV idiom, and the remote option only for a logged-in user; for example, on
			// Android with no login only the WiFi label is left and is taken directly.
			string selectedItemString;
			var names = new List<string>
			{
				SharedStrings.Usb,
				_currentApp.AppSpecificData.DeviceTypesInTheApp.Contains(DeviceType.EtherControl) ? SharedStrings.WifiOrEthernet : SharedStrings.Wifi,
				WiFiEtherStrings.RemoteConnection,
			};
			if (Device.RuntimePlatform != "UWP" && Device.Idiom != TargetIdiom.TV)
			{
				names.Remove(SharedStrings.Usb);
			}
			if (!((AppBase) Application.Current).AppWidthDataBaseNotGeneric.SelectedUser.IsLoggedIn) 
				names.Remove(WiFiEtherStrings.RemoteConnection);

			if (names.Count == 1)
			{
				selectedItemString = names[0];
			}
			else
			{
				var selectedItem = await DialogsManager.DisplayActionSheet(SharedStrings.ConnectUsing,
					names, s => s, null, null, null);
				// A dismissed sheet gives an empty string, which matches no option, so null is
				// returned.
				selectedItemString = selectedItem == null ? "" : selectedItem.Data;
			}
			if (string.Equals(selectedItemString, SharedStrings.Wifi) || string.Equals(selectedItemString, SharedStrings.WifiOrEthernet))
			{
				// If the user declines the WiFi settings step, no sender is made; otherwise a TCP
				// sender is built from the selected device's stored address and port.
				if (!await DialogsManager.LetUserDoWifiSettings())
					return null;
				return EventDrivenTcpIpDataSender.GetInstance(
					IpAddressHelper.LoadIpAddressFromString(_currentApp.AppWidthDataBaseNotGeneric
						.SelectedDevice.IpAddress),
					(int) _currentApp.AppWidthDataBaseNotGeneric.SelectedDevice.PortNumber);
			}

			if (string.Equals(selectedItemString, SharedStrings.Usb))
			{
				return UsbDataSender;
			}

			if (string.Equals(selectedItemString, WiFiEtherStrings.RemoteConnection))
			{
				// Prompts again while there is no internet; cancel returns null, and OK checks
				// again.
				while (!CrossConnectivity.Current.IsConnected)
				{
					if (!await DialogsManager.ShowOkCancelMeesage(SharedStrings.ConnectToSelectedNetwork,
						SharedStrings.ConnectToInternet))
						return null;
				}
				return MqttDataSender.GetInstance();
			}
			return null;
		}

		private async Task<bool> GetIsFromDeviceToPcFromUser()
		{
			string selectedItemString = "";
			// Asks again until a non-empty choice is made; true means device to app.
			while (string.IsNullOrEmpty(selectedItemString))
			{
				var selectedItem = await DialogsManager.DisplayActionSheet(SharedStrings.DataTransferDirectionTitle,
					new List<string>
					{
						SharedStrings.DeviceToPc,
						SharedStrings.PcToDevice
					}, s => s, null, null, null);
				selectedItemString = selectedItem.Data;
			}
			return selectedItemString == SharedStrings.DeviceToPc;
		}

		private void AllDataSendToDevice(CallbackData callbackData)
		{
			DialogsManager.MyHideLoading();
			// Success and FirstTransferDone happen only without a serious error, but the flag is
			// cleared and the event raised either way; AllDataLoadedFromDevice follows the same
			// rule.
			if (!IsSeriousError(callbackData))
			{
				DialogsManager.ShowSuccess(SharedStrings.Connected);
				FirstTransferDone();
			}
			_currentApp.AppWidthDataBaseNotGeneric.IsTransferingInitialData = false;
			DataTransferEndSucesfullyCallback?.Invoke(this, null);
		}

		private void AllDataLoadedFromDevice(CallbackData data)
		{
			DialogsManager.MyHideLoading();
			if (!IsSeriousError(data))
			{
				DialogsManager.ShowSuccess(SharedStrings.Connected);
				FirstTransferDone();
			}
			_currentApp.AppWidthDataBaseNotGeneric.IsTransferingInitialData = false;
			DataTransferEndSucesfullyCallback?.Invoke(this, null);
		}

		/// <summary>
		/// From now on differing counters load this device's data instead of overwriting them; the
		/// flag is kept in the device's stored row.
		/// </summary>
		private async void FirstTransferDone()
		{
			// The in-memory flag is set before the awaited save, and callers don't await this
			// method.
			_currentApp.AppWidthDataBaseNotGeneric.SelectedDevice.WasFirstTransferDone = true;
			await _currentApp.AppSpecificData.UsedDevicesRepositoryBase.SaveItemBasedOnName(_currentApp.AppWidthDataBaseNotGeneric.SelectedDevice);
		}

		private bool IsSeriousError(CallbackData data)
		{
			//Serious error means i didnt get a response form device or all messages I sent had an error
			if (data != null && data.IsError)
			{
				if (!ComProtocolConfig.Instance.IsAnyDeviceConnected)
				{
					return true; //connection is closed it is very serious error
				}
				if (data.MsgRspDataItems.All(x => x.IsError))
				{
					return true; //not a single message worked
				}
			}
			return false;
		}

		private async Task ConnectAsync(IDataSender innerDataSender, bool isConnectingToWiFiEther)
		{
			try
			{
				// The inner sender is set before the connection opens. Flags are set later by
				// OnConnected, and a failure here only hides loading and shows the exception
				// message.
				DataSender.SetInnerDataSender(innerDataSender);
				await DataSender.EstablishConnection(isConnectingToWiFiEther);
			}
			catch (Exception e)
			{
				DialogsManager.MyHideLoading();
				DialogsManager.ShowError(e.Message);
			}
		}
	}
}
