/*
 * A time picker control that holds a local time and two flags, IsSelectorActive and
 * IsSelectorValid, as dependency properties so XAML can bind to them. Both flags start as true.
 * Giving SelectedTimeLocal a new value turns the selector back on through a change callback. The
 * cancel handler clears the time and turns the selector off.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace GUISDK.Controls.DateTimeSelector.TimeSelector
{
    /// <summary>
    /// Interaction logic for TimeSelectorWithCancel.xaml
    /// </summary>
    public partial class TimeSelectorWithCancel : UserControl
    {
        public static readonly DependencyProperty IsSelectorActiveProperty = DependencyProperty.Register(
                                                                                 "IsSelectorActive", typeof(bool), typeof(TimeSelectorWithCancel), new PropertyMetadata(true));
        public static readonly DependencyProperty IsSelectorValidProperty = DependencyProperty.Register(
                                                                                 "IsSelectorValid", typeof(bool), typeof(TimeSelectorWithCancel), new PropertyMetadata(true));
        /// <summary>
        /// Defaults to default(DateTime), which is DateTime.MinValue. The cancel handler resets to
        /// this same value, so it doubles as "no time chosen".
        /// </summary>
        public static readonly DependencyProperty SelectedTimeLocalProperty = DependencyProperty.Register(
                                                                                 "SelectedTimeLocal", typeof(DateTime), typeof(TimeSelectorWithCancel), new FrameworkPropertyMetadata(default(DateTime), SelectedTimeLocalChanged));

        public TimeSelectorWithCancel()
        {
            InitializeComponent();
        }

        public bool IsSelectorActive
        {
            get
            {
                return (bool)GetValue(IsSelectorActiveProperty);
            }
            set
            {
                SetValue(IsSelectorActiveProperty, value);
            }
        }

        public bool IsSelectorValid
        {
            get
            {
                return (bool)GetValue(IsSelectorValidProperty);
            }
            set
            {
                SetValue(IsSelectorValidProperty, value);
            }
        }

        public DateTime SelectedTimeLocal
        {
            get
            {
                return (DateTime)GetValue(SelectedTimeLocalProperty);
            }
            set
            {
                SetValue(SelectedTimeLocalProperty, value);
            }
        }

        /// <summary>
        /// Order matters here. Resetting the time runs SelectedTimeLocalChanged, which sets
        /// IsSelectorActive to true, so the flag must be cleared afterwards. In the reverse order
        /// the callback would turn the selector back on whenever the time was not already default.
        /// </summary>
        private void DisactivateSelector(object sender, RoutedEventArgs e)
        {
            SelectedTimeLocal = default(DateTime);
            IsSelectorActive = false;
        }

        /// <summary>
        /// WPF calls this only when the stored value really changes. Assigning the time it already
        /// holds does not re-activate the selector; for example, setting default(DateTime) again
        /// after a cancel leaves it inactive.
        /// </summary>
        private static void SelectedTimeLocalChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((TimeSelectorWithCancel)d).IsSelectorActive = true;
        }
    }
}
