/*
 * Represents one timed temperature point of a day, tied to its day by DayDataModelId, with a start
 * Time and an end TimeOff. The two setters keep Time no later than TimeOff, and each raises a
 * change for its formatted text.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using Newtonsoft.Json;
using SQLite;

namespace SharedProjectQuamemex.QuamemexModels
{
    public class TimeTemperatureEntryModel : ModelBase, IEquatable<TimeTemperatureEntryModel>
    {
        private double _temperature;
        private TimeSpan _time;
        private TimeSpan _timeOff;

        [PrimaryKeyAttribute]
        public override int Id { get; set; }

        public int DayDataModelId { get; set; }

        public double Temperature
        {
            get => _temperature;
            set => Set(ref _temperature, value);
        }

        [NotMapped]
        [JsonIgnore]
        public string TimeFormated
        {
            // TotalHours is floored rather than using Hours, so a span of one full day shows as
            // 24:00 instead of wrapping to 00:00.
            get => $"{Math.Floor(Time.TotalHours):00}:{Time.Minutes:00}";
        }

        [NotMapped]
        [JsonIgnore]
        public string TimeOffFormated
        {
            get => $"{Math.Floor(TimeOff.TotalHours):00}:{TimeOff.Minutes:00}";
        }

        public TimeSpan Time
        {
            get => _time;
            set
            {
                Set(ref _time, value);
                // Example: with TimeOff at 08:00, setting Time to 09:00 also moves TimeOff to
                // 09:00.
                if (value > TimeOff)
                {
                    TimeOff = value;
                }
                RaisePropertyChanged(nameof(TimeFormated));
            }
        }

        public TimeSpan TimeOff
        {
            get => _timeOff;
            set
            {
                Set(ref _timeOff, value);
                // Example: with Time at 09:00, setting TimeOff to 07:00 also pulls Time back to
                // 07:00.
                if (value < Time)
                {
                    Time = value;
                }
                RaisePropertyChanged(nameof(TimeOffFormated));
            }
        }


        public override string ToString()
        {
            return $"temp {Temperature} time {Time} id {Id} dayDataId: {DayDataModelId}";
        }

        public void CopyTo(TimeTemperatureEntryModel timeTemperatureEntryModel)
        {
            timeTemperatureEntryModel.Temperature = this.Temperature;
            // Time is copied before TimeOff; this may drag the target's TimeOff up for a moment,
            // but the next line sets it to the source value, so the result matches the source.
            timeTemperatureEntryModel.Time = this.Time;
            timeTemperatureEntryModel.TimeOff = this.TimeOff;
        }

        public bool Equals(TimeTemperatureEntryModel obj)
        {
            if (this == obj)
                return true;

            var item = obj as TimeTemperatureEntryModel;
            return item != null && Id == item.Id;
        }
    }
}
