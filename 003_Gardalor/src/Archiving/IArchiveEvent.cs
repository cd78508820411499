using Gardalor.RealTimeFrameProviding;

namespace Gardalor.Archiving
{
    /// <summary>
    /// An event found in the archive.
    /// </summary>
    public interface IArchiveEvent
    {
        RawEvent RawEvent { get; }
    }

    /// <summary>
    /// An event found in the unified log together with its initiator.
    /// </summary>
    public interface IArchiveEventWithInitiator : IArchiveEvent
    {
    }
}
