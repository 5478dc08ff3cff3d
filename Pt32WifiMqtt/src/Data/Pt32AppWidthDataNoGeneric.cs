/*
 * Holds the app-wide selection state for the chosen user and device, and turns device model,
 * firmware, service mode, output state and platform into visibility flags and status images for
 * binding. The constructor subscribes to change events on SelectedUser and SelectedDevice. When
 * the device model or firmware changes, the dependent flags are re-raised and some shared config
 * is reset. Most flags read ComProtocolConfig.Instance and FirmwareVersionHelper on each get, so
 * bindings only see new values when a matching PropertyChanged is raised here.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using OpenthermDataProject;
using Pt32WifiMqtt.AppSpecificConstants;
using Pt32WifiMqtt.Helpers;
using SharedHelpers;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.QuamemexModels;
using SharedProjectQuamemex.Helpers.ComProtocolHelpers;
using SharedProjectQuamemex.Models;
using WebModels.Enums;
using Xamarin.Forms;

namespace Pt32WifiMqtt.Data
{
    public class Pt32AppWidthDataNoGeneric : SharedProjectQuamemex.Data.AppWidthDataBaseNotGeneric
    {

        public Pt32AppWidthDataNoGeneric(Dictionary<Type, Func<string>> getTitleDict) : base(getTitleDict)
        {
            // Whenever the user's device list is replaced, geofence data is rebuilt from the user
            // through GeofenceHelper, passing false.
            SelectedUser.PropertyChanged += (sender, args) =>
            {
                if (args.PropertyName == nameof(SelectedUser.UsersDevices))
                {
                    GeofenceHelper.SetGeofenceDataFromUser(false);
                }
            };
            SelectedDevice.PropertyChanged += (sender, args) =>
            {
                switch (args.PropertyName)
                {
                    // A firmware change alone only affects the firmware-gated flags, so only those
                    // four are re-raised; model-only flags such as IsOpt are left alone.
                    case nameof(SelectedDevice.FirmwareVersion):
                        RaisePropertyChanged(nameof(IsTempCorrectionVisible));
                        RaisePropertyChanged(nameof(IsGeofenceVisible));
                        RaisePropertyChanged(nameof(IsActiveBoilerTimeInDeviceDetailVisible));
                        RaisePropertyChanged(nameof(IsOptErrorsVisible));
                        break;
                    // A model change resets the program being edited to 1, forces the PI selection
                    // on OPT models, and recomputes slider limits and the device language list
                    // before re-raising every model-dependent flag (IsOpt among them).
                    case nameof(SelectedDevice.DeviceType):
                        Pt32Config.Instance.SelectedProgramIdForEditing = 1;
                        RaisePropertyChanged(nameof(IsGeofenceVisible));
                        RaisePropertyChanged(nameof(IsTempCorrectionVisible));
                        if (IsOpt)
                        {
                            ComProtocolConfig.Instance.IsPiSelected = true;
                        }
                        MinMaxTempRangeSliderHelper.SetMinMaxSliderValues(SelectedDevice);
                        LanguageOfDeviceHelper.GetInstance(LanguageOfDeviceHelper.DeviceLanguage.Translated)
                            .RaisePropertyChanged(nameof(LanguageOfDeviceHelper.EnumItemsSource));
                        RaisePropertyChanged(nameof(IsOpt));
                        RaisePropertyChanged(nameof(IsRegualationSelectorVisible));
                        RaisePropertyChanged(nameof(IsOtConstantsVisible));
                        RaisePropertyChanged(nameof(IsHeatingCoolingSwitchVisible));
                        RaisePropertyChanged(nameof(IsActiveBoilerTimeInDeviceDetailVisible));
                        RaisePropertyChanged(nameof(IsHeatingOptVisible));
                        RaisePropertyChanged(nameof(IsOptErrorsVisible));
                        break;
                }
            };
        }

        /// <summary>
        /// True only in service mode. Opt6930 then always qualifies, and PtOpt qualifies only when
        /// FirmwareVersionHelper's higher-or-equal test against 16, 3 passes. The device is read
        /// through Pt32SpecificData.GetInstance().AppWidthDataNotGen rather than this instance's
        /// SelectedDevice.
        /// </summary>
        public bool IsOptErrorsVisible
        {
            get
            {
                if (ComProtocolConfig.Instance.IsInServiceMode)
                {
                    if (Pt32SpecificData.GetInstance().AppWidthDataNotGen.SelectedDevice.DeviceType == DeviceType.Opt6930)
                    {
                        return true;
                    }
                    if (Pt32SpecificData.GetInstance().AppWidthDataNotGen.SelectedDevice.DeviceType == DeviceType.PtOpt)
                    {
                        return FirmwareVersionHelper.GetIsFirmwareHigherOrEqual(
                            Pt32SpecificData.GetInstance().AppWidthDataNotGen.SelectedDevice.FirmwareVersion, 16, 3);
                    }
                }
                return false;
            }
        }
        /// <summary>
        /// Returns false when no device is selected. Pt32 needs firmware strictly higher than 18, 4
        /// and Pt33 strictly higher than 17, 1 by FirmwareVersionHelper; every other model gets
        /// false.
        /// </summary>
        public bool IsActiveBoilerTimeInDeviceDetailVisible
        {
            get
            {
                if (SelectedDevice is null)
                {
                    return false;
                }
                switch (SelectedDevice.DeviceType)
                {
                    case DeviceType.Pt32:
                        return FirmwareVersionHelper.GetIsFirmwareHigher(SelectedDevice.FirmwareVersion, 18, 4);
                    case DeviceType.Pt33:
                        return FirmwareVersionHelper.GetIsFirmwareHigher(SelectedDevice.FirmwareVersion, 17, 1);
                    default:
                        return false;
                }
            }
        }
        /// <summary>
        /// The service-mode panels split by model family: OT constants show only for OPT models,
        /// while the heating/cooling switch and the regulation selector show only for non-OPT
        /// models.
        /// </summary>
        public bool IsOtConstantsVisible => ComProtocolConfig.Instance.IsInServiceMode && IsOpt;
        public bool IsHeatingCoolingSwitchVisible => ComProtocolConfig.Instance.IsInServiceMode && !IsOpt;
        public bool IsRegualationSelectorVisible => ComProtocolConfig.Instance.IsInServiceMode && !IsOpt;

        public override bool IsBoilerTypeEditable
        {
            get => _isBoilerTypeEditable;
            set => Set(ref _isBoilerTypeEditable, value);
        }

        /// <summary>
        /// Defaults to true, so the boiler type stays editable until something sets it to false.
        /// </summary>
        private bool _isBoilerTypeEditable = true;

        private bool _isBateryBad;
        /// <summary>
        /// Besides its own change, the setter re-raises BateryImageSource so the bound battery icon
        /// swaps with the flag; IsSignalBad does the same for SignalImageSource.
        /// </summary>
        public bool IsBateryBad
        {
            get => _isBateryBad;
            set
            {
                Set(ref _isBateryBad, value);
                RaisePropertyChanged(nameof(BateryImageSource));
            }
        }
        private bool _isSignalBad;
        public bool IsSignalBad
        {
            get => _isSignalBad;
            set
            {
                Set(ref _isSignalBad, value);
                RaisePropertyChanged(nameof(SignalImageSource));
            }
        }
        public bool IsHeatingOptVisible => ComProtocolConfig.Instance.IsOutputOn && IsOpt;
        /// <summary>
        /// Only on Android or iOS. There it needs a Pt32 with firmware at least 19, 6, or a Pt33
        /// with firmware at least 17, 10, by the helper's higher-or-equal test.
        /// </summary>
        public bool IsGeofenceVisible => (Device.RuntimePlatform == Device.Android || Device.RuntimePlatform == Device.iOS) &&
                                        (SelectedDevice.DeviceType == DeviceType.Pt32 && FirmwareVersionHelper.GetIsFirmwareHigherOrEqual(SelectedDevice.FirmwareVersion, 19, 6) ||
                                        SelectedDevice.DeviceType == DeviceType.Pt33 && FirmwareVersionHelper.GetIsFirmwareHigherOrEqual(SelectedDevice.FirmwareVersion, 17, 10));
        /// <summary>
        /// PtOpt always qualifies. Pt32 needs firmware strictly higher than 18, 4, the same
        /// threshold IsActiveBoilerTimeInDeviceDetailVisible uses for Pt32.
        /// </summary>
        public bool IsTempCorrectionVisible => SelectedDevice.DeviceType == DeviceType.PtOpt || (SelectedDevice.DeviceType == DeviceType.Pt32 &&
                                                                                              FirmwareVersionHelper.GetIsFirmwareHigher(SelectedDevice.FirmwareVersion, 18, 4));

        /// <summary>
        /// JsonIgnore keeps these computed images out of Json.NET serialization; this icon follows
        /// OtConfig.Instance.IsHeatingToTuv.
        /// </summary>
        [JsonIgnore]
        public ImageSource HeatingToOptImageSource => OtConfig.Instance.IsHeatingToTuv
            ? VisualConstants.WaterTapImageSource
            : VisualConstants.RadiatorImageSource;

        [JsonIgnore]
        public ImageSource SignalImageSource => IsSignalBad ? Pt32WifiMqtt.AppSpecificConstants.VisualConstants.SignalBadImageSource : Pt32WifiMqtt.AppSpecificConstants.VisualConstants.SignalOkImageSource;
        [JsonIgnore]
        public ImageSource BateryImageSource => IsBateryBad ? Pt32WifiMqtt.AppSpecificConstants.VisualConstants.BateryBadImageSource : Pt32WifiMqtt.AppSpecificConstants.VisualConstants.BateryOkImageSource;

        /// <summary>
        /// PtOpt and Opt6930 count as OPT models; every other model, including Pt32 and Pt33, does
        /// not.
        /// </summary>
        public override bool IsOpt =>
            SelectedDevice.DeviceType == DeviceType.PtOpt ||
            SelectedDevice.DeviceType == DeviceType.Opt6930;

        /// <summary>
        /// Created once with the object and has no setter, so the handlers attached in the
        /// constructor stay on the same device instance for the object's lifetime; callers update
        /// its properties instead of replacing it.
        /// </summary>
        public sealed override DeviceDataInDbModel SelectedDevice { get; }  = new DeviceDataInDbModel();
    }
}
