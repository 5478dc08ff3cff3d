/*
 * Generates default schedule data for the numbered heating programs. Each program gets 7 day rows,
 * and each day gets 6 time–temperature entries. Ids are computed so they run consecutively across
 * programs and days. Every later choice is derived from a time-temp id alone: its block of 42
 * gives the program, its block of 6 modulo 7 gives the day, and its remainder modulo 6 gives the
 * slot. These three values select entries from per-program weekday and weekend tables. Callers
 * must pass models whose 1-based Ids follow this scheme.
 */
using System;
using System.Collections.Generic;
using SharedProjectQuamemex.CustomTypes;
using SharedProjectQuamemex.QuamemexModels;

namespace SharedProjectQuamemex.DataGenerator
{
    public static class ProgramDataGenerator
    {
        /// <summary>
        /// Day ids for a program form a block of 7. For example, program Id 2 gives i = 7..13, so
        /// Ids are 8..14 and Day = i % 7 = 0..6, which is Monday to Sunday.
        /// </summary>
        public static List<DayDataModel> GetDayDatas(ProgramModel program)
        {
            var result = new List<DayDataModel>();

            var endNumber = (program.Id - 1) * 7 + 7;
            for (int i = (program.Id - 1) * 7; i < endNumber; i++)
            {
                var dayData = new DayDataModel()
                {
                    Id = i + 1,
                    Day = (CustomTypes.DayOfWeek.MyDayOfWeek)(i % 7),
                    ProgramModelId = program.Id
                };
                result.Add(dayData);
            }

            return result;
        }

        /// <summary>
        /// Time-temp ids for a day form a block of 6. For example, day Id 8 gives i = 42..47 and
        /// Ids 43..48, so program 2 starts at id 43, matching 42 entries per program. TimeOff is
        /// always 23:50.
        /// </summary>
        public static List<TimeTemperatureEntryModel> GetTimeTemps(DayDataModel dayData)
        {
            var result = new List<TimeTemperatureEntryModel>();

            var endNumber = (dayData.Id - 1) * 6 + 6;
            for (int i = (dayData.Id - 1) * 6; i < endNumber; i++)
            {
                result.Add(new TimeTemperatureEntryModel() { 
                    Id = i + 1, 
                    Temperature = GetTimeTempDefaultTemp(i+1),
                    Time = GetTimeTempTime(i+1),
                    TimeOff = new TimeSpan(23, 50, 0),
                    DayDataModelId = dayData.Id
                });
            }

            return result;
        }

