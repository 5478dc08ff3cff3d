/*
 * Observable model of one zone. It stores values reported by the device and values set by the
 * user, picks which temperature is in effect, and derives display text, color, icon and visibility
 * from them. Each setter stores its value through Set and then raises PropertyChanged for the
 * computed properties that depend on it, because those getters never raise notifications
 * themselves. The desired temperature comes from the first source that applies: the shared keeping
 * temperature, then the manual temperature, then the automatic temperature that
 * ProgramCouldHaveChanged copies from the program temperature.
 */
using System;
using System.Diagnostics;
using Pt41Mqtt.AppSpecificConstants;
using Newtonsoft.Json;
using Pt41Shared;
using Pt41Shared.Domain;
using SQLite;
using Xamarin.Forms;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.QuamemexModels;
using SharedProjectQuamemex.LocalizationManager;
using SharedProjectQuamemex.NewComProtocol;
using SharedProjectQuamemex.NewComProtocol.CallbacksServices;
using SharedHelpers;

namespace Pt41Mqtt.Domain
{
	public class ZoneModel : ProgramModel, IEquatable<ZoneModel>
	{
		/// <summary>
		/// The auto, manual and desired temperatures all start at 19, so a new zone shows 19
		/// whatever its mode.
		/// </summary>
		private double _autoTemp = 19;
		private bool _isTemporaryAutoFromDevice = false;

		/// <summary>
		/// Read once at construction; ShouldHaveBlueBackground uses it to reach the page layout.
		/// </summary>
		private App curreApp = (App) Application.Current;

		public bool IsTemporaryAutoFromDevice
		{
			get => _isTemporaryAutoFromDevice;
			set
			{
				Set(ref _isTemporaryAutoFromDevice, value);
				RaisePropertyChanged(nameof(IsTemporaryAuto)); //for stete of combbox property
			}
		}

		/// <summary>
		/// True only in auto mode, without keeping temperature, and when the device reported
		/// temporary auto.
		/// </summary>
		public bool IsTemporaryAuto => !IsManuMode && !IsTempManagedByKeepingTemp && IsTemporaryAutoFromDevice; 

		public double AutoTemp
		{
			get { return _autoTemp; }
			set
			{
				Set(ref _autoTemp, value);
				RaisePropertyChanged(nameof(DesiredTemp));
			}
		}

		private string _Name;
		
		/// <summary>
		/// For Boiler and Pump zones the getter ignores the stored name and returns the localized
		/// text, so setting Name on those zones changes only _Name.
		/// </summary>
		public override string Name
		{
			get
			{
				if (ConnectedDevType == ConnectedDeviceType.Boiler)
					return Pt41SharedStrings.Boiler;

				if (ConnectedDevType == ConnectedDeviceType.Pump)
					return Pt41SharedStrings.Pump;

				return _Name;
			}
			set
			{
				// Surrounding spaces are trimmed; null or empty values are stored as they are.
				if (!string.IsNullOrEmpty(value))
					value = value.Trim();

				Set(ref _Name, value);
			}
		}

		[JsonIgnore]
		public ImageSource ImageSource
		{
			get
			{
				// Switch and SensorPt1000 zones have a separate priority icon; every other
				// unlisted type falls through to the default.
				switch (ConnectedDevType)
				{
					case ConnectedDeviceType.Boiler:
						return VisualConstants.BoilerImageSource;


					case ConnectedDeviceType.Switch:
						if(HasPriority)
							return VisualConstants.ThermostatPriorityImageSource;
						return VisualConstants.ThermostatImageSource;

					case ConnectedDeviceType.Pump:
						return VisualConstants.PumpImageSource;

					case ConnectedDeviceType.SensorPt1000:
						if(HasPriority)
							return VisualConstants.SensorPriorityImageSource;
						return VisualConstants.SensorImageSource;

					default:
						return VisualConstants.SensorPriorityImageSource;
				}
			}
		}
		
		/// <summary>
		/// Uses a 0.01 tolerance. For example, a previous value of 20.0 and a program temperature
		/// of 21.5 copies 21.5 into AutoTemp and returns true; a difference of 0.005 returns false
		/// and changes nothing.
		/// </summary>
		public override bool ProgramCouldHaveChanged()
		{
			if (Math.Abs(PreviousProgramTemp - ProgramTemp) > 0.01) //temp was changed
			{
				PreviousProgramTemp = ProgramTemp;
				AutoTemp = PreviousProgramTemp;

				if (!IsManuMode && !IsTempManagedByKeepingTemp)
				{
					DesiredTemp = AutoTemp;
				}

				return true;
			}

			return false;
		}

		/// <summary>
		/// With ConnectedZonesCount at 4, zones with Id up to 4 are visible.
		/// </summary>
		public bool IsVisible => Id <= Pt41SharedConfig.Instance.ConnectedZonesCount;
		/// <summary>
		/// Keeping-temperature mode uses a fixed range of 3 to 39 (see MaxValueForTheZone);
		/// otherwise the configured device range applies.
		/// </summary>
		public double MinValueForTheZone => IsTempManagedByKeepingTemp ? 3 : ComProtocolConfig.Instance.TempRangeMin;

