using System;

namespace Gardalor.GUI.Reports
{
    /// <summary>
    /// A report the host shows: it builds on request and signals the outcome through
    /// SuccesCompleted or ExeptionOccured.
    /// </summary>
    public interface IReport : IDisposable
    {
        event Action SuccesCompleted;
        event Action<string> ExeptionOccured;

        object GetSettingsControl();
        object GetPresentationControl();
        void BuildReport();
        void CancelReportBuilding();
    }

    /// <summary>
    /// A report supplied by a plug-in; the host initializes it before the first build.
    /// </summary>
    public interface IPluginReport : IReport
    {
        void Initialize(IPluginClientToolSet pluginClientReportSettings, IPluginReportSettings pluginReportSettings, IFullScreenController fullScreenController);
    }

    /// <summary>
    /// Handed in by the host: the settings of a plug-in report.
    /// </summary>
    public interface IPluginReportSettings : Gardalor.IPluginReportSettings
    {
    }
}
