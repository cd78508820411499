namespace Gardalor.GUI
{
    /// <summary>
    /// Handed in by the host: switches a report's view to full screen and back.
    /// </summary>
    public interface IFullScreenController
    {
    }

    /// <summary>
    /// An entry a plug-in adds to a viewer's menu.
    /// </summary>
    public class MenuAction
    {
    }

    /// <summary>
    /// Handed in by the host: a frame image that a video transformer reads or writes.
    /// </summary>
    public interface IReferencedImage
    {
    }

    /// <summary>
    /// Parameters of the visualization a plug-in draws.
    /// </summary>
    public class PluginVisualizerParams
    {
    }
}
