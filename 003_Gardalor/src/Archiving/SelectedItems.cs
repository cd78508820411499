using System;
using System.Collections.Generic;

namespace Gardalor.Archiving
{
    /// <summary>
    /// A search filter: either every item (All) or only the items listed.
    /// </summary>
    [Serializable, GardalorSerializable]
    public class SelectedItems<T>
    {
        public readonly bool All;
        public readonly List<T> Items;

        public SelectedItems(bool all, IEnumerable<T> items)
        {
            All = all;
            Items = new List<T>(items);
        }
    }

    /// <summary>
    /// A filter that always names its items.
    /// </summary>
    [Serializable, GardalorSerializable]
    public class SelectedItemsStrict<T> : SelectedItems<T>
    {
        public SelectedItemsStrict(IEnumerable<T> items) : base(false, items)
        {
        }
    }

    /// <summary>
    /// Comparison of a column with a value in an archive query.
    /// </summary>
    public enum ArchiveDbDataComparisonTypes
    {
        Smaller,
        SmallerOrEqual,
        Equal,
        BiggerOrEqual,
        Bigger,
        NotEqual,
        Like,
        InRangeInclusive
    }
}
