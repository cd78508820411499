/*
 * Defines search requests for the unified log and for special events in two forms: serializable
 * option classes that also carry an archive type, and plain parameter classes without it. Both
 * forms reject null channel and category selections, and the unified-log forms also reject null
 * initiator and event-type selections. The parameter classes can be copied with only the start
 * time replaced. Result classes return the found events with a minimum archive time, and
 * RawQueryOptionsHelper turns item selections into RawQueryOptions filter groups.
 */
using System;
using System.Runtime.Serialization;
using System.Linq;

using Gardalor.NewArchive;
using Gardalor.RealTimeFrameProviding;

namespace Gardalor.Archiving
{
	/// <summary>
	/// Serializable unified-log search request; every field is marked OptionalField, so a payload
	/// that lacks one still deserializes and that field keeps its type's default value.
	/// </summary>
	[Serializable, GardalorSerializable]
	public class FindUnifiedLogEventsOptions
	{
		[field: OptionalField] private readonly SelectedItemsStrict<Guid> _selectedChannels;
		[field: OptionalField] private readonly SelectedItems<EventCategories> _selectedCategories;
		[field: OptionalField] private readonly DateTime? _startTime;
		[field: OptionalField] private readonly DateTime? _finishTime;
		[field: OptionalField] private readonly SelectedItems<EventInitiatorTypes> _selectedInitiatorTypes;
		[field: OptionalField] private readonly SelectedItems<Guid> _selectedInitiators;
		[field: OptionalField] private readonly SelectedItemsStrict<Guid> _selectedEventTypes;
		[field: OptionalField] private readonly bool _isSearchFromBegin;
		[field: OptionalField] private readonly int _offset;
		[field: OptionalField] private readonly int _limit;
		[field: OptionalField] private readonly string _comment;
		/// <summary>
		/// Not readonly because OnDeserializedMethod may replace its value after deserialization;
		/// _archiveType in FindSpecialEventsOptions is writable for the same reason.
		/// </summary>
		[field: OptionalField] private ArchiveTypes _archiveType;
		[field: OptionalField] private ComparisonType _typeAndCategoryComparisonType;

		public SelectedItemsStrict<Guid> SelectedChannels { get { return _selectedChannels; } }
		public SelectedItems<EventCategories> SelectedCategories { get { return _selectedCategories; } }
		public DateTime? StartTime { get { return _startTime; } }
		public DateTime? FinishTime { get { return _finishTime; } }
		public SelectedItems<EventInitiatorTypes> SelectedInitiatorTypes { get { return _selectedInitiatorTypes; } }
		public SelectedItems<Guid> SelectedInitiators { get { return _selectedInitiators; } }
		public SelectedItemsStrict<Guid> SelectedEventTypes { get { return _selectedEventTypes; } }
		public bool IsSearchFromBegin { get { return _isSearchFromBegin; } }
		public int Offset { get { return _offset; } }
		public int Limit { get { return _limit; } }
		public string Comment { get { return _comment; } }
		public ArchiveTypes ArchiveType { get { return _archiveType; } }
		public ComparisonType TypeAndCategoryComparisonType { get { return _typeAndCategoryComparisonType; } }

		/// <summary>
		/// Throws ArgumentNullException for any of the five null selection sets; the times,
		/// comment, offset and limit are stored without checks, and the type/category comparison
		/// defaults to And.
		/// </summary>
		public FindUnifiedLogEventsOptions(SelectedItemsStrict<Guid> selectedChannels, SelectedItems<EventCategories> selectedCategories,
			SelectedItemsStrict<Guid> selectedEventTypes, DateTime? startTime, DateTime? finishTime, SelectedItems<EventInitiatorTypes> selectedInitiatorTypes,
			SelectedItems<Guid> selectedInitiators, bool isSearchFromBegin, int offset, int limit, string comment, ArchiveTypes archiveType,
			ComparisonType typeAndCategoryComparisonType = ComparisonType.And)
		{
			if (selectedChannels == null)
			{
				throw new ArgumentNullException("selectedChannels");
			}

			if (selectedCategories == null)
			{
				throw new ArgumentNullException("selectedCategories");
			}

			if (selectedInitiatorTypes == null)
			{
				throw new ArgumentNullException("selectedInitiatorTypes");
			}

			if (selectedInitiators == null)
			{
				throw new ArgumentNullException("selectedInitiators");
			}

			if (selectedEventTypes == null)
			{
				throw new ArgumentNullException("selectedEventTypes");
			}

			_startTime = startTime;
			_finishTime = finishTime;
			_selectedChannels = selectedChannels;
			_comment = comment;
			_selectedCategories = selectedCategories;
			_selectedInitiatorTypes = selectedInitiatorTypes;
			_selectedInitiators = selectedInitiators;
			_selectedEventTypes = selectedEventTypes;
			_isSearchFromBegin = isSearchFromBegin;
			_offset = offset;
			_limit = limit;
			_archiveType = archiveType;
			_typeAndCategoryComparisonType = typeAndCategoryComparisonType;
		}

