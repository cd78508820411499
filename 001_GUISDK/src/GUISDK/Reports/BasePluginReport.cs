/*
 * Plugin report base that adds an Initialized flag and an abstract Initialize receiving the client
 * tool set, report settings and full-screen controller.
 */
using Gardalor.GUI.Reports;
using GUISDK.Helpers;

namespace GUISDK.Reports
{
    public abstract class BasePluginReport<TReportState> : BaseReport<TReportState>, IPluginReport
    {
        public bool Initialized { get; set; }

        public abstract void Initialize(Gardalor.IPluginClientToolSet pluginClientReportSettings, IPluginReportSettings pluginReportSettings, Gardalor.GUI.IFullScreenController fullScreenController);
    }
}
