/*
 * Provides the settings-screen actions for service access: entering service mode, changing the
 * service password and reporting a keyboard-lock change. The two password flows prompt for a
 * password and send it through the current app's data sender, then act only when the reply has no
 * error. Entering service mode sets the shared service-mode flag on success. Commands are built
 * lazily and cached in static fields, so every caller shares one instance.
 */
using System;
using SharedProjectQuamemex.LocalizationManager;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.DataSenders;
using SharedProjectQuamemex.Pages;
using Xamarin.Forms;
using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.Helpers.ComProtocolHelpers;
using SharedProjectQuamemex.NewComProtocol.Messages.ConstantMessages.SendingData;

namespace SharedProjectQuamemex.VisualElementsNoSkiaEfModels.ViewGenerators
{
    public static class SettingsViewCommands
    {
        /// <summary>
        /// Cached on the first GetChangeServicePasswordCommand call, together with that call's
        /// password length and numeric setting.
        /// </summary>
        private static Command _changeServicePasswordCommand;
        /// <summary>
        /// Being async void, this returns to the caller at its first await, so callers cannot wait
        /// for service mode to be entered; use actionAfterEntered to run code after a successful
        /// reply.
        /// </summary>
        public static async void EnterServiceModeAction(int servicePassLength, bool isNumeric, Action actionAfterEntered = null)
        {
            var entered = await DialogsManager.PromptAsync(LocalizationManager.SharedStrings.ServicePassword,
                        "",
                        LocalizationManager.SharedStrings.Password,
                        DialogsManager.DialogType.Info, servicePassLength, isNumeric, true, null, false);
            // A null or empty entry sends nothing and shows no loading indicator.
            if (!string.IsNullOrEmpty(entered))
            {
                DialogsManager.MyShowLoading(LocalizationManager.SharedStrings.Working);
                await currentApp.DataSenderManager.SendMessage(Helpers.ComProtocolHelpers.GetCorrectMesageBasedOnModuleTypeHelper.GetVerifyServicePasswordMessage(entered), data =>
                {
                    if (data.IsError == false)
                    {
                        ComProtocolConfig.Instance.IsInServiceMode = true;
                        DialogsManager.ShowSuccess(LocalizationManager.SharedStrings.Ok);
                        actionAfterEntered?.Invoke();
                    }
                    // Runs for error replies too, so the loading indicator is hidden either way.
                    DialogsManager.MyHideLoading();
                });
            }
        }

        /// <summary>
        /// The cast throws if the running application does not derive from AppBase.
        /// </summary>
        private static AppBase currentApp
        {
            get { return (AppBase) Application.Current; }
        }

        public static Command GetChangeServicePasswordCommand(int servicePassLength, bool isNumeric)
        {
            // Later calls with a different length or numeric setting still get the first command,
            // built with the first values.
            return _changeServicePasswordCommand ?? (_changeServicePasswordCommand = new Command(() =>
            {
                var changeAction = new Action(async () =>
                {
                    string entered = await DialogsManager.PromptAsync(LocalizationManager.SharedStrings.ServicePassword,
                        "",
                        LocalizationManager.SharedStrings.Password,
                        DialogsManager.DialogType.Info,servicePassLength, isNumeric, true, null, false);
                    if (string.IsNullOrEmpty(entered)) return;

                    await currentApp.DataSenderManager.SendMessage(Helpers.ComProtocolHelpers.GetCorrectMesageBasedOnModuleTypeHelper.GetSendServicePasswordMessage(entered), data =>
                    {
                        // An error reply shows nothing here.
                        if (data.IsError == false)
                        {
                            DialogsManager.ShowSuccess(LocalizationManager.SharedStrings.Ok);
                        }
                    });
                });

                changeAction();
            }, () => true));
        }

        private static Command _keyLockedChangedCommand;
        public static Command KeyLockedChangedCommand
        {
            get
            {
                // Can-execute is always true, so the command is never disabled.
                return _keyLockedChangedCommand ?? (_keyLockedChangedCommand = new Command(() =>
                    {
                        MessagesWaitingToBeSendManager.GetInstance().AddMessage(new SendIsKeyboardLockedMessage(), true);
                    }, 
                    () => true));
            }
        }
    }
}
