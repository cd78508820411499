using System;

namespace Gardalor.Events.Dto
{
    /// <summary>
    /// Base of the event messages the servers exchange, tagged with the event type's name.
    /// </summary>
    [Serializable]
    [GardalorSerializable]
    public abstract class EventDtoBase
    {
        protected EventDtoBase(string eventType)
        {
            EventType = eventType;
        }

        public string EventType { get; }
    }
}
