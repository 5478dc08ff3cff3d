/*
 * Abstract main page that owns a MainPageManager and forwards every size change to it, with layout
 * grids and the back command supplied by subclasses. OnBackButtonPressed handles the hardware back
 * key in priority order. An accepted exit on Android passes straight through, then a visible
 * dialog grid is hidden, then navigation goes back when the stack has more than one entry. On
 * Android or iOS with app-specific data it asks before exiting. A confirmed exit sets the static
 * AcceptBack flag and invokes the static EmulateBackPressed hook, so the next back press on
 * Android falls through to the default handling.
 */
using System;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.DataSenders;
using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.Helpers.FileHelpers;
using SharedProjectQuamemex.LocalizationManager;
using SharedProjectQuamemex.NewComProtocol.CallbacksServices;
using SharedProjectQuamemex.NewComProtocol.Messages;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;
using SharedProjectQuamemex.Views.Helpers;
using SharedProjectQuamemex.VisualElementsNoSkiaEfModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SharedProjectQuamemex.SharedConstants;

namespace SharedProjectQuamemex.Pages
{
    public abstract class MainPageBase : PageWithKeyDownEvents
    {
        public bool WasLoaded
        {
            get;
            set;
        }

        private MainPageManager _mainPageManager;
        public MainPageManager MainPageManager
        {
            get { return this._mainPageManager; }
        }

        /// <summary>
        /// Static hook invoked by PromptForExit after the user confirms, to raise another back
        /// press.
        /// </summary>
        public static Action EmulateBackPressed;
        public static bool AcceptBack;

        protected MainPageBase()
        {
            this._mainPageManager = new MainPageManager();
            this.WasLoaded = false;
            // Resetting the static flag at construction means a newly created main page asks again
            // before exiting.
            AcceptBack = false;

            this.SizeChanged += (sender, args) =>
            {
                this._mainPageManager.MainPageSizeChanged(this.Height, this.Width);
            };
        }

        protected override bool OnBackButtonPressed()
        {
            // A direct cast, so Application.Current must be an AppBase or an InvalidCastException
            // is thrown.
            var app = (AppBase) Application.Current;

            if (Device.RuntimePlatform == Xamarin.Forms.Device.Android)
            {
                // AcceptBack is honoured only on Android; on iOS the checks below still run.
                if (AcceptBack)
                {
                    return base.OnBackButtonPressed();
                }
            }

            // A visible dialog consumes the back press: returning true stops the default handling,
            // so the page stays.
            if (this.GetDialogsGrid().IsVisible)
            {
                this.GetDialogsGrid().IsVisible = false;
                DialogsManager.DialogMadeInvisibleBecauseOfPress?.Invoke();

                return true;
            }

            // One entry is the root view, so only a count above one navigates back through the
            // command.
            if (app.NavigationManager.BackNavigationItemsCount > 1)
            {
                BackClickedCommand.Execute(null);
                return true;
            }

            // PromptForExit is async void, so true is returned before the user answers and the
            // page stays until the confirmation path raises back again.
            if (Device.RuntimePlatform == Xamarin.Forms.Device.Android || Device.RuntimePlatform == Xamarin.Forms.Device.iOS)
            {
                if (app.AppSpecificData != null)
                {
                    PromptForExit();
                    return true;
                }
            }

            return base.OnBackButtonPressed();
        }

        private async void PromptForExit()
        {
            var answer = await DialogsManager.ShowOkCancelMeesage(SharedStrings.Confirm,
                SharedStrings.CloseAppConfirm, Helpers.DialogsManager.DialogType.Info, SharedStrings.Yes, SharedStrings.No);
            // On No nothing changes and the app keeps running.
            if (answer)
            {
                AcceptBack = true;
                EmulateBackPressed?.Invoke();
            }
        }

        public abstract void MakeLoadingsGridVisible();

        public abstract void MakeLoadingsGridInVisible();

        public abstract Grid GetDialogsGrid();

        public abstract Grid ViewsGrid
        {
            get;
        }

        public abstract StackLayout ToastStack
        {
            get;
        }
        public abstract Xamarin.Forms.Command BackClickedCommand
        {
            get;
        }

        public abstract void AddTopGrid(View topGrid);
    }
}
