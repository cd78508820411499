/*
 * Multi-binding converter that returns true while a scrolled area still has content to the right.
 * The three values are offset, viewport width and extent width.
 */
using System.Globalization;
using System.Windows.Data;

namespace GUISDK.Styles.TabStyle
{
    public class ScrollbarOnFarRightConverter : IMultiValueConverter
    {
        public object Convert(object[] values, System.Type targetType, object parameter, CultureInfo culture)
        {
            if (values == null)
                return false;

            if (values[0] == null || values[1] == null || values[2] == null)
                return false;

            // Null or NaN inputs give false, and a value that fails to parse is left at 0.
            if (values[0].Equals(System.Double.NaN) || values[1].Equals(System.Double.NaN) || values[2].Equals(System.Double.NaN))
                return false;
            double offset;
            System.Double.TryParse(values[0].ToString(), out offset);
            double viewportWidth;
            System.Double.TryParse(values[1].ToString(), out viewportWidth);
            double extentWidth;
            System.Double.TryParse(values[2].ToString(), out extentWidth);
            // Rounding to two decimals hides floating-point noise: offset 100.004 plus viewport
            // 200 rounds to 300.00, the same as extent 300.001 rounded, so the result is false.
            return System.Math.Round(offset + viewportWidth, 2) < System.Math.Round(extentWidth, 2);
        }

        public object[] ConvertBack(object value, System.Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new System.NotSupportedException();
        }
    }
}
