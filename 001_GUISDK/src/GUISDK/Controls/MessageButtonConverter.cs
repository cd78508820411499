/*
 * Turns a `MessageBoxButtonType` value into its localized description for display. It works one
 * way only: `ConvertBack` always throws.
 */
namespace GUISDK.Controls
{
	using System;
	using System.Globalization;
	using System.Windows.Data;

	using GUISDK.Helpers;

	public class MessageButtonConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// A value that is not a `MessageBoxButtonType` fails the unboxing cast.
			return ((MessageBoxButtonType)value).GetLocalizedDescription();
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
