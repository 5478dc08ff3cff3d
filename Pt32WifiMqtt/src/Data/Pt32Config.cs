/*
 * Stores thermostat settings and readings as bindable properties and persists them: every
 * PropertyChanged starts an async UpdateAsync of Pt32SpecificData's Pt32WifiConfig once its
 * repository is initialized. DesiredTemp is a computed view that picks between holiday, geofence,
 * automatic and manual temperatures using ComProtocolConfig.Instance flags and the carousel index,
 * and it routes writes back to the matching source. The paired summer-mode thresholds bound each
 * other with a 1.5 degree gap. CopyTo clones settings onto another instance by reflection.
 */
using System;
using System.Reflection;
using Newtonsoft.Json;
using Pt32WifiMqtt.Helpers;
using SharedProjectQuamemex.CustomTypes;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.SharedConstants;
using SQLite;

namespace Pt32WifiMqtt.Data
{
    public class Pt32Config : ConfigBase
    {
        /// <summary>
        /// Static handle that hides the base class's Instance. DesiredTemp reads
        /// GeofencingTemperature through it, so it must be assigned before geofencing is active.
        /// </summary>
        public new static Pt32Config Instance;

        public Pt32Config()
        {
            // Changes raised before the repository exists or is initialized are not saved, and
            // nothing retries them, so they persist only with a later change.
            PropertyChanged += async (sender, args) =>
            {
                if (Pt32SpecificData.GetInstance().Pt32WifiConfigRepository != null && Pt32SpecificData.GetInstance().Pt32WifiConfigRepository.Initialized)
                    await Pt32SpecificData.GetInstance().Pt32WifiConfigRepository.Connection.UpdateAsync(Pt32SpecificData.GetInstance().Pt32WifiConfig);
            };
        }

        private int _selectedProgramIdForEditing = 1;
        public int SelectedProgramIdForEditing
        {
            get => _selectedProgramIdForEditing;
            set => Set(ref _selectedProgramIdForEditing, value);
        }

        private double _averageTempForHeatingPt59AutoSummerMode = 15.0;
        public double AverageTempForHeatingPt59AutoSummerMode
        {
            get => _averageTempForHeatingPt59AutoSummerMode;
            set
            {
                Set(ref _averageTempForHeatingPt59AutoSummerMode, value);
                RaisePropertyChanged(nameof(AverageTempForSummerMin));
            }
        }
        /// <summary>
        /// Upper bound for the heating threshold: 1.5 below the summer threshold, capped at 20.
        /// With the default summer value of 17 it is 15.5.
        /// </summary>
        public double AverageTempForHeatingAutoSummerMax => Math.Min(20.0, AverageTempForSummerPt59 - 1.5);
        private double _averageTempForSummerPt59 = 17.0;

        public double AverageTempForSummerPt59
        {
            get => _averageTempForSummerPt59;
            set
            {
                Set(ref _averageTempForSummerPt59, value);
                RaisePropertyChanged(nameof(AverageTempForHeatingAutoSummerMax));
            }
        }
        /// <summary>
        /// Lower bound for the summer threshold: 1.5 above the heating threshold, and at least 5.5.
        /// With the default heating value of 15 it is 16.5. Each threshold's setter re-raises the
        /// other's bound.
        /// </summary>
        public double AverageTempForSummerMin => Math.Max(5.5, AverageTempForHeatingPt59AutoSummerMode + 1.5);

        private double _desiredTemp = SharedDataConstants.DefaultAutoManu;
        [Ignore]
        public double DesiredTemp
        {
            // Priority: the holiday temperature when a holiday is both selected and planned, then
            // the geofence temperature when geofencing is active, then AutoTemp for carousel index
            // 0 and ManuTemp for any other index.
            get
            {
                if (ComProtocolConfig.Instance.IsHolidaySelected && ComProtocolConfig.Instance.IsHolidayPlaned)
                {
                    return ComProtocolConfig.Instance.HolidayDesiredTemp;
                }

                if (ComProtocolConfig.Instance.IsGeofenceTempActivated)
                {
                    return Instance.GeofencingTemperature;
                }

                return ImageCarouselSelectedIndex == 0 ? AutoTemp : ManuTemp;
            }
            set
            {
                // Changes within 0.001 of the current value are ignored, and writes are dropped
                // entirely while geofencing is active. A selected holiday takes the value
                // unclamped even when it is not planned. Otherwise the value is raised to
                // TempRangeMin (for example, 3 with a minimum of 5 stores 5) and goes to AutoTemp
                // or ManuTemp by carousel index.
                if (Math.Abs(DesiredTemp - value) > 0.001)
                {
                    if (ComProtocolConfig.Instance.IsGeofenceTempActivated) return;
                    _desiredTemp = value;
                    if (ComProtocolConfig.Instance.IsHolidaySelected)
                    {
                        ComProtocolConfig.Instance.HolidayDesiredTemp = value;
                    }
                    else
                    {
                        if (value < ComProtocolConfig.Instance.TempRangeMin)
                        {
                            value = ComProtocolConfig.Instance.TempRangeMin;
                        }

                        if (ImageCarouselSelectedIndex == 0)
                        {
                            AutoTemp = value;
                        }
                        else
                        {
                            ManuTemp = value;
                        }
                    }
                    RaisePropertyChanged(nameof(DesiredTemp));
                }
            }
        }

