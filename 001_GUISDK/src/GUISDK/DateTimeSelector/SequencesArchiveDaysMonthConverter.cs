using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using Gardalor.Archiving;

namespace GUISDK.DateTimeSelector
{
	/// <summary>
	///  Конвертер возвращает указывает есть ли в последовательностях месяцы из указанного диапазона дат
	/// </summary>
	internal class SequencesArchiveDaysMonthConverter : IMultiValueConverter
	{
		public object[] ConvertBack( object values, Type[] targetType, object parameter, CultureInfo culture )
		{
			throw new NotImplementedException();
		}

		public object Convert( object[] values, Type targetType, object parameter, CultureInfo culture )
		{
            // Expects four values: button text, a date, the sequence list and the CalendarMode;
            // any null gives false.
            if(values.Any(t => t == null))
                return false;

            var calendarMode = (CalendarMode)values[3];
            //если в параметрах выбран режим год, не рисовать листалки дней
		    if(calendarMode != CalendarMode.Year) return false;

            var buttonContent = values[0].ToString();
			var dateTime = DateTime.Parse( values[1].ToString() );
		    var allSequenceArchiveDays = (List<SequenceArchiveDays>)values[2];

			if (!allSequenceArchiveDays.Any())
				return false;

		    // The button text is matched against the full month names of the current culture, so
		    // the button and the calendar must use the same culture.
		    var month = GetMonthByShortLocalizedName( buttonContent );

		    if (month == -1) return false;

            // The lookup returns a zero-based index while DateTime months run from 1 to 12.
            month++;

			var currentDate = new DateTime( dateTime.Year, month, 1 );
			var result = false;
			foreach(var sequenceArchiveDays in allSequenceArchiveDays)
			{
				var startDateSequence = sequenceArchiveDays.StartDateTime.ToLocalTime().Date;
				var endDateSequence = sequenceArchiveDays.EndDateTime.ToLocalTime().Date;

                // The first of the month is compared with the first of the start month and the end
                // date, so a sequence from November 2020 to February 2021 marks every month between.
                if(currentDate >= startDateSequence.AddDays(1 - startDateSequence.Day) && currentDate <= endDateSequence)
				{
					result = true;
					break;
				}
			}

		    return result;
		}

		private static int GetMonthByShortLocalizedName(string shortLocalizedName)
		{

			string[] months = CultureInfo.CurrentCulture.DateTimeFormat.MonthNames;

			var monthIndex = -1;

			for (var i = 0; i < months.Length; i++)
			{
			    // Both texts are lowered, so a capitalized button text matches too; the first name
			    // containing it wins, so a short text like "ма" picks the first matching month.
			    if (!months[i].ToLowerInvariant().Contains(shortLocalizedName.ToLowerInvariant())) continue;

			    monthIndex = i;
			    break;
			}

			return monthIndex;
		}
	}
}
