using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SharedProjectQuamemex.CustomTypes;
using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.LocalizationManager;
using SharedProjectQuamemex.RepositoriesAsync;
using DayOfWeek = SharedProjectQuamemex.CustomTypes.DayOfWeek;

namespace SharedProjectQuamemex.QuamemexModels
{
    public static class SharedModelsHelper
    {
        /// <summary>
        /// Returns 0 if the given item is not in the range of given time
        /// Returns 1 if the item was started or ends at the spec time
        /// Returns 2 if the item started and ended at the spec time
        /// </summary>
        /// <param name="timeTemp"></param>
        /// <param name="time"></param>
        /// <returns></returns>
        public static int GetMultipointCount(TimeTemperatureEntryModel timeTemp, TimeSpan time)
        {
            int result = 0;

            if (timeTemp.Time == time)
            {
                result++;
            }
            if (timeTemp.TimeOff == time)
            {
                result++;
            }
            return result;
        }

        /// <summary>
        /// Maps each distinct Time/TimeOff to the number of boundaries at it across all entries.
        /// Example: 06:00–08:00 and 08:00–10:00 give {06:00:1, 08:00:2, 10:00:1}. An empty list
        /// gives an empty map.
        /// </summary>
        public static Dictionary<TimeSpan, int> GetItemsMultipoints(List<TimeTemperatureEntryModel> values)
        {
            Dictionary<TimeSpan, int> returnValues = new Dictionary<TimeSpan, int>();
            foreach (var timeTemperatureEntryModel in values)
            {
                if (!returnValues.ContainsKey(timeTemperatureEntryModel.Time))
                {
                    returnValues.Add(timeTemperatureEntryModel.Time, values.Sum(x => GetMultipointCount(x, timeTemperatureEntryModel.Time)));
                }
                if (!returnValues.ContainsKey(timeTemperatureEntryModel.TimeOff))
                {
                    returnValues.Add(timeTemperatureEntryModel.TimeOff, values.Sum(x => GetMultipointCount(x, timeTemperatureEntryModel.TimeOff)));
                }
            }

            return returnValues;
        }


        /// <summary>
        /// Returns the time temp entry of the program active at specified date time
        /// </summary>
        public static TimeTemperatureEntryModel GetTimeTempOnSpeciedTime(DateTime dateTime, ICollection<DayDataModel> zonesDayDatas)
        {
            if (zonesDayDatas == null)
                throw new ArgumentNullException(nameof(zonesDayDatas));

            var currentDayData = zonesDayDatas.FirstOrDefault(x => x.Day == DayOfWeek.FromDayOfWeek(dateTime.DayOfWeek));
            if (currentDayData?.TimeTemperatureEntries == null)
            {
                return null;
            }

            TimeSpan dateTimeForCompare = new TimeSpan(dateTime.Hour, dateTime.Minute, 0);

            // An empty entry list throws here.
            if (currentDayData.TimeTemperatureEntries[0].Time > dateTimeForCompare)
            {
                return GetPreviousTimeTemp(currentDayData.TimeTemperatureEntries[0], currentDayData, zonesDayDatas);
            }


            // This way we get the last entry, whose time is smaller than the given one.
            for (int i = 1; i < currentDayData.TimeTemperatureEntries.Count; i++)
            {
                if (currentDayData.TimeTemperatureEntries[i].Time > dateTimeForCompare)
                {
                    return currentDayData.TimeTemperatureEntries[i - 1];
                }
            }

            // if we didnt find anything and got this far it means its the last time for it to run
            return currentDayData.TimeTemperatureEntries[currentDayData.TimeTemperatureEntries.Count - 1];
        }

        /// <summary>
        /// Handles holiday condition, when the actual count of multipoints is 12, the program should be off and not on
        /// </summary>
        /// <param name="lastMultipointCount"></param>
        /// <returns></returns>
        public static bool GetIsOnSelectedBasedOnLast(int lastMultipointCount)
        {
            if (lastMultipointCount == 12)
            {
                return false;
            }
            // Even counts, 12 included, mean off. Odd counts mean on.
            return lastMultipointCount % 2 == 1;
        }

