/*
 * Menu entry with a header and image that shows a window from a plugin tool set.
 */
using System.Windows;

namespace Gardalor.GUI
{
    public interface IClientPluginMenuItem
    {
        void ShowWindow(IPluginClientToolSet pluginToolSet);

        string Header { get; }
        string ImageName { get; }

        bool HasActivePlugins(IPluginClientToolSet pluginToolSet);
    }
}
