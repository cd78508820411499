/*
 * One-way WPF binding converter: a boxed Direction is passed to GetLocalizedDescription and that
 * result is returned. Any other input, including null, yields null, and ConvertBack always throws
 * NotSupportedException.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Gardalor.Analysis.TrackerNS;
using GUISDK.Helpers;

namespace GUISDK.Plugins.Tracking
{
    public class DirectionConvertor : IValueConverter
    {
        public object Convert(
            object value,
            Type targetType,
            object parameter,
            CultureInfo culture)
        {
            var direct = value as Direction?;
            return direct?.GetLocalizedDescription();
        }

        public object ConvertBack(
            object value,
            Type targetType,
            object parameter,
            CultureInfo culture)
        {
                throw new NotSupportedException();
        }
    }
}
