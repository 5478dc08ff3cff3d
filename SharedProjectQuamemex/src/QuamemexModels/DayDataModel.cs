/*
 * Represents one day of a heating program, stored in SQLite, with its list of time and temperature
 * entries. The entries load lazily through a static loader and fall back to generated defaults
 * when none exist. Each entry's PropertyChanged is hooked so that editing one entry pulls its
 * neighbours into a consistent order by Id, and the edited set is reported through ItemsSorted.
 * TimeTempFunc and GetProgramsFunc are static hooks that must be assigned before entries are read
 * or edited.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using SQLite;
using SharedHelpers;
using SharedProjectQuamemex.CustomTypes;
using SharedProjectQuamemex.DataGenerator;
using DayOfWeek = SharedProjectQuamemex.CustomTypes.DayOfWeek;

namespace SharedProjectQuamemex.QuamemexModels
{
    public class DayDataModel : ModelBase, IEquatable<DayDataModel>
    {
        public static Func<int, List<TimeTemperatureEntryModel>> TimeTempFunc;
        public static Func<List<ProgramModel>> GetProgramsFunc;

        private readonly List<TimeTemperatureEntryModel> _changedTimeTemps;
        private bool _isUpdating;
        private List<TimeTemperatureEntryModel> _timeTemperatureEntryModels;

        [PrimaryKey]
        public override int Id { get; set; }
        public int ProgramModelId { get; set; }

        public event EventHandler ItemsSorted;

        public DayDataModel()
        {
            _changedTimeTemps = new List<TimeTemperatureEntryModel>();
        }

        /// <summary>
        /// Compares against the device running the app's local clock.
        /// </summary>
        public bool IsCurrentlyActive => Day == DayOfWeek.FromDayOfWeek(System.DateTime.Now.DayOfWeek);

        public void ReloadTimeTemps()
        {
            // An empty result from the loader is replaced by generated entries, so the list is
            // never empty after loading. Every non-null entry is then hooked to KeepItemsSorted.
            _timeTemperatureEntryModels = TimeTempFunc(Id);

            if (_timeTemperatureEntryModels.Count == 0)
            {
                _timeTemperatureEntryModels = ProgramDataGenerator.GetTimeTemps(this);
            }

            foreach (var timeTemp in _timeTemperatureEntryModels)
            {
                if (timeTemp != null)
                    timeTemp.PropertyChanged += KeepItemsSorted;
            }
        }

        [Ignore]
        public List<TimeTemperatureEntryModel> TimeTemperatureEntries
        {
            get
            {
                // The first read triggers loading, so the property never returns null afterward.
                if (_timeTemperatureEntryModels == null)
                {
                    ReloadTimeTemps();
                }
                return _timeTemperatureEntryModels;
            }
        }

        private void KeepItemsSorted(object sender, PropertyChangedEventArgs e)
        {
            // The guard stops re-entry, because the assignments below raise PropertyChanged on
            // other entries, which would call this handler again.
            if (_isUpdating) return;
            _isUpdating = true;
            _changedTimeTemps.Clear();

            TimeTemperatureEntryModel data = (TimeTemperatureEntryModel)sender;
            ProgramModel currentProgram = GetProgramsFunc().FirstOrDefault(x => x.Id == ProgramModelId);
            if (currentProgram == null)
            {
                _isUpdating = false;
                return;
            }

            // Time mode treats each entry as an interval ordered by Id. A later entry starting
            // before the edited entry's TimeOff collapses to that TimeOff, and an earlier one
            // ending after its Time collapses to that Time. For example, if entry 3 is set to
            // 8:00-10:00, entry 4 at 9:00 becomes 10:00-10:00.
            if (currentProgram.IsTimeMode)
            {
                var othertimeTemps = TimeTemperatureEntries.Where(x => (x.TimeOff > data.Time && x.Id <= data.Id || x.Time < data.TimeOff && x.Id >= data.Id)).ToList();

                // Ensures the edited entry itself is reported, even when the filter above leaves
                // it out.
                if (!othertimeTemps.Contains(data)) { othertimeTemps.Add(data); }

                foreach (TimeTemperatureEntryModel otherTimeTemp in othertimeTemps)
                {
                    if (otherTimeTemp.Id > data.Id)
                    {
                        otherTimeTemp.Time = data.TimeOff;
                        otherTimeTemp.TimeOff = data.TimeOff;
                    }
                    else if (otherTimeTemp.Id < data.Id)
                    {
                        otherTimeTemp.Time = data.Time;
                        otherTimeTemp.TimeOff = data.Time;
                    }
                    _changedTimeTemps.Add(otherTimeTemp);
                }
            }
            else
            {
                // The filter matches entries that are out of order relative to the edited one, and
                // the edited one itself. Each match takes its Time and Temperature; for example,
                // entry 1 at 13:00 becomes 12:00 when entry 3 is set to 12:00.
                foreach (TimeTemperatureEntryModel temp in TimeTemperatureEntries.Where(x => x.Time >= data.Time && x.Id <= data.Id || x.Time <= data.Time && x.Id >= data.Id).ToList())
                {
                    temp.Time = data.Time;
                    temp.Temperature = data.Temperature;
                    _changedTimeTemps.Add(temp);
                }
            }
            // The sender passed to handlers is the list of changed entries, not this day, and the
            // args are the original PropertyChangedEventArgs.
            OnItemsSorted(_changedTimeTemps, e);
            _isUpdating = false;
        }

        protected virtual void OnItemsSorted(object obj, EventArgs e)
        {
            ItemsSorted?.Invoke(obj, e);
        }

        public string DayText => DayOfWeek.GetName(Day);

        public string DayShortcur => DayOfWeek.GetShortcut(Day);

        public DayOfWeek.MyDayOfWeek Day { get; set; }

        public override string ToString()
        {
            return $"id: {Id} programId: {ProgramModelId} day: {Day}";
        }

        /// <summary>
        /// Copies by position, so the target must have at least as many entries as this day;
        /// otherwise ElementAt throws.
        /// </summary>
        public void CopyTimeTempsTo(DayDataModel targetDayData)
        {
            for (int i = 0; i < TimeTemperatureEntries.Count; i++)
            {
                targetDayData.TimeTemperatureEntries.ElementAt(i).Time = TimeTemperatureEntries.ElementAt(i).Time;
                targetDayData.TimeTemperatureEntries.ElementAt(i).TimeOff = TimeTemperatureEntries.ElementAt(i).TimeOff;
                targetDayData.TimeTemperatureEntries.ElementAt(i).Temperature = TimeTemperatureEntries.ElementAt(i).Temperature;
            }
        }

        /// <summary>
        /// Two days are equal when their entry lists compare equal and their Day matches. Id and
        /// ProgramModelId are not compared.
        /// </summary>
        public bool Equals(DayDataModel obj)
        {
            if (obj == null) return false;

            DayDataModel comparedDayData = obj;

            if (obj == this) return true;

            if (!EnumerableComparer.IsEqual(this.TimeTemperatureEntries, comparedDayData.TimeTemperatureEntries)) return false;

            if (!EqualHelper.AreEqual(new List<Func<bool>>() {
                () => Day == comparedDayData.Day
            }))
                return false;

            return true;
        }
    }
}
