using System;
using System.Runtime.Serialization;

namespace Gardalor.Archiving
{
	/// <summary>
	/// Промежуток архива в канале
	/// </summary>
	[Serializable, GardalorSerializable]
	public class ArchiveDateTimeInterval : IEquatable<ArchiveDateTimeInterval>, IComparable<ArchiveDateTimeInterval>
	{
		/// <summary>
		/// выделенное время начала архива
		/// </summary>
		[field: OptionalField]
		private readonly DateTime _startArchiveDateTime;

		/// <summary>
		/// выделенное время окончания архива
		/// </summary>
		[field: OptionalField]
		private readonly DateTime _endArchiveDateTime;

		/// <summary>
		/// ID выделенного источника архива
		/// </summary>
		[field: OptionalField]
		private readonly Guid _channelId;

		/// <summary>
		/// The getters expose readonly fields, so an interval never changes after it is built.
		/// </summary>
		public DateTime StartArchiveDateTime { get { return _startArchiveDateTime; } }
		public DateTime EndArchiveDateTime { get { return _endArchiveDateTime; } }
		public Guid ChannelId { get { return _channelId; } }

		public ArchiveDateTimeInterval(DateTime startArchiveDateTime, DateTime endArchiveDateTime, Guid channelId)
		{
			_startArchiveDateTime = startArchiveDateTime;
			_endArchiveDateTime = endArchiveDateTime;
			_channelId = channelId;
		}

		/// <summary>
		/// equals by Date
		/// </summary>
		public bool Equals(ArchiveDateTimeInterval other)
		{
			// Equality compares only the calendar dates and the channel, so two intervals on the
			// same days but at different times count as equal.
			if (other == null)
				return false;

			return _startArchiveDateTime.Date.Equals(other.StartArchiveDateTime.Date) &&
					_endArchiveDateTime.Date.Equals(other.EndArchiveDateTime.Date) && _channelId.Equals(other.ChannelId);
		}

		/// <summary>
		/// Ordering uses the full time, start first and then end; it is finer than Equals, so equal
		/// objects can still compare as nonzero. A null argument throws here, unlike Equals.
		/// </summary>
		public int CompareTo(ArchiveDateTimeInterval other)
		{
			var startComparison = _startArchiveDateTime.CompareTo(other.StartArchiveDateTime);
			if (startComparison != 0)
				return startComparison;

			return _endArchiveDateTime.CompareTo(other.EndArchiveDateTime);
		}

        /// <summary>
        /// Сравнивает по началу/концу, входит ли другой интервал в текущий, с запасом в сутки
        /// </summary>
        public bool IsOverlapping(ArchiveDateTimeInterval other)
		{
			if(other == null)
				return false;

			// The check uses dates only and allows a one-day gap: for example, an interval ending
			// on the 10th still counts as overlapping one that starts on the 11th.
			return ((StartArchiveDateTime.Date - other.EndArchiveDateTime.Date).Days <= 1 && (other.StartArchiveDateTime.Date - EndArchiveDateTime.Date).Days <= 1);
		}

		/// <summary>
		/// нормализует время интервала к локальному времени сервера
		/// </summary>
		public ArchiveDateTimeInterval ToLocalDateTime() =>
			new ArchiveDateTimeInterval(StartArchiveDateTime.ToLocalTime(), EndArchiveDateTime.ToLocalTime(), ChannelId);
	}
}
