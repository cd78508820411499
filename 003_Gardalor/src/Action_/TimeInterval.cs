/*
 * Closed time range with both ends included, plus set operations on such ranges: overlap tests,
 * clipping to a time-of-day window, union and subtraction. Several helpers map a range onto the
 * single day that starts at DateTime.MinValue, so daily windows can be compared whatever their
 * date. Unite and Except return results without changing this instance's bounds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor.Util;
using JetBrains.Annotations;

namespace Gardalor.Action_
{
    [Serializable]
    [GardalorSerializable]
    public class TimeInterval
    {
        [NotNull]
        private DateTime _timeFrom;

        [NotNull]
        private DateTime _timeTo;

        public TimeInterval([NotNull] DateTime timeFrom, [NotNull] DateTime timeTo)
        {
            TimeFrom = timeFrom;
            TimeTo = timeTo;
        }

        [NotNull]
        public DateTime TimeFrom
        {
            get { return _timeFrom; }
            set { _timeFrom = value; }
        }

        [NotNull]
        public DateTime TimeTo
        {
            get { return _timeTo; }
            set { _timeTo = value; }
        }

        /// <summary>
        /// Because ends are inclusive, ranges that touch at one instant count as intersecting. The
        /// four checks are, in order: this ends inside other, other ends inside this, other
        /// contains this, and this contains other. Example: 10:00–12:00 and 12:00–14:00 pass the
        /// first check, since 12:00 lies within 12:00–14:00.
        /// </summary>
        public bool IsIntersected([NotNull] TimeInterval other)
        {
            if (TimeTo >= other.TimeFrom && TimeTo <= other.TimeTo)
            {
                return true;
            }

            if (other.TimeTo >= TimeFrom && other.TimeTo <= TimeTo)
            {
                return true;
            }

            if (other.TimeFrom <= TimeFrom && other.TimeTo >= TimeTo)
            {
                return true;
            }

            if (TimeFrom <= other.TimeFrom && TimeTo >= other.TimeTo)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Only the time of day of the argument is used, so the result fits ranges already placed
        /// on the DateTime.MinValue day, such as those from GetNormalizedInterval.
        /// </summary>
        public bool IsIncludeTimeOfDay([NotNull] DateTime time)
        {
            var normalizedTime = DateTime.MinValue.Add(time.TimeOfDay);

            return TimeFrom <= normalizedTime && TimeTo >= normalizedTime;
        }

        public bool IsInclude([NotNull] DateTime time)
        {
            return TimeFrom <= time && TimeTo >= time;
        }

        public bool IsInclude(TimeInterval timeInterval)
        {
            return TimeFrom <= timeInterval.TimeFrom && TimeTo >= timeInterval.TimeTo;
        }

		/// <summary>
		/// Clips this range to a window given on the DateTime.MinValue day and returns the result
		/// on TimeFrom's date. With no overlap, it returns an empty range at midnight of that date.
		/// Example: this range is 02:00–20:00 and the window is 08:00–18:00, so the result runs
		/// from 08:00 to 18:00 on the same date.
		/// </summary>
		[NotNull]
		public TimeInterval GetIntersectedPeriod([NotNull] TimeInterval timeInterval)
        {
			var normalizedPeriod = new TimeInterval(GetStartTimeCastedToOneDay(), GetEndTimeCastedToOneDay());

			if (!normalizedPeriod.IsIntersected(timeInterval))
			{
				return new TimeInterval(TimeFrom.Date, TimeFrom.Date);
			}

			// The window's ticks count from DateTime.MinValue, so they work as an offset added to
			// TimeFrom's date. Keeping TimeFrom unchanged preserves both its date and its time.
			var startTime = normalizedPeriod.TimeFrom >= timeInterval.TimeFrom
				? TimeFrom
				: TimeFrom.Date.AddTicks(timeInterval.TimeFrom.Ticks);

			var endTime = normalizedPeriod.TimeTo <= timeInterval.TimeTo
				? TimeTo
				: TimeFrom.Date.AddTicks(timeInterval.TimeTo.Ticks);

			return new TimeInterval(startTime, endTime);
        }

        /// <summary>
        ///     Normalize period to keep dates as a date of 0000-01-01.
        /// </summary>
        /// <returns></returns>
        public TimeInterval GetNormalizedInterval()
        {
            return new TimeInterval(GetStartTimeCastedToOneDay(), GetEndTimeCastedToOneDay());
        }

        /// <summary>
        ///     Unite this interval and other. If period havn't any intersections - just return current interval.
        /// </summary>
        /// <param name="other">Interval for unite with</param>
        /// <returns>An united interval</returns>
        public TimeInterval Unite([NotNull] TimeInterval other)
        {
            // Merges only when the ranges overlap or are at most one tick apart on both sides,
            // which rejoins the pieces that Except splits off. Example: 10:00–12:00 and 12:00 plus
            // one tick to 13:00 give 10:00–13:00. Because the result is built from raw ticks, its
            // DateTimeKind is Unspecified.
            var isOtherCloserThanSecond = (TimeFrom - other.TimeTo).Ticks <= 1;
            var isThisCloserThanSecond = (other.TimeFrom - TimeTo).Ticks <= 1;
            if (!isOtherCloserThanSecond || !isThisCloserThanSecond)
            {
                return GetCopy();
            }
            var minTime = new DateTime(Math.Min(TimeFrom.Ticks, other.TimeFrom.Ticks));
            var maxTime = new DateTime(Math.Max(TimeTo.Ticks, other.TimeTo.Ticks));

            return new TimeInterval(minTime, maxTime);
        }

        /// <summary>
        /// Folds others into the result in their given order, and a range skipped earlier is never
        /// tried again. So order matters: 1–2 with [5–6, 2–5] gives 1–5, and 5–6 is lost. An empty
        /// sequence returns this same instance.
        /// </summary>
        public TimeInterval Unite(IEnumerable<TimeInterval> others)
        {
            return others
                .Aggregate(
					this,
					(current, other) => current.Unite(other));
        }

        /// <summary>
        /// Exclude <paramref name="other"/> from current interval.
        /// </summary>
        /// <param name="other">An interval to exclude.</param>
        /// <returns>List of safe delete intervals.</returns>
        [NotNull]
        public ICollection<TimeInterval> Except(TimeInterval other)
        {
            // A range fully covered by other gives an empty list, and a range with no overlap
            // gives a single copy. Otherwise each remaining piece stops one tick short of other's
            // bounds, because ends are inclusive. Example: 10:00–14:00 minus 11:00–12:00 gives two
            // pieces, 10:00 to one tick before 11:00, and one tick after 12:00 to 14:00.
            var result = new List<TimeInterval>();

            if (other.IsInclude(this))
            {
                return result;
            }

            if (!IsIntersected(other))
            {
                result.Add(GetCopy());
                return result;
            }

            if (TimeFrom < other.TimeFrom)
            {
                var left = new TimeInterval(TimeFrom, other.TimeFrom.AddTicks(-1));
                result.Add(left);
            }

            if (other.TimeTo < TimeTo)
            {
                var right = new TimeInterval(other.TimeTo.AddTicks(1), TimeTo);
                result.Add(right);
            }

            return result;
        }

        /// <summary>
        /// Removes each intersecting interval from every current piece it overlaps.
        /// </summary>
        [NotNull]
        public ICollection<TimeInterval> Except([NotNull] IEnumerable<TimeInterval> others)
        {
            // Keeps a working list of pieces, and each range that touches the original replaces
            // every piece it overlaps with what remains of that piece. ToList takes a snapshot of
            // the matches so the list can be changed inside the loop.
            var current = new List<TimeInterval> { this };
            foreach (var other in others.Where(IsIntersected))
            {
                foreach (var currentInterval in current.Where(interval => interval.IsIntersected(other)).ToList())
                {
                    current.AddRange(currentInterval.Except(other));
                    current.Remove(currentInterval);
                }
            }

            return current;
        }

        [NotNull]
        public TimeInterval GetCopy()
        {
            return new TimeInterval(TimeFrom, TimeTo);
        }

        /// <summary>
        /// DateTime equality compares ticks only, so two ranges with equal ticks but different
        /// kinds are equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            var timeInterval = obj as TimeInterval;
            if (timeInterval == null)
            {
                return false;
            }

            return TimeFrom == timeInterval.TimeFrom && TimeTo == timeInterval.TimeTo;
        }

		[NotNull]
		private DateTime GetStartTimeCastedToOneDay()
		{
			var normalTime = DateTime.MinValue;

			return normalTime.AddTicks(TimeFrom.TimeOfDay.Ticks);
		}

		[NotNull]
		private DateTime GetEndTimeCastedToOneDay()
		{
			// An end at midnight maps to the start of the next day rather than to
			// DateTime.MinValue, so a range ending at 00:00 covers the rest of its day. Example:
			// 22:00–00:00 becomes MinValue plus 22 hours to MinValue plus 24 hours.
			var normalizedTo = DateTime.MinValue.AddTicks(TimeTo.TimeOfDay.Ticks);
			if (normalizedTo == DateTime.MinValue)
			{
				normalizedTo = DateTime.MinValue.AddDays(1);
			}

			return normalizedTo;
		}
    }
}
