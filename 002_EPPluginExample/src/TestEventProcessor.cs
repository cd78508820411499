/*
 * Raises counter events on a repeating timer. SetSettings edits the delay through a modal dialog
 * and creates default settings when none exist; Initialize later reads that delay and starts the
 * timer. Each tick raises an event with the current count, then advances it; Dispose detaches and
 * releases the timer.
 */
using Gardalor;
using Gardalor.RealTimeFrameProviding;
using EP_PluginExample.Settings;
using System;
using System.Timers;

namespace EP_PluginExample
{
    [PluginGUIName ("External events generating module")]
    [PluginHasSettings]
    public class TestEventProcessor : EventProcessor
    {
        /// <summary>
        /// Count carried by the next event; it starts at 0, so the first event reports 0.
        /// </summary>
        int _counter;
        int _delay;
        Timer _eventTimer;

        public override void Initialize (PluginSettings settings)
        {
            if (settings.generalSettings != null)
            {
                var commonSettings = (TestEventProcessorSettings)settings.generalSettings;
                _delay = commonSettings.Delay;
                // A delay of zero or less, as stored when the dialog text fails to parse, creates
                // no timer and so raises no events.
                if (_delay > 0)
                {
                    _eventTimer = new Timer (_delay);
                    _eventTimer.Elapsed += OnTimedEvent;
                    _eventTimer.AutoReset = true;
                    _eventTimer.Enabled = true;
                }
            }
        }

        public override PluginSettings SetSettings (PluginSettings settings)
        {
            TestEventProcessorSettings commonSettings;
            if (settings.generalSettings == null)
            {
                commonSettings = new TestEventProcessorSettings ();
                settings.generalSettings = commonSettings;
            }
            else
                commonSettings = settings.generalSettings as TestEventProcessorSettings;

            var window = new SettingsWindow ();

            window.Delay.Text = commonSettings.Delay.ToString ();

            // Values are copied back on close however the dialog ends, so the settings returned
            // below hold the edited delay.
            window.Closed += (snd, args) =>
            {
                int.TryParse (window.Delay.Text, out int delay);
                commonSettings.Delay = delay;
                settings.channelSpecificSettings = new object ();
            };

            window.ShowDialog ();
            return settings;
        }

        public override void Dispose ()
        {
            if (_eventTimer != null)
            {
                _eventTimer.Elapsed -= OnTimedEvent;
                _eventTimer.Enabled = false;
                _eventTimer.Dispose ();
            }
        }

        void OnTimedEvent (Object sender, ElapsedEventArgs e)
        {
            GenerateEvent (new Events.CounterEvent (_counter), false);
            _counter++;
        }
    }
}
