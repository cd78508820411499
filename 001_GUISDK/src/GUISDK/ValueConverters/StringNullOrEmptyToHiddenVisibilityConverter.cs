/*
 * Turns a bound value into Hidden, which keeps its layout space, when it holds no text, and into
 * Visible otherwise.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Globalization;

namespace GUISDK.ValueConverters
{
    public class StringNullOrEmptyToHiddenVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Any non-string value becomes null through the as cast, so it also gives Hidden.
            return string.IsNullOrEmpty(value as string) ? Visibility.Hidden : Visibility.Visible;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
