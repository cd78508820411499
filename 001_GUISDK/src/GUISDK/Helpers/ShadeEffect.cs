/*
 * Dims everything in a shared overlay container except one element. Initialize stores the
 * ContentControl, ApplyShade fills it with a ShadeGrid cut around the element's bounds and shows
 * it, and RemoveShade hides and clears it. While a FrameworkElement is shaded, a resize redraws
 * the overlay, and hiding or unloading the element removes it. Until Initialize is called,
 * ApplyShade and RemoveShade return early.
 */
using System.Windows;
using System.Windows.Controls;

namespace GUISDK.Helpers
{
    public static class ShadeEffect
    {
        /// <summary>
        /// Static state shared by all callers: one container set by Initialize, and at most one
        /// tracked element at a time.
        /// </summary>
        private static ContentControl _container;
        private static FrameworkElement _element;

        public static void Initialize(ContentControl container)
        {
            _container = container;
        }

        /// <summary>
        /// Наложение тени на контрол
        /// </summary>
        public static void ApplyShade(UIElement element)
        {
            if (_container == null)
            {
                return;
            }

            // The previous element, if any, is released first, so only the new one drives the
            // overlay.
            RemoveShade();

            // Only a FrameworkElement gets the resize, visibility and unload hooks; any other
            // UIElement is shaded once at its current size.
            _element = element as FrameworkElement;
            if (_element != null)
            {
                _element.SizeChanged += OnSizeChanged;
                _element.IsVisibleChanged += ElementOnIsVisibleChanged;
                _element.Unloaded += ElementOnUnloaded;
            }

            ApplyShadeInternal(element);
        }

        private static void ElementOnUnloaded(object sender, RoutedEventArgs routedEventArgs)
        {
            RemoveShade();
        }

        private static void ElementOnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs propertyChangedEventArgs)
        {
            if (!(bool)propertyChangedEventArgs.NewValue)
            {
                RemoveShade();
            }
        }

        private static void OnSizeChanged(object sender, SizeChangedEventArgs sizeChangedEventArgs)
        {
            ApplyShadeInternal(_element);
        }

        public static void RemoveShade()
        {
            if (_container == null)
            {
                return;
            }

            if (_element == null)
            {
                return;
            }

            _element.SizeChanged -= OnSizeChanged;
            _element.IsVisibleChanged -= ElementOnIsVisibleChanged;
            _element.Unloaded -= ElementOnUnloaded;
            _container.Visibility = Visibility.Collapsed;
            _container.Content = null;
        }

        private static void ApplyShadeInternal(UIElement element)
        {
            var actualSize = element.RenderSize;
            if (GuiSize.IsEmpty(actualSize, 0.1))
            {
                return;
            }

            // The element's own bounds are mapped into container coordinates: an element of
            // 200x100 placed at (50,30) inside the container yields the hole rect (50,30,200,100).
            // Both must share a visual tree, as TransformToVisual requires.
            var controlRect = new Rect(new Point(0, 0), actualSize);
            var shadeGrid = new ShadeGrid(element.TransformToVisual(_container).TransformBounds(controlRect));
            _container.Content = shadeGrid;
            _container.Visibility = Visibility.Visible;
        }
    }
}
