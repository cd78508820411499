using System;
using System.Windows;
using System.Windows.Input;

namespace GUISDK
{
    /// <summary>
    /// Scrolls an ISlideableContainer while the left button drags over it, steps it on request,
    /// and shows its scrollbars, sized and placed like scrollbar thumbs, while its content
    /// overflows.
    /// </summary>
    internal class SlideHelper : IDisposable
    {
        private readonly double _dragRatio;
        private readonly ISlideableContainer _container;
        private Point? _lastPosition;

        /// <param name="container">The container to scroll.</param>
        /// <param name="dragRatio">Scroll units per pixel dragged; 1 moves the content with the pointer.</param>
        public SlideHelper(ISlideableContainer container, double dragRatio)
        {
            _container = container;
            _dragRatio = dragRatio;
        }

        public void ScrollToHorizontal(int step)
        {
            _container.CurrentHorizontalScrollValue += step;
        }

        public void ScrollToVertical(int step)
        {
            _container.CurrentVerticalScrollValue += step;
        }

        public void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            _lastPosition = e.GetPosition(_container);
        }

        public void OnPreviewMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            _lastPosition = null;
        }

        /// <summary>
        /// While the left button is down, moves the content with the pointer.
        /// </summary>
        public void OnPreviewMouseMove(MouseEventArgs e)
        {
            if (_lastPosition == null)
            {
                return;
            }

            if (e.LeftButton != MouseButtonState.Pressed)
            {
                _lastPosition = null;
                return;
            }

            var position = e.GetPosition(_container);
            var shift = (_lastPosition.Value - position) * _dragRatio;
            _container.CurrentHorizontalScrollValue += shift.X;
            _container.CurrentVerticalScrollValue += shift.Y;
            _lastPosition = position;
        }

        /// <summary>
        /// Sizes and places the scrollbars after the offset, the viewport or the content changed.
        /// </summary>
        public void OnScrollValueChanged()
        {
            _container.HorizontalScrollbarWidth = GetThumbLength(_container.ViewportWidth, _container.MaxHorizontalScrollValue);
            _container.HorizontalScrollbarOffsetFromLeft = GetThumbOffset(_container.CurrentHorizontalScrollValue,
                _container.MaxHorizontalScrollValue, _container.ViewportWidth - _container.HorizontalScrollbarWidth);
            _container.VerticalScrollbarHeight = GetThumbLength(_container.ViewportHeight, _container.MaxVerticalScrollValue);
            _container.VerticalScrollbarOffsetFromTop = GetThumbOffset(_container.CurrentVerticalScrollValue,
                _container.MaxVerticalScrollValue, _container.ViewportHeight - _container.VerticalScrollbarHeight);

            if (_container.MaxHorizontalScrollValue > 0 || _container.MaxVerticalScrollValue > 0)
            {
                _container.ShowScrollbars();
            }
            else
            {
                _container.HideScrollbars();
            }
        }

        /// <summary>
        /// Ends a drag in progress. The helper holds nothing else, so it keeps working for a
        /// container that is loaded again.
        /// </summary>
        public void Dispose()
        {
            _lastPosition = null;
        }

        /// <summary>
        /// The thumb's share of the track is the viewport's share of the whole content.
        /// </summary>
        private static double GetThumbLength(double viewport, double maxScrollValue)
        {
            return viewport + maxScrollValue > 0 ? viewport * viewport / (viewport + maxScrollValue) : 0;
        }

        private static double GetThumbOffset(double scrollValue, double maxScrollValue, double freeTrack)
        {
            return maxScrollValue > 0 ? scrollValue / maxScrollValue * freeTrack : 0;
        }
    }
}
