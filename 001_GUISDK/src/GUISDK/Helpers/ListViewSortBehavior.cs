/*
 * Sorts a ListView when a GridView column header is clicked. A bubbling click is caught on the
 * ListView and the column's PropertyName attached value is read. That name goes to Command, or,
 * when no Command is set and AutoSort is true, to ApplySort. Sort state lives only in the view's
 * SortDescriptions, so repeated clicks on one header toggle its direction.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Interactivity;

namespace GUISDK.Helpers
{
    public class ListViewSortBehavior : Behavior<ListView>
    {
        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.Register("Command", typeof(ICommand), typeof(ListViewSortBehavior), new PropertyMetadata(null));

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        public static readonly DependencyProperty AutoSortProperty =
            DependencyProperty.Register("AutoSort", typeof(bool), typeof(ListViewSortBehavior), new PropertyMetadata(false));

        public bool AutoSort
        {
            get { return (bool)GetValue(AutoSortProperty); }
            set { SetValue(AutoSortProperty, value); }
        }

        protected override void OnAttached()
        {
            base.OnAttached();
            // GridViewColumnHeader derives from ButtonBase, so header clicks bubble up to the
            // ListView as ButtonBase.ClickEvent, and this one handler covers every column.
            AssociatedObject.AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler(ListViewInternalButton_Click));
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            AssociatedObject.RemoveHandler(ButtonBase.ClickEvent, new RoutedEventHandler(ListViewInternalButton_Click));
        }

        private void ListViewInternalButton_Click(object sender, RoutedEventArgs e)
        {
            var originalSource = e.OriginalSource as GridViewColumnHeader;
            // The padding header right of the last column has no column.
            if (originalSource == null || originalSource.Column == null)
            {
                return;
            }

            // The name is read from the PropertyName attached to the GridViewColumn, not from the
            // header; a column with an empty or unset name cannot be sorted.
            string propertyName = GetPropertyName(originalSource.Column);

            if (string.IsNullOrEmpty(propertyName))
            {
                return;
            }

            var listView = AncestorHelper.FindAncestor<ListView>(originalSource);

            // A set Command takes precedence and receives the property name as its parameter;
            // AutoSort is consulted only when Command is null.
            if (Command != null)
            {
                if (Command.CanExecute(propertyName))
                {
                    Command.Execute(propertyName);
                }
            }
            else if (AutoSort)
            {
                ApplySort(listView.Items, propertyName);
            }
        }

        public static void ApplySort(ICollectionView view, string propertyName)
        {
            if (string.IsNullOrEmpty(propertyName))
            {
                return;
            }

            // A property not yet in the sort list starts ascending; an existing entry has its
            // direction flipped and is removed so it can be reinserted at the front.
            ListSortDirection direction = ListSortDirection.Ascending;

            if (view.SortDescriptions.Any(sd => sd.PropertyName == propertyName))
            {
                SortDescription currentSort = view.SortDescriptions.First(sd => sd.PropertyName == propertyName);

                if (currentSort.Direction == ListSortDirection.Ascending)
                {
                    direction = ListSortDirection.Descending;
                }
                else
                {
                    direction = ListSortDirection.Ascending;
                }

                view.SortDescriptions.Remove(currentSort);
            }

            // Inserting at index 0 makes the last clicked property the primary key, and earlier
            // descriptions stay as secondary keys: from [Name Ascending], clicking Age gives [Age
            // Ascending, Name Ascending], and then clicking Name gives [Name Descending, Age
            // Ascending].
            view.SortDescriptions.Insert(0, new SortDescription(propertyName, direction));
        }

        /// <summary>
        /// Attached to each GridViewColumn to name the item property that its header sorts by.
        /// </summary>
        public static readonly DependencyProperty PropertyNameProperty =
            DependencyProperty.RegisterAttached("PropertyName", typeof(string), typeof(ListViewSortBehavior), new UIPropertyMetadata(null));

        public static string GetPropertyName(DependencyObject obj)
        {
            return (string)obj.GetValue(PropertyNameProperty);
        }

        public static void SetPropertyName(DependencyObject obj, string value)
        {
            obj.SetValue(PropertyNameProperty, value);
        }
    }
}
