/*
 * Loads the menu item example plugin into StandInHost and checks that it registers one processor
 * and one menu item.
 */
using System.Linq;
using MenuItem_PluginExample;
using PluginHost;
using Xunit;

namespace SdkTests
{
    public class MenuItemExampleTests
    {
        [Fact]
        public void PluginRegistersTheMenuItemAgainstItsProcessor()
        {
            var host = new StandInHost();

            StandInHost.CreatePlugin(typeof(MenuItemExample).Assembly).Initialize(host);

            Assert.Equal(new[] { typeof(ExampleEventProcessor) }, host.EventProcessorTypes);
            var menuItem = Assert.Single(host.MenuItemTypes);
            Assert.Equal(typeof(MenuItemExample), menuItem.Item1);
            // The menu item is linked to the processor through the processor type's GUID.
            Assert.Equal(new[] { typeof(ExampleEventProcessor).GUID }, menuItem.Item2);
        }
    }
}
