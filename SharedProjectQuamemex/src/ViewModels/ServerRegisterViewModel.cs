/*
 * Backs the registration form: two policy consent checkboxes, links to the policy pages in Czech
 * or English, and a register command. Registration reads its input from the shared
 * SelectedUserForEditing and PasswordVerify. It checks consent, then password confirmation, then
 * request validation. It then hands off to ConnectedNotToAp, which registers over HTTP and then
 * logs in and pairs with a device.
 */
using System;
using System.Collections.Generic;
using Xamarin.Essentials;
using Xamarin.Forms;
using WebModels.Dtos.Requests;
using SharedProjectQuamemex.DataSenders;
using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.Models;
using Newtonsoft.Json;
using SharedProjectQuamemex.CustomTypes;
using SharedProjectQuamemex.LocalizationManager;
using SharedProjectQuamemex.Services;
using SharedProjectQuamemex.SkiasVisuals.ViewModels;
using WebModels;

namespace SharedProjectQuamemex.ViewModels
{
	internal class ServerRegisterViewModel : ViewModelBaseForSharedProject
	{
		bool _isAceptPrivatePolicyChecked;
		bool _isAceptGeneralShopPolicyChecked;
		Command _privatePoliciPressedCommand;
		Command _generalShopPolicyPressedCommand;
		Command _registerCommand;

		public bool IsAceptPrivatePolicyChecked
		{
			get
			{
				return _isAceptPrivatePolicyChecked;

			}
			set
			{
				// Also raises IsAllPolicyAccepted, which has no field of its own. Checking this
				// box while the shop policy is already checked flips it from false to true.
				Set(ref _isAceptPrivatePolicyChecked, value);
				RaisePropertyChanged(nameof(IsAllPolicyAccepted));
			}
		}

		/// <summary>
		/// True only when both consents are checked; it is refreshed by either setter.
		/// </summary>
		public bool IsAllPolicyAccepted
		{
			get
			{
				return IsAceptPrivatePolicyChecked && IsAceptGeneralShopPolicyChecked;
			}
		}

		public bool IsAceptGeneralShopPolicyChecked
		{
			get
			{
				return _isAceptGeneralShopPolicyChecked;

			}
			set
			{
				Set(ref _isAceptGeneralShopPolicyChecked, value);
				RaisePropertyChanged(nameof(IsAllPolicyAccepted));
			}
		}

		public Command PrivatePoliciPressedCommand
		{
			get
			{
				return _privatePoliciPressedCommand ?? (_privatePoliciPressedCommand =
				new Command(() =>
				{
					// Czech pages are chosen when the language index equals CZ's position in
					// PossibleLanguages; any other language gets the English page.
					if (SharedConfig.Instance.LanguageIndex == ResManager.PossibleLanguages.IndexOf(ResManager.CZ))
					{
						Launcher.TryOpenAsync(new Uri("https://www.vendor.example/privacy-app/cz"));
					}
					else
					{
						Launcher.TryOpenAsync(new Uri("https://www.vendor.example/privacy-app/en"));
					}
				},
			   () => { return true; }));
		   }
		}

		public Command GeneralShopPolicyPressedCommand
		{
			get
			{
				return _generalShopPolicyPressedCommand ?? (_generalShopPolicyPressedCommand =
				new Command(() =>
				{
					if (SharedConfig.Instance.LanguageIndex == ResManager.PossibleLanguages.IndexOf(ResManager.CZ))
					{
						Launcher.TryOpenAsync(new Uri("https://www.vendor.example/terms-app/cz"));
					}
					else
					{
						Launcher.TryOpenAsync(new Uri("https://www.vendor.example/terms-app/en"));
					}
				},
			   () => { return true; }));
		   }
		}

		public Command RegisterCommand
		{
			get
			{
				return _registerCommand ?? (_registerCommand =
				new Command(() =>
				{
					// Checks run in order: consents, then password match, then Validate. The first
					// check that fails stops the command.
					if (!IsAceptPrivatePolicyChecked || !IsAceptGeneralShopPolicyChecked)
					{
						DialogsManager.ShowError(LocalizationManager.SharedStrings.PolicyMustBeAccepted);
						return;
					}
					if (CurrentApp.AppWidthDataBaseNotGeneric.PasswordVerify != CurrentApp.AppWidthDataBaseNotGeneric.SelectedUserForEditing.Password)
					{
						DialogsManager.ShowError(LocalizationManager.SharedStrings.PasswordsAreNotTheSame);
						return;
					}
					// Built from the editing user's login, country, password and phone number;
					// PasswordVerify is only compared above and is not sent.
					var reqData = new RegisterUserRequest()
					{
						Login = CurrentApp.AppWidthDataBaseNotGeneric.SelectedUserForEditing.Login,
						Country = CurrentApp.AppWidthDataBaseNotGeneric.SelectedUserForEditing.Country,
						Password = CurrentApp.AppWidthDataBaseNotGeneric.SelectedUserForEditing.Password,
						PhoneNumber = CurrentApp.AppWidthDataBaseNotGeneric.SelectedUserForEditing.PhoneNumber,
					};
					if (!CurrentApp.AppWidthDataBaseNotGeneric.SelectedUserForEditing.Validate(reqData))
					{
						return;
					}
					try
					{
						ConnectedNotToAp(true, reqData);
					}
					catch (Exception ex)
					{
						DialogsManager.MyHideLoading();
						HttpClientManager.ProcessHttpException(ex);
					}
				},
			   () => { return true; }));
		   }
		}

		/// <summary>
		/// Hides any leftover overlay first, and a false isOk stops here; RegisterCommand passes
		/// true. Registration runs under its own loading overlay, and its exceptions are caught
		/// here, which hides the overlay and reports the error.
		/// </summary>
		async void ConnectedNotToAp(bool isOk, RegisterUserRequest data)
		{
			DialogsManager.MyHideLoading();
			if (!isOk)
			{
				return;
			}

			try
			{
				DialogsManager.MyShowLoading(LocalizationManager.SharedStrings.Register);
				await HttpClientMethodsHelper.RegisterSelectedUserForEditing(data);
				DialogsManager.MyHideLoading();
				// Login and pairing run after the overlay is hidden, and only if registration did
				// not throw.
				await HttpClientMethodsHelper.LoginSelectedUserForEditingAndPairWithDevice();
			}
			catch (Exception ex)
			{
				DialogsManager.MyHideLoading();
				HttpClientManager.ProcessHttpException(ex);
			}
		}
	}
}
