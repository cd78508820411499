using System.Windows;

namespace Gardalor.Search
{
    /// <summary>
    /// Типы Ui-элементов схемы, отвечающих фильтрам одного поиска.
    /// Используется для создания элементов схемы задачи.
    /// </summary>
    public enum SearchFilterType
    {
        /// <summary>
        /// FirstFilter equals 0, the same as Position; value 6 is unused between Indexator and
        /// AutoPlate.
        /// </summary>
        FirstFilter,

		Position = 0,
		Size = 1,
		Proportion = 2,
		LineCross = 3,
        Faces = 4,
        Indexator = 5,
        AutoPlate = 7,

        /// <summary>
        /// LastFilter equals 8, one past AutoPlate.
        /// </summary>
        LastFilter
    }
}
