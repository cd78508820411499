/*
 * Describes a container with its own scrollbars: current scroll values and their maxima, scrollbar
 * sizes and offsets, viewport size, and calls to show or hide the scrollbars. As an
 * IFrameworkInputElement it also carries WPF input members.
 */
using System.Windows;

namespace GUISDK
{
    interface ISlideableContainer : IFrameworkInputElement
    {
        double CurrentHorizontalScrollValue { get; set; }
        double CurrentVerticalScrollValue { get; set; }
        double HorizontalScrollbarWidth { get; set; }
        double VerticalScrollbarHeight { get; set; }
        double HorizontalScrollbarOffsetFromLeft { get; set; }
        double VerticalScrollbarOffsetFromTop { get; set; }
        double MaxHorizontalScrollValue { get; }
        double MaxVerticalScrollValue { get; }

        double ViewportWidth { get; }
        double ViewportHeight { get; }

        void ShowScrollbars();
        void HideScrollbars();
    }
}
