using Gardalor;
using Gardalor.RealTimeFrameProviding;
using System.Runtime.InteropServices;

namespace MenuItem_PluginExample
{
    /// <summary>
    /// The Guid here must stay equal to ExampleEventProcessorId in PluginDefinition, which
    /// registers the menu item against it. Initialize, SetSettings and Dispose keep no state, so
    /// settings pass through unchanged.
    /// </summary>
    [Guid("784888F2-6A5C-4147-A992-9310FF35A7C4")]
    [PluginGUIName("Menu item plugin example")]
    public class ExampleEventProcessor : EventProcessor
    {
        /// <summary>
        /// Initialize code
        /// </summary>
        /// <param name="settings">Saved plugin settings</param>
        public override void Initialize(Gardalor.PluginSettings settings) { }

        /// <summary>
        /// Set settings from config
        /// </summary>
        /// <param name="settings"> Settings from config </param>
        /// <returns> Modified? settings </returns>
        public override Gardalor.PluginSettings SetSettings(Gardalor.PluginSettings settings)
        {
            // Returning the input unchanged leaves the saved configuration exactly as it was read.
            return settings;
        }

        /// <summary>
        /// On exit
        /// </summary>
        public override void Dispose() { }
    }
}
