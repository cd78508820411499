/*
 * Multi-binding converter that tells whether a month button in a calendar's year view covers
 * archive records. It reads the month's short localized name, a displayed date whose year is used,
 * the interval list and the calendar mode. The name is turned into a month number through the
 * current culture's month names, and the result is true when that month lies between the start and
 * end months of any interval. A null input, another mode, an empty list or an unknown name gives
 * false.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using Gardalor.Archiving;

namespace GUISDK.DateTimeSelector
{
    class ArchiveDateTimeIntervalsToMonthConverter : IMultiValueConverter
    {
        public object[] ConvertBack(object values, Type[] targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values.Any(t => t == null))
                return false;

            var calendarMode = (CalendarMode)values[3];

            if (calendarMode != CalendarMode.Year)
                return false;

            var localizedMonth = values[0].ToString();
            var date = DateTime.Parse(values[1].ToString());
            var archiveTimeIntervals = (List<ArchiveDateTimeInterval>)values[2];

            if (!archiveTimeIntervals.Any())
                return false;

            var monthIndex = GetMonthByShortLocalizedName(localizedMonth);
            
            if (monthIndex == -1)
                return false;

            // Month names are zero-based, so a name matching at index 2 becomes month 3.
            monthIndex++;

            var viewedDate = new DateTime(date.Year, monthIndex, 1);

            bool hasRecords = false;

            foreach (var archiveTimeInterval in archiveTimeIntervals)
            {
                var startDateTime = archiveTimeInterval.StartArchiveDateTime.ToLocalTime().Date;
                var endDateTime = archiveTimeInterval.EndArchiveDateTime.ToLocalTime().Date;

                // Comparison uses year and month only and includes both ends: an interval from 15
                // January to 2 March 2020 marks January, February and March 2020, but not April.
                var isEndMonthAfterViewedMonth = viewedDate.Date.Year < endDateTime.Year || (viewedDate.Date.Year == endDateTime.Year && viewedDate.Date.Month <= endDateTime.Month);
                var isStartMonthBeforeViewedMonth = viewedDate.Date.Year > startDateTime.Year || (viewedDate.Date.Year == startDateTime.Year && viewedDate.Date.Month >= startDateTime.Month);

                if (isEndMonthAfterViewedMonth && isStartMonthBeforeViewedMonth)
                {
                    hasRecords = true;
                    break;
                }
            }

            return hasRecords;
        }

        private static int GetMonthByShortLocalizedName(
            string shortLocalizedName)
        {
            var monthNames = CultureInfo.CurrentCulture.DateTimeFormat.MonthNames;
            var monthIndex = -1;

            for (var i = 0; i < monthNames.Length; i++)
            {
                // Matches when the lowercased full month name contains the short name, taking the
                // first such month; with no match -1 is returned.
                if (monthNames[i].ToLowerInvariant().Contains(shortLocalizedName.ToLowerInvariant()))
                {
                    monthIndex = i;
                    break;
                }
            }

            return monthIndex;
        }
    }
}
