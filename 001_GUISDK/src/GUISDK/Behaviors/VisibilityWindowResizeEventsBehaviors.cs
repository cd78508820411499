/*
 * Hides the window's content while a resize is in progress and shows it again afterwards, by
 * handling the Resizing and Resized events that the WindowResizeBehavior base raises.
 */
using System;
using System.Windows;
using GUISDK.Styles;

namespace GUISDK.Behaviors
{
    class VisibilityWindowResizeEventsBehaviors : WindowResizeBehavior
    {
        public VisibilityWindowResizeEventsBehaviors()
        {
            Resizing += HideContent;
            Resized += ShowContent;
        }

        private void HideContent(object sender, EventArgs e)
        {
            // Only content that is a FrameworkElement is collapsed. Any other content, or null
            // content, is left as it is.
            var frameworkElement = AssociatedObject.Content as FrameworkElement;
            if (frameworkElement != null)
                frameworkElement.Visibility = Visibility.Collapsed;
        }
        private void ShowContent(object sender, EventArgs e)
        {
            var frameworkElement = AssociatedObject.Content as FrameworkElement;
            if (frameworkElement != null)
                frameworkElement.Visibility = Visibility.Visible;
        }
    }
}
