/*
 * Base for a heating program that lazily loads or generates its per-day time-temperature entries
 * and derives from them whether the program is on now and which temperature applies. The lookups
 * go through SharedModelsHelper, which finds the entry active at a given moment and counts start
 * and end points per time. IsTimeMode and IsTuvModeSelected share one rule: their first assignment
 * only marks them initialized, and each later change resets every entry of every day to the shared
 * defaults. Turning TUV mode on also switches time mode off.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using SharedProjectQuamemex.CustomTypes;
using SharedProjectQuamemex.DataGenerator;
using SharedProjectQuamemex.Helpers.FileHelpers;
using SharedProjectQuamemex.RepositoriesAsync;
using SharedProjectQuamemex.SharedConstants;
using SQLite;

namespace SharedProjectQuamemex.QuamemexModels
{
    public abstract class ProgramModel : ModelBase, IModelWithName
    {
        protected bool PreviousIsOnInTimeMode;

        protected double PreviousProgramTemp;

        public abstract bool ProgramCouldHaveChanged();

        /// <summary>
        /// Kept only in memory: SQLite ignores it as a column and Newtonsoft leaves it out of JSON.
        /// </summary>
        [IgnoreAttribute] [JsonIgnoreAttribute] public bool IsOnInTimeMode
        {
            get { return _isOnInTimeMode; }
            set { Set(ref _isOnInTimeMode, value); }
        }

        private bool _isOnInTimeMode;
        private bool _isTimeModeInitialized;

        public bool IsTuvModeInitialized;

        public bool IsTimeMode
        {
            get { return _isTimeMode; }
            set
            {
                // The first assignment, whatever its value, only sets _isTimeModeInitialized; only
                // later real changes reset the entries.
                if (Set(ref _isTimeMode, value) && _isTimeModeInitialized)
                {
                    foreach (var x in DayDatas.SelectMany(x => x.TimeTemperatureEntries))
                    {
                        x.Time = SharedDataConstants.TimeTempDefaultTime;
                        x.TimeOff = SharedDataConstants.TimeTempDefaultTime;
                        x.Temperature = SharedDataConstants.TimeTempDefaultTemp;
                    }
                }
                _isTimeModeInitialized = true;
            }
        }

        private bool _isTimeMode;

        /// <summary>
        /// Decides on or off by parity: each time key counts how many entries start or end there,
        /// and an odd running total means on.
        /// </summary>
        public bool GetIsProgramOnFromProgram()
        {
            try
            {
                TimeSpan nowTimeSpan = new TimeSpan(DateTime.Now.Hour, DateTime.Now.Minute, 0);
                var currentDay = DayDatas.FirstOrDefault(x => x.IsCurrentlyActive);
                if (currentDay != null)
                {
                    Dictionary<TimeSpan, int> dicitonaryItems = SharedModelsHelper.GetItemsMultipoints(currentDay.TimeTemperatureEntries);
                    TimeSpan minTimeInCurrentDay = dicitonaryItems.Min(x => x.Key);
                    TimeSpan maxTimeInCurrentDay = dicitonaryItems.Max(x => x.Key);
                    // At or before the day's first point, the state left by the previous day's
                    // last point applies; there a count of 12 reads as off, otherwise odd means
                    // on.
                    if (minTimeInCurrentDay >= nowTimeSpan)
                    {
                        var prevousDayData = SharedModelsHelper.GetPreviousDayData(currentDay, DayDatas);
                        Dictionary<TimeSpan, int> dicitonaryItemsPrevious = SharedModelsHelper.GetItemsMultipoints(prevousDayData.TimeTemperatureEntries);
                        TimeSpan maxTimeInPreviousDay = dicitonaryItemsPrevious.Max(x => x.Key);
                        var lastMultipointCount = dicitonaryItemsPrevious.First(x => x.Key == maxTimeInPreviousDay).Value;
                        return SharedModelsHelper.GetIsOnSelectedBasedOnLast(lastMultipointCount);
                    }
                    if (nowTimeSpan > maxTimeInCurrentDay)
                    {
                        var lastMultipointCount = dicitonaryItems.First(x => x.Key == maxTimeInCurrentDay).Value;
                        return SharedModelsHelper.GetIsOnSelectedBasedOnLast(lastMultipointCount);
                    }
                    // Example: one entry 06:00–08:00 gives keys 06:00→1 and 08:00→1; at 07:00 or
                    // 08:00 only 06:00 is earlier, the sum 1 is odd, so on.
                    return dicitonaryItems.Where(x => x.Key < nowTimeSpan).Sum(x => x.Value) % 2 != 0;
                }
                // With no day flagged IsCurrentlyActive the program counts as on.
                return true;
            }
            catch (Exception e)
            {
                // Failures, such as Min over an empty map when the day has no entries, are logged
                // and read as off.
                Logger.GetInstance().LogToFile(LogType.Error, e.Message);
                return false;
            }
        }

        [Newtonsoft.Json.JsonIgnoreAttribute]
        [IgnoreAttribute]
        public bool IsOnInTuv
        {
            get
            {
                var currentTimeTemp = SharedModelsHelper.GetCurrentTimeTemp(DayDatas);
                // An odd Id on the current entry means on.
                return currentTimeTemp.Id % 2 == 1;
            }
        }

        [IgnoreAttribute]
        [JsonIgnoreAttribute]
        public double ProgramTemp
        {
            get
            {
                try
                {
                    var currentTimeTemp = SharedModelsHelper.GetCurrentTimeTemp(DayDatas);
                    // Outside TUV mode the current entry's temperature applies; in TUV mode only
                    // odd-Id entries use it and even ones give a fixed 10.
                    if (!IsTuvModeSelected)
                    {
                        return currentTimeTemp.Temperature;
                    }

                    return currentTimeTemp.Id % 2 == 1 ? currentTimeTemp.Temperature : 10;
                }
                catch (Exception e)
                {
                    Logger.GetInstance().LogToFile(LogType.Error, e.Message);
                    // Errors are logged and the temperature reads as 0.
                    return 0;
                }
            }
        }

        public bool WasChangedFromLastClosed(DateTime appLastClossed)
        {
            // app was closed more than two days ago => way to much time have passed => time tem in app was defaultly changed
            if (DateTime.Now.Ticks - appLastClossed.Ticks > TimeSpan.FromDays(2).Ticks)
            {
                return true;
            }

            // ReferenceEquals is used because Equals compares only Ids; both lookups read
            // DayDatas, so the same entry is the same instance.
            var ttLast = SharedModelsHelper.GetTimeTempOnSpeciedTime(appLastClossed, DayDatas);
            var tt = SharedModelsHelper.GetCurrentTimeTemp(DayDatas);

            return !ReferenceEquals(ttLast, tt);
        }

        [IgnoreAttribute]
        [JsonIgnoreAttribute]
        public virtual List<DayDataModel> DayDatas
        {
            get
            {
                // Loaded once by this program's Id and then cached, so DayDataRepository and Id
                // must be set before the first read; an empty result is replaced by generated
                // defaults.
                if (_DayDatas == null)
                {
                    _DayDatas = DayDataRepository.GetListFromParentId(Id);
                    if (_DayDatas.Count == 0)
                    {
                        _DayDatas = ProgramDataGenerator.GetDayDatas(this);
                    }
                }
                return _DayDatas;
            }
        }

        protected List<DayDataModel> _DayDatas;

        public static DayDataRepositoryAsync DayDataRepository;

        private string _name;

        [PrimaryKeyAttribute]
        public override int Id { get; set; }

        /// <summary>
        /// Name for Program
        /// </summary>
        public virtual String Name
        {
            get => _name;
            set
            {
                // Non-empty names are trimmed; null and empty values are stored unchanged.
                if (!string.IsNullOrEmpty(value))
                {
                    value = value.Trim();
                }
                Set(ref _name, value);
            }
        }

        /// <summary>
        /// Copy all DayDatas into different program. Assume the lists have the same length
        /// </summary>
        /// <param name="copyTo"></param>
        public void CopyDayDataTo(ProgramModel copyTo)
        {
            // Walks this program's days by index; ElementAt throws if the target has fewer days,
            // and extra target days stay as they were.
            for (int i = 0; i < this.DayDatas.Count; i++)
            {
                this.DayDatas.ElementAt(i).CopyTimeTempsTo(copyTo.DayDatas.ElementAt(i));
            }
        }

        public bool IsTuvModeSelected
        {
            get => _isTuvModeSelected;
            set
            {
                if (Set(ref _isTuvModeSelected, value))
                {
                    // If you turn on TUV, the program must be turned off otherwise big problems
                    if (value)
                    {
                        // Assigning IsTimeMode here may itself reset the entries if time mode was
                        // already initialized.
                        this.IsTimeMode = false;
                    }

                    // Same rule as IsTimeMode: the first assignment skips the reset.
                    if (IsTuvModeInitialized)
                    {
                        foreach (var x in DayDatas.SelectMany(x => x.TimeTemperatureEntries))
                        {
                            x.Time = SharedDataConstants.TimeTempDefaultTime;
                            x.TimeOff = SharedDataConstants.TimeTempDefaultTime;
                            x.Temperature = SharedDataConstants.TimeTempDefaultTemp;
                        }
                    }
                }

                IsTuvModeInitialized = true;
            }
        }

        private bool _isTuvModeSelected;
    }
}
