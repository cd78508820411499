/*
 * Per-build context that checks the build's cancellation source and runs actions through
 * Invoking.InvokeIfRequired, rethrowing any exception the action raised once that call returns.
 */
using System;
using System.Threading;
using GUISDK.Helpers;

namespace GUISDK.Reports
{
    public class ReportBuildingContext : IReportBuildingContext
    {
        private readonly CancellationTokenSource _cancellationTokenSource;

        public ReportBuildingContext(CancellationTokenSource cancellationTokenSource)
        {
            _cancellationTokenSource = cancellationTokenSource;
        }

        public void ThrowIfCancellationRequested()
        {
            _cancellationTokenSource.Token.ThrowIfCancellationRequested();
        }

        public void InvokeUiSync(Action action)
        {
            // Checked both before and inside the delegate, so a cancellation requested before the
            // delegate runs skips the action.
            ThrowIfCancellationRequested();
            Exception exception = null;
            Invoking.InvokeIfRequired(() =>
            {
                try
                {
                    ThrowIfCancellationRequested();
                    action();
                }
                catch (Exception ex)
                {
                    // Captured instead of thrown inside the delegate, so InvokeUiSync rethrows it
                    // to its own caller; this includes OperationCanceledException.
                    exception = ex;
                }
            });

            if (exception != null)
            {
                throw exception;
            }
        }
    }
}
