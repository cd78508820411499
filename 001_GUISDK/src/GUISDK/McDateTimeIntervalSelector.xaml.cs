/*
 * Code-behind for a control that selects a local start and end date-time through two child
 * pickers, StartDateTime and EndDateTime, which the markup declares. The DateTimeLocalStart and
 * DateTimeLocalEnd properties share one change callback. It paints both pickers' borders red while
 * the start is later than the end, and light grey otherwise. The preset buttons set the end first
 * and the start second, so the callback runs twice and the border reflects the final pair. When
 * either picker's calendar opens, both pickers reset their displayed dates to their selected
 * values.
 */
using Gardalor.Archiving;
using Gardalor.GUI;
using GUISDK.Themes;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace GUISDK
{
    public partial class McDateTimeIntervalSelector
    {
        /// <summary>
        /// Reads the child pickers' own DateTimeLocal values, not the DateTimeLocalStart/End
        /// properties, and subtracts ticks. It is negative when the end precedes the start: a start
        /// of 12:30 and an end of 10:00 give minus two and a half hours.
        /// </summary>
        public TimeSpan DateTimeSpan => new TimeSpan(EndDateTime.DateTimeLocal.Ticks - StartDateTime.DateTimeLocal.Ticks);

        public McDateTimeIntervalSelector()
        {
            InitializeComponent();
            // Both pickers share one handler, and the command parameter is unboxed to bool, so it
            // must be a boxed bool or the cast throws.
            StartDateTime.OpenStatusChangedCommand = new RelayCommand((s) => { CalendarWasOpen((bool)s); });
            EndDateTime.OpenStatusChangedCommand = new RelayCommand((s) => { CalendarWasOpen((bool)s); });
        }

        public void UpdateTime()
        {
            StartDateTime.UpdateTimeSelectorInfo();
            EndDateTime.UpdateTimeSelectorInfo();
        }

        /// <summary>
        /// Compares the dependency property values, not the pickers' values. Equal start and end
        /// count as valid and get the grey border. Each invalid change creates a new red brush
        /// rather than reusing one.
        /// </summary>
        private static void OnDateTimeChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            var control = (McDateTimeIntervalSelector)o;
            
            if (control.DateTimeLocalStart > control.DateTimeLocalEnd)
            {
                control.StartDateTime.RoundedBorderBrush = new SolidColorBrush(Colors.Red);
                control.EndDateTime.RoundedBorderBrush = new SolidColorBrush(Colors.Red);
            }
            else
            {
                control.StartDateTime.RoundedBorderBrush = StyleDictionary.LightGrayBrush;
                control.EndDateTime.RoundedBorderBrush = StyleDictionary.LightGrayBrush;
            }
        }

        /// <summary>
        /// Only the opening transition acts; closing changes nothing. Both pickers are reset
        /// whichever one opened, so each calendar shows the period around its selected value rather
        /// than the last page browsed.
        /// </summary>
        private void CalendarWasOpen(bool open)
        {
            if(open)
            {
                StartDateTime.DisplayDateTimeLocal = StartDateTime.DateTimeLocal;
                EndDateTime.DisplayDateTimeLocal = EndDateTime.DateTimeLocal;
            }
        }
        #region Dependency Property

        /// <summary>
        /// This flag and the Disable* flags below all default to false.
        /// </summary>
        public static readonly DependencyProperty AllowHeaderProperty =
           DependencyProperty.Register("AllowHeader", typeof(bool), typeof(McDateTimeIntervalSelector), new PropertyMetadata(false));

        public bool AllowHeader
        {
            get { return (bool)GetValue(AllowHeaderProperty); }
            set { SetValue(AllowHeaderProperty, value); }
        }
        
        public static readonly DependencyProperty DisablePresetsProperty =
           DependencyProperty.Register("DisablePresets", typeof(bool), typeof(McDateTimeIntervalSelector), new PropertyMetadata(false));

        public bool DisablePresets
        {
            get { return (bool)GetValue(DisablePresetsProperty); }
            set { SetValue(DisablePresetsProperty, value); }
        }

        public static readonly DependencyProperty DisableSecondsProperty =
           DependencyProperty.Register("DisableSeconds", typeof(bool), typeof(McDateTimeIntervalSelector), new PropertyMetadata(false));

        public bool DisableSeconds
        {
            get { return (bool)GetValue(DisableSecondsProperty); }
            set { SetValue(DisableSecondsProperty, value); }
        }

        public static readonly DependencyProperty DisableMinutesProperty =
           DependencyProperty.Register("DisableMinutes", typeof(bool), typeof(McDateTimeIntervalSelector), new PropertyMetadata(false));

        public bool DisableMinutes
        {
            get { return (bool)GetValue(DisableMinutesProperty); }
            set { SetValue(DisableMinutesProperty, value); }
        }

        public static readonly DependencyProperty DisableTimeProperty =
           DependencyProperty.Register("DisableTime", typeof(bool), typeof(McDateTimeIntervalSelector), new PropertyMetadata(false));

        public bool DisableTime
        {
            get { return (bool)GetValue(DisableTimeProperty); }
            set { SetValue(DisableTimeProperty, value); }
        }

        /// <summary>
        /// Registered under the name DisableDateDescription, which is the name of the wrapper
        /// property below.
        /// </summary>
        public static readonly DependencyProperty DisableDataDescriptionProperty =
           DependencyProperty.Register("DisableDateDescription", typeof(bool), typeof(McDateTimeIntervalSelector), new PropertyMetadata(false));

        public bool DisableDateDescription
        {
            get { return (bool)GetValue(DisableDataDescriptionProperty); }
            set { SetValue(DisableDataDescriptionProperty, value); }
        }

        /// <summary>
        /// DateTime.Now is read once, when the static field is initialised, so every instance
        /// without its own value shares that moment. A default value does not raise
        /// OnDateTimeChanged.
        /// </summary>
        public static readonly DependencyProperty DateTimeLocalStartProperty =
            DependencyProperty.Register("DateTimeLocalStart", typeof(DateTime), typeof(McDateTimeIntervalSelector),
               new PropertyMetadata(DateTime.Now, OnDateTimeChanged));

        public DateTime DateTimeLocalStart
        {
            get { return (DateTime)base.GetValue(DateTimeLocalStartProperty); }
            set { SetValue(DateTimeLocalStartProperty, value); }
        }

        public static readonly DependencyProperty DateTimeLocalEndProperty =
           DependencyProperty.Register("DateTimeLocalEnd", typeof(DateTime), typeof(McDateTimeIntervalSelector),
              new PropertyMetadata(DateTime.Now, OnDateTimeChanged));

        public DateTime DateTimeLocalEnd
        {
            get { return (DateTime)GetValue(DateTimeLocalEndProperty); }
            set { SetValue(DateTimeLocalEndProperty, value); }
        }
        
        /// <summary>
        /// Holds the list by reference with a null default. Changing the list's contents does not
        /// raise a property change; only assigning a new list does.
        /// </summary>
        public static readonly DependencyProperty SequencesArchiveDaysProperty =
           DependencyProperty.Register("SequencesArchiveDays", typeof(List<ArchiveDateTimeInterval>), typeof(McDateTimeIntervalSelector),
              new PropertyMetadata(null));

        public List<ArchiveDateTimeInterval> SequencesArchiveDays
        {
            get { return (List<ArchiveDateTimeInterval>)GetValue(SequencesArchiveDaysProperty); }
            set { SetValue(SequencesArchiveDaysProperty, value); }
        }

        public static readonly DependencyProperty DisplayDateChangedCommandProperty =
            DependencyProperty.Register("DisplayDateChangedCommand", typeof(ICommand), typeof(McDateTimeIntervalSelector), new PropertyMetadata(null));

        public ICommand DisplayDateChangedCommand
        {
            get { return (ICommand)GetValue(DisplayDateChangedCommandProperty); }
            set { SetValue(DisplayDateChangedCommandProperty, value); }
        }

        public static readonly DependencyProperty FromAtoBProperty =
          DependencyProperty.Register("FromAtoB", typeof(bool), typeof(McDateTimeIntervalSelector), new PropertyMetadata(false));

        public bool FromAtoB
        {
            get { return (bool)GetValue(FromAtoBProperty); }
            set { SetValue(FromAtoBProperty, value); }
        }

        public static readonly DependencyProperty UseLimitedIntervalProperty =
          DependencyProperty.Register("UseLimitedInterval", typeof(bool), typeof(McDateTimeIntervalSelector), new PropertyMetadata(false));

        public bool UseLimitedInterval
        {
            get { return (bool)GetValue(UseLimitedIntervalProperty); }
            set { SetValue(UseLimitedIntervalProperty, value); }
        }

        /// <summary>
        /// Setting the end before the start means that the second assignment, to the start, runs
        /// the validity check last against the final pair.
        /// </summary>
        private void OnButtonMinuteClick(object sender, RoutedEventArgs e)
        {
            // DateTime.Now already has Local kind, so ToLocalTime returns it unchanged.
            DateTimeLocalEnd = DateTime.Now.ToLocalTime();
            DateTimeLocalStart = DateTimeLocalEnd.AddMinutes(-1);
        }

        private void OnButtonHourClick(object sender, RoutedEventArgs e)
        {
            DateTimeLocalEnd = DateTime.Now.ToLocalTime();
            DateTimeLocalStart = DateTimeLocalEnd.AddHours(-1);
        }

        private void OnButtonTwelveHoursClick(object sender, RoutedEventArgs e)
        {
            DateTimeLocalEnd = DateTime.Now.ToLocalTime();
            DateTimeLocalStart = DateTimeLocalEnd.AddHours(-12);
        }

        private void OnButtonDayClick(object sender, RoutedEventArgs e)
        {
            DateTimeLocalEnd = DateTime.Now.ToLocalTime();
            DateTimeLocalStart = DateTimeLocalEnd.AddDays(-1);
        }
        private void OnButtonWeekClick(object sender, RoutedEventArgs e)
        {
            // With time shown, the range is the 7 days up to now. With time disabled, it is the
            // seven calendar days ending yesterday. For example, a current time of day 10 at 14:00
            // gives an end of day 9 at 14:00 and a start of day 3 at 14:00. The time of day from
            // Now is kept in both values.
            if (!DisableTime)
            {
                DateTimeLocalEnd = DateTime.Now.ToLocalTime();
                DateTimeLocalStart = DateTimeLocalEnd.AddDays(-7);
            }
            else
            {
                DateTimeLocalEnd = DateTime.Now.AddDays(-1);
                DateTimeLocalStart = DateTimeLocalEnd.AddDays(-6);
            }
        }

        /// <summary>
        /// Same pattern as the week preset. With time disabled, the range is the fourteen calendar
        /// days ending yesterday: an end of day 20 gives a start of day 7.
        /// </summary>
        private void OnButtonTwoWeeksClick(object sender, RoutedEventArgs e)
        {
            if (!DisableTime)
            {
                DateTimeLocalEnd = DateTime.Now.ToLocalTime();
                DateTimeLocalStart = DateTimeLocalEnd.AddDays(-14);
            }
            else
            {
                DateTimeLocalEnd = DateTime.Now.AddDays(-1);
                DateTimeLocalStart = DateTimeLocalEnd.AddDays(-13);
            }
        }

        /// <summary>
        /// With time disabled, the start is one month before yesterday plus one day, so the end day
        /// is counted once. For example, an end on the 14th gives a start on the 15th of the
        /// previous month. AddMonths clamps to the last day of a shorter month, so the span varies
        /// with month length.
        /// </summary>
        private void OnButtonMonthClick(object sender, RoutedEventArgs e)
        {
            if (!DisableTime)
            {
                DateTimeLocalEnd = DateTime.Now.ToLocalTime();
                DateTimeLocalStart = DateTimeLocalEnd.AddMonths(-1);
            }
            else
            {
                DateTimeLocalEnd = DateTime.Now.AddDays(-1);
                DateTimeLocalStart = DateTimeLocalEnd.AddMonths(-1).AddDays(1);
            }
                
        }

        private void OnButtonTodayClick(object sender, RoutedEventArgs e)
        {
            // Midnight today. The end is 23:59:00, so the last minute of the day, past its first
            // second, falls outside the range.
            DateTime start = DateTime.Now.Date;
            DateTime end = start.AddDays(1).AddMinutes(-1);
            DateTimeLocalEnd = end;
            DateTimeLocalStart = start;
        }

        private void OnButtonYesterdayClick(object sender, RoutedEventArgs e)
        {
            // Midnight yesterday. The end is yesterday at 23:59:00, following the same rule as the
            // today preset.
            DateTime start = DateTime.Now.Date.AddDays(-1);
            DateTime end = start.AddDays(1).AddMinutes(-1);
            DateTimeLocalEnd = end;
            DateTimeLocalStart = start;
        }
        #endregion
    }
}