		/// <summary>
		/// Runs after deserialization and swaps an Undefined archive type for Main, so readers of
		/// ArchiveType get Main instead of Undefined.
		/// </summary>
		[OnDeserialized()]
		private void OnDeserializedMethod(StreamingContext context)
		{
			if (_archiveType == ArchiveTypes.Undefined)
            {
                _archiveType = ArchiveTypes.Main;
            }
		}
	}

	/// <summary>
	/// Serializable special-events search request; unlike the unified-log request, only channels
	/// and categories are required, while the event type id set and the raw query options may be
	/// null.
	/// </summary>
	[Serializable, GardalorSerializable]
	public class FindSpecialEventsOptions
	{
		[field: OptionalField] private readonly SelectedItemsStrict<Guid> _selectedChannels;
		[field: OptionalField] private readonly Guid _selectedEventTypeId;
		[field: OptionalField] private readonly SelectedItems<EventCategories> _selectedCategories;
		[field: OptionalField] private readonly DateTime? _startTime;
		[field: OptionalField] private readonly DateTime? _finishTime;
		[field: OptionalField] private readonly bool _isSearchFromBegin;
		[field: OptionalField] private readonly int _offset;
		[field: OptionalField] private readonly int _limit;
		[field: OptionalField] private readonly string _comment;
		[field: OptionalField] private ArchiveTypes _archiveType;
		[field: OptionalField] private readonly RawQueryOptions _queryOptions;
		[field: OptionalField] private readonly SelectedItemsStrict<Guid> _selectedEventTypeIds;
		[field: OptionalField] private readonly bool _needOptionalFields;

		public SelectedItemsStrict<Guid> SelectedChannels { get { return _selectedChannels; } }
		public Guid SelectedEventTypeId { get { return _selectedEventTypeId; } }
		public SelectedItems<EventCategories> SelectedCategories { get { return _selectedCategories; } }
		public DateTime? StartTime { get { return _startTime; } }
		public DateTime? FinishTime { get { return _finishTime; } }
		public bool IsSearchFromBegin { get { return _isSearchFromBegin; } }
		public int Offset { get { return _offset; } }
		public int Limit { get { return _limit; } }
		public string Comment { get { return _comment; } }
		public ArchiveTypes ArchiveType { get { return _archiveType; } }
		public RawQueryOptions QueryOptions { get { return _queryOptions; } }
		public SelectedItemsStrict<Guid> SelectedEventTypeIds { get { return _selectedEventTypeIds; } }
		public bool NeedOptionalFields { get { return _needOptionalFields; } }

		/// <summary>
		/// needOptionalFields defaults to true and selectedEventTypeIds to null; only the two
		/// selection sets are null-checked, so a null queryOptions is stored as is.
		/// </summary>
		public FindSpecialEventsOptions(SelectedItemsStrict<Guid> selectedChannels, Guid selectedEventTypeId, SelectedItems<EventCategories> selectedCategories,
			DateTime? startTime, DateTime? finishTime, bool isSearchFromBegin, int offset, int limit, string comment, ArchiveTypes archiveType, RawQueryOptions queryOptions, bool needOptionalFields = true, 
			SelectedItemsStrict<Guid> selectedEventTypeIds = null)
		{
			if (selectedChannels == null)
			{
				throw new ArgumentNullException("selectedChannels");
			}

			if (selectedCategories == null)
			{
				throw new ArgumentNullException("selectedCategories");
			}

			_selectedChannels = selectedChannels;
			_selectedEventTypeId = selectedEventTypeId;
			_startTime = startTime;
			_finishTime = finishTime;
			_comment = comment;
			_selectedCategories = selectedCategories;
			_isSearchFromBegin = isSearchFromBegin;
			_offset = offset;
			_limit = limit;
			_archiveType = archiveType;
			_queryOptions = queryOptions;
			_selectedEventTypeIds = selectedEventTypeIds;
			_needOptionalFields = needOptionalFields;
		}

