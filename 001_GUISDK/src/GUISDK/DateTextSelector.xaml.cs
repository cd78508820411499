/*
 * A WPF control that edits a nullable date through three int dependency properties, Year, Month
 * and Day, kept in step with SelectedDateLocal. Setting SelectedDateLocal splits the date into the
 * three parts. A change to any part rebuilds a DateTime from the current SelectedDateLocal and
 * writes it back, keeping the time of day and Kind. Coercion rejects an out-of-range part by
 * keeping the current value. The increase and decrease commands step whichever of the three
 * template text boxes has focus, wrapping at the ends through DependencyPropertyChanger.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using GUISDK;

namespace GUISDK
{
    [TemplatePart(Name = "YearTextBox", Type = typeof(TextBox))]
    [TemplatePart(Name = "DayTextBox", Type = typeof(TextBox))]
    [TemplatePart(Name = "MonthTextBox", Type = typeof(TextBox))]
    public partial class DateTextSelector
    {
        /// <summary>
        /// The three template text boxes, set in OnApplyTemplate and compared by reference with the
        /// focused element to choose which part the commands change; null until the template is
        /// applied.
        /// </summary>
        private TextBox _dayTextBox;
        private TextBox _monthTextBox;
        private TextBox _yearTextBox;

        public DateTextSelector()
        {
            InitializeComponent();

            //обработка событий при возникновении сообщений команд
            CommandBindings.Add(new CommandBinding(TimeSelectorCommands.IncreaseTimeCommand, (o, a) => IncreaseLastFocusedNumber()));
            // Both bindings supply only an Executed handler, and each handler works on whichever
            // date field has focus when the command arrives.
            CommandBindings.Add(new CommandBinding(TimeSelectorCommands.DecreaseTimeCommand, (o, a) => DecreaseLastFocusedNumber()));
        }

        /// <summary>
        ///     Вызывается после того как дочерние элементы загружены <see cref="UserControl" />
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // A part missing from the template leaves its field null, so it never matches the
            // focused element and the commands skip that part.
            _dayTextBox = (TextBox)Template.FindName("DayTextBox", this);
            _monthTextBox = (TextBox)Template.FindName("MonthTextBox", this);
            _yearTextBox = (TextBox)Template.FindName("YearTextBox", this);
        }

        #region Работа с год

        #region Работа с DependencyProperty Year

        /// <summary>
        ///     Устанавливает  DependencyProperty Year корректное значение
        /// </summary>
        private static object CoerceYear(DependencyObject d, object basevalue)
        {
            var thisControl = (DateTextSelector)d;
            var year = (int)basevalue;
            int oldValue = thisControl.Year; //во  избежания цикличности DP имеющих CoerceValue

            // The range 1..9999 is the year range of DateTime, so YearChanged can always build a
            // date from an accepted value. Entering 0 or 10000 leaves the previous year in place.
            if (year < 1 || year > 9999)
            {
                return oldValue;
            }
            return basevalue;
        }

        /// <summary>
        ///     При изменении <see cref="Year" /> вызывает генерацию изменения для <see cref="SelectedDateLocal" />
        /// </summary>
        private static void YearChanged(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            var dateTimeSelector = (DateTextSelector)d;
            var newvalue = (int)e.NewValue;
            // A null SelectedDateLocal becomes DateTime.MinValue (1 Jan 0001) here, so the first
            // edit of any field builds a date from that base. The rebuilt date keeps the old one's
            // ticks below a millisecond and its Kind, so a date set from outside comes back equal.
            DateTime olddatetime = dateTimeSelector.SelectedDateLocal.GetValueOrDefault();
            // The day is clamped to the new year's month length: 29 Feb 2024 changed to year 2023
            // gives min(29, 28) = 28, that is 28 Feb 2023.
            var newdatetime = new DateTime(newvalue,
                olddatetime.Month,
                Math.Min(olddatetime.Day, DateTime.DaysInMonth(newvalue, olddatetime.Month)),
                olddatetime.Hour,
                olddatetime.Minute,
                olddatetime.Second,
                olddatetime.Millisecond,
                olddatetime.Kind).AddTicks(olddatetime.Ticks % TimeSpan.TicksPerMillisecond);
            // This assignment runs SelectedDateChanged, which writes the parts back. Year already
            // equals the new value, so nothing loops, while Day picks up a clamped value such as
            // the 28 above.
            dateTimeSelector.SelectedDateLocal = newdatetime;
        }

        #endregion Работа с DependencyProperty Year

        public static readonly DependencyProperty YearProperty =
            DependencyProperty.Register("Year",
                typeof(int),
                typeof(DateTextSelector),
                new FrameworkPropertyMetadata(YearChanged, CoerceYear));

        public int Year
        {
            get => (int)GetValue(YearProperty);
            set => SetValue(YearProperty, value);
        }

        #endregion Работа с год

        #region Работа с месяцем

        #region Работа с DependencyProperty Month

        /// <summary>
        ///     Устанавливает  DependencyProperty Month корректное значение
        /// </summary>
        private static object CoerceMonth(DependencyObject d, object basevalue)
        {
            var thisControl = (DateTextSelector)d;
            var month = (int)basevalue;
            int oldValue = thisControl.Month; //во  избежания цикличности DP имеющих CoerceValue

            // Returning the current month rejects 0 or 13 without raising MonthChanged, because
            // the value does not change.
            if (month < 1 || month > 12)
            {
                return oldValue;
            }
            return basevalue;
        }

        /// <summary>
        ///     При изменении <see cref="Month" /> вызывает генерацию изменения для <see cref="SelectedDateLocal" />
        /// </summary>
        private static void MonthChanged(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            var dateTimePicker = (DateTextSelector)d;
            var newvalue = (int)e.NewValue;
            DateTime olddatetime = dateTimePicker.SelectedDateLocal.GetValueOrDefault();
            // Same clamping as for the year: 31 Jan 2024 moved to month 2 becomes min(31, 29) =
            // 29, that is 29 Feb 2024, and SelectedDateChanged then sets Day to 29.
            var newdatetime = new DateTime(olddatetime.Year,
                newvalue,
                Math.Min(olddatetime.Day, DateTime.DaysInMonth(olddatetime.Year, newvalue)),
                olddatetime.Hour,
                olddatetime.Minute,
                olddatetime.Second,
                olddatetime.Millisecond,
                olddatetime.Kind).AddTicks(olddatetime.Ticks % TimeSpan.TicksPerMillisecond);
            dateTimePicker.SelectedDateLocal = newdatetime;
        }

        #endregion Работа с DependencyProperty Month

        public static readonly DependencyProperty MonthProperty =
            DependencyProperty.Register("Month",
                typeof(int),
                typeof(DateTextSelector),
                new FrameworkPropertyMetadata(MonthChanged, CoerceMonth));

        public int Month
        {
            get => (int)GetValue(MonthProperty);
            set => SetValue(MonthProperty, value);
        }

        #endregion Работа с месяцем

        //чистый DateTime. Может быть равен null. CLR_свойство
        public static readonly DependencyProperty SelectedDateLocalProperty =
            DependencyProperty.Register("SelectedDateLocal",
                typeof(DateTime?),
                typeof(DateTextSelector),
                new FrameworkPropertyMetadata(SelectedDateChanged));

        /// <summary>
        /// Nothing coerces this property. Assigning null leaves Year, Month and Day at their last
        /// values.
        /// </summary>
        public DateTime? SelectedDateLocal
        {
            get => (DateTime?)GetValue(SelectedDateLocalProperty);
            set => SetValue(SelectedDateLocalProperty, value);
        }

        #region Работа с день

        #region Работа с DependencyProperty Day

        /// <summary>
        ///     Устанавливает  DependencyProperty Day корректное значение
        /// </summary>
        private static object CoerceDay(DependencyObject d, object basevalue)
        {
            var thisControl = (DateTextSelector)d;
            var day = (int)basevalue;
            int oldValue = thisControl.Day; //во  избежания цикличности DP имеющих CoerceValue
            var systemDayValue = (int)basevalue;

            // The valid range depends on the current Year and Month, so Day must be coerced after
            // those two are set; SelectedDateChanged assigns them in that order. Both are 0 until
            // a date is set, and DayChanged then builds on January of year 1.
            if (day < 1 || day > DateTime.DaysInMonth(Math.Max(thisControl.Year, 1), Math.Max(thisControl.Month, 1)))
            {
                systemDayValue = oldValue;
            }
            return systemDayValue;
        }

        /// <summary>
        ///     При изменении <see cref="Day" /> вызывает генерацию изменения для <see cref="SelectedDateLocal" />
        /// </summary>
        private static void DayChanged(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            var dateTimePicker = (DateTextSelector)d;
            var newvalue = (int)e.NewValue;
            DateTime olddatetime = dateTimePicker.SelectedDateLocal.GetValueOrDefault();
            // No clamp is applied here. CoerceDay has already limited the day to the length of the
            // month in Year and Month, which SelectedDateChanged keeps equal to those of a
            // non-null SelectedDateLocal.
            var newdatetime = new DateTime(olddatetime.Year,
                olddatetime.Month,
                newvalue,
                olddatetime.Hour,
                olddatetime.Minute,
                olddatetime.Second,
                olddatetime.Millisecond,
                olddatetime.Kind).AddTicks(olddatetime.Ticks % TimeSpan.TicksPerMillisecond);
            dateTimePicker.SelectedDateLocal = newdatetime;
        }

        #endregion Работа с DependencyProperty Day

        public static readonly DependencyProperty DayProperty =
            DependencyProperty.Register("Day",
                typeof(int),
                typeof(DateTextSelector),
                new FrameworkPropertyMetadata(DayChanged, CoerceDay));

        public int Day
        {
            get => (int)GetValue(DayProperty);
            set => SetValue(DayProperty, value);
        }

        #endregion Работа с день

        /// <summary>
        ///     При обновлении <see cref="SelectedDateLocal" /> вызывает генерацию значений для
        ///     <see cref="Year" />, <see cref="Month" />, <see cref="Day" />,
        /// </summary>
        /// <remarks>Влияет только <see cref="SelectedDateLocal" /></remarks>
        private static void
            SelectedDateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var dateTimeSelector = (DateTextSelector)d;
            // A null date returns early, so the text fields go on showing the last date.
            if (e.NewValue == null)
            {
                return;
            }
            var value = (DateTime)e.NewValue;
            // Each assignment runs a part-changed callback. That callback reads SelectedDateLocal,
            // which already holds the new date, so it rebuilds the same date and raises no further
            // change. The order matters: moving from 15 Feb to 31 Mar with Day set before Month
            // would check 31 against February, keep 15, and leave Day out of step with the date.
            dateTimeSelector.Year = value.Year;
            dateTimeSelector.Month = value.Month;
            dateTimeSelector.Day = value.Day;
        }

        #region Изменение дат в зависимости от того куда направлен фокус

        private void DecreaseLastFocusedNumber()
        {
            // The command acts only while one of the three fields has focus; focus elsewhere
            // (a preset or calendar button) changes nothing.
            if (!(Keyboard.FocusedElement is TextBox currentTextBox))
            {
                return;
            }
            // Only one branch runs per command, chosen by which field holds focus.
            if (currentTextBox == _dayTextBox)
            {
                // The upper bound comes from the current Year and Month, with the same floor of 1
                // as CoerceDay. Before any date is set this means January of year 1, that is 31.
                // Decreasing from day 1 of April gives 30.
                DependencyPropertyChanger.ChangeDp(this,
                    DayProperty,
                    Day,
                    Day - 1,
                    DateTime.DaysInMonth(Math.Max(Year, 1), Math.Max(Month, 1)),
                    1);
                return;
            }
            if (currentTextBox == _monthTextBox)
            {
                // Month wraps between 12 and 1 without touching Year: decreasing January gives
                // December of the same year.
                DependencyPropertyChanger.ChangeDp(this,
                    MonthProperty,
                    Month,
                    Month - 1,
                    12,
                    1);
                return;
            }
            if (currentTextBox == _yearTextBox)
            {
                // Bounds 1 and 9999 come from DateTime, so decreasing year 1 wraps to 9999 and
                // increasing 9999 wraps to 1.
                DependencyPropertyChanger.ChangeDp(this,
                    YearProperty,
                    Year,
                    Year - 1,
                    DateTime.MaxValue.Year,
                    DateTime.MinValue.Year);
            }
        }

        private void IncreaseLastFocusedNumber()
        {
            if (!(Keyboard.FocusedElement is TextBox currentTextBox))
            {
                return;
            }
            if (currentTextBox == _dayTextBox)
            {
                // Day 31 in March plus one wraps to 1 of the same month; Month does not advance.
                DependencyPropertyChanger.ChangeDp(this, DayProperty, Day, Day + 1, DateTime.DaysInMonth(Math.Max(Year, 1), Math.Max(Month, 1)), 1);
                return;
            }
            if (currentTextBox == _monthTextBox)
            {
                DependencyPropertyChanger.ChangeDp(this, MonthProperty, Month, Month + 1, 12, 1);
                return;
            }
            if (currentTextBox == _yearTextBox)
            {
                DependencyPropertyChanger.ChangeDp(this, YearProperty, Year, Year + 1, DateTime.MaxValue.Year, DateTime.MinValue.Year);
            }
        }

        #endregion Изменение дат в зависимости от того куда направлен фокус

        /// <summary>
        /// Отключает дефолтный инпут для Enter
        /// </summary>
        private void OnTextBoxPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Marking Enter as handled in the preview stage keeps the key from reaching the text
            // box's own key handling.
            if (e.Key == Key.Enter)
            {
                e.Handled = true;
            }
        }
    }

    /// <summary>
    /// Returns the number of days in the month of a DateTime, for example 29 for any date in
    /// February 2024. The value must be a DateTime, because the unboxing cast fails on null or any
    /// other type.
    /// </summary>
    internal class DateTimeToMaxDaysInMonthConverter : IValueConverter
    {
        public object Convert(object value,
            Type targetType,
            object parameter,
            CultureInfo culture)
        {
            var currentDateTime = (DateTime)value;
            return DateTime.DaysInMonth(currentDateTime.Year, currentDateTime.Month);
        }

        public object ConvertBack(object value,
            Type targetType,
            object parameter,
            CultureInfo culture)
        {
            // Returns null, so a binding cannot turn a day count back into a date.
            return null;
        }
    }

    /// <summary>
    /// Steps an int dependency property by one within [minValue, maxValue], wrapping at either end.
    /// Every write goes through SetValue, so the property's own coercion still has the final say.
    /// </summary>
    internal class DependencyPropertyChanger
    {
        public static void ChangeDp(DependencyObject d,
            DependencyProperty property,
            int oldValue,
            int newValue,
            int maxValue,
            int minValue = 0)
        {
            // A current value outside the range, such as a part still at its default 0 before any
            // date is set, is replaced by the requested value as it is. For example, Month 0
            // increased becomes 1, while Month 0 decreased asks for -1, which CoerceMonth rejects,
            // so the month stays 0.
            if (oldValue > maxValue || oldValue < minValue)
            {
                d.SetValue(property, newValue);
            }
            else if (newValue > maxValue && oldValue == maxValue)
            {
                // Upward wrap: Month 12 plus one is stored as 1, and the last day of the month
                // plus one becomes 1.
                d.SetValue(property, minValue);
            }
            else if (newValue < minValue && oldValue == minValue)
            {
                // Downward wrap: Year 1 minus one becomes maxValue, that is 9999.
                d.SetValue(property, maxValue);
            }
            else if (newValue < minValue || newValue > maxValue)
            {
                d.SetValue(property, oldValue);
            }
            else
            {
                // An ordinary step inside the range, for example Day 14 to 15.
                d.SetValue(property, newValue);
            }
        }
    }
}
