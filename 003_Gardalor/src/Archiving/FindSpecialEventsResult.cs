/*
 * Serializable special-events search result; the parameterless constructor yields a null
 * MinArchiveTime and an empty Events array, the other stores both arguments as given.
 */
using System;

using Gardalor.RealTimeFrameProviding;

namespace Gardalor.Archiving
{
	[Serializable, GardalorSerializable]
    public class FindSpecialEventsResult
    {
		public DateTime? MinArchiveTime;
		public IArchiveEvent[] Events;
		
		public FindSpecialEventsResult()
		{
			MinArchiveTime = null;
			Events = new IArchiveEvent[0];
		}

		public FindSpecialEventsResult(DateTime? minArchiveTime, IArchiveEvent[] events)
		{
			MinArchiveTime = minArchiveTime;
			Events = events;
		}
    }
}
