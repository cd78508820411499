/*
 * Tools handed to a plugin visualizer: a drawing panel, a controls canvas, parameters, a keyboard
 * listener, and a delegate for registering menu actions. MenuActionGroups holds integer group ids.
 */
using System.Windows.Controls;

namespace Gardalor.GUI
{
    public interface IPluginVisualizerSet
    {
        IDrawingPanel DrawingPanel { get; }
        Canvas ControlsContrainer { get; }

        PluginVisualizerParams VisualizeParams { get; }

        RegisterPluginMenuActionHandler AddMenuActionHandler { get; }

        IKeyboardListener KeyboardListener { get; }
    }
    public delegate void RegisterPluginMenuActionHandler(MenuAction item);

    public static class MenuActionGroups
    {
        public const int ChannelsGroup = 1;
        public const int OptionsGroup = 2;
        public const int PluginGroup = 3;

        /// <summary>
        /// int.MaxValue - 1 is 2147483646, far above the other group ids.
        /// </summary>
        public const int Other = int.MaxValue - 1;
    }

    public delegate void RegisterChannelMenuItemHandler(MenuAction item);
}