        public static TimeTemperatureEntryModel GetCurrentTimeTemp(ICollection<DayDataModel> zonesDayDatas)
        {
            if (zonesDayDatas == null)
                throw new ArgumentNullException(nameof(zonesDayDatas));

            return GetTimeTempOnSpeciedTime(DateTime.Now, zonesDayDatas);
        }

        /// <summary>
        /// Entry Ids must run consecutively across the week. The next entry is Id + 1 in this day,
        /// then in the next day, and otherwise wraps to entry 1 of day 1.
        /// </summary>
        public static TimeTemperatureEntryModel GetNextTimeTemp(TimeTemperatureEntryModel currentTimeTemp, DayDataModel currentDayData, List<DayDataModel> zonesDayDatas)
        {
            if (currentTimeTemp == null)
                throw new ArgumentNullException(nameof(currentTimeTemp));
            if (currentDayData == null)
                throw new ArgumentNullException(nameof(currentDayData));
            if (zonesDayDatas == null)
                throw new ArgumentNullException(nameof(zonesDayDatas));

            if (currentDayData.TimeTemperatureEntries == null)
                throw new NullReferenceException(nameof(currentDayData.TimeTemperatureEntries));

            // searches for the next timeTemp item with id that is larger by one
            var result = currentDayData.TimeTemperatureEntries.FirstOrDefault(x => x.Id == currentTimeTemp.Id + 1);
            if (result != null)
                return result;

            // if this didnt work we will try the same on the next dayDatas
            result = GetNextDayData(currentDayData, zonesDayDatas).TimeTemperatureEntries.FirstOrDefault(x => x.Id == currentTimeTemp.Id + 1);
            if (result != null)
                return result;

            // if we haent foudn it here as well it means we are at the end and we need to take the first one (beginning of the week)
            var firstDay = zonesDayDatas.FirstOrDefault(x => x.Id == 1);

            if (firstDay == null)
                return null;

            return firstDay.TimeTemperatureEntries.FirstOrDefault(x => x.Id == 1);
        }

        private static DayDataModel GetNextDayData(DayDataModel currentDayData, List<DayDataModel> zonesDayDatas)
        {
            if (currentDayData == null)
                throw new ArgumentNullException(nameof(currentDayData));
            if (zonesDayDatas == null)
                throw new ArgumentNullException(nameof(zonesDayDatas));

            // Day Ids are taken as 1–7 in order. A multiple of 7 wraps to the first list item, so
            // Id 7 gives the first day and Id 3 gives Id 4.
            if (currentDayData.Id % 7 == 0)
            {
                return zonesDayDatas.First(); // first day
            }
            return zonesDayDatas.FirstOrDefault(x => x.Id == currentDayData.Id + 1);
        }

        public static double? GetCurrentProgramTemp(ICollection<DayDataModel> zonesDayDatas)
        {
            if (zonesDayDatas == null)
                return null;

            return GetCurrentTimeTemp(zonesDayDatas)?.Temperature;
        }

        public static TimeTemperatureEntryModel GetPreviousTimeTemp(this TimeTemperatureEntryModel currentTimeTemp, DayDataModel currentDayData, ICollection<DayDataModel> zonesDayDatas)
        {
            if (currentTimeTemp == null)
                return null;

            if (currentDayData == null)
                return null;

            if (zonesDayDatas == null)
                return null;

            if (currentDayData.TimeTemperatureEntries == null)
                return null;

            // Assumes six entries per day, so Ids 1, 7, 13… are a day's first entry. For those,
            // the previous day's last entry is returned.
            if (currentTimeTemp.Id % 6 == 1)
            {
                var previousDayData = GetPreviousDayData(currentDayData, zonesDayDatas);
                if (previousDayData == null)
                    return null;
                return previousDayData.TimeTemperatureEntries.Last();
            }
            return currentDayData.TimeTemperatureEntries.FirstOrDefault(x => x.Id == currentTimeTemp.Id - 1);
        }