	    private TimeSpan _operationTime;

	    public TimeSpan OperationTime
	    {
	        get => _operationTime;
	        set
	        {
                // Assigned without Set, so no OperationTime notification is raised; only the text
                // is.
                _operationTime = value;
	            RaisePropertyChanged(nameof(OperationTimeText));
	        }
	    }

	    public string OperationTimeText
	    {
	        get
	        {
	            // Truncated to whole minutes; 125.7 minutes, for example, gives "2 h. 5" followed
	            // by the minutes abbreviation.
	            var operationTimeInMins = (int) OperationTime.TotalMinutes;
	            return $"{operationTimeInMins / 60} h. {operationTimeInMins % 60} {SharedStrings.MinutesShortcut}";
	        }
	    }

	    public double MaxValueForTheZone => IsTempManagedByKeepingTemp ? 39 : ComProtocolConfig.Instance.TempRangeMax;

		public string DisplayedTemp
		{
			get
			{
                // "!" means the state is unknown or the reading is above 99. Only SensorPt1000
                // zones show a number, with one decimal place; other types show an empty string.
                if (StateOfZone == ZoneState.StateNotSpecified || CurrentTemperature > 99.0)
				    return "!";

			    if (ConnectedDevType == ConnectedDeviceType.SensorPt1000)
			        return $"{CurrentTemperature:F1}°";

			    return ""; 
			}
		}

		public ShowedColor ColorToBeShown
		{
			get
			{
				// Switched off by the user takes precedence over the output state.
				if (WasSwitchedOffByUser)
					return ShowedColor.Red;

				if (StateOfZone == ZoneState.OtuputOn)
					return ShowedColor.Green;

				return ShowedColor.Gray;
			}
		}

		private ZoneState _stateOfZone = ZoneState.StateNotSpecified;

		public ZoneState StateOfZone
		{
			get => _stateOfZone;
			set
			{
				Set(ref _stateOfZone, value);
				RaisePropertyChanged(nameof(DisplayedTemp));
				RaisePropertyChanged(nameof(ColorToBeShown)); //shouldn't be there for a best  practise VVM, but here I need it because I say that these properties are depending on each other with the string property names. It is not good for reafactoring
			}
		}
		
		/// <summary>
		/// Sends the value to the field of the active mode; it is ignored while keeping temperature
		/// manages the zone.
		/// </summary>
		private void SetTemp(double temp)
		{
			if(IsTempManagedByKeepingTemp)
				return;

			if (IsManuMode)
			    ManuTemp = temp;
			else
			    AutoTemp = temp;
		}

		private bool _isKeepingTempSetable;
		
		public bool IsKeepingTempSetable
		{
			get => _isKeepingTempSetable;
			set => Set(ref _isKeepingTempSetable, value);
		}

		private ConnectedDeviceType _connectedDevType;

		public ConnectedDeviceType ConnectedDevType
		{
			get => _connectedDevType;
			set
			{
				Set(ref _connectedDevType, value);
				// The device type decides whether keeping temperature can be set, and it feeds the
				// name, icon, displayed value, background and list visibility.
				ActualiseKeppingTempVisibility();
                RaisePropertyChanged(nameof(DisplayedTemp));
                RaisePropertyChanged(nameof(Name));
                RaisePropertyChanged(nameof(ShouldHaveBlueBackground));
                RaisePropertyChanged(nameof(ShouldBeVisibleInProgramsScroll));
                RaisePropertyChanged(nameof(ImageSource));
			}
		}
		
		/// <summary>
		/// Only Switch and SensorPt1000 zones within the connected count appear in the programs
		/// scroll.
		/// </summary>
		public bool ShouldBeVisibleInProgramsScroll => Id <= Pt41SharedConfig.Instance.ConnectedZonesCount && (ConnectedDevType == ConnectedDeviceType.Switch || ConnectedDevType == ConnectedDeviceType.SensorPt1000);
		
		[Ignore]
		public bool ShouldHaveBlueBackground
		{
			get
			{
				// Device types listed in VisualConstants always get the blue background. Any other
				// zone gets it only when it is the selected zone and the layout has more than one
				// column.
				if (VisualConstants.DevicesWithBlueBackground.Contains(ConnectedDevType))
					return true;

                if (curreApp.MainPageBase.MainPageManager.ColumnCount == 1) //items scroll is shown as tabs, so backgrounds of the cells isnt needed
                    return false;

			    return ComProtocolConfig.Instance.SelectedProgramId == Id;
			}
		}

		private bool _hasPriority;

		public bool HasPriority
		{
			get => _hasPriority;
			set
			{
				Set(ref _hasPriority, value);
				RaisePropertyChanged(nameof(ImageSource));
			}
		}

		private double _currentTemperature;

		public double CurrentTemperature
		{
			get => _currentTemperature;
			set
			{
			    Set(ref _currentTemperature, value);
				RaisePropertyChanged(nameof(DisplayedTemp));
			}
		}

		private double _desiredTemp = 19;
		
