/*
 * Holds the boiler's settings and live readings as one bindable object that persists itself: the
 * constructor subscribes to its own PropertyChanged and writes the whole object through
 * OtConfigRepoStatic on every change. Setters store values through Set and also raise
 * notifications for the display texts and flags computed from them, such as PressureText or
 * IsOptError. The hot-water setters depend on one another: auto mode reads the program from
 * GetTuvProgramFunc, manual mode falls back to TuvManuTemp, and TuvDesiredTemp accepts values only
 * while IsTuvActive is true. RequlationSpeed also pushes a derived PI bandwidth into
 * ComProtocolConfig, and CopyTo copies settable properties by reflection.
 */
using Newtonsoft.Json;
using OpenthermDataProject.Models;
using SharedHelpers;
using SharedProjectQuamemex.CustomTypes;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.QuamemexModels;
using SharedProjectQuamemex.Repositories;
using SharedProjectQuamemex.RepositoriesAsync;
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Reflection;

using SQLite;

namespace OpenthermDataProject
{
    public class OtConfig : ConfigBase
    {
        /// <summary>
        /// Returns the hot-water program used in auto mode; when it is unset or returns null, the
        /// auto-mode setters leave the temperature as it is.
        /// </summary>
        public static Func<ProgramModel> GetTuvProgramFunc;

        /// <summary>
        /// Shared instance; nothing in this class assigns it.
        /// </summary>
        public static OtConfig Instance;

        /// <summary>
        /// Static instance of the OtConfig repository
        /// </summary>
        public static ConfigRepositoryBase<OtConfig> OtConfigRepoStatic;

        /// <summary>
        /// The handler is an async lambda, so the event raiser does not wait for UpdateAsync to
        /// finish, and each single property change writes the whole row.
        /// </summary>
        public OtConfig()
        {
            this.PropertyChanged += async (sender, args) =>
            {
                // Until the static repository is assigned and reports Initialized, changes stay in
                // memory only.
                if (OtConfigRepoStatic != null && OtConfigRepoStatic.Initialized)
                {
                    await OtConfigRepoStatic.Connection.UpdateAsync(this);
                }
            };
        }

        private double _pressureInBar;

        public double PressureInBar
        {
            get => _pressureInBar;
            set
            {
                Set(ref _pressureInBar, value);
                // PressureText has no setter of its own, so it is raised here and in the
                // IsPressureMeasureError setter, the two values it is computed from.
                RaisePropertyChanged(nameof(PressureText));
            }
        }

        private bool _isPressureMeasureError;

        public bool IsPressureMeasureError
        {
            get => _isPressureMeasureError;
            set
            {
                Set(ref _isPressureMeasureError, value);
                RaisePropertyChanged(nameof(PressureText));
            }
        }

        private bool _isTuvAutoSelected;

        public bool IsTuvAutoSelected
        {
            get => _isTuvAutoSelected;
            set
            {
                Set(ref _isTuvAutoSelected, value);

                // Switching to auto copies the program's on-state before its temperature, so the
                // TuvDesiredTemp setter, which drops values while hot water is off, sees the new
                // state; a ProgramTemp of 55.7 becomes 55 because the cast truncates. Switching to
                // manual restores the last manual temperature.
                if (value)
                {
                    var prog = GetTuvProgramFunc?.Invoke();
                    // Without a program source or a program, only the flag changes.
                    if (prog == null) return;

                    IsTuvActive = prog.IsOnInTuv;
                    TuvDesiredTemp = (int)prog.ProgramTemp;
                }
                else
                {
                    TuvDesiredTemp = TuvManuTemp;
                }
            }
        }

        private bool _isTuvActive;

        public bool IsTuvActive
        {
            get => _isTuvActive;
            set
            {
                // Only a change to on recalculates the temperature; turning hot water off leaves
                // TuvDesiredTemp as it was. By this point the field is already true, so the
                // TuvDesiredTemp assignments below are accepted.
                if (Set(ref _isTuvActive, value))
                {
                    if (value)
                    {
                        if (IsTuvAutoSelected)
                        {
                            if (GetTuvProgramFunc != null)
                            {
                                // As in the setter of IsTuvAutoSelected, a null program leaves
                                // the temperature as it is (0 is dropped by the setter).
                                TuvDesiredTemp = (int)(GetTuvProgramFunc.Invoke()?.ProgramTemp ?? 0);
                            }
                        }
                        else
                        {
                            TuvDesiredTemp = TuvManuTemp;
                        }
                        // Fallback when nothing usable was assigned, e.g. auto mode with no
                        // program source and a stored temperature of 0 ends at 40.
                        if (TuvDesiredTemp == 0)
                        {
                            TuvDesiredTemp = 40;
                        }
                    }
                }
            }
        }




