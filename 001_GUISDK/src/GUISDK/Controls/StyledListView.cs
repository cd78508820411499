/*
 * Provides a list view that builds its GridView from columns declared in XAML, applies shared
 * styles from the theme dictionary, and stops columns from being dragged narrower than a fixed
 * minimum. The constructor installs an empty column collection and XAML fills it. OnInitialized
 * then passes that collection to the change callback, which moves every column into a new GridView
 * and assigns it as the View.
 */
using GUISDK.Themes;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace GUISDK.Controls
{
    public class StyledListView : ListView
    {
        public static readonly DependencyProperty GridViewColumnsProperty = DependencyProperty.Register("GridViewColumns",
            typeof(GridViewColumnCollection), typeof(StyledListView), new PropertyMetadata(null, PropertyChangedCallback));

        /// <summary>
        /// Runs when a value is set, and from OnInitialized for columns that XAML added to the
        /// control's own collection. A null or empty value leaves the current View untouched.
        /// </summary>
        private static void PropertyChangedCallback(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            StyledListView lview = (StyledListView)obj;
            GridViewColumnCollection gridViewColumnCollection = (GridViewColumnCollection)args.NewValue;

            if (gridViewColumnCollection != null && gridViewColumnCollection.Count > 0 && lview != null)
            {
                GridView gridView = new GridView();
                gridView.AllowsColumnReorder = true;
                gridView.ColumnHeaderContainerStyle = StyleDictionary.GridViewColumnHeaderStyle;
                // The count is cached because the loop empties the collection. With three columns,
                // each pass takes index 0, so the columns reach the new view in their original
                // order and the source ends up empty, which means a later call with it changes
                // nothing.
                int gridViewColumnCount = gridViewColumnCollection.Count;

                for (int i = 0; i < gridViewColumnCount; i++)
                {
                    GridViewColumn column = gridViewColumnCollection[0];
                    gridViewColumnCollection.RemoveAt(0);
                    gridView.Columns.Add(column);
                }

                lview.View = gridView;
            }            
        }

        public GridViewColumnCollection GridViewColumns
        {
            get { return (GridViewColumnCollection)GetValue(GridViewColumnsProperty); }
            set { SetValue(GridViewColumnsProperty, value); }
        }

        private int MinColumnWidth = 30;
        public StyledListView()
        {
            // Each list view gets its own collection for XAML to add columns to.
            GridViewColumns = new GridViewColumnCollection();
            // Passing true still delivers drag events that the header's thumb has already marked
            // as handled.
            this.AddHandler(Thumb.DragDeltaEvent, new DragDeltaEventHandler(Thumb_DragDelta), true);
            this.Style = StyleDictionary.ListViewStyleTable;

            //Отступ для скрола для скрытия закругленных краев ListViewItem
            Style scrollBarStyle = new Style() { TargetType = typeof(ScrollBar), BasedOn = StyleDictionary.ScrollBarStyle };
            scrollBarStyle.Setters.Add(new Setter(MarginProperty, new Thickness(0, 40, 0, 0)));
            Resources.Add(typeof(ScrollBar), scrollBarStyle);
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            // This call is needed because the constructor's assignment fired the callback while
            // the collection was still empty. By now XAML has added its columns.
            PropertyChangedCallback(this, new DependencyPropertyChangedEventArgs(GridViewColumnsProperty, null, GridViewColumns));
        }

        /// <summary>
        /// Событие тягания разделителя между колоннами в заголовке 
        /// </summary>
        private void Thumb_DragDelta(object sender, DragDeltaEventArgs e)
        {
            GridViewColumnHeader columnHeader = ((e.OriginalSource as Thumb)?.TemplatedParent as GridViewColumnHeader);
            double? actualWidth = columnHeader?.Column.ActualWidth;
            if (actualWidth < MinColumnWidth && actualWidth != null)
            {
                // For example, dragging a column to an actual width of 22 resets its Width to 30.
                // If the source is not a column header thumb, the lookup yields null and the event
                // is ignored.
                columnHeader.Column.Width = MinColumnWidth;
            }
        }
    }
}
