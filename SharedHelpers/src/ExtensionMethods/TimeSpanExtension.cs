/*
 * Helpers for formatting a TimeSpan and moving the time of day between DateTime and TimeSpan, all
 * at whole-second precision.
 */
using System;

namespace SharedHelpers.ExtensionMethods
{
    public static class TimeSpanExtension
    {
        /// <summary>
        /// Shows total hours, truncated, then minutes padded to two digits; seconds are dropped. A
        /// span of 26 hours 5 minutes gives "26:05".
        /// </summary>
        public static string MyToString(this TimeSpan time)
        {
            int hours = (int)time.TotalHours;
            string minutes = time.Minutes < 10 ? $"0{time.Minutes}" : time.Minutes.ToString();
            return $"{hours}:{minutes}";
        }

        public static TimeSpan GetTimeSpan(this DateTime dateTime)
        {
            // Milliseconds of the DateTime are dropped.
            return new TimeSpan(dateTime.Hour, dateTime.Minute, dateTime.Second);
        }

        public static DateTime AddTimeSpan(this DateTime dateTime, TimeSpan span)
        {
            // Keeps the date and replaces its time of day with the span's Hours, Minutes and
            // Seconds rather than adding them. The span's days and milliseconds are ignored.
            return new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, span.Hours, span.Minutes, span.Seconds);
        }
    }
}
