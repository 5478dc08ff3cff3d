/*
 * Runs the server start screen: working locally with a stored device, logging in to the server and
 * picking one of the user's devices, and starting the first-time network setup. Each command is
 * built on its first get and cached in a backing field. Login goes LoginCommand → LoginInitialUser
 * → DeviceSelected. LoginInitialUser authenticates, copies the editing user into the selected
 * user, then loads, filters and picks a device. DeviceSelected connects and navigates only if the
 * user is still logged in and a device name is set. All these steps share state through
 * CurrentApp's selected user and selected device objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using WebModels.Dtos.Requests;
using Xamarin.Essentials;
using Xamarin.Forms;
using SharedProjectQuamemex.CustomTypes;
using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.Models;
using SharedProjectQuamemex.Views;
using SharedProjectQuamemex.QuamemexModels;
using SharedProjectQuamemex.Services;
using SharedProjectQuamemex.SkiasVisuals.ViewModels;
using Newtonsoft.Json;
using Plugin.Connectivity;
using SharedProjectQuamemex.DataSenders;
using SharedProjectQuamemex.LocalizationManager;

namespace SharedProjectQuamemex.ViewModels
{
	public class ServerInitialViewModel : ViewModelBaseForSharedProject
	{
		public SharedProjectQuamemex.Views.ServerInitialView View;

		/// <summary>
		/// Backing fields for the lazily built commands, so every binding that reads a property
		/// gets the same Command instance.
		/// </summary>
		Command _workLocalyCommand;
		Command _changeNetworkSettingsCommand;
		Command _firstTimeConfigPressedCommand;
		Command _keepUserLoggedChangedCommand;
		Command _loginCommand;
		Command _quamemexLogoPressedCommand;
		Command _appLabelTextPressedCommand;

		public Command WorkLocalyCommand
		{
			get
			{
				return _workLocalyCommand ?? (_workLocalyCommand =
				new Command(async () =>
				{
                    // Local work marks the user as not logged in before any device is chosen.
                    CurrentApp.AppSpecificData.AppWidthDataNotGen.SelectedUser.IsLoggedIn = false;
					// With no stored devices the user must name one; an empty or cancelled prompt
					// ends the command before anything is saved or navigated.
					if (CurrentApp.AppSpecificData.UsedDevicesRepositoryBase.GetCount() == 0)
					{
						var choice = await DialogsManager.PromptAsync(LocalizationManager.SharedStrings.SetNameToDevice, "", LocalizationManager.SharedStrings.Name, DialogsManager.DialogType.Info);
						if (!string.IsNullOrEmpty(choice))
						{
							CurrentApp.AppWidthDataBaseNotGeneric.SelectedDevice.Name = choice;
							CurrentApp.NewDeviceCreated();
						}
						else
						{
							return;
						}
					}
					if (string.IsNullOrEmpty(CurrentApp.AppWidthDataBaseNotGeneric.SelectedDevice.Name))
					{
						// Otherwise an action sheet lists stored devices by name. Its add callback
						// prompts for a new device name, and its delete callback confirms and then
						// deletes by name. A picked device is copied onto the shared selected
						// device.
						var deviceRes = await DialogsManager.DisplayActionSheet(LocalizationManager.SharedStrings.Device,
						CurrentApp.AppSpecificData.UsedDevicesRepositoryBase.GetAll().ToList(),
					 model => model.Name, async () =>
					 {
						 var choice = await DialogsManager.PromptAsync(LocalizationManager.SharedStrings.SetNameToDevice, "", LocalizationManager.SharedStrings.Name, DialogsManager.DialogType.Info);
						 if (!string.IsNullOrEmpty(choice))
						 {
							 CurrentApp.AppWidthDataBaseNotGeneric.SelectedDevice.Name = choice;
							 CurrentApp.NewDeviceCreated();
						 }
					 },
					async model =>
					{
						if (await DialogsManager.ShowOkCancelMeesage(LocalizationManager.SharedStrings.Confirm, LocalizationManager.SharedStrings.GetDeleteMessage(model.Name), DialogsManager.DialogType.Error))
						{
							await CurrentApp.AppSpecificData.UsedDevicesRepositoryBase.DeleteBasedOnName(model);
						}
					}
					);
						if (deviceRes != null && deviceRes.Data != null)
						{
							deviceRes.Data.CopyTo(CurrentApp.AppWidthDataBaseNotGeneric.SelectedDevice, true);
						}
					}
					// The name can still be empty if the sheet was dismissed or the add prompt
					// cancelled, so stop before saving.
					if (string.IsNullOrEmpty(CurrentApp.AppWidthDataBaseNotGeneric.SelectedDevice.Name))
					{
						return;
					}
					// Saves the device by name, replaces the back stack with an empty one, opens
					// the default view and connects with a null sender argument, unlike
					// DeviceSelected, which passes the MQTT sender.
					await CurrentApp.AppSpecificData.UsedDevicesRepositoryBase.SaveItemBasedOnName(CurrentApp.AppWidthDataBaseNotGeneric.SelectedDevice);
					CurrentApp.NavigationManager.SetBackStack(new Stack<Helpers.NavigationHelpers.NavigationItem>());
					CurrentApp.NavigationManager.NavigateToView(CurrentApp.NavigationManager.DefaultNavItem, false, false);
					await CurrentApp.DataSenderManager.Connect(false, false, null);
				},
			   () => { return true; }));
		   }
		}

		public Command ChangeNetworkSettingsCommand
		{
			get
			{
				return _changeNetworkSettingsCommand ?? (_changeNetworkSettingsCommand =
				new Command(() =>
				{
					new AppStartedForFirstTimeViewModel().FirstRegisterCommand.Execute(null);
				}));
			}
		}

		public Command FirstTimeConfigPressedCommand
		{
			get
			{
				return _firstTimeConfigPressedCommand ?? (_firstTimeConfigPressedCommand =
				new Command(() =>
				{
					// Sets the flag on shared app data before running the same first-time command
					// that ChangeNetworkSettingsCommand runs.
					CurrentApp.AppWidthDataBaseNotGeneric.IsConfiguringNewDeviceNetwork = true;
					new AppStartedForFirstTimeViewModel().FirstRegisterCommand.Execute(null);
				},
			   () => { return true; }));
		   }
		}

		public Command KeepUserLoggedChangedCommand
		{
			get
			{
				return _keepUserLoggedChangedCommand ?? (_keepUserLoggedChangedCommand =
				new Command(() =>
				{
					// Delegates to a new LoginInitialUserViewModel's command of the same name;
					// LoginCommand also calls this after logging in.
					new LoginInitialUserViewModel().KeepUserLoggedChangedCommand.Execute(null);
				}));
			}
		}

		public Command LoginCommand
		{
			get
			{
				return _loginCommand ?? (_loginCommand =
				new Command(async () =>
				{
                    // The loading overlay covers only LoginInitialUser. That method catches its
                    // own exceptions, so the overlay is hidden even when login fails.
                    DialogsManager.MyShowLoading(LocalizationManager.SharedStrings.Login);
					await LoginInitialUser();
					DialogsManager.MyHideLoading();
					KeepUserLoggedChangedCommand.Execute(null);
					// A failed or cancelled login leaves IsLoggedIn false, and the "All" choice
					// leaves the device name null, so in both cases DeviceSelected neither
					// connects nor navigates.
					await DeviceSelected(true);
				},
			   () => { return true; }));
		   }
		}

		/// <summary>
		/// Connects through the MQTT sender and opens the default view, but only for a logged-in
		/// user with a named device. With shouldClearBackItems true, the back stack is emptied
		/// first.
		/// </summary>
		public async Task DeviceSelected(bool shouldClearBackItems)
		{
			if (CurrentApp.AppWidthDataBaseNotGeneric.SelectedUser.IsLoggedIn && !string.IsNullOrEmpty(CurrentApp.AppWidthDataBaseNotGeneric.SelectedDevice.Name))
			{
				await CurrentApp.DataSenderManager.Connect(false, false, EventDrivenDataSenders.MqttDataSender.GetInstance());
				if (shouldClearBackItems)
				{
					CurrentApp.NavigationManager.SetBackStack(new Stack<Helpers.NavigationHelpers.NavigationItem>());
				}
				CurrentApp.NavigationManager.NavigateToView(CurrentApp.NavigationManager.DefaultNavItem, false, false);
			}
		}

		public async Task LoginInitialUser()
		{
			var currentApp = (Pages.AppBase)Xamarin.Forms.Application.Current;
			try
			{
				// The token is passed to the HTTP client before the device and user loads below,
				// so those requests carry it. The editing user is then copied into the selected
				// user.
				await HttpClientMethodsHelper.LoginSelectedUserForEditing(true);
				HttpClientManager.GetInstance().TokenReached(currentApp.AppWidthDataBaseNotGeneric.SelectedUserForEditing.AuthToken);

				CurrentApp.AppWidthDataBaseNotGeneric.SelectedUserForEditing.CopyTo(CurrentApp.AppWidthDataBaseNotGeneric.SelectedUser);

				await HttpClientMethodsHelper.LoadSelectedUsersDevices();
				// A null device list counts as a failed login and shows the no-device error.
				if (currentApp.AppWidthDataBaseNotGeneric.SelectedUser.UsersDevices == null)
				{
					currentApp.AppWidthDataBaseNotGeneric.SelectedUser.IsLoggedIn = false;
					DialogsManager.ShowError(LocalizationManager.SharedStrings.NoDeviceAssociatedWithUser);
					return;
				}
				// Keeps only devices whose DeviceType is in DeviceTypesInTheApp. For example,
				// three devices with one unsupported type leave two, so the user is asked to
				// choose.
				currentApp.AppWidthDataBaseNotGeneric.SelectedUser.UsersDevices = new List<DeviceModelBase>(currentApp.AppWidthDataBaseNotGeneric.SelectedUser.UsersDevices.Where(x => currentApp.AppSpecificData.DeviceTypesInTheApp.Contains(x.DeviceType)));

				DeviceModelBase selectedDevice = null;
				// After filtering, zero devices is treated like the null case, one device is taken
				// automatically, and more than one goes to a user choice.
				if (currentApp.AppWidthDataBaseNotGeneric.SelectedUser.UsersDevices.Count == 0)
				{
					currentApp.AppWidthDataBaseNotGeneric.SelectedUser.IsLoggedIn = false;
					DialogsManager.ShowError(LocalizationManager.SharedStrings.NoDeviceAssociatedWithUser);
					return;
				}
				else if (currentApp.AppWidthDataBaseNotGeneric.SelectedUser.UsersDevices.Count == 1)
				{
					selectedDevice = currentApp.AppWidthDataBaseNotGeneric.SelectedUser.UsersDevices.First();
				}
				else
				{
					var deviceRes = await UsesTasksHelper.LetSelectedUserSelectDevice();
					// The special "All" entry clears the device name, calls AllDevicesSelected and
					// returns without choosing a single device.
					if (deviceRes.SpecialDataSelected == SharedStrings.All)
					{
						CurrentApp.AppWidthDataBaseNotGeneric.SelectedDevice.Name = null;
						currentApp.AppSpecificData.AllDevicesSelected();
						return;
					}
					if (deviceRes.Data != null)
					{
						selectedDevice = deviceRes.Data;
					}
				}
				// A dismissed choice, or one without data, leaves no device and logs the user out.
				if (selectedDevice == null)
				{
					currentApp.AppWidthDataBaseNotGeneric.SelectedUser.IsLoggedIn = false;
					return;
				}

				// Copies the chosen device onto the shared selected device. The user is admin when
				// the device's AdminId equals the user's Id. Then other users are loaded, and the
				// FCM token is updated only when ShouldUpdateFcmToken says so.
				selectedDevice.CopyTo(CurrentApp.AppWidthDataBaseNotGeneric.SelectedDevice, true);
				CurrentApp.AppWidthDataBaseNotGeneric.SelectedUser.IsAdmin = selectedDevice.AdminId == CurrentApp.AppWidthDataBaseNotGeneric.SelectedUser.Id;
				await HttpClientMethodsHelper.LoadAnotherUsersToSelectedUser();
                if (await FcmService.ShouldUpdateFcmToken()) {
                    await FcmService.AddOrUpdateFcmTokenOfRegisteredUser();
                }
			}
			catch (Exception exc)
			{
				// A failure at any step is reported through ProcessHttpException and leaves the
				// user logged out, so DeviceSelected does nothing.
				HttpClientManager.ProcessHttpException(exc);
				currentApp.AppWidthDataBaseNotGeneric.SelectedUser.IsLoggedIn = false;
			}
		}

		public Command QuamemexLogoPressedCommand
		{
			get
			{
				return _quamemexLogoPressedCommand ?? (_quamemexLogoPressedCommand =
				new Command(() =>
				{
					Launcher.TryOpenAsync(new Uri("https://www.vendor.example/"));
				},
			   () => { return true; }));
		   }
		}

		public Command AppLabelTextPressedCommand
		{
			get
			{
				return _appLabelTextPressedCommand ?? (_appLabelTextPressedCommand =
				new Command(() =>
				{

				},
			   () => { return true; }));
		   }
		}
	}
}
