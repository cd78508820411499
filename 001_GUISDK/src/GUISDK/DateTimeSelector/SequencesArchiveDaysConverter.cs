/*
 * Multi-binding converter that returns true when the date in values[0] falls on any local calendar
 * day covered by one of the sequences in values[1], and false otherwise.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;
using Gardalor.Archiving;

namespace GUISDK.DateTimeSelector
{
	/// <summary>
	///  Конвертер возвращает указывает есть ли в последовательностях дни из указанного диапазона дат
	/// </summary>
	internal class SequencesArchiveDaysConverter : IMultiValueConverter
	{
		public object[] ConvertBack( object values, Type[] targetType, object parameter, CultureInfo culture )
		{
			throw new NotImplementedException();
		}

		public object Convert( object[] values, Type targetType, object parameter, CultureInfo culture )
		{
			// A missing date or list gives false rather than an exception.
			if(values[0] == null || values[1] == null)
				return false;

			var dateTime = DateTime.Parse( values[0].ToString() );
			var allSequenceArchiveDays = (List<SequenceArchiveDays>)values[1];

			if (allSequenceArchiveDays == null)
			    return false;

		    var result = false;
			foreach(var sequenceArchiveDays in allSequenceArchiveDays)
			{
                // Both bounds are inclusive, compare dates only, and use local time, so a sequence
                // from the 10th at 23:00 to the 12th at 01:00 local time marks the 10th, 11th and
                // 12th.
                if(dateTime.Date >= sequenceArchiveDays.StartDateTime.ToLocalTime().Date && dateTime.Date <= sequenceArchiveDays.EndDateTime.ToLocalTime().Date)
				{
					result = true;
					break;
				}
			}

			return result;
		}
	}
}
