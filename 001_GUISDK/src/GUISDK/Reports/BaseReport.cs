/*
 * Abstract report base that builds each report on a background task and reports the outcome
 * through events. BuildReport validates input, takes a state object from CreateReportState on the
 * calling thread and starts a task. That task waits for the previous build, then calls
 * BuildReportInBackgroundThread with a context bound to the current cancellation source.
 * Cancellation ends a build silently, while any failure reaches ExeptionOccured as text. Every
 * event is raised through Helpers.Invoking.InvokeIfRequired.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Media;
using Gardalor.Archiving;
using Gardalor.GUI.Reports;
using GUISDK.Controls;
using GUISDK.Helpers;
using Strings = Localization.Strings;

namespace GUISDK.Reports
{
    public abstract class BaseReport<TReportState> : IReport
    {
        /// <summary>
        /// Holds everything one background build needs, captured at start so a later BuildReport
        /// call that replaces the fields cannot change it.
        /// </summary>
        private class BuildState
        {
            public readonly CancellationTokenSource CancellationTokenSource;
            public readonly Task PreviewBuildTask;
            public readonly TReportState PluginReportState;

            public BuildState(CancellationTokenSource cancellationTokenSource, Task previewBuildTask, TReportState pluginReportState)
            {
                CancellationTokenSource = cancellationTokenSource;
                PreviewBuildTask = previewBuildTask;
                PluginReportState = pluginReportState;
            }
        }

        /// <summary>
        /// Upper bound, 65 000 ms, on how long a new build waits for the previous one before going
        /// ahead anyway.
        /// </summary>
        private const int WaitPreviewTaskMs = 65 * 1000;

        /// <summary>
        /// Source for the most recent build; each BuildReport replaces it, and cancelling sets it
        /// to null.
        /// </summary>
        private CancellationTokenSource _currentCancellationTokenSource;
        /// <summary>
        /// Most recently started build task, handed to the next build as the one to wait for.
        /// </summary>
        private Task _currentBuildReportTask;

        public event Action SuccesCompleted;
        public event Action ReportOngoing;
        public event Action<string> ExeptionOccured;
        public event Action<double> ProgressChanged;
        public event Action DatabaseChanged;
        public event Action SettingsChanged;

        public virtual String ButtonReportText { get { return Strings.GUI.Report.BuildReport; } }
        public virtual bool IsAutoBuildReportAtStartup { get { return false; } }
        public virtual bool IsReportContentScrollDisabled { get { return false; } }

        public abstract Guid PluginId { get; }
        public abstract object GetSettingsControl();
        public abstract object GetPresentationControl();

        protected abstract bool IsInvalidInputParams(out ReportBuildingException exception);
        protected abstract TReportState CreateReportState();
        protected abstract void BuildReportInBackgroundThread(
            TReportState pluginReportState,
            IReportBuildingContext reportBuildingContext);

        public virtual void Dispose()
        {
            if (_currentCancellationTokenSource == null)
            {
                return;
            }

            _currentCancellationTokenSource.Cancel();
            _currentCancellationTokenSource = null;
        }

        public void BuildReport()
        {
            try
            {
                // Raised before validation, so listeners hear it even when the input turns out to
                // be invalid.
                RaiseDatabaseChanged();

                ReportBuildingException exception;
                // Invalid input is thrown as the subclass's own ReportBuildingException, which the
                // handler below turns into its localized message.
                if (IsInvalidInputParams(out exception))
                {
                    throw exception;
                }

                _currentCancellationTokenSource = new CancellationTokenSource();

                // Read before the field is overwritten below, so the new task waits for the build
                // started by the previous call.
                var previewBuildTask = _currentBuildReportTask;

                // Created on the calling thread before the task starts; the background build
                // receives this object through BuildState.
                var pluginReportState = CreateReportState();
                var buildState = new BuildState(_currentCancellationTokenSource, previewBuildTask, pluginReportState);
                _currentBuildReportTask = new Task(BuildReportAction, buildState);
                _currentBuildReportTask.Start();
            }
            catch (ReportBuildingException ex)
            {
                RaiseExeptionOccuredSync(ex.LocalizedMessage);
            }
            catch (Exception ex)
            {
                var errorMessage = Strings.GUI.Report.MessageReportBuildFail;
                RaiseExeptionOccuredSync(errorMessage + @":" + ex.Message);
            }
        }

        void IReport.CancelReportBuilding()
        {
            if (_currentCancellationTokenSource == null)
            {
                return;
            }

            // Only the latest build's source is cancelled, and the field is cleared so that a
            // second call does nothing.
            _currentCancellationTokenSource.Cancel();
            _currentCancellationTokenSource = null;
        }

        protected void ShowInfo(
            Visual owner,
            string localizedMessage)
        {
            Helpers.Invoking.InvokeIfRequired(() =>
            {
                McMessageBox.Show(
                    owner,
                    localizedMessage,
                    Strings.GUI.GUIcommon.InformationTitle,
                    McMessageBoxButton.OK,
                    MessageBoxType.Info);
            });
        }

        /// <summary>
        /// Splits the span from first to last event into pointCount equal steps, e.g. 10 s over 5
        /// points gives 2000 ms. Requires at least one event and a nonzero pointCount.
        /// </summary>
        protected TimeSpan GetPointInterval(FindSpecialEventsResult result, int pointCount)
        {
            var events = result.Events;
            var lastEventTime = events[events.Length - 1].RawEvent.EventTime;
            var firstEventTime = events[0].RawEvent.EventTime;
            // The span is cut to whole milliseconds before the integer division, so any remainder
            // is dropped: 10 001 ms over 5 points gives 2000 ms.
            var pointIntervalMilliseconds = (long)(lastEventTime - firstEventTime).TotalMilliseconds / pointCount;

            return TimeSpan.FromMilliseconds(pointIntervalMilliseconds);
        }

        protected void RaiseSuccesCompletedSync()
        {
            Helpers.Invoking.InvokeIfRequired(() => SuccesCompleted?.Invoke());
        }

        protected void RaiseOngoingReportSync()
        {
            Helpers.Invoking.InvokeIfRequired(() => ReportOngoing?.Invoke());
        }

        protected void RaiseSettingsChanged()
        {
            Helpers.Invoking.InvokeIfRequired(() => SettingsChanged?.Invoke());
        }

        protected void RaiseDatabaseChanged()
        {
            Helpers.Invoking.InvokeIfRequired(() => DatabaseChanged?.Invoke());
        }

        protected void RaiseProgressChangedSync(double value)
        {
            Helpers.Invoking.InvokeIfRequired(() => ProgressChanged?.Invoke(value));
        }

        private void BuildReportAction(object state)
        {
            try
            {
                var buildState = (BuildState)state;
                var reportBuildingContext = new ReportBuildingContext(buildState.CancellationTokenSource);
                
                var previewBuildTask = buildState.PreviewBuildTask;
                if (previewBuildTask != null)
                {
                    // Runs builds one after another. If the wait times out it returns false and
                    // the build continues anyway. The previous task never faults, because
                    // BuildReportAction catches every exception.
                    previewBuildTask.Wait(WaitPreviewTaskMs);
                }

                // Checked after the wait so a build cancelled meanwhile never starts, and again
                // after building so a late cancellation ends in the silent handler below.
                reportBuildingContext.ThrowIfCancellationRequested();

                BuildReportInBackgroundThread(buildState.PluginReportState, reportBuildingContext);
                reportBuildingContext.ThrowIfCancellationRequested();
            }
            catch (OperationCanceledException)
            {
            }
            catch (ReportBuildingException ex)
            {
                RaiseExeptionOccuredSync(ex.LocalizedMessage);
            }
            catch (Exception ex)
            {
                var errorMessage = Strings.GUI.Report.MessageReportBuildFail;
                RaiseExeptionOccuredSync(errorMessage + @":" + ex.Message);
            }
        }

        private void RaiseExeptionOccuredSync(string message)
        {
            Helpers.Invoking.InvokeIfRequired(() => ExeptionOccured?.Invoke(message));
        }
    }
}
