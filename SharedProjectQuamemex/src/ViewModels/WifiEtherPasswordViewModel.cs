/*
 * Wi-Fi password step of module setup. The Samsung coding in effect at construction is kept so the
 * open-network switch can set OPEN and later restore it. Next validates the password, sends it,
 * and also sends the coding if it changed. On success it moves to UsingServerView.
 */
using System;
using SharedProjectQuamemex.LocalizationManager;
using SharedProjectQuamemex.SkiasVisuals.ViewModels;
using SharedProjectQuamemex.Helpers;
using Xamarin.Forms;
using SharedProjectQuamemex.Views;
using SharedProjectQuamemex.WiFiEtherConfiguration.Data;
using System.Collections.Generic;
using SharedProjectQuamemex.WifiEtherNewProtocolStd.Messages;
using SharedProjectQuamemex.Data;

namespace SharedProjectQuamemex.ViewModels
{
    class WifiEtherPasswordViewModel : ViewModelBaseForSharedProject
    {
        /// <summary>
        /// Captured once at construction; used both to restore the coding and to detect a change
        /// when sending.
        /// </summary>
        SamsungCodings originalCoding;
        public WifiEtherPasswordViewModel()
        {
            originalCoding = WifiEtherConfig.Instance.SamsungCoding;
        }

        /// <summary>
        /// Derived and never stored. This class raises its change only from the IsUsingOpenWifi
        /// setter.
        /// </summary>
        public bool IsNextButtonEnabled => !String.IsNullOrEmpty(WifiEtherConfig.Instance.WifiNetworkPassword) || IsUsingOpenWifi;

        bool _isUsingOpenWifi;

        public bool IsUsingOpenWifi
        {
            get
            {
                return _isUsingOpenWifi;
            }
            set
            {
                Set(ref _isUsingOpenWifi, value);
                // Raised because IsNextButtonEnabled depends on this value.
                RaisePropertyChanged("IsNextButtonEnabled");
                // Only boards with the Samsung module change coding. Other boards just toggle the
                // flag.
                if (WifiEtherConfig.Instance.IsSamsungModuleOnBoard)
                {
                    if (value)
                    {
                        WifiEtherConfig.Instance.SamsungCoding = SamsungCodings.OPEN;
                    }
                    else
                    {
                        WifiEtherConfig.Instance.SamsungCoding = originalCoding;
                    }
                }
            }
        }

        Command _advancedSettingsPressedCommand;
        public Command AdvanceSettingsPressedCommand => _advancedSettingsPressedCommand ?? (_advancedSettingsPressedCommand = new Command((Action)(() =>
        {
            // Marks the shared advanced-settings view model as Wi-Fi (IsEthernet false) before
            // opening it.
            CurrentApp.ViesGetter.AdvancedWifiSettingsView._viewModel.IsEthernet = false;
            CurrentApp.NavigationManager.NavigateToView(typeof(AdvancedWifiSettingsView), false);
        }), () => true));

        Command _navigateToUsingServerViewCommand;
        public Command NavigateToUsingServerViewCommand => _navigateToUsingServerViewCommand ?? (_navigateToUsingServerViewCommand = new Command((Action)(async () =>
        {
            // Same condition as IsNextButtonEnabled, so running the command while disabled does
            // nothing.
            if (String.IsNullOrEmpty(WifiEtherConfig.Instance.WifiNetworkPassword) && !IsUsingOpenWifi)
            {
                return;
            }
            // An open network can reach here with a null password; it becomes "" so the length
            // check and message have a string.
            if (WifiEtherConfig.Instance.WifiNetworkPassword == null)
            {
                WifiEtherConfig.Instance.WifiNetworkPassword = "";
            }
            // Example: 33 characters are rejected with an error; 32 are accepted.
            if (WifiEtherConfig.Instance.WifiNetworkPassword.Length > 32)
            {
                DialogsManager.ShowError(SharedStrings.MaxPasswordLengthExceeded);
                return;
            }

            var messages = new List<NewComProtocol.Messages.AbstractClassesInterfaces.MessageBase>();
            messages.Add(new SendWifiPasswordMessage());
            // Sent only on change. For example, turning open Wi-Fi on with a Samsung module sets
            // OPEN, which differs from the captured coding.
            if(WifiEtherConfig.Instance.SamsungCoding != originalCoding)
            {
                messages.Add(new SendWifiCoddingTypeMessage());
            }

            DialogsManager.MyShowLoading(SharedStrings.Saving);
            await CurrentApp.DataSenderManager.SendMessages(
                messages,
                (data) =>
                {
                    DialogsManager.MyHideLoading();
                    // On error the view stays on the password screen.
                    if (!data.IsError)
                    {
                        CurrentApp.NavigationManager.NavigateToView(typeof(UsingServerView), false);
                    }
                    else
                    {
                        DialogsManager.ShowError(SharedStrings.Error);
                    }
                },
                false
            );

        }), () => true));
    }
}
