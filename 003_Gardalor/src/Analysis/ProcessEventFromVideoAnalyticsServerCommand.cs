/*
 * Serializable command carrying a single RawEvent, set once in the constructor and exposed through
 * a get-only property.
 */
using System;
using Gardalor.RealTimeFrameProviding;
using Gardalor.Util;

namespace Gardalor.Analysis
{
    [Serializable]
    [GardalorSerializable]
    public class ProcessEventFromVideoAnalyticsServerCommand
    {
        public ProcessEventFromVideoAnalyticsServerCommand(RawEvent rawEvent)
        {
            RawEvent = rawEvent;
        }

        public RawEvent RawEvent { get; }
    }
}
