using System;
using System.Windows;

namespace GUISDK.Helpers
{
    /// <summary>
    /// Runs actions on the UI dispatcher, the application's. Without a WPF application the action
    /// runs on the calling thread.
    /// </summary>
    public static class Invoking
    {
        /// <summary>
        /// Runs the action on the UI thread and waits for it.
        /// </summary>
        public static void InvokeIfRequired(Action action)
        {
            var dispatcher = Application.Current?.Dispatcher;
            if (dispatcher == null || dispatcher.CheckAccess())
            {
                action();
            }
            else
            {
                dispatcher.Invoke(action);
            }
        }

        /// <summary>
        /// Queues the action on the UI thread without waiting; on the UI thread it runs at once.
        /// </summary>
        public static void BeginInvokeIfRequired(Action action)
        {
            var dispatcher = Application.Current?.Dispatcher;
            if (dispatcher == null || dispatcher.CheckAccess())
            {
                action();
            }
            else
            {
                dispatcher.BeginInvoke(action);
            }
        }
    }
}
