/*
 * Maps a bool binding value to a tree height: true yields a fixed 320, false yields NaN, which WPF
 * layout reads as auto size; converting back is unsupported.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace GUISDK.Controls.StyledControls.Trees.ExtendedBindableTree
{
    public class BoolToTreeHeightConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Unboxing throws on a null or non-bool value.
            if (!(bool) value)
                return double.NaN;

            return 320.0;
        }

        public object ConvertBack(object value,
                                  Type targetType,
                                  object parameter,
                                  CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
