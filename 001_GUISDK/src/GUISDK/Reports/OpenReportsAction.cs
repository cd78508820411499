/*
 * Delegate for opening reports, given a plugin id and its report settings.
 */
using Gardalor.GUI.Reports;

namespace GUISDK.Reports
{
    public delegate void OpenReportsAction(System.Guid pluginId, IPluginReportSettings pluginReportSettings);
}
