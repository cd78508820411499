/*
 * Describes a query as limit and offset, numbered filter groups, per-column sort directions and
 * per-column update values. Each AddComparison call appends one group tagged with the next
 * CompareOrder, and GetComparison finds a group again by that tag.
 */
using System.Collections.Generic;

namespace Gardalor.Archiving
{
	[System.Serializable, GardalorSerializable]
	public class RawQueryOptionsItem
	{
		public int ColIndex;
		public ArchiveDbDataComparisonTypes DbDataComparisonTypes;
		public object Data;
		public int CompareOrder;

		public string DbDataComparisonTypesString
		{
			get { return GetStringByDbDataComparisonTypes(DbDataComparisonTypes); }
		}

		public RawQueryOptionsItem(int colIndex, ArchiveDbDataComparisonTypes dbDataComparisonTypes, object data, int order)
		{
			ColIndex = colIndex;
			DbDataComparisonTypes = dbDataComparisonTypes;
			Data = data;
			CompareOrder = order;
		}

		/// <summary>
		/// Maps a comparison kind to its operator token such as "&lt;=" or "LIKE"; any value not
		/// listed in the switch throws ArgumentException.
		/// </summary>
		public static string GetStringByDbDataComparisonTypes(ArchiveDbDataComparisonTypes types)
		{
			switch (types)
			{
				case ArchiveDbDataComparisonTypes.Smaller:
					return "<";
				case ArchiveDbDataComparisonTypes.SmallerOrEqual:
					return "<=";
				case ArchiveDbDataComparisonTypes.Equal:
					return "=";
				case ArchiveDbDataComparisonTypes.BiggerOrEqual:
					return ">=";
				case ArchiveDbDataComparisonTypes.Bigger:
					return ">";
				case ArchiveDbDataComparisonTypes.NotEqual:
					return "<>";
				case ArchiveDbDataComparisonTypes.Like:
					return "LIKE";
				case ArchiveDbDataComparisonTypes.InRangeInclusive:
					return "";
				default:
					throw new System.ArgumentException();
			}
		}
	}

	[System.Serializable, GardalorSerializable]
    public class RawQueryOptions
    {
    	public int? Limit;
    	public int? Offset;

    	/// <summary>
    	/// Each inner list is one group of conditions sharing a single CompareOrder; groups stay in
    	/// the order they were added.
    	/// </summary>
    	public List<List<RawQueryOptionsItem>> Comparisons = new List<List<RawQueryOptionsItem>>();

		public Dictionary<int, bool> OrderByMap = new Dictionary<int, bool>();

		public Dictionary<int, object> UpdateMap = new Dictionary<int, object>();

		/// <summary>
		/// Next CompareOrder to hand out; it restarts at zero on Clear and equals the number of
		/// groups added since then.
		/// </summary>
		private int _maxCompareOrder;

		/// <summary>
		/// очистка запроса
		/// </summary>
		public void Clear()
		{
			// Clear leaves UpdateMap untouched.
			_maxCompareOrder = 0;
			Limit = null;
			Offset = null;
			Comparisons.Clear();
			OrderByMap.Clear();
		}

		public void AddComparison(int colIndex, ArchiveDbDataComparisonTypes dbDataComparisonTypes, object data)
		{
			// A single condition becomes its own group and takes the current order before the
			// counter advances.
			var list = new List<RawQueryOptionsItem> { new RawQueryOptionsItem(colIndex, dbDataComparisonTypes, data, _maxCompareOrder++) };
			Comparisons.Add(list);
		}

		public void AddComparison(List<int> colsList, List<ArchiveDbDataComparisonTypes> comparisonTypesList, List<object> dataList)
		{
			if (colsList == null || comparisonTypesList == null || dataList == null || colsList.Count != comparisonTypesList.Count || colsList.Count != dataList.Count)
			{
				throw new System.ArgumentException();
			}

			// Empty lists add no group and leave the counter unchanged, so ComparisonsCount counts
			// only real groups.
			if (colsList.Count == 0)
			{
				return;
			}

			var list = new List<RawQueryOptionsItem>();

			for (int i = 0; i < colsList.Count; i++)
			{
				// All items share one order: three values added after one earlier group all get
				// order 1, and the counter then becomes 2.
				list.Add(new RawQueryOptionsItem(colsList[i], comparisonTypesList[i], dataList[i], _maxCompareOrder));
			}
			Comparisons.Add(list);
			_maxCompareOrder++;
		}

		public void AddOrderBy(int colIndex, bool isAscending)
		{
			if (!OrderByMap.ContainsKey(colIndex))
			{
				OrderByMap.Add(colIndex, isAscending);
			}
			else
			{
				OrderByMap[colIndex] = isAscending;
			}
		}

		public void AddUpdate(int colIndex, object value)
		{
			if (!UpdateMap.ContainsKey(colIndex))
			{
				UpdateMap.Add(colIndex, value);
			}
			else
			{
				UpdateMap[colIndex] = value;
			}
		}

		public int ComparisonsCount { get { return _maxCompareOrder; } }

		public int OrderCount { get { return OrderByMap.Count; } }

		/// <summary>
		/// Matches on the first item's order only; an unknown index returns a new empty list rather
		/// than null.
		/// </summary>
		public List<RawQueryOptionsItem> GetComparison(int comparisonIndex)
		{
			for (int i = 0; i < Comparisons.Count; i++)
			{
				if (Comparisons[i].Count > 0 && Comparisons[i][0].CompareOrder == comparisonIndex)
				{
					return Comparisons[i];
				}
			}
			return new List<RawQueryOptionsItem>();
		}
	}
}