        private double _autoTemp = SharedDataConstants.DefaultAutoManu;

        public double AutoTemp
        {
            get => _autoTemp;
            set => Set(ref _autoTemp, value);
        }
        private double _manuTemp = SharedDataConstants.DefaultAutoManu;

        public double ManuTemp
        {
            get => _manuTemp;
            set
            {
                // Values within 0.01 of zero are ignored, so a zero manual temperature never
                // overwrites the stored one.
                if (Math.Abs(value) < 0.01) return;
                Set(ref _manuTemp, value);
            }
        }

        private bool _isBtwSwitchedOn;

        public bool IsBtwSwitchedOn
        {
            get => _isBtwSwitchedOn;
            set => Set(ref _isBtwSwitchedOn, value);
        }

        private string _serviceWorkerName;
        public string ServiceWorkerName
        {
            get => _serviceWorkerName;
            set => Set(ref _serviceWorkerName, value);
        }

        private string _serviceWorkerPhoneNumber;
        public string ServiceWorkerPhoneNumber
        {
            get => _serviceWorkerPhoneNumber;
            set => Set(ref _serviceWorkerPhoneNumber, value);
        }

        private bool _isBateryUsed;
        public bool IsBateryUsed
        {
            get => _isBateryUsed;
            set => Set(ref _isBateryUsed, value);
        }

        private double _GeofencingTemperature = 18;
        public double GeofencingTemperature
        {
            get => _GeofencingTemperature;
            set
            {
                Set(ref _GeofencingTemperature, value);
                // DesiredTemp returns this value while geofencing is active, so its binding is
                // refreshed too.
                RaisePropertyChanged(nameof(DesiredTemp));
            }
        }
        private int _GeofenceRadius = 5;
        public int GeofenceRadius
        {
            get => _GeofenceRadius;
            set => Set(ref _GeofenceRadius, value);
        }

        private bool _isStopDueToExternalSensor;
        public bool IsStopDueToExternalSensor
        {
            get => _isStopDueToExternalSensor;
            set => Set(ref _isStopDueToExternalSensor, value);
        }

        private bool _isExternalSensorMeasureError;
        public bool IsExternalSensorMeasureError
        {
            get => _isExternalSensorMeasureError;
            set => Set(ref _isExternalSensorMeasureError, value);
        }

        private bool _isTempMeasuredError;
        public bool IsTempMeasuredError
        {
            get => _isTempMeasuredError;
            set
            {
                Set(ref _isTempMeasuredError, value);
                RaisePropertyChanged(nameof(CurrentTempText));
            }
        }

        /// <summary>
        /// Shows "!" on a measurement error, otherwise one decimal with a degree sign, so 19
        /// becomes 19.0° in a culture that uses a point. CurrentTemp and IsTempMeasuredError both
        /// re-raise it.
        /// </summary>
        public string CurrentTempText => IsTempMeasuredError ? "!" : $"{CurrentTemp:F1}°";

        private double _currentTemp = 19;
        public double CurrentTemp
        {
            get => _currentTemp;
            set
            {
                Set(ref _currentTemp, value);
                RaisePropertyChanged(nameof(CurrentTempText));
            }
        }
        private double _currentTempFromExternal;
        public double CurrentTempFromExternal
        {
            get => _currentTempFromExternal;
            set => Set(ref _currentTempFromExternal, value);
        }
        private string _specializedCenterText;
        public string SpecializedCenterText
        {
            get => _specializedCenterText;
            set => Set(ref _specializedCenterText, value);
        }
        private int _imageCarouselSelectedIndex;
        public int ImageCarouselSelectedIndex
        {
            get => _imageCarouselSelectedIndex;
            set => Set(ref _imageCarouselSelectedIndex, value);
        }

        /// <summary>
        /// Copies every public property of Pt32Config that has a set accessor, inherited ones
        /// included, from this object to the target; computed getter-only values are skipped.
        /// Because the values pass through the target's setters, its PropertyChanged handlers run
        /// during the copy, and DesiredTemp's clamping and routing and ManuTemp's zero filter
        /// apply.
        /// </summary>
        public void CopyTo(Pt32Config instance)
        {
            foreach (var prop in typeof(Pt32Config).GetProperties())
            {
                if (prop.SetMethod != null)
                    prop.SetValue(instance, prop.GetValue(this));
            }
        }
    }
}
