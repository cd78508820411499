using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using Gardalor.Archiving;
using GUISDK.Themes;

namespace GUISDK
{
    /// <summary>
    /// Entry of one local date and time: the date in a DateTextSelector, the time in a text box,
    /// and a drop-down calendar that marks the days and months that have archive.
    /// </summary>
    public partial class McDateTimeSelector
    {
        public static readonly DependencyProperty DateTimeLocalProperty =
            DependencyProperty.Register("DateTimeLocal", typeof(DateTime), typeof(McDateTimeSelector),
                new FrameworkPropertyMetadata(DateTime.Now, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public static readonly DependencyProperty DisplayDateTimeLocalProperty =
            DependencyProperty.Register("DisplayDateTimeLocal", typeof(DateTime), typeof(McDateTimeSelector), new PropertyMetadata(DateTime.Now));

        public static readonly DependencyProperty OpenStatusChangedCommandProperty =
            DependencyProperty.Register("OpenStatusChangedCommand", typeof(ICommand), typeof(McDateTimeSelector), new PropertyMetadata(null));

        public static readonly DependencyProperty RoundedBorderBrushProperty =
            DependencyProperty.Register("RoundedBorderBrush", typeof(Brush), typeof(McDateTimeSelector), new PropertyMetadata(StyleDictionary.LightGrayBrush));

        public static readonly DependencyProperty SequencesArchiveDaysProperty =
            DependencyProperty.Register("SequencesArchiveDays", typeof(List<ArchiveDateTimeInterval>), typeof(McDateTimeSelector), new PropertyMetadata(null));

        public static readonly DependencyProperty DisableTimeProperty =
            DependencyProperty.Register("DisableTime", typeof(bool), typeof(McDateTimeSelector), new PropertyMetadata(false));

        public McDateTimeSelector()
        {
            InitializeComponent();
        }

        public DateTime DateTimeLocal
        {
            get { return (DateTime)GetValue(DateTimeLocalProperty); }
            set { SetValue(DateTimeLocalProperty, value); }
        }

        /// <summary>
        /// The month the calendar shows.
        /// </summary>
        public DateTime DisplayDateTimeLocal
        {
            get { return (DateTime)GetValue(DisplayDateTimeLocalProperty); }
            set { SetValue(DisplayDateTimeLocalProperty, value); }
        }

        /// <summary>
        /// Run with true when the calendar opens and with false when it closes.
        /// </summary>
        public ICommand OpenStatusChangedCommand
        {
            get { return (ICommand)GetValue(OpenStatusChangedCommandProperty); }
            set { SetValue(OpenStatusChangedCommandProperty, value); }
        }

        public Brush RoundedBorderBrush
        {
            get { return (Brush)GetValue(RoundedBorderBrushProperty); }
            set { SetValue(RoundedBorderBrushProperty, value); }
        }

        /// <summary>
        /// The archive intervals whose days and months the calendar marks.
        /// </summary>
        public List<ArchiveDateTimeInterval> SequencesArchiveDays
        {
            get { return (List<ArchiveDateTimeInterval>)GetValue(SequencesArchiveDaysProperty); }
            set { SetValue(SequencesArchiveDaysProperty, value); }
        }

        /// <summary>
        /// Hides the time entry.
        /// </summary>
        public bool DisableTime
        {
            get { return (bool)GetValue(DisableTimeProperty); }
            set { SetValue(DisableTimeProperty, value); }
        }

        /// <summary>
        /// Shows DateTimeLocal's time again in the time entry, dropping what was typed there.
        /// </summary>
        public void UpdateTimeSelectorInfo()
        {
            BindingOperations.GetBindingExpression(TimeEntry, TextBox.TextProperty)?.UpdateTarget();
        }

        /// <summary>
        /// A time typed as HH:mm:ss replaces the time of DateTimeLocal and keeps its date.
        /// </summary>
        private void OnTimeEntryLostFocus(object sender, RoutedEventArgs e)
        {
            if (DateTime.TryParseExact(TimeEntry.Text, "HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out var time))
            {
                DateTimeLocal = DateTimeLocal.Date + time.TimeOfDay;
            }
            UpdateTimeSelectorInfo();
        }

        /// <summary>
        /// A day picked in the calendar replaces the date of DateTimeLocal, keeps its time and
        /// closes the calendar.
        /// </summary>
        private void OnCalendarSelectedDatesChanged(object sender, SelectionChangedEventArgs e)
        {
            if (Calendar.SelectedDate.HasValue)
            {
                DateTimeLocal = Calendar.SelectedDate.Value.Date + DateTimeLocal.TimeOfDay;
                CalendarButton.IsChecked = false;
            }
        }

        private void OnCalendarOpened(object sender, EventArgs e)
        {
            OpenStatusChangedCommand?.Execute(true);
        }

        /// <summary>
        /// The calendar's selection is cleared, so the same day can be picked again next time.
        /// </summary>
        private void OnCalendarClosed(object sender, EventArgs e)
        {
            Calendar.SelectedDate = null;
            OpenStatusChangedCommand?.Execute(false);
        }
    }
}
