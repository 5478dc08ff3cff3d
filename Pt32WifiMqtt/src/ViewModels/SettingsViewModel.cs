/*
 * Exposes the commands behind the settings screen. Most of them record the tapped item index and
 * then show a detail view inside the SettingsView host. Each command object is built the first
 * time its property is read and kept in a backing field, so bindings reuse one instance. Three
 * commands deal with the service password and service mode instead: they hand off to
 * SettingsViewCommands or send a message through the app's data sender, and keep
 * ComProtocolConfig.Instance.IsServicePasswordUsed in step with the device's reply. Every command
 * here reports that it can execute.
 */
using System;
using Pt32WifiMqtt.Data;
using Pt32WifiMqtt.Views;
using SharedHelpers;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.Models;
using SharedProjectQuamemex.VisualElementsNoSkiaEfModels.ViewGenerators;
using SharedProjectQuamemex.Views;
using Xamarin.Forms;

namespace Pt32WifiMqtt.ViewModels
{
    public class SettingsViewModel : SharedProjectQuamemex.ViewModels.SettingsViewModelBase
    {
        /// <summary>
        /// Read straight from the Pt32SpecificData singleton on every get. Nothing is cached here
        /// and no change notification is raised, so bindings see whatever that instance holds when
        /// they read.
        /// </summary>
        public Pt32AppWidthDataNoGeneric AppWidthData
        {
            get { return Pt32SpecificData.GetInstance().Pt32AppWidthDataNotGen; }
        }

        #region Commands
        Command<int> _networkDetailPressedCommand;
        public Command<int> NetworkDetailPressedCommand
        {
            get
            {
                // The ?? assignment builds the command only on the first read and returns the same
                // instance afterwards, so bound controls keep pointing at one object.
                return _networkDetailPressedCommand ??
                       (_networkDetailPressedCommand = new Command<int>((index) =>
                       {
                           // Unlike the other item commands, this one skips the check on the
                           // current main view. It uses the single-type NavigateToView overload to
                           // open the configuration type picker.
                           ProcessItemClick(index);
                           this.CurrentApp.NavigationManager.NavigateToView(typeof(SelectConfigurationTypeView), false);
                       }, (index) => true));
            }
        }
        Command _changeServicePasswordCommand;

        public Command ChangeServicePasswordCommand
        {
            get
            {
                return _changeServicePasswordCommand ??
                       (_changeServicePasswordCommand = new Command(() =>
                       {
                           // Delegates to the shared password command, built for the service item
                           // index with true as its second argument. That command is executed at
                           // once with a default parameter.
                           SettingsViewCommands.GetChangeServicePasswordCommand((int)Pt32ItemIndex.Service, true).Execute(default);
                       }, () => true));
            }
        }

        Command _startServiceModeCommand;

        public Command StartServiceModeCommand
        {
            get
            {
                return _startServiceModeCommand ??
                       (_startServiceModeCommand = new Command(() =>
                       {

                           // The lambda is a continuation handed to the shared action. The flag
                           // update and the navigation to the constants view happen only when that
                           // action invokes it, not when this command returns.
                           SettingsViewCommands.EnterServiceModeAction((int)Pt32ItemIndex.Service, true, () =>
                           {
                               // The device took a password, so one is in use (the "not use" button shows).
                               ComProtocolConfig.Instance.IsServicePasswordUsed = true;
                               this.CurrentApp.NavigationManager.NavigateToView(typeof(SettingsView), typeof(ConstSettingsView), false, false);

                           });
                       }, () => true));
            }
        }

        Command<int> _userProfilePressedCommand;
        public Command<int> UserProfilePressedCommand
        {
            get
            {
                return _userProfilePressedCommand ??
                       (_userProfilePressedCommand = new Command<int>((index) =>
                       {
                           // The item commands below all follow this order. First record the
                           // index. Then, if a main view other than SettingsView is showing, step
                           // back once with GoBack(false). Finally open the chosen detail view
                           // inside the SettingsView host.
                           ProcessItemClick(index);
                           // Only the main view type is compared. Moving from one settings sub
                           // view to another therefore skips GoBack and goes straight to
                           // navigation.
                           if (this.CurrentApp.NavigationManager.CurrentlyShownItem.TypeOfMainView != typeof(SettingsView))
                           {
                               this.CurrentApp.NavigationManager.GoBack(false);
                           }
                           this.CurrentApp.NavigationManager.NavigateToView(typeof(SettingsView), typeof(UserProfileView), false, false);
                       }, (index) => true));
            }
        }

        Command<int> _constantsSettingPressedCommand;
        public Command<int> ConstantsSettingPressedCommand
        {
            get
            {
                return _constantsSettingPressedCommand ??
                       (_constantsSettingPressedCommand = new Command<int>((index) =>
                       {
                         
                           // Same steps as the user profile command. It ends on the constants
                           // settings view, which the service mode callback also opens.
                           ProcessItemClick(index);
                           if (this.CurrentApp.NavigationManager.CurrentlyShownItem.TypeOfMainView != typeof(SettingsView))
                           {
                               this.CurrentApp.NavigationManager.GoBack(false);
                           }
                           this.CurrentApp.NavigationManager.NavigateToView(typeof(SettingsView), typeof(ConstSettingsView), false, false);
                          
                       }, (index) => true));
            }
        }

  

