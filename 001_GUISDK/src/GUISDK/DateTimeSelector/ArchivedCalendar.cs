using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Gardalor.Archiving;

namespace GUISDK.DateTimeSelector
{
    /// <summary>
    /// Календарь выбора даты/времени для архива с выделением периодов, доступных в архиве
    /// </summary>
    sealed class ArchivedCalendar : Calendar
    {
        /// <summary>
        /// Holds the archive intervals to highlight; defaults to null, meaning no periods are
        /// marked. Setting a new list raises change notification, but changing items in the same
        /// list does not.
        /// </summary>
        public static readonly DependencyProperty ArchiveDateTimeIntervalsProperty =
            DependencyProperty.Register(
                "ArchiveDateTimeIntervals",
                typeof(List<ArchiveDateTimeInterval>),
                typeof(ArchivedCalendar),
                new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Доступные отрезки времени в архиве
        /// </summary>
        public List<ArchiveDateTimeInterval> ArchiveDateTimeIntervals
        {
            get { return (List<ArchiveDateTimeInterval>)GetValue(ArchiveDateTimeIntervalsProperty); }
            set { SetValue(ArchiveDateTimeIntervalsProperty, value); }
        }
    }

}
