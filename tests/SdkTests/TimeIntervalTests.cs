/*
 * Tests TimeInterval set operations (except, intersect, unite) and its time-of-day forms, using
 * intervals built from hour offsets on one fixed day.
 */
using System;
using System.Linq;
using Gardalor.Action_;
using Xunit;

namespace SdkTests
{
    public class TimeIntervalTests
    {
        private static readonly DateTime Day = new DateTime(2020, 5, 1);

        private static TimeInterval Hours(double from, double to)
        {
            return new TimeInterval(Day.AddHours(from), Day.AddHours(to));
        }

        [Fact]
        public void ExceptCutsEveryPieceAnExcludedIntervalOverlaps()
        {
            // 1–8 h covers 2–3 h, so 0–10 h minus both leaves [0 h, 1 h − 1 tick] and [8 h + 1
            // tick, 10 h]; excluded bounds are removed inclusively, so each piece stops one tick
            // short of them.
            var result = Hours(0, 10).Except(new[] { Hours(2, 3), Hours(1, 8) });

            Assert.Equal(new[] { Hours(0, 1).TimeFrom, Hours(8, 8).TimeFrom.AddTicks(1) }, result.Select(i => i.TimeFrom));
            Assert.Equal(new[] { Hours(1, 1).TimeFrom.AddTicks(-1), Hours(10, 10).TimeFrom }, result.Select(i => i.TimeTo));
        }

        [Fact]
        public void ExceptOfOneIntervalLeavesTheUncoveredEnds()
        {
            Assert.Equal(new[] { new TimeInterval(Day.AddHours(1), Day.AddHours(2).AddTicks(-1)), new TimeInterval(Day.AddHours(3).AddTicks(1), Day.AddHours(4)) },
                Hours(1, 4).Except(Hours(2, 3)));
            // A fully covered interval leaves nothing; a disjoint one comes back unchanged.
            Assert.Empty(Hours(2, 3).Except(Hours(1, 4)));
            Assert.Equal(new[] { Hours(1, 2) }, Hours(1, 2).Except(Hours(3, 4)));
        }

        [Fact]
        public void IntersectionCountsTouchingEndsAndContainment()
        {
            // Sharing only the end point 12 h counts as intersecting.
            Assert.True(Hours(10, 12).IsIntersected(Hours(12, 13)));
            Assert.True(Hours(10, 13).IsIntersected(Hours(11, 12)));
            Assert.True(Hours(11, 12).IsIntersected(Hours(10, 13)));
            Assert.False(Hours(10, 11).IsIntersected(Hours(12, 13)));
        }

        [Fact]
        public void UniteJoinsOnlyIntervalsWithinOneTick()
        {
            // Starts one tick after 2 h, so the two intervals unite into 1–3 h; a two-tick gap
            // leaves the first interval as it was.
            var touching = new TimeInterval(Day.AddHours(2).AddTicks(1), Day.AddHours(3));

            Assert.Equal(Hours(1, 3), Hours(1, 2).Unite(touching));
            Assert.Equal(Hours(1, 2), Hours(1, 2).Unite(new TimeInterval(Day.AddHours(2).AddTicks(2), Day.AddHours(3))));
            // Each interval touches the next, so the chain 2–3 h and 3–4 h extends 1–2 h to 1–4 h.
            Assert.Equal(Hours(1, 4), Hours(1, 2).Unite(new[] { Hours(2, 3), Hours(3, 4) }));
        }

        [Fact]
        public void NormalizedIntervalEndsAtMidnightOfTheNextDay()
        {
            // The date moves to DateTime.MinValue, and an end at midnight becomes the next day,
            // MinValue + 1 day, not MinValue.
            var normalized = Hours(22, 24).GetNormalizedInterval();

            Assert.Equal(DateTime.MinValue.AddHours(22), normalized.TimeFrom);
            Assert.Equal(DateTime.MinValue.AddDays(1), normalized.TimeTo);
            // Only the time of day is compared: 23:30 on another date lies inside 22:00 to 24:00.
            Assert.True(normalized.IsIncludeTimeOfDay(new DateTime(2021, 1, 1, 23, 30, 0)));
        }

        [Fact]
        public void IntersectedPeriodIsPlacedOnThisIntervalsDate()
        {
            var daily = new TimeInterval(DateTime.MinValue.AddHours(9), DateTime.MinValue.AddHours(18));

            // The daily 9–18 h window is cut against the interval and placed on its date: 8–12 h
            // gives 9–12 h and 10–20 h gives 10–18 h; with no overlap the result is a zero-length
            // interval at midnight of that date.
            Assert.Equal(Hours(9, 12), Hours(8, 12).GetIntersectedPeriod(daily));
            Assert.Equal(Hours(10, 18), Hours(10, 20).GetIntersectedPeriod(daily));
            Assert.Equal(Hours(0, 0), Hours(19, 20).GetIntersectedPeriod(daily));
        }
    }
}
