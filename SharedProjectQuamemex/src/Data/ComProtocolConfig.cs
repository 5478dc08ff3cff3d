/*
 * Holds one device's settings and status as a single bindable object. These cover temperature
 * ranges, the control-mode and operating-mode flags, a holiday window, the network address and
 * counters. Most properties store through the base class Set. A handler wired in the constructor
 * writes the static Instance to the SQLite repository after each change, once that repository is
 * initialized. The holiday start and end are each kept as a date plus a time of day, and their
 * setters check against each other so the end stays after the start. CopyTo moves all writable
 * values onto another instance through its setters.
 */
using System;
using System.Net.Sockets;
using SQLite;
using System.Collections.Generic;
using Newtonsoft.Json;
using SharedHelpers;
using SharedHelpers.ExtensionMethods;
using SharedProjectQuamemex.CustomTypes;
using static SharedProjectQuamemex.CustomTypes.DayOfWeek;
using SharedProjectQuamemex.LocalizationManager;
using SharedProjectQuamemex.Pages;
using SharedProjectQuamemex.SharedConstants;
using WebModels;
using WebModels.Enums;
using Xamarin.Forms;
using Color = Xamarin.Forms.Color;
using static SharedProjectQuamemex.Data.Pt59PZModeHelper;


namespace SharedProjectQuamemex.Data
{
	public class ComProtocolConfig : ConfigBase
	{
		/// <summary>
		/// The save handler persists this static object rather than the object that raised the
		/// change, so a change on any instance writes whatever Instance holds.
		/// </summary>
		public static ComProtocolConfig Instance;
		readonly AppBase _currentApp;
		public ComProtocolConfig()
		{
			// The constructor needs Application.Current to be an AppBase: the cast throws
			// otherwise, and the HolidayStartAtDateTime setter called below dereferences this
			// field.
			_currentApp = (AppBase)Xamarin.Forms.Application.Current;
			TempRangeMin = SharedDataConstants.DefaultMinTempRange;
			TempRangeTotalMin = SharedDataConstants.DefaultTempRangeTotalMin;
			TempRangeTotalMax = SharedDataConstants.DefaultTempRangeTotalMax;
			HysteresisTemperature = SharedDataConstants.DefaultHysteresisTemperature;
			PiIntervalLength = SharedDataConstants.DefaultPiIntervalLength;
			MinMinutesNumberHysteresis = SharedDataConstants.DefaultMinMinutesNumberHysteresis;
			PiBandwidth = SharedDataConstants.DefaultPiBandwidth;
			MinMinutesNumberPi = SharedDataConstants.DefaultMinMinutesNumberPi;


			IsNormalNotSummerMode = true;
			// Selecting hysteresis through its setter also clears the PI and PID flags.
			IsHysteresisSelected = true;
			DevicePasswordSetByUser = SharedDataConstants.DefaultPassword;

			TempRangeMax = SharedDataConstants.DefaultTempRangeMax;
			TempRangeMaxLow = SharedDataConstants.DefaultTempRangeMaxLow;
			TempRangeMinHigh = SharedDataConstants.DefaultTempRangeMinHigh;
			MinTuvTemp = SharedDataConstants.DefaultMinTuvTemp;
			MaxTuvTemp = SharedDataConstants.DefaultMaxTuvTemp;

			HolidayDesiredTemp = SharedDataConstants.DefaultAutoManu;
			IsAutoModeSelected = true;

			SelectedProgramId = 1;

			// The due date is January 1 thirty years ahead, so IsMaintenanceNeeded stays false for
			// a fresh config.
			MaintenanceDate = new DateTime(DateTime.Now.Year + 30, 1, 1);
			EepromDateFrom = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
			EepromDateTo = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
			// The current minute is rounded down to a multiple of ten and ten days are added: at
			// 14:37 the end becomes ten days from today at 14:30. The end is assigned before the
			// start because the start setter below clamps against it.
			HolidayUntilDateTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, DateTime.Now.Hour, DateTime.Now.Minute - (DateTime.Now.Minute % 10), 0).AddDays(10);//deafult till date 
			// The start date is today at midnight; its setter runs GetCorrectHolidayStart against
			// the end assigned just above.
			HolidayStartAtDateTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day); //deafult start date is now
			// This uses the same rounding to tens of minutes, and the setter re-runs the end clamp
			// against the stored dates.
			HolidayUnitilTimeSpan = new TimeSpan(DateTime.Now.Hour, DateTime.Now.Minute - (DateTime.Now.Minute % 10), 0);//deafult till time

