/*
 * Builds a row of toggle buttons for choosing days of the month, days of the week or months, along
 * with a three-state select-all check box that stays in step with them. ItemsType picks which Fill
 * method creates the buttons. Each Fill method replaces ItemsSource with a new collection and
 * wires every button to IsAllChecked. A handler supplied through CheckedChangeCommand is moved
 * onto the buttons whenever that handler or the button set changes. Checking the select-all box
 * copies its state to every button, and a flag stops the resulting button events from writing back
 * to the box.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using GUISDK.Controls.ZoneEditor;
using GUISDK.Themes;
using Localization;
using Strings = Localization.Strings;

namespace GUISDK.Controls.DateSelector
{
    /// <summary>
    /// Localized labels for the week-day and month buttons, read by position in FillDaysOfWeek and
    /// FillMonths, so the order of entries is the order of the buttons.
    /// </summary>
    internal static class DateSelectorItemsCollection
    {
        /// <summary>
        /// Twelve entries, indexed 0 to 11 by FillMonths.
        /// </summary>
        public static readonly ObservableCollection<string> ShortMonths = new ObservableCollection<string>
        {
            Strings.GUI.IntervalSelector.January,
            Strings.GUI.IntervalSelector.February,
            Strings.GUI.IntervalSelector.March,
            Strings.GUI.IntervalSelector.April,
            Strings.GUI.IntervalSelector.May,
            Strings.GUI.IntervalSelector.June,
            Strings.GUI.IntervalSelector.July,
            Strings.GUI.IntervalSelector.August,
            Strings.GUI.IntervalSelector.September,
            Strings.GUI.IntervalSelector.October,
            Strings.GUI.IntervalSelector.November,
            Strings.GUI.IntervalSelector.December
        };

        /// <summary>
        /// Seven entries starting with Monday, indexed 0 to 6 by FillDaysOfWeek.
        /// </summary>
        public static readonly ObservableCollection<string> ShortDaysOfWeek = new ObservableCollection<string>
        {
            Strings.GUI.IntervalSelector.Mon,
            Strings.GUI.IntervalSelector.Tue,
            Strings.GUI.IntervalSelector.Wed,
            Strings.GUI.IntervalSelector.Thu,
            Strings.GUI.IntervalSelector.Fri,
            Strings.GUI.IntervalSelector.Sat,
            Strings.GUI.IntervalSelector.Sun
        };
    }

    public partial class DateSelector
    {

        /// <summary>
        /// True only while OnCbSelectAllCheckedChanged is setting every button, so IsAllChecked
        /// does not recompute the box state for each intermediate change.
        /// </summary>
        private bool _isCheckedByCheckBox;

        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register("ItemsSource", typeof(ObservableCollection<ToggleButton>),
                typeof(DateSelector), new PropertyMetadata(null));

        /// <summary>
        /// Defaults to Numbers. OnTypeChanged runs only when the value actually changes, so the
        /// constructor builds the default Numbers buttons itself.
        /// </summary>
        public static readonly DependencyProperty ItemsTypeProperty =
            DependencyProperty.Register("ItemsType", typeof (DateSelectorItemsType),
                typeof (DateSelector), new PropertyMetadata(DateSelectorItemsType.Numbers, OnTypeChanged));

        /// <summary>
        /// Stores an event handler rather than a command object, and that handler is added to both
        /// Checked and Unchecked of every button.
        /// </summary>
        public static readonly DependencyProperty CheckedChangeCommandProperty =
            DependencyProperty.Register("CheckedChangeCommand", typeof(RoutedEventHandler),
                typeof(DateSelector), new PropertyMetadata(null, OnCheckedChangeCommandChanged));

        /// <summary>
        /// Has a private setter, so only the Fill methods replace it, each time with a whole new
        /// collection.
        /// </summary>
        public ObservableCollection<ToggleButton> ItemsSource
        {
            get { return (ObservableCollection<ToggleButton>) GetValue(ItemsSourceProperty); }
            private set { SetValue(ItemsSourceProperty, value); }
        }

        /// <summary>
        /// A change of type replaces all buttons, and CheckedChangeCommand is attached to the new
        /// ones.
        /// </summary>
        private static void OnTypeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var selector = ((DateSelector) d);
            selector.Initialize();
            // Null is passed as the old value because the buttons Initialize just created have
            // never had a handler attached.
            selector.AttachCheckedChangeCommand(null, selector.CheckedChangeCommand);
        }

        /// <summary>
        /// Runs however the handler is set, from code, markup or a binding.
        /// </summary>
        private static void OnCheckedChangeCommandChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((DateSelector) d).AttachCheckedChangeCommand((RoutedEventHandler) e.OldValue, (RoutedEventHandler) e.NewValue);
        }


        public DateSelectorItemsType ItemsType
        {
            get { return (DateSelectorItemsType) GetValue(ItemsTypeProperty); }
            set { SetValue(ItemsTypeProperty, value); }
        }

        public RoutedEventHandler CheckedChangeCommand
        {
            get { return (RoutedEventHandler) GetValue(CheckedChangeCommandProperty); }
            set { SetValue(CheckedChangeCommandProperty, value); }
        }

        /// <summary>
        /// Moves the buttons' Checked and Unchecked from the old handler to the new one.
        /// </summary>
        private void AttachCheckedChangeCommand(RoutedEventHandler oldValue, RoutedEventHandler value)
        {
            // Removing oldValue before adding value leaves each button with only the current
            // handler after the property changes.
            foreach (var item in ItemsSource)
            {
                item.Checked -= oldValue;
                item.Unchecked -= oldValue;
                item.Checked += value;
                item.Unchecked += value;
            }
        }

        public DateSelector()
        {
            InitializeComponent();
            // Bindings in the control's own markup that name no source resolve against this
            // control.
            DataContext = this;
            // ItemsType still holds its default here, so this creates the 31 day-number buttons.
            Initialize();
        }

        private void Initialize()
        {
            switch (ItemsType)
            {
                case DateSelectorItemsType.Numbers:
                    FillNumbers();
                    break;
                case DateSelectorItemsType.DaysOfWeek:
                    FillDaysOfWeek();
                    break;
                case DateSelectorItemsType.Months:
                    FillMonths();
                    break;
                // An ItemsType outside the three known values leaves ItemsSource and the
                // select-all label unchanged.
                default:
                    return;
            }
        }


        private void FillNumbers()
        {
            var toggleButtons = new ObservableCollection<ToggleButton>();
            // Always 31 buttons, one per possible day of a month whatever the month's length.
            // Content is the integer itself, not a string.
            for (var number = 1; number <= 31; number++)
            {
                var toggleButton = new ToggleButton
                {
                    Style = StyleDictionary.DateSelectorToggleButtonStyle,
                    Content = number,
                    Width = 24,
                    Height = 24
                };
                // Each button reports to IsAllChecked so that the select-all box follows
                // individual clicks.
                toggleButton.Checked += IsAllChecked;
                toggleButton.Unchecked += IsAllChecked;
                toggleButtons.Add(toggleButton);
            }

            CbSelectAll.Content = Strings.GUI.IntervalSelector.AllNumbers;
            // Assigning last swaps in the whole set at once. Handlers on the previous buttons are
            // not removed, but those buttons are no longer listed.
            ItemsSource = toggleButtons;
        }
        private void FillDaysOfWeek()
        {
            var toggleButtons = new ObservableCollection<ToggleButton>();
            for (var dayOfWeek = 0; dayOfWeek < 7; dayOfWeek++)
            {
                var toggleButton = new ToggleButton
                {
                    Style = StyleDictionary.DateSelectorToggleButtonStyle,
                    Content = DateSelectorItemsCollection.ShortDaysOfWeek[dayOfWeek],
                    Width = 24,
                    Height = 24
                };
                toggleButton.Checked += IsAllChecked;
                toggleButton.Unchecked += IsAllChecked;
                toggleButtons.Add(toggleButton);
            }

            CbSelectAll.Content = Strings.GUI.IntervalSelector.AllDays;
            ItemsSource = toggleButtons;
        }
        private void FillMonths()
        {
            var toggleButtons = new ObservableCollection<ToggleButton>();
            for (var month = 0; month < 12; month++)
            {
                // Month buttons are 42 wide, while number and week-day buttons are 24.
                var toggleButton = new ToggleButton
                {
                    Style = StyleDictionary.DateSelectorToggleButtonStyle,
                    Content = DateSelectorItemsCollection.ShortMonths[month],
                    Width = 42,
                    Height = 24
                };
                toggleButton.Checked += IsAllChecked;
                toggleButton.Unchecked += IsAllChecked;
                toggleButtons.Add(toggleButton);
            }

            CbSelectAll.Content = Strings.GUI.IntervalSelector.AllMonths;
            ItemsSource = toggleButtons;
        }

        /// <summary>
        /// Maps the buttons onto the three-state box: all checked gives true, all unchecked gives
        /// false, and any mix gives null. For example, with 31 number buttons of which 5 are
        /// checked, both All tests fail and the box becomes null.
        /// </summary>
        private void IsAllChecked(object sender, RoutedEventArgs e)
        {
            if(_isCheckedByCheckBox)
                return;
            var isAllChecked = ItemsSource.All(item => item.IsChecked == true);
            var isAllUnchecked = ItemsSource.All(item => item.IsChecked == false);
            if (isAllChecked)
            {
                CbSelectAll.IsChecked = true;
                return;
            }
            if (isAllUnchecked)
            {
                CbSelectAll.IsChecked = false;
                return;
            }
            CbSelectAll.IsChecked = null;
        }

        /// <summary>
        /// A null (mixed) box state is never pushed to the buttons. Only true or false is copied to
        /// every one.
        /// </summary>
        private void OnCbSelectAllCheckedChanged(object sender, RoutedEventArgs e)
        {
            if(CbSelectAll.IsChecked == null)
                return;
            // The flag makes IsAllChecked return early for each button changed below. It must be
            // reset afterwards, or later single clicks would stop updating the box. Handlers from
            // CheckedChangeCommand still run for each button whose state actually changes.
            _isCheckedByCheckBox = true;
            var isChecked = CbSelectAll.IsChecked == true;
            foreach (var item in ItemsSource)
            {
                item.IsChecked = isChecked;
            }
            _isCheckedByCheckBox = false;
        }
    }
}