		/// <summary>
		/// Same Undefined-to-Main replacement as in the unified-log request.
		/// </summary>
		[OnDeserialized()]
		private void OnDeserializedMethod(StreamingContext context)
		{
			if (_archiveType == ArchiveTypes.Undefined)
			{
				_archiveType = ArchiveTypes.Main;
			}
		}
	}

	/// <summary>
	/// Non-serializable counterpart of FindSpecialEventsOptions without the archive type; its
	/// public readonly fields are set once in the constructor.
	/// </summary>
	public class SpecialEventsSearchParams
	{
		public readonly SelectedItemsStrict<Guid> SelectedChannels;
		public readonly Guid SelectedEventTypeId;
		public readonly SelectedItems<EventCategories> SelectedCategories;
		public readonly DateTime? StartTime;
		public readonly DateTime? FinishTime;
		public readonly bool IsSearchFromBegin;
		public readonly int Offset;
		public readonly int Limit;
		public readonly string Comment;
		public readonly RawQueryOptions QueryOptions;
		public readonly SelectedItemsStrict<Guid> SelectedEventTypeIds;
		public readonly bool NeedOptionalFields;

		public SpecialEventsSearchParams(SelectedItemsStrict<Guid> selectedChannels, Guid selectedEventTypeId, SelectedItems<EventCategories> selectedCategories,
            DateTime? startTime, DateTime? finishTime, bool isSearchFromBegin, int offset, int limit, string comment, RawQueryOptions queryOptions, bool needOptionalFields = true,
			SelectedItemsStrict<Guid> selectedEventTypeIds = null)
		{
			// Same two required selections as FindSpecialEventsOptions; every other argument is
			// stored unchecked.
			if (selectedChannels == null)
			{
				throw new ArgumentNullException("selectedChannels");
			}

			if (selectedCategories == null)
			{
				throw new ArgumentNullException("selectedCategories");
			}

			SelectedChannels = selectedChannels;
			SelectedEventTypeId = selectedEventTypeId;
			StartTime = startTime;
			FinishTime = finishTime;
            Comment = comment;
			SelectedCategories = selectedCategories;
			IsSearchFromBegin = isSearchFromBegin;
			Offset = offset;
			Limit = limit;
			QueryOptions = queryOptions;
			SelectedEventTypeIds = selectedEventTypeIds;
			NeedOptionalFields = needOptionalFields;
		}

		/// <summary>
		/// Builds a new instance through the constructor, so the null checks run again, and only
		/// StartTime changes: FinishTime, Offset and Limit carry over, and the same RawQueryOptions
		/// instance is passed on, so conditions added through one copy show up in the other.
		/// </summary>
		public SpecialEventsSearchParams GetParamsCopyWithNewBeginTime(DateTime beginDateTime)
		{
			return new SpecialEventsSearchParams(SelectedChannels, SelectedEventTypeId, SelectedCategories, beginDateTime, FinishTime, IsSearchFromBegin, Offset, Limit, Comment, QueryOptions, NeedOptionalFields, SelectedEventTypeIds);
		} 
    }

    /// <summary>
    /// Non-serializable counterpart of FindUnifiedLogEventsOptions without the archive type; its
    /// constructor applies the same five null checks.
    /// </summary>
    public class UnifiedLogEventsSearchParams
    {
		public readonly SelectedItemsStrict<Guid> SelectedChannels;
		public readonly SelectedItems<EventCategories> SelectedCategories;
		public readonly DateTime? StartTime;
		public readonly DateTime? FinishTime;
		public readonly SelectedItems<EventInitiatorTypes> SelectedInitiatorTypes;
		public readonly SelectedItems<Guid> SelectedInitiators;
		public readonly SelectedItemsStrict<Guid> SelectedEventTypes;
        public readonly bool IsSearchFromBegin;
		public readonly int Offset;
		public readonly int Limit;
		public readonly string Comment;
		public readonly ComparisonType TypeAndCategoryComparisonType;