        Command<int> _holidayPressedCommand;
        public Command<int> HolidayPressedCommand
        {
            get
            {
                return _holidayPressedCommand ??
                       (_holidayPressedCommand = new Command<int>((index) =>
                       {
                           ProcessItemClick(index);
                           if (this.CurrentApp.NavigationManager.CurrentlyShownItem.TypeOfMainView != typeof(SettingsView))
                           {
                               this.CurrentApp.NavigationManager.GoBack(false);
                           }
                           this.CurrentApp.NavigationManager.NavigateToView(typeof(SettingsView), typeof(Pt32HolidayView), false, false);

                       }, (index) => true));
            }
        }
        Command<int> _aboutPressedCommand;
        public Command<int> AboutPressedCommand
        {
            get
            {
                return _aboutPressedCommand ??
                       (_aboutPressedCommand = new Command<int>((int index) =>
                       {
                           ProcessItemClick(index);
                           if (this.CurrentApp.NavigationManager.CurrentlyShownItem.TypeOfMainView != typeof(SettingsView))
                           {  
                               this.CurrentApp.NavigationManager.GoBack(false);
                           }
                           this.CurrentApp.NavigationManager.NavigateToView(typeof(SettingsView), typeof(AboutDeviceView), false, false);


                       }, (index) => true));
            }
        }

        Command _notUseServicePasswordCommand;
        public Command NotUseServicePasswordCommand
        {
            get
            {
                return _notUseServicePasswordCommand ??
                       (_notUseServicePasswordCommand = new Command(async () =>
                       {
                           // The loading overlay stays up until the send callback runs. It is
                           // hidden there for both error and success results.
                           DialogsManager.MyShowLoading(SharedProjectQuamemex.LocalizationManager.SharedStrings.Working);

                           // The password text is a fixed literal passed to the message helper.
                           // The awaited send takes a callback that receives a result whose
                           // IsError property decides the outcome.
                           await this.CurrentApp.DataSenderManager.SendMessage(SharedProjectQuamemex.Helpers.ComProtocolHelpers.GetCorrectMesageBasedOnModuleTypeHelper.GetSendServicePasswordMessage("----"),

                               (data) =>
                               {
                                   DialogsManager.MyHideLoading();
                                   // On error IsServicePasswordUsed keeps its previous value. On
                                   // success it is set to false, the opposite of the
                                   // StartServiceMode callback, which sets it to true.
                                   if (!data.IsError)
                                   {
                                       ComProtocolConfig.Instance.IsServicePasswordUsed = false;
                                   }



                               });
                         
                       }, () => true));
            }
        }

        Command<int> _otInfoPressedCommand;

        /// <summary>
        /// Same lazy creation as the other commands, but wired to named methods instead of lambdas.
        /// </summary>
        public Command<int> OtInfoPressedCommand => _otInfoPressedCommand ?? (_otInfoPressedCommand = new Command<int>(OtInfoPressedCommandExecute, OtInfoPressedCommandCanExecute));

        private bool OtInfoPressedCommandCanExecute(int param)
        {
            return true;
        }

        /// <summary>
        /// Records the index, applies the usual GoBack check, then opens the OT info view in the
        /// settings host.
        /// </summary>
        private void OtInfoPressedCommandExecute(int index)
        {
            ProcessItemClick(index);
            if (this.CurrentApp.NavigationManager.CurrentlyShownItem.TypeOfMainView != typeof(SettingsView))
            {
                this.CurrentApp.NavigationManager.GoBack(false);
            }
            this.CurrentApp.NavigationManager.NavigateToView(typeof(SettingsView), typeof(Pt32OtInfoView), false, false);
        }

        Command<int> _GeofencingPressedCommand;

        public Command<int> GeofencingPressedCommand => _GeofencingPressedCommand ?? (_GeofencingPressedCommand = new Command<int>(GeofencingPressedCommandExecute, GeofencingPressedCommandCanExecute));

        private bool GeofencingPressedCommandCanExecute(int param)
        {
            return true;
        }

        /// <summary>
        /// Same order as the OT info command, ending on GeofencingView.
        /// </summary>
        private void GeofencingPressedCommandExecute(int index)
        {
            ProcessItemClick(index);
            if (this.CurrentApp.NavigationManager.CurrentlyShownItem.TypeOfMainView != typeof(SettingsView))
            {
                this.CurrentApp.NavigationManager.GoBack(false);
            }
            this.CurrentApp.NavigationManager.NavigateToView(typeof(SettingsView), typeof(GeofencingView), false, false);
        }

        Command<int> _otDataPressedCommand;
        public Command<int> OtDataPressedCommand
        {
            get
            {
                return _otDataPressedCommand ??
                       (_otDataPressedCommand = new Command<int>((int index) =>
                       {
                           ProcessItemClick(index);
                           if (this.CurrentApp.NavigationManager.CurrentlyShownItem.TypeOfMainView != typeof(SettingsView))
                           {  
                               this.CurrentApp.NavigationManager.GoBack(false);
                           }
                           // Opens TuvDataView inside the settings host.
                           this.CurrentApp.NavigationManager.NavigateToView(typeof(SettingsView), typeof(TuvDataView), false, false);


                       }, (index) => true));
            }
        }
        #endregion


    }
}