        private double _averageOutdoorTemp;

        public double AverageOutdoorTemp
        {
            get => _averageOutdoorTemp;
            set
            {
                Set(ref _averageOutdoorTemp, value);
                RaisePropertyChanged(nameof(AverageOutdoorTempText));
            }
        }

        private bool _notEnoughAverageTempSamplesLoaded;

        public bool NotEnoughAverageTempSamplesLoaded
        {
            get => _notEnoughAverageTempSamplesLoaded;
            set
            {
                // Raised because AverageOutdoorTempText appends its marker from this flag.
                Set(ref _notEnoughAverageTempSamplesLoaded, value);
                RaisePropertyChanged(nameof(AverageOutdoorTempText));
            }
        }

        private bool _isUsingAverageTemp;

        public bool IsUsingAverageTemp
        {
            get => _isUsingAverageTemp;
            set => Set(ref _isUsingAverageTemp, value);
        }


        private bool _isHeatingToTuv;

        public bool IsHeatingToTuv
        {
            get => _isHeatingToTuv;
            set => Set(ref _isHeatingToTuv, value);
        }

        private bool _isHeatingToUt;

        public bool IsHeatingToUt
        {
            get => _isHeatingToUt;
            set => Set(ref _isHeatingToUt, value);
        }




        private int _actualTuvTemp;

        /// <summary>
        /// Shows "!" while the sensor reports an error, else the value with a degree sign, e.g. 52
        /// gives "52°".
        /// </summary>
        public string ActualTuvTempText => IsActualTuvTempMeasureError ? "!" : ActualTuvTemp + "°";

        public int ActualTuvTemp
        {
            get => _actualTuvTemp;
            set
            {
                Set(ref _actualTuvTemp, value);
                RaisePropertyChanged(nameof(ActualTuvTempText));
            }
        }

        private bool _isActualTuvTempMeasureError;

        public bool IsActualTuvTempMeasureError
        {
            get => _isActualTuvTempMeasureError;
            set
            {
                Set(ref _isActualTuvTempMeasureError, value);
                RaisePropertyChanged(nameof(ActualTuvTempText));
            }
        }



        private bool _isBackWaterMeasureError;

        public bool IsBackWaterMeasureError
        {
            get => _isBackWaterMeasureError;
            set
            {
                Set(ref _isBackWaterMeasureError, value);
                RaisePropertyChanged(nameof(BackWaterTempText));
            }
        }

        private int _backWaterTemp;

        public int BackWaterTemp
        {
            get => _backWaterTemp;
            set
            {
                Set(ref _backWaterTemp, value);
                RaisePropertyChanged(nameof(BackWaterTempText));
            }
        }

        public string BackWaterTempText => IsBackWaterMeasureError ? "!" : BackWaterTemp + "°";

        /// <summary>
        /// F1 gives one decimal with the current culture's separator, e.g. 1.23 gives "1.2 BAR".
        /// </summary>
        public string PressureText => IsPressureMeasureError ? "!" : PressureInBar.ToString("F1") + " BAR";


        private bool _isFlowError;

        public bool IsFlowError
        {
            get => _isFlowError;
            set
            {
                Set(ref _isFlowError, value);
                RaisePropertyChanged(nameof(FlowText));
            }
        }

        /// <summary>
        /// Starts true, so the equitherm switch is shown until something sets it false.
        /// </summary>
        private bool _isEquithermSwitchVisible = true;

        public bool IsEquithermSwitchVisible
        {
            get => _isEquithermSwitchVisible;
            set => Set(ref _isEquithermSwitchVisible, value);
        }


        private bool _isCurveAutoManuSelectorVisible = true;
        public bool IsCurveAutoManuSelectorVisible
        {
            get => _isCurveAutoManuSelectorVisible;
            set => Set(ref _isCurveAutoManuSelectorVisible, value);
        }


        private bool _isOutdoorTempMeasureError;

        public bool IsOutdoorTempMeasureError
        {
            get => _isOutdoorTempMeasureError;
            set
            {
                Set(ref _isOutdoorTempMeasureError, value);
                // The outdoor error changes both the outdoor text and, while equitherm is
                // selected, IsOptError.
                RaisePropertyChanged(nameof(OutDoorTempText));
                RaisePropertyChanged(nameof(IsOptError));
            }
        }

