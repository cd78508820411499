/*
 * Exercises the archive query types with fixed inputs and checks their results. Raw query options
 * collect comparisons in numbered groups, either directly or through a helper that turns a
 * selection into one condition per item. Find options and search parameters are checked for null
 * selections, for copying and for a BinaryFormatter round trip. Archive date intervals are checked
 * for equality, ordering and overlap. The two static selections below are shared by several tests
 * and are never modified.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using Gardalor.Archiving;
using Gardalor.NewArchive;
using Gardalor.RealTimeFrameProviding;
using Xunit;

namespace SdkTests
{
    public class ArchivingTests
    {
        /// <summary>
        /// One random channel id, so each run uses a different value; the round-trip test compares
        /// it by items after deserialization.
        /// </summary>
        private static readonly SelectedItemsStrict<Guid> Channels = new SelectedItemsStrict<Guid>(new[] { Guid.NewGuid() });
        /// <summary>
        /// Built with a true flag and no items; the comparison tests show that a true flag makes
        /// the helpers add no conditions.
        /// </summary>
        private static readonly SelectedItems<EventCategories> AllCategories = new SelectedItems<EventCategories>(true, new EventCategories[0]);

        [Fact]
        public void QueryOptionsGroupComparisonsByOrder()
        {
            var options = new RawQueryOptions();

            // Becomes group 0; the helper call on the next line adds group 1 with one item per
            // selected string, and the call after it adds nothing because its selection has the
            // true flag, so the count is 2.
            options.AddComparison(1, ArchiveDbDataComparisonTypes.Equal, "a");
            RawQueryOptionsHelper.AddComparison(options, 2, ArchiveDbDataComparisonTypes.Like, new SelectedItems<string>(false, new[] { "b", "c" }));
            RawQueryOptionsHelper.AddComparison(options, 3, ArchiveDbDataComparisonTypes.Equal, new SelectedItems<string>(true, new[] { "d" }));

            Assert.Equal(2, options.ComparisonsCount);
            var group = options.GetComparison(1);
            Assert.Equal(new object[] { "b", "c" }, group.Select(item => item.Data));
            Assert.All(group, item => Assert.Equal("LIKE", item.DbDataComparisonTypesString));
            // Index 5 is past the two groups; an empty result, not an exception, is expected.
            Assert.Empty(options.GetComparison(5));

            options.Offset = 20;
            // Clear must reset Offset to null as well as remove every comparison group.
            options.Clear();
            Assert.Equal(0, options.ComparisonsCount);
            Assert.Null(options.Offset);
            Assert.Empty(options.Comparisons);
        }

        [Fact]
        public void QueryOptionsRefuseListsOfUnequalLength()
        {
            var options = new RawQueryOptions();

            // One column, zero comparison types and one value: the three lists must have equal
            // length.
            Assert.Throws<ArgumentException>(() => options.AddComparison(new List<int> { 1 }, new List<ArchiveDbDataComparisonTypes>(), new List<object> { 1 }));
            // 99 is not a defined comparison type, so no SQL operator string exists for it.
            Assert.Throws<ArgumentException>(() => RawQueryOptionsItem.GetStringByDbDataComparisonTypes((ArchiveDbDataComparisonTypes)99));
        }

        [Fact]
        public void ComparisonParametersAddOneConditionPerSelectedItem()
        {
            var parameters = new ComparisonParameters();

            // Two items with NotEqual give two conditions, both on column 4, with values 7 and 8;
            // the true-flagged call on the next line adds none.
            parameters.AddToComparisonParameters(4, ArchiveDbDataComparisonTypes.NotEqual, new SelectedItems<int>(false, new[] { 7, 8 }));
            parameters.AddToComparisonParameters(5, ArchiveDbDataComparisonTypes.Equal, new SelectedItems<int>(true, new[] { 9 }));
            var options = new RawQueryOptions();
            // Copies the collected conditions into the options as group 0, each with the "<>"
            // operator string.
            RawQueryOptionsHelper.AddComparison(options, parameters);

            Assert.Equal(new[] { 4, 4 }, parameters.ColumnIndexes);
            Assert.Equal(new object[] { 7, 8 }, parameters.ValueIndexes);
            Assert.Equal(new[] { "<>", "<>" }, options.GetComparison(0).Select(item => item.DbDataComparisonTypesString));
        }

        [Fact]
        public void FindOptionsRefuseMissingSelections()
        {
            // The third argument is null here, while the round-trip test passes Channels in that
            // place and succeeds with nulls in the fourth and fifth.
            Assert.Throws<ArgumentNullException>(() => new FindUnifiedLogEventsOptions(Channels, AllCategories, null, null, null,
                new SelectedItems<EventInitiatorTypes>(true, new EventInitiatorTypes[0]), new SelectedItems<Guid>(true, new Guid[0]), true, 0, 10, null, ArchiveTypes.Main));
            // Only the first selection, the channels, is null, which is filled in the successful
            // round-trip call.
            Assert.Throws<ArgumentNullException>(() => new FindSpecialEventsOptions(null, Guid.Empty, AllCategories, null, null, true, 0, 10, null, ArchiveTypes.Main, null));
            Assert.Throws<ArgumentNullException>(() => new SpecialEventsSearchParams(Channels, Guid.Empty, null, null, null, true, 0, 10, null, null));
        }

        [Fact]
        public void FindOptionsWithoutArchiveTypeDeserializeAsMain()
        {
            // ArchiveTypes.Undefined goes in; after deserialization ArchiveType is expected to
            // read Main, while the comment and channels come back unchanged.
            var unified = RoundTrip(new FindUnifiedLogEventsOptions(Channels, AllCategories, Channels, null, null,
                new SelectedItems<EventInitiatorTypes>(true, new EventInitiatorTypes[0]), new SelectedItems<Guid>(true, new Guid[0]), true, 0, 10, "c", ArchiveTypes.Undefined));
            var special = RoundTrip(new FindSpecialEventsOptions(Channels, Guid.Empty, AllCategories, null, null, true, 0, 10, null, ArchiveTypes.Undefined, new RawQueryOptions()));

            Assert.Equal(ArchiveTypes.Main, unified.ArchiveType);
            Assert.Equal("c", unified.Comment);
            Assert.Equal(Channels.Items, unified.SelectedChannels.Items);
            Assert.Equal(ArchiveTypes.Main, special.ArchiveType);
        }

        [Fact]
        public void SearchParamsCopyReplacesOnlyTheBeginTime()
        {
            var finish = new DateTime(2020, 1, 2);
            var search = new UnifiedLogEventsSearchParams(Channels, AllCategories, Channels, new DateTime(2020, 1, 1), finish,
                new SelectedItems<EventInitiatorTypes>(true, new EventInitiatorTypes[0]), new SelectedItems<Guid>(true, new Guid[0]), true, 3, 10, "c");

            // Only StartTime changes; FinishTime and Offset 3 are kept.
            var copy = search.GetParamsCopyWithNewBeginTime(new DateTime(2020, 1, 1, 12, 0, 0));

            Assert.Equal(new DateTime(2020, 1, 1, 12, 0, 0), copy.StartTime);
            Assert.Equal(finish, copy.FinishTime);
            Assert.Equal(3, copy.Offset);
            // Same reference, so the copy shares the selection objects instead of cloning them.
            Assert.Same(search.SelectedChannels, copy.SelectedChannels);
        }

        [Fact]
        public void ArchiveIntervalsCompareByDateAndOverlapWithinADay()
        {
            var channel = Guid.NewGuid();
            var first = new ArchiveDateTimeInterval(new DateTime(2020, 1, 1, 8, 0, 0), new DateTime(2020, 1, 10, 8, 0, 0), channel);
            var sameDays = new ArchiveDateTimeInterval(new DateTime(2020, 1, 1, 9, 0, 0), new DateTime(2020, 1, 10, 9, 0, 0), channel);
            var nextDay = new ArchiveDateTimeInterval(new DateTime(2020, 1, 11), new DateTime(2020, 1, 12), channel);
            var later = new ArchiveDateTimeInterval(new DateTime(2020, 1, 12), new DateTime(2020, 1, 13), channel);

            // The hours differ (8:00 and 9:00), but both intervals cover Jan 1 to Jan 10 on the
            // same channel, so they are equal.
            Assert.True(first.Equals(sameDays));
            // Same times with another channel id are not equal, so the channel is part of
            // equality.
            Assert.False(first.Equals(new ArchiveDateTimeInterval(first.StartArchiveDateTime, first.EndArchiveDateTime, Guid.NewGuid())));
            // Although equal, first sorts before sameDays, so ordering still uses the 8:00 and
            // 9:00 start times.
            Assert.True(first.CompareTo(sameDays) < 0);
            // First ends Jan 10 and nextDay starts Jan 11, which still counts as overlapping;
            // later starts Jan 12 and does not.
            Assert.True(first.IsOverlapping(nextDay));
            Assert.False(first.IsOverlapping(later));
            Assert.False(first.IsOverlapping(null));
        }

        /// <summary>
        /// Serializes into memory and reads the object back; T must be marked serializable for
        /// BinaryFormatter.
        /// </summary>
        private static T RoundTrip<T>(T value)
        {
            var formatter = new BinaryFormatter();
            using (var stream = new MemoryStream())
            {
                formatter.Serialize(stream, value);
                // Rewinds the stream, because after writing the position is at the end and
                // deserializing would read nothing.
                stream.Position = 0;
                return (T)formatter.Deserialize(stream);
            }
        }
    }
}