        /// <summary>
        /// Arguments follow the order of FindUnifiedLogEventsOptions minus archiveType, and the
        /// comparison mode again defaults to And.
        /// </summary>
        public UnifiedLogEventsSearchParams(SelectedItemsStrict<Guid> selectedChannels, SelectedItems<EventCategories> selectedCategories,
			SelectedItemsStrict<Guid> selectedEventTypes, DateTime? startTime, DateTime? finishTime, SelectedItems<EventInitiatorTypes> selectedInitiatorTypes,
			SelectedItems<Guid> selectedInitiators, bool isSearchFromBegin, int offset, int limit, string comment, ComparisonType typeAndCategoryComparisonType = ComparisonType.And)
		{
			if (selectedChannels == null) {
				throw new ArgumentNullException("selectedChannels");
			}
			if (selectedCategories == null) {
				throw new ArgumentNullException("selectedCategories");
			}
			if (selectedInitiatorTypes == null) {
				throw new ArgumentNullException("selectedInitiatorTypes");
			}
			if (selectedInitiators == null) {
				throw new ArgumentNullException("selectedInitiators");
			}
			if (selectedEventTypes == null) {
				throw new ArgumentNullException("selectedEventTypes");
			}

			StartTime = startTime;
			FinishTime = finishTime;
			SelectedChannels = selectedChannels;
			Comment = comment;
            SelectedCategories = selectedCategories;
			SelectedInitiatorTypes = selectedInitiatorTypes;
			SelectedInitiators = selectedInitiators;
			SelectedEventTypes = selectedEventTypes;
			IsSearchFromBegin = isSearchFromBegin;
			Offset = offset;
			Limit = limit;
			TypeAndCategoryComparisonType = typeAndCategoryComparisonType;
		}

		/// <summary>
		/// Returns a new instance with beginDateTime as StartTime and every other field passed
		/// through unchanged, including the type/category comparison mode.
		/// </summary>
		public UnifiedLogEventsSearchParams GetParamsCopyWithNewBeginTime(DateTime beginDateTime)
		{
			return new UnifiedLogEventsSearchParams(SelectedChannels, SelectedCategories, SelectedEventTypes, beginDateTime, FinishTime, SelectedInitiatorTypes,
				SelectedInitiators, IsSearchFromBegin, Offset, Limit, Comment, TypeAndCategoryComparisonType);
		} 
    }

	/// <summary>
	/// Serializable unified-log search result pairing the found events, each with its initiator,
	/// with a minimum archive time that may be null.
	/// </summary>
	[Serializable, GardalorSerializable]
    public class FindUnifiedLogEventsResult
    {
		[field: OptionalField] public readonly DateTime? MinArchiveTime;
		[field: OptionalField] public readonly IArchiveEventWithInitiator[] EventsWithInitiator;

		/// <summary>
		/// The parameterless form yields an empty array rather than null, and no minimum time.
		/// </summary>
		public FindUnifiedLogEventsResult()
		{
			MinArchiveTime = null;
			EventsWithInitiator = new IArchiveEventWithInitiator[0];
		}

		public FindUnifiedLogEventsResult(DateTime? minArchiveTime, IArchiveEventWithInitiator[] eventsWithInitiator)
		{
			MinArchiveTime = minArchiveTime;
			// The array reference is stored as given, so a null argument stays null.
			EventsWithInitiator = eventsWithInitiator;
		}
    }

	/// <summary>
	/// Builds RawQueryOptions filters from item selections, either directly or from a prepared
	/// ComparisonParameters.
	/// </summary>
	public static class RawQueryOptionsHelper
	{
		/// <summary>
		/// Same expansion as ComparisonParameters.AddToComparisonParameters but written straight
		/// into queryOptions: an All selection adds nothing, otherwise items {5, 7} on column 2
		/// with Equal become one group of two conditions sharing the next CompareOrder. An empty
		/// non-All selection reaches RawQueryOptions.AddComparison with empty lists and adds no
		/// group.
		/// </summary>
		public static void AddComparison<T>(RawQueryOptions queryOptions, int columnIndex, ArchiveDbDataComparisonTypes comparisonType, SelectedItems<T> selectedItems)
		{
			if (selectedItems.All)
			{
				return;
			}

			var valueList = selectedItems.Items.Cast<object>().ToList();

			var columnList = new System.Collections.Generic.List<int>();
			var comparisonTypes = new System.Collections.Generic.List<ArchiveDbDataComparisonTypes>();

			foreach (var value in valueList)
			{
				columnList.Add(columnIndex);
				comparisonTypes.Add(comparisonType);
			}

			queryOptions.AddComparison(columnList, comparisonTypes, valueList);
		}

		/// <summary>
		/// Passes the three parallel lists as one group; if the parameters hold no conditions,
		/// RawQueryOptions adds nothing and its order counter stays put.
		/// </summary>
		public static void AddComparison(RawQueryOptions queryOptions, ComparisonParameters comparisonParameters)
		{
			queryOptions.AddComparison(comparisonParameters.ColumnIndexes, comparisonParameters.ComparisonTypes, comparisonParameters.ValueIndexes);
		}
	}
}
