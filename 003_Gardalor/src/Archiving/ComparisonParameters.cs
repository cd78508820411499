/*
 * Collects filter conditions as three parallel lists, where the same index in ColumnIndexes,
 * ComparisonTypes and ValueIndexes describes one condition; RawQueryOptionsHelper.AddComparison
 * later hands all three to RawQueryOptions as a single group.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Gardalor.Archiving
{
	/// <summary>
	/// AND-parameters
	/// </summary>
	public class ComparisonParameters
	{
		public List<int> ColumnIndexes { get; private set; }
		public List<ArchiveDbDataComparisonTypes> ComparisonTypes { get; private set; }
		public List<object> ValueIndexes { get; private set; }

		public ComparisonParameters()
		{
			ColumnIndexes = new List<int>();
			ComparisonTypes = new List<ArchiveDbDataComparisonTypes>();
			ValueIndexes = new List<object>();
		}

		/// <summary>
		/// An All selection adds nothing, so that column stays unfiltered; otherwise each item
		/// becomes one condition, so items {A, B} on column 3 with Equal append [3, 3], [Equal,
		/// Equal] and [A, B].
		/// </summary>
		public void AddToComparisonParameters<T>(int columnIndex, ArchiveDbDataComparisonTypes comparisonType, SelectedItems<T> selectedItems)
		{
			if (selectedItems.All)
			{
				return;
			}

			var valueList = selectedItems.Items.Cast<object>().ToList();

			var columnList = new List<int>();
			var comparisonTypes = new List<ArchiveDbDataComparisonTypes>();

			foreach (var value in valueList)
			{
				columnList.Add(columnIndex);
				comparisonTypes.Add(comparisonType);
			}

			AddParameters(columnList, comparisonTypes, valueList);
		}

		private void AddParameters(List<int> columnList, List<ArchiveDbDataComparisonTypes> comparisonTypes, List<object> valueList)
		{
			if (columnList == null || comparisonTypes == null || valueList == null || columnList.Count != comparisonTypes.Count || columnList.Count != valueList.Count)
			{
				throw new ArgumentException();
			}

			if (columnList.Count == 0)
			{
				return;
			}

			ColumnIndexes.AddRange(columnList);
			ComparisonTypes.AddRange(comparisonTypes);
			ValueIndexes.AddRange(valueList);
		}
	}
}
