/*
 * Serializable holder for the processor's one setting, the event delay in milliseconds, which
 * defaults to 5000 until changed.
 */
using System;

namespace EP_PluginExample.Settings
{
    [Serializable]
    [GardalorSerializable]
    public class TestEventProcessorSettings
    {
        public int Delay
        {
            get
            {
                return _delay;
            }
            set
            {
                _delay = value;
            }
        }

        int _delay = 5000;
    }
}