		/// <summary>
		/// The SQLite Ignore attribute keeps this out of the table; its value is rebuilt from the
		/// mode fields.
		/// </summary>
		[Ignore]
		public double DesiredTemp
		{
			get
			{
				// The getter reads the mode values, not _desiredTemp. _desiredTemp only holds the
				// last value set.
				if (IsTempManagedByKeepingTemp)
					return Pt41SharedConfig.Instance.KeepingTemp;

				if(IsManuMode) //if manu mode is on - manu temperature doesnt change with programs, i.e. it is constant
				    return _manuTemp;
				return _autoTemp;
			}
			set
			{
				// Compared with the value in effect, not with _desiredTemp, using a 0.001
				// tolerance; writes made while keeping temperature is active are dropped.
				if (Math.Abs(DesiredTemp - value) > 0.001) //temp was changed
				{
					if (IsTempManagedByKeepingTemp)
						return;

					_desiredTemp = value;
					SetTemp(value);

					RaisePropertyChanged(nameof(DesiredTemp));
				}
			}
		}

		private bool _wasSwitchedOffByUser;

		public bool WasSwitchedOffByUser
		{
			get => _wasSwitchedOffByUser;
			set
			{
				// Set reports whether the value changed, so the follow-up steps run only on a real
				// change.
				if (Set(ref _wasSwitchedOffByUser, value))
				{
					ActualiseKeppingTempVisibility();
					RaisePropertyChanged(nameof(ColorToBeShown));
				}
			}
		}

		/// <summary>
		/// Keeping temperature can be set only on SensorPt1000 zones that the user has not switched
		/// off.
		/// </summary>
		private void ActualiseKeppingTempVisibility()
		{
			if (WasSwitchedOffByUser)
			{
				IsKeepingTempSetable = false;
				return;
			}

			if (ConnectedDevType == ConnectedDeviceType.SensorPt1000)
			{
				IsKeepingTempSetable = true;
				return;
			}

			IsKeepingTempSetable = false;
		}

		private bool _isManuMode;

		public bool IsManuMode
		{
			get => _isManuMode;
			set
			{
                if (Set(ref _isManuMode, value))
                {

                    // Leaving manual mode resets the auto temperature to the program temperature,
                    // unless keeping temperature manages the zone.
                    if (!IsTempManagedByKeepingTemp && value == false)
                    {
                        AutoTemp = ProgramTemp;
                        DesiredTemp = AutoTemp;
                    }

                    RaisePropertyChanged(nameof(DesiredTemp));
                    RaisePropertyChanged(nameof(IsTemporaryAuto));
                }
			}
		}

		private double _manuTemp = 19;

		public double ManuTemp
		{
			get => _manuTemp;
			set
			{
				// Values within 0.01 of zero are ignored, so a 0 never replaces the manual
				// temperature.
				if (Math.Abs(value) < 0.01)
					return;

				Set(ref _manuTemp, value);
				RaisePropertyChanged(nameof(DesiredTemp));
			}
		}

		private bool _isTempManagedByKeepingTemp;

		public bool IsTempManagedByKeepingTemp
		{
			get => _isTempManagedByKeepingTemp;
			set
			{
				if (Set(ref _isTempManagedByKeepingTemp, value))
				{
					RaisePropertyChanged(nameof(MinValueForTheZone));
					RaisePropertyChanged(nameof(MaxValueForTheZone));

					// Leaving keeping temperature while in auto mode resets AutoTemp to the
					// program temperature.
					if (!value && !IsManuMode)
						AutoTemp = ProgramTemp;

					RaisePropertyChanged(nameof(DesiredTemp));
					RaisePropertyChanged(nameof(IsTemporaryAuto));//for state of combobox
				}
			}
		}

		public override string ToString()
		{
			return
				$"number {Id} name {Name} auto temp {AutoTemp} manu temp {ManuTemp} is auto {IsManuMode} is on {WasSwitchedOffByUser} is temp managed by const {IsTempManagedByKeepingTemp} has priority {HasPriority} conn device {ConnectedDevType}";
		}

		/// <summary>
		/// Compares the stored state and day data; Name, AutoTemp, OperationTime and
		/// IsTemporaryAutoFromDevice are not part of the comparison.
		/// </summary>
		public bool Equals(ZoneModel other)
		{
		    if (other is null)
		        return false;

		    if (ReferenceEquals(this, other))
		        return true;

		    return 
		                _stateOfZone == other._stateOfZone && 
		                _isKeepingTempSetable == other._isKeepingTempSetable && 
		                _connectedDevType == other._connectedDevType && 
		                _hasPriority == other._hasPriority && 
		                _currentTemperature.Equals(other._currentTemperature) && 
		                _desiredTemp.Equals(other._desiredTemp) && 
		                _wasSwitchedOffByUser == other._wasSwitchedOffByUser && 
		                _wasSwitchedOffByUser == other._wasSwitchedOffByUser && 
		                _isManuMode == other._isManuMode && 
		                _manuTemp.Equals(other._manuTemp) && 
		                _isTempManagedByKeepingTemp == other._isTempManagedByKeepingTemp && 
		                Id == other.Id &&
		                EnumerableComparer.IsEqual(other.DayDatas, DayDatas)
                ;
		}
		
	}
}
