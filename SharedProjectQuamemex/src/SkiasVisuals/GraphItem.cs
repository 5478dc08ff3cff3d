using System;
using System.Collections.Generic;
using SharedProjectQuamemex.QuamemexModels;
using SkiaSharp;

namespace SharedProjectQuamemex.SkiasVisuals
{
    /// <summary>
    /// One point of XYTimeGraph: a time and temperature and its position in pixels. Entries at the
    /// same time are stacked into one item; Multipoint is the number of entries stacked on top of
    /// the first one (0 for a single point).
    /// In horizontal orientation time runs along X and temperature along Y (higher is up); in
    /// vertical orientation time runs down along Y and temperature along X.
    /// </summary>
    public class GraphItem
    {
        readonly double _max;
        readonly double _min;
        readonly float _graphHeightPx;
        readonly float _graphWidthPx;
        readonly double _tempStep;
        readonly TimeSpan _timeStep;
        readonly float _graphStartXPx;
        readonly float _graphStartYPx;
        readonly GraphOrientation _orientation;
        readonly TimeSpan _maxTime;
        SKPoint _point;

        public GraphItem(double temp, TimeSpan time, double max, double min, float graphHeightPx, float graphWidthPx,
            double tempStep, TimeSpan timeStep, float graphStartXPx, float graphStartYPx, GraphOrientation orientation,
            int index, bool isTuv, TimeSpan maxTime)
        {
            _max = max;
            _min = min;
            _graphHeightPx = graphHeightPx;
            _graphWidthPx = graphWidthPx;
            _tempStep = tempStep;
            _timeStep = timeStep;
            _graphStartXPx = graphStartXPx;
            _graphStartYPx = graphStartYPx;
            _orientation = orientation;
            _maxTime = maxTime;
            // In a TUV program every second point only switches back off, so its temperature
            // cannot be chosen.
            IsSelectable = !isTuv || index % 2 == 0;
            Temp = temp;
            Time = time;
            _point = GetPoint(temp, time);
        }

        /// <summary>
        /// Copy, used when a stacked point is split while dragging.
        /// </summary>
        public GraphItem(GraphItem item)
        {
            _max = item._max;
            _min = item._min;
            _graphHeightPx = item._graphHeightPx;
            _graphWidthPx = item._graphWidthPx;
            _tempStep = item._tempStep;
            _timeStep = item._timeStep;
            _graphStartXPx = item._graphStartXPx;
            _graphStartYPx = item._graphStartYPx;
            _orientation = item._orientation;
            _maxTime = item._maxTime;
            _point = item._point;
            IsSelectable = item.IsSelectable;
            Temp = item.Temp;
            Time = item.Time;
        }

        public double Temp { get; private set; }

        public TimeSpan Time { get; private set; }

        public int Multipoint { get; set; }

        public bool IsSelectable { get; }

        /// <summary>
        /// Set when a new position changed Temp or Time, so the graph knows it must repaint.
        /// </summary>
        public bool ShouldInvalidate { get; set; }

        /// <summary>
        /// Position in pixels. Setting it (while dragging) keeps the exact position and works out
        /// Temp and Time from it, rounded to the steps and kept within the ranges.
        /// </summary>
        public SKPoint Point
        {
            get => _point;
            set
            {
                _point = value;
                var temp = GetTempFromPoint(value);
                var time = GetTimeFromPoint(value);
                if (temp != Temp || time != Time)
                {
                    Temp = temp;
                    Time = time;
                    ShouldInvalidate = true;
                }
            }
        }

        double TempRatio(double temp) => _max > _min ? (temp - _min) / (_max - _min) : 0;

        double TimeRatio(TimeSpan time) => _maxTime.Ticks > 0 ? (double)time.Ticks / _maxTime.Ticks : 0;

        SKPoint GetPoint(double temp, TimeSpan time)
        {
            if (_orientation == GraphOrientation.Horizontal)
            {
                return new SKPoint((float)(_graphStartXPx + TimeRatio(time) * _graphWidthPx),
                    (float)(_graphStartYPx + (1 - TempRatio(temp)) * _graphHeightPx));
            }

            return new SKPoint((float)(_graphStartXPx + TempRatio(temp) * _graphWidthPx),
                (float)(_graphStartYPx + TimeRatio(time) * _graphHeightPx));
        }

        double GetTempFromPoint(SKPoint point)
        {
            double ratio = _orientation == GraphOrientation.Horizontal
                ? 1 - (point.Y - _graphStartYPx) / _graphHeightPx
                : (point.X - _graphStartXPx) / _graphWidthPx;
            var temp = _min + ratio * (_max - _min);
            if (_tempStep > 0)
            {
                temp = Math.Round(temp / _tempStep) * _tempStep;
            }

            return Math.Min(_max, Math.Max(_min, temp));
        }

        TimeSpan GetTimeFromPoint(SKPoint point)
        {
            double ratio = _orientation == GraphOrientation.Horizontal
                ? (point.X - _graphStartXPx) / _graphWidthPx
                : (point.Y - _graphStartYPx) / _graphHeightPx;
            var ticks = (long)(ratio * _maxTime.Ticks);
            if (_timeStep.Ticks > 0)
            {
                ticks = (long)Math.Round((double)ticks / _timeStep.Ticks) * _timeStep.Ticks;
            }

            return new TimeSpan(Math.Min(_maxTime.Ticks, Math.Max(0, ticks)));
        }

        /// <summary>
        /// Items of a day in order. In time mode each entry gives two points (its on and its off
        /// time). Consecutive points at the same time become one item whose Multipoint counts the
        /// extra points; such an item takes the temperature of the last of them, which is the one
        /// in force after that time.
        /// </summary>
        public static List<GraphItem> GetItems(List<TimeTemperatureEntryModel> entries, double max, double min,
            float graphWidthPx, float graphHeightPx, double tempStep, TimeSpan timeStep, float graphStartXPx,
            float graphStartYPx, GraphOrientation orientation, bool isTimeMode, bool isTuv, TimeSpan maxTime)
        {
            var points = new List<Tuple<double, TimeSpan>>();
            foreach (var entry in entries)
            {
                points.Add(Tuple.Create(entry.Temperature, entry.Time));
                if (isTimeMode)
                {
                    points.Add(Tuple.Create(entry.Temperature, entry.TimeOff));
                }
            }

            var result = new List<GraphItem>();
            for (int i = 0; i < points.Count; i++)
            {
                var first = i;
                while (i + 1 < points.Count && points[i + 1].Item2 == points[first].Item2)
                {
                    i++;
                }

                result.Add(new GraphItem(points[i].Item1, points[first].Item2, max, min, graphHeightPx, graphWidthPx,
                    tempStep, timeStep, graphStartXPx, graphStartYPx, orientation, first, isTuv, maxTime)
                {
                    Multipoint = i - first
                });
            }

            return result;
        }
    }
}
