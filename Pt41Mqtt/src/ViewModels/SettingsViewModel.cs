/*
 * Drives the settings menu. Each item command marks the chosen entry, returns to the settings page
 * when another main view is shown, and opens the matching detail view inside it. The network item
 * instead drops the connection, after confirmation when a device is connected, and switches to
 * configuration-type selection. Service-mode commands delegate to the shared SettingsViewCommands
 * helpers with the same arguments, and every can-execute delegate returns true.
 */
using SharedProjectQuamemex;
using SharedProjectQuamemex.Abstraction;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.QuamemexModels;
using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.Helpers.NavigationHelpers;
using SharedProjectQuamemex.DataSenders;
using SharedProjectQuamemex.LocalizationManager;
using SharedProjectQuamemex.NewComProtocol.Messages.ConstantMessages.SendingData;
using SharedProjectQuamemex.Repositories;
using SharedProjectQuamemex.RepositoriesAsync;
using SharedProjectQuamemex.VisualElementsNoSkiaEfModels.ViewGenerators;
using SharedProjectQuamemex.ViewModels;
using SharedProjectQuamemex.Views;
using System;
using Xamarin.Forms;
using WebModels;
using SQLite;
using Pt41Mqtt.Views;
using Pt41Mqtt.Data;

namespace Pt41Mqtt.ViewModels
{
    public class SettingsViewModel : SettingsViewModelBase
    {
        private Command<int> _networkDetailPressedCommand;
        public Command<int> NetworkDetailPressedCommand
        {
            get
            {
                return _networkDetailPressedCommand ?? (_networkDetailPressedCommand = new Command<int>(async(index) =>
                {
                    // The item is processed before the confirmation, so it is already selected
                    // even if the user then cancels.
                    ProcessItemClick(index);

                    if (ComProtocolConfig.Instance.IsAnyDeviceConnected)
                    {
                        // Confirmation is asked only while a device is connected; with none
                        // connected the disconnect below still runs without a prompt.
                        var result = await DialogsManager.ShowOkCancelMeesage(SharedStrings.Confirm, SharedStrings.AppWillDisconnectForNetworkSettingsConfirmMessage, DialogsManager.DialogType.APP_SPEC_MESSAGE, null, null);

                        if (!result)
                        {
                            // A cancelled dialog exits before the loading indicator is shown, so
                            // nothing is left to hide.
                            return;
                        }
                    }

                    DialogsManager.MyShowLoading(SharedStrings.Disconnect);
                    // Disconnect is awaited before navigating, so the configuration view opens
                    // only after the connection is dropped; the loading indicator covers that
                    // wait.
                    await CurrentApp.DataSenderManager.Disconnect(false);

                    CurrentApp.NavigationManager.NavigateToView(typeof(SelectConfigurationTypeView), false);

                    DialogsManager.MyHideLoading();
                }, (index) =>
                {
                    return true;
                }));
            }
        }

        private Command<int> _constantsSettingPressedCommand;
        public Command<int> ConstantsSettingPressedCommand
        {
            get
            {
                return _constantsSettingPressedCommand ?? (_constantsSettingPressedCommand = new Command<int>((index) =>
                {
                    // Sets the index directly, whereas the network and profile items go through
                    // ProcessItemClick.
                    SelectedSettingsIndex = index;
                    // When another main view is on top, one back step is taken before the settings
                    // page is opened with its detail view.
                    if(CurrentApp.NavigationManager.CurrentlyShownItem.TypeOfMainView != typeof(SettingsView))
                    {
                        CurrentApp.NavigationManager.GoBack(false);
                    }
                    CurrentApp.NavigationManager.NavigateToView(typeof(SettingsView), typeof(ConstSettingsView), false, false);
                }, (index) =>
                {
                    return true;
                }));
            }
        }

        private Command<int> _aboutPressedCommand;
        public Command<int> AboutPressedCommand
        {
            get
            {
                return _aboutPressedCommand ?? (_aboutPressedCommand = new Command<int>((index) =>
                {
                    SelectedSettingsIndex = index;
                    if (CurrentApp.NavigationManager.CurrentlyShownItem.TypeOfMainView != typeof(SettingsView))
                    {
                        CurrentApp.NavigationManager.GoBack(false);
                    }
                    CurrentApp.NavigationManager.NavigateToView(typeof(SettingsView), typeof(AboutDeviceView), false, false);
                }, (index) =>
                {
                    return true;
                }));
            }
        }

        private Command<int> _userProfilePressedCommand;
        public Command<int> UserProfilePressedCommand
        {
            get
            {
                return _userProfilePressedCommand ?? (_userProfilePressedCommand = new Command<int>((index) =>
                {
                    ProcessItemClick(index);

                    if (CurrentApp.NavigationManager.CurrentlyShownItem.TypeOfMainView != typeof(SettingsView))
                    {
                        CurrentApp.NavigationManager.GoBack(false);
                    }
                    // Same two-step navigation as the constants and about items, with
                    // UserProfileView as the detail.
                    CurrentApp.NavigationManager.NavigateToView(typeof(SettingsView), typeof(UserProfileView), false, false);
                }, (index) =>
                {
                    return true;
                }));
            }
        }

        private Command _enterServiceModeCommand;
        public Command EnterServiceModeCommand
        {
            get
            {
                return _enterServiceModeCommand ?? (_enterServiceModeCommand = new Command(() =>
                {
                    // The callback opens the constant settings view and is handed to the helper,
                    // which decides when it runs.
                    SettingsViewCommands.EnterServiceModeAction(6, false, () =>
                    {
                        CurrentApp.NavigationManager.NavigateToView(typeof(SettingsView), typeof(ConstSettingsView), false, false);
                    });
                }, () =>
                {
                    return true;
                }));
            }
        }

        private Command _changeServicePasswordCommand;
        public Command ChangeServicePasswordCommand
        {
            get
            {
                return _changeServicePasswordCommand ?? (_changeServicePasswordCommand = new Command(() =>
                {
                    // The helper's command is fetched on each run and executed at once with a null
                    // parameter, using the same arguments as EnterServiceModeAction.
                    SettingsViewCommands.GetChangeServicePasswordCommand(6, false).Execute(null);
                }, () =>
                {
                    return true;
                }));
            }
        }
    }
}
