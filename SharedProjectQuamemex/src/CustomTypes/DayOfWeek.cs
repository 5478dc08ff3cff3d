/*
 * Provides a Monday-first weekday enum and converts to it from System.DayOfWeek, which starts at
 * Sunday. Extension methods return localized short and full day names from SharedStrings.
 * CurrentDay and GetAllNames build on these helpers.
 */
using System;
using SharedProjectQuamemex.LocalizationManager;

namespace SharedProjectQuamemex.CustomTypes
{
    public static class DayOfWeek
    {
        /// <summary>
        /// The values run from Monday = 0 to Sunday = 6. Code elsewhere casts integers to this enum
        /// (for example i % 7), so reordering the members changes what those numbers mean.
        /// </summary>
        public enum MyDayOfWeek
        {
            Monday,
            Tuesday,
            Wednesday,
            Thursday,
            Friday,
            Saturday,
            Sunday
        }

        public static MyDayOfWeek FromDayOfWeek(System.DayOfWeek day)
        {
            // Shifts the Sunday-first numbering to Monday-first. For example, Sunday (0) gives
            // (0+6)%7 = 6, which is Sunday; Monday (1) gives 7%7 = 0; Saturday (6) gives 12%7 = 5.
            return (MyDayOfWeek)(((int)day + 6) % 7); // Cast casts 0 to MyDayOfWeek.Monday ecc..
        }

        public static string GetShortcut(this MyDayOfWeek day)
        {
            switch (day)
            {
                case MyDayOfWeek.Monday:
                    return SharedStrings.MondayShortcut;
                case MyDayOfWeek.Tuesday:
                    return SharedStrings.TuesdayShortcut;
                case MyDayOfWeek.Wednesday:
                    return SharedStrings.WednesdayShortcut;
                case MyDayOfWeek.Thursday:
                    return SharedStrings.ThursdayShortcut;
                case MyDayOfWeek.Friday:
                    return SharedStrings.FridayShortcut;
                case MyDayOfWeek.Saturday:
                    return SharedStrings.SaturdayShortcut;
                case MyDayOfWeek.Sunday:
                    return SharedStrings.SundayShortcut;
                default:
                    // This branch is reached only for values outside the seven members, such as an
                    // integer 7 cast to the enum.
                    return "";
            }
        }

        /// <summary>
        /// It is recomputed on each access from the device's local date.
        /// </summary>
        public static MyDayOfWeek CurrentDay => FromDayOfWeek(DateTime.Now.DayOfWeek);

        public static string GetName(this MyDayOfWeek day)
        {
            switch (day)
            {
                case MyDayOfWeek.Monday:
                    return SharedStrings.MondayText;
                case MyDayOfWeek.Tuesday:
                    return SharedStrings.TuesdayText;
                case MyDayOfWeek.Wednesday:
                    return SharedStrings.WednesdayText;
                case MyDayOfWeek.Thursday:
                    return SharedStrings.ThursdayText;
                case MyDayOfWeek.Friday:
                    return SharedStrings.FridayText;
                case MyDayOfWeek.Saturday:
                    return SharedStrings.SaturdayText;
                case MyDayOfWeek.Sunday:
                    return SharedStrings.SundayText;
                default:
                    return "";
            }
        }

        public static string[] GetAllNames()
        {
            // The size is fixed at the current member count. Enum.GetValues yields the members in
            // ascending value order, so index 0 is Monday.
            var result = new string[7];
            var i = 0;
            foreach (var item in Enum.GetValues(typeof(MyDayOfWeek)))
            {
                result[i++] = ((MyDayOfWeek)item).GetName();
            }
            return result;
        }
    }
}
