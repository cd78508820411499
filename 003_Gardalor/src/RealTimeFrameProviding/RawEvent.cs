using System;
using Gardalor.Events;

namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>
    /// Base class of every event; plug-ins derive their own event types from it.
    /// </summary>
    [Serializable]
    [GardalorSerializable]
    public class RawEvent
    {
        /// <summary>
        /// Time the event happened.
        /// </summary>
        public DateTime EventTime;

        /// <summary>
        /// Text that describes the event; subclasses override it.
        /// </summary>
        public virtual EventTextDescription GetDescription(IToStringConverter converter)
        {
            return new EventTextDescription(string.Empty);
        }
    }

    public enum EventCategories
    {
    }

    public enum EventInitiatorTypes
    {
    }

    /// <summary>
    /// Who or what caused an event.
    /// </summary>
    [Serializable]
    [GardalorSerializable]
    public class EventInitiator
    {
    }
}