        /// <summary>
        /// An outdoor sensor error counts only while equitherm regulation is selected; each of the
        /// four inputs raises IsOptError from its own setter, so any new input needs the same.
        /// </summary>
        public bool IsOptError => OptErrorNumber != 0 || IsOtCommunicationError || (IsEquithermSelected && IsOutdoorTempMeasureError);

        private int _optErrorNumber;

        /// <summary>
        /// Ignored by the SQLite mapping, so the error code is kept in memory only and not loaded
        /// back from the database.
        /// </summary>
        [NotMapped]
        [SQLite.Ignore]
        public int OptErrorNumber
        {
            get => _optErrorNumber;
            set
            {
                Set(ref _optErrorNumber, value);
                RaisePropertyChanged(nameof(IsOptError));
            }
        }


        private BoilerTypeHelper.BoilerType _boilerType;

        public BoilerTypeHelper.BoilerType BoilerType
        {
            get => _boilerType;
            set => Set(ref _boilerType, value);
        }


        private int _actualUtTempInBoiler;

        public int ActualUtTempInBoiler
        {
            get => _actualUtTempInBoiler;
            set => Set(ref _actualUtTempInBoiler, value);
        }


        private TimeSpan _tuvActiveFor;

        public TimeSpan TuvActiveFor
        {
            get => _tuvActiveFor;
            set => Set(ref _tuvActiveFor, value);
        }

        /// <summary>
        /// True if the currently connected board is OTPlusPlus
        /// </summary>
        private bool _isOtPlus;

        public bool IsOtPlus
        {
            get => _isOtPlus;
            set => Set(ref _isOtPlus, value);
        }

        private double _outdoorTemp;

        public double OutdoorTemp
        {
            get => _outdoorTemp;
            set
            {
                Set(ref _outdoorTemp, value);
                RaisePropertyChanged(nameof(OutDoorTempText));
            }
        }


        private bool _isOtCommunicationError;

        public bool IsOtCommunicationError
        {
            get => _isOtCommunicationError;

            set
            {
                Set(ref _isOtCommunicationError, value);
                RaisePropertyChanged(nameof(IsOptError));
            }
        }

        private double _desiredTempBeforeRestriction;

        public double DesiredTempBeforeRestriction
        {
            get => _desiredTempBeforeRestriction;
            set => Set(ref _desiredTempBeforeRestriction, value);
        }

        private double _actualTuvTempInBoiler;

        public double ActualTuvTempInBoiler
        {
            get => _actualTuvTempInBoiler;
            set => Set(ref _actualTuvTempInBoiler, value);
        }

        private int _percentageOfModulation;

        public int PercentageOfModulation
        {
            get => _percentageOfModulation;
            set => Set(ref _percentageOfModulation, value);
        }

        private double _tuvFlow;

        public double TuvFlow
        {
            get => _tuvFlow;
            set
            {
                Set(ref _tuvFlow, value);
                RaisePropertyChanged(nameof(FlowText));
            }
        }

        public string AverageOutdoorTempText
        {
            get
            {
                // The asterisk marks an average built from too few samples, e.g. 3.14 then gives
                // "3.1° *" in a culture with a decimal point.
                var text = AverageOutdoorTemp.ToString("F1") + "°";
                if(NotEnoughAverageTempSamplesLoaded) { text += " *"; }
                return text;
            }
        }

        /// <summary>
        /// Unlike the other texts, the flow uses the default number format with no fixed decimals
        /// or unit.
        /// </summary>
        public string FlowText => IsFlowError ? "!" : TuvFlow.ToString();

        private int _tuvDesiredTemp;

        public int TuvDesiredTemp
        {
            get => _tuvDesiredTemp;
            set
            {
                // Zero and any value while hot water is off are dropped without notice. In manual
                // mode an accepted change is also kept in TuvManuTemp, which is what switching
                // back to manual or reactivating restores.
                if (value == 0 || !IsTuvActive) return;

                if (Set(ref _tuvDesiredTemp, value))
                {
                    if (!IsTuvAutoSelected)
                    {
                        TuvManuTemp = value;
                    }
                }
            }
        }

        /// <summary>
        /// Starts at 40, the same value IsTuvActive falls back to.
        /// </summary>
        private int _tuvManuTemp = 40;

        public int TuvManuTemp
        {
            get => _tuvManuTemp;
            set
            {
                // Zero is ignored so the remembered manual temperature cannot be set to 0 through
                // this setter.
                if (value == 0) return;
                Set(ref _tuvManuTemp, value);
            }
        }



