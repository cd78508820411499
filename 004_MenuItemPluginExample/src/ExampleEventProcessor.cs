using Gardalor;
using Gardalor.RealTimeFrameProviding;
using System.Runtime.InteropServices;

namespace MenuItem_PluginExample
{
    /// <summary>
    /// Its Guid is ExampleEventProcessorId, which PluginDefinition registers the menu item
    /// against. Initialize, SetSettings and Dispose keep no state, so settings pass through
    /// unchanged.
    /// </summary>
    [Guid(PluginDefinition.ExampleEventProcessorId)]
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
