/*
 * A serializable event type carrying one integer counter, tagged with attributes for its identity,
 * display name, tree placement and saving, and able to describe itself as text.
 */
using Gardalor.Events;
using Gardalor.RealTimeFrameProviding;
using System;
using System.Runtime.InteropServices;

namespace EP_PluginExample.Events
{
    [Serializable]
    [GardalorSerializable]
    [Guid ("538B11AE-D583-4A03-BEF9-B52E48DBB778")]
    [EventLocalizedName ("Counter event")]
    [EventTreePath ("EventTree.User", "EventTree.Client")]
    [EventSaveable (
        EventSaveMode.Both,
        "counter",
        EventGenerationFrequency.High)]
    public class CounterEvent : RawEvent
    {
        [EventFieldSaveableOrScenariesUsable (0, true)]
        [EventFieldLocalizedName ("Counter")]
        public int Counter;

        public CounterEvent (int count)
        {
            Counter = count;
        }

        /// <summary>
        /// The text comes from the counter alone and ignores the converter, so a counter of 7
        /// yields "Counter = 7".
        /// </summary>
        public override EventTextDescription GetDescription (IToStringConverter converter)
        {
            var text = String.Format ("Counter = {0}", Counter);
            return new EventTextDescription (text);
        }
    }
}