        /// <summary>
        /// Each integer is read as whole hours, so 21 becomes 21:00.
        /// </summary>
        public static List<TimeSpan> GetTimeSpansFromHours(List<int> hours)
        {
            var result = new List<TimeSpan>();
            foreach (var hour in hours)
            {
                result.Add(TimeSpan.FromHours(hour));
            }

            return result;
        }
        /// <summary>
        /// Returns the start time for an entry. For example, id 85 gives (84)/42+1 = 3, which is
        /// the summer program. Any program number above 8 falls through to the default tables.
        /// </summary>
        private static TimeSpan GetTimeTempTime(int timeTempId)
        {
            var programNumber = (timeTempId - 1) / 42 + 1;
            switch (programNumber)
            { // One program has 42 TimeTemps
                case 1: // Program 1 hygienic
                case 2: // Program 2 conservative
                    // Programs 1 and 2 use 23:50 for all six slots on every day.
                    return new TimeSpan(23, 50, 0);
                case 3: // Program 3 summer
                    // The first list gives the six slot times for Monday to Friday, and the second
                    // gives them for Saturday and Sunday.
                    return GetValueFromTimeTemp(timeTempId, GetTimeSpansFromHours(new List<int>() { 5, 6, 12, 16, 18, 21 }), GetTimeSpansFromHours(new List<int>{7, 21, 21, 21, 21, 21}));
                case 4: // Program 4 family (early early rise on weekend)
                    return GetValueFromTimeTemp(timeTempId, GetTimeSpansFromHours(new List<int>() { 6, 7, 15, 18, 22, 22 }), GetTimeSpansFromHours(new List<int> { 7, 18, 22, 22, 22, 22 }));
                case 5: // Program 5 relaxed
                    return GetValueFromTimeTemp(timeTempId, GetTimeSpansFromHours(new List<int>() { 8, 9, 15, 18, 23, 23 }), GetTimeSpansFromHours(new List<int> { 8, 18, 22, 22, 22, 22 }));
                case 6: // Program 6 worker
                    return GetValueFromTimeTemp(timeTempId, GetTimeSpansFromHours(new List<int>() { 7, 9, 15, 18, 22, 22 }), GetTimeSpansFromHours(new List<int> { 7, 18, 22, 22, 22, 22 }));
                case 7: // Program 7 senior
                    return GetValueFromTimeTemp(timeTempId, GetTimeSpansFromHours(new List<int>() { 7, 9, 15, 18, 22, 22 }), GetTimeSpansFromHours(new List<int> { 8, 18, 22, 22, 22, 22 }));
                case 8: // Program 8 student
                    return GetValueFromTimeTemp(timeTempId, GetTimeSpansFromHours(new List<int>() { 6, 8, 14, 17, 22, 22 }), GetTimeSpansFromHours(new List<int> { 7, 17, 22, 22, 22, 22 }));
                default: // Program 9 individual
                    return GetValueFromTimeTemp(timeTempId, GetTimeSpansFromHours(new List<int>() { 8, 21, 21, 21, 21, 21 }), GetTimeSpansFromHours(new List<int> { 8, 21, 21, 21, 21, 21 }));
            }
        }
        /// <summary>
        /// Picks weekday or weekend data by the entry's day within its week. For example, id 115
        /// gives 114/6 = 19, then 19%7 = 5, then +1 = 6, which is Saturday, so it uses
        /// dataOnWeekend at index (114)%6 = 0. Both lists need at least six elements.
        /// </summary>
        public static T GetValueFromTimeTemp<T>(int timeTempId, List<T> dataInDays, List<T> dataOnWeekend)
        {
            var day = (timeTempId - 1) / 6 % 7 + 1;
            var timeTempIndex = GetTimeTempIndex(timeTempId);
            if (day < 6)
            {
                return dataInDays[timeTempIndex];
            }
            else
            {
                return dataOnWeekend[timeTempIndex];
            }
        }
        public static int GetTimeTempIndex(int timeTempId)
        {
            // Gives the slot position 0..5 within a day.
            return (timeTempId - 1) % 6;
        }
        /// <summary>
        /// Uses the same program, day and slot selection as GetTimeTempTime. For example, id 85
        /// (program 3, Monday, slot 0) returns 21.0.
        /// </summary>
        private static double GetTimeTempDefaultTemp(int timeTempId)
        {
            var programNumber = (timeTempId - 1) / 42 + 1;
            switch (programNumber)
            { // One program has 42 TimeTemps
                case 1: // Program 1 hygienic (Everything on 19)
                case 2: // Program 2 conservative (Everything on 19)
                    return 19.0;
                case 3: // Program 3 summer
                    return GetValueFromTimeTemp(timeTempId, new List<double> { 21, 18, 20, 21, 22, 18 }, new List<double> { 21, 18, 18, 18, 18, 18 });
                case 4: // Program 4 family (early rise)
                case 5: // Program 5 relaxed (default rise)
                    // Programs 4 and 5 share these temperature tables even though their time
                    // tables differ.
                    return GetValueFromTimeTemp(timeTempId, new List<double> { 21, 18, 21, 22, 18, 18 }, new List<double> { 21, 22, 18, 18, 18, 18 });
                case 6: // Program 6 worker (open all day)
                    return GetValueFromTimeTemp(timeTempId, new List<double> { 21, 18, 22, 23, 18, 18 }, new List<double> { 21, 23, 18, 18, 18, 18 });
                case 7: // Program 7 senior (higher temp)
                    return GetValueFromTimeTemp(timeTempId, new List<double> { 22, 18, 23, 24, 18, 18 }, new List<double> { 22, 24, 18, 18, 18, 18 });
                case 8: // Program 8 student (very low temp when close)
                    return GetValueFromTimeTemp(timeTempId, new List<double> { 20, 18, 21, 22, 17, 17 }, new List<double> { 21, 23, 19, 19, 19, 19 });
                default: // Program 9 individual
                    return GetValueFromTimeTemp(timeTempId, new List<double> { 21, 18, 18, 18, 18, 18 }, new List<double> { 21, 18, 18, 18, 18, 18 });
            }
        }
    }
}