        private double _minUtTemp = 30.0d;

        public double MinUtTemp
        {
            get => _minUtTemp;
            set => Set(ref _minUtTemp, value);
        }


        private int _desiredUtTempInBoiler;

        public int DesiredUtTempInBoiler
        {
            get => _desiredUtTempInBoiler;
            set => Set(ref _desiredUtTempInBoiler, value);
        }


        private double _maxUtTemp = 70.0d;

        public double MaxUtTemp
        {
            get => _maxUtTemp;
            set => Set(ref _maxUtTemp, value);
        }


        private ProgramModel _tuvProgram;

        /// <summary>
        /// Excluded from JSON and database storage; it exists only in memory.
        /// </summary>
        [NotMapped]
        [JsonIgnore]
        [SQLite.Ignore]
        public ProgramModel TuvProgram
        {
            get => _tuvProgram;
            set => Set(ref _tuvProgram, value);
        }

        private bool _isEquithermSelected;


        public bool IsEquithermSelected
        {
            get => _isEquithermSelected;
            set
            {
                Set(ref _isEquithermSelected, value);
                RaisePropertyChanged(nameof(IsEquithermUnselectedOrInAuto));
                RaisePropertyChanged(nameof(IsOptError));
            }
        }

        /// <summary>
        /// Depends on two flags, so both of their setters raise it.
        /// </summary>
        public bool IsEquithermUnselectedOrInAuto => !IsEquithermSelected || IsEquithermAutoSelected;

        private int _equithermCurveNumber = 1;

        public int EquithermCurveNumber
        {
            get => _equithermCurveNumber;
            set => Set(ref _equithermCurveNumber, value);
        }

        private bool _isEquithermAutoSelected;

        public bool IsEquithermAutoSelected
        {
            get => _isEquithermAutoSelected;
            set
            {
                Set(ref _isEquithermAutoSelected, value);
                RaisePropertyChanged(nameof(IsEquithermUnselectedOrInAuto));
            }
        }


        private int _RequlationSpeed;

        public int RequlationSpeed
        {
            get => _RequlationSpeed;
            set
            {
                // Maps speed to a PI bandwidth of (31 - speed) / 10, e.g. speed 10 gives 2.1.
                // Results below 1.48, which are speeds of 17 and above (17 gives 1.4), are not
                // passed on and the previous bandwidth stays; nothing is passed either when
                // ComProtocolConfig.Instance is null, though the speed itself is still stored.
                if (Set(ref _RequlationSpeed, value))
                {
                    if (ComProtocolConfig.Instance != null)
                    {
                        // The integer subtraction happens first and the division by 10.0 gives a
                        // double, so speed 16 yields 1.5, the largest speed still passed on.
                        var result = (31 - value) / 10.0;

                        if (result >= 1.48)
                        {
                            ComProtocolConfig.Instance.PiBandwidth = result;
                        }


                    }
                }
            }
        }

        private double _equithermCurveCorrection = 5.0d;

        public double EquithermCurveCorrection
        {
            get => _equithermCurveCorrection;
            set => Set(ref _equithermCurveCorrection, value);
        }

        private BuildIsolationHelper.BuildinIsolation _buildingIsolation = BuildIsolationHelper.BuildinIsolation.Middle;

        public BuildIsolationHelper.BuildinIsolation BuildingIsolation
        {
            get => _buildingIsolation;
            set => Set(ref _buildingIsolation, value);
        }


        public string OutDoorTempText => IsOutdoorTempMeasureError ? "!" : OutdoorTemp.ToString("F1") + "°";

        public ConfigRepositoryBase<OtConfig> OtConfigRepo { get; }



        /// <summary>
        /// Writes each property with a public setter into the target through that setter, so the
        /// target's rules apply: its TuvDesiredTemp drops values while its IsTuvActive is false,
        /// zeros are ignored, and auto mode may read GetTuvProgramFunc. GetProperties returns
        /// properties in no guaranteed order, so these interactions can vary. Each write raises the
        /// target's change events and with them its database updates. Computed texts and the
        /// getter-only OtConfigRepo are skipped.
        /// </summary>
        public void CopyTo(OtConfig instance)
        {
            var props = typeof(OtConfig).GetProperties();
            foreach (PropertyInfo p in props)
            {
                if (p.SetMethod != null)
                {
                    p.SetValue(instance, (p.GetValue(this, null)));
                }
            }
        }
    }
}
