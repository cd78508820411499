/*
 * Selects whether date selector items show numbers, weekday names or months.
 */
using System.Windows;
using System.Windows.Controls;

namespace GUISDK.Controls.DateSelector
{
	public enum DateSelectorItemsType
    {
        Numbers,
        DaysOfWeek,
        Months,
    }
}
