using System;

namespace GUISDK.Reports
{
    /// <summary>
    ///  контекст, в котором выполняется построение отчета, предоставленный программой, запускающей построение отчета
    /// </summary>
    public interface IReportBuildingContext
    {
        /// <summary>
        /// Lets report-building code run an action on the UI thread. Sync means the caller waits
        /// for it.
        /// </summary>
        void InvokeUiSync(Action action);

        /// <summary>
        ///  позволяет отменить построение отчета,если надо.
        /// </summary>
        void ThrowIfCancellationRequested();
    }
}