        public static DayDataModel GetCurrentDayData(this DayOfWeek.MyDayOfWeek day, ProgramModel program)
        {
            if (program == null || program.DayDatas == null)
                return null;

            return program.DayDatas.FirstOrDefault(x => x.Day == day);
        }

        public static DayDataModel GetPreviousDayData(this DayDataModel currentDayData, ICollection<DayDataModel> zonesDayDatas)
        {
            if (currentDayData == null)
                throw new ArgumentNullException(nameof(currentDayData));
            if (zonesDayDatas == null)
                throw new ArgumentNullException(nameof(zonesDayDatas));

            // Day Ids of the form 7k + 1 wrap to the last list element.
            if (currentDayData.Id % 7 == 1)
            {
                return zonesDayDatas.Last();
            }
            return zonesDayDatas.FirstOrDefault(x => x.Id == currentDayData.Id - 1);
        }

        public static TimeTemperatureEntryModel GetNextTimeTempWithDifferentTime(DayDataModel currentDayData, List<DayDataModel> dayDatas)
        {
            if (currentDayData == null)
                throw new ArgumentNullException(nameof(currentDayData));
            if (dayDatas == null)
                throw new ArgumentNullException(nameof(dayDatas));

            var currentTimeTemp = GetCurrentTimeTemp(dayDatas);
            var result = currentTimeTemp;

            // current time temp is missing or not part of the given day => take the first entry of that day
            if (currentTimeTemp == null || currentDayData.TimeTemperatureEntries.All(x => x.Id != currentTimeTemp.Id))
            {
                // If the current entry belongs to another day, the given day's lowest-Id entry is
                // returned.
                return currentDayData.TimeTemperatureEntries.FirstOrDefault(x => x.Id == currentDayData.TimeTemperatureEntries.Min(y => y.Id));
            }

            // move on while the time stays the same, but only within the given day so the cycle always ends
            while (result.Time == currentTimeTemp.Time && currentDayData.TimeTemperatureEntries.Any(x => x.Id == result.Id))
            {
                result = GetNextTimeTemp(result, currentDayData, dayDatas);
            }

            return result;
        }

        /// <summary>
        /// Copy the time temps of the selected day to the day chosen by its text
        /// </summary>
        /// <param name="selectedDayText"></param>
        /// <param name="selectedDayData"></param>
        /// <param name="programsDayData"></param>
        /// <returns></returns>
        public static async Task<bool> CopyDayFromSelectedIndex(string selectedDayText, DayDataModel selectedDayData, List<DayDataModel> programsDayData, TimeTempRepositoryAsync timeTempRepo)
        {
            var allDays = DayOfWeek.GetAllNames().ToList();

            var targetDayIndex = allDays.IndexOf(selectedDayText);

            // The target index is counted in the full list of day names.
            if (targetDayIndex == -1)
            {
                return false;
            }

            // NAME OF THE DAY CAN BE ANYTHING WE CAN NOT RLY ON IT
            DayOfWeek.MyDayOfWeek selectedDay = (DayOfWeek.MyDayOfWeek) (targetDayIndex);

            var targetDayData = programsDayData.FirstOrDefault(x => x.Day == selectedDay);
            if (targetDayData == null)
            {
                return false;
            }

            // Cancelling returns false before anything is changed.
            var areSureToCopy = await DialogsManager.ShowOkCancelMeesage(SharedStrings.Confirm, SharedStrings.CopyToDayMessage + " " + DayOfWeek.GetName(selectedDay));
            if (!areSureToCopy)
                return false;

            // The copy is made in memory first, and only the target day's entries are saved.
            selectedDayData.CopyTimeTempsTo(targetDayData);
            await timeTempRepo.SaveItemsAsync(targetDayData.TimeTemperatureEntries);
            return true;
        }
    }
}