			IpAddressOfDevice = SharedDataConstants.EthernetDefaultIp;
			PortNumber = SharedDataConstants.PortNumber;

			HolidayStartTimeSpan = new TimeSpan(DateTime.Now.Hour, DateTime.Now.Minute - (DateTime.Now.Minute % 10), 0);//default start time for Holiday


			// This is the auto-save. Each PropertyChanged, including notifications raised by hand
			// for computed properties, calls UpdateAsync on Instance. It only does so when the
			// repository exists and reports Initialized, so changes made before that are not
			// written. The code raising the change does not wait for the write.
			PropertyChanged += async (sender, args) =>
			{
				if (_currentApp.AppSpecificData.ComProtocolConfigRepository != null && _currentApp.AppSpecificData.ComProtocolConfigRepository.Initialized)
				{
					await _currentApp.AppSpecificData.ComProtocolConfigRepository.Connection.UpdateAsync(Instance);
				}
			};
		}
		private Pt59PzMode _pt59EarlyStartMode;

		public Pt59PzMode Pt59EarlyStartMode
		{
			get { return _pt59EarlyStartMode; }
			set { Set(ref _pt59EarlyStartMode, value); }
		}

		private bool _keepUserLoggedIn;

		public bool KeepUserLoggedIn
		{
			get { return _keepUserLoggedIn; }
			set { Set(ref _keepUserLoggedIn, value); }
		}


		private bool _isDeviceCommunicationError;

		public bool IsDeviceCommunicationError
		{
			get { return _isDeviceCommunicationError; }
			// Notification is raised explicitly after Set, whatever Set itself did.
			set {
				Set(ref _isDeviceCommunicationError, value);
				RaisePropertyChanged(nameof(IsDeviceCommunicationError));

			}
		}

		private bool _IsGeofenceTempActivated;

		public bool IsGeofenceTempActivated
		{
			get { return _IsGeofenceTempActivated; }
			set { Set(ref _IsGeofenceTempActivated, value); }
		}



		private List<double> _minStartTimesAvailableValues;

		/// <summary>
		/// [Ignore] keeps this out of the SQLite table. The getter never reads the backing field
		/// and recomputes the list from PiIntervalLength on every read.
		/// </summary>
		[Ignore]
		public List<double> MinStartTimesAvailableValues
		{
			get => SharedDataConstants.GetAvaiableMinMinutesCountFromIntervalLengthPi(PiIntervalLength);
			set
			{
				// The value is stored only when EnumerableComparer.IsEqual reports that the lists
				// differ.
				if (!EnumerableComparer.IsEqual(value, _minStartTimesAvailableValues)) Set(ref _minStartTimesAvailableValues, value);
			}
		}

		[Ignore]
		public string HolidayText
		{
			// When a holiday is planned this shows start and end as day.month, such as 03.05 -
			// 13.05; otherwise it shows the localized switched-off text.
			get => IsHolidayPlaned ? HolidayStartAtDateTime.ToString("dd.MM") + " - " + HolidayUntilDateTime.ToString("dd.MM") : SharedStrings.SwitchedOff;
		}

		private bool _isTableSelected;

		public bool IsTableSelected
		{
			get { return _isTableSelected; }
			set { Set(ref _isTableSelected, value); }
		}

		private bool _isKeyboardLocked;

		public bool IsKeyboardLocked
		{
			get { return _isKeyboardLocked; }
			set { Set(ref _isKeyboardLocked, value); }
		}

		private string _keyboardLockKey;

		public string KeyboardLockKey
		{
			get { return _keyboardLockKey; }
			set { Set(ref _keyboardLockKey, value); }
		}

		private bool _isServicePasswordUsed;

		/// <summary>
		/// This is left out of JSON but, having no [Ignore], remains a database column.
		/// </summary>
		[JsonIgnore]
		public bool IsServicePasswordUsed
		{
			get { return _isServicePasswordUsed; }
			set { Set(ref _isServicePasswordUsed, value); }
		}


		private bool _isTestModeActive;

		/// <summary>
		/// Neither stored nor serialized, and not set by the constructor, so every new instance
		/// starts with false.
		/// </summary>
		[Ignore]
		[JsonIgnore]
		public bool IsTestModeActive
		{
			get { return _isTestModeActive; }
			set { Set(ref _isTestModeActive, value); }
		}

		private bool _isAutoSummerTimeChageActive;

		public bool IsAutoSummerTimeChageActive
		{
			get { return _isAutoSummerTimeChageActive; }
			set { Set(ref _isAutoSummerTimeChageActive, value); }
		}

		private LanguageOfDeviceHelper.DeviceLanguage _selectedDeviceLanguage;

		public LanguageOfDeviceHelper.DeviceLanguage SelectedDeviceLanguage
		{
			get { return _selectedDeviceLanguage; }
			set { Set(ref _selectedDeviceLanguage, value); }
		}
		private double _tempRangeMin;

		public double TempRangeMin
		{
			get { return _tempRangeMin; }
			set { Set(ref _tempRangeMin, value); }
		}
		private double _tempRangeTotalMin;

		public double TempRangeTotalMin
		{
			get { return _tempRangeTotalMin; }
			set { Set(ref _tempRangeTotalMin, value); }
		}


		private double _tempRangeTotalMax;

		public double TempRangeTotalMax
		{
			get { return _tempRangeTotalMax; }
			set { Set(ref _tempRangeTotalMax, value); }
		}

		private double _hysteresisTemperature;

		public double HysteresisTemperature
		{
			get { return _hysteresisTemperature; }
			set { Set(ref _hysteresisTemperature, value); }
		}

		private int _piIntervalLength;

		public int PiIntervalLength
		{
			get { return _piIntervalLength; }
			set { Set(ref _piIntervalLength, value); }
		}

		private double _minMinutesNumberHysteresis;

		public double MinMinutesNumberHysteresis
		{
			get { return _minMinutesNumberHysteresis; }
			set { Set(ref _minMinutesNumberHysteresis, value); }
		}

		private double _piBandwidth;

		public double PiBandwidth
		{
			get { return _piBandwidth; }
			set { Set(ref _piBandwidth, value); }
		}

		private double _minMinutesNumberPi;

		public double MinMinutesNumberPi
		{
			get { return _minMinutesNumberPi; }
			set { Set(ref _minMinutesNumberPi, value); }
		}

		private bool _isFreezeProtectionActive;

		public bool IsFreezeProtectionActive
		{
			get { return _isFreezeProtectionActive; }
			set { Set(ref _isFreezeProtectionActive, value); }
		}

		private uint _counter;

		public uint Counter
		{
			get { return _counter; }
			set { Set(ref _counter, value); }
		}
		private uint _programCounter;

		public uint ProgramCounter
		{
			get { return _programCounter; }
			set { Set(ref _programCounter, value); }
		}

		private uint _constantsCounter;

		public uint ConstantsCounter
		{
			get { return _constantsCounter; }
			set { Set(ref _constantsCounter, value); }
		}


		private bool _isNormalNotSummerMode;

		public bool IsNormalNotSummerMode
		{
			get { return _isNormalNotSummerMode; }
			set { Set(ref _isNormalNotSummerMode, value); }
		}

		private bool _isHysteresisSelected;

		public bool IsHysteresisSelected
		{
			get { return _isHysteresisSelected; }
			set
			{
				// The three control modes exclude each other. Setting one to true clears the other
				// two, whose setters then receive false and cascade no further. Setting false
				// clears only this flag, so all three can be false at once.
				Set(ref _isHysteresisSelected, value);
				if (value)
				{
					IsPiSelected = false;
					IsPidSelected = false;
				}
			}

		}

		private bool _isPiSelected;

		public bool IsPiSelected
		{
			get { return _isPiSelected; }
			set
			{
				Set(ref _isPiSelected, value);
				if (value)
				{
					IsPidSelected = false;
					IsHysteresisSelected = false;
				}
			}

		}

		private bool _isPidSelected;

		public bool IsPidSelected
		{
			get { return _isPidSelected; }
			set
			{
				Set(ref _isPidSelected, value);
				if (value)
				{
					IsPiSelected = false;
					IsHysteresisSelected = false;
				}
			}
		}
		private bool _isInServiceMode;

		public bool IsInServiceMode
		{
			get { return _isInServiceMode; }
			set { Set(ref _isInServiceMode, value); }
		}


		private string _devicePasswordSetByUser;

		/// <summary>
		/// This stays out of JSON; the constructor fills it with the default password constant.
		/// </summary>
		[JsonIgnore]
		public string DevicePasswordSetByUser
		{
			get { return _devicePasswordSetByUser; }
			set { Set(ref _devicePasswordSetByUser, value); }
		}

		private double _tempCorrection;

		public double TempCorrection
		{
			get { return _tempCorrection; }
			set { Set(ref _tempCorrection, value); }
		}
		private double _tempRangeMax;

		public double TempRangeMax
		{
			get { return _tempRangeMax; }
			set { Set(ref _tempRangeMax, value); }
		}

		private double _tempRangeMaxLow;
		public double TempRangeMaxLow
		{
			get { return _tempRangeMaxLow; }
			set { Set(ref _tempRangeMaxLow, value); }
		}
		private double _tempRangeMinHigh;
		public double TempRangeMinHigh
		{
			get { return _tempRangeMinHigh; }
			set { Set(ref _tempRangeMinHigh, value); }
		}
		private double _minTuvTemp;

		public double MinTuvTemp
		{
			get { return _minTuvTemp; }
			set { Set(ref _minTuvTemp, value); }
		}
		private double _maxTuvTemp;

		public double MaxTuvTemp
		{
			get { return _maxTuvTemp; }
			set { Set(ref _maxTuvTemp, value); }
		}

		private double _holidayDesiredTemp;

		public double HolidayDesiredTemp
		{
			get { return _holidayDesiredTemp; }
			set { Set(ref _holidayDesiredTemp, value); }
		}

		private bool _isUsbConnected;

		public bool IsUsbConnected
		{
			get { return _isUsbConnected; }
			set { Set(ref _isUsbConnected, value); }
		}

		private bool _isAnyDeviceConnected;

		/// <summary>
		/// Kept out of JSON and skipped by CopyTo, so a copy never carries the connection state
		/// over.
		/// </summary>
		[JsonIgnore]
		public bool IsAnyDeviceConnected
		{
			get { return _isAnyDeviceConnected; }
			set { Set(ref _isAnyDeviceConnected, value); }
		}



		private bool _isEvenOddModeSelected;

		public bool IsEvenOddModeSelected
		{
			get { return _isEvenOddModeSelected; }
			set { Set(ref _isEvenOddModeSelected, value); }
		}

		private bool _isClimaModeSelected;

		public bool IsClimaModeSelected
		{
			get { return _isClimaModeSelected; }
			set { Set(ref _isClimaModeSelected, value); }
		}


		private bool _isEarlyStartSelected;

		public bool IsEarlyStartSelected
		{
			get { return _isEarlyStartSelected; }
			set { Set(ref _isEarlyStartSelected, value); }
		}

		private bool _isEarlyStartActive;

		/// <summary>
		/// Not stored in the database, so it is false on each new instance.
		/// </summary>
		[Ignore]
		public bool IsEarlyStartActive
		{
			get { return _isEarlyStartActive; }
			set { Set(ref _isEarlyStartActive, value); }
		}


		private bool _isAutoModeSelected;

		public bool IsAutoModeSelected
		{
			get { return _isAutoModeSelected; }
			set { Set(ref _isAutoModeSelected, value); }
		}

		private bool _isOffSelected;

		public bool IsOffSelected
		{
			get { return _isOffSelected; }
			set { Set(ref _isOffSelected, value); }
		}

		private bool _isHolidaySelected;

		public bool IsHolidaySelected
		{
			get { return _isHolidaySelected; }
			set
			{
				Set(ref _isHolidaySelected, value);
				// The computed holiday color and text depend on this flag, so their bindings are
				// told to re-read.
				RaisePropertyChanged(nameof(HolidayBgColor));
				RaisePropertyChanged(nameof(HolidayText));
			}
		}

		private bool _isOutputOn;

		public bool IsOutputOn
		{
			get { return _isOutputOn; }
			set { Set(ref _isOutputOn, value); }
		}

		private bool _isHolidayPlaned;

		public bool IsHolidayPlaned
		{
			get { return _isHolidayPlaned; }
			set
			{
				// The text, the color and the active-now flag all depend on whether a holiday is
				// planned.
				Set(ref _isHolidayPlaned, value);
				RaisePropertyChanged(nameof(HolidayText));
				RaisePropertyChanged(nameof(HolidayBgColor));
				RaisePropertyChanged(nameof(ShouldBeHollidayNow));
			}
		}

		[Ignore]
		[JsonIgnore]
		public Color HolidayBgColor => IsHolidaySelected || ShouldBeHollidayNow ? SharedVisualConstants.GreenColor
		: IsHolidayPlaned ? SharedVisualConstants.OrangeColor : SharedVisualConstants.GreyColorElementsAndUnselected;

		[Ignore]
		[JsonIgnore]
		public bool ShouldBeHollidayNow =>
			IsHolidayPlaned && (DateTime.Now > HolidayStartAtDateTime.Date.AddTimeSpan(HolidayStartTimeSpan) && DateTime.Now < HolidayUntilDateTime.Date.AddTimeSpan(HolidayUnitilTimeSpan));

		private int _selectedProgramId;

		public int SelectedProgramId
		{
			get { return _selectedProgramId; }
			set { Set(ref _selectedProgramId, value); }
		}

		private TimeSpan _utActiveFor;

		public TimeSpan UtActiveFor
		{
			get { return _utActiveFor; }
			set { Set(ref _utActiveFor, value); }
		}

		public Int64 AppClosedAt { get; set; }

		private MyDayOfWeek _selectedDay;

		public MyDayOfWeek SelectedDay
		{
			get { return _selectedDay; }
			set { Set(ref _selectedDay, value); }
		}

		private DateTime _timeFromDevice;

		public DateTime TimeFromDevice
		{
			get { return _timeFromDevice; }
			set { Set(ref _timeFromDevice, value); }
		}
		private DateTime _maintenanceDate;

		public DateTime MaintenanceDate
		{
			get { return _maintenanceDate; }
			set { Set(ref _maintenanceDate, value); }
		}
		private DateTime _eepromDateFrom;

		public DateTime EepromDateFrom
		{
			get { return _eepromDateFrom; }

			set { Set(ref _eepromDateFrom, value); }
		}
		private DateTime _eepromDateTo;

		public DateTime EepromDateTo
		{
			get { return _eepromDateTo; }

			set { Set(ref _eepromDateTo, value); }
		}

		/// <summary>
		/// Writes the four backing fields directly, skipping the setters' clamping. This lets start
		/// and end move together without the old opposite bound pulling either one. Callers supply
		/// a start before the end, since nothing here reorders them. Notifications go out for the
		/// four properties and ShouldBeHollidayNow only.
		/// </summary>
		public void SetHolidayStartEnd(DateTime holidayStart, DateTime holidayEnd)
		{
			_holidayUnitilTimeSpan = holidayEnd.GetTimeSpan();
			_holidayUntilDateTime = holidayEnd;
			_holidayStartTimeSpan = holidayStart.GetTimeSpan();
			_holidayStartAtDateTime = holidayStart;
			RaisePropertyChanged(nameof(HolidayUntilDateTime));
			RaisePropertyChanged(nameof(HolidayStartAtDateTime));
			RaisePropertyChanged(nameof(HolidayUnitilTimeSpan));
			RaisePropertyChanged(nameof(HolidayStartTimeSpan));
			RaisePropertyChanged(nameof(ShouldBeHollidayNow));

		}

		private DateTime _holidayUntilDateTime;

		public DateTime HolidayUntilDateTime
		{
			get { return _holidayUntilDateTime; }

			set
			{
				// The requested date is combined with the current end time and clamped after the
				// start.
				value = GetCorrectHolidayUntil(value, HolidayUnitilTimeSpan);
				// The time field is updated before Set, so anything reacting to Set's notification
				// already sees the matching time. The property assignment after Set runs the time
				// setter's clamp and its notifications.
				_holidayUnitilTimeSpan = value.GetTimeSpan();
				Set(ref _holidayUntilDateTime, value);
				HolidayUnitilTimeSpan = value.GetTimeSpan();

				RaisePropertyChanged(nameof(HolidayBgColor));
				RaisePropertyChanged(nameof(ShouldBeHollidayNow));
				RaisePropertyChanged(nameof(HolidayText));
			}
		}

		/// <summary>
		/// Builds the end moment from a date and a time of day. If that moment is in the past and
		/// the database is ready, it clears IsHolidayPlaned as a side effect. If the moment is at
		/// or before the start moment, it returns the start plus ten minutes. For example, with the
		/// start at 08:00 and a requested end of 07:50 the same day, the result is 08:10. Both end
		/// setters call it.
		/// </summary>
		public DateTime GetCorrectHolidayUntil(DateTime dateToBeSet, TimeSpan holicayUntilTimeSpan)
		{
			var dateSelectedAndTimeSet = dateToBeSet.AddTimeSpan(holicayUntilTimeSpan);
			if (dateSelectedAndTimeSet < DateTime.Now && _currentApp.IsDbReady)
			{
				IsHolidayPlaned = false;
			}
			if (dateSelectedAndTimeSet <= HolidayStartAtDateTime.AddTimeSpan(HolidayStartTimeSpan))
			{
				 dateSelectedAndTimeSet = HolidayStartAtDateTime.AddTimeSpan(HolidayStartTimeSpan).AddMinutes(10);
			}

			return dateSelectedAndTimeSet;
		}

		/// <summary>
		/// This mirrors the end check but has no past-date test. A start at or after the end moment
		/// becomes the end minus ten minutes: with the end at 18:00, a requested start of 18:05
		/// becomes 17:50.
		/// </summary>
		public DateTime GetCorrectHolidayStart(DateTime dateToBeSet, TimeSpan holidayStartTimeSpan)
		{
			var dateSelectedAndTimeSet = dateToBeSet.AddTimeSpan(holidayStartTimeSpan);
			if (dateSelectedAndTimeSet >= HolidayUntilDateTime.AddTimeSpan(HolidayUnitilTimeSpan))
			{
				 dateSelectedAndTimeSet = HolidayUntilDateTime.AddTimeSpan(HolidayUnitilTimeSpan).AddMinutes(-10);
			}

			return dateSelectedAndTimeSet;
		}

		/// <summary>
		/// Has no setter, so CopyTo skips it.
		/// </summary>
		public bool IsMaintenanceNeeded
		{
			get
			{
				return DateTime.Now > MaintenanceDate;
			}
		}

		private DateTime _holidayStartAtDateTime;

		public DateTime HolidayStartAtDateTime
		{
			get { return _holidayStartAtDateTime; }

			set
			{
				// After clamping, the time of day is re-derived from the corrected moment. The
				// app-level object is told to re-read HolidayUntilMinDateTime, which depends on
				// the start.
				value = GetCorrectHolidayStart(value, HolidayStartTimeSpan);
				Set(ref _holidayStartAtDateTime, value);
				HolidayStartTimeSpan = value.GetTimeSpan();
				_currentApp.AppWidthDataBaseNotGeneric.RaisePropertyChanged(nameof(_currentApp.AppWidthDataBaseNotGeneric.HolidayUntilMinDateTime));
				RaisePropertyChanged(nameof(HolidayText));
				RaisePropertyChanged(nameof(HolidayBgColor));
				RaisePropertyChanged(nameof(ShouldBeHollidayNow));
			}
		}

		private TimeSpan _holidayUnitilTimeSpan;

		public TimeSpan HolidayUnitilTimeSpan
		{
			get { return _holidayUnitilTimeSpan; }
			set
			{
				// Clamps the new time against the stored end date and keeps only the time of day
				// of the result; the stored date is not changed here.
				value = GetCorrectHolidayUntil(HolidayUntilDateTime, value).GetTimeSpan();
				Set(ref _holidayUnitilTimeSpan, value);
				RaisePropertyChanged(nameof(HolidayText));
				RaisePropertyChanged(nameof(HolidayBgColor));
				RaisePropertyChanged(nameof(ShouldBeHollidayNow));
			}
		}

		private string _ipAddressOfDevice;

		public string IpAddressOfDevice
		{
			get { return _ipAddressOfDevice; }
			set { Set(ref _ipAddressOfDevice, value); }
		}

		private uint _portNumber;

		public uint PortNumber
		{
			get { return _portNumber; }
			set { Set(ref _portNumber, value); }
		}


		private TimeSpan _holidayStartTimeSpan;

		public TimeSpan HolidayStartTimeSpan
		{
			get { return _holidayStartTimeSpan; }
			set
			{
				// Clamps the new time against the stored start date and keeps only the time of day
				// of the result.
				value = GetCorrectHolidayStart(HolidayStartAtDateTime, value).GetTimeSpan();
				Set(ref _holidayStartTimeSpan, value);
				RaisePropertyChanged(nameof(HolidayText));
				RaisePropertyChanged(nameof(ShouldBeHollidayNow));
				RaisePropertyChanged(nameof(HolidayBgColor));
			}
		}

		/// <summary>
		/// Copies every public property with a setter onto the given instance, skipping
		/// IsAnyDeviceConnected. Assignment goes through the target's setters, so its holiday
		/// clamping, mode exclusion and change notifications run as if each value were set by hand.
		/// The static Instance field is not copied.
		/// </summary>
		public void CopyTo(ComProtocolConfig instance)
		{
			foreach (var propertyInfo in typeof(ComProtocolConfig).GetProperties())
			{
				if (propertyInfo.Name != nameof(IsAnyDeviceConnected))
				{
					// Read-only members such as IsMaintenanceNeeded and HolidayText would throw on
					// SetValue.
					if (propertyInfo.SetMethod == null)
					{
						continue;//to prevent exception when readonly memeber value is set
					}
					propertyInfo.SetValue(instance, propertyInfo.GetValue(this));
				}
			}
		}
	}
}
