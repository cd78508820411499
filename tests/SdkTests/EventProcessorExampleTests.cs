/*
 * Runs the event processor example plugin against StandInHost. One test loads the plugin assembly
 * and checks the type registrations. The others create TestEventProcessor with a callback that
 * captures each raised event, start it through Initialize with settings, and stop it with Dispose.
 * Since events arrive asynchronously, the tests wait with time limits and guard the shared list
 * with a lock.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using EP_PluginExample;
using EP_PluginExample.Events;
using EP_PluginExample.Settings;
using Gardalor;
using PluginHost;
using Xunit;

namespace SdkTests
{
    public class EventProcessorExampleTests
    {
        [Fact]
        public void PluginRegistersCounterEventThenProcessor()
        {
            var host = new StandInHost();
            var plugin = StandInHost.CreatePlugin(typeof(PluginDefinition).Assembly);

            plugin.Initialize(host);

            // The counter event type must be registered, and the processor type registered after
            // it.
            Assert.Equal(new[] { typeof(CounterEvent) }, host.EventTypes);
            Assert.Equal(new[] { typeof(TestEventProcessor) }, host.EventProcessorTypes);
        }

        [Fact]
        public void ProcessorRaisesCountersInOrderUntilDisposed()
        {
            var descriptions = new List<string>();
            var processor = StandInHost.CreateEventProcessor(typeof(TestEventProcessor),
                (rawEvent, flag) => { lock (descriptions) descriptions.Add(rawEvent.GetDescription(null).Text); });

            processor.Initialize(new PluginSettings { generalSettings = new TestEventProcessorSettings { Delay = 20 } });
            // Waits up to five seconds for three events with a 20 ms delay.
            SpinWait.SpinUntil(() => { lock (descriptions) return descriptions.Count >= 3; }, 5000);
            processor.Dispose();
            // After Dispose, a short pause lets any event already in progress arrive; the count
            // must then stay the same for another 200 ms.
            Thread.Sleep(100);
            var raised = descriptions.Count;
            Thread.Sleep(200);

            Assert.Equal(raised, descriptions.Count);
            // Descriptions count up from 0 by one with no gap: "Counter = 0", "Counter = 1", and
            // so on.
            Assert.Equal(Enumerable.Range(0, raised).Select(i => "Counter = " + i), descriptions);
        }

        [Fact]
        public void ProcessorWithoutSettingsOrDelayRaisesNothing()
        {
            var raised = 0;
            var withoutSettings = StandInHost.CreateEventProcessor(typeof(TestEventProcessor), (rawEvent, flag) => raised++);
            var withZeroDelay = StandInHost.CreateEventProcessor(typeof(TestEventProcessor), (rawEvent, flag) => raised++);

            // No general settings for one processor and a zero delay for the other: neither may
            // raise anything within 200 ms.
            withoutSettings.Initialize(new PluginSettings());
            withZeroDelay.Initialize(new PluginSettings { generalSettings = new TestEventProcessorSettings { Delay = 0 } });
            Thread.Sleep(200);
            withoutSettings.Dispose();
            withZeroDelay.Dispose();

            Assert.Equal(0, raised);
        }
    }
}
