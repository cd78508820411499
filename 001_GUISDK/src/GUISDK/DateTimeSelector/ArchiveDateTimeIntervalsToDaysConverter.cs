/*
 * Multi-binding converter that tells whether a day has archive records. It returns true when the
 * day falls inside any interval, comparing whole local dates with both ends inclusive.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;
using Gardalor.Archiving;

namespace GUISDK.DateTimeSelector
{
    class ArchiveDateTimeIntervalsToDaysConverter : IMultiValueConverter
    {
        public object[] ConvertBack(object values, Type[] targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // values[0] is the day to test and values[1] the interval list; a missing value counts
            // as no records.
            if (values[0] == null || values[1] == null)
                return false;

            var date = DateTime.Parse(values[0].ToString());
            var archiveTimeIntervals = (List<ArchiveDateTimeInterval>)values[1];

            if (archiveTimeIntervals == null)
                return false;

            bool hasRecords = false;
            
            foreach (var archiveTimeInterval in archiveTimeIntervals)
            {
                // Both ends are converted to local time and cut to dates, so an interval from the
                // 10th 22:00 to the 12th 01:00 marks the 10th, 11th and 12th.
                var isItFromInterval = date.Date >= archiveTimeInterval.StartArchiveDateTime.ToLocalTime().Date;
                if (date.Date  <= archiveTimeInterval.EndArchiveDateTime.ToLocalTime().Date && isItFromInterval)
                {
                    hasRecords = true;
                    break;
                }
            }
            
            return hasRecords;
        }
    }
}
