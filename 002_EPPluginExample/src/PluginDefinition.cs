/*
 * Plugin entry point: it gives the plugin a fixed id and name, and on initialization registers the
 * counter event type and the timer-driven event processor with the host.
 */
using Gardalor;
using System;

namespace EP_PluginExample
{
    public class PluginDefinition : IPlugin
    {
        public Guid Id => new Guid ("87C33587-4CEA-4950-97CC-C9A7C8668CD6");

        public string Name => "Event processor example";

        public string Manufacturer => "Example Company";

        public void Initialize (IPluginHost host)
        {
            host.RegisterExternalEvent (typeof (Events.CounterEvent));
            host.RegisterEventProcessor (typeof (TestEventProcessor));
        }
    }
}
