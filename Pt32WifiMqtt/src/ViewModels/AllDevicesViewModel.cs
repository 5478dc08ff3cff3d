/*
 * Handles a tap on a device in the list. If any device is connected, a new UserDetailViewModel
 * switches to the chosen one and the app then goes to the default view. Otherwise the chosen model
 * is written into the shared selected device and the server selection flow starts.
 */
using System;
using System.Collections.Generic;
using SharedProjectQuamemex.LocalizationManager;
using SharedProjectQuamemex.Models;
using Xamarin.Forms;
using SharedProjectQuamemex.NewComProtocol.CallbacksServices;
using SharedProjectQuamemex.WifiEtherNewProtocolStd.Messages;
using SharedProjectQuamemex.NewComProtocol.Messages;
using Pt32WifiMqtt.AppSpecificProtocol.Messages;
using static SharedProjectQuamemex.Helpers.DialogsManager;
using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.ViewModels;

namespace Pt32WifiMqtt.ViewModels
{
	public class AllDevicesViewModel : Pt32ViewModelBase
	{
		Command<DeviceModelBase> _DeviceSelectedCommand;
        public Command<DeviceModelBase> DeviceSelectedCommand
        {
            get
            {
                return _DeviceSelectedCommand
                  ?? (_DeviceSelectedCommand = new Command<DeviceModelBase>(DeviceSelectedCommandExecute, DeviceSelectedCommandCanExecute));
            }
        }

        private bool DeviceSelectedCommandCanExecute(DeviceModelBase param)
        {
            return true;
        }

        /// <summary>
        /// async void matches the Action&lt;T&gt; that Command&lt;T&gt; expects. Exceptions thrown
        /// here are not returned to the caller.
        /// </summary>
        private async void DeviceSelectedCommandExecute(DeviceModelBase param)
        {
			if(ComProtocolConfig.Instance.IsAnyDeviceConnected)
			{
				await new UserDetailViewModel().AnotherDeviceSelected(param);
				// Navigation happens only after AnotherDeviceSelected has completed.
				CurrentApp.NavigationManager.NavigateToView(CurrentApp.NavigationManager.DefaultNavItem);
			}
			else
			{
				// The chosen model is written into the shared SelectedDevice before the server
				// flow is started.
				param.CopyTo(CurrentApp.AppWidthDataBaseNotGeneric.SelectedDevice, true);
				await new ServerInitialViewModel().DeviceSelected(false);
			}	
        }
	}
}
