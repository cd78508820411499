/*
 * A client menu entry whose ShowWindow reads the configured channels through the tool set,
 * collects their Ids and binds them as the items of a control in a new WindowExample.
 * HasActivePlugins reports true whatever tool set it gets.
 */
using Gardalor;
using Gardalor.GUI;
using System.Linq;
using System.Runtime.InteropServices;
using System;

namespace MenuItem_PluginExample
{
    [Guid("9DFA78EB-0C49-4295-9049-C8AAEE6C1DDE")]
    [Serializable]
    [GardalorSerializable()]
    public class MenuItemExample : IClientPluginMenuItem
    {
        public string Header
        {
            get { return "Menu Item Example"; }
        }

        public string ImageName
        {
            get { return "Info"; }
        }

        public void ShowWindow(IPluginClientToolSet pluginToolSet)
        {
            var channels = pluginToolSet.ConfigReader.GetChannels();

            var channelIdList = channels.Select(channelDescription => channelDescription.Id).ToList();
            // Each call opens a separate window, and Show returns without waiting for it to close.
            var currentWindow = new WindowExample();
            currentWindow.TestControl.ItemsSource = channelIdList;
            currentWindow.Show();
        }

        public bool HasActivePlugins(IPluginClientToolSet pluginToolSet)
        {
            return true;
        }
    }
}
