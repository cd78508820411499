using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace GUISDK
{
    /// <summary>
    /// Задача - спозиционировать контрол выделения (т.к. иначе работающий скролл будет как при mouse over = наезд на него) чуть выше, чем Loaded. Подождать теоретически возможного скрола и прокручиваем до selectedTreeViewModel
    /// Странно, но работает только так. Все исходит из того, что
    /// 1. При переключении на новую учетку вызывается TreeView.ItemContainerGenerator.ItemsChanged по какой-то причине.
    /// 2. Если вызвать BringIntoView у итема TreeView, то скроллинга не произойдет на 1 шаг из-за штуки выше.
    /// 3. Но если ждать Loaded, то он будет в более раннюю фазу "учетка.IsExpanded = true" и скроллинг не происходит
    /// </summary>
    internal class TreeViewModelScrollHelper
    {
        public TreeView TreeView { get; private set; }

        /// <summary>
        /// Runs layout passes until either the top-left or the bottom-right corner of the item
        /// container lies inside the tree's bounds, giving up after more than 10 seconds, as
        /// SetFocusedInScrollIfPossible does.
        /// </summary>
        public void WaitWhileIsVisibleForUser()
        {
            if (TreeView == null || _treeViewItemContainer == null)
                return;
            Rect currentRect = _treeViewItemContainer.TransformToAncestor(TreeView)
                       .TransformBounds(new Rect(0.0,
                                                 0.0,
                                                 _treeViewItemContainer.ActualWidth,
                                                 _treeViewItemContainer.ActualHeight));
            Rect bounds = new Rect(0.0, 0.0, TreeView.ActualWidth, TreeView.ActualHeight);
            _timer10Sec = DateTime.UtcNow;
            while (!(bounds.Contains(currentRect.TopLeft) || bounds.Contains(currentRect.BottomRight))
                   && (DateTime.UtcNow - _timer10Sec).TotalSeconds <= 10)
            {
                // On the UI thread a pending scroll moves the item only in a layout pass.
                TreeView.UpdateLayout();
                currentRect = _treeViewItemContainer.TransformToAncestor(TreeView)
                           .TransformBounds(new Rect(0.0,
                                                     0.0,
                                                     _treeViewItemContainer.ActualWidth,
                                                     _treeViewItemContainer.ActualHeight));
                bounds = new Rect(0.0, 0.0, TreeView.ActualWidth, TreeView.ActualHeight);
            }
        }

        public void SetScrollViewer(ScrollViewer scrollViewer, TreeView treeView)
        {
            TreeView = treeView;
            _scrollViewer = scrollViewer;
        }

        public void SetNotFocusedInScroll()
        {
            _isFocusedInScroll = false;
        }

        private ScrollViewer _scrollViewer;
        private bool _isFocusedInScroll;
        private TreeViewItem _treeViewItemContainer;

        public void SetTreeViewItemContainer(TreeViewItem treeViewItemContainer)
        {
            _treeViewItemContainer = treeViewItemContainer;
        }

        /// <summary>
        /// Runs at most once until SetNotFocusedInScroll resets the flag. It scrolls to the top
        /// first, then sets the offset so the item sits SearchHeight below the top edge, just under
        /// the search panel.
        /// </summary>
        public void SetFocusedInScrollIfPossible()
        {
            if (_treeViewItemContainer == null || _scrollViewer == null)
                return;
            if (_isFocusedInScroll == false)
            {
                // UpdateLayout on either side makes the offset change take effect synchronously
                // before it is read back.
                _scrollViewer.UpdateLayout();
                _scrollViewer.ScrollToVerticalOffset(0);
                _scrollViewer.UpdateLayout();

                _timer10Sec = DateTime.UtcNow;
                // Retries scrolling to zero until the offset reads zero, giving up after more than
                // 10 seconds.
                while (_scrollViewer.VerticalOffset > 0)
                {
                    _scrollViewer.UpdateLayout();
                    _scrollViewer.ScrollToVerticalOffset(0);
                    _scrollViewer.UpdateLayout();
                    var executionTimeInSec = (int) (DateTime.UtcNow - _timer10Sec).TotalSeconds;
                    // A negative elapsed time means the clock moved backwards, so the start time
                    // is reset.
                    if (executionTimeInSec < 0)
                        _timer10Sec = DateTime.UtcNow;
                    
                    if (executionTimeInSec > 10)
                        break;
                }

                try
                {
                    // Item at 300 gives offset 220; an item nearer than 80 to the top clamps to 0.
                    // The exception is ignored and the item is left unscrolled.
                    var yCurrent=_treeViewItemContainer.TransformToAncestor(_scrollViewer).Transform(new Point(0, 0)).Y - SearchHeight;
                    _scrollViewer.ScrollToVerticalOffset(yCurrent >= 0 ? yCurrent : 0);
                }
                catch (Exception)
                {
                    // ignored
                }

                _scrollViewer.ScrollToHorizontalOffset(0);

                _isFocusedInScroll = true;
            }
        }

        private const double SearchHeight = 80.0; //Высота панели с Search
        private DateTime _timer10Sec;
    }
}
