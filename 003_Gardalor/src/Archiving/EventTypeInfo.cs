/*
 * Mutable record of an event type: its id, name, subclass names and the id of its event source.
 */
using System;

using Gardalor.Archiving;

namespace Gardalor.Archiving
{
	public class EventTypeInfo
	{
		public Guid Id;
		public string Name;
		public string[] SubClassNames;
		public Guid EventSourceId;

		public EventTypeInfo(Guid id, string name, string[] subClassNames, Guid eventSourceId)
		{
			Id = id;
			Name = name;
			SubClassNames = subClassNames;
			EventSourceId = eventSourceId;
		}
	}
}
