/*
 * Factory service that creates archive and realtime plugin viewers and returns a logger.
 */
using Gardalor;
using Gardalor.GUI;

namespace GUISDK
{
    public interface ISdkGuiFabric : IService
    {
        IPluginArchiveViewer CreateArchiveViewer();
        IPluginRtViewer CreatePluginRtVideoViewer();

        IMcLogger GetAlrMgrLogger();
    }
}
