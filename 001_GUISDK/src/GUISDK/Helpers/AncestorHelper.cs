using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;

namespace GUISDK.Helpers
{
    public static class AncestorHelper
    {
        /// <summary>
        /// The nearest element of type T above the given one in the visual tree, or null.
        /// </summary>
        public static T FindAncestor<T>(DependencyObject element) where T : DependencyObject
        {
            var current = VisualTreeHelper.GetParent(element);
            while (current != null && !(current is T))
            {
                current = VisualTreeHelper.GetParent(current);
            }
            return (T)current;
        }

        /// <summary>
        /// The application's active window, or null.
        /// </summary>
        public static Window FindActiveWindow()
        {
            return Application.Current?.Windows.OfType<Window>().FirstOrDefault(window => window.IsActive);
        }

        public static void BringWindowToForeground(Window window)
        {
            SetForegroundWindow(new WindowInteropHelper(window).Handle);
        }

        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);
    }
}
