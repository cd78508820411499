/*
 * Realtime viewer tied to one channel id that can switch channel, rotate and highlight selected
 * elements.
 */
using System;
using Gardalor.Config;

namespace Gardalor.GUI
{
    public interface IPluginRtViewer : IDisposable
    {
        Guid ChannelId { get; }
        void GoToChannel(Guid channelId);

        void ChangeRotation(RotationModes rotationMode);

        void ShowSelectedElements(bool isHighLighted);
    }
}
