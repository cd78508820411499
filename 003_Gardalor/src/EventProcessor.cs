using System;
using Gardalor.RealTimeFrameProviding;

namespace Gardalor
{
    /// <summary>
    /// Method through which a plug-in hands an event to the host.
    /// </summary>
    /// <param name="rawEvent">The event.</param>
    /// <param name="flag">A flag that the host reads; the examples pass false.</param>
    public delegate void GenerateEventDelegate(RawEvent rawEvent, bool flag);

    /// <summary>
    /// Base class of a plug-in that raises events of its own. The host creates each registered
    /// processor, sets GenerateEvent, calls Initialize with the saved settings and, at the end,
    /// Dispose.
    /// </summary>
    public abstract class EventProcessor : IDisposable
    {
        /// <summary>
        /// Method for generating events, set by the host before Initialize.
        /// </summary>
        public GenerateEventDelegate GenerateEvent;

        /// <summary>
        /// Starts the processor with its saved settings.
        /// </summary>
        public abstract void Initialize(PluginSettings settings);

        /// <summary>
        /// Lets the user edit the settings and returns the settings to store.
        /// </summary>
        public abstract PluginSettings SetSettings(PluginSettings settings);

        public abstract void Dispose();
    }
}
